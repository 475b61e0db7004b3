/*
 * Models an OMML math paragraph (m:oMathPara): an ordered list of OfficeMath blocks plus paragraph
 * properties that carry justification. The reader-based constructor parses the element, and
 * ToString serializes it back. Clone produces a copy whose list holds clones of each block. The
 * class implements many content interfaces so it can sit in block, paragraph, run, row and cell
 * positions; each interface's Clone returns the same copy as the public Clone, and
 * GetContentElements flattens the math elements inside every block.
 */
using Independentsoft.Office.Word.Tables;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
    public class MathParagraph : IMathContent, IRunLevelElement, IBlockContent, IBlockElement, IContentElement, IContentRunContent, IParagraphContent, IRunTrackChangeContent, IMathElement, IRowContent, ICellContent
    {
        private IList<OfficeMath> officeMaths = new List<OfficeMath>();
        private MathParagraphProperties properties = new MathParagraphProperties();

        public MathParagraph()
        {
        }

        internal MathParagraph(InternalXmlReader tokenStream)
        {
            Parse(tokenStream);
        }

        /// <summary>
        /// Walks the reader from the current node. Every m:oMath start tag appends a new OfficeMath
        /// in document order, while a repeated m:oMathParaPr replaces the earlier properties.
        /// </summary>
        private void Parse(InternalXmlReader tokenStream)
        {
            while (true)
            {
                if (tokenStream.XmlReader.LocalName == "oMath" && tokenStream.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && tokenStream.XmlReader.IsStartElement())
                {
                    OfficeMath officeMath = new OfficeMath(tokenStream);
                    officeMaths.Add(officeMath);
                }
                else if (tokenStream.XmlReader.LocalName == "oMathParaPr" && tokenStream.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && tokenStream.XmlReader.IsStartElement())
                {
                    properties = new MathParagraphProperties(tokenStream);
                }

                // Ends on the closing m:oMathPara tag, or on an empty element such as a
                // self-closing <m:oMathPara/>.
                if (tokenStream.XmlReader.LocalName == "oMathPara" && tokenStream.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && tokenStream.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (tokenStream.XmlReader.IsEmptyElement)
                {
                    break;
                }

                tokenStream.XmlReader.Read();
            }
        }

        /// <summary>
        /// Builds a pre-order flattening: each top-level math element is added, followed by
        /// everything its own GetContentElements returns. For example, one OfficeMath holding A
        /// (which yields a1) and B (which yields nothing) gives [A, a1, B].
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> elements = new List<IContentElement>();

            foreach (OfficeMath officeMath in officeMaths)
            {
                foreach (IMathElement element in officeMath.MathElements)
                {
                    // Each math element is cast to IContentElement, so this relies on every
                    // element in MathElements implementing that interface.
                    elements.Add((IContentElement)element);
                    foreach (IContentElement item in element.GetContentElements())
                    {
                        elements.Add(item);
                    }
                }
            }

            return elements;
        }

        public MathParagraph Clone()
        {
            MathParagraph mathParagraph = new MathParagraph();
            // Properties are cloned into a new instance, so setting Justification on the copy
            // leaves the original unchanged.
            mathParagraph.properties = properties.Clone();

            foreach (OfficeMath officeMath in officeMaths)
            {
                mathParagraph.officeMaths.Add(officeMath.Clone());
            }

            return mathParagraph;
        }

        IMathElement IMathElement.Clone()
        {
            return Clone();
        }

        IRowContent IRowContent.Clone()
        {
            return Clone();
        }

        ICellContent ICellContent.Clone()
        {
            return Clone();
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }

        IRunTrackChangeContent IRunTrackChangeContent.Clone()
        {
            return Clone();
        }

        IBlockElement IBlockElement.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            string outputXML = "<m:oMathPara>";

            // The properties markup is written only when IsDefault rejects its serialized string.
            if (!MathParagraphProperties.IsDefault(properties.ToString()))
            {
                outputXML += properties.ToString();
            }

            // Blocks are written in list order, so reordering OfficeMaths changes the output.
            for (int i = 0; i < officeMaths.Count; i++)
            {
                outputXML += officeMaths[i].ToString();
            }

            outputXML += "</m:oMathPara>";

            return outputXML;
        }

        public IList<OfficeMath> OfficeMaths
        {
            get { return officeMaths; }
        }

        /// <summary>
        /// Holds no field of its own: reads and writes go straight to the properties object, whose
        /// ToString emits the m:jc element.
        /// </summary>
        public Justification Justification
        {
            get { return properties.Justification; }
            set { properties.Justification = value; }
        }
    }
}
