using System.Xml;

namespace Independentsoft.Office.Word.Drawing
{
    /// <summary>
    /// The wp:docPr element of an inline or anchored drawing: its id, name, description and hidden flag.
    /// </summary>
    internal class Properties
    {
        private string id;
        private string name;
        private string description;
        private bool isHidden;

        internal Properties()
        {
        }

        internal Properties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            id = reader.XmlReader.GetAttribute("id");
            name = reader.XmlReader.GetAttribute("name");
            description = reader.XmlReader.GetAttribute("descr");

            string hidden = reader.XmlReader.GetAttribute("hidden");

            if (hidden != null && hidden.Length > 0)
            {
                isHidden = Util.ParseBoolean(hidden);
            }

            // The children (hyperlinks, extension list) are not kept; the reader is left on the
            // closing or self-closing docPr.
            while (!(reader.XmlReader.LocalName == "docPr" && reader.XmlReader.NamespaceURI == Namespace.WP && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                reader.XmlReader.Read();
            }
        }

        internal Properties Clone()
        {
            Properties copy = new Properties();
            copy.id = id;
            copy.name = name;
            copy.description = description;
            copy.isHidden = isHidden;

            return copy;
        }

        public override string ToString()
        {
            if (id == null && name == null && description == null && !isHidden)
            {
                return "";
            }

            string xml = "<wp:docPr id=\"" + Util.EncodeEscapeCharacters(id != null ? id : "1") + "\" name=\"" + Util.EncodeEscapeCharacters(name != null ? name : "") + "\"";

            if (description != null)
            {
                xml += " descr=\"" + Util.EncodeEscapeCharacters(description) + "\"";
            }

            if (isHidden)
            {
                xml += " hidden=\"1\"";
            }

            return xml + "/>";
        }

        internal static bool IsEmpty(string xml)
        {
            return xml == null || xml.Length == 0;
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
    }
}
