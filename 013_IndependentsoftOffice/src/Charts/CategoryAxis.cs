/*
 * Models the category (cat) data of a chart series, which can come from five kinds of source: a
 * multi-level string reference, a number literal or reference, or a string literal or reference.
 * The internal constructor parses a c:cat element from the shared reader into whichever fields
 * match its children. ToString serializes the set fields back into a c:cat element, and Clone
 * produces an independent deep copy. All five fields are independent and optional, so one object
 * can hold none, one or several sources.
 */
using System.Xml;


namespace Independentsoft.Office.Charts
{
    public class CategoryAxis
    {
        /// <summary>
        /// Each of the five source fields is null unless its element was parsed or its property was
        /// set; the class does not enforce that only one is present.
        /// </summary>
        private MultiLevelStringReference multiLevelStringReference;
        private NumberLiteral numberLiteral;
        private NumberReference numberReference;
        private StringLiteral stringLiteral;
        private StringReference stringReference;

        public CategoryAxis()
        {

        }

        /// <summary>
        /// Deep copy: every non-null source is cloned through its own Clone, so changing the copy's
        /// children leaves this instance untouched; null sources stay null.
        /// </summary>
        public CategoryAxis Clone()
        {
            CategoryAxis category = new CategoryAxis();

            if (multiLevelStringReference != null)
            {
                category.multiLevelStringReference = multiLevelStringReference.Clone();
            }

            if (numberLiteral != null)
            {
                category.numberLiteral = numberLiteral.Clone();
            }

            if (numberReference != null)
            {
                category.numberReference = numberReference.Clone();
            }

            if (stringLiteral != null)
            {
                category.stringLiteral = stringLiteral.Clone();
            }

            if (stringReference != null)
            {
                category.stringReference = stringReference.Clone();
            }

            return category;
        }

        internal CategoryAxis(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Walks the reader until it sits on the end tag of cat in the chart namespace, or on cat
        /// itself when it is self-closing, so for an empty c:cat the loop stops before any Read.
        /// Each matching start element hands the reader to that child type's constructor. If the
        /// same child kind appears twice, the later one overwrites the earlier, and unrecognized
        /// nodes are skipped by the Read at the bottom.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            while (true)
            {
                if (reader.Reader.LocalName == "multiLvlStrRef" && reader.Reader.NamespaceURI == Namespace.Drawing && reader.Reader.IsStartElement())
                {
                    multiLevelStringReference = new MultiLevelStringReference(reader);
                }
                else if (reader.Reader.LocalName == "numLit" && reader.Reader.NamespaceURI == Namespace.Drawing && reader.Reader.IsStartElement())
                {
                    numberLiteral = new NumberLiteral(reader);
                }
                else if (reader.Reader.LocalName == "numRef" && reader.Reader.NamespaceURI == Namespace.Drawing && reader.Reader.IsStartElement())
                {
                    numberReference = new NumberReference(reader);
                }
                else if (reader.Reader.LocalName == "strLit" && reader.Reader.NamespaceURI == Namespace.Drawing && reader.Reader.IsStartElement())
                {
                    stringLiteral = new StringLiteral(reader);
                }
                else if (reader.Reader.LocalName == "strRef" && reader.Reader.NamespaceURI == Namespace.Drawing && reader.Reader.IsStartElement())
                {
                    stringReference = new StringReference(reader);
                }

                // Checked after the child dispatch, so the test sees wherever the child
                // constructor left the reader.
                if (reader.Reader.LocalName == "cat" && reader.Reader.NamespaceURI == Namespace.Drawing && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Emits children in a fixed order (multiLvlStrRef, numRef, numLit, strRef, strLit)
        /// regardless of parse order; with every field null the result is just an empty c:cat
        /// element.
        /// </summary>
        public override string ToString()
        {
            string xml = "<c:cat>";

            if (multiLevelStringReference != null)
            {
                xml += multiLevelStringReference.ToString();
            }

            if (numberReference != null)
            {
                xml += numberReference.ToString();
            }

            if (numberLiteral != null)
            {
                xml += numberLiteral.ToString();
            }

            if (stringReference != null)
            {
                xml += stringReference.ToString();
            }

            if (stringLiteral != null)
            {
                xml += stringLiteral.ToString();
            }

            xml += "</c:cat>";

            return xml;
        }

        public MultiLevelStringReference MultiLevelStringReference
        {
            get
            {
                return multiLevelStringReference;
            }
            set
            {
                this.multiLevelStringReference = value;
            }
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

        public StringLiteral StringLiteral
        {
            get
            {
                return stringLiteral;
            }
            set
            {
                this.stringLiteral = value;
            }
        }

        public StringReference StringReference
        {
            get
            {
                return stringReference;
            }
            set
            {
                this.stringReference = value;
            }
        }
    }
}
