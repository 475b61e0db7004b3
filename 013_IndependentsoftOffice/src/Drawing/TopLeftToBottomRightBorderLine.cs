/*
 * Models a DrawingML line element (a:ln) used as a top-left to bottom-right cell border. It reads
 * the element from an OpenXmlReader and writes it back as XML text. The internal constructor reads
 * the alignment, cap, compound type and width attributes, then walks the child elements up to the
 * matching ln end tag and stores each one it recognises in a field. Defaults mark absent values:
 * None enums, a miter limit of -1, null objects and an empty dash list, and ToString leaves out
 * anything still at its default. Clone copies every field and clones each nested object, so the
 * copy shares no nested instances with the source.
 */
using System.Collections.Generic;
using static Independentsoft.Office.Util;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies a border format that is applied to a top left to bottom right cell border.
    /// </summary>
    public class TopLeftToBottomRightBorderLine
    {
        /// <summary>
        /// Created once per instance and never replaced. Parse appends to it, so dash stops keep
        /// their document order.
        /// </summary>
        private IList<DashStop> dashStops = new List<DashStop>();
        private bool bevelLineJoin;
        private string extensionListXml;
        private GradientFill gradientFill;
        private HeadEnd headEnd;
        /// <summary>
        /// -1 means no miter element was read or set; ToString writes a miter only when the value
        /// is above -1.
        /// </summary>
        private int miterJoinLimit = -1;
        private NoFill noFill;
        private PatternFill patternFill;
        /// <summary>
        /// None marks the preset dash as absent, and ToString then writes no prstDash element.
        /// </summary>
        private PresetLineDash presetLineDash = PresetLineDash.None;
        private bool roundLineJoin;
        private SolidFill solidFill;
        private TailEnd tailEnd;
        /// <summary>
        /// Holds the value of the algn attribute, exposed as StrokeAlignment; None means no algn
        /// attribute is written.
        /// </summary>
        private PenAlignmentType ln = PenAlignmentType.None;
        private LineCap cap = LineCap.None;
        private CompoundLineType cmpd = Independentsoft.Office.Drawing.CompoundLineType.None;
        /// <summary>
        /// Null means no width; ToString writes the w attribute only when this is set.
        /// </summary>
        private Unit w;

        /// <summary>
        /// Initializes a new instance of the TopLeftToBottomRightBorderLine class.
        /// </summary>
        public TopLeftToBottomRightBorderLine()
        { 
        }

        /// <summary>
        /// Expects the reader positioned on the ln start tag, because Parse reads that element's
        /// attributes before walking its children.
        /// </summary>
        internal TopLeftToBottomRightBorderLine(OpenXmlReader reader)
        {
            Parse(reader);
        }
        private void Parse(OpenXmlReader reader)
        {
            // GetAttribute gives null for a missing attribute; both null and an empty value leave
            // the field at its default.
            string algn = reader.GetAttribute("algn");
            string cap = reader.GetAttribute("cap");
            string cmpd = reader.GetAttribute("cmpd");
            string w = reader.GetAttribute("w");

            if (algn != null && algn.Length > 0)
            {
                ln = GetPenAlignmentType(algn);
            }

            if (cap != null && cap.Length > 0)
            {
                this.cap = GetLineCap(cap);
            }

            if (cmpd != null && cmpd.Length > 0)
            {
                this.cmpd = GetCompoundLineType(cmpd);
            }

            if (w != null && w.Length > 0)
            {
                this.w = new Unit(w);
            }

            // Stops on an ln end tag or an empty ln element. For an empty ln the loop never runs.
            // For an ln holding only a round element, the loop reads past the ln start tag, sets
            // roundLineJoin on the round element, reads once more onto the ln end tag and exits.
            while (!(reader.LocalName == "ln" && reader.NamespaceURI == drawingmlNs && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement == true)))
            {
                if (reader.LocalName == "bevel" && reader.NamespaceURI == drawingmlNs)
                {
                    if (reader.IsStartElement())
                    {
                        bevelLineJoin = true;

                        // After a handled child, the reader moves one node and the loop restarts
                        // with continue, skipping the later checks and the trailing Read.
                        reader.Read();
                        continue;
                    }
                }

                if (reader.LocalName == "custDash" && reader.NamespaceURI == drawingmlNs)
                {
                    if (reader.IsStartElement())
                    {
                        // Walks the custDash children one node at a time until its end tag; an
                        // empty custDash ends at once with no stops added.
                        while (!(reader.LocalName == "custDash" && reader.NamespaceURI == drawingmlNs && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement == true)))
                        {
                            if (reader.LocalName == "ds" && reader.NamespaceURI == drawingmlNs)
                            {
                                if (reader.IsStartElement())
                                {
                                    // The DashStop constructor receives the reader on the ds start
                                    // tag; the Read below then moves on from wherever that
                                    // constructor leaves it.
                                    DashStop dashStop = new DashStop(reader);
                                    dashStops.Add(dashStop);
                                }
                            }
                            reader.Read();
                        }
                        // Moves past the custDash end tag, so the outer loop resumes on the next
                        // sibling.
                        reader.Read();
                        continue;
                    }
                }

                if (reader.LocalName == "gradFill" && reader.NamespaceURI == drawingmlNs)
                {
                    if (reader.IsStartElement())
                    {
                        // The fill, head end and tail end constructors each take the reader on
                        // their start tag, and the following Read continues from where they stop.
                        gradientFill = new GradientFill(reader);

                        reader.Read();
                        continue;
                    }
                }

                if (reader.LocalName == "headEnd" && reader.NamespaceURI == drawingmlNs)
                {
                    if (reader.IsStartElement())
                    {
                        headEnd = new HeadEnd(reader);

                        reader.Read();
                        continue;
                    }
                }

                if (reader.LocalName == "miter" && reader.NamespaceURI == drawingmlNs)
                {
                    if (reader.IsStartElement())
                    {
                        string lim = reader.GetAttribute("lim");

                        if (lim != null && lim.Length > 0)
                        {
                            // int.Parse throws a FormatException on non-integer text, which ends
                            // the whole parse.
                            miterJoinLimit = int.Parse(lim);
                        }

                        reader.Read();
                        continue;
                    }
                }

                if (reader.LocalName == "noFill" && reader.NamespaceURI == drawingmlNs)
                {
                    if (reader.IsStartElement())
                    {
                        // noFill carries no data, so only its presence is recorded as a new NoFill
                        // object.
                        noFill = new NoFill();

                        reader.Read();
                        continue;
                    }
                }

                if (reader.LocalName == "pattFill" && reader.NamespaceURI == drawingmlNs)
                {
                    if (reader.IsStartElement())
                    {
                        patternFill = new PatternFill(reader);

                        reader.Read();
                        continue;
                    }
                }

                if (reader.LocalName == "prstDash" && reader.NamespaceURI == drawingmlNs)
                {
                    if (reader.IsStartElement())
                    {
                        // An absent or empty val leaves presetLineDash at None, so nothing is
                        // written back for it.
                        string val = reader.GetAttribute("val");

                        if (val != null && val.Length > 0)
                        {
                            presetLineDash = GetPresetLineDash(val);
                        }

                        reader.Read();
                        continue;
                    }
                }

                if (reader.LocalName == "round" && reader.NamespaceURI == drawingmlNs)
                {
                    if (reader.IsStartElement())
                    {
                        roundLineJoin = true;

                        reader.Read();
                        continue;
                    }
                }

                if (reader.LocalName == "solidFill" && reader.NamespaceURI == drawingmlNs)
                {
                    if (reader.IsStartElement())
                    {
                        solidFill = new SolidFill(reader);

                        reader.Read();
                        continue;
                    }
                }

                if (reader.LocalName == "tailEnd" && reader.NamespaceURI == drawingmlNs)
                {
                    if (reader.IsStartElement())
                    {
                        tailEnd = new TailEnd(reader);

                        reader.Read();
                        continue;
                    }
                }

                if (reader.LocalName == "extLst" && reader.NamespaceURI == drawingmlNs)
                {
                    if (reader.IsStartElement())
                    {
                        // On an empty extLst, Skip moves past it and ExtensionListXml stays null,
                        // so ToString writes no extLst element.
                        if (reader.IsEmptyElement)
                        {
                            reader.Skip();
                            continue;
                        }

                        // ReadInnerXml returns the children's markup as a string and already moves
                        // the reader past the extLst end tag. For that reason, the loop continues
                        // without a further Read.
                        extensionListXml = reader.ReadInnerXml();

                        continue;
                    }
                }

                // Any other node is stepped over one node at a time. This covers whitespace, an
                // unrecognised element, and the end tag of a handled child.
                reader.Read();
            }
        }

        /// <summary>
        /// Creates a deep copy of the current object.
        /// </summary>
        /// <returns>A new object that is a deep copy of the current object.</returns>
        public TopLeftToBottomRightBorderLine Clone()
        {
            // Built with the public constructor, so the copy starts with its own empty dash list
            // for the cloned stops.
            TopLeftToBottomRightBorderLine topLeftToBottomRightBorderLine = new TopLeftToBottomRightBorderLine();

            topLeftToBottomRightBorderLine.ln = ln;
            topLeftToBottomRightBorderLine.cap = cap;
            topLeftToBottomRightBorderLine.cmpd = cmpd;

            // A null width stays null in the copy rather than being cloned.
            if (w != null)
            {
                topLeftToBottomRightBorderLine.w = w.Clone();
            }

            topLeftToBottomRightBorderLine.bevelLineJoin = bevelLineJoin;

            // Each stop is cloned, so changing a stop in one object does not change the other.
            foreach (DashStop item in dashStops)
            {
                topLeftToBottomRightBorderLine.dashStops.Add(item.Clone());
            }

            if (gradientFill != null)
            {
                topLeftToBottomRightBorderLine.gradientFill = gradientFill.Clone();
            }

            if (headEnd != null)
            {
                topLeftToBottomRightBorderLine.headEnd = headEnd.Clone();
            }

            topLeftToBottomRightBorderLine.miterJoinLimit = miterJoinLimit;

            if (noFill != null)
            {
                topLeftToBottomRightBorderLine.noFill = noFill.Clone();
            }

            // The PatternFill property returns the patternFill field, so this test checks the same
            // value that is cloned.
            if (PatternFill != null)
            {
                topLeftToBottomRightBorderLine.patternFill = patternFill.Clone();
            }

            topLeftToBottomRightBorderLine.presetLineDash = presetLineDash;
            topLeftToBottomRightBorderLine.roundLineJoin = roundLineJoin;

            if (solidFill != null)
            {
                topLeftToBottomRightBorderLine.solidFill = solidFill.Clone();
            }

            if (tailEnd != null)
            {
                topLeftToBottomRightBorderLine.tailEnd = tailEnd.Clone();
            }

            // Strings are immutable, so the copy can share the extension markup.
            topLeftToBottomRightBorderLine.extensionListXml = extensionListXml;

            return topLeftToBottomRightBorderLine;
        }

        /// <summary>
        /// Gets the stroke alignment.
        /// </summary>
        public PenAlignmentType StrokeAlignment
        {
            get { return ln; }
            // Setting None removes the algn attribute from the output of ToString.
            set { ln = value; }
        }

        /// <summary>
        /// Gets the line cap.
        /// </summary>
        public LineCap Cap
        {
            get { return cap; }
            set { cap = value; }
        }

        /// <summary>
        /// Gets the compound line type.
        /// </summary>
        public CompoundLineType CompoundLineType
        {
            get { return cmpd; }
            set { cmpd = value; }
        }

        /// <summary>
        /// Gets the line width.
        /// </summary>
        public Unit LineWidth
        {
            get { return w; }
            set { w = value; }
        }

        /// <summary>
        /// Gets the bevel line join.
        /// </summary>
        public bool BevelLineJoin
        {
            get { return bevelLineJoin; }
            set { bevelLineJoin = value; }
        }

        /// <summary>
        /// Gets the dash stops.
        /// </summary>
        public IList<DashStop> DashStops
        {
            // There is no setter. Callers add or remove stops through the returned list, which is
            // this instance's own list.
            get { return dashStops; }
        }

        /// <summary>
        /// Gets the gradient fill.
        /// </summary>
        public GradientFill GradientFill
        {
            get { return gradientFill; }
            set { gradientFill = value; }
        }

        /// <summary>
        /// Gets the head end.
        /// </summary>
        public HeadEnd HeadEnd
        {
            get { return headEnd; }
            set { headEnd = value; }
        }

        /// <summary>
        /// Gets the miter join limit.
        /// </summary>
        public int MiterJoinLimit
        {
            // Set -1 to drop the miter element from the output; any value of 0 or above is written
            // as lim.
            get { return miterJoinLimit; }
            set { miterJoinLimit = value; }
        }

        /// <summary>
        /// Gets the no fill state.
        /// </summary>
        public NoFill NoFill
        {
            get { return noFill; }
            set { noFill = value; }
        }

        /// <summary>
        /// Gets the pattern fill.
        /// </summary>
        public PatternFill PatternFill
        {
            get { return patternFill; }
            set { patternFill = value; }
        }

        /// <summary>
        /// Gets the preset line dash.
        /// </summary>
        public PresetLineDash PresetLineDash
        {
            get { return presetLineDash; }
            set { presetLineDash = value; }
        }

        /// <summary>
        /// Gets the round line join.
        /// </summary>
        public bool RoundLineJoin
        {
            get { return roundLineJoin; }
            set { roundLineJoin = value; }
        }

        /// <summary>
        /// Gets the solid fill.
        /// </summary>
        public SolidFill SolidFill
        {
            get { return solidFill; }
            set { solidFill = value; }
        }

        /// <summary>
        /// Gets the tail end.
        /// </summary>
        public TailEnd TailEnd
        {
            get { return tailEnd; }
            set { tailEnd = value; }
        }

        /// <summary>
        /// Gets the extension list xml.
        /// </summary>
        public string ExtensionListXml
        {
            get { return extensionListXml; }
            set { extensionListXml = value; }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Attributes are added in the order w, cap, cmpd, algn, each only when it differs from
            // its default. With only cap set, the opening tag holds the cap attribute alone.
            string attributes = "";

            if (w != null)
            {
                // The width is converted with ToEnglishMetricUnit before being written, so the
                // output holds that converted value and not the unit as originally given.
                attributes += " w=\"" + w.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (cap != LineCap.None)
            {
                attributes += " cap=\"" + GetLineCapValue(cap) + "\"";
            }

            if (cmpd != CompoundLineType.None)
            {
                attributes += " cmpd=\"" + GetCompoundLineTypeValue(cmpd) + "\"";
            }

            if (ln != PenAlignmentType.None)
            {
                attributes += " algn=\"" + GetPenAlignmentTypeValue(ln) + "\"";
            }

            // The ln element is always written with separate open and close tags. With nothing
            // set, the result is an empty a:ln pair.
            string xml = "<a:ln" + attributes + ">";

            // Children are written in a fixed order: fills, dashes, joins, head end, tail end,
            // extensions. Parse accepts them in any order, so a parsed and rewritten element may
            // reorder its children.
            if (noFill != null)
            {
                xml += noFill.ToString();
            }

            // Every non-null fill is written, so an object holding both noFill and solidFill
            // produces both elements.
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

            // The preset dash and the custom dash are written independently, so both appear when
            // both are set.
            if (presetLineDash != PresetLineDash.None)
            {
                xml += "<a:prstDash val=\"" + GetPresetLineDashValue(presetLineDash) + "\" />";
            }

            // An empty list writes no custDash at all rather than an empty one.
            if (dashStops.Count > 0)
            {
                xml += "<a:custDash>";
                
                for (int i = 0; i < dashStops.Count; i++)
                {
                    xml += dashStops[i].ToString();
                }
                
                xml += "</a:custDash>";
            }

            // Round, bevel and miter are each written whenever set; nothing here keeps them
            // exclusive.
            if (roundLineJoin == true)
            {
                xml += "<a:round />";
            }

            if (bevelLineJoin == true)
            {
                xml += "<a:bevel />";
            }

            // A limit of 0 is written, because only -1 and lower count as absent.
            if (miterJoinLimit > -1)
            {
                xml += "<a:miter lim=\"" + miterJoinLimit.ToString() + "\" />";
            }

            if (headEnd != null)
            {
                xml += headEnd.ToString();
            }

            if (tailEnd != null)
            {
                xml += tailEnd.ToString();
            }

            // The stored inner markup is wrapped in a new extLst element exactly as kept, without
            // any check on its contents.
            if (extensionListXml != null)
            {
                xml += "<a:extLst>" + extensionListXml + "</a:extLst>";
            }

            // Closes the element opened with the attributes above; no namespace declaration is
            // written, so the a prefix must be declared by the enclosing XML.
            xml += "</a:ln>";

            return xml;
        }
    }
}
