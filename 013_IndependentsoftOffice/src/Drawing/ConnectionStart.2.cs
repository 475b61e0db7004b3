/*
 * Holds an id and an index read from the attributes of one XML element, and writes them back out
 * as a single element string. Parse reads both attributes first. It then advances the reader until
 * it reaches the element's own end tag, or the element itself when it is empty, which leaves the
 * caller's reader at the end of that element.
 */
namespace Independentsoft.Office.Drawing {
    public class ConnectionStart {
        /// <summary>
        /// Both fields use -1 to mean unset, and ToString leaves out any attribute whose value is
        /// below zero.
        /// </summary>
        private int id = -1;
        private int index = -1;
        public ConnectionStart() {
        }
        internal ConnectionStart(ParseContext context) {
            Parse(context);
        }
        private void Parse(ParseContext context) {
            string elementName = StringTable.Get(106845);
            string idValue = context.Reader.GetAttribute(StringTable.Get(31210));
            string indexValue = context.Reader.GetAttribute(StringTable.Get(101862));
            if (idValue != null && idValue.Length > 0) {
                // int.Parse throws on text that is not an integer, so a malformed attribute aborts
                // the whole parse; an empty attribute is skipped and keeps -1.
                id = int.Parse(idValue);
            }
            if (indexValue != null && indexValue.Length > 0) {
                index = int.Parse(indexValue);
            }
            while (true) {
                if (context.Reader.LocalName == elementName && context.Reader.NamespaceURI == StringTable.Get(83999) && (context.Reader.NodeType == System.Xml.XmlNodeType.EndElement || context.Reader.IsEmptyElement)) {
                    break;
                }
                context.Reader.Read();
            }
        }
        public ConnectionStart Clone() {
            return new ConnectionStart(){id = id, index = index};
        }
        public override string ToString() {
            string attributes = "";
            if (id > -1) {
                attributes = attributes + StringTable.Get(82081) + id.ToString() + StringTable.Get(24950);
            }
            if (index > -1) {
                attributes = attributes + StringTable.Get(101801) + index.ToString() + StringTable.Get(24950);
            }
            return StringTable.Get(146664) + attributes + StringTable.Get(24870);
        }
        public int ID {
            get {
                return id;
            }
            set {
                id = value;
            }
        }
        public int Index {
            get {
                return index;
            }
            set {
                index = value;
            }
        }
    }
}
