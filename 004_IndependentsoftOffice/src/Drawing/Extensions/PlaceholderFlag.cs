/*
 * Represents the placeholderFlag element in the namespace bound to ma14, reading a val attribute
 * and keeping any child elements as raw XML. The reader constructor parses the element in place;
 * ToString writes it back under the ma14 prefix, choosing a self-closing tag when no children were
 * kept.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing.Extensions
{
    public class PlaceholderFlag:IExtensionContent
    {
        internal const string Namespace = "http://schemas.microsoft.com/office/mac/drawingml/2011/main";
        /// <summary>
        /// Attribute text kept as is; the class does not interpret it as a boolean or any other
        /// type.
        /// </summary>
        private string value;

        private string rawContentXml;

        public string Value
        {
            get{ return value;}
            set{ this.value=value;}
        }

        public PlaceholderFlag()
        {
        }

        internal PlaceholderFlag(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string name="placeholderFlag";

            // GetAttribute returns null for a missing val, which later suppresses the attribute on
            // output.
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
                        // The continue skips the Read below, which would otherwise step over the
                        // node ReadOuterXml has just moved to.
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
            // A fresh instance is filled directly through the private fields; strings being
            // immutable, the copy shares nothing that can change.
            PlaceholderFlag newEntry=new PlaceholderFlag();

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

            if(rawContentXml!=null)
            {
                return "<ma14:placeholderFlag xmlns:ma14=\"http://schemas.microsoft.com/office/mac/drawingml/2011/main\""+attributes+">"+rawContentXml+"</ma14:placeholderFlag>";
            }
            else
            {
                 return "<ma14:placeholderFlag xmlns:ma14=\"http://schemas.microsoft.com/office/mac/drawingml/2011/main\""+attributes+"/>";
            }
        }
    }
}
