/*
 * Identifies a sub-shape animation target by shape id, parsed from the spid attribute of a
 * subSpTgt element and written as a self-closing a:subSpTgt tag. Copies come from CloneSubElement,
 * which the ShapeTargetElement override forwards to.
 */
namespace Independentsoft.Office.Presentation
{
    public class SubShapeTargetElement : ShapeTargetElement
    {

        private string spid;

        public SubShapeTargetElement()
        { 
            
        }

        internal SubShapeTargetElement(InternalXmlReader reader)
        {
            ParseSubSpTgt(reader);
        }

        private void ParseSubSpTgt(InternalXmlReader reader)
        {
            string[] names = { "subSpTgt" };

            // Stays null when spid is absent.
            this.spid = reader.XmlReader.GetAttribute("spid");

            // Leaves the reader on the element's end tag, or on the element itself if it is
            // self-closing.
            while (!(reader.XmlReader.LocalName == names[0] && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.IsEmptyElement || reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement)))
            {
                reader.XmlReader.Read();
            }
        }

        internal SubShapeTargetElement CloneSubElement()
        {
            return new SubShapeTargetElement() { spid = this.spid };
        }

        internal override ShapeTargetElement CloneShapeTargetElement()
        {
            return CloneSubElement();
        }

        public override string ToString()
        {
            string spidString = "";

            // A null id omits the attribute; any other value, even an empty one, is escaped
            // through Util.EncodeEscapeCharacters and written.
            if (spid != null)
            {
                spidString = " spid=\"" + Util.EncodeEscapeCharacters(spid) + "\"";
            }
            return "<a:subSpTgt" + spidString + "/>";
        }

        public string  ShapeID
        {
            get { return spid; }
            set { spid = value; }
        }
    }
}
