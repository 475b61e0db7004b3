/*
 * Models the formulaRef chart extension, whose sqref child holds a formula string that becomes the
 * Formula property. Parse reads that child's text through the reader's ReadString and keeps every
 * other child element as raw XML; ToString rebuilds the element with sqref first, then the raw
 * XML, falling back to a self-closing tag when both are missing.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing.Extensions
{
    public class FormulaReference : IExtensionContent
    {
        internal const string Namespace = "http://schemas.microsoft.com/office/drawing/2012/chart";
        /// <summary>
        /// Text of the sqref child, not an attribute; null when no sqref was found.
        /// </summary>
        private string formula;

        private string rawContentXml;

        public string Formula
        {
            get { return formula; }
            set { formula = value; }
        }

        public FormulaReference()
        {
        }

        internal FormulaReference(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string name="formulaRef";

            if(reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            while(true)
            {
                if (reader.XmlReader.LocalName == "sqref" && reader.XmlReader.NamespaceURI == Namespace && reader.XmlReader.IsStartElement())
                {
                    // No continue follows ReadString, so the reader is then checked against the
                    // exit test and advanced with Read.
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

                reader.XmlReader.Read();
            }
        }

        public IExtensionContent Clone()
        {
            FormulaReference newEntry=new FormulaReference();

            newEntry.formula=formula;
            newEntry.rawContentXml=rawContentXml;

            return newEntry;
        }

        public override string ToString()
        {
            string content="";
            if (formula != null)
            {
                // The formula is written as element text, passed through
                // Util.EncodeEscapeCharacters first.
                content+="<c15:sqref>"+Util.EncodeEscapeCharacters(formula)+"</c15:sqref>";
            }

            if(rawContentXml!=null)
            {
                content += rawContentXml;
            }

            // content stays empty when neither a formula nor any raw XML was added, which selects
            // the self-closing form.
            if(content.Length>0)
            {
                return "<c15:formulaRef xmlns:c15=\"http://schemas.microsoft.com/office/drawing/2012/chart\">"+content+"</c15:formulaRef>";
            }
            else
            {
                 return "<c15:formulaRef xmlns:c15=\"http://schemas.microsoft.com/office/drawing/2012/chart\"/>";
            }
        }
    }
}
