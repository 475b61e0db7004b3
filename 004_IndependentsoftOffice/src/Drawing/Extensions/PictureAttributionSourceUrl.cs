/*
 * Models the picAttrSrcUrl extension, whose only attribute is a relationship id in the
 * officeDocument relationships namespace. Parse looks that attribute up by namespace URI and
 * gathers any child elements as raw XML, while ToString writes the element back under the a1611
 * prefix together with a declaration binding r to the relationships namespace. Clone copies both
 * fields into a fresh instance.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing.Extensions
{
    public class PictureAttributionSourceUrl:IExtensionContent
    {
        internal const string Namespace = "http://schemas.microsoft.com/office/drawing/2016/11/main";
        /// <summary>
        /// Namespace of the id attribute; matching by URI means a source file may use any prefix
        /// for it.
        /// </summary>
        internal const string RelationshipNamespace = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        private string relationshipId;

        private string rawContentXml;

        public string RelationshipId
        {
            get{ return relationshipId;}
            set{ relationshipId=value;}
        }

        public PictureAttributionSourceUrl()
        {
        }

        internal PictureAttributionSourceUrl(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string name="picAttrSrcUrl";

            // Looked up by local name and namespace, so an id attribute with no namespace is not
            // picked up.
            relationshipId=reader.XmlReader.GetAttribute("id", RelationshipNamespace);

            if(reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            while(true)
            {
                if (reader.XmlReader.IsStartElement())
                {
                    if(reader.XmlReader.LocalName==name && reader.XmlReader.NamespaceURI==Namespace)
                    {
                    }
                    else
                    {
                        // Child elements are stored verbatim after
                        // Util.DeclareCompatibilityPrefixes; ReadOuterXml leaves the reader on the
                        // following node.
                        rawContentXml += Util.DeclareCompatibilityPrefixes(reader.XmlReader.ReadOuterXml());
                        continue;
                    }
                }

                if(reader.XmlReader.LocalName==name && reader.XmlReader.NamespaceURI==Namespace && (reader.XmlReader.NodeType==XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public IExtensionContent Clone()
        {
            PictureAttributionSourceUrl newEntry=new PictureAttributionSourceUrl();

            newEntry.relationshipId=relationshipId;

            newEntry.rawContentXml=rawContentXml;

            return newEntry;
        }

        public override string ToString()
        {
            string attributes="";

            if(relationshipId!=null)
            {
                // Always written with the r prefix, which both tag forms below declare whether or
                // not this attribute is present.
                attributes+=" r:id=\""+Util.EncodeEscapeCharacters(relationshipId)+"\"";
            }

            if(rawContentXml!=null)
            {
                return "<a1611:picAttrSrcUrl xmlns:a1611=\"http://schemas.microsoft.com/office/drawing/2016/11/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\""+attributes+">"+rawContentXml+"</a1611:picAttrSrcUrl>";
            }
            else
            {
                 return "<a1611:picAttrSrcUrl xmlns:a1611=\"http://schemas.microsoft.com/office/drawing/2016/11/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\""+attributes+"/>";
            }
        }
    }
}
