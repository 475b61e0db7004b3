/*
 * Holds non-visual element properties: three string attributes, a hidden flag, an optional click
 * hyperlink and any extension list, which is kept as raw inner XML. The reader constructor takes
 * the attributes from the current start tag and then walks the children until its closing
 * condition. Clone copies everything, with the hyperlink deep-copied. ToString writes the strings
 * escaped, the flag only when set, and the stored extension text unchanged.
 */
using System.Xml;

using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Presentation.Drawing
{
    internal class NonVisualElementProperties
    {
        private string id;
        private string name;
        private string description;
        private bool hidden;
        private ClickHyperlink clickHyperlink;
        private string extensionList;

        internal NonVisualElementProperties()
        {
        }

        internal NonVisualElementProperties(InternalXmlReader reader)
        {
            ParseElement(reader);
        }

        private void ParseElement(InternalXmlReader reader)
        {
            // All attributes are read first, while the reader is still on the start tag, before
            // the loop moves it.
            id = reader.XmlReader.GetAttribute("");
            name = reader.XmlReader.GetAttribute("");
            description = reader.XmlReader.GetAttribute("");

            // Hidden stays false unless a non-empty value is present.
            string attributeValue = reader.XmlReader.GetAttribute("");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                hidden = Independentsoft.Office.Util.ParseBoolean(attributeValue);
            }

            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "" && reader.XmlReader.NamespaceURI == Namespace.A)
                {
                    clickHyperlink = new ClickHyperlink(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    // An empty extLst is skipped. Otherwise its inner XML is kept as text. Both
                    // calls already move the reader past the element, so the continue below skips
                    // the usual Read; without it, the node that follows would be passed over
                    // without being examined.
                    if (reader.XmlReader.IsEmptyElement)
                    {
                        reader.XmlReader.Skip();
                    }
                    else
                    {
                        extensionList = reader.XmlReader.ReadInnerXml();
                    }

                    continue;
                }

                if (reader.XmlReader.LocalName == "" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        internal NonVisualElementProperties Clone()
        {
            // Strings are shared between original and copy, which is harmless because strings are
            // immutable. The hyperlink gets its own Clone.
            NonVisualElementProperties result = new NonVisualElementProperties();

            result.description = description;
            result.id = id;
            result.hidden = hidden;
            result.name = name;
            if (clickHyperlink != null)
            {
                result.clickHyperlink = clickHyperlink.Clone();
            }
            result.extensionList = extensionList;

            return result;
        }

        public override string ToString()
        {
            string attributes = "";

            // Null strings are left out. Present ones go through Util.EncodeEscapeCharacters
            // before they are placed in the attribute text.
            if (id != null)
            {
                attributes += "" + Util.EncodeEscapeCharacters(id) + "\"";
            }
            if (name != null)
            {
                attributes += "" + Util.EncodeEscapeCharacters(name) + "\"";
            }
            if (description != null)
            {
                attributes += "" + Util.EncodeEscapeCharacters(description) + "\"";
            }
            if (hidden)
            {
                attributes += "";
            }

            string value = "" + attributes + ">";

            if (clickHyperlink != null)
            {
                value += clickHyperlink.ToString();
            }
            // The extension list is written back exactly as it was read, without escaping, so it
            // must remain well-formed markup.
            if (extensionList != null)
            {
                value += "" + extensionList + "";
            }

            value += "";

            return value;
        }

        internal static bool IsValidElement(string localName)
        {
            return localName == "";
        }

        internal string Id
        {
            get { return id; }
            set { id = value; }
        }

        internal string Name
        {
            get { return name; }
            set { name = value; }
        }

        internal string Description
        {
            get { return description; }
            set { description = value; }
        }

        internal bool Hidden
        {
            get { return hidden; }
            set { hidden = value; }
        }

        internal ClickHyperlink ClickHyperlink
        {
            get { return clickHyperlink; }
            set { clickHyperlink = value; }
        }

        internal string ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }
    }
}
