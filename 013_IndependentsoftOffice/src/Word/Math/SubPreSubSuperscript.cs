/*
 * Reads and writes the OMML sub element (m:sub) that holds the subscript argument of a math
 * structure, using the argument size, control properties and element list kept by the MathArgument
 * base. The internal constructor walks an InternalXmlReader forward from the m:sub start tag to
 * its end tag and hands each recognised child element to that element type's own reader
 * constructor, collecting the results in document order. ToString serialises the same three pieces
 * back to m:-prefixed markup: argPr first, then the elements, then ctrlPr. Clone and
 * CloneMathArgument build a new instance with copied properties and cloned elements.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
    /// <summary>
    /// The sub/pre-sub/super-script of a mathematical equation.
    /// </summary>
	public class SubPreSubSuperscript : MathArgument
    {
        /// <summary>
        /// Default constructor of SubPreSubSuperscript class.
        /// </summary>
        public SubPreSubSuperscript()
        {
        }

        /// <summary>
        /// Expects the reader to sit on the m:sub start tag; if it sits anywhere else, nothing is
        /// read and the object keeps the values it got when it was built.
        /// </summary>
        internal SubPreSubSuperscript(InternalXmlReader xmlReader)
        {
            if (xmlReader.XmlReader.LocalName == "sub" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
            {
                // Stops at the matching m:sub end tag, or at once for an empty element: for
                // <m:sub/> the condition holds before the first pass, so no children are read.
                while (!(xmlReader.XmlReader.LocalName == "sub" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && (xmlReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement)))
                {
                    // Only argSz is read inside argPr; any other child of argPr is stepped over by
                    // the inner Read without being stored.
                    if (xmlReader.XmlReader.LocalName == "argPr" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
                    {
                        while (!(xmlReader.XmlReader.LocalName == "argPr" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && (xmlReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement)))
                        {
                            if (xmlReader.XmlReader.LocalName == "argSz" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
                            {
                                // The val attribute is looked up in the math namespace, so it must
                                // carry the m: prefix (m:val); an unprefixed val returns null and
                                // the size stays unset.
                                string val = xmlReader.XmlReader.GetAttribute("val", "http://schemas.openxmlformats.org/officeDocument/2006/math");

                                if (val != null && val.Length > 0)
                                {
                                    // int.Parse throws FormatException for text that is not an
                                    // integer and OverflowException for values outside the int
                                    // range; for example, m:val="2" stores 2.
                                    this.argumentSize = int.Parse(val);
                                }
                            }

                            // Each pass advances one node, so the loop ends when the reader
                            // reaches the argPr end tag, or at once when argPr is an empty
                            // element.
                            xmlReader.XmlReader.Read();
                        }
                    }
                    else if (xmlReader.XmlReader.LocalName == "ctrlPr" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
                    {
                        // A later ctrlPr child replaces an earlier one, so only the last one read
                        // is kept.
                        controlProperties = new ControlProperties(xmlReader);
                    }
                    else if (xmlReader.XmlReader.LocalName == "acc" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
                    {
                        // Each recognised child is built by its own type's constructor from the
                        // current reader position and appended to mathElements, so list order
                        // matches the order in the markup.
                        Accent item = new Accent(xmlReader);
                        this.mathElements.Add(item);
                    }
                    else if (xmlReader.XmlReader.LocalName == "bar" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
                    {
                        Bar item = new Bar(xmlReader);
                        this.mathElements.Add(item);
                    }
                    else if (xmlReader.XmlReader.LocalName == "borderBox" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
                    {
                        BorderBox item = new BorderBox(xmlReader);
                        this.mathElements.Add(item);
                    }
                    else if (xmlReader.XmlReader.LocalName == "box" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
                    {
                        Box item = new Box(xmlReader);
                        this.mathElements.Add(item);
                    }
                    else if (xmlReader.XmlReader.LocalName == "d" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
                    {
                        Delimiter item = new Delimiter(xmlReader);
                        this.mathElements.Add(item);
                    }
                    else if (xmlReader.XmlReader.LocalName == "eqArr" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
                    {
                        EquationArray item = new EquationArray(xmlReader);
                        this.mathElements.Add(item);
                    }
                    else if (xmlReader.XmlReader.LocalName == "f" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
                    {
                        Fraction item = new Fraction(xmlReader);
                        this.mathElements.Add(item);
                    }
                    else if (xmlReader.XmlReader.LocalName == "func" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
                    {
                        Function item = new Function(xmlReader);
                        this.mathElements.Add(item);
                    }
                    else if (xmlReader.XmlReader.LocalName == "groupChr" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
                    {
                        GroupCharacter item = new GroupCharacter(xmlReader);
                        this.mathElements.Add(item);
                    }
                    else if (xmlReader.XmlReader.LocalName == "limLow" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
                    {
                        LowerLimit item = new LowerLimit(xmlReader);
                        this.mathElements.Add(item);
                    }
                    else if (xmlReader.XmlReader.LocalName == "limUpp" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
                    {
                        UpperLimit item = new UpperLimit(xmlReader);
                        this.mathElements.Add(item);
                    }
                    else if (xmlReader.XmlReader.LocalName == "m" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
                    {
                        Matrix item = new Matrix(xmlReader);
                        this.mathElements.Add(item);
                    }
                    else if (xmlReader.XmlReader.LocalName == "nary" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
                    {
                        Nary item = new Nary(xmlReader);
                        this.mathElements.Add(item);
                    }
                    else if (xmlReader.XmlReader.LocalName == "phant" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
                    {
                        Phantom item = new Phantom(xmlReader);
                        this.mathElements.Add(item);
                    }
                    else if (xmlReader.XmlReader.LocalName == "r" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
                    {
                        MathRun item = new MathRun(xmlReader);
                        this.mathElements.Add(item);
                    }
                    else if (xmlReader.XmlReader.LocalName == "rad" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
                    {
                        Radical item = new Radical(xmlReader);
                        this.mathElements.Add(item);
                    }
                    else if (xmlReader.XmlReader.LocalName == "sPre" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
                    {
                        PreSubSuperscript item = new PreSubSuperscript(xmlReader);
                        this.mathElements.Add(item);
                    }
                    else if (xmlReader.XmlReader.LocalName == "sSub" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
                    {
                        Subscript item = new Subscript(xmlReader);
                        this.mathElements.Add(item);
                    }
                    else if (xmlReader.XmlReader.LocalName == "sSubSup" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
                    {
                        SubSuperscript item = new SubSuperscript(xmlReader);
                        this.mathElements.Add(item);
                    }
                    else if (xmlReader.XmlReader.LocalName == "sSup" && xmlReader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.XmlReader.IsStartElement())
                    {
                        Superscript item = new Superscript(xmlReader);
                        this.mathElements.Add(item);
                    }

                    // Advances past the node just handled, or past a nested element's position
                    // after its constructor returns; unrecognised nodes are passed over one at a
                    // time here.
                    xmlReader.XmlReader.Read();
                }
            }
        }

        /// <summary>
        /// Returns a copy of this object.
        /// </summary>
        /// <returns>Copy of this object</returns> 
        public new SubPreSubSuperscript Clone()
        {
            // The copy starts from the public constructor, and each stored piece is then copied
            // over.
            SubPreSubSuperscript clone = new SubPreSubSuperscript();
            clone.argumentSize = this.argumentSize;

            // ControlProperties is cloned only when present; otherwise the copy keeps the value
            // set by its own constructor.
            if (controlProperties != null)
            {
                clone.controlProperties = controlProperties.Clone();
            }

            foreach (IMathElement element in this.mathElements)
            {
                // Each element is replaced by the result of its own Clone, so the copy's list is a
                // new list and does not share entries with this one.
                clone.mathElements.Add(element.Clone());
            }

            return clone;
        }

        /// <summary>
        /// Lets code holding a MathArgument get a copy of the right type through the typed Clone
        /// above.
        /// </summary>
        internal override MathArgument CloneMathArgument()
        {
            return Clone();
        }

        public override string ToString()
        {
            // Builds the markup in the fixed order argPr, elements, ctrlPr, matching the order the
            // reader accepts.
            string str = "<m:sub>";

            // int.MinValue marks an unset size, so argPr is written only when a size was read or
            // assigned.
            if (this.argumentSize != int.MinValue)
            {
                str += "<m:argPr>";
                // For argumentSize 1 this writes <m:argPr><m:argSz m:val="1" /></m:argPr>; a
                // negative size such as -1 is written as "-1".
                str += "<m:argSz m:val=\"" + this.argumentSize.ToString() + "\" />";
                str += "</m:argPr>";
            }

            for (int i = 0; i < this.mathElements.Count; i++)
            {
                // String concatenation calls each element's ToString, so every nested element
                // writes its own markup.
                str += this.mathElements[i];
            }

            string controlPropertiesString = controlProperties.ToString();

            // The ctrlPr markup is added only when ControlProperties.IsEmpty reports it is not
            // empty, so an element with no control settings writes no ctrlPr tag.
            if (!ControlProperties.IsEmpty(controlPropertiesString))
            {
                str += controlPropertiesString;
            }

            str += "</m:sub>";

            return str;
        }
    }
}
