/*
 * Holds a text:printed-by field made of a fixed flag and the element's text. The internal
 * constructor parses both from an InputStore's reader and leaves that reader on the element's end.
 * ToString writes them back as markup, and Clone copies both fields into a new instance that
 * CloneInternal returns to the base Field.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
    /// <summary>
    /// Represents a printed by field.
    /// </summary>
    public class PrintedBy : Field
    {
        private bool isFixed;
        private string name;

        /// <summary>
        /// Gets or sets whether field value is fixed.
        /// </summary>
        public bool IsFixed
        {
            get { return isFixed; }
            set { isFixed = value; }
        }

        /// <summary>
        /// Gets or sets printed by field value.
        /// </summary>
        public string Value
        {
            // Value reads and writes the name field, which holds the element's text.
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Initializes a new instance of the PrintedBy class.
        /// </summary>
        public PrintedBy()
        {

        }

        internal PrintedBy(InputStore store)
        {
            Parse(store);
        }

        private void Parse(InputStore store)
        {
            // An absent or empty text:fixed attribute leaves isFixed at false instead of being
            // passed to OdfConverter.ToBool.
            string attribute = store.reader.GetAttribute("fixed", OdfSchema.Text);

            if (attribute != null && attribute.Length > 0)
            {
                isFixed = OdfConverter.ToBool(attribute);
            }

            name = store.GetString();

            // Reads forward until a text:printed-by end tag or a self-closing text:printed-by
            // element is reached, skipping any other nodes in between.
            while (true)
            {
                if (store.reader.LocalName == "printed-by" && store.reader.NamespaceURI == OdfSchema.Text)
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
        /// Creates a new  copy of this PrintedBy.
        /// </summary>
        public PrintedBy Clone()
        {
            PrintedBy printedBy = new PrintedBy();

            printedBy.isFixed = isFixed;
            printedBy.name = name;

            return printedBy;
        }

        internal override Field CloneInternal()
        {
            return Clone();
        }

        public override string ToString()
        {
            string outerXml = "";

            if (isFixed)
            {
                outerXml += " text:fixed=\"true\"";
            }

            // Both tags are always written, so an instance with no value and fixed false gives
            // <text:printed-by></text:printed-by>.
            outerXml = "<text:printed-by" + outerXml + ">";

            if (name != null)
            {
                outerXml += OdfConverter.ToXmlString(name);
            }

            outerXml += "</text:printed-by>";

            return outerXml;
        }
    }
}
