namespace Independentsoft.Office.Word.Math
{
    /// <summary>
    /// This is the lower part of a fraction, serialized as m:den. It holds the fraction's math
    /// items in document order, an optional script value, and control properties.
    /// </summary>
    public class Denominator : MathArgument
    {
        public Denominator()
        {
        }

        /// <summary>
        /// The reader must be positioned on the den start element. Parsing consumes nodes up to the
        /// den end tag, or only the element itself when it is empty.
        /// </summary>
        internal Denominator(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Each recognised child start element is handed to its own class, which reads its subtree.
        /// Items are appended to mathItems in the order they appear, so writing them back keeps
        /// their order. Elements that are not recognised are skipped.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            while (!reader.EOF)
            {
                // This first r branch takes every m:r element. Because it matches before the later
                // r branch, that later branch is never reached.
                if (reader.LocalName == "r" && reader.NamespaceURI == OfficeNamespace.WORD_MATH)
                {
                    if (reader.IsStartElement())
                    {
                        // This inner loop walks inside the run until the run's end tag or an empty
                        // run element. It breaks on the run node, and the outer Read then moves
                        // past it.
                        while (!reader.EOF)
                        {
                            if (reader.LocalName == "rPr" && reader.NamespaceURI == OfficeNamespace.WORD_MATH)
                            {
                                if (reader.IsStartElement())
                                {
                                    string typeName = reader.GetAttribute(OfficeConstants.VAL, OfficeNamespace.WORD_MATH);
                                    // An absent or empty val leaves scriptType unchanged, so the
                                    // unset sentinel that ToString checks stays in place.
                                    if (typeName != null && typeName.Length > 0)
                                    {
                                        scriptType = NumberUtil.ParseInt(typeName);
                                    }
                                }
                            }

                            // This stops the inner loop at the run end tag or at an empty run
                            // element. Without the check it would run on through the rest of the
                            // document.
                            if (reader.LocalName == OfficeConstants.RUN && reader.NamespaceURI == OfficeNamespace.WORD_MATH)
                            {
                                if (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement)
                                {
                                    break;
                                }
                            }

                            reader.Read();
                        }
                    }
                }
                else if (reader.LocalName == "ctrlPr" && reader.NamespaceURI == OfficeNamespace.WORD_MATH)
                {
                    if (reader.IsStartElement())
                    {
                        controlProperties = new ControlProperties(reader);
                    }
                }
                else if (reader.LocalName == "box" && reader.NamespaceURI == OfficeNamespace.WORD_MATH)
                {
                    if (reader.IsStartElement())
                    {
                        Box element = new Box(reader);
                        mathItems.Add(element);
                    }
                }
                else if (reader.LocalName == "acc" && reader.NamespaceURI == OfficeNamespace.WORD_MATH)
                {
                    if (reader.IsStartElement())
                    {
                        Accent element = new Accent(reader);
                        mathItems.Add(element);
                    }
                }
                else if (reader.LocalName == "bar" && reader.NamespaceURI == OfficeNamespace.WORD_MATH)
                {
                    if (reader.IsStartElement())
                    {
                        Bar element = new Bar(reader);
                        mathItems.Add(element);
                    }
                }
                else if (reader.LocalName == "borderBox" && reader.NamespaceURI == OfficeNamespace.WORD_MATH)
                {
                    if (reader.IsStartElement())
                    {
                        BorderBox element = new BorderBox(reader);
                        mathItems.Add(element);
                    }
                }
                else if (reader.LocalName == "groupChr" && reader.NamespaceURI == OfficeNamespace.WORD_MATH)
                {
                    if (reader.IsStartElement())
                    {
                        GroupCharacter element = new GroupCharacter(reader);
                        mathItems.Add(element);
                    }
                }
                else if (reader.LocalName == "m" && reader.NamespaceURI == OfficeNamespace.WORD_MATH)
                {
                    if (reader.IsStartElement())
                    {
                        Matrix element = new Matrix(reader);
                        mathItems.Add(element);
                    }
                }
                else if (reader.LocalName == "d" && reader.NamespaceURI == OfficeNamespace.WORD_MATH)
                {
                    if (reader.IsStartElement())
                    {
                        Delimiter element = new Delimiter(reader);
                        mathItems.Add(element);
                    }
                }
                else if (reader.LocalName == "eqArr" && reader.NamespaceURI == OfficeNamespace.WORD_MATH)
                {
                    if (reader.IsStartElement())
                    {
                        EquationArray element = new EquationArray(reader);
                        mathItems.Add(element);
                    }
                }
                else if (reader.LocalName == "f" && reader.NamespaceURI == OfficeNamespace.WORD_MATH)
                {
                    if (reader.IsStartElement())
                    {
                        Fraction element = new Fraction(reader);
                        mathItems.Add(element);
                    }
                }
                else if (reader.LocalName == "func" && reader.NamespaceURI == OfficeNamespace.WORD_MATH)
                {
                    if (reader.IsStartElement())
                    {
                        Function element = new Function(reader);
                        mathItems.Add(element);
                    }
                }
                else if (reader.LocalName == "lim" && reader.NamespaceURI == OfficeNamespace.WORD_MATH)
                {
                    if (reader.IsStartElement())
                    {
                        LowerLimit element = new LowerLimit(reader);
                        mathItems.Add(element);
                    }
                }
                else if (reader.LocalName == "limUpp" && reader.NamespaceURI == OfficeNamespace.WORD_MATH)
                {
                    if (reader.IsStartElement())
                    {
                        UpperLimit element = new UpperLimit(reader);
                        mathItems.Add(element);
                    }
                }
                else if (reader.LocalName == "nary" && reader.NamespaceURI == OfficeNamespace.WORD_MATH)
                {
                    if (reader.IsStartElement())
                    {
                        Nary element = new Nary(reader);
                        mathItems.Add(element);
                    }
                }
                else if (reader.LocalName == "phant" && reader.NamespaceURI == OfficeNamespace.WORD_MATH)
                {
                    if (reader.IsStartElement())
                    {
                        Phantom element = new Phantom(reader);
                        mathItems.Add(element);
                    }
                }
                else if (reader.LocalName == "r" && reader.NamespaceURI == OfficeNamespace.WORD_MATH)
                {
                    if (reader.IsStartElement())
                    {
                        MathRun element = new MathRun(reader);
                        mathItems.Add(element);
                    }
                }
                else if (reader.LocalName == "rad" && reader.NamespaceURI == OfficeNamespace.WORD_MATH)
                {
                    if (reader.IsStartElement())
                    {
                        Radical element = new Radical(reader);
                        mathItems.Add(element);
                    }
                }
                else if (reader.LocalName == "sPre" && reader.NamespaceURI == OfficeNamespace.WORD_MATH)
                {
                    if (reader.IsStartElement())
                    {
                        PreSubSuperscript element = new PreSubSuperscript(reader);
                        mathItems.Add(element);
                    }
                }
                else if (reader.LocalName == "sSub" && reader.NamespaceURI == OfficeNamespace.WORD_MATH)
                {
                    if (reader.IsStartElement())
                    {
                        Subscript element = new Subscript(reader);
                        mathItems.Add(element);
                    }
                }
                else if (reader.LocalName == "sSubSup" && reader.NamespaceURI == OfficeNamespace.WORD_MATH)
                {
                    if (reader.IsStartElement())
                    {
                        SubSuperscript element = new SubSuperscript(reader);
                        mathItems.Add(element);
                    }
                }
                else if (reader.LocalName == "sSup" && reader.NamespaceURI == OfficeNamespace.WORD_MATH)
                {
                    if (reader.IsStartElement())
                    {
                        Superscript element = new Superscript(reader);
                        mathItems.Add(element);
                    }
                }

                // This end check runs after the branches, so an empty den element leaves after a
                // single pass. Nested elements that are not den do not stop the loop.
                if (reader.LocalName == OfficeConstants.DENOMINATOR && reader.NamespaceURI == OfficeNamespace.WORD_MATH)
                {
                    if (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        /// <summary>
        /// This is a deep copy. Every math item is cloned through IMathElement.Clone, so edits to
        /// the copy's tree do not reach this instance.
        /// </summary>
        public Denominator Clone()
        {
            Denominator clone = new Denominator();
            clone.scriptType = scriptType;
            clone.controlProperties = controlProperties.Clone();

            foreach (IMathElement item in mathItems)
            {
                clone.mathItems.Add(item.Clone());
            }

            return clone;
        }

        /// <summary>
        /// This lets MathArgument callers clone without knowing the concrete type; it returns the
        /// typed Clone result.
        /// </summary>
        internal override MathArgument InternalClone()
        {
            return Clone();
        }

        /// <summary>
        /// The output order is: the rPr/scr element if set, then the math items in order, then the
        /// control properties, all wrapped in m:den.
        /// </summary>
        public override string ToString()
        {
            string xml = "";

            // int.MinValue serves as the unset value, so rPr is written only when a script value
            // was parsed or assigned. For example, a scriptType of 2 gives an scr val of "2"
            // inside rPr.
            if (scriptType > int.MinValue)
            {
                xml += "<m:rPr><m:scr m:val=\"" + scriptType.ToString() + "\"/></m:rPr>";
            }

            // Each item writes its own complete XML. Nothing is escaped or validated at this
            // point.
            foreach (IMathElement mathItem in mathItems)
            {
                xml += mathItem.ToString();
            }

            string controlPropertiesXml = controlProperties.ToString();

            // Control properties are added only when their XML is not null or empty.
            if (!ControlProperties.IsNullOrEmpty(controlPropertiesXml))
            {
                xml += controlPropertiesXml;
            }
            
            xml = "<m:den>" + xml + "</m:den>";

            return xml;
        }
    }
}
