/*
 * Models a math superscript argument that holds a list of nested math elements, an optional
 * argument size and control properties, and converts between that model and Office Math XML. The
 * internal constructor walks an XML reader forward from the current node, collecting argument size
 * from argPr, control properties from ctrlPr, and one child object per recognised math element,
 * until it reaches the closing or empty sup element. Clone builds a separate copy by cloning the
 * control properties and every child element. ToString writes the model back as sup markup in a
 * fixed order: argPr, then the children, then ctrlPr.
 */
namespace Independentsoft.Office.Word.Math
{
    public class SupSuperscript : MathArgument
    {
        public SupSuperscript()
        {
        }

        /// <summary>
        /// Reads from the reader's current position and leaves it on the end tag of sup, or on the
        /// sup element itself when it is empty, so the caller decides what to read next.
        /// </summary>
        internal SupSuperscript(InternalXmlReader reader)
        {
            // The loop runs until the reader sits on the closing sup tag or on an empty sup
            // element; if the reader starts on an empty sup element, the body never runs and the
            // argument stays empty.
            while ((!(reader.XmlReader.LocalName == "sup" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement) && !(reader.XmlReader.LocalName == "sup" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsEmptyElement)))
            {
                // Element names are checked together with the math namespace, so a same-named
                // element in another namespace is skipped by the final Read rather than parsed.
                if (reader.XmlReader.LocalName == "argPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    // Reads through the argPr element one node at a time; argSz is the only child
                    // this loop picks up, and any other child is passed over.
                    while (true)
                    {
                        if (reader.XmlReader.LocalName == "argSz" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                        {
                            string value = reader.XmlReader.GetAttribute("val", "http://schemas.openxmlformats.org/officeDocument/2006/math");

                            // A missing or empty val attribute leaves argumentSize as it was, so
                            // ToString will only write argPr if a value was set elsewhere.
                            if (value != null && value.Length > 0)
                            {
                                this.argumentSize = Util.ParseInt(value);
                            }
                        }

                        // Stops on the closing argPr tag or on an empty argPr element; for an
                        // empty argPr the loop breaks on its first pass without reading anything.
                        if (reader.XmlReader.LocalName == "argPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.LocalName == "ctrlPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    // A later ctrlPr element replaces an earlier one, since only a single
                    // control-properties object is kept.
                    this.controlProperties = new ControlProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "acc" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.XmlReader.IsStartElement())
                {
                    // From here on, each recognised start element is handed to a child constructor
                    // that continues reading from the same reader, and the result is appended to
                    // mathElements in document order.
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

                // This check must come before Read: without it, Read would move past the closing
                // sup tag, the while condition would no longer match, and the loop would go on
                // consuming the sibling elements that follow.
                if (reader.XmlReader.LocalName == "sup" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Any node not matched above, such as whitespace, text or an unknown element, is
                // skipped by this Read.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Produces a copy that shares no child objects with the original: the control properties
        /// are cloned, and each element is cloned through IMathElement.Clone and added in the same
        /// order.
        /// </summary>
        public SupSuperscript Clone()
        {
            SupSuperscript copy = new SupSuperscript();

            copy.argumentSize = this.argumentSize;
            copy.controlProperties = this.controlProperties.Clone();

            foreach (IMathElement item in this.mathElements)
            {
                copy.mathElements.Add(item.Clone());
            }

            return copy;
        }

        /// <summary>
        /// Lets code that only knows the MathArgument base type get a full SupSuperscript copy.
        /// </summary>
        internal override MathArgument CloneMathArgument()
        {
            return Clone();
        }

        /// <summary>
        /// Builds the XML by string concatenation in a fixed order: argPr first, then the child
        /// elements, then ctrlPr. This is also the order that the reading constructor accepts.
        /// </summary>
        public override string ToString()
        {
            string xml = "<m:sup>";

            // int.MinValue acts as the "not set" marker, so argPr is written only for other
            // values; for example, an argumentSize of 2 produces <m:argPr><m:argSz
            // m:val="2"/></m:argPr>.
            if (this.argumentSize > int.MinValue)
            {
                xml += "<m:argPr>";
                xml = xml + "<m:argSz m:val=\"" + this.argumentSize.ToString() + "\"/>";
                xml += "</m:argPr>";
            }

            // Each child writes its own markup through ToString, in list order; with no children,
            // the sup element holds only the optional argPr and ctrlPr.
            for (int i = 0; i < this.mathElements.Count; i++)
            {
                xml += this.mathElements[i].ToString();
            }

            string controlXml = this.controlProperties.ToString();

            // An empty result from the control properties adds nothing, so a sup element with no
            // size, no children and empty control properties serialises as <m:sup></m:sup>.
            if (!string.IsNullOrEmpty(controlXml))
            {
                xml += controlXml;
            }

            xml += "</m:sup>";

            return xml;
        }
    }
}
