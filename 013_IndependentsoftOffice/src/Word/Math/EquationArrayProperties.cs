/*
 * Holds the equation-array settings (base justification, two distribution flags, a row spacing
 * rule and value, and control properties), reads them from an m:eqArrPr element and writes them
 * back as that element's XML. Parse fills the fields from the reader's child elements. ToString
 * writes only the settings that differ from their unset defaults, so an untouched instance
 * serializes to the empty wrapper that IsBlank recognizes. Clone copies every field and gives the
 * copy its own ControlProperties instance. EquationArray forwards its properties here and leaves
 * the block out when IsBlank is true.
 */
using Independentsoft.Office.Word.Tables;
using System;

namespace Independentsoft.Office.Word.Math
{
    /// <summary>
    /// Contains the properties for an equation array.
    /// </summary>
    public class EquationArrayProperties
    {
        private VerticalJustification matrixBaseJustification = VerticalJustification.None;
        /// <summary>
        /// These flags have three states: False means the element was absent and nothing is
        /// written, True means the element is on and is written bare, and Off means an explicit val
        /// of off.
        /// </summary>
        private ExtendedBoolean hasMaximumDistribution = ExtendedBoolean.False;
        private ExtendedBoolean hasObjectDistribution = ExtendedBoolean.False;
        private SpacingRule spacingRule = SpacingRule.None;
        /// <summary>
        /// The value -1 marks row spacing as unset. ToString writes m:rSp only for values above -1,
        /// so 0 is still written.
        /// </summary>
        private int rowSpacing = -1;
        /// <summary>
        /// Starts as a fresh instance so the getter and ToString work before any parsing. Parse
        /// replaces it when a ctrlPr child is found.
        /// </summary>
        private ControlProperties controlProperties = new ControlProperties();

        public EquationArrayProperties()
        {
        }

