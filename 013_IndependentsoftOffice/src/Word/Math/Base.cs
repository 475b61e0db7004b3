using System;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
    public class Base : MathArgument
    {
        public Base()
        {
        }

        /// <summary>
        /// Reads forward until the closing "e" element in the math namespace, or a self-closing
        /// "e", so the reader must be positioned on the opening "e" when called; an empty element
        /// ends the loop at once, leaving no content.
        /// </summary>
        internal Base(XmlReader reader)
        {
            while (!(reader.LocalName == "e" && reader.NamespaceURI == Namespace.M &&
                (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
            {
                // Argument properties are scanned inline up to their own end tag, because argSz is
                // the only child read here and anything else inside argPr is skipped.
                if (reader.LocalName == "argPr" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
                    while (true)
                    {
                        if (reader.LocalName == "argSz" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                        {
                            string val = reader.GetAttribute("val", Namespace.M);

                            if (val != null && val.Length > 0)
                            {
                                // int.Parse throws on a non-numeric or out-of-range value, so a
                                // malformed argSz fails the whole read rather than being ignored.
                                javaScriptLength = int.Parse(val);
                            }
                        }

                        // This test runs after the argSz check on every step, so a self-closing
                        // argPr exits on its first pass without reading further.
                        if (reader.LocalName == "argPr" && reader.NamespaceURI == Namespace.M &&
                            (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        // Advancing only after both checks matters: moving first would skip the
                        // argPr start tag's own empty-element test.
                        reader.Read();
                    }
                }
                else if (reader.LocalName == "ctrlPr" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
                    // Each nested element constructor consumes its own subtree and leaves the
                    // reader on that element's end tag, which the shared Read at the bottom then
                    // steps past.
                    controlProperties = new ControlProperties(reader);
                }
                else if (reader.LocalName == "borderBox" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
                    BorderBox element = new BorderBox(reader);
                    content.Add(element);
                }
                else if (reader.LocalName == "bar" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
                    Bar element = new Bar(reader);
                    content.Add(element);
                }
                else if (reader.LocalName == "acc" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
                    Accent element = new Accent(reader);
                    content.Add(element);
                }
                else if (reader.LocalName == "box" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
                    Box element = new Box(reader);
                    content.Add(element);
                }
                else if (reader.LocalName == "d" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
                    Delimiter element = new Delimiter(reader);
                    content.Add(element);
                }
                else if (reader.LocalName == "eqArr" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
                    EquationArray element = new EquationArray(reader);
                    content.Add(element);
                }
                else if (reader.LocalName == "f" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
                    Fraction element = new Fraction(reader);
                    content.Add(element);
                }
                else if (reader.LocalName == "func" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
                    Function element = new Function(reader);
                    content.Add(element);
                }
                else if (reader.LocalName == "groupChr" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
                    GroupCharacter element = new GroupCharacter(reader);
                    content.Add(element);
                }
                else if (reader.LocalName == "limLow" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
                    LowerLimit element = new LowerLimit(reader);
                    content.Add(element);
                }
                else if (reader.LocalName == "limUpp" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
                    UpperLimit element = new UpperLimit(reader);
                    content.Add(element);
                }
                else if (reader.LocalName == "m" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
                    Matrix element = new Matrix(reader);
                    content.Add(element);
                }
                else if (reader.LocalName == "nary" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
                    Nary element = new Nary(reader);
                    content.Add(element);
                }
                else if (reader.LocalName == "phant" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
                    Phantom element = new Phantom(reader);
                    content.Add(element);
                }
                else if (reader.LocalName == "r" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
                    MathRun element = new MathRun(reader);
                    content.Add(element);
                }
                else if (reader.LocalName == "rad" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
                    Radical element = new Radical(reader);
                    content.Add(element);
                }
                else if (reader.LocalName == "sPre" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
                    PreSubSuperscript element = new PreSubSuperscript(reader);
                    content.Add(element);
                }
                else if (reader.LocalName == "sSub" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
                    Subscript element = new Subscript(reader);
                    content.Add(element);
                }
                else if (reader.LocalName == "sSubSup" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
                    SubSuperscript element = new SubSuperscript(reader);
                    content.Add(element);
                }
                else if (reader.LocalName == "sSup" && reader.NamespaceURI == Namespace.M && reader.IsStartElement())
                {
                    Superscript element = new Superscript(reader);
                    content.Add(element);
                }

                // Unrecognised elements and text nodes fall through to this single advance, so
                // they are skipped one node at a time and never stored.
                reader.Read();
            }
        }

        /// <summary>
        /// Deep copy: every child element is cloned through its own Clone, so edits to the copy
        /// never reach this argument's content.
        /// </summary>
        public Base Clone()
        {
            Base copy = new Base();

            copy.javaScriptLength = this.javaScriptLength;
            // Assumes controlProperties is never null, which holds for an instance built by either
            // constructor only if the base class initialises it.
            copy.controlProperties = this.controlProperties.Clone();

            foreach (IMathElement element in content)
            {
                copy.content.Add(element.Clone());
            }

            return copy;
        }

        internal override MathArgument CloneMathArgument()
        {
            return Clone();
        }

        public override string ToString()
        {
            string retVal = "<m:e>";

            // int.MinValue marks an unset argument size, so argPr is written only when a size was
            // read or assigned; a size of zero is still written.
            if (javaScriptLength != int.MinValue)
            { 
                retVal += "<m:argPr>";
                retVal += "<m:argSz m:val=\"" + javaScriptLength.ToString() + "\"/>";
                retVal += "</m:argPr>";
            }

            // Children are written in list order, which is the order they were read, so a
            // read/write round trip keeps the equation's sequence.
            for (int i = 0; i < content.Count; i++)
            {
                retVal += content[i].ToString();
            }

            // Control properties are written last, after the content, and only when their markup
            // is non-empty, so a default instance adds no empty ctrlPr element.
            string controlPropertiesText = controlProperties.ToString();

            if (!ControlProperties.IsNullOrEmpty(controlPropertiesText))
            {
                retVal += controlPropertiesText;
            }

            retVal += "</m:e>";

            return retVal;
        }
    }
}
