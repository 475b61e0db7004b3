/*
 * Holds the split slide transition's direction and orientation, read from the dir and orient
 * attributes of a split element and written back as a self-closing p:split tag. Both values start
 * at None, and None means the attribute was absent or is to be omitted, so a parse-then-ToString
 * round trip keeps only the attributes that were present.
 */
namespace Independentsoft.Office.Presentation
{
    public class SplitSlideTransition : Transition
    {
        private   TransitionInOutDirection dirValue = TransitionInOutDirection.None;
        private   Direction orient                  = Independentsoft.Office.Presentation.Direction.None;

        public SplitSlideTransition()
        { 
            
        }

        internal SplitSlideTransition(InternalXmlReader reader)
        {
            ParseSplitSlideTransition(reader);
        }

        private void ParseSplitSlideTransition(InternalXmlReader reader)
        {
            string[] names = { "split" };

            // Attributes are read first because GetAttribute works on the current node, and the
            // skip loop below moves the reader off the start element.
            string dirString    = reader.XmlReader.GetAttribute("dir");
            string orientString = reader.XmlReader.GetAttribute("orient");

            // A missing or empty attribute leaves the None default in place.
            if (dirString != null && dirString.Length > 0)
            {
                dirValue = Independentsoft.Office.EnumConverter.ParseTransitionInOutDirection(dirString);
            }
            
            if (orientString != null && orientString.Length > 0)
            {
                orient = Independentsoft.Office.EnumConverter.ParseDirection(orientString);
            }

            // Advances until the reader sits on a self-closing split element or on its end tag;
            // for a self-closing element no Read happens at all.
            while (!(reader.XmlReader.LocalName == names[0] && reader.XmlReader.NamespaceURI == Namespace.P && (reader.XmlReader.IsEmptyElement || reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement)))
            {
                reader.XmlReader.Read();
            }
        }

        public SplitSlideTransition Clone()
        {
            return new SplitSlideTransition() {dirValue = dirValue, orient = orient };
        }

        internal override Transition CloneTransition()
        {
            return Clone();
        }

        public override string ToString()
        {
            string orientString       = "";

            // Each attribute appears only when its value is not None, orient before dir, so both
            // None gives exactly <p:split/>.
            if (orient != Independentsoft.Office.Presentation.Direction.None)
            {
                orientString = " orient=\"" + Independentsoft.Office.EnumConverter.FormatDirection(orient) + "\"";
            }

            string dirString          = "";

            if (dirValue != TransitionInOutDirection.None)
            {
                dirString = " dir=\"" + Independentsoft.Office.EnumConverter.FormatTransitionInOutDirection(dirValue) + "\"";
            }

            return "<p:split" + orientString + dirString + "/>";
        }

        public  TransitionInOutDirection Direction
        {
            get { return dirValue; }
            set { dirValue = value; }
        }

        public  Direction Orientation
        {
            get { return orient; }
            set { orient = value; }
        }
    }
}
