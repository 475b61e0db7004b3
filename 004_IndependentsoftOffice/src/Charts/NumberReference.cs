/*
 * Models a c:numRef element: formula text, an optional NumberCache of values and an optional
 * extension list. Parse dispatches the f, numCache and extLst children, letting NumberCache and
 * ExtensionList consume their own subtrees before the loop resumes and stops at the numRef end
 * tag. ToString emits f, numCache and extLst in that fixed order, skipping whichever is null.
 */
using Independentsoft.Office.Drawing;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class NumberReference 
    {
        private string formula;
        private NumberCache numberCache;
        private ExtensionList extensionList;

        public NumberReference()
        {
        }

        internal NumberReference(InternalXmlReader reader)
        {
            this.Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string parentNode = "numRef";

            while (true)
            {
                // Only children in the chart namespace match; an element with the same local name
                // in another namespace is passed over by the Read below.
                if (reader.XmlReader.LocalName == "f" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    formula = reader.ReadString();
                }
                else if (reader.XmlReader.LocalName == "numCache" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    // When NumberCache returns, the reader sits on the numCache end tag, which
                    // does not match parentNode, so the loop reads on.
                    numberCache = new NumberCache(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                if (reader.XmlReader.LocalName == parentNode && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public NumberReference Clone()
        {
            NumberReference cloned = new NumberReference();
            cloned.formula = formula;

            // Nested objects are cloned, not shared, so editing the copy's cache or extensions
            // leaves this instance untouched; the formula string is shared, which is harmless
            // because strings are immutable.
            if (extensionList != null)
            {
                cloned.extensionList = extensionList.Clone();
            }

            if (numberCache != null)
            {
                cloned.numberCache = numberCache.Clone();
            }

            return cloned;
        }

        public override string ToString()
        {
            string xml = "<c:numRef>";

            if (formula != null)
            {
                xml += "<c:f>" + Util.EncodeEscapeCharacters(formula) + "</c:f>";
            }

            if (numberCache != null)
            {
                xml += numberCache.ToString();
            }

            if (extensionList != null)
            {
                // The extension list takes its own element name, here the chart-prefixed c:extLst.
                xml += extensionList.ToXml("c:extLst");
            }

            xml += "</c:numRef>";

            return xml;
        }

        public ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        public string Formula
        {
            get { return formula; }
            set { formula = value; }
        }

        public NumberCache NumberCache
        {
            get { return numberCache; }
            set { numberCache = value; }
        }
    }
}
