/*
 * Holds the pivotOptions16 chart extension, mapping the val attribute of its
 * showExpandCollapseFieldButtons child to a property and keeping all other children as raw XML.
 * Parse walks the element's children once, from its start tag to its end tag, and ToString emits
 * the known child before the raw XML inside a c16 wrapper. If neither is present a self-closing
 * tag is written.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing.Extensions
{
    public class PivotOptions16 : IExtensionContent
    {
        internal const string Namespace = "http://schemas.microsoft.com/office/drawing/2014/chart";
        /// <summary>
        /// Copied from the child's val attribute as a string; null when that child is absent.
        /// </summary>
        private string showExpandCollapseFieldButtons;

        private string rawContentXml;

        public string ShowExpandCollapseFieldButtons
        {
            get { return showExpandCollapseFieldButtons; }
            set { showExpandCollapseFieldButtons = value; }
        }

        public PivotOptions16()
        {
        }

        internal PivotOptions16(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string name="pivotOptions16";

            // A self-closing pivotOptions16 has no children, so the property stays null.
            if(reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            while(true)
            {
                // The namespace test matters: a showExpandCollapseFieldButtons from another
                // namespace is kept as raw XML, not read into the property.
                if (reader.XmlReader.LocalName == "showExpandCollapseFieldButtons" && reader.XmlReader.NamespaceURI == Namespace && reader.XmlReader.IsStartElement())
                {
                    showExpandCollapseFieldButtons = reader.XmlReader.GetAttribute("val");
                }
                else if (reader.XmlReader.IsStartElement())
                {
                    // Reached for the own start tag on the first pass; falling through lets Read
                    // step inside.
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
            PivotOptions16 newEntry = new PivotOptions16();

            newEntry.showExpandCollapseFieldButtons = showExpandCollapseFieldButtons;
            newEntry.rawContentXml=rawContentXml;

            return newEntry;
        }

        public override string ToString()
        {
            string content="";
            if (showExpandCollapseFieldButtons != null)
            {
                // With the property set to 0 and no raw XML, the result is a c16:pivotOptions16
                // wrapping one c16:showExpandCollapseFieldButtons tag with val="0".
                content+="<c16:showExpandCollapseFieldButtons val=\"" + Util.EncodeEscapeCharacters(showExpandCollapseFieldButtons) + "\"/>";
            }

            if(rawContentXml!=null)
            {
                content += rawContentXml;
            }

            if(content.Length>0)
            {
                return "<c16:pivotOptions16 xmlns:c16=\"http://schemas.microsoft.com/office/drawing/2014/chart\">"+content+"</c16:pivotOptions16>";
            }
            else
            {
                 return "<c16:pivotOptions16 xmlns:c16=\"http://schemas.microsoft.com/office/drawing/2014/chart\"/>";
            }
        }
    }
}
