/*
 * Holds one math argument, the m:e element of Office Math markup, as an optional argument size,
 * control properties and an ordered list of nested math elements. The reader constructor walks the
 * XML stream until the closing m:e. It parses argPr itself, hands ctrlPr to ControlProperties, and
 * gives each recognised math child to the matching class's reader constructor. Clone copies the
 * size, clones the control properties and clones each child in turn, and CloneMathArgument returns
 * that copy through the MathArgument base. ToString writes the same structure back as m:e markup.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
    public class Base : MathArgument
    {
        /// <summary>
        /// Leaves the fields as MathArgument sets them; Clone uses this constructor and then fills
        /// every field from the source.
        /// </summary>
        public Base()
        {
        }

        /// <summary>
        /// Expects the reader to be positioned on the m:e start tag and leaves it on the matching
        /// end tag, or on the tag itself when it is empty (&lt;m:e/&gt;), which ends the loop
        /// before any Read.
        /// </summary>
        internal Base(InternalXmlReader reader)
        {
            // The loop stops at the first m:e end tag it meets, so it relies on each child
            // constructor consuming its own content, including any nested m:e, before control
            // returns here.
            while (!(reader.XmlReader.LocalName == "e" && reader.XmlReader.NamespaceURI == Namespace.M &&
                (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                if (reader.XmlReader.LocalName == "argPr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    // Scans forward from the argPr start tag until its end tag; an empty
                    // <m:argPr/> matches the break test on the first pass, so nothing further is
                    // read.
                    while (true)
                    {
                        if (reader.XmlReader.LocalName == "argSz" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                        {
                            string val = reader.XmlReader.GetAttribute("val", Namespace.M);

                            // A missing or empty val attribute leaves argumentSize at its previous
                            // value, so ToString still treats the size as unset.
                            if (val != null && val.Length > 0)
                            {
                                // int.Parse throws FormatException for non-numeric text and
                                // OverflowException outside the Int32 range; for example val="-1"
                                // stores -1 and ToString writes it back as m:val="-1".
                                this.argumentSize = int.Parse(val);
                            }
                        }

                        if (reader.XmlReader.LocalName == "argPr" && reader.XmlReader.NamespaceURI == Namespace.M &&
                            (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.LocalName == "ctrlPr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    // A later ctrlPr in the same m:e replaces the earlier one, so only the last
                    // one is kept.
                    controlProperties = new ControlProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "borderBox" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    // Each recognised child is appended in document order, and ToString relies on
                    // that order to write the children back the same way.
                    BorderBox element = new BorderBox(reader);
                    this.mathElements.Add(element);
                }
                else if (reader.XmlReader.LocalName == "bar" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    Bar element = new Bar(reader);
                    this.mathElements.Add(element);
                }
                else if (reader.XmlReader.LocalName == "acc" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    Accent element = new Accent(reader);
                    this.mathElements.Add(element);
                }
                else if (reader.XmlReader.LocalName == "box" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    Box element = new Box(reader);
                    this.mathElements.Add(element);
                }
                else if (reader.XmlReader.LocalName == "d" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    Delimiter element = new Delimiter(reader);
                    this.mathElements.Add(element);
                }
                else if (reader.XmlReader.LocalName == "eqArr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    EquationArray element = new EquationArray(reader);
                    this.mathElements.Add(element);
                }
                else if (reader.XmlReader.LocalName == "f" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    Fraction element = new Fraction(reader);
                    this.mathElements.Add(element);
                }
                else if (reader.XmlReader.LocalName == "func" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    Function element = new Function(reader);
                    this.mathElements.Add(element);
                }
                else if (reader.XmlReader.LocalName == "groupChr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    GroupCharacter element = new GroupCharacter(reader);
                    this.mathElements.Add(element);
                }
                else if (reader.XmlReader.LocalName == "limLow" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    LowerLimit element = new LowerLimit(reader);
                    this.mathElements.Add(element);
                }
                else if (reader.XmlReader.LocalName == "limUpp" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    UpperLimit element = new UpperLimit(reader);
                    this.mathElements.Add(element);
                }
                else if (reader.XmlReader.LocalName == "m" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    Matrix element = new Matrix(reader);
                    this.mathElements.Add(element);
                }
                else if (reader.XmlReader.LocalName == "nary" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    Nary element = new Nary(reader);
                    this.mathElements.Add(element);
                }
                else if (reader.XmlReader.LocalName == "phant" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    Phantom element = new Phantom(reader);
                    this.mathElements.Add(element);
                }
                else if (reader.XmlReader.LocalName == "r" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    MathRun element = new MathRun(reader);
                    this.mathElements.Add(element);
                }
                else if (reader.XmlReader.LocalName == "rad" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    Radical element = new Radical(reader);
                    this.mathElements.Add(element);
                }
                else if (reader.XmlReader.LocalName == "sPre" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    PreSubSuperscript element = new PreSubSuperscript(reader);
                    this.mathElements.Add(element);
                }
                else if (reader.XmlReader.LocalName == "sSub" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    Subscript element = new Subscript(reader);
                    this.mathElements.Add(element);
                }
                else if (reader.XmlReader.LocalName == "sSubSup" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    SubSuperscript element = new SubSuperscript(reader);
                    this.mathElements.Add(element);
                }
                else if (reader.XmlReader.LocalName == "sSup" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    Superscript element = new Superscript(reader);
                    this.mathElements.Add(element);
                }

                // Advances past the current node; unrecognised elements and text are skipped here
                // without being stored, so they are lost on a round trip.
                reader.XmlReader.Read();
            }
        }

        public Base Clone()
        {
            Base copy = new Base();

            copy.argumentSize = this.argumentSize;
            // The copy gets its own ControlProperties instance rather than sharing this one, so
            // editing either object's properties leaves the other unchanged.
            copy.controlProperties = this.controlProperties.Clone();

            // Clones every child through IMathElement.Clone, preserving order, so the copy's list
            // is filled with new child objects instead of references to this one's children.
            foreach (IMathElement element in this.mathElements)
            {
                copy.mathElements.Add(element.Clone());
            }

            return copy;
        }

        /// <summary>
        /// Lets code holding a MathArgument reference copy a Base without knowing its concrete
        /// type.
        /// </summary>
        internal override MathArgument CloneMathArgument()
        {
            return Clone();
        }

        public override string ToString()
        {
            string retVal = "<m:e>";

            // int.MinValue marks "no size"; only a real value produces argPr, so an argument read
            // without argSz serialises without it.
            if (this.argumentSize != int.MinValue)
            { 
                retVal += "<m:argPr>";
                retVal += "<m:argSz m:val=\"" + this.argumentSize.ToString() + "\"/>";
                retVal += "</m:argPr>";
            }

            // Each child writes its own markup; concatenating them in list order rebuilds the
            // content between the optional argPr and the ctrlPr.
            for (int i = 0; i < this.mathElements.Count; i++)
            {
                retVal += this.mathElements[i].ToString();
            }

            // ctrlPr is written after all children, whatever its position in the source, and is
            // dropped when ControlProperties.IsEmpty reports its text as empty.
            string controlPropertiesText = controlProperties.ToString();

            if (!ControlProperties.IsEmpty(controlPropertiesText))
            {
                retVal += controlPropertiesText;
            }

            // The result is a single string; for one size of 2 and one run it reads
            // <m:e><m:argPr><m:argSz m:val="2"/></m:argPr>, then the run's markup, then the ctrlPr
            // markup if it is not empty, then </m:e>.
            retVal += "</m:e>";

            return retVal;
        }
    }
}
