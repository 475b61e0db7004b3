/*
 * Models the colId extension in the namespace bound to the a16 prefix: a single val attribute plus
 * unrecognized child elements preserved as raw XML. Parsing reads the attribute first, then walks
 * the children until the element's own end tag; ToString rebuilds the element with the a16 prefix
 * from those two fields.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing.Extensions
{
    public class ColId:IExtensionContent
    {
        internal const string Namespace = "http://schemas.microsoft.com/office/drawing/2014/main";
        /// <summary>
        /// Value of the val attribute; null when absent, in which case ToString leaves the
        /// attribute out.
        /// </summary>
        private string value;

        private string rawContentXml;

        public string Value
        {
            get{ return value;}
            set{ this.value=value;}
        }

        public ColId()
        {
        }

        internal ColId(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string name="colId";

            // Read before the empty-element check so that a self-closing colId still yields its
            // attribute; once Read moves on, GetAttribute would refer to another node.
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
                        rawContentXml += Util.DeclareCompatibilityPrefixes(reader.XmlReader.ReadOuterXml());
                        continue;
                    }
                }

                if(reader.XmlReader.LocalName==name && reader.XmlReader.NamespaceURI==Namespace && (reader.XmlReader.NodeType==XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Advances past text, whitespace and the own start tag; text sitting directly
                // inside colId is not stored.
                reader.XmlReader.Read();
            }
        }

        public IExtensionContent Clone()
        {
            // Strings are immutable, so copying the references gives a clone that later edits to
            // either object won't affect.
            ColId newEntry=new ColId();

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

            // With val set to 5 and no children, the result is a self-closing a16:colId tag
            // carrying the xmlns:a16 declaration and val="5".
            if(rawContentXml!=null)
            {
                return "<a16:colId xmlns:a16=\"http://schemas.microsoft.com/office/drawing/2014/main\""+attributes+">"+rawContentXml+"</a16:colId>";
            }
            else
            {
                 return "<a16:colId xmlns:a16=\"http://schemas.microsoft.com/office/drawing/2014/main\""+attributes+"/>";
            }
        }
    }
}
