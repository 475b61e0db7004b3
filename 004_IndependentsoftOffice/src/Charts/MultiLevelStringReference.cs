/*
 * Reads, copies and writes a multi-level string reference: a formula string, an optional
 * multi-level string cache and an extension list. Parse takes the formula text from the f child
 * through reader.ReadString. It hands the reader to MultiLevelStringCache and ExtensionList for
 * their own subtrees. Clone copies the formula and clones the two objects. ToString writes f, the
 * cache and extLst in that order, skipping any that are null.
 */
using System.Xml;
using System.Xml.XPath;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts
{
    public class MultiLevelStringReference
    {
        private string formula;
        private MultiLevelStringCache cache;
        private ExtensionList extensionList;

        public MultiLevelStringReference()
        {
        }

        internal MultiLevelStringReference(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string tagName = "multiLvlStrRef";

            do
            {
                if (reader.XmlReader.LocalName == "multiLvlStrCache" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    cache = new MultiLevelStringCache(reader);
                }
                else if (reader.XmlReader.LocalName == "f" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    // The text of f is stored as read. Encoding happens only when ToString writes
                    // it back.
                    formula = reader.ReadString();
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                // Ends on the closing multiLvlStrRef tag or on a self-closing one.
                if (reader.XmlReader.LocalName == tagName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
            while (true);
        }

        public MultiLevelStringReference Clone()
        {
            MultiLevelStringReference multiLevelStringReference = new MultiLevelStringReference();
            
            // Strings are immutable, so the copy and the source can share the formula string
            // without one affecting the other.
            multiLevelStringReference.formula = formula;

            if (extensionList != null)
            {
                multiLevelStringReference.extensionList = extensionList.Clone();
            }

            if (cache != null)
            {
                multiLevelStringReference.cache = cache.Clone();
            }
            
            return multiLevelStringReference;
        }

        public override string ToString()
        {
            string xml = "<c:multiLvlStrRef>";

            // Only null leaves out the f element; an empty formula still writes <c:f></c:f>. The
            // formula passes through Util.EncodeEscapeCharacters before being placed between the
            // tags, while the cache and extension list supply their own XML.
            if (formula != null)
            {
                xml += "<c:f>" + Util.EncodeEscapeCharacters(formula) + "</c:f>";
            }

            if (cache != null)
            {
                xml += cache.ToString();
            }

            if (extensionList != null)
            {
                xml += extensionList.ToXml("c:extLst");
            }
          
            xml += "</c:multiLvlStrRef>";

            return xml;
        }

        public ExtensionList ExtensionList
        {
            get
            {
                return extensionList;
            }

            set
            {
                extensionList = value;
            }
        }

        /// <summary>
        /// The getter returns the raw text as read or set, not the encoded form ToString writes.
        /// </summary>
        public string Formula
        {
            get
            {
                return formula;
            }
            set
            {
                formula = value;
            }
        }

        /// <summary>
        /// Null means no cache element is written, and Clone leaves the copy's cache null.
        /// </summary>
        public MultiLevelStringCache Cache
        {
            get
            {
                return cache;
            }
            set
            {
                cache = value;
            }
        }

    }
}
