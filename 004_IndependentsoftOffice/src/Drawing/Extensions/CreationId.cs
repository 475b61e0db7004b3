/*
 * Stores the creationId extension from the namespace bound to a16: its id attribute and any nested
 * elements as raw XML text. Parse fills both fields from a reader placed on the start tag, and
 * ToString writes them back under the a16 prefix, producing a self-closing tag when no nested XML
 * was seen.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing.Extensions
{
    public class CreationId:IExtensionContent
    {
        internal const string Namespace = "http://schemas.microsoft.com/office/drawing/2014/main";
        private string id;

        private string rawContentXml;

        public string Id
        {
            get{ return id;}
            set{ id=value;}
        }

        public CreationId()
        {
        }

        internal CreationId(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string name="creationId";

            // Taken while the reader is still on the start tag, since later Read calls move
            // attribute access to other nodes.
            id=reader.XmlReader.GetAttribute("id");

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
                        // Each unknown child is run through Util.DeclareCompatibilityPrefixes and
                        // appended, so several children end up concatenated in the order they were
                        // read.
                        rawContentXml += Util.DeclareCompatibilityPrefixes(reader.XmlReader.ReadOuterXml());
                        continue;
                    }
                }

                // Exit test on this element's own end tag. Child elements never reach here because
                // each is consumed whole above.
                if(reader.XmlReader.LocalName==name && reader.XmlReader.NamespaceURI==Namespace && (reader.XmlReader.NodeType==XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public IExtensionContent Clone()
        {
            CreationId newEntry=new CreationId();

            newEntry.id=id;
            newEntry.rawContentXml=rawContentXml;

            return newEntry;
        }

        public override string ToString()
        {
            string attributes="";

            if(id!=null)
            {
                attributes+=" id=\""+Util.EncodeEscapeCharacters(id)+"\"";
            }

            if(rawContentXml!=null)
            {
                return "<a16:creationId xmlns:a16=\"http://schemas.microsoft.com/office/drawing/2014/main\""+attributes+">"+rawContentXml+"</a16:creationId>";
            }
            else
            {
                 return "<a16:creationId xmlns:a16=\"http://schemas.microsoft.com/office/drawing/2014/main\""+attributes+"/>";
            }
        }
    }
}
