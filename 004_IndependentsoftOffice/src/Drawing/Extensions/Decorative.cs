/*
 * Holds the decorative extension element, reading its val attribute and keeping every other child
 * element as raw XML text. The reader constructor parses in place, Clone duplicates the two
 * fields, and ToString writes the element under the adec prefix with its namespace declaration.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing.Extensions
{
    public class Decorative:IExtensionContent
    {
        internal const string Namespace = "http://schemas.microsoft.com/office/drawing/2017/decorative";
        /// <summary>
        /// Raw text of the val attribute with no parsing or validation, so whatever string the file
        /// held is written back after passing through Util.EncodeEscapeCharacters.
        /// </summary>
        private string value;

        private string rawContentXml;

        public string Value
        {
            get{ return value;}
            set{ this.value=value;}
        }

        public Decorative()
        {
        }

        internal Decorative(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string name="decorative";

            value=reader.XmlReader.GetAttribute("val");

            // Nothing to collect from a self-closing element; the reader stays on it.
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

                // The IsEmptyElement half also matches a self-closing own tag, so the loop ends on
                // either form of the element's close.
                if(reader.XmlReader.LocalName==name && reader.XmlReader.NamespaceURI==Namespace && (reader.XmlReader.NodeType==XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public IExtensionContent Clone()
        {
            Decorative newEntry=new Decorative();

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

            // Chooses between a paired and a self-closing tag by whether any raw XML was gathered,
            // not by its length.
            if(rawContentXml!=null)
            {
                return "<adec:decorative xmlns:adec=\"http://schemas.microsoft.com/office/drawing/2017/decorative\""+attributes+">"+rawContentXml+"</adec:decorative>";
            }
            else
            {
                 return "<adec:decorative xmlns:adec=\"http://schemas.microsoft.com/office/drawing/2017/decorative\""+attributes+"/>";
            }
        }
    }
}
