/*
 * Represents a text:print-date field: a data style name, a date value kept as raw text, a fixed
 * flag and the shown text. Read takes the three attributes from the text namespace, parses only
 * the fixed flag into a bool, stores the inner text, and then moves the reader to the element's
 * closing node. ToString writes each attribute only when it is set, and writes the fixed flag only
 * when true. Clone copies all four fields, and Clone_ hands the copy to the base Field type.
 */
using System.Collections.Generic;
using System.Xml;



namespace Independentsoft.Office.Odf.Fields
{
    public class PrintDate : Field
    {        
        private string style;
        /// <summary>
        /// Stored exactly as read, with no date parsing, so ToString writes back the same
        /// characters, escaped.
        /// </summary>
        private string dateValue;
        private string val;
        /// <summary>
        /// Defaults to false. A false flag is not written, so it matches the case where the
        /// attribute is missing.
        /// </summary>
        private bool isFixed;

        public PrintDate()
        {
           
        }

        internal PrintDate(XmlReaderWrapper reader)
        {
            Read(reader);
        }

        private  void Read(XmlReaderWrapper reader)
        {
            const string numberFormatLocalName = "print-date";

            Style = reader.Reader.GetAttribute("data-style-name", OdfName.TEXT_NAMESPACE);
            // The value read from text:date-value is stored as DateValue, and ToString writes it back
            // as text:date-value.
            DateValue = reader.Reader.GetAttribute("date-value", OdfName.TEXT_NAMESPACE);                    

            // The flag comes from text:fixed and is written back as text:fixed, and only when
            // it is true.
            string isFixedString = reader.Reader.GetAttribute("fixed", OdfName.TEXT_NAMESPACE);
            // Only a non-empty attribute reaches Util.ToBool. A missing or empty one leaves the
            // flag false.
            if (isFixedString != null && isFixedString.Length > 0)
            {
                isFixed = Util.ToBool(isFixedString);
            }

            Value = reader.ReadInnerXmlAsString();

            // Steps the reader until it rests on a text-namespace print-date node that is an end
            // tag or an empty element.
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
        /// Returns a new empty list on every call, since the field contains no child content
        /// elements.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {            
            return new List<IContentElement>();
        }

        /// <summary>
        /// Copies all four backing fields, so the clone serialises to the same markup as the
        /// source.
        /// </summary>
        public PrintDate Clone()
        {
            PrintDate clone = new PrintDate();
            clone.isFixed = isFixed;
            clone.dateValue = dateValue;
            clone.val = val;
            clone.style = style;

            return clone;
        }

        internal override Field Clone_()
        {
            return Clone();
        }

        public override string ToString()
        {
            string output = "";

            // The style is read from text:data-style-name and written back as text:data-style-name.
            if (style != null)
            {
                output += " text:data-style-name=\"" + Util.ToEscapeString(style) + "\"";
            }

            // The date string is written as given. With dateValue "x", this adds
            // text:date-value="x" after the style attribute.
            if (dateValue != null)
            {
                output += " text:date-value=\"" + Util.ToEscapeString(dateValue) + "\"";
            }
                       
            if (isFixed)
            {
                output += " text:fixed=\"true\"";
            }

            string outputValue = "";

            if (val != null)
            {
                outputValue += Util.ToEscapeString(val);
            }

            // The end tag is added after the escaped value, or straight after the start tag when
            // val is null.
            outputValue += "</text:print-date>";

            return "<text:print-date" + output + ">" + outputValue;
        }
   

        public string Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
            }
        }

        public string DateValue
        {
            get
            {
                return dateValue;
            }
            set
            {
                dateValue = value;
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
   

        public bool IsFixed
        {
            get
            {
                return isFixed;
            }
            set
            {
                isFixed = value;
            }
        }
 
    }
}
