/*
 * Represents the numerator of a fraction as a math argument: an optional argument size, control
 * properties and an ordered list of nested math elements, all held in fields inherited from
 * MathArgument. The internal constructor walks the m:num element and turns each recognised child
 * into the matching element object, appending it in document order. Clone produces an independent
 * tree by cloning each element, and ToString writes the m:num markup back out, with argPr first,
 * then the elements, then ctrlPr.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
    /// <summary>
    /// Represents the numerator argument.
    /// </summary>
    public class Numerator : MathArgument
    {
        /// <summary>
        /// Initializes a new instance of the Numerator class.
        /// </summary>
        public Numerator()
        {
        }

        /// <summary>
        /// Expects the reader on the m:num start tag or inside it, and reads until m:num ends or is
        /// empty; the child constructors share this reader.
        /// </summary>
        internal Numerator(InternalXmlReader reader)
        {
            // For <m:num/> the loop never runs, leaving the numerator with no elements.
            while (!(reader.XmlReader.LocalName == "num" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                if (reader.XmlReader.LocalName == "argPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    // Scans inside m:argPr until its end tag, or stops at once if it is empty, so
                    // only argSz is taken from it and other argPr content is skipped.
                    while (true)
                    {
                        if (reader.XmlReader.LocalName == "argSz" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                        {
                            string attributeValue = reader.XmlReader.GetAttribute("val", "http://schemas.openxmlformats.org/officeDocument/2006/math");

                            if (attributeValue != null && attributeValue.Length > 0)
                            {
                                // An absent or empty val leaves argumentSize unchanged.
                                this.argumentSize = Util.ParseInt(attributeValue);
                            }
                        }

                        // This check comes after the argSz test and before Read, so the inner loop
                        // leaves the reader on the argPr end tag; the outer Read then moves past
                        // it.
                        if (reader.XmlReader.LocalName == "argPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.LocalName == "ctrlPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    // A ctrlPr may appear anywhere among the children; a later one replaces an
                    // earlier one.
                    this.controlProperties = new ControlProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "acc" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    // Each recognised child tag creates the matching element from the same reader
                    // and appends it, so mathElements keeps document order; tags with other names
                    // are skipped by the Read below.
                    Accent accent = new Accent(reader);
                    this.mathElements.Add(accent);
                }
                else if (reader.XmlReader.LocalName == "bar" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    Bar bar = new Bar(reader);
                    this.mathElements.Add(bar);
                }
                else if (reader.XmlReader.LocalName == "borderBox" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    BorderBox borderBox = new BorderBox(reader);
                    this.mathElements.Add(borderBox);
                }
                else if (reader.XmlReader.LocalName == "box" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    Box box = new Box(reader);
                    this.mathElements.Add(box);
                }
                else if (reader.XmlReader.LocalName == "d" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    Delimiter delimiter = new Delimiter(reader);
                    this.mathElements.Add(delimiter);
                }
                else if (reader.XmlReader.LocalName == "eqArr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    EquationArray equationArray = new EquationArray(reader);
                    this.mathElements.Add(equationArray);
                }
                else if (reader.XmlReader.LocalName == "f" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    Fraction fraction = new Fraction(reader);
                    this.mathElements.Add(fraction);
                }
                else if (reader.XmlReader.LocalName == "func" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    Function function = new Function(reader);
                    this.mathElements.Add(function);
                }
                else if (reader.XmlReader.LocalName == "groupChr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    GroupCharacter groupCharacter = new GroupCharacter(reader);
                    this.mathElements.Add(groupCharacter);
                }
                else if (reader.XmlReader.LocalName == "limLow" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    LowerLimit lowerLimit = new LowerLimit(reader);
                    this.mathElements.Add(lowerLimit);
                }
                else if (reader.XmlReader.LocalName == "limUpp" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    UpperLimit upperLimit = new UpperLimit(reader);
                    this.mathElements.Add(upperLimit);
                }
                else if (reader.XmlReader.LocalName == "m" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    Matrix matrix = new Matrix(reader);
                    this.mathElements.Add(matrix);
                }
                else if (reader.XmlReader.LocalName == "nary" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    Nary nary = new Nary(reader);
                    this.mathElements.Add(nary);
                }
                else if (reader.XmlReader.LocalName == "phant" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    Phantom phantom = new Phantom(reader);
                    this.mathElements.Add(phantom);
                }
                else if (reader.XmlReader.LocalName == "r" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    MathRun mathRun = new MathRun(reader);
                    this.mathElements.Add(mathRun);
                }
                else if (reader.XmlReader.LocalName == "rad" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    Radical radical = new Radical(reader);
                    this.mathElements.Add(radical);
                }
                else if (reader.XmlReader.LocalName == "sPre" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    PreSubSuperscript preSubSuperscript = new PreSubSuperscript(reader);
                    this.mathElements.Add(preSubSuperscript);
                }
                else if (reader.XmlReader.LocalName == "sSub" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    Subscript subscript = new Subscript(reader);
                    this.mathElements.Add(subscript);
                }
                else if (reader.XmlReader.LocalName == "sSubSup" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    SubSuperscript subSuperscript = new SubSuperscript(reader);
                    this.mathElements.Add(subSuperscript);
                }
                else if (reader.XmlReader.LocalName == "sSup" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    Superscript superscript = new Superscript(reader);
                    this.mathElements.Add(superscript);
                }

                // Moves one node forward after each child is handled, whether or not any branch
                // matched.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a deep copy of the object.
        /// </summary>
        /// <returns>A copy of the object.</returns>
        public Numerator Clone()
        {
            // The copy gets its own control properties and a clone of each element, so editing the
            // copy's tree does not affect the original.
            Numerator copy = new Numerator();
            copy.argumentSize = this.argumentSize;
            copy.controlProperties = this.controlProperties.Clone();

            foreach (IMathElement item in this.mathElements)
            {
                copy.mathElements.Add(item.Clone());
            }

            return copy;
        }

        /// <summary>
        /// Lets code holding a MathArgument reference obtain a Numerator copy without knowing the
        /// concrete type.
        /// </summary>
        internal override MathArgument CloneMathArgument()
        {
            return Clone();
        }

        /// <summary>
        /// Converts the object to its required xml string representation.
        /// </summary>
        /// <returns>An xml string representation of the object.</returns>
        public override string ToString()
        {
            // The output always has argPr first, then the elements in list order, then ctrlPr,
            // whatever order the source XML used.
            string xml = "<m:num>";

            // int.MinValue means no argument size is set, so argPr is omitted; for example,
            // argumentSize = 1 writes <m:argPr><m:argSz m:val="1"/></m:argPr>.
            if (this.argumentSize != int.MinValue)
            {
                xml += "<m:argPr>";
                xml += "<m:argSz m:val=\"" + this.argumentSize.ToString() + "\"/>";
                xml += "</m:argPr>";
            }

            // Each element writes its own markup through ToString; an empty list produces an m:num
            // that may hold only argPr and ctrlPr.
            for (int i = 0; i < this.mathElements.Count; i++)
            {
                xml += this.mathElements[i].ToString();
            }

            string ctrlPrString = this.controlProperties.ToString();

            // The control properties are left out whenever ControlProperties.IsEmpty judges their
            // markup empty.
            if (!ControlProperties.IsEmpty(ctrlPrString))
            {
                xml += ctrlPrString;
            }

            xml += "</m:num>";
            return xml;
        }
    }
}
