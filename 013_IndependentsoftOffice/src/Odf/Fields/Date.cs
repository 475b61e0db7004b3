/*
 * Represents an ODF text:date field in memory. Parse fills the fields from the attributes and
 * character content of a text:date element, and the properties let callers read or change them.
 * ToString writes the same values back out as a text:date element. Clone copies every field into a
 * new Date, and CloneField returns that copy through the Field base type; the field has no child
 * content elements.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
    public class Date : Field
    {
        private string dateValue;
        /// <summary>
        /// Stays false unless Parse finds a non-empty text:fixed attribute or IsFixed is set;
        /// ToString writes text:fixed only when it is true.
        /// </summary>
        private bool isFixed;
        /// <summary>
        /// The displayed text of the field, taken from the element's character content rather than
        /// from an attribute.
        /// </summary>
        private string value;
        private string style;
        private string adjustment;

        public Date()
        { 
        
        }

        /// <summary>
        /// Expects the reader on the text:date start element; Parse leaves it at that element's
        /// end.
        /// </summary>
        internal Date(XmlReader reader)
        {
             Parse(reader);
        }

        private void Parse(XmlReader reader)
        {
            string elementName = "date";

            this.dateValue = reader.GetAttribute("date-value", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            this.style = reader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            this.adjustment= reader.GetAttribute("adjust", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string text = reader.GetAttribute("fixed", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            // An absent or empty attribute leaves isFixed at false instead of passing an empty
            // string to the converter.
            if (text != null && text.Length > 0)
            {
                this.isFixed = Converter.ToBool(text);
            }
            // ReadString consumes the character content and moves the reader off the start tag, so
            // all attributes must be read before this call.
            this.value = reader.ReadString();

            // Advances the reader until it rests on this element's end tag, or on the element
            // itself when it was an empty tag, so the caller resumes just after the field.
            while (true)
            {
                // Both the local name and the text namespace are checked, so a same-named element
                // from another namespace does not end the loop.
                if (reader.LocalName == elementName && reader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }
  
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        public Date Clone()
        {
            Date date = new Date();
    
            date.adjustment = adjustment;
            date.dateValue = dateValue;
            date.isFixed = isFixed;
            date.style = style;
            date.value = value;
            
            return date;
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        /// <summary>
        /// Builds the element by string concatenation: each attribute is added only when set, and
        /// attribute and content strings pass through Converter.ToXmlStringValue first.
        /// </summary>
        public override string ToString()
        {
            string text = "";
         

            string tag = "<text:date";

            if (style != null)
            {
                tag = tag + " text:style-name=\"" + Converter.ToXmlStringValue(style) + "\"";
            }
            if (dateValue != null)
            {
                tag = tag + " text:date-value=\"" + Converter.ToXmlStringValue(dateValue) + "\"";
            }
            if (isFixed)
            {
                tag = tag + " text:fixed=\"true\"";
            }
            if (adjustment != null)
            {
                // Written as text:adjust, the same name Parse reads back into Adjustment.
                tag = tag + " text:adjust=\"" + Converter.ToXmlStringValue(adjustment) + "\"";
            }

            // A separate end tag is always written, even when value is null, so an empty date
            // comes out in long form rather than as a self-closing tag.
            text = tag + ">";
            
            if (value != null)
            {
                text += Converter.ToXmlStringValue(value); 
            }
         

            text += "</text:date>";
            return text;
        }

        public string DateValue
        { 
            get {
                return dateValue;
            }
            set
            {
                dateValue=value;
            } 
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

        public string Value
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

        public string Adjustment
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
    }
}
