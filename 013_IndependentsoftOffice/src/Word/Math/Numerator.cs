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

        internal Numerator(XmlReader reader)
        {
            // Reads up to the closing num tag, or stops at once when num is self-closing. The
            // reader ends on that tag. Children with other names are skipped one node at a time.
            while (!(reader.LocalName == "num" && reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
            {
                if (reader.LocalName == "argPr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.IsStartElement())
                {
                    // Walks through argPr until its end tag, or stops straight away when argPr is
                    // self-closing. Only argSz is taken from it; any other child is skipped.
                    while (true)
                    {
                        if (reader.LocalName == "argSz" && reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.IsStartElement())
                        {
                            string attributeValue = reader.GetAttribute("val", "http://schemas.openxmlformats.org/officeDocument/2006/math");

                            // An empty or missing argSz value leaves the size unchanged. The size
                            // stays at int.MinValue, meaning unset, unless a value is given.
                            if (attributeValue != null && attributeValue.Length > 0)
                            {
                                aamArgumentSize = Utils.ToInt32(attributeValue);
                            }
                        }

                        // This check follows the argSz check because a self-closing argPr has to
                        // end the loop before Read moves past it.
                        if (reader.LocalName == "argPr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.LocalName == "ctrlPr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.IsStartElement())
                {
                    // ControlProperties, like each nested element below, reads its own subtree up
                    // to its end tag. The shared Read at the bottom then moves past it.
                    aamControlProperties = new ControlProperties(reader);
                }
                else if (reader.LocalName == "acc" && reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.IsStartElement())
                {
                    Accent accent = new Accent(reader);
                    // Elements are added in document order, and ToString writes them back in that
                    // same order.
                    aamElements.Add(accent);
                }
                else if (reader.LocalName == "bar" && reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.IsStartElement())
                {
                    Bar bar = new Bar(reader);
                    aamElements.Add(bar);
                }
                else if (reader.LocalName == "borderBox" && reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.IsStartElement())
                {
                    BorderBox borderBox = new BorderBox(reader);
                    aamElements.Add(borderBox);
                }
                else if (reader.LocalName == "box" && reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.IsStartElement())
                {
                    Box box = new Box(reader);
                    aamElements.Add(box);
                }
                else if (reader.LocalName == "d" && reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.IsStartElement())
                {
                    Delimiter delimiter = new Delimiter(reader);
                    aamElements.Add(delimiter);
                }
                else if (reader.LocalName == "eqArr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.IsStartElement())
                {
                    EquationArray equationArray = new EquationArray(reader);
                    aamElements.Add(equationArray);
                }
                else if (reader.LocalName == "f" && reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.IsStartElement())
                {
                    Fraction fraction = new Fraction(reader);
                    aamElements.Add(fraction);
                }
                else if (reader.LocalName == "func" && reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.IsStartElement())
                {
                    Function function = new Function(reader);
                    aamElements.Add(function);
                }
                else if (reader.LocalName == "groupChr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.IsStartElement())
                {
                    GroupCharacter groupCharacter = new GroupCharacter(reader);
                    aamElements.Add(groupCharacter);
                }
                else if (reader.LocalName == "limLow" && reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.IsStartElement())
                {
                    LowerLimit lowerLimit = new LowerLimit(reader);
                    aamElements.Add(lowerLimit);
                }
                else if (reader.LocalName == "limUpp" && reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.IsStartElement())
                {
                    UpperLimit upperLimit = new UpperLimit(reader);
                    aamElements.Add(upperLimit);
                }
                else if (reader.LocalName == "m" && reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.IsStartElement())
                {
                    Matrix matrix = new Matrix(reader);
                    aamElements.Add(matrix);
                }
                else if (reader.LocalName == "nary" && reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.IsStartElement())
                {
                    Nary nary = new Nary(reader);
                    aamElements.Add(nary);
                }
                else if (reader.LocalName == "phant" && reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.IsStartElement())
                {
                    Phantom phantom = new Phantom(reader);
                    aamElements.Add(phantom);
                }
                else if (reader.LocalName == "r" && reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.IsStartElement())
                {
                    MathRun mathRun = new MathRun(reader);
                    aamElements.Add(mathRun);
                }
                else if (reader.LocalName == "rad" && reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.IsStartElement())
                {
                    Radical radical = new Radical(reader);
                    aamElements.Add(radical);
                }
                else if (reader.LocalName == "sPre" && reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.IsStartElement())
                {
                    PreSubSuperscript preSubSuperscript = new PreSubSuperscript(reader);
                    aamElements.Add(preSubSuperscript);
                }
                else if (reader.LocalName == "sSub" && reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.IsStartElement())
                {
                    Subscript subscript = new Subscript(reader);
                    aamElements.Add(subscript);
                }
                else if (reader.LocalName == "sSubSup" && reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.IsStartElement())
                {
                    SubSuperscript subSuperscript = new SubSuperscript(reader);
                    aamElements.Add(subSuperscript);
                }
                else if (reader.LocalName == "sSup" && reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.IsStartElement())
                {
                    Superscript superscript = new Superscript(reader);
                    aamElements.Add(superscript);
                }

                // This is the only place the outer loop moves forward. Each branch leaves the
                // reader on the current node or its end tag.
                reader.Read();
            }
        }

        /// <summary>
        /// Creates a deep copy of the object.
        /// </summary>
        /// <returns>A copy of the object.</returns>
        public Numerator Clone()
        {
            Numerator copy = new Numerator();
            copy.aamArgumentSize = this.aamArgumentSize;
            // Both the control properties and every element are cloned, so the copy shares no
            // mutable state with this instance.
            copy.aamControlProperties = this.aamControlProperties.Clone();

            foreach (IMathElement item in this.aamElements)
            {
                copy.aamElements.Add(item.Clone());
            }

            return copy;
        }

        /// <summary>
        /// Lets MathArgument callers get a typed deep copy without knowing the concrete class.
        /// </summary>
        internal override MathArgument CloneTypeOf()
        {
            return Clone();
        }

        /// <summary>
        /// Converts the object to its required xml string representation.
        /// </summary>
        /// <returns>An xml string representation of the object.</returns>
        public override string ToString()
        {
            string xml = "<m:num>";

            // int.MinValue means no size was set. In that case argPr is left out completely. Any
            // other value, including 0 or a negative one, is written exactly as it is.
            if (aamArgumentSize != int.MinValue)
            {
                xml += "<m:argPr>";
                xml += "<m:argSz m:val=\"" + aamArgumentSize.ToString() + "\"/>";
                xml += "</m:argPr>";
            }

            // The order of output is argPr, then the elements, then ctrlPr, whatever order they
            // had in the source. Keep argPr first when changing this.
            for (int i = 0; i < aamElements.Count; i++)
            {
                xml += aamElements[i].ToString();
            }

            string ctrlPrString = aamControlProperties.ToString();

            // Writes ctrlPr only when it has content, the same as NaryProperties.
            if (!ControlProperties.IsEmpty(ctrlPrString))
            {
                xml += ctrlPrString;
            }

            xml += "</m:num>";
            return xml;
        }
    }
}
