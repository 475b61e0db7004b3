/*
 * Models the ODF text:modification-date field. It holds a data style name, a raw date value, an
 * optional fixed flag and the displayed date text. The reader constructor reads the three
 * attributes from the start tag, takes the content through reader.ReadString and moves to the
 * closing tag. ToString rebuilds the element with only the attributes that are set, and Clone
 * copies all four fields, including the null state of the flag.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
    /// <summary>
    /// Represents modification date field.
    /// </summary>
    public class ModificationDate : Field
    {
        /// <summary>
        /// Kept as the raw attribute text; nothing here parses or checks the date.
        /// </summary>
        private string dateValue;
        /// <summary>
        /// Null means text:fixed was absent and will not be written.
        /// </summary>
        private bool? isFixed;
        private string style;
        private string val;

        /// <summary>
        /// Creates a new ModificationDate instance.
        /// </summary>
        public ModificationDate()
        {
        }

        internal ModificationDate(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "modification-date";

            // data-style-name is looked up in the style namespace; date-value and fixed are looked
            // up in the text namespace.
            style = reader.XmlReader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            dateValue = reader.XmlReader.GetAttribute("date-value", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            string attribute = reader.XmlReader.GetAttribute("fixed", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // Only a non-empty fixed attribute is parsed; otherwise the flag stays null.
            if (attribute != null && attribute.Length > 0)
            {
                isFixed = Util.ParseBoolean(attribute);
            }

            // The displayed text is read before the loop below moves the reader to the end of the
            // element.
            val = reader.ReadString();

            // Ends on the closing modification-date tag, or right away when the element is
            // self-closing.
            while (true)
            {
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// A fresh empty list each time; the date field has no child elements.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a copy of the object.
        /// </summary>
        public new ModificationDate Clone()
        {
            return new ModificationDate()
            {
                dateValue = dateValue,
                isFixed = isFixed,
                style = style,
                val = val,
            };
        }

        internal override Field CloneField()
        {
            return Clone();
        }

        /// <summary>
        /// Returns current object as XML.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // Attributes come out in a fixed order: style name, date value, then fixed flag. Null
            // strings are skipped, and empty ones are still written.
            if (style != null)
            {
                attributes += " style:data-style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            if (dateValue != null)
            {
                attributes += " text:date-value=\"" + Util.EncodeEscapeCharacters(dateValue) + "\"";
            }

            // For example, after IsFixed = true the output carries text:fixed="true". An untouched
            // flag adds nothing.
            if (isFixed != null)
            {
                attributes += " text:fixed=\"" + (isFixed.Value ? "true" : "false") + "\"";
            }

            string element = "<text:modification-date" + attributes + ">";

            if (val != null)
            {
                element += Util.EncodeEscapeCharacters(val);
            }

            element += "</text:modification-date>";

            return element;
        }

        /// <summary>
        /// Gets or sets style.
        /// </summary>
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

        /// <summary>
        /// Gets or sets dateValue.
        /// </summary>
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

        /// <summary>
        /// Gets or sets value.
        /// </summary>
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

        /// <summary>
        /// Gets or sets isFixed.
        /// </summary>
        public bool IsFixed
        {
            get
            {
                // Returns false both for an absent attribute and for an explicit false.
                return isFixed.GetValueOrDefault();
            }

            set
            {
                isFixed = value;
            }
        }
    }
}
