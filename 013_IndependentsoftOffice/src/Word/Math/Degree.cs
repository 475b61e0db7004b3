/*
 * Builds a math argument, either empty or from OMML read through an InternalXmlReader, and writes
 * it back as markup. Parsing walks the reader forward, recording an optional argument size,
 * optional control properties, and nested math objects in document order. Each nested object gets
 * the same reader, so parsing resumes wherever that object's constructor leaves it. Clone
 * deep-copies the size, properties and children, and ToString emits them in a fixed order:
 * argument properties first, then the children, then control properties.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
    /// <summary>
    /// Represents the degree argument of a mathematical object.
    /// </summary>
    public class Degree : MathArgument
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public Degree()
        {

        }

        /// <summary>
        /// Expects the reader to be positioned at the start of the argument's markup; Parse
        /// consumes it up to the closing element checked at the bottom of its loop.
        /// </summary>
        internal Degree(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Each pass either handles the current node or skips it; the only exit is the
            // end-of-argument test below.
            while(true)
            {
                // Only start elements in the math namespace are dispatched; any other node, and
                // any unrecognised math element name, falls through to the end test and is read
                // past.
                if(reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    if(reader.XmlReader.LocalName == "argPr")
                    {
                        // Scans inside argPr until its own end or empty element, so an empty argPr
                        // exits on the first pass without reading a size.
                        while(true)
                        {
                            if(reader.XmlReader.LocalName == "argSz" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                            {
                                string value = reader.XmlReader.GetAttribute("val", Namespace.M);

                                // A missing or empty val leaves argumentSize unchanged rather than
                                // parsing an empty string.
                                if(value != null && value.Length > 0)
                                {
                                    argumentSize = Util.ParseInt(value);
                                }
                            }

                            if(reader.XmlReader.LocalName == "argPr" && reader.XmlReader.NamespaceURI == Namespace.M && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            // Advancing here is what moves the inner scan from the argPr start tag
                            // to argSz and on to argPr's end.
                            reader.XmlReader.Read();
                        }
                    }
                    else if(reader.XmlReader.LocalName == "ctrlPr")
                    {
                        // A later ctrlPr replaces an earlier one, so only the last one read is
                        // kept.
                        controlProperties = new ControlProperties(reader);
                    }
                    else if(reader.XmlReader.LocalName == "acc")
                    {
                        // Children are appended in the order they appear, and ToString writes them
                        // back in that same order.
                        Accent acc = new Accent(reader);
                        this.mathElements.Add(acc);
                    }
                    else if(reader.XmlReader.LocalName == "bar")
                    {
                        Bar bar = new Bar(reader);
                        this.mathElements.Add(bar);
                    }
                    else if(reader.XmlReader.LocalName == "borderBox")
                    {
                        BorderBox borderBox = new BorderBox(reader);
                        this.mathElements.Add(borderBox);
                    }
                    else if(reader.XmlReader.LocalName == "box")
                    {
                        Box box = new Box(reader);
                        this.mathElements.Add(box);
                    }
                    else if(reader.XmlReader.LocalName == "d")
                    {
                        Delimiter d = new Delimiter(reader);
                        this.mathElements.Add(d);
                    }
                    else if(reader.XmlReader.LocalName == "eqArr")
                    {
                        EquationArray eqArr = new EquationArray(reader);
                        this.mathElements.Add(eqArr);
                    }
                    else if(reader.XmlReader.LocalName == "f")
                    {
                        Fraction f = new Fraction(reader);
                        this.mathElements.Add(f);
                    }
                    else if(reader.XmlReader.LocalName == "func")
                    {
                        Function func = new Function(reader);
                        this.mathElements.Add(func);
                    }
                    else if(reader.XmlReader.LocalName == "groupChr")
                    {
                        GroupCharacter groupChar = new GroupCharacter(reader);
                        this.mathElements.Add(groupChar);
                    }
                    else if(reader.XmlReader.LocalName == "limLow")
                    {
                        LowerLimit limLow = new LowerLimit(reader);
                        this.mathElements.Add(limLow);
                    }
                    else if(reader.XmlReader.LocalName == "limUpp")
                    {
                        UpperLimit limUp = new UpperLimit(reader);
                        this.mathElements.Add(limUp);
                    }
                    else if(reader.XmlReader.LocalName == "m")
                    {
                        Matrix m = new Matrix(reader);
                        this.mathElements.Add(m);
                    }
                    else if(reader.XmlReader.LocalName == "nary")
                    {
                        Nary nary = new Nary(reader);
                        this.mathElements.Add(nary);
                    }
                    else if(reader.XmlReader.LocalName == "phant")
                    {
                        Phantom phant = new Phantom(reader);
                        this.mathElements.Add(phant);
                    }
                    else if(reader.XmlReader.LocalName == "r")
                    {
                        MathRun r = new MathRun(reader);
                        this.mathElements.Add(r);
                    }
                    else if(reader.XmlReader.LocalName == "rad")
                    {
                        Radical rad = new Radical(reader);
                        this.mathElements.Add(rad);
                    }
                    else if(reader.XmlReader.LocalName == "sPre")
                    {
                        PreSubSuperscript sPre = new PreSubSuperscript(reader);
                        this.mathElements.Add(sPre);
                    }
                    else if(reader.XmlReader.LocalName == "sSub")
                    {
                        Subscript sSub = new Subscript(reader);
                        this.mathElements.Add(sSub);
                    }
                    else if(reader.XmlReader.LocalName == "sSubSup")
                    {
                        SubSuperscript sSubSup = new SubSuperscript(reader);
                        this.mathElements.Add(sSubSup);
                    }
                    else if(reader.XmlReader.LocalName == "sSup")
                    {
                        Superscript sSup = new Superscript(reader);
                        this.mathElements.Add(sSup);
                    }                    
                }

                // Leaves the reader on this closing or empty element rather than past it, so the
                // caller's next Read moves beyond the argument.
                if(reader.XmlReader.LocalName == "e" && reader.XmlReader.NamespaceURI == Namespace.M && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                else
                {
                    // Skips whatever node is current, including the end tag a nested constructor
                    // stops on, so the next pass sees the following sibling.
                    reader.XmlReader.Read();
                }
            }
        }

        /// <summary>
        /// Creates a copy of this instance.
        /// </summary>
        /// <returns>Copy of the Degree instance.</returns>
        public Degree Clone()
        {
            Degree tmp = new Degree();
            tmp.argumentSize = argumentSize;
            // The control properties are copied with their own Clone rather than shared by
            // reference.
            tmp.controlProperties = controlProperties.Clone();

            // Each child is cloned through IMathElement.Clone, so editing the copy's children does
            // not change this instance.
            foreach(IMathElement item in this.mathElements)
            {
                tmp.mathElements.Add(item.Clone());
            }

            return tmp;
        }

        /// <summary>
        /// Lets code holding the MathArgument base type make a copy and still get a Degree back.
        /// </summary>
        internal override MathArgument CloneMathArgument()
        {
            return Clone();
        }

        /// <summary>
        /// Converts this instance to its equivalent string representation.
        /// </summary>
        /// <returns>String representation of this instance.</returns>
        public override string ToString()
        {
            string tmp = "";
            tmp += "<m:e>";

            // int.MinValue is treated as "no size set": argPr is written only for larger values.
            // For example, argumentSize 1 yields <m:argPr><m:argSz m:val="1"/></m:argPr>.
            if(argumentSize > int.MinValue)
            {
                tmp += "<m:argPr>";
                tmp += "<m:argSz m:val=\"" + argumentSize.ToString() + "\"/>";
                tmp += "</m:argPr>";
            }

            for(int i = 0; i < this.mathElements.Count; i++)
            {
                tmp += this.mathElements[i].ToString();
            }

            // The control properties are first rendered to a string, and ControlProperties.IsEmpty
            // on that text decides whether any ctrlPr markup is emitted at all.
            string controlProperties = this.controlProperties.ToString();

            if(!ControlProperties.IsEmpty(controlProperties))
            {
                tmp += controlProperties;
            }

            tmp += "</m:e>";

            return tmp;
        }
    }
}
