/*
 * Represents a red color transform whose integer val is parsed from an OdfReader and written back
 * as a self-closing a:red element; Clone2 lets code holding the ColorTransform base type copy it.
 */
using System.Xml;
using Independentsoft.Office.Odf;

namespace Independentsoft.Office.Drawing
{
    public class Red : ColorTransform
    {
        /// <summary>
        /// int.MinValue means no val was read or set; ToString omits the attribute in that case, so
        /// int.MinValue itself can never be written out.
        /// </summary>
        private int value = -2147483648;

        public Red()
        {
        }

        internal Red(OdfReader reader)
        {
            Parse(reader);
        }

        private void Parse(OdfReader reader)
        {
            string startElementName = "red";

            string valueAttribute = reader.Reader.GetAttribute("val");

            if (valueAttribute != null && valueAttribute.Length > 0)
            {
                this.value = int.Parse(valueAttribute);
            }

            // Skips any content until the end of the red element, or stops at once if it is
            // self-closing.
            while (true)
            {
                if (reader.Reader.LocalName == startElementName && reader.Reader.NamespaceURI == Namespace.Drawing && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                reader.Reader.Read();
            }
        }

        public Red Clone()
        {
            Red red = new Red();

            red.value = this.value;

            return red;
        }

        internal override ColorTransform Clone2()
        {
            return Clone();
        }

        /// <summary>
        /// For example, Value 50000 gives &lt;a:red val="50000"/&gt;, and a default instance gives
        /// &lt;a:red/&gt;.
        /// </summary>
        public override string ToString()
        {
            string value = "";

            if (this.value > int.MinValue)
            {
                value += " val=\"" + this.value.ToString() + "\"";
            }

            string returnValue = "<a:red" + value + "/>";

            return returnValue;
        }

        public int Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }
    }
}
