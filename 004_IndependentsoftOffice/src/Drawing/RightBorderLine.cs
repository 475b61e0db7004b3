using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents the ECMA-376 a:lnR element which contains the line settings that shall be applied to the right border of a text body. If this element is omitted then there shall be no right border line on the current text body.
    /// </summary>
    public class RightBorderLine
    {
        /// <summary>
        /// Each join flag is independent, so round, bevel and miter can all be set at once and each
        /// is written as its own element.
        /// </summary>
        private bool bevelLineJoin;
        private IList<DashStop> dashStops = new List<DashStop>();
        private ExtensionList extensionList;
        private GradientFill gradientFill;
        private HeadEnd headEnd;
        /// <summary>
        /// -1 means no limit was given; ToString writes a lim attribute only when the value is 0 or
        /// above.
        /// </summary>
        private int miterJoinLimit = -1;
        /// <summary>
        /// Records that a miter element appeared even without a lim attribute, so that a bare
        /// &lt;a:miter/&gt; is written back.
        /// </summary>
        private bool miterPresent;
        private NoFill noFill;
        private PatternFill patternFill;
        /// <summary>
        /// The None values of these enums mean the attribute or element was absent, and ToString
        /// leaves it out.
        /// </summary>
        private PresetLineDash presetLineDash = PresetLineDash.None;
        private bool roundLineJoin;
        private SolidFill solidFill;
        private TailEnd tailEnd;
        private PenAlignmentType strokeAlignment = PenAlignmentType.None;
        private LineCap cap = LineCap.None;
        private CompoundLineType compoundLineType = CompoundLineType.None;
        /// <summary>
        /// Null means no w attribute; when present it is written back as English Metric Units.
        /// </summary>
        private Unit lineWidth;

        /// <summary>
        /// Initializes a new instance of RightBorderLine class.
        /// </summary>
        public RightBorderLine()
        {
        }

        /// <summary>
        /// Expects the reader to be positioned on the lnR start element, because the line
        /// attributes are read from it before the loop moves on.
        /// </summary>
        internal RightBorderLine(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string lnRElementName = "lnR";
            string ns = "http://schemas.openxmlformats.org/drawingml/2006/main";

            string algn = reader.XmlReader.GetAttribute("algn");
            string cap = reader.XmlReader.GetAttribute("cap");
            string cmpd = reader.XmlReader.GetAttribute("cmpd");
            string w = reader.XmlReader.GetAttribute("w");

            // Empty attributes are ignored, like missing ones, so the field keeps its None or null
            // default.
            if (algn != null && algn.Length > 0)
            {
                strokeAlignment = DrawingEnumUtil.ParsePenAlignmentType(algn);
            }

            if (cap != null && cap.Length > 0)
            {
                this.cap = DrawingEnumUtil.ParseLineCap(cap);
            }

            if (cmpd != null && cmpd.Length > 0)
            {
                compoundLineType = DrawingEnumUtil.ParseCompoundLineType(cmpd);
            }

            if (w != null && w.Length > 0)
            {
                lineWidth = new Unit(w);
            }

            while (true)
            {
                if (reader.XmlReader.LocalName == "bevel" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    bevelLineJoin = true;
                }
                else if (reader.XmlReader.LocalName == "custDash" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // This inner loop consumes the whole custDash element, adding one DashStop for
                    // each ds child in order, and leaves the reader on the custDash end tag.
                    while (true)
                    {
                        if (reader.XmlReader.LocalName == "ds" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                        {
                            DashStop dashStop = new DashStop(reader);
                            dashStops.Add(dashStop);
                        }

                        // An empty <a:custDash/> also ends this loop at once and adds no dash
                        // stops.
                        if (reader.XmlReader.LocalName == "custDash" && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.LocalName == "gradFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    gradientFill = new GradientFill(reader);
                }
                else if (reader.XmlReader.LocalName == "headEnd" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    headEnd = new HeadEnd(reader);
                }
                else if (reader.XmlReader.LocalName == "miter" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // The flag is set before the limit is read, so a miter with a missing or empty
                    // lim still counts as present.
                    miterPresent = true;
                    string lim = reader.XmlReader.GetAttribute("lim");

                    if (lim != null && lim.Length > 0)
                    {
                        // int.Parse throws on a non-integer lim, which aborts the parse of the
                        // whole border line.
                        miterJoinLimit = int.Parse(lim);
                    }
                }
                else if (reader.XmlReader.LocalName == "noFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // NoFill takes no reader because the element carries no data to read.
                    noFill = new NoFill();
                }
                else if (reader.XmlReader.LocalName == "pattFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    patternFill = new PatternFill(reader);
                }
                else if (reader.XmlReader.LocalName == "prstDash" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        presetLineDash = DrawingEnumUtil.ParsePresetLineDash(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "round" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    roundLineJoin = true;
                }
                else if (reader.XmlReader.LocalName == "solidFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    solidFill = new SolidFill(reader);
                }
                else if (reader.XmlReader.LocalName == "tailEnd" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    tailEnd = new TailEnd(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                // This check also runs on nodes matched above; it ends the loop on the lnR end tag
                // or on an empty lnR element.
                if (reader.XmlReader.LocalName == lnRElementName && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // A document that ends before the lnR end tag would keep this loop running.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new RightBorderLine object that is a copy of the current instance.
        /// </summary>
        public RightBorderLine Clone()
        {
            // Each reference member is cloned only when it is set, so null members stay null in
            // the copy and no object is shared with the original.
            RightBorderLine rightBorderLine = new RightBorderLine();

            rightBorderLine.strokeAlignment = strokeAlignment;
            rightBorderLine.cap = cap;
            rightBorderLine.compoundLineType = compoundLineType;

            if (lineWidth != null)
            {
                rightBorderLine.lineWidth = lineWidth.Clone();
            }

            rightBorderLine.bevelLineJoin = bevelLineJoin;

            // Dash stops are copied one by one into the new list, so the copy's list can be
            // changed without affecting the original.
            foreach (DashStop dashStopTemp in dashStops)
            {
                rightBorderLine.dashStops.Add(dashStopTemp.Clone());
            }

            if (gradientFill != null)
            {
                rightBorderLine.gradientFill = gradientFill.Clone();
            }

            if (headEnd != null)
            {
                rightBorderLine.headEnd = headEnd.Clone();
            }

            rightBorderLine.miterJoinLimit = miterJoinLimit;
            // Copied together with the limit so that the copy writes the same miter form, either
            // with lim or bare.
            rightBorderLine.miterPresent = miterPresent;

            if (noFill != null)
            {
                rightBorderLine.noFill = noFill.Clone();
            }

            if (patternFill != null)
            {
                rightBorderLine.patternFill = patternFill.Clone();
            }

            rightBorderLine.presetLineDash = presetLineDash;
            rightBorderLine.roundLineJoin = roundLineJoin;

            if (solidFill != null)
            {
                rightBorderLine.solidFill = solidFill.Clone();
            }

            if (tailEnd != null)
            {
                rightBorderLine.tailEnd = tailEnd.Clone();
            }

            if (extensionList != null)
            {
                rightBorderLine.extensionList = extensionList.Clone();
            }

            return rightBorderLine;
        }

        /// <summary>
        /// A string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            // Attributes are written in the order w, cap, cmpd, algn, which is not the order they
            // are read in.
            string attributes = "";

            if (lineWidth != null)
            {
                attributes += " w=\"" + lineWidth.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (cap != LineCap.None)
            {
                attributes += " cap=\"" + DrawingEnumUtil.ParseLineCap(cap) + "\"";
            }

            if (compoundLineType != CompoundLineType.None)
            {
                attributes += " cmpd=\"" + DrawingEnumUtil.ParseCompoundLineType(compoundLineType) + "\"";
            }

            if (strokeAlignment != PenAlignmentType.None)
            {
                attributes += " algn=\"" + DrawingEnumUtil.ParsePenAlignmentType(strokeAlignment) + "\"";
            }

            string xml = "<a:lnR" + attributes + ">";

            // Every fill that is set is written. Setting more than one fill gives several fill
            // elements, because this class does not keep them mutually exclusive.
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

            // Child elements follow a fixed order: fill, then dash, then joins, then head and tail
            // ends, then extensions. Changing this order changes the XML produced.
            if (presetLineDash != PresetLineDash.None)
            {
                xml += "<a:prstDash val=\"" + DrawingEnumUtil.ParsePresetLineDash(presetLineDash) + "\"/>";
            }

            // An empty list writes no custDash element at all, so an empty custDash that was read
            // in is not written back.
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
                xml += "<a:round/>";
            }
            if (bevelLineJoin)
            {
                xml += "<a:bevel/>";
            }

            // A limit set through MiterJoinLimit is written even if no miter element was read; a
            // limit of 0 is written because only -1 and below count as unset.
            if (miterJoinLimit > -1)
            {
                xml += "<a:miter lim=\"" + miterJoinLimit.ToString() + "\"/>";
            }
            else if (miterPresent)
            {
                xml += "<a:miter/>";
            }

            if (headEnd != null)
            {
                xml += headEnd.ToString();
            }
            if (tailEnd != null)
            {
                xml += tailEnd.ToString();
            }
            if (extensionList != null)
            {
                xml += extensionList.ToXml("a:extLst");
            }

            xml += "</a:lnR>";

            return xml;
        }

        /// <summary>
        /// Specifies the extension list which allows for additional data elements to become associated with this existing DrawingML element at the cost of file size if these extensions are used.
        /// </summary>
        public ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        /// <summary>
        /// Specifies the stroke alignment to use when rendering the outline of this shape.
        /// </summary>
        public PenAlignmentType StrokeAlignment
        {
            get { return strokeAlignment; }
            set { strokeAlignment = value; }
        }

        /// <summary>
        /// Specifies how the endpoints of a stroked line are to be treated when there is additional width applied to it.
        /// </summary>
        public LineCap Cap
        {
            get { return cap; }
            set { cap = value; }
        }

        /// <summary>
        /// Specifies the type of compound line to use when rendering the outline of this shape.
        /// </summary>
        public CompoundLineType CompoundLineType
        {
            get { return compoundLineType; }
            set { compoundLineType = value; }
        }

        /// <summary>
        /// Specifies the width to use when rendering the current outline.
        /// </summary>
        public Unit LineWidth
        {
            get { return lineWidth; }
            set { lineWidth = value; }
        }

        /// <summary>
        /// Specifies how this line shall be cut off using a beveled edge which will connect the two outer corners of the line.
        /// </summary>
        public bool BevelLineJoin
        {
            get { return bevelLineJoin; }
            set { bevelLineJoin = value; }
        }

        /// <summary>
        /// Specifies the series of dashes and transitional stops which shall be used to create a set of dashes used to render a line for a stroke.
        /// </summary>
        public IList<DashStop> DashStops
        {
            // There is no setter; callers add to or clear this list in place.
            get { return dashStops; }
        }

        /// <summary>
        /// Specifies the gradient fill choice that applies to the current border line.
        /// </summary>
        public GradientFill GradientFill
        {
            get { return gradientFill; }
            set { gradientFill = value; }
        }

        /// <summary>
        /// Specifies the head line endings for this properties element which are to be applied to either end of the line.
        /// </summary>
        public HeadEnd HeadEnd
        {
            get { return headEnd; }
            set { headEnd = value; }
        }

        /// <summary>
        /// Specifies how this line will be cut off at a point defined by the limit value and the line width using a miter edge.
        /// </summary>
        public int MiterJoinLimit
        {
            // Any value below 0 makes ToString treat the miter as having no limit.
            get { return miterJoinLimit; }
            set { miterJoinLimit = value; }
        }

        /// <summary>
        /// Specifies that no fill is to be applied to the current border line.
        /// </summary>
        public NoFill NoFill
        {
            get { return noFill; }
            set { noFill = value; }
        }

        /// <summary>
        /// Specifies the pattern fill choice that applies to the current border line.
        /// </summary>
        public PatternFill PatternFill
        {
            get { return patternFill; }
            set { patternFill = value; }
        }

        /// <summary>
        /// Specifies the preset line dash or dashing for the outline of this shape.
        /// </summary>
        public PresetLineDash PresetLineDash
        {
            get { return presetLineDash; }
            set { presetLineDash = value; }
        }

        /// <summary>
        /// Specifies how this line shall be cut off using a rounded edge, where in the curve defined by the two outer corners of the line and a point situated one line width away from each of the outer corners of the line, as given above.
        /// </summary>
        public bool RoundLineJoin
        {
            get { return roundLineJoin; }
            set { roundLineJoin = value; }
        }

        /// <summary>
        /// Specifies the solid color to apply to the current border line.
        /// </summary>
        public SolidFill SolidFill
        {
            get { return solidFill; }
            set { solidFill = value; }
        }

        /// <summary>
        /// Specifies the tail line endings for this properties element which are to be applied to either end of the line.
        /// </summary>
        public TailEnd TailEnd
        {
            get { return tailEnd; }
            set { tailEnd = value; }
        }
    }
}
