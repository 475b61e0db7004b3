using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents the outline style for the leftmost border.
    /// </summary>
    public class LeftBorderLine
    {
        /// <summary>
        /// A bevel join is kept as a flag because the element carries no attributes; ToString
        /// writes it after any round join, so both can be set and both are written.
        /// </summary>
        private bool bevelLineJoin;
        /// <summary>
        /// Never null: Clone and ToString iterate it without a check, and the DashStops property
        /// exposes this same list so callers add stops in place.
        /// </summary>
        private IList<DashStop> dashStops = new List<DashStop>();
        private GradientFill gradientFill;
        private HeadEnd headEnd;
        /// <summary>
        /// The value -1 means no miter element was read or set; ToString writes the element only
        /// for values above -1, so 0 is still emitted.
        /// </summary>
        private int miterJoinLimit = -1;
        private NoFill noFill;
        private PatternFill patternFill;
        /// <summary>
        /// None is the "not set" marker that ToString checks; a parsed value of None is therefore
        /// never written back.
        /// </summary>
        private PresetLineDash presetLineDash = Drawing.PresetLineDash.None;
        private bool roundLineJoin;
        private SolidFill solidFill;
        private TailEnd tailEnd;
        /// <summary>
        /// Holds the raw inner XML of the extension list without parsing it, so unknown extensions
        /// survive a load and save unchanged.
        /// </summary>
        private string extensionListXml;
        private PenAlignmentType strokeAlignment = PenAlignmentType.None;
        private LineCap cap = Drawing.LineCap.None;
        private CompoundLineType compoundLineType = Drawing.CompoundLineType.None;
        /// <summary>
        /// Null means no width attribute; ToString writes w only when set, converting the Unit to
        /// English Metric Units.
        /// </summary>
        private Unit lineWidth;

        /// <summary>
        /// Creates a new LeftBorderLine instance.
        /// </summary>
        public LeftBorderLine()
        {
        }

        internal LeftBorderLine(XmlReader reader)
        {
            LoadFromXml(reader);
        }

        /// <summary>
        /// Expects the reader positioned on the ln start element so its attributes can be read
        /// first; the loop then walks the children until the matching ln end tag, or until the
        /// reader runs out.
        /// </summary>
        private void LoadFromXml(XmlReader reader)
        {
            // Child elements count only in the DrawingML main namespace; same-named elements from
            // other namespaces are passed over.
            string namespaceURI = "http://schemas.openxmlformats.org/drawingml/2006/main";

            string attributeValue = reader.GetAttribute("algn");

            // An absent or empty attribute leaves the field at its default, so an empty algn=""
            // reads the same as no attribute.
            if (attributeValue != null && attributeValue.Length > 0)
            {
                strokeAlignment = HelperFunctions.ParsePenAlignmentType(attributeValue);
            }

            attributeValue = reader.GetAttribute("cap");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                cap = HelperFunctions.ParseLineCap(attributeValue);
            }

            attributeValue = reader.GetAttribute("cmpd");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                compoundLineType = HelperFunctions.ParseCompoundLineType(attributeValue);
            }

            attributeValue = reader.GetAttribute("w");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                lineWidth = new Unit(attributeValue);
            }

            // One Read per pass moves through every node, including nested ones; a nested element
            // with a matching name and namespace is therefore picked up too.
            while (true)
            {
                if (reader.LocalName == "bevel" && reader.NamespaceURI == namespaceURI && reader.IsStartElement())
                {
                    bevelLineJoin = true;
                }
                else if (reader.LocalName == "custDash" && reader.NamespaceURI == namespaceURI && reader.IsStartElement())
                {
                    // Inner loop collects every ds child until the custDash end tag; an empty
                    // custDash element ends it at once and adds no stops.
                    while (true)
                    {
                        if (reader.LocalName == "ds" && reader.NamespaceURI == namespaceURI && reader.IsStartElement())
                        {
                            DashStop dashStop = new DashStop(reader);
                            // Stops are appended, never cleared, so loading into an instance that
                            // already has stops keeps the earlier ones.
                            dashStops.Add(dashStop);
                        }

                        if (reader.LocalName == "custDash" && reader.NamespaceURI == namespaceURI && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        if (!reader.Read())
                        {
                            break;
                        }
                    }
                }
                else if (reader.LocalName == "gradFill" && reader.NamespaceURI == namespaceURI && reader.IsStartElement())
                {
                    gradientFill = new GradientFill(reader);
                }
                else if (reader.LocalName == "headEnd" && reader.NamespaceURI == namespaceURI && reader.IsStartElement())
                {
                    headEnd = new HeadEnd(reader);
                }
                else if (reader.LocalName == "miter" && reader.NamespaceURI == namespaceURI && reader.IsStartElement())
                {
                    attributeValue = reader.GetAttribute("lim");

                    if (attributeValue != null && attributeValue.Length > 0)
                    {
                        // Parsed with the invariant culture so the value does not depend on the
                        // machine locale; text that is not an integer throws FormatException.
                        miterJoinLimit = int.Parse(attributeValue, CultureInfo.InvariantCulture);
                    }
                }
                else if (reader.LocalName == "noFill" && reader.NamespaceURI == namespaceURI && reader.IsStartElement())
                {
                    noFill = new NoFill();
                }
                else if (reader.LocalName == "pattFill" && reader.NamespaceURI == namespaceURI && reader.IsStartElement())
                {
                    patternFill = new PatternFill(reader);
                }
                else if (reader.LocalName == "prstDash" && reader.NamespaceURI == namespaceURI && reader.IsStartElement())
                {
                    attributeValue = reader.GetAttribute("val");

                    if (attributeValue != null && attributeValue.Length > 0)
                    {
                        presetLineDash = HelperFunctions.ParsePresetLineDash(attributeValue);
                    }
                }
                else if (reader.LocalName == "round" && reader.NamespaceURI == namespaceURI && reader.IsStartElement())
                {
                    roundLineJoin = true;
                }
                else if (reader.LocalName == "solidFill" && reader.NamespaceURI == namespaceURI && reader.IsStartElement())
                {
                    solidFill = new SolidFill(reader);
                }
                else if (reader.LocalName == "tailEnd" && reader.NamespaceURI == namespaceURI && reader.IsStartElement())
                {
                    tailEnd = new TailEnd(reader);
                }
                else if (reader.LocalName == "extLst" && reader.NamespaceURI == namespaceURI && reader.IsStartElement())
                {
                    // ReadInnerXml on an empty element would return an empty string; Skip keeps
                    // the field null so no empty extLst is written back.
                    if (reader.IsEmptyElement)
                    {
                        reader.Skip();
                    }
                    else
                    {
                        extensionListXml = reader.ReadInnerXml();
                    }

                    // Both Skip and ReadInnerXml already leave the reader past the element, so the
                    // Read at the bottom is bypassed to avoid skipping the next node.
                    continue;
                }
                else if (reader.LocalName == "ln" && reader.NamespaceURI == namespaceURI && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                if (!reader.Read())
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Creates a copy of the LeftBorderLine instance.
        /// </summary>
        /// <returns>Returns a copy of the LeftBorderLine instance.</returns>   
        public LeftBorderLine Clone()
        {
            // Deep copy: every child object is cloned so edits to the copy leave this instance
            // alone; the extension XML is a string and is shared.
            LeftBorderLine leftBorderLine = new LeftBorderLine();
            leftBorderLine.strokeAlignment = strokeAlignment;
            leftBorderLine.cap = cap;
            leftBorderLine.compoundLineType = compoundLineType;

            if (lineWidth != null)
            {
                leftBorderLine.lineWidth = lineWidth.Clone();
            }

            leftBorderLine.bevelLineJoin = bevelLineJoin;

            foreach (DashStop dashStop in dashStops)
            {
                leftBorderLine.dashStops.Add(dashStop.Clone());
            }

            if (gradientFill != null)
            {
                leftBorderLine.gradientFill = gradientFill.Clone();
            }

            if (headEnd != null)
            {
                leftBorderLine.headEnd = headEnd.Clone();
            }

            leftBorderLine.miterJoinLimit = miterJoinLimit;

            if (noFill != null)
            {
                leftBorderLine.noFill = noFill.Clone();
            }

            if (patternFill != null)
            {
                leftBorderLine.patternFill = patternFill.Clone();
            }

            leftBorderLine.presetLineDash = presetLineDash;
            leftBorderLine.roundLineJoin = roundLineJoin;

            if (solidFill != null)
            {
                leftBorderLine.solidFill = solidFill.Clone();
            }

            if (tailEnd != null)
            {
                leftBorderLine.tailEnd = tailEnd.Clone();
            }

            leftBorderLine.extensionListXml = extensionListXml;

            return leftBorderLine;
        }

        /// <summary>
        /// Returns a string that represents the current LeftBorderLine instance.
        /// </summary>
        /// <returns>Returns a string that represents the current LeftBorderLine instance.</returns>
        public override string ToString()
        {
            string value = "";

            if (lineWidth != null)
            {
                // Writes the width in English Metric Units, whatever unit the Unit holds.
                value = value + " w=\"" + lineWidth.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (cap != LineCap.None)
            {
                value = value + " cap=\"" + HelperFunctions.ToString(cap) + "\"";
            }

            if (compoundLineType != CompoundLineType.None)
            {
                value = value + " cmpd=\"" + HelperFunctions.ToString(compoundLineType) + "\"";
            }

            if (strokeAlignment != PenAlignmentType.None)
            {
                value = value + " algn=\"" + HelperFunctions.ToString(strokeAlignment) + "\"";
            }

            // Children are written in a fixed order (fill, dash, join, ends, extLst), whatever
            // order they were read in; keep it when adding elements.
            string xml = "<a:ln" + value + ">";

            // Each fill that is set is written, so setting more than one fill puts several fill
            // elements in the output.
            if (noFill != null)
            {
                xml += noFill.ToString();
            }
            
            if (solidFill != null)
            {
                xml += solidFill.ToString();
            }

            if (gradientFill != null)
            {
                xml += gradientFill.ToString();
            }

            if (patternFill != null)
            {
                xml += patternFill.ToString();
            }

            if (presetLineDash != Drawing.PresetLineDash.None)
            {
                xml = xml + "<a:prstDash val=\"" + HelperFunctions.ToString(presetLineDash) + "\" />";
            }

            // An empty list writes no custDash element, so a custDash read with no stops is
            // dropped on output.
            if (dashStops.Count > 0)
            {
                xml += "<a:custDash>";

                for (int i = 0; i < dashStops.Count; i++)
                {
                    xml += dashStops[i].ToString();
                }

                xml += "</a:custDash>";
            }

            if (roundLineJoin)
            {
                xml += "<a:round />";
            }

            if (bevelLineJoin)
            {
                xml += "<a:bevel />";
            }

            if (miterJoinLimit > -1)
            {
                xml = xml + "<a:miter lim=\"" + miterJoinLimit.ToString(CultureInfo.InvariantCulture) + "\" />";
            }

            if (headEnd != null)
            {
                xml += headEnd.ToString();
            }

            if (tailEnd != null)
            {
                xml += tailEnd.ToString();
            }

            if (extensionListXml != null)
            {
                xml = xml + "<a:extLst>" + extensionListXml + "</a:extLst>";
            }

            xml += "</a:ln>";

            return xml;
        }

        /// <summary>
        /// Gets or sets the XML string of an extension list.
        /// </summary>
        public string ExtensionListXml
        {
            get { return extensionListXml; }
            set { extensionListXml = value; }
        }

        /// <summary>
        /// Gets or sets the pen alignment type for the left border line style.
        /// </summary>
        public PenAlignmentType StrokeAlignment
        {
            get { return strokeAlignment; }
            set { strokeAlignment = value; }
        }

        /// <summary>
        /// Gets or sets the line cap setting for the left border line style.
        /// </summary>
        public LineCap Cap
        {
            get { return cap; }
            set { cap = value; }
        }

        /// <summary>
        /// Gets or sets the compound line style for the left border line style.
        /// </summary>
        public CompoundLineType CompoundLineType
        {
            get { return compoundLineType; }
            set { compoundLineType = value; }
        }

        /// <summary>
        /// Gets or sets the line width for the left border line style.
        /// </summary>
        public Unit LineWidth
        {
            get { return lineWidth; }
            set { lineWidth = value; }
        }

        /// <summary>
        /// Gets or sets whether specifies that the lines for this left border shall join using the bevel connection.
        /// </summary>
        public bool BevelLineJoin
        {
            get { return bevelLineJoin; }
            set { bevelLineJoin = value; }
        }

        /// <summary>
        /// Gets an IList&lt;DashStop&gt; object containing all custom dash stop in the left border line style.
        /// </summary>    
        public IList<DashStop> DashStops
        {
            get { return dashStops; }
        }

        /// <summary>
        /// Gets or sets a gradient fill in the left border line style.
        /// </summary>
        public GradientFill GradientFill
        {
            get { return gradientFill; }
            set { gradientFill = value; }
        }

        /// <summary>
        /// Gets or sets a head end in the left border line style.
        /// </summary>
        public HeadEnd HeadEnd
        {
            get { return headEnd; }
            set { headEnd = value; }
        }

        /// <summary>
        /// Gets or sets a specifies the actual limit to use when rendering. A miter join can only extend a distance of the limit times of the line width before it is beveled.
        /// </summary>
        public int MiterJoinLimit
        {
            get { return miterJoinLimit; }
            set { miterJoinLimit = value; }
        }

        /// <summary>
        /// Gets or sets a none fill in the left border line style.
        /// </summary>
        public NoFill NoFill
        {
            get { return noFill; }
            set { noFill = value; }
        }

        /// <summary>
        /// Gets or sets a pattern fill in the left border line style.
        /// </summary>
        public PatternFill PatternFill
        {
            get { return patternFill; }
            set { patternFill = value; }
        }

        /// <summary>
        /// Gets or sets a preset line dash in the left border line style.
        /// </summary>
        public PresetLineDash PresetLineDash
        {
            get { return presetLineDash; }
            set { presetLineDash = value; }
        }

        /// <summary>
        /// Gets or sets whether specifies that the lines for this left border shall join using the round connection.
        /// </summary>
        public bool RoundLineJoin
        {
            get { return roundLineJoin; }
            set { roundLineJoin = value; }
        }

        /// <summary>
        /// Gets or sets a solid fill in the left border line style.
        /// </summary>
        public SolidFill SolidFill
        {
            get { return solidFill; }
            set { solidFill = value; }
        }

        /// <summary>
        /// Gets or sets a tail end in the left border line style.
        /// </summary>
        public TailEnd TailEnd
        {
            get { return tailEnd; }
            set { tailEnd = value; }
        }
    }
}
