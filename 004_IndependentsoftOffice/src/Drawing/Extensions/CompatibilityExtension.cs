/*
 * Represents the compatExt element in the namespace bound to the a14 prefix, carrying an spid
 * attribute and any child elements as raw XML. The reader-based constructor parses the element in
 * place, Clone copies both fields, and ToString serializes them with the a14 prefix and its
 * namespace declaration.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing.Extensions
{
    public class CompatibilityExtension:IExtensionContent
    {
        /// <summary>
        /// Used only to recognize the element while parsing; ToString writes the same URI as a
        /// literal, so changing one does not change the other.
        /// </summary>
        internal const string Namespace = "http://schemas.microsoft.com/office/drawing/2010/main";
        private string spid;

        private string rawContentXml;

        public string Spid
        {
            get{ return spid;}
            set{ spid=value;}
        }

        public CompatibilityExtension()
        {
        }

        internal CompatibilityExtension(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string name="compatExt";

            // A missing attribute gives null, and ToString then omits spid entirely rather than
            // writing an empty value.
            spid=reader.XmlReader.GetAttribute("spid");

            if(reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            while(true)
            {
                if (reader.XmlReader.IsStartElement())
                {
                    // The empty branch lets the own start tag fall through to Read instead of
                    // being swallowed by ReadOuterXml.
                    if(reader.XmlReader.LocalName==name && reader.XmlReader.NamespaceURI==Namespace)
                    {
                    }
                    else
                    {
                        rawContentXml += Util.DeclareCompatibilityPrefixes(reader.XmlReader.ReadOuterXml());
                        continue;
                    }
                }

                if(reader.XmlReader.LocalName==name && reader.XmlReader.NamespaceURI==Namespace && (reader.XmlReader.NodeType==XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Any node that is neither an unknown child start tag nor the closing tag is
                // stepped over here.
                reader.XmlReader.Read();
            }
        }

        public IExtensionContent Clone()
        {
            CompatibilityExtension newEntry=new CompatibilityExtension();

            newEntry.spid=spid;
            newEntry.rawContentXml=rawContentXml;

            return newEntry;
        }

        public override string ToString()
        {
            string attributes="";

            if(spid!=null)
            {
                attributes+=" spid=\""+Util.EncodeEscapeCharacters(spid)+"\"";
            }

            if(rawContentXml!=null)
            {
                return "<a14:compatExt xmlns:a14=\"http://schemas.microsoft.com/office/drawing/2010/main\""+attributes+">"+rawContentXml+"</a14:compatExt>";
            }
            else
            {
                 return "<a14:compatExt xmlns:a14=\"http://schemas.microsoft.com/office/drawing/2010/main\""+attributes+"/>";
            }
        }
    }
}
