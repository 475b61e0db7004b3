namespace Independentsoft.Office.Word.Math
{
    /// <summary>
    /// Holds the superscript argument of a math structure: an optional argument size, the nested
    /// math elements in document order, and control properties. ToString writes argPr, then the
    /// items, then ctrlPr, whatever order they were read in.
    /// </summary>
    public class SupSuperscript : MathArgument
    {
        public SupSuperscript()
        {
        }

        /// <summary>
        /// Expects the reader positioned on the m:sup start element. Each nested element's
        /// constructor consumes its own subtree, and unknown child elements are stepped over
        /// without being kept.
        /// </summary>
        internal SupSuperscript(XMLStreamReader reader)
        {
            // Reads until the closing m:sup tag, or stops at once when m:sup is self-closing, so
            // the reader is left on the sup element's own end and the caller's next Read moves
            // past it.
            while ((!(reader.Reader.LocalName == "sup" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement) && !(reader.Reader.LocalName == "sup" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.Reader.IsEmptyElement)))
            {
                if (reader.Reader.LocalName == "argPr" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.Reader.IsStartElement())
                {
                    while (true)
                    {
                        if (reader.Reader.LocalName == "argSz" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.Reader.IsStartElement())
                        {
                            // An absent or empty m:val leaves twipsOffset at whatever value it
                            // already had, and ToString writes argPr back only when that value is
                            // above int.MinValue.
                            string value = reader.Reader.GetAttribute("val", "http://schemas.openxmlformats.org/officeDocument/2006/math");

                            if (value != null && value.Length > 0)
                            {
                                twipsOffset = Util.ParseInt(value);
                            }
                        }

                        // The inner loop ends on the end of argPr or on a self-closing argPr;
                        // without this it would read on through the rest of the document.
                        if (reader.Reader.LocalName == "argPr" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Reader.Read();
                    }
                }
                else if (reader.Reader.LocalName == "ctrlPr" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.Reader.IsStartElement())
                {
                    // A later ctrlPr replaces an earlier one instead of merging with it.
                    properties = new ControlProperties(reader);
                }
                else if (reader.Reader.LocalName == "acc" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.Reader.IsStartElement())
                {
                    Accent accent = new Accent(reader);
                    items.Add(accent);
                }
                else if (reader.Reader.LocalName == "bar" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.Reader.IsStartElement())
                {
                    Bar bar = new Bar(reader);
                    items.Add(bar);
                }
                else if (reader.Reader.LocalName == "borderBox" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.Reader.IsStartElement())
                {
                    BorderBox borderBox = new BorderBox(reader);
                    items.Add(borderBox);
                }
                else if (reader.Reader.LocalName == "box" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.Reader.IsStartElement())
                {
                    Box box = new Box(reader);
                    items.Add(box);
                }
                else if (reader.Reader.LocalName == "d" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.Reader.IsStartElement())
                {
                    Delimiter delimiter = new Delimiter(reader);
                    items.Add(delimiter);
                }
                else if (reader.Reader.LocalName == "eqArr" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.Reader.IsStartElement())
                {
                    EquationArray equationArray = new EquationArray(reader);
                    items.Add(equationArray);
                }
                else if (reader.Reader.LocalName == "f" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.Reader.IsStartElement())
                {
                    Fraction fraction = new Fraction(reader);
                    items.Add(fraction);
                }
                else if (reader.Reader.LocalName == "func" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.Reader.IsStartElement())
                {
                    Function function = new Function(reader);
                    items.Add(function);
                }
                else if (reader.Reader.LocalName == "groupChr" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.Reader.IsStartElement())
                {
                    GroupCharacter groupCharacter = new GroupCharacter(reader);
                    items.Add(groupCharacter);
                }
                else if (reader.Reader.LocalName == "limLow" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.Reader.IsStartElement())
                {
                    LowerLimit lowerLimit = new LowerLimit(reader);
                    items.Add(lowerLimit);
                }
                else if (reader.Reader.LocalName == "limUpp" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.Reader.IsStartElement())
                {
                    UpperLimit upperLimit = new UpperLimit(reader);
                    items.Add(upperLimit);
                }
                else if (reader.Reader.LocalName == "m" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.Reader.IsStartElement())
                {
                    Matrix matrix = new Matrix(reader);
                    items.Add(matrix);
                }
                else if (reader.Reader.LocalName == "nary" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.Reader.IsStartElement())
                {
                    Nary nary = new Nary(reader);
                    items.Add(nary);
                }
                else if (reader.Reader.LocalName == "phant" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.Reader.IsStartElement())
                {
                    Phantom phantom = new Phantom(reader);
                    items.Add(phantom);
                }
                else if (reader.Reader.LocalName == "r" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.Reader.IsStartElement())
                {
                    MathRun mathRun = new MathRun(reader);
                    items.Add(mathRun);
                }
                else if (reader.Reader.LocalName == "rad" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.Reader.IsStartElement())
                {
                    Radical radical = new Radical(reader);
                    items.Add(radical);
                }
                else if (reader.Reader.LocalName == "sPre" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.Reader.IsStartElement())
                {
                    PreSubSuperscript preSubSuperscript = new PreSubSuperscript(reader);
                    items.Add(preSubSuperscript);
                }
                else if (reader.Reader.LocalName == "sSub" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.Reader.IsStartElement())
                {
                    Subscript subscript = new Subscript(reader);
                    items.Add(subscript);
                }
                else if (reader.Reader.LocalName == "sSubSup" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.Reader.IsStartElement())
                {
                    SubSuperscript subSuperscript = new SubSuperscript(reader);
                    items.Add(subSuperscript);
                }
                else if (reader.Reader.LocalName == "sSup" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && reader.Reader.IsStartElement())
                {
                    Superscript superscript = new Superscript(reader);
                    items.Add(superscript);
                }

                // This check runs after every branch, so a self-closing m:sup seen on entry ends
                // the loop before any Read.
                if (reader.Reader.LocalName == "sup" && reader.Reader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
                {
                    break;
                }

                // Advances one node per pass; children that match no branch, including text and
                // whitespace, are passed over here.
                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Builds a deep copy: each item and the control properties are cloned, so changes to the
        /// copy do not reach this instance's list. properties is dereferenced here, so it must not
        /// be null when Clone is called.
        /// </summary>
        public SupSuperscript Clone()
        {
            SupSuperscript copy = new SupSuperscript();

            copy.twipsOffset = twipsOffset;
            copy.properties = properties.Clone();

            foreach (IMathElement item in items)
            {
                copy.items.Add(item.Clone());
            }

            return copy;
        }

        /// <summary>
        /// Lets the MathArgument base produce a copy of the same concrete type through Clone.
        /// </summary>
        internal override MathArgument Copy()
        {
            return Clone();
        }

        /// <summary>
        /// Emits m:-prefixed markup and relies on the enclosing output to declare that prefix. For
        /// example, twipsOffset 2 with no items and empty control markup gives
        /// &lt;m:sup&gt;&lt;m:argPr&gt;&lt;m:argSz m:val="2"/&gt;&lt;/m:argPr&gt;&lt;/m:sup&gt;.
        /// </summary>
        public override string ToString()
        {
            string xml = "<m:sup>";

            // int.MinValue serves as the "not set" marker, so only a set value writes argPr; a
            // real value of int.MinValue could not be written.
            if (twipsOffset > int.MinValue)
            {
                xml += "<m:argPr>";
                xml = xml + "<m:argSz m:val=\"" + twipsOffset.ToString() + "\"/>";
                xml += "</m:argPr>";
            }

            for (int i = 0; i < items.Count; i++)
            {
                xml += items[i].ToString();
            }

            // properties must not be null here; when it returns an empty string, no ctrlPr is
            // written.
            string controlXml = properties.ToString();

            if (!string.IsNullOrEmpty(controlXml))
            {
                xml += controlXml;
            }

            xml += "</m:sup>";

            return xml;
        }
    }
}
