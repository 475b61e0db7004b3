/*
 * Reads and writes a slicerList element that lists slicer parts by relationship id. The caller
 * supplies the element's prefix and namespace when reading, and they are reused when writing. A
 * new instance defaults to x14 and the 2009/9 main namespace. Parse collects the r:id of each
 * slicer child in that namespace, and ToString writes one self-closing slicer element per stored
 * id.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Extensions
{
    public class X14SlicerList : IExtensionContent
    {
        /// <summary>
        /// This namespace matches children and the end tag in Parse, and ToString writes it as the
        /// prefix declaration.
        /// </summary>
        private string namespaceUri;
        private string prefix;

        private IList<string> relationshipIds = new List<string>();

        public X14SlicerList()
        {
            this.namespaceUri = "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main";
            this.prefix = "x14";
        }

		internal X14SlicerList(InternalXmlReader reader, string prefix, string namespaceUri)
        {
            this.prefix = prefix;
            this.namespaceUri = namespaceUri;

            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            if (reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "slicer" && reader.XmlReader.NamespaceURI == namespaceUri)
                {
                    // The id is read in the relationships namespace, so an id attribute with no
                    // namespace is not picked up.
                    string relationshipId = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

                    // Slicer elements with a missing or empty r:id are dropped and do not appear
                    // on write.
                    if (relationshipId != null && relationshipId.Length > 0)
                    {
                        relationshipIds.Add(relationshipId);
                    }
                }
                
                if (reader.XmlReader.LocalName == "slicerList" && reader.XmlReader.NamespaceURI == namespaceUri && reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }
        /// <summary>
        /// Copies the prefix and namespace so the copy writes the same element name.
        /// </summary>
        public X14SlicerList Clone()
        {
            X14SlicerList clone = new X14SlicerList();
            clone.namespaceUri = namespaceUri;
            clone.prefix = prefix;

            foreach (string item in relationshipIds)
            {
                clone.relationshipIds.Add(item);
            }

            return clone;
        }

        IExtensionContent IExtensionContent.CloneContent()
        {
            return Clone();
        }

        public override string ToString()
        {
            // The namespace URI is written unescaped. With prefix "x14" and ids "a" and "b", the
            // output is the x14:slicerList start tag with its two declarations, then <x14:slicer
            // r:id="a"/><x14:slicer r:id="b"/>, then </x14:slicerList>.
            string value = "<" + prefix + ":slicerList" + " xmlns:" + prefix + "=\"" + namespaceUri + "\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\">";

            foreach (string item in relationshipIds)
            {
                value += "<" + prefix + ":slicer r:id=\"" + Util.EncodeEscapeCharacters(item) + "\"/>";
            }

            value += "</" + prefix + ":slicerList>";

            return value;
        }

        public IList<string> RelationshipIds
        {
            get
            {
                // Returns the live list; ids added here are written in list order.
                return relationshipIds;
            }
        }
    }
}
