/*
 * Holds the bubble-size data of a chart series as a number literal, a number reference, or both,
 * read from and written back to a c:bubbleSize element. The internal constructor runs Parse over a
 * reader already positioned on that element. Clone deep-copies whichever child is set. ToString
 * rebuilds the markup from the two fields, so edits made through the properties show up in the
 * output.
 */
using System.Xml;


namespace Independentsoft.Office.Charts
{
    public class BubbleSize
    {
        /// <summary>
        /// Either field may be null, and nothing prevents both from being set at once; in that case
        /// ToString writes both children.
        /// </summary>
        private NumberLiteral numberLiteral;
        private NumberReference numberReference;

        public BubbleSize()
        {

        }

        /// <summary>
        /// Deep copy: each present child is cloned through its own Clone, and a null child stays
        /// null in the copy.
        /// </summary>
        public BubbleSize Clone()
        {
            BubbleSize bubbleSize = new BubbleSize();

            if (numberLiteral != null)
            {
                bubbleSize.numberLiteral = numberLiteral.Clone();
            }

            if (numberReference != null)
            {
                bubbleSize.numberReference = numberReference.Clone();
            }

            return bubbleSize;
        }

        internal BubbleSize(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Loops node by node until it reaches the closing bubbleSize tag, or stops at once if the
        /// element is self-closing. A repeated numLit or numRef replaces the earlier one, and
        /// unrecognized nodes are passed over by the Read at the bottom.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            while (true)
            {
                if (reader.Reader.LocalName == "numLit" && reader.Reader.NamespaceURI == Namespace.Drawing && reader.Reader.IsStartElement())
                {
                    numberLiteral = new NumberLiteral(reader);
                }
                else if(reader.Reader.LocalName == "numRef" && reader.Reader.NamespaceURI == Namespace.Drawing && reader.Reader.IsStartElement())
                {
                    numberReference = new NumberReference(reader);
                }

                if (reader.Reader.LocalName == "bubbleSize" && reader.Reader.NamespaceURI == Namespace.Drawing && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                reader.Reader.Read();
            }
        }

        public override string ToString()
        {
            // The c prefix is written literally rather than taken from a namespace manager, and
            // numRef is always emitted before numLit whatever order they were parsed in; with both
            // fields null the result is an empty c:bubbleSize element.
            string xml = "<c:bubbleSize>";

            if (numberReference != null)
            {
                xml += numberReference.ToString();
            }

            if (numberLiteral != null)
            {
                xml += numberLiteral.ToString();
            }
            
            xml += "</c:bubbleSize>";

            return xml;
        }

        public NumberLiteral NumberLiteral
        {
            get
            {
                return numberLiteral;
            }
            set
            {
                this.numberLiteral = value;
            }
        }

        public NumberReference NumberReference
        {
            get
            {
                return numberReference;
            }
            set
            {
                this.numberReference = value;
            }
        }
    }
}
