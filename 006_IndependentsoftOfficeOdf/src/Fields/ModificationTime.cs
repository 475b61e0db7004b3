/*
 * Models the ODF text:modification-time field. It holds a data style name, a raw time value, an
 * optional fixed flag and the displayed time text. The reader constructor pulls the attributes
 * from the start tag, takes the content with reader.ReadString and advances to the closing tag.
 * ToString emits only the attributes that are set, in a fixed order, and Clone copies all four
 * fields.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
    /// <summary>
    /// Represents modification time field.
    /// </summary>
    public class ModificationTime : Field
    {
        /// <summary>
        /// Stored as the attribute's raw text; it is neither parsed nor validated here.
        /// </summary>
        private string timeValue;
        /// <summary>
        /// A nullable flag, so an absent text:fixed attribute stays absent when the field is
        /// written back.
        /// </summary>
        private bool? isFixed;
        private string style;
        private string val;

        /// <summary>
        /// Creates a new ModificationTime instance.
        /// </summary>
        public ModificationTime()
        {
        }

        internal ModificationTime(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "modification-time";

            // The style name lives in the style namespace; time-value and fixed live in the text
            // namespace.
            style = reader.XmlReader.GetAttribute("data-style-name", "urn:oasis:names:tc:opendocument:xmlns:style:1.0");
            timeValue = reader.XmlReader.GetAttribute("time-value", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            string attribute = reader.XmlReader.GetAttribute("fixed", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // A missing or empty fixed attribute leaves the flag null.
            if (attribute != null && attribute.Length > 0)
            {
                isFixed = Util.ParseBoolean(attribute);
            }

            // The content is read first; the loop then only positions the reader at the closing
            // tag.
            val = reader.ReadString();

            while (true)
            {
                // Stops on the closing modification-time tag, or at once on a self-closing
                // element.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Always a new empty list; the time field exposes no child elements.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a copy of the object.
        /// </summary>
        public new ModificationTime Clone()
        {
            return new ModificationTime()
            {
                timeValue = timeValue,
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

            // Order of output: style name, time value, fixed flag. Null strings are omitted, while
            // empty strings still produce an empty attribute.
            if (style != null)
            {
                attributes += " style:data-style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            if (timeValue != null)
            {
                attributes += " text:time-value=\"" + Util.EncodeEscapeCharacters(timeValue) + "\"";
            }

            // For example, IsFixed = false still writes text:fixed="false", because setting the
            // flag makes it non-null.
            if (isFixed != null)
            {
                attributes += " text:fixed=\"" + (isFixed.Value ? "true" : "false") + "\"";
            }

            string element = "<text:modification-time" + attributes + ">";

            if (val != null)
            {
                element += Util.EncodeEscapeCharacters(val);
            }

            element += "</text:modification-time>";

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
        /// Gets or sets timeValue.
        /// </summary>
        public string TimeValue
        {
            get
            {
                return timeValue;
            }

            set
            {
                timeValue = value;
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
                // An absent attribute reads as false, the same as an explicit false.
                return isFixed.GetValueOrDefault();
            }

            set
            {
                isFixed = value;
            }
        }
    }
}
