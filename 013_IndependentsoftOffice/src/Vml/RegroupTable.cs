/*
 * Reads a VML regroup table from XML, holds its entries and an extension handling value, copies it
 * and writes it back as markup. While reading, each entry element in the Office namespace is
 * handed to the RegroupEntry reader constructor, which leaves the reader at that entry's end
 * before this loop moves on.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Specifies the regrouping of grouped shapes.
    /// </summary>
    public class RegroupTable
    {
        private IList<RegroupEntry> entries = new List<RegroupEntry>();
        private ExtensionHandlingBehavior extensionHandlingBehavior = ExtensionHandlingBehavior.None;

        /// <summary>
        /// Gets a list of the regroup entries.
        /// </summary>
        public IList<RegroupEntry> Entries
        {
            get { return entries; }
        }

        /// <summary>
        /// Gets or sets the extension handling behavior.
        /// </summary>
        public ExtensionHandlingBehavior ExtensionHandlingBehavior
        {
            get { return extensionHandlingBehavior; }
            set { extensionHandlingBehavior = value; }
        }

        /// <summary>
        /// Initializes a new instance of the RegroupTable class.
        /// </summary>
        public RegroupTable()
        {
        }

        internal RegroupTable(XmlReader reader)
        {
            const string LOCAL_NAME = "regrouptable";

            // The ext attribute is looked up in the Office namespace; if it is missing or empty,
            // the behavior stays None.
            string exthand = reader.GetAttribute("ext", "urn:schemas-microsoft-com:office:office");

            if (exthand!= null && exthand.Length > 0)
            {
                extensionHandlingBehavior = Util.ToExtensionHandlingBehaviorEnum(exthand);
            }

            do
            {
                // The reader must start on the regrouptable element. After an entry is built, the
                // reader sits on that entry's end, so the check below does not match and Read
                // moves past it.
                if (reader.IsStartElement() && reader.LocalName == "entry" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    RegroupEntry entry = new RegroupEntry(reader);
                    entries.Add(entry);
                }

                // An empty regrouptable element ends the loop on its first pass, which leaves the
                // table with no entries.
                if (reader.LocalName == LOCAL_NAME && reader.NamespaceURI == "urn:schemas-microsoft-com:vml" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
            while (!reader.EOF);
        }

        /// <summary>
        /// Returns a copy of an element.
        /// </summary>
        public RegroupTable Clone()
        {
            RegroupTable copy = new RegroupTable();
                
            // Each entry is cloned, so the copy and the original share no RegroupEntry objects.
            foreach(RegroupEntry entry in entries)
            {
                copy.entries.Add(entry.Clone());
            }

            copy.extensionHandlingBehavior = extensionHandlingBehavior;

            return copy;
        }

        public override string ToString() 
        {
            string attributes = "";

            // None writes no ext attribute, which matches the default used when reading.
            if (ExtensionHandlingBehavior != ExtensionHandlingBehavior.None)
            {
                attributes = attributes + " ext=\"" + Util.ToString(extensionHandlingBehavior) + "\"";
            }

            string result = "<regrouptable" + attributes + ">";

            // Entries are written in list order, each as its own o:entry element.
            for (int i = 0; i < entries.Count; i++)
            {
                result += entries[i].ToString();
            }

            result += "</regrouptable>";

            return result;
        }
    }
}
