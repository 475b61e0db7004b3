/*
 * Reads one color element whose child selects one of six color kinds, keeps that choice in the
 * inherited colorChoice field, and writes it back between a fixed opening string and a fixed
 * closing string. Parse walks the reader forward. Whenever the reader is on the start of a
 * recognized child, Parse hands the reader to that kind's constructor, and it stops once it
 * reaches the end of its own element, or the element itself when it is empty.
 */
namespace Independentsoft.Office.Drawing {
    public class ContourColor : Color {
        public ContourColor() {
        }
        internal ContourColor(ParseContext context) {
            Parse(context);
        }
        private void Parse(ParseContext context) {
            string elementName = StringTable.Get(146663);
            while (true) {
                // Each branch replaces colorChoice, so if several recognized children appear the
                // last one wins; any other node is passed over by the Read at the bottom of the
                // loop.
                if (context.Reader.LocalName == StringTable.Get(101882) && context.Reader.NamespaceURI == StringTable.Get(83999) && context.Reader.IsStartElement()) {
                    colorChoice = new HslColor(context);
                } else if (context.Reader.LocalName == StringTable.Get(101875) && context.Reader.NamespaceURI == StringTable.Get(83999) && context.Reader.IsStartElement()) {
                    colorChoice = new PresetColor(context);
                } else if (context.Reader.LocalName == StringTable.Get(101835) && context.Reader.NamespaceURI == StringTable.Get(83999) && context.Reader.IsStartElement()) {
                    colorChoice = new SchemeColor(context);
                } else if (context.Reader.LocalName == StringTable.Get(101825) && context.Reader.NamespaceURI == StringTable.Get(83999) && context.Reader.IsStartElement()) {
                    colorChoice = new RgbColor(context);
                } else if (context.Reader.LocalName == StringTable.Get(101848) && context.Reader.NamespaceURI == StringTable.Get(83999) && context.Reader.IsStartElement()) {
                    colorChoice = new RgbHexColor(context);
                } else if (context.Reader.LocalName == StringTable.Get(101840) && context.Reader.NamespaceURI == StringTable.Get(83999) && context.Reader.IsStartElement()) {
                    colorChoice = new SystemColor(context);
                }
                // An empty element ends the loop at once because no end tag follows it.
                if (context.Reader.LocalName == elementName && context.Reader.NamespaceURI == StringTable.Get(83999) && (context.Reader.NodeType == System.Xml.XmlNodeType.EndElement || context.Reader.IsEmptyElement)) {
                    break;
                }
                context.Reader.Read();
            }
        }
        public ContourColor Clone() {
            ContourColor copy = new ContourColor();
            if (colorChoice != null) {
                // A null choice stays null in the copy, and CreateCopy is not called on it.
                copy.colorChoice = colorChoice.CreateCopy();
            }
            return copy;
        }
        public override string ToString() {
            string result = StringTable.Get(146684);
            if (colorChoice != null) {
                result += colorChoice.ToString();
            }
            result += StringTable.Get(146637);
            return result;
        }
    }
}
