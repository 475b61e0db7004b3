using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Word.Math
{
    /// <summary>
    /// Specifies the stacked elements.
    /// </summary>
    public class EquationArray : IMathMathElement
    {
        private Base element;
        private IList<Base> rows = new List<Base>();
        private EquationArrayProperties properties = new EquationArrayProperties();

        public EquationArray()
        {
        }

        internal EquationArray(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Reads until the closing eqArr tag, or stops at once if eqArr is self-closing. Each
            // child parser advances the shared reader past its own element, so this loop only sees
            // tokens at this level and below.
            while (!((reader.XmlReader.LocalName == "eqArr" && reader.XmlReader.NamespaceURI == Namespace.M) && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                if (reader.XmlReader.LocalName == "e" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    // The first e element becomes the base; later ones are kept as further rows.
                    Base row = new Base(reader);

                    if (element == null)
                    {
                        element = row;
                    }
                    else
                    {
                        rows.Add(row);
                    }
                }
                else if (reader.XmlReader.LocalName == "eqArrPr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    // Replaces the default properties, so anything not present in eqArrPr keeps
                    // its default in the new instance.
                    properties = new EquationArrayProperties(reader);
                }

                // Advances on every pass, including unmatched nodes such as whitespace or unknown
                // elements, which are skipped.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Always returns a new empty list; the base element is not reported as content here.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Deep copy: the base and properties are cloned so edits to the clone do not reach this
        /// instance. A null base stays null.
        /// </summary>
        public EquationArray Clone()
        {
            EquationArray clone = new EquationArray();

            if (element != null)
            {
                clone.element = element.Clone();
            }

            foreach (Base row in rows)
            {
                clone.rows.Add(row.Clone());
            }

            // Properties are never null here because the field starts with a default instance and
            // Parse only replaces it.
            clone.properties = properties.Clone();

            return clone;
        }

        IMathElement IMathElement.Clone()
        {
            return Clone();
        }

        IRunTrackChangeContent IRunTrackChangeContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Writes the properties before the base, and omits eqArrPr entirely when it would be
        /// empty, so an untouched array writes "&lt;m:eqArr&gt;&lt;/m:eqArr&gt;" plus its base.
        /// </summary>
        public override string ToString()
        {
            string outerXml = "<m:eqArr>";

            // IsBlank compares the exact string produced by properties.ToString(), so any change
            // to that output format must keep the empty form in step.
            if (!EquationArrayProperties.IsBlank(properties.ToString()))
            {
                outerXml += properties.ToString();
            }

            if (element != null)
            {
                outerXml += element.ToString();
            }

            foreach (Base row in rows)
            {
                outerXml += row.ToString();
            }

            outerXml += "</m:eqArr>";

            return outerXml;
        }
        /// <summary>
        /// Gets or sets the element that the equation array equals or matches (left-hand side).
        /// </summary>
        public Base Base
        {
            get
            {
                return element;
            }
            set
            {
                element = value;
            }
        }
        /// <summary>
        /// Gets or sets the vertical alignment of the equation within array. If this element is omitted, the default will be <c>VerticalJustification.None</c>.
        /// </summary>
        public VerticalJustification MatrixBaseJustification
        {
            get
            {
                return properties.MatrixBaseJustification;
            }
            set
            {
                properties.MatrixBaseJustification = value;
            }
        }
        /// <summary>
        /// Gets or sets whether the maximum distribution is used. If this element is omitted, the default will be <c>ExtendedBoolean.False</c>.
        /// </summary>
        public ExtendedBoolean MaximumDistribution
        {
            get
            {
                return properties.MaximumDistribution;
            }
            set
            {
                properties.MaximumDistribution = value;
            }
        }
        /// <summary>
        /// Gets or sets whether the elements are distributed on the largest element. If this element is omitted, the default will be <c>ExtendedBoolean.False</c>.
        /// </summary>
        public ExtendedBoolean ObjectDistribution
        {
            get
            {
                return properties.ObjectDistribution;
            }
            set
            {
                properties.ObjectDistribution = value;
            }
        }
        /// <summary>
        /// Gets or sets the space between the rows. If this element is omitted, the default will be <c>SpacingRule.None</c>.
        /// </summary>
        public SpacingRule SpacingRule
        {
            get
            {
                return properties.SpacingRule;
            }
            set
            {
            // Writes straight into the shared properties object; this class keeps no copy of its
            // own.
            properties.SpacingRule = value;
            }
        }
        /// <summary>
        /// Gets or sets a measurement in twentieths of a point (1/1440 of an inch). This value is ignored unless the <c>SpacingRule</c> property value is <c>SpacingRule.ExactValue</c> .
        /// </summary>
        public int RowSpacing
        {
            get
            {
                return properties.RowSpacing;
            }
            set
            {
                properties.RowSpacing = value;
            }
        }
        /// <summary>
        /// Gets the control paragraph properties for the mark that ends the last paragraph in an equation array.
        /// </summary>
        public ControlProperties ControlProperties
        {
            get
            {
                // Returns the live object from the properties, so edits through it are written out
                // on the next ToString.
                return properties.ControlProperties;
            }
        }
    }
}
