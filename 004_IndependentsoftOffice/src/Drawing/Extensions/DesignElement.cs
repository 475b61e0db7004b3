/*
 * Represents the designElem element in the namespace bound to p16, with a val attribute and
 * arbitrary child content saved as raw XML. Values flow from the reader through Parse into the two
 * fields and back out through ToString under the p16 prefix; Clone copies the same fields into a
 * new instance.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing.Extensions
{
    public class DesignElement:IExtensionContent
    {
        internal const string Namespace = "http://schemas.microsoft.com/office/powerpoint/2015/main";
        private string value;

        private string rawContentXml;

        public string Value
        {
            get{ return value;}
            set{ this.value=value;}
        }

        public DesignElement()
        {
        }

        internal DesignElement(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string name="designElem";

            // Null when the attribute is missing; ToString then writes no val at all.
            value=reader.XmlReader.GetAttribute("val");

            if(reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            while(true)
            {
                // IsStartElement first moves the reader to content, skipping whitespace and
                // comments, before testing for a start tag.
                if (reader.XmlReader.IsStartElement())
                {
                    if(reader.XmlReader.LocalName==name && reader.XmlReader.NamespaceURI==Namespace)
                    {
                    }
                    else
                    {
                        // The captured text includes the child's own tags and all its descendants,
                        // so nested structure is kept as written.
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
            DesignElement newEntry=new DesignElement();

            newEntry.value=value;
            newEntry.rawContentXml=rawContentXml;

            return newEntry;
        }

        public override string ToString()
        {
            string attributes="";

            // With val "1" and no raw XML, the result is a self-closing p16:designElem carrying
            // val="1" after the namespace declaration.
            if(value!=null)
            {
                attributes+=" val=\""+Util.EncodeEscapeCharacters(value)+"\"";
            }

            if(rawContentXml!=null)
            {
                return "<p16:designElem xmlns:p16=\"http://schemas.microsoft.com/office/powerpoint/2015/main\""+attributes+">"+rawContentXml+"</p16:designElem>";
            }
            else
            {
                 return "<p16:designElem xmlns:p16=\"http://schemas.microsoft.com/office/powerpoint/2015/main\""+attributes+"/>";
            }
        }
    }
}
