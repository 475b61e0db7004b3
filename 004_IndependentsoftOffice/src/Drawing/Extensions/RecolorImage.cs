/*
 * Models the recolorImg extension in the namespace bound to dgm14: a val attribute and any child
 * elements preserved as raw XML. Parsing and writing follow the same pattern as the other
 * single-attribute extensions here, with ToString using the dgm14 prefix and its namespace
 * declaration.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing.Extensions
{
    public class RecolorImage:IExtensionContent
    {
        internal const string Namespace = "http://schemas.microsoft.com/office/drawing/2010/diagram";
        /// <summary>
        /// Unconverted val attribute; any string is accepted and written back after
        /// Util.EncodeEscapeCharacters.
        /// </summary>
        private string value;

        private string rawContentXml;

        public string Value
        {
            get{ return value;}
            set{ this.value=value;}
        }

        public RecolorImage()
        {
        }

        internal RecolorImage(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string name="recolorImg";

            value=reader.XmlReader.GetAttribute("val");

            // Self-closing recolorImg: nothing more to read, and rawContentXml remains null.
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
                        // Appends the child with its descendants; ReadOuterXml has already
                        // advanced the reader, hence the continue.
                        rawContentXml += Util.DeclareCompatibilityPrefixes(reader.XmlReader.ReadOuterXml());
                        continue;
                    }
                }

                if(reader.XmlReader.LocalName==name && reader.XmlReader.NamespaceURI==Namespace && (reader.XmlReader.NodeType==XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Steps past the own start tag, whitespace and text that is not inside a child
                // element.
                reader.XmlReader.Read();
            }
        }

        public IExtensionContent Clone()
        {
            RecolorImage newEntry=new RecolorImage();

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

            // Raw XML present gives paired tags around it, otherwise a self-closing tag, with val
            // included in either case when set.
            if(rawContentXml!=null)
            {
                return "<dgm14:recolorImg xmlns:dgm14=\"http://schemas.microsoft.com/office/drawing/2010/diagram\""+attributes+">"+rawContentXml+"</dgm14:recolorImg>";
            }
            else
            {
                 return "<dgm14:recolorImg xmlns:dgm14=\"http://schemas.microsoft.com/office/drawing/2010/diagram\""+attributes+"/>";
            }
        }
    }
}
