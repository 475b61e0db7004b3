/*
 * Holds the fullRef chart extension: the text of its sqref child as Formula, and any other child
 * elements as raw XML. It parses and writes in the same way as the formulaRef extension in the
 * same chart namespace, differing in the element name used for matching and output.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing.Extensions
{
    public class FullReference:IExtensionContent
    {
        internal const string Namespace = "http://schemas.microsoft.com/office/drawing/2012/chart";
        private string formula;

        private string rawContentXml;

        public string Formula
        {
            get{ return formula;}
            set{ formula=value;}
        }

        public FullReference()
        {
        }

        internal FullReference(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Used both to pass over the own start tag and to detect the closing tag; ToString
            // spells the name separately.
            string name="fullRef";

            if(reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            while(true)
            {
                // Only an sqref in this element's namespace matches; an sqref under another
                // namespace goes to the raw XML branch instead.
                if (reader.XmlReader.LocalName == "sqref" && reader.XmlReader.NamespaceURI == Namespace && reader.XmlReader.IsStartElement())
                {
                    formula = reader.ReadString();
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

                // Moves past the own start tag on the first pass and past anything not handled
                // above afterwards.
                reader.XmlReader.Read();
            }
        }

        public IExtensionContent Clone()
        {
            FullReference newEntry=new FullReference();

            newEntry.formula=formula;
            newEntry.rawContentXml=rawContentXml;

            return newEntry;
        }

        public override string ToString()
        {
            string content="";
            if (formula != null)
            {
                content+="<c15:sqref>"+Util.EncodeEscapeCharacters(formula)+"</c15:sqref>";
            }

            if(rawContentXml!=null)
            {
                content += rawContentXml;
            }

            // With only Formula set, content is one c15:sqref element holding the escaped formula,
            // so the paired fullRef form is chosen.
            if(content.Length>0)
            {
                return "<c15:fullRef xmlns:c15=\"http://schemas.microsoft.com/office/drawing/2012/chart\">"+content+"</c15:fullRef>";
            }
            else
            {
                 return "<c15:fullRef xmlns:c15=\"http://schemas.microsoft.com/office/drawing/2012/chart\"/>";
            }
        }
    }
}
