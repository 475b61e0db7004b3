/*
 * Carries the left or right direction of a switch slide transition, parsed from the dir attribute
 * of a switch element via EnumConverter and written back with the matching formatter as a
 * self-closing p:switch tag.
 */
namespace Independentsoft.Office.Presentation
{
    public class SwitchTransition : Transition
    {
        /// <summary>
        /// None means no direction was given and suppresses the attribute on output.
        /// </summary>
        private  TransitionLeftRightDirection dir = TransitionLeftRightDirection.None;

        public SwitchTransition()
        { 
            
        }

        internal SwitchTransition(InternalXmlReader reader)
        {
            ParseSwitch(reader);
        }

        private void ParseSwitch(InternalXmlReader reader)
        {
            string[] names = { "switch" };

            // Must be read while the reader is still on the start element, before the loop moves
            // past it.
            string dirString = reader.XmlReader.GetAttribute("dir");

            // Null or empty text keeps the None default instead of calling the parser.
            if (dirString != null && dirString.Length > 0)
            {
                dir = Independentsoft.Office.EnumConverter.ParseTransitionLeftRightDirection(dirString);
            }

            while (!(reader.XmlReader.LocalName == names[0] && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.IsEmptyElement || reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement)))
            {
                reader.XmlReader.Read();
            }
        }

        public SwitchTransition Clone()
        {
            return new SwitchTransition() { dir = dir };
        }

        internal override Transition CloneTransition()
        {
            return Clone();
        }

        public override string ToString()
        {
            string dirString = "";

            if (dir != TransitionLeftRightDirection.None)
            {
                dirString = " dir=\"" + Independentsoft.Office.EnumConverter.FormatTransitionLeftRightDirection(dir) + "\"";
            }

            return "<p:switch" + dirString + "/>";
        }

        public   TransitionLeftRightDirection Direction
        {
            get { return dir; }
            set { dir = value; }
        }
    }
}
