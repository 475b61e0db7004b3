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

        internal Degree(XmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlReader reader)
        {
            // Reading stops only at the end tag of an "e" element, or at an empty "e" element, so
            // the reader is left on the closing node of the argument. A degree element with any
            // other name would be read on past its own end.
            while(true)
            {
                // Only start elements in the math namespace are handled. Elements with unknown
                // names fall through and are skipped by the read at the bottom of the loop.
                if(reader.NamespaceURI == Schema.xmlns && reader.IsStartElement())
                {
                    if(reader.LocalName == "argPr")
                    {
                        // This inner loop walks through the argument properties until their
                        // closing tag or an empty "argPr" element. Only "argSz" is read here, and
                        // any other child is skipped.
                        while(true)
                        {
                            if(reader.LocalName == "argSz" && reader.NamespaceURI == Schema.xmlns && reader.IsStartElement())
                            {
                                string value = reader.GetAttribute("val", Schema.xmlns);

                                // A missing or empty "val" attribute leaves the argument size
                                // unchanged, so it stays at whatever value the base class gave it.
                                if(value != null && value.Length > 0)
                                {
                                    argumentSize = RunHelper.ParseInt(value);
                                }
                            }

                            if(reader.LocalName == "argPr" && reader.NamespaceURI == Schema.xmlns && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.Read();
                        }
                    }
                    else if(reader.LocalName == "ctrlPr")
                    {
                        // A later "ctrlPr" element replaces an earlier one. Math objects, by
                        // contrast, are appended in the order they appear in the document.
                        controlProperties = new ControlProperties(reader);
                    }
                    else if(reader.LocalName == "acc")
                    {
                        Accent acc = new Accent(reader);
                        mathArguments.Add(acc);
                    }
                    else if(reader.LocalName == "bar")
                    {
                        Bar bar = new Bar(reader);
                        mathArguments.Add(bar);
                    }
                    else if(reader.LocalName == "borderBox")
                    {
                        BorderBox borderBox = new BorderBox(reader);
                        mathArguments.Add(borderBox);
                    }
                    else if(reader.LocalName == "box")
                    {
                        Box box = new Box(reader);
                        mathArguments.Add(box);
                    }
                    else if(reader.LocalName == "d")
                    {
                        Delimiter d = new Delimiter(reader);
                        mathArguments.Add(d);
                    }
                    else if(reader.LocalName == "eqArr")
                    {
                        EquationArray eqArr = new EquationArray(reader);
                        mathArguments.Add(eqArr);
                    }
                    else if(reader.LocalName == "f")
                    {
                        Fraction f = new Fraction(reader);
                        mathArguments.Add(f);
                    }
                    else if(reader.LocalName == "func")
                    {
                        Function func = new Function(reader);
                        mathArguments.Add(func);
                    }
                    else if(reader.LocalName == "groupChr")
                    {
                        GroupCharacter groupChar = new GroupCharacter(reader);
                        mathArguments.Add(groupChar);
                    }
                    else if(reader.LocalName == "limLow")
                    {
                        LowerLimit limLow = new LowerLimit(reader);
                        mathArguments.Add(limLow);
                    }
                    else if(reader.LocalName == "limUpp")
                    {
                        UpperLimit limUp = new UpperLimit(reader);
                        mathArguments.Add(limUp);
                    }
                    else if(reader.LocalName == "m")
                    {
                        Matrix m = new Matrix(reader);
                        mathArguments.Add(m);
                    }
                    else if(reader.LocalName == "nary")
                    {
                        Nary nary = new Nary(reader);
                        mathArguments.Add(nary);
                    }
                    else if(reader.LocalName == "phant")
                    {
                        Phantom phant = new Phantom(reader);
                        mathArguments.Add(phant);
                    }
                    else if(reader.LocalName == "r")
                    {
                        MathRun r = new MathRun(reader);
                        mathArguments.Add(r);
                    }
                    else if(reader.LocalName == "rad")
                    {
                        Radical rad = new Radical(reader);
                        mathArguments.Add(rad);
                    }
                    else if(reader.LocalName == "sPre")
                    {
                        PreSubSuperscript sPre = new PreSubSuperscript(reader);
                        mathArguments.Add(sPre);
                    }
                    else if(reader.LocalName == "sSub")
                    {
                        Subscript sSub = new Subscript(reader);
                        mathArguments.Add(sSub);
                    }
                    else if(reader.LocalName == "sSubSup")
                    {
                        SubSuperscript sSubSup = new SubSuperscript(reader);
                        mathArguments.Add(sSubSup);
                    }
                    else if(reader.LocalName == "sSup")
                    {
                        Superscript sSup = new Superscript(reader);
                        mathArguments.Add(sSup);
                    }                    
                }

                // The element names "acc" through "sSup" map one-to-one onto the math element
                // types, so each child object is parsed by its own constructor.
                if(reader.LocalName == "e" && reader.NamespaceURI == Schema.xmlns && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }
                else
                {
                    reader.Read();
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
            // This assumes the control properties are never null. It would throw if a subclass or
            // caller had set them to null.
            tmp.controlProperties = controlProperties.Clone();

            foreach(IMathElement item in mathArguments)
            {
                // Each child is deep-copied through its own Clone method, so changes to the copy
                // do not affect the original.
                tmp.mathArguments.Add(item.Clone());
            }

            return tmp;
        }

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

            // int.MinValue means no size was set. Any other value, including zero and negative
            // values, is written out, for example as <m:argSz m:val="-1"/>.
            if(argumentSize > int.MinValue)
            {
                tmp += "<m:argPr>";
                tmp += "<m:argSz m:val=\"" + argumentSize.ToString() + "\"/>";
                tmp += "</m:argPr>";
            }

            // Child elements are written in list order, which is the order in which they were
            // parsed.
            for(int i = 0; i < mathArguments.Count; i++)
            {
                tmp += mathArguments[i].ToString();
            }

            string controlProperties = this.controlProperties.ToString();

            // Control properties are written after the math content, and only when their markup is
            // not empty.
            if(!ControlProperties.IsEmpty(controlProperties))
            {
                tmp += controlProperties;
            }

            tmp += "</m:e>";

            return tmp;
        }
    }
}
