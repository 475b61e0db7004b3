/*
 * Models the m:den element as a list of child math objects, plus an optional size and control
 * properties. The reader constructor scans the den markup, turns each recognised child element
 * into its matching object and appends it to mathElements in document order. Clone copies the size
 * and control properties and asks every child for its own copy. ToString writes the size, then the
 * children in list order, then the control properties, all inside <m:den>.
 */
namespace Independentsoft.Office.Word.Math
{
    public class Denominator : MathArgument
    {
        public Denominator()
        {
        }

        /// <summary>
        /// Builds the instance straight from markup; any field not found in the markup keeps its
        /// initial value.
        /// </summary>
        internal Denominator(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// The reader is expected to sit on the den start element. The loop dispatches on each
        /// node's local name in the math namespace, and every child type is matched only on its
        /// start tag.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            while (!reader.XmlReader.EOF)
            {
                // A run is walked node by node up to its own end tag, looking only for a size
                // value on its m:rPr.
                if (reader.XmlReader.LocalName == "r" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // The nested loop keeps its Read calls inside the run, so the run's inner
                        // nodes are never seen by the outer chain of name tests.
                        while (!reader.XmlReader.EOF)
                        {
                            if (reader.XmlReader.LocalName == "rPr" && reader.XmlReader.NamespaceURI == Namespace.M)
                            {
                                if (reader.XmlReader.IsStartElement())
                                {
                                    // The val attribute is read from the rPr element itself. A
                                    // missing or empty value keeps the current argumentSize, and
                                    // numeric text such as "2" sets it to 2 through Util.ParseInt.
                                    string typeName = reader.XmlReader.GetAttribute("val", Namespace.M);
                                    if (typeName != null && typeName.Length > 0)
                                    {
                                        this.argumentSize = Util.ParseInt(typeName);
                                    }
                                }
                            }

                            // The inner loop ends on the run's end tag or on an empty <m:r/>, and
                            // the outer loop's Read then steps past that node.
                            if (reader.XmlReader.LocalName == "r" && reader.XmlReader.NamespaceURI == Namespace.M)
                            {
                                if (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                                {
                                    break;
                                }
                            }

                            reader.XmlReader.Read();
                        }
                    }
                }
                else if (reader.XmlReader.LocalName == "ctrlPr" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // A later ctrlPr replaces an earlier one, so only the last one parsed is
                        // kept.
                        controlProperties = new ControlProperties(reader);
                    }
                }
                else if (reader.XmlReader.LocalName == "box" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // Each child object is built from the reader at its start element and
                        // added at the end of mathElements, so the list keeps the order of the
                        // markup.
                        Box element = new Box(reader);
                        this.mathElements.Add(element);
                    }
                }
                else if (reader.XmlReader.LocalName == "acc" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Accent element = new Accent(reader);
                        this.mathElements.Add(element);
                    }
                }
                else if (reader.XmlReader.LocalName == "bar" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Bar element = new Bar(reader);
                        this.mathElements.Add(element);
                    }
                }
                else if (reader.XmlReader.LocalName == "borderBox" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        BorderBox element = new BorderBox(reader);
                        this.mathElements.Add(element);
                    }
                }
                else if (reader.XmlReader.LocalName == "groupChr" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        GroupCharacter element = new GroupCharacter(reader);
                        this.mathElements.Add(element);
                    }
                }
                else if (reader.XmlReader.LocalName == "m" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Matrix element = new Matrix(reader);
                        this.mathElements.Add(element);
                    }
                }
                else if (reader.XmlReader.LocalName == "d" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Delimiter element = new Delimiter(reader);
                        this.mathElements.Add(element);
                    }
                }
                else if (reader.XmlReader.LocalName == "eqArr" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        EquationArray element = new EquationArray(reader);
                        this.mathElements.Add(element);
                    }
                }
                else if (reader.XmlReader.LocalName == "f" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Fraction element = new Fraction(reader);
                        this.mathElements.Add(element);
                    }
                }
                else if (reader.XmlReader.LocalName == "func" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Function element = new Function(reader);
                        this.mathElements.Add(element);
                    }
                }
                else if (reader.XmlReader.LocalName == "lim" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        LowerLimit element = new LowerLimit(reader);
                        this.mathElements.Add(element);
                    }
                }
                else if (reader.XmlReader.LocalName == "limUpp" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        UpperLimit element = new UpperLimit(reader);
                        this.mathElements.Add(element);
                    }
                }
                else if (reader.XmlReader.LocalName == "nary" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Nary element = new Nary(reader);
                        this.mathElements.Add(element);
                    }
                }
                else if (reader.XmlReader.LocalName == "phant" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Phantom element = new Phantom(reader);
                        this.mathElements.Add(element);
                    }
                }
                else if (reader.XmlReader.LocalName == "r" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        MathRun element = new MathRun(reader);
                        this.mathElements.Add(element);
                    }
                }
                else if (reader.XmlReader.LocalName == "rad" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Radical element = new Radical(reader);
                        this.mathElements.Add(element);
                    }
                }
                else if (reader.XmlReader.LocalName == "sPre" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        PreSubSuperscript element = new PreSubSuperscript(reader);
                        this.mathElements.Add(element);
                    }
                }
                else if (reader.XmlReader.LocalName == "sSub" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Subscript element = new Subscript(reader);
                        this.mathElements.Add(element);
                    }
                }
                else if (reader.XmlReader.LocalName == "sSubSup" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        SubSuperscript element = new SubSuperscript(reader);
                        this.mathElements.Add(element);
                    }
                }
                else if (reader.XmlReader.LocalName == "sSup" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        Superscript element = new Superscript(reader);
                        this.mathElements.Add(element);
                    }
                }

                // This end test runs on the same node after the dispatch above. An empty <m:den/>
                // ends parsing with no children read, and otherwise the loop stops on the den end
                // tag without reading past it.
                if (reader.XmlReader.LocalName == "den" && reader.XmlReader.NamespaceURI == Namespace.M)
                {
                    if (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        public Denominator Clone()
        {
            Denominator clone = new Denominator();
            // The size is copied as is. The new instance's mathElements then receives a Clone of
            // every child, in the same order.
            clone.argumentSize = this.argumentSize;
            clone.controlProperties = controlProperties.Clone();

            foreach (IMathElement item in this.mathElements)
            {
                clone.mathElements.Add(item.Clone());
            }

            return clone;
        }

        /// <summary>
        /// Gives code that holds only a MathArgument a copy that keeps the Denominator type, by
        /// forwarding to Clone.
        /// </summary>
        internal override MathArgument CloneMathArgument()
        {
            return Clone();
        }

        public override string ToString()
        {
            string xml = "";

            // int.MinValue is treated as no size. Any other size, for example 2, is written as
            // <m:rPr><m:scr m:val="2"/></m:rPr> before the children.
            if (this.argumentSize > int.MinValue)
            {
                xml += "<m:rPr><m:scr m:val=\"" + this.argumentSize.ToString() + "\"/></m:rPr>";
            }

            // Children are written in list order with their own ToString, so the output follows
            // the parsed or edited order of mathElements.
            foreach (IMathElement mathItem in this.mathElements)
            {
                xml += mathItem.ToString();
            }

            string controlPropertiesXml = controlProperties.ToString();

            // ctrlPr is written last and only when ControlProperties.IsEmpty rejects its markup.
            // With no size, no children and control properties counted as empty, the result is
            // <m:den></m:den>.
            if (!ControlProperties.IsEmpty(controlPropertiesXml))
            {
                xml += controlPropertiesXml;
            }
            
            xml = "<m:den>" + xml + "</m:den>";

            return xml;
        }
    }
}
