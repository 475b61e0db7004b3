/*
 * Models a text:edit-duration field with a style name, a duration string, a fixed flag and the
 * displayed text. Parsing reads these from the text-namespace attributes and the element content,
 * then moves the reader to the element's end. ToString writes the element back, omitting null
 * attributes and a false fixed flag, and Clone copies all four fields into a new instance that has
 * no parent.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
    public class EditDuration : Field
    {
        /// <summary>
        /// Holds the text:duration attribute as raw text and is exposed through the Duration
        /// property; it is never parsed here.
        /// </summary>
        private string dateValue;
        private bool isFixed;
        private string style;
        private string value;

        public EditDuration()
        { 
        
        }

        internal EditDuration(XmlReader reader)
        {
           Parse(reader);
        }

        private void Parse(XmlReader reader)
        {
            string elementName = "edit-duration";

            this.style = reader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            // Stored as given, with no conversion or validation of the duration format.
            this.dateValue = reader.GetAttribute("duration", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            // A missing or empty fixed attribute leaves isFixed false.
            string text = reader.GetAttribute("fixed", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            if (text != null && text.Length > 0)
            {
                this.isFixed = Converter.ToBool(text);
            }
            this.value = reader.ReadString();

            // Stops on this element's end tag, or on a self-closing element, which produces no
            // EndElement node.
            while (true)
            {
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

        public EditDuration Clone()
        {
            EditDuration editDuration = new EditDuration();
    
            editDuration.dateValue = dateValue;
            editDuration.isFixed = isFixed;
            editDuration.style = style;
            editDuration.value = value;
            
            return editDuration;
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        /// <summary>
        /// Attributes appear in the order style, duration, fixed. A field with only Duration set to
        /// "D" renders as &lt;text:edit-duration text:duration=...&gt;, followed by an empty body
        /// and the closing tag.
        /// </summary>
        public override string ToString()
        {
            string text = "";
      

            string tag = "<text:edit-duration";

            if (style != null)
            {
                tag = tag + " text:style-name=\"" + Converter.ToXmlStringValue(style) + "\"";
            }
            if (dateValue != null)
            {
                tag = tag + " text:duration=\"" + Converter.ToXmlStringValue(dateValue) + "\"";
            }
            if (isFixed)
            {
                tag = tag + " text:fixed=\"true\"";
            }

            text = tag + ">";

            // A null value leaves the element body empty but keeps both tags.
            if (value != null)
            {
                text += Converter.ToXmlStringValue(value);
            }
          

            text += "</text:edit-duration>";
            return text;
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

        public string Duration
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
    }
}
