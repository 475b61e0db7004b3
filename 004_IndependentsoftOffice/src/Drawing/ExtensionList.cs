/*
 * Holds the ext children of an extLst element in document order, parsing each through Extension
 * and writing them back inside a list element whose name, and optional extra attribute text, the
 * caller supplies.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class ExtensionList
    { 
        private IList<Extension> extensions = new List<Extension>();

        public ExtensionList()
        {            
        }

        internal ExtensionList(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string ns = reader.XmlReader.NamespaceURI;

            // An empty extLst yields no extensions, and the reader stays on the list element.
            if (reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            while (true)
            {     
                // ext elements are accepted in the DrawingML main or chart namespace or in the
                // list's own namespace; continue skips the Read because Extension leaves the
                // reader either past an empty ext or on its end tag.
                if (reader.XmlReader.LocalName == "ext" && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" || reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" || reader.XmlReader.NamespaceURI == ns) && reader.XmlReader.IsStartElement())
                {
                    extensions.Add(new Extension(reader));
                    continue;
                }

                if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public ExtensionList Clone()
        {
            ExtensionList copy = new ExtensionList();

            foreach (Extension extension in extensions)
            {
                copy.extensions.Add(extension.Clone());
            }

            return copy;
        }

        internal string ToXml(string qualifiedName)
        {
            return ToXml(qualifiedName, "");
        }

        internal string ToXml(string qualifiedName, string declarations)
        {
            // The ext prefix follows the list's: a c:extLst gets c:ext children, and any other
            // name gets a:ext.
            string ext = qualifiedName.StartsWith("c:") ? "c:ext" : "a:ext";

            if (extensions.Count == 0)
            {
                // declarations is inserted verbatim after the name, for example namespace
                // attributes, and is kept even in the self-closing empty form.
                return "<" + qualifiedName + declarations + "/>";
            }

            string xml = "<" + qualifiedName + declarations + ">";

            for (int i = 0; i < extensions.Count; i++)
            {
                xml += extensions[i].ToXml(ext);
            }

            xml += "</" + qualifiedName + ">";

            return xml;
        }

        public override string ToString()
        {
            return ToXml("a:extLst");
        }

        public IList<Extension> Extensions
        {
            get { return extensions; }
        }
    }
}
