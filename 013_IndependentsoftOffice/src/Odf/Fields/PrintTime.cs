/*
 * Holds a text:print-time field made of a data style name, a time value, a fixed flag and the
 * element's text. The internal constructor fills these from an InputStore whose reader sits on the
 * opening element, and it leaves that reader on the element's end. ToString writes the same
 * attributes and text back as markup. Clone copies all four fields into a new instance, and
 * CloneInternal returns that copy to the base Field.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
    /// <summary>
    /// Represents a print time field.
    /// </summary>
    public class PrintTime : Field
    {
        private string timeValue;
        /// <summary>
        /// Stays false unless a non-empty text:fixed attribute is parsed, and ToString writes the
        /// attribute only when it is true, so false is never emitted.
        /// </summary>
        private bool isFixed;
        private string style;
        private string name;

        /// <summary>
        /// Gets or sets style number format (i.e "HH:mm AM/PM").
        /// </summary>
        public string Style
        {
            get { return style; }
            set { style = value; }
        }

        /// <summary>
        /// Gets or sets fixed time value.
        /// </summary>
        public string TimeValue
        {
            get { return timeValue; }
            set { timeValue = value; }
        }

        /// <summary>
        /// Gets or sets print time field value.
        /// </summary>
        public string Value
        {
            // Value reads and writes the name field, which holds the element's text rather than an
            // attribute.
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets whether field value is fixed.
        /// </summary>
        public bool IsFixed
        {
            get { return isFixed; }
            set { isFixed = value; }
        }

        /// <summary>
        /// Initializes a new instance of the PrintTime class.
        /// </summary>
        public PrintTime()
        {

        }

        internal PrintTime(InputStore store)
        {
            Parse(store);
        }

        private void Parse(InputStore store)
        {
            // All three attributes are read while the reader is still on the opening element,
            // before the loop below advances it. The style name is looked up in the style
            // namespace and the other two in the text namespace.
            style = store.reader.GetAttribute("data-style-name", OdfSchema.Style);
            timeValue = store.reader.GetAttribute("time-value", OdfSchema.Text);
            string attribute = store.reader.GetAttribute("fixed", OdfSchema.Text);

            if (attribute != null && attribute.Length > 0)
            {
                isFixed = OdfConverter.ToBool(attribute);
            }

            name = store.GetString();

            // Reads forward until the reader is on a text:print-time node that is either the end
            // tag or a self-closing element, skipping any nodes in between, so the caller resumes
            // after this field.
            while (true)
            {
                if (store.reader.LocalName == "print-time" && store.reader.NamespaceURI == OdfSchema.Text)
                {
                    if (store.reader.NodeType == System.Xml.XmlNodeType.EndElement || store.reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                store.reader.Read();
            }
        }

        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new  copy of this PrintTime.
        /// </summary>
        public PrintTime Clone()
        {
            PrintTime printTime = new PrintTime();

            printTime.timeValue = timeValue;
            printTime.isFixed = isFixed;
            printTime.style = style;
            printTime.name = name;

            return printTime;
        }

        internal override Field CloneInternal()
        {
            return Clone();
        }

        public override string ToString()
        {
            string outerXml = "";

            if (style != null)
            {
                outerXml += " style:data-style-name=\"" + OdfConverter.ToXmlString(style) + "\"";
            }

            if (timeValue != null)
            {
                outerXml += " text:time-value=\"" + OdfConverter.ToXmlString(timeValue) + "\"";
            }

            if (isFixed)
            {
                outerXml += " text:fixed=\"true\"";
            }

            // The opening tag is built after the attributes so they can be placed inside it. An
            // instance with style "N1", fixed set and Value "10:30" gives <text:print-time
            // style:data-style-name="N1" text:fixed="true">10:30</text:print-time>.
            outerXml = "<text:print-time" + outerXml + ">";

            if (name != null)
            {
                outerXml += OdfConverter.ToXmlString(name);
            }

            outerXml += "</text:print-time>";


            return outerXml;
        }
    }
}
