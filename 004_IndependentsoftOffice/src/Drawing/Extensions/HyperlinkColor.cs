/*
 * Represents the hlinkClr extension in the namespace bound to ahyp, carrying a val attribute plus
 * any child elements as raw XML. Parse reads the attribute and collects children until this
 * element's end tag; ToString writes both back under the ahyp prefix, and Clone makes a
 * field-by-field copy.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing.Extensions
{
    public class HyperlinkColor:IExtensionContent
    {
        internal const string Namespace = "http://schemas.microsoft.com/office/drawing/2018/hyperlinkcolor";
        /// <summary>
        /// Kept as the raw attribute string; no conversion to a color type takes place.
        /// </summary>
        private string value;

        private string rawContentXml;

        public string Value
        {
            get{ return value;}
            set{ this.value=value;}
        }

        public HyperlinkColor()
        {
        }

        internal HyperlinkColor(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string name="hlinkClr";

            // Read from the start tag before the reader moves anywhere.
            value=reader.XmlReader.GetAttribute("val");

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
                        // Unknown children are gathered instead of rejected, so content this class
                        // has no property for still reaches the output.
                        rawContentXml += Util.DeclareCompatibilityPrefixes(reader.XmlReader.ReadOuterXml());
                        continue;
                    }
                }

                // Children's end tags never reach this test, since ReadOuterXml consumes each
                // child whole.
                if(reader.XmlReader.LocalName==name && reader.XmlReader.NamespaceURI==Namespace && (reader.XmlReader.NodeType==XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public IExtensionContent Clone()
        {
            HyperlinkColor newEntry=new HyperlinkColor();

            newEntry.value=value;
            newEntry.rawContentXml=rawContentXml;

            return newEntry;
        }

        public override string ToString()
        {
            string attributes="";

            if(value!=null)
            {
                attributes+=" val=\""+Util.EncodeEscapeCharacters(value)+"\"";
            }

            // Self-closing output unless raw XML was gathered; val appears in either form when
            // set.
            if(rawContentXml!=null)
            {
                return "<ahyp:hlinkClr xmlns:ahyp=\"http://schemas.microsoft.com/office/drawing/2018/hyperlinkcolor\""+attributes+">"+rawContentXml+"</ahyp:hlinkClr>";
            }
            else
            {
                 return "<ahyp:hlinkClr xmlns:ahyp=\"http://schemas.microsoft.com/office/drawing/2018/hyperlinkcolor\""+attributes+"/>";
            }
        }
    }
}
