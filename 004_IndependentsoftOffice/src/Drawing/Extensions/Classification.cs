/*
 * Holds a shape's classification extension element: the classificationOutcomeType attribute plus
 * any child elements kept as raw XML text. The internal constructor builds the object from a
 * reader standing on the element's start tag, and ToString writes it back with the aclsh prefix,
 * so parsing and writing form a round trip. Clone gives an independent copy for use elsewhere in
 * the document.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing.Extensions
{
    public class Classification:IExtensionContent
    {
        internal const string Namespace = "http://schemas.microsoft.com/office/drawing/2020/classificationShape";
        private string classificationOutcomeType;

        /// <summary>
        /// Concatenated outer XML of every child element; stays null when there were none, which
        /// makes ToString emit a self-closing tag.
        /// </summary>
        private string rawContentXml;

        public string ClassificationOutcomeType
        {
            get{ return classificationOutcomeType;}
            set{ classificationOutcomeType=value;}
        }

        public Classification()
        {
        }

        internal Classification(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string name="classification";

            classificationOutcomeType=reader.XmlReader.GetAttribute("classificationOutcomeType");

            // A self-closing element has no children to collect, so only the attribute is kept and
            // the reader stays on the tag.
            if(reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            while(true)
            {
                if (reader.XmlReader.IsStartElement())
                {
                    // The reader starts on this element's own start tag; skipping it here keeps
                    // the whole element from being captured as raw content.
                    if(reader.XmlReader.LocalName==name && reader.XmlReader.NamespaceURI==Namespace)
                    {
                    }
                    else
                    {
                        // ReadOuterXml consumes the whole child and leaves the reader on the next
                        // node, so continue re-tests that node without Read. Appending to null
                        // works because C# treats null as empty in concatenation.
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
            Classification newEntry=new Classification();

            newEntry.classificationOutcomeType=classificationOutcomeType;
            newEntry.rawContentXml=rawContentXml;

            return newEntry;
        }

        public override string ToString()
        {
            string attributes="";

            if(classificationOutcomeType!=null)
            {
                attributes+=" classificationOutcomeType=\""+Util.EncodeEscapeCharacters(classificationOutcomeType)+"\"";
            }

            if(rawContentXml!=null)
            {
                return "<aclsh:classification xmlns:aclsh=\"http://schemas.microsoft.com/office/drawing/2020/classificationShape\""+attributes+">"+rawContentXml+"</aclsh:classification>";
            }
            else
            {
                 return "<aclsh:classification xmlns:aclsh=\"http://schemas.microsoft.com/office/drawing/2020/classificationShape\""+attributes+"/>";
            }
        }
    }
}
