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
        /// Reads one m:sub element; the reader must sit on its start tag, otherwise nothing is read
        /// and all fields keep their defaults.
        /// </summary>
        internal SubPreSubSuperscript(XmlReader xmlReader)
        {
            if (xmlReader.LocalName == "sub" && xmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.IsStartElement())
            {
                // The loop ends on the closing m:sub tag or on an empty m:sub element, so an empty
                // m:sub leaves the children list empty.
                while (!(xmlReader.LocalName == "sub" && xmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && (xmlReader.NodeType == XmlNodeType.EndElement || xmlReader.IsEmptyElement)))
                {
                    // argPr is read inline rather than by a separate class; the loop ends on its
                    // own end tag or when the element is empty.
                    if (xmlReader.LocalName == "argPr" && xmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.IsStartElement())
                    {
                        while (!(xmlReader.LocalName == "argPr" && xmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && (xmlReader.NodeType == XmlNodeType.EndElement || xmlReader.IsEmptyElement)))
                        {
                            if (xmlReader.LocalName == "argSz" && xmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.IsStartElement())
                            {
                                string val = xmlReader.GetAttribute("val", "http://schemas.openxmlformats.org/officeDocument/2006/math");

                                // A missing or empty val leaves argSz unchanged, so ToString then
                                // leaves argPr out; a non-numeric or out-of-range value makes
                                // int.Parse throw.
                                if (val != null && val.Length > 0)
                                {
                                    argSz = int.Parse(val);
                                }
                            }

                            // Advances past every node inside argPr, including unknown ones, so
                            // only argSz is taken from it.
                            xmlReader.Read();
                        }
                    }
                    else if (xmlReader.LocalName == "ctrlPr" && xmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.IsStartElement())
                    {
                        // ControlProperties consumes its own subtree, so the outer Read below
                        // moves past ctrlPr's end tag.
                        controlProperties = new ControlProperties(xmlReader);
                    }
                    else if (xmlReader.LocalName == "acc" && xmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.IsStartElement())
                    {
                        // Each recognized child element is parsed by its own class and appended in
                        // document order, which ToString relies on to write the children back in
                        // the same order.
                        Accent item = new Accent(xmlReader);
                        children.Add(item);
                    }
                    else if (xmlReader.LocalName == "bar" && xmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.IsStartElement())
                    {
                        Bar item = new Bar(xmlReader);
                        children.Add(item);
                    }
                    else if (xmlReader.LocalName == "borderBox" && xmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.IsStartElement())
                    {
                        BorderBox item = new BorderBox(xmlReader);
                        children.Add(item);
                    }
                    else if (xmlReader.LocalName == "box" && xmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.IsStartElement())
                    {
                        Box item = new Box(xmlReader);
                        children.Add(item);
                    }
                    else if (xmlReader.LocalName == "d" && xmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.IsStartElement())
                    {
                        Delimiter item = new Delimiter(xmlReader);
                        children.Add(item);
                    }
                    else if (xmlReader.LocalName == "eqArr" && xmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.IsStartElement())
                    {
                        EquationArray item = new EquationArray(xmlReader);
                        children.Add(item);
                    }
                    else if (xmlReader.LocalName == "f" && xmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.IsStartElement())
                    {
                        Fraction item = new Fraction(xmlReader);
                        children.Add(item);
                    }
                    else if (xmlReader.LocalName == "func" && xmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.IsStartElement())
                    {
                        Function item = new Function(xmlReader);
                        children.Add(item);
                    }
                    else if (xmlReader.LocalName == "groupChr" && xmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.IsStartElement())
                    {
                        GroupCharacter item = new GroupCharacter(xmlReader);
                        children.Add(item);
                    }
                    else if (xmlReader.LocalName == "limLow" && xmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.IsStartElement())
                    {
                        LowerLimit item = new LowerLimit(xmlReader);
                        children.Add(item);
                    }
                    else if (xmlReader.LocalName == "limUpp" && xmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.IsStartElement())
                    {
                        UpperLimit item = new UpperLimit(xmlReader);
                        children.Add(item);
                    }
                    else if (xmlReader.LocalName == "m" && xmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.IsStartElement())
                    {
                        Matrix item = new Matrix(xmlReader);
                        children.Add(item);
                    }
                    else if (xmlReader.LocalName == "nary" && xmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.IsStartElement())
                    {
                        Nary item = new Nary(xmlReader);
                        children.Add(item);
                    }
                    else if (xmlReader.LocalName == "phant" && xmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.IsStartElement())
                    {
                        Phantom item = new Phantom(xmlReader);
                        children.Add(item);
                    }
                    else if (xmlReader.LocalName == "r" && xmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.IsStartElement())
                    {
                        MathRun item = new MathRun(xmlReader);
                        children.Add(item);
                    }
                    else if (xmlReader.LocalName == "rad" && xmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.IsStartElement())
                    {
                        Radical item = new Radical(xmlReader);
                        children.Add(item);
                    }
                    else if (xmlReader.LocalName == "sPre" && xmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.IsStartElement())
                    {
                        PreSubSuperscript item = new PreSubSuperscript(xmlReader);
                        children.Add(item);
                    }
                    else if (xmlReader.LocalName == "sSub" && xmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.IsStartElement())
                    {
                        Subscript item = new Subscript(xmlReader);
                        children.Add(item);
                    }
                    else if (xmlReader.LocalName == "sSubSup" && xmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.IsStartElement())
                    {
                        SubSuperscript item = new SubSuperscript(xmlReader);
                        children.Add(item);
                    }
                    else if (xmlReader.LocalName == "sSup" && xmlReader.NamespaceURI == "http://schemas.openxmlformats.org/officeDocument/2006/math" && xmlReader.IsStartElement())
                    {
                        Superscript item = new Superscript(xmlReader);
                        children.Add(item);
                    }

                    // Elements not matched above are stepped through node by node; their inner
                    // content is still tested against the names above at each step.
                    xmlReader.Read();
                }
            }
        }

        /// <summary>
        /// Returns a copy of this object.
        /// </summary>
        /// <returns>Copy of this object</returns> 
        public new SubPreSubSuperscript Clone()
        {
            // Deep copy: control properties and each child are cloned, so editing the copy never
            // changes this instance.
            SubPreSubSuperscript clone = new SubPreSubSuperscript();
            clone.argSz = argSz;

            // controlProperties may be null here, so it is only cloned when present.
            if (controlProperties != null)
            {
                clone.controlProperties = controlProperties.Clone();
            }

            foreach (IMathElement element in children)
            {
                clone.children.Add(element.Clone());
            }

            return clone;
        }

        /// <summary>
        /// Lets code holding a MathArgument get a typed copy without knowing the concrete class.
        /// </summary>
        internal override MathArgument Clone_()
        {
            return Clone();
        }

        public override string ToString()
        {
            string str = "<m:sub>";

            // int.MinValue marks argSz as unset; for example a parsed val of "-1" is written back
            // as <m:argSz m:val="-1" />, while an unset value writes no argPr at all.
            if (argSz != int.MinValue)
            {
                str += "<m:argPr>";
                str += "<m:argSz m:val=\"" + argSz.ToString() + "\" />";
                str += "</m:argPr>";
            }

            // Children are written before ctrlPr, matching the order used when reading the output
            // back.
            for (int i = 0; i < children.Count; i++)
            {
                str += children[i];
            }

            // This call throws if controlProperties is null.
            string controlPropertiesString = controlProperties.ToString();

            // Empty control properties are left out so no empty ctrlPr element is written.
            if (!ControlProperties.IsNullOrEmpty(controlPropertiesString))
            {
                str += controlPropertiesString;
            }

            str += "</m:sub>";

            return str;
        }
    }
}
