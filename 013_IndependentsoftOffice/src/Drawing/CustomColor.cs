/*
 * Reads a named custom color, made of a name attribute and one child that selects one of six color
 * kinds, and writes both back as an element string. Parse reads the attribute while the reader
 * still sits on the start tag. It then walks forward, handing recognized children to their
 * constructors, until it reaches this element's end. Clone and the property setters let the two
 * values be copied or replaced afterwards.
 */
namespace Independentsoft.Office.Drawing {
    public class CustomColor {
        private ColorChoice colorChoice;
        private string name;
        public CustomColor() {
        }
        internal CustomColor(ParseContext context) {
            Parse(context);
        }
        private void Parse(ParseContext context) {
            string elementName = StringTable.Get(140839);
            // This must run before the loop moves the reader off the start tag; a missing
            // attribute leaves name null, and ToString then writes no name.
            name = context.Reader.GetAttribute(StringTable.Get(28655));
            while (true) {
                // As in the other color readers, a later recognized child overwrites an earlier
                // one, and any other node is skipped by the Read at the end of the loop.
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
                if (context.Reader.LocalName == elementName && context.Reader.NamespaceURI == StringTable.Get(83999) && (context.Reader.NodeType == System.Xml.XmlNodeType.EndElement || context.Reader.IsEmptyElement)) {
                    break;
                }
                context.Reader.Read();
            }
        }
        public CustomColor Clone() {
            CustomColor copy = new CustomColor();
            if (colorChoice != null) {
                copy.colorChoice = colorChoice.CreateCopy();
            }
            copy.name = name;
            return copy;
        }
        public override string ToString() {
            string attributes = "";
            if (name != null) {
                // The name goes through XmlEncoder.Encode before it is placed in the attribute; an
                // empty name still writes the attribute, and only null leaves it out.
                attributes = attributes + StringTable.Get(82107) + XmlEncoder.Encode(name) + StringTable.Get(24950);
            }
            // The opening and closing strings are written whatever the fields hold, so a new
            // CustomColor still serializes, with neither a name nor a color.
            string result = StringTable.Get(146653) + attributes + StringTable.Get(32431);
            if (colorChoice != null) {
                result += colorChoice.ToString();
            }
            result += StringTable.Get(146602);
            return result;
        }
        public ColorChoice ColorChoice {
            get {
                return colorChoice;
            }
            set {
                colorChoice = value;
            }
        }
        public string Name {
            get {
                return name;
            }
            set {
                name = value;
            }
        }
    }
}
