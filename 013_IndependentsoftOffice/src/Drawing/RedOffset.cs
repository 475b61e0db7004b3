/*
 * Represents a redOff color transform with a single integer val, read from an OdfReader, cloned,
 * and serialized as a self-closing a:redOff element.
 */
using System.Xml;
using Independentsoft.Office.Odf;

namespace Independentsoft.Office.Drawing
{
    public class RedOffset : ColorTransform
    {
        /// <summary>
        /// int.MinValue stands for no value, which keeps the val attribute out of ToString's
        /// output.
        /// </summary>
        private int value = -2147483648;

        public RedOffset()
        {
        }

        internal RedOffset(OdfReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The val attribute must be taken before the loop moves the reader off the start element.
        /// </summary>
        private void Parse(OdfReader reader)
        {
            string startElementName = "redOff";

            string valueAttribute = reader.Reader.GetAttribute("val");

            if (valueAttribute != null && valueAttribute.Length > 0)
            {
                this.value = int.Parse(valueAttribute);
            }

            while (true)
            {
                if (reader.Reader.LocalName == startElementName && reader.Reader.NamespaceURI == Namespace.Drawing && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                reader.Reader.Read();
            }
        }

        public RedOffset Clone()
        {
            RedOffset redOffset = new RedOffset();

            redOffset.value = this.value;

            return redOffset;
        }

        /// <summary>
        /// Overrides the base hook so a caller holding a ColorTransform gets a RedOffset copy back.
        /// </summary>
        internal override ColorTransform Clone2()
        {
            return Clone();
        }

        /// <summary>
        /// A Value of -20000 gives &lt;a:redOff val="-20000"/&gt;; negative values are written
        /// because only int.MinValue is treated as unset.
        /// </summary>
        public override string ToString()
        {
            string value = "";

            if (this.value > int.MinValue)
            {
                value += " val=\"" + this.value.ToString() + "\"";
            }

            string returnValue = "<a:redOff" + value + "/>";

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
