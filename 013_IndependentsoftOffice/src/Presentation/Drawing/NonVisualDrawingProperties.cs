using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Presentation.Drawing
{
    /// <summary>
    /// Content of p:cNvPr: id, name, description, hidden flag and the click hyperlink of a shape.
    /// </summary>
    internal class NonVisualDrawingProperties
    {
        private string id;
        private string name;
        private string description;
        private bool isHidden;
        private ClickHyperlink clickHyperlink;

        internal NonVisualDrawingProperties()
        {
        }

        internal NonVisualDrawingProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            id = reader.XmlReader.GetAttribute("id");
            name = reader.XmlReader.GetAttribute("name");
            description = reader.XmlReader.GetAttribute("descr");

            string hiddenString = reader.XmlReader.GetAttribute("hidden");

            if (hiddenString != null && hiddenString.Length > 0)
            {
                isHidden = Util.ParseBoolean(hiddenString);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == "hlinkClick" && reader.XmlReader.NamespaceURI == Namespace.A && reader.XmlReader.IsStartElement())
                {
                    clickHyperlink = new ClickHyperlink(reader);
                }

                if (reader.XmlReader.LocalName == "cNvPr" && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        internal NonVisualDrawingProperties Clone()
        {
            NonVisualDrawingProperties properties = new NonVisualDrawingProperties();
            properties.id = id;
            properties.name = name;
            properties.description = description;
            properties.isHidden = isHidden;

            if (clickHyperlink != null)
            {
                properties.clickHyperlink = clickHyperlink.Clone();
            }

            return properties;
        }

        /// <summary>
        /// id and name are always written: a missing id becomes "1" and a missing name "".
        /// </summary>
        public override string ToString()
        {
            string xml = "<p:cNvPr id=\"" + Util.EncodeEscapeCharacters(id != null ? id : "1") + "\" name=\"" + Util.EncodeEscapeCharacters(name != null ? name : "") + "\"";

            if (description != null)
            {
                xml = xml + " descr=\"" + Util.EncodeEscapeCharacters(description) + "\"";
            }

            if (isHidden)
            {
                xml += " hidden=\"1\"";
            }

            if (clickHyperlink != null)
            {
                xml = xml + ">" + clickHyperlink.ToString() + "</p:cNvPr>";
            }
            else
            {
                xml += "/>";
            }

            return xml;
        }

        internal static bool IsEmpty(string xml)
        {
            return xml == null || xml == "<p:cNvPr/>";
        }

        internal string ID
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

        internal bool IsHidden
        {
            get { return isHidden; }
            set { isHidden = value; }
        }

        internal ClickHyperlink ClickHyperlink
        {
            get { return clickHyperlink; }
            set { clickHyperlink = value; }
        }
    }
}
