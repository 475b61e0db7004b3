/*
 * Parses and writes one theme color slot whose content is a single child that selects one of six
 * color kinds, stored in the inherited colorChoice field. Parse advances the reader and gives any
 * recognized child start element to that kind's constructor. It stops at the end of the element
 * named by its table entry, or at that element itself when it is empty. Clone and ToString then
 * work only from colorChoice.
 */
namespace Independentsoft.Office.Drawing {
    public class Dark1 : Color {
        public Dark1() {
        }
        internal Dark1(ParseContext context) {
            Parse(context);
        }
        private void Parse(ParseContext context) {
            string elementName = StringTable.Get(141534);
            while (true) {
                // If no recognized child appears, colorChoice stays null and ToString writes only
                // the opening and closing strings.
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
                // The namespace is compared as well as the local name, so an element with the same
                // local name in another namespace does not end the loop.
                if (context.Reader.LocalName == elementName && context.Reader.NamespaceURI == StringTable.Get(83999) && (context.Reader.NodeType == System.Xml.XmlNodeType.EndElement || context.Reader.IsEmptyElement)) {
                    break;
                }
                context.Reader.Read();
            }
        }
        public Dark1 Clone() {
            // Clone starts from the public constructor, so colorChoice is the only state carried
            // over.
            Dark1 copy = new Dark1();
            if (colorChoice != null) {
                copy.colorChoice = colorChoice.CreateCopy();
            }
            return copy;
        }
        public override string ToString() {
            string result = StringTable.Get(146597);
            if (colorChoice != null) {
                result += colorChoice.ToString();
            }
            result += StringTable.Get(146621);
            return result;
        }
    }
}
