/*
 * Stores the predDERef extension of the namespace bound to a16: its pred attribute plus any child
 * elements as raw XML text. It shares that namespace with the colId and creationId extensions and,
 * like them, serializes with the a16 prefix. Parse fills the fields from a reader at the start
 * tag, ToString reverses the process, and Clone copies both fields.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing.Extensions
{
    public class PredecessorDrawingElementReference:IExtensionContent
    {
        internal const string Namespace = "http://schemas.microsoft.com/office/drawing/2014/main";
        /// <summary>
        /// Raw pred attribute value; null means the attribute is left out when writing.
        /// </summary>
        private string pred;

        private string rawContentXml;

        public string Pred
        {
            get{ return pred;}
            set{ pred=value;}
        }

        public PredecessorDrawingElementReference()
        {
        }

        internal PredecessorDrawingElementReference(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string name="predDERef";

            pred=reader.XmlReader.GetAttribute("pred");

            // The reader stays on the self-closing tag, with only pred read.
            if(reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            while(true)
            {
                if (reader.XmlReader.IsStartElement())
                {
                    // Matches the own start tag so it is passed to Read, not captured.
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
            PredecessorDrawingElementReference newEntry=new PredecessorDrawingElementReference();

            newEntry.pred=pred;
            newEntry.rawContentXml=rawContentXml;

            return newEntry;
        }

        public override string ToString()
        {
            string attributes="";

            if(pred!=null)
            {
                attributes+=" pred=\""+Util.EncodeEscapeCharacters(pred)+"\"";
            }

            // With pred set and two child elements parsed, the output is a paired a16:predDERef
            // tag whose body is both children's XML in read order.
            if(rawContentXml!=null)
            {
                return "<a16:predDERef xmlns:a16=\"http://schemas.microsoft.com/office/drawing/2014/main\""+attributes+">"+rawContentXml+"</a16:predDERef>";
            }
            else
            {
                 return "<a16:predDERef xmlns:a16=\"http://schemas.microsoft.com/office/drawing/2014/main\""+attributes+"/>";
            }
        }
    }
}