        internal EquationArrayProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Loops until the reader sits on the closing eqArrPr tag or on an empty eqArrPr
            // element. Each pass inspects one node and then advances with the Read at the bottom.
            // Handlers read attributes from the current node, except for ctrlPr, which hands the
            // reader to ControlProperties.
            while (!((reader.XmlReader.LocalName == "eqArrPr" && reader.XmlReader.NamespaceURI == Namespace.M) && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
            {
                if (reader.XmlReader.LocalName == "baseJc" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    string matrixBaseJustificationString = reader.XmlReader.GetAttribute("val", Namespace.M);

                    // A baseJc element without val leaves the justification at its current value.
                    if (matrixBaseJustificationString != null)
                    {
                        matrixBaseJustification = global::WordEnumConverter.ParseVerticalJustification(matrixBaseJustificationString);
                    }
                }
                else if (reader.XmlReader.LocalName == "maxDist" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    string maximumDistributionString = reader.XmlReader.GetAttribute("val", Namespace.M);

                    // A missing val means the element is on, so <m:maxDist/> gives True. A val
                    // that parses as false gives Off rather than False, so ToString writes the
                    // element again with val off instead of dropping it.
                    if (maximumDistributionString != null)
                    {
                        if (Util.ParseBoolean(maximumDistributionString))
                        {
                            hasMaximumDistribution = ExtendedBoolean.True;
                        }
                        else
                        {
                            hasMaximumDistribution = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        hasMaximumDistribution = ExtendedBoolean.True;
                    }
                }
                else if (reader.XmlReader.LocalName == "objDist" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    string objectDistributionString = reader.XmlReader.GetAttribute("val", Namespace.M);

                    if (objectDistributionString != null)
                    {
                        if (Util.ParseBoolean(objectDistributionString))
                        {
                            hasObjectDistribution = ExtendedBoolean.True;
                        }
                        else
                        {
                            hasObjectDistribution = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        hasObjectDistribution = ExtendedBoolean.True;
                    }
                }
                else if (reader.XmlReader.LocalName == "rSpRule" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    string spaceString = reader.XmlReader.GetAttribute("val", Namespace.M);

                    if (spaceString != null)
                    {
                        spacingRule = global::WordEnumConverter.ParseSpacingRule(spaceString);
                    }
                }
                else if (reader.XmlReader.LocalName == "rSp" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    string rowSpaceSpcingString = reader.XmlReader.GetAttribute("val", Namespace.M);

                    if (rowSpaceSpcingString != null)
                    {
                        rowSpacing = Util.ParseInt(rowSpaceSpcingString);
                    }
                }
                else if (reader.XmlReader.LocalName == "ctrlPr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsStartElement())
                {
                    // Replaces the current instance, so if ctrlPr appears more than once, only the
                    // last one is kept.
                    controlProperties = new ControlProperties(reader);
                }

                reader.XmlReader.Read();
            }
        }

        public EquationArrayProperties Clone()
        {
            EquationArrayProperties clone = new EquationArrayProperties();

            // ControlProperties is the only reference-type field and is cloned, so changes made
            // through the clone do not reach the source. The remaining fields are enum and int
            // values that are copied directly.
            clone.controlProperties = controlProperties.Clone();
            clone.matrixBaseJustification = matrixBaseJustification;
            clone.hasMaximumDistribution = hasMaximumDistribution;
            clone.hasObjectDistribution = hasObjectDistribution;
            clone.rowSpacing = rowSpacing;
            clone.spacingRule = spacingRule;

            return clone;
        }

        public override string ToString()
        {
            string outerXml = "<m:eqArrPr>";

            // Each child is written only when its field differs from the unset default, in the
            // order baseJc, maxDist, objDist, rSpRule, rSp, ctrlPr.
            if (matrixBaseJustification != VerticalJustification.None)
            {
                outerXml += "<m:baseJc m:val=\"" + global::WordEnumConverter.VerticalJustificationToString(matrixBaseJustification) + "\"/>";
            }

            // For example, MaximumDistribution True writes <m:maxDist/>, Off writes <m:maxDist
            // m:val="off"/>, and False writes nothing.
            if (hasMaximumDistribution != ExtendedBoolean.False)
            {
                if (hasMaximumDistribution == ExtendedBoolean.Off)
                {
                    outerXml += "<m:maxDist m:val=\"off\"/>";
                }
                else
                {
                    outerXml += "<m:maxDist/>";
                }
            }

            if (hasObjectDistribution != ExtendedBoolean.False)
            {
                if (hasObjectDistribution == ExtendedBoolean.Off)
                {
                    outerXml += "<m:objDist m:val=\"off\"/>";
                }
                else
                {
                    outerXml += "<m:objDist/>";
                }
            }

            if (spacingRule != SpacingRule.None)
            {
                outerXml += "<m:rSpRule m:val=\"" + global::WordEnumConverter.SpacingRuleToString(spacingRule) + "\"/>";
            }

            // For example, RowSpacing 240 writes <m:rSp m:val="240"/>. This happens whatever
            // SpacingRule holds, because only the -1 sentinel is checked here.
            if (rowSpacing > -1)
            {
                outerXml += "<m:rSp m:val=\"" + rowSpacing.ToString() + "\"/>";
            }

            string controlPropertiesXml = controlProperties.ToString();

            // The control properties are appended only when ControlProperties.IsEmpty reports that
            // their XML is not empty.
            if (!ControlProperties.IsEmpty(controlPropertiesXml))
            {
                outerXml += controlPropertiesXml;
            }

            outerXml += "</m:eqArrPr>";

            return outerXml;
        }

        /// <summary>
        /// Relies on ToString producing exactly this empty wrapper when every setting is at its
        /// default. Any change to the tag text in ToString must be mirrored here, or empty blocks
        /// will be written out.
        /// </summary>
        internal static bool IsBlank(string outerXml)
        {
            if (outerXml == "<m:eqArrPr></m:eqArrPr>")
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Gets or sets the vertical alignment of the equation within array. If this element is omitted, the default will be <c>VerticalJustification.None</c>.
        /// </summary>
        public VerticalJustification MatrixBaseJustification
        {
            get
            {
                return matrixBaseJustification;
            }
            set
            {
                matrixBaseJustification = value;
            }
        }
        /// <summary>
        /// Gets or sets whether the maximum distribution is used. If this element is omitted, the default will be <c>ExtendedBoolean.False</c>.
        /// </summary>
        public ExtendedBoolean MaximumDistribution
        {
            get
            {
                return hasMaximumDistribution;
            }
            set
            {
                hasMaximumDistribution = value;
            }
        }
        /// <summary>
        /// Gets or sets whether the elements are distributed on the largest element. If this element is omitted, the default will be <c>ExtendedBoolean.False</c>.
        /// </summary>
        public ExtendedBoolean ObjectDistribution
        {
            get
            {
                return hasObjectDistribution;
            }
            set
            {
                hasObjectDistribution = value;
            }
        }
        /// <summary>
        /// Gets or sets the space between the rows. If this element is omitted, the default will be <c>SpacingRule.None</c>.
        /// </summary>
        public SpacingRule SpacingRule
        {
            get
            {
                return spacingRule;
            }
            set
            {
                spacingRule = value;
            }
        }
        /// <summary>
        /// Gets or sets a measurement in twentieths of a point (1/1440 of an inch). This value is ignored unless the <c>SpacingRule</c> property value is <c>SpacingRule.ExactValue</c> .
        /// </summary>
        public int RowSpacing
        {
            get
            {
                return rowSpacing;
            }
            set
            {
                rowSpacing = value;
            }
        }
        /// <summary>
        /// Gets the control paragraph properties for the mark that ends the last paragraph in an equation array.
        /// </summary>
        public ControlProperties ControlProperties
        {
            get
            {
                // There is no setter, so callers change the returned instance in place. Only Parse
                // and Clone swap it for another instance.
                return controlProperties;
            }
        }
    }
}
