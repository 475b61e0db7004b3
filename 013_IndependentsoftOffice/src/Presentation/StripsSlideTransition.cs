/*
 * Models the strips slide transition: the reader constructor takes the optional dir attribute from
 * a p:strips element, and ToString writes it back as a self-closing p:strips element. The
 * direction None doubles as "not set", so a transition without a direction round-trips with no dir
 * attribute.
 */
namespace Independentsoft.Office.Presentation
{
    public class StripsSlideTransition : Transition
    {
        /// <summary>
        /// None marks an unset direction; it stays in place when the dir attribute is missing or
        /// empty on input.
        /// </summary>
        private   TransitionCornerDirection dir = TransitionCornerDirection.None;

        public StripsSlideTransition()
        { 
            
        }

        internal StripsSlideTransition(InternalXmlReader reader)
        {
            ParseStrips(reader);
        }

        private void ParseStrips(InternalXmlReader reader)
        {
            string[] names = { "strips" };

            string dirString = reader.XmlReader.GetAttribute("dir");

            // An absent or empty dir keeps the default None rather than going to the enum
            // converter.
            if (dirString != null && dirString.Length > 0)
            {
                dir = global::PresentationEnumConverter.ParseTransitionCornerDirection(dirString);
            }

            while (!(reader.XmlReader.LocalName == names[0] && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.IsEmptyElement || reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement)))
            {
                reader.XmlReader.Read();
            }
        }

        public StripsSlideTransition Clone()
        {
            return new StripsSlideTransition() { dir = dir };
        }

        internal override Transition CloneTransition()
        {
            return Clone();
        }

        public override string ToString()
        {
            string dirString = "";

            if (dir != TransitionCornerDirection.None)
            {
                dirString = " dir=\"" + global::PresentationEnumConverter.FormatTransitionCornerDirection(dir) + "\"";
            }
            return "<p:strips" + dirString + "/>";
        }

        public TransitionCornerDirection Direction
        {
            get { return dir; }
            set { dir = value; }
        }
    }
}
