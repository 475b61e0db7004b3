/*
 * Models the dataDisplayOptions16 chart extension, which differs from the attribute-only
 * extensions by holding a known child element, dispNaAsBlank, whose val attribute becomes a
 * property. Parse picks out that child while gathering all other child elements as raw XML, and
 * ToString rebuilds the element from the property followed by the raw XML. A self-closing tag is
 * written when both are absent.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing.Extensions
{
    public class DataDisplayOptions16 : IExtensionContent
    {
        internal const string Namespace = "http://schemas.microsoft.com/office/drawing/2017/03/chart";
        /// <summary>
        /// Holds the val attribute of the dispNaAsBlank child, not an attribute of this element.
        /// </summary>
        private string dispNaAsBlank;

        private string rawContentXml;

        public string DispNaAsBlank
        {
            get { return dispNaAsBlank; }
            set { dispNaAsBlank = value; }
        }

        public DataDisplayOptions16()
        {
        }

        internal DataDisplayOptions16(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string name="dataDisplayOptions16";

            if(reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            while(true)
            {
                // Checked before the generic branch so dispNaAsBlank becomes a property instead of
                // raw XML; the reader then moves on through Read, not ReadOuterXml.
                if (reader.XmlReader.LocalName == "dispNaAsBlank" && reader.XmlReader.NamespaceURI == Namespace && reader.XmlReader.IsStartElement())
                {
                    dispNaAsBlank = reader.XmlReader.GetAttribute("val");
                }
                else if (reader.XmlReader.IsStartElement())
                {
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

                reader.XmlReader.Read();
            }
        }

        public IExtensionContent Clone()
        {
            DataDisplayOptions16 newEntry=new DataDisplayOptions16();

            newEntry.dispNaAsBlank=dispNaAsBlank;
            newEntry.rawContentXml=rawContentXml;

            return newEntry;
        }

        public override string ToString()
        {
            string content="";
            if (dispNaAsBlank != null)
            {
                // The known child is written before the raw XML, so on a round trip it comes first
                // even if the source had it later.
                content+="<c16r3:dispNaAsBlank val=\"" + Util.EncodeEscapeCharacters(dispNaAsBlank) + "\"/>";
            }

            if(rawContentXml!=null)
            {
                content += rawContentXml;
            }

            // With dispNaAsBlank set to 1 and no raw XML, content is the single child tag, so the
            // paired wrapper form is produced.
            if(content.Length>0)
            {
                return "<c16r3:dataDisplayOptions16 xmlns:c16r3=\"http://schemas.microsoft.com/office/drawing/2017/03/chart\">"+content+"</c16r3:dataDisplayOptions16>";
            }
            else
            {
                 return "<c16r3:dataDisplayOptions16 xmlns:c16r3=\"http://schemas.microsoft.com/office/drawing/2017/03/chart\"/>";
            }
        }
    }
}
