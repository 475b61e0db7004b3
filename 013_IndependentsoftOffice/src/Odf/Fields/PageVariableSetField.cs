/*
 * Represents a text:page-variable-set field as an active flag, a page adjustment and a text value.
 * Read parses text:active into a bool and text:page-adjust into an int, takes the inner text, and
 * then steps the reader forward. ToString writes each attribute only when it differs from its
 * sentinel default. Clone copies all three fields, and Clone_ returns that copy to the base Field
 * type.
 */
using System.Collections.Generic;
using System.Xml;



namespace Independentsoft.Office.Odf.Fields
{
    public class PageVariableSetField : Field
    {       
        /// <summary>
        /// False by default. ToString only ever writes text:active="true", so a false flag produces
        /// no attribute.
        /// </summary>
        private bool isActive;
        private string val;
        /// <summary>
        /// int.MinValue stands for "no adjustment". Unlike PageNumber, every other value is
        /// written, including negatives and zero.
        /// </summary>
        private int adjustment = int.MinValue;

        public PageVariableSetField()
        {
           
        }

        internal PageVariableSetField(XmlReaderWrapper reader)
        {
            Read(reader);
        }


        private  void Read(XmlReaderWrapper reader)
        {
            const string numberFormatLocalName = "text:page-variable-set";

            string isActiveString = reader.Reader.GetAttribute("text:active", OdfName.TEXT_NAMESPACE);
            string adjustmentString = reader.Reader.GetAttribute("text:page-adjust", OdfName.TEXT_NAMESPACE);
          
            if (isActiveString != null && isActiveString.Length > 0)
            {
                isActive = Util.ToBool(isActiveString);
            }

            // The adjustment is parsed only from a non-empty string. For example, "-1" becomes -1
            // and is then written back as text:page-adjust="-1".
            if (adjustmentString != null && adjustmentString.Length > 0)
            {
                adjustment = Util.ToInt(adjustmentString);
            }

            Value = reader.ReadInnerXmlAsString();

            while (true)
            {
                if (reader.Reader.LocalName == numberFormatLocalName && reader.Reader.NamespaceURI == OdfName.TEXT_NAMESPACE)
                {
                    if (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Reader.Read();
            }
        }


        /// <summary>
        /// A new empty list is returned on every call, since the field has no nested content.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {            
            return new List<IContentElement>();
        }

        /// <summary>
        /// Copies the sentinel-bearing adjustment as well, so a clone of an unset field also omits
        /// text:page-adjust.
        /// </summary>
        public PageVariableSetField Clone()
        {
            PageVariableSetField clone = new PageVariableSetField();
            clone.adjustment = adjustment;
            clone.isActive = isActive;
            clone.val = val;           

            return clone;
        }

        internal override Field Clone_()
        {
            return Clone();
        }

        public override string ToString()
        {
            string output = "";

            // When isActive is true, the output is active="true", so true round-trips as true.
            if (isActive)
            {
                output += " text:active=\"true\"";
            }

            // Any real adjustment passes this check. Only the int.MinValue default is skipped.
            if (adjustment != int.MinValue)
            {
                output += " text:page-adjust=\"" + adjustment.ToString() + "\"";
            }

            string outputValue = "";

            if (val != null)
            {
                outputValue += Util.ToEscapeString(val);
            }

            // The end tag follows the escaped value, or follows nothing when val is null.
            outputValue += "</text:page-variable-set>";

            return "<text:page-variable-set" + output + ">" + outputValue;
        }
     

        public bool IsActive
        {
            get
            {
                return isActive;
            }
            set
            {
                isActive = value;
            }
        }

        public int Adjustment
        {
            get
            {
                return adjustment;
            }
            set
            {
                adjustment = value;
            }
        }

        public string Value
        {
            get
            {
                return val;
            }
            set
            {
                val = value;
            }
        }
    }
}
