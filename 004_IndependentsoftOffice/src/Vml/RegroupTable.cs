/*
 * Reads an o:regrouptable element into a list of RegroupEntry objects plus its v:ext setting,
 * deep-copies it, and writes it back as XML. Parse walks the shared reader node by node and hands
 * each o:entry start tag to the RegroupEntry constructor. That constructor leaves the reader at
 * the entry's end, and the loop then reads past it until it stops on the table's own end tag.
 */
using System.Collections.Generic;
using System.Xml;


namespace Independentsoft.Office.Vml
{
    public class RegroupTable
    {
        private IList<RegroupEntry> entries = new List<RegroupEntry>();
        private ExtensionHandlingBehavior extensionHandlingBehavior = ExtensionHandlingBehavior.None;

        public RegroupTable()
        {
        }

        internal RegroupTable(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElementName = "regrouptable";

            // ext is looked up in the VML namespace, not as an unqualified attribute; an absent or
            // empty value keeps None.
            string strExtensionHandlingBehavior = reader.XmlReader.GetAttribute("ext", "urn:schemas-microsoft-com:vml");
            if (strExtensionHandlingBehavior != null && strExtensionHandlingBehavior.Length > 0)
            {
                extensionHandlingBehavior = VmlEnumUtil.ParseExtensionHandlingBehavior(strExtensionHandlingBehavior);
            }


            while (true)
            {
                // IsStartElement first moves past non-content nodes such as whitespace, then tests
                // for an entry start tag.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "entry" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    RegroupEntry regroupEntry = new RegroupEntry(reader);
                    entries.Add(regroupEntry);
                }

                // A self-closing table breaks here on its start tag, leaving Entries empty.
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public RegroupTable Clone()
        {
            RegroupTable clone = new RegroupTable();

            // Each entry is cloned so that edits to the copy never reach this table's entries.
            foreach (RegroupEntry item in this.entries)
            {
                clone.entries.Add(item.Clone());
            }

            clone.extensionHandlingBehavior = extensionHandlingBehavior;

            return clone;
        }


        public override string ToString()
        {
            string element = "";

            // None means the attribute is left out of the output.
            if (extensionHandlingBehavior != ExtensionHandlingBehavior.None)
            {
                element += " v:ext=\"" + VmlEnumUtil.ParseExtensionHandlingBehavior(extensionHandlingBehavior) + "\"";
            }

            string outerXml = "<o:regrouptable" + element + ">";

            for (int i = 0; i < entries.Count; i++)
            {
                outerXml += entries[i].ToString();
            }

            outerXml += "</o:regrouptable>";

            return outerXml;
        }

        public IList<RegroupEntry> Entries
        {
            get { return entries; }
        }

        public ExtensionHandlingBehavior ExtensionHandlingBehavior
        {
            get { return extensionHandlingBehavior; }
            set { extensionHandlingBehavior = value; }
        }
    }
}
