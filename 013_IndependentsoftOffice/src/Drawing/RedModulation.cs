/*
 * Represents a redMod color transform holding one integer val. It is parsed from an OdfReader,
 * copied by Clone (also reachable through the base ColorTransform via Clone2) and written as a
 * self-closing a:redMod element.
 */
using System.Xml;
using Independentsoft.Office.Odf;

namespace Independentsoft.Office.Drawing
{
    public class RedModulation : ColorTransform
    {
        /// <summary>
        /// Marks the value as unset; only values above int.MinValue are emitted as val.
        /// </summary>
        private int value = -2147483648;

        public RedModulation()
        {
        }

        internal RedModulation(OdfReader reader)
        {
            Parse(reader);
        }

        private void Parse(OdfReader reader)
        {
            string startElementName = "redMod";

            string valueAttribute = reader.Reader.GetAttribute("val");

            // A missing or empty val leaves the unset value in place; non-integer text makes
            // int.Parse throw.
            if (valueAttribute != null && valueAttribute.Length > 0)
            {
                this.value = int.Parse(valueAttribute);
            }

            // Child content is not used: the reader is advanced until it stands on the closing
            // redMod tag, or on the element itself when it is empty.
            while (true)
            {
                if (reader.Reader.LocalName == startElementName && reader.Reader.NamespaceURI == Namespace.Drawing && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                reader.Reader.Read();
            }
        }

        public RedModulation Clone()
        {
            RedModulation redModulation = new RedModulation();

            redModulation.value = this.value;

            return redModulation;
        }

        internal override ColorTransform Clone2()
        {
            return Clone();
        }

        /// <summary>
        /// A default instance serializes as &lt;a:redMod/&gt;, and Value 80000 gives &lt;a:redMod
        /// val="80000"/&gt;.
        /// </summary>
        public override string ToString()
        {
            string value = "";

            if (this.value > int.MinValue)
            {
                value += " val=\"" + this.value.ToString() + "\"";
            }

            string returnValue = "<a:redMod" + value + "/>";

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
