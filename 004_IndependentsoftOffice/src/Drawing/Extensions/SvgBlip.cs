/*
 * Round-trips an svgBlip extension element. Parse reads the relationship id from the embed
 * attribute in the relationships namespace and keeps any nested elements as raw markup. ToString
 * rebuilds the element, declaring both the asvg and r prefixes on it, and Clone copies both
 * fields.
 */
namespace Independentsoft.Office.Drawing.Extensions
{
    public class SvgBlip : IExtensionContent
    {
        /// <summary>
        /// Used only to match the element's own name while parsing; ToString repeats this URI as a
        /// literal.
        /// </summary>
        internal const string Namespace = "http://schemas.microsoft.com/office/drawing/2016/SVG/main";

        /// <summary>
        /// The embed attribute is looked up in this namespace, so an unqualified embed attribute is
        /// not picked up.
        /// </summary>
        internal const string RelationshipNamespace = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";

        /// <summary>
        /// Null when the attribute is missing, and ToString then omits r:embed. The id is kept as
        /// read and not checked against any relationship.
        /// </summary>
        private string relationshipId;

        private string rawContentXml;

        public SvgBlip()
        {
        }

        internal SvgBlip(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// A self-closing element ends after the attribute read. Otherwise the element's own start
        /// tag is passed by Read, each nested start tag is captured whole, and the loop stops at
        /// the element's own end tag.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "svgBlip";

            relationshipId = reader.XmlReader.GetAttribute("embed", RelationshipNamespace);

            if (reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            while (true)
            {
                if (reader.XmlReader.IsStartElement())
                {
                    if (!(reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Namespace))
                    {
                        // ReadOuterXml already consumes the captured subtree, so the loop goes
                        // back to its checks without another Read. Appending to null starts from
                        // an empty string.
                        rawContentXml += Util.DeclareCompatibilityPrefixes(reader.XmlReader.ReadOuterXml());
                        continue;
                    }
                }

                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Namespace &&
                    (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public IExtensionContent Clone()
        {
            // Copying the string references is enough, since strings are immutable.
            SvgBlip item = new SvgBlip();

            item.relationshipId = this.relationshipId;
            item.rawContentXml = this.rawContentXml;

            return item;
        }

        public override string ToString()
        {
            string str = "";

            if (relationshipId != null)
            {
                str += " r:embed=\"" + Util.EncodeEscapeCharacters(relationshipId) + "\"";
            }

            // The r prefix is declared even when no r:embed attribute is written.
            if (rawContentXml != null)
            {
                return "<asvg:svgBlip xmlns:asvg=\"http://schemas.microsoft.com/office/drawing/2016/SVG/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"" + str + ">" + rawContentXml + "</asvg:svgBlip>";
            }
            else
            {
                return "<asvg:svgBlip xmlns:asvg=\"http://schemas.microsoft.com/office/drawing/2016/SVG/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"" + str + "/>";
            }
        }

        public string RelationshipId
        {
            get { return relationshipId; }
            set { relationshipId = value; }
        }

    }
}
