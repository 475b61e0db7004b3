/*
 * Holds one math zone as an ordered list of math elements, which it reads from an XML reader,
 * copies and writes back out as markup. The internal constructor walks the reader node by node. It
 * hands each recognized math-namespace element to an element class and appends the result in
 * document order. That list is the only state read by GetContentElements, Clone, ToString and
 * MathElements. Because MathElements exposes the list itself, edits made through it show up in
 * later Clone and ToString calls.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
    /// <summary>
    /// Represents a math object within an OfficeMathParagraph element.
    /// </summary>
    public class OfficeMath : IMathContent
    {
        /// <summary>
        /// Starts empty for both constructors. List order is document order, and it is the order
        /// ToString writes and Clone copies.
        /// </summary>
        private IList<IMathElement> mathElementList = new List<IMathElement>();

        /// <summary>
        /// Initializes a new instance of the OfficeMath class.
        /// </summary>
        public OfficeMath()
        {
        }

        /// <summary>
        /// Expects the reader on the oMath start tag or inside it, and consumes nodes until the
        /// oMath end tag, leaving the reader on that end tag so the caller's own loop can step past
        /// it. For a self-closing oMath, the first exit check breaks at once and the list stays
        /// empty.
        /// </summary>
        internal OfficeMath(InternalXmlReader xmlReader)
        {
            // Each pass inspects the current node, optionally parses it, then either stops or
            // advances one node with Read.
            while (true)
            {
                // The EndElement check stops a closing tag from being parsed as a new element;
                // after a nested constructor returns, the reader can rest on such a tag. Only the
                // first matching branch runs per pass. A child constructor reads its whole
                // subtree, as Phantom's does, and stops on its own closing tag, which the Read
                // below then moves past.
                if (xmlReader.XmlReader.LocalName == "bar" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    Accent accent = new Accent(xmlReader);
                    mathElementList.Add(accent);
                }
                else if (xmlReader.XmlReader.LocalName == "barPr" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    Bar bar = new Bar(xmlReader);
                    mathElementList.Add(bar);
                }
                else if (xmlReader.XmlReader.LocalName == "borderBoxPr" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    BorderBox borderBox = new BorderBox(xmlReader);
                    mathElementList.Add(borderBox);
                }
                else if (xmlReader.XmlReader.LocalName == "box" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    Box box = new Box(xmlReader);
                    mathElementList.Add(box);
                }
                else if (xmlReader.XmlReader.LocalName == "d" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    Delimiter delimiter = new Delimiter(xmlReader);
                    mathElementList.Add(delimiter);
                }
                else if (xmlReader.XmlReader.LocalName == "eqArr" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    EquationArray equationArray = new EquationArray(xmlReader);
                    mathElementList.Add(equationArray);
                }
                else if (xmlReader.XmlReader.LocalName == "f" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    Fraction fraction = new Fraction(xmlReader);
                    mathElementList.Add(fraction);
                }
                else if (xmlReader.XmlReader.LocalName == "func" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    Function function = new Function(xmlReader);
                    mathElementList.Add(function);
                }
                else if (xmlReader.XmlReader.LocalName == "groupChr" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    GroupCharacter groupCharacter = new GroupCharacter(xmlReader);
                    mathElementList.Add(groupCharacter);
                }
                else if (xmlReader.XmlReader.LocalName == "limLow" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    LowerLimit lowerLimit = new LowerLimit(xmlReader);
                    mathElementList.Add(lowerLimit);
                }
                else if (xmlReader.XmlReader.LocalName == "limUpp" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    UpperLimit upperLimit = new UpperLimit(xmlReader);
                    mathElementList.Add(upperLimit);
                }
                else if (xmlReader.XmlReader.LocalName == "m" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    Matrix matrix = new Matrix(xmlReader);
                    mathElementList.Add(matrix);
                }
                else if (xmlReader.XmlReader.LocalName == "nary" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    Nary nary = new Nary(xmlReader);
                    mathElementList.Add(nary);
                }
                else if (xmlReader.XmlReader.LocalName == "phant" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    Phantom phantom = new Phantom(xmlReader);
                    mathElementList.Add(phantom);
                }
                else if (xmlReader.XmlReader.LocalName == "r" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    MathRun mathRun = new MathRun(xmlReader);
                    mathElementList.Add(mathRun);
                }
                else if (xmlReader.XmlReader.LocalName == "rad" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    Radical radical = new Radical(xmlReader);
                    mathElementList.Add(radical);
                }
                else if (xmlReader.XmlReader.LocalName == "sPre" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    PreSubSuperscript preSubSuperscript = new PreSubSuperscript(xmlReader);
                    mathElementList.Add(preSubSuperscript);
                }
                else if (xmlReader.XmlReader.LocalName == "sSub" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    Subscript subscript = new Subscript(xmlReader);
                    mathElementList.Add(subscript);
                }
                else if (xmlReader.XmlReader.LocalName == "sSubSup" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    SubSuperscript subSuperscript = new SubSuperscript(xmlReader);
                    mathElementList.Add(subSuperscript);
                }
                else if (xmlReader.XmlReader.LocalName == "sSup" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.NodeType != XmlNodeType.EndElement)
                {
                    Superscript superscript = new Superscript(xmlReader);
                    mathElementList.Add(superscript);
                }

                // Stops only on an oMath node in the math namespace that is either its end tag or
                // self-closing. Any other node, including an unmatched element, advances by one
                // Read. Because Read steps into an unmatched element rather than past it, a
                // recognized element nested inside it is still parsed and added here at the top
                // level.
                if (xmlReader.XmlReader.LocalName != "oMath" || xmlReader.XmlReader.NamespaceURI != "http://schemas.openxmlformats.org/officeDocument/2006/math" || (xmlReader.XmlReader.NodeType != XmlNodeType.EndElement && !(xmlReader.XmlReader.IsEmptyElement)))
                {
                    xmlReader.XmlReader.Read();
                    continue;
                }

                break;
            }
        }

        /// <summary>
        /// Returns a collection of items that contain Word content.
        /// </summary>
        /// <returns>A collection of items that contain Word content.</returns>
        public IList<IContentElement> GetContentElements()
        {
            // Builds a new list on each call, so changing the result doesn't alter this object's
            // elements.
            IList<IContentElement> elementList = new List<IContentElement>();

            // Flattens the elements in order: each element is followed by whatever its own
            // GetContentElements returns. For example, elements [Fraction, MathRun] where the
            // fraction yields [x, y] give [Fraction, x, y, MathRun], followed by the run's own
            // items.
            foreach (IMathElement mathElement in mathElementList)
            {
                elementList.Add(mathElement);

                foreach (IContentElement childContentElement in mathElement.GetContentElements())
                {
                    elementList.Add(childContentElement);
                }
            }

            return elementList;
        }

        /// <summary>
        /// Creates a new OfficeMath object that is a copy of the current instance.
        /// </summary>
        /// <returns>OfficeMath object that is a copy of this instance.</returns>
        public OfficeMath Clone()
        {
            // The copy gets its own list, filled with each element's own Clone result, so adding
            // or removing elements on one object doesn't affect the other.
            OfficeMath officeMath = new OfficeMath();

            foreach (IMathElement mathElement in mathElementList)
            {
                officeMath.mathElementList.Add(mathElement.Clone());
            }

            return officeMath;
        }

        /// <summary>
        /// OfficeMath can be held as any of these interface types. Each explicit Clone forwards to
        /// the public Clone, so the copy is the same whichever interface a caller uses.
        /// </summary>
        IMathElement IMathElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Forwards to the public Clone like the other explicit implementations, so a table row
        /// holding this object gets the same copy.
        /// </summary>
        Tables.IRowContent Tables.IRowContent.Clone()
        {
            return Clone();
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }

        Tables.ICellContent Tables.ICellContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Forwards to the public Clone, so copying through the track-change interface also copies
        /// every element.
        /// </summary>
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
            // Concatenates each element's markup in list order, then appends the closing oMath
            // tag. With no elements, the result is just that closing tag.
            string xml = "";

            for (int i = 0; i < mathElementList.Count; i++)
            {
                xml += mathElementList[i].ToString();
            }

            xml += "</m:oMath>";

            return xml;
        }

        /// <summary>
        /// Returns a collection of Math elements.
        /// </summary>
        public IList<IMathElement> MathElements
        {
            // Returns the live list, not a copy: adding or removing items here changes what
            // ToString emits and what Clone copies.
            get
            {
                return mathElementList;
            }
        }
    }
}
