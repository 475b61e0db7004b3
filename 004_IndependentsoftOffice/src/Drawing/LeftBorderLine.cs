/*
 * Reads, copies and writes the left-border line element (lnL): its width, cap, compound type and
 * alignment attributes, plus its fill, dash, join, arrow-end and extension children. The internal
 * constructor runs Parse with the reader on the lnL start tag. Parse reads the attributes first,
 * then walks nodes until the matching end tag or an empty lnL, handing each recognised child to
 * that child type's reader constructor. Unset state is marked by null references, None enum
 * values, false flags and a -1 miter limit, and ToString turns only set state into markup. Clone
 * calls Clone on each child object instead of sharing the references.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents border of a cell on the left side of a cell. This element, 
    /// when present, defines a set of border formatting properties that shall be applied to all cells in a 
    /// table
    /// </summary>
    public class LeftBorderLine
    {
        /// <summary>
        /// Set when a bevel child is read; ToString then writes an empty bevel element. This flag
        /// and the round flag are independent, so both joins are written if both are true.
        /// </summary>
        private bool bevelLineJoin;
        private ExtensionList extensionList;
        /// <summary>
        /// The four fill fields are kept separately. Assigning one does not clear the others, and
        /// ToString writes every non-null fill in the order no fill, solid, gradient, pattern.
        /// </summary>
        private GradientFill gradientFill;
        private HeadEnd headEnd;
        /// <summary>
        /// True when a miter child was read, even one without lim. It lets ToString write a bare
        /// miter element when no limit is known. Only Parse sets it, and no property exposes it.
        /// </summary>
        private bool miterPresent;
        private NoFill noFill;
        private PatternFill patternFill;
        private bool roundLineJoin;
        private SolidFill solidFill;
        private TailEnd tailEnd;

        /// <summary>
        /// Created with the instance, so DashStops never returns null. Parse appends to it, and a
        /// non-empty list makes ToString emit custDash.
        /// </summary>
        private IList<DashStop> dashStops = new List<DashStop>();

        /// <summary>
        /// -1 means no lim attribute was read or set. Any value above -1, zero included, is written
        /// as lim by ToString.
        /// </summary>
        private int miterJoinLimit = -1;

        /// <summary>
        /// Null means no w attribute. ToString converts it through ToEnglishMetricUnit when
        /// writing.
        /// </summary>
        private Unit lineWidth;

        /// <summary>
        /// None on each of these enums stands for "not specified": ToString skips the matching
        /// attribute or prstDash element while the value is None.
        /// </summary>
        private PresetLineDash presetLineDash = PresetLineDash.None;
        private PenAlignmentType strokeAlignment = PenAlignmentType.None;
        private LineCap cap = LineCap.None;
        private CompoundLineType compoundLineType = CompoundLineType.None;

        /// <summary>
        /// Creates a new LeftBorderLine instance
        /// </summary>
        public LeftBorderLine()
        { 
        }

        /// <summary>
        /// Only parsing code builds an instance from a reader. The reader must sit on the lnL start
        /// tag, because Parse reads the attributes from the current node.
        /// </summary>
        internal LeftBorderLine(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // Name and namespace that end the walk: only the lnL end tag, or an empty lnL, in the
            // drawing namespace stops the loop.
            string localName = "lnL";
            string namespaceUri = Namespace.DrawingNamespace;

            // GetAttribute reads from the current node, so these calls must run before the first
            // Read moves into the children. A missing or empty attribute leaves the field at its
            // default.
            string attrAlgn = reader.XmlReader.GetAttribute("algn");
            string attrCap = reader.XmlReader.GetAttribute("cap");
            string attrCmpd = reader.XmlReader.GetAttribute("cmpd");
            string attrW = reader.XmlReader.GetAttribute("w");

            if ((attrAlgn != null) && (attrAlgn.Length > 0))
            {
                strokeAlignment = DrawingEnumUtil.ParsePenAlignmentType(attrAlgn);
            }

            if ((attrCap != null) && (attrCap.Length > 0))
            {
                cap = DrawingEnumUtil.ParseLineCap(attrCap);
            }

            if ((attrCmpd != null) && (attrCmpd.Length > 0))
            {
                compoundLineType = DrawingEnumUtil.ParseCompoundLineType(attrCmpd);
            }

            if ((attrW != null) && (attrW.Length > 0))
            {
                // The raw attribute text is handed to Unit unchanged.
                lineWidth = new Unit(attrW);
            }

            // Each pass checks the current node for a known child start tag, then tests for the
            // lnL end, then advances one node. For an empty lnL no child matches and the end test
            // passes on the first pass, so Read is never reached.
            while (true)
            {
                if (reader.XmlReader.LocalName == "bevel" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && reader.XmlReader.IsStartElement())
                {
                    bevelLineJoin = true;
                }
                else if (reader.XmlReader.LocalName == "custDash" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && reader.XmlReader.IsStartElement())
                {
                    // Each ds start tag becomes a DashStop, appended in document order, and the
                    // walk stops on the custDash end tag or an empty custDash. Control then falls
                    // to the outer end test, which does not match custDash, so the outer loop
                    // reads past it.
                    while (true)
                    {
                        if (reader.XmlReader.LocalName == "ds" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && reader.XmlReader.IsStartElement())
                        {
                            DashStop item = new DashStop(reader);
                            dashStops.Add(item);
                        }

                        if (reader.XmlReader.LocalName == "custDash" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.LocalName == "gradFill" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && reader.XmlReader.IsStartElement())
                {
                    gradientFill = new GradientFill(reader);
                }
                else if (reader.XmlReader.LocalName == "headEnd" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && reader.XmlReader.IsStartElement())
                {
                    headEnd = new HeadEnd(reader);
                }
                else if (reader.XmlReader.LocalName == "miter" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && reader.XmlReader.IsStartElement())
                {
                    // A bare miter element still counts as a miter join, because lim is optional.
                    miterPresent = true;

                    string attrLim = reader.XmlReader.GetAttribute("lim");

                    if ((attrLim != null) && (attrLim.Length > 0))
                    {
                        // int.Parse throws on non-integer or out-of-range text, which aborts the
                        // whole lnL parse. Example: lim="800000" stores 800000, which ToString
                        // later writes back as lim="800000".
                        miterJoinLimit = int.Parse(attrLim);
                    }
                }
                else if (reader.XmlReader.LocalName == "noFill" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && reader.XmlReader.IsStartElement())
                {
                    // Kept only as a marker and built without the reader. The outer walk steps
                    // over the noFill element itself.
                    noFill = new NoFill();
                }
                else if (reader.XmlReader.LocalName == "pattFill" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && reader.XmlReader.IsStartElement())
                {
                    patternFill = new PatternFill(reader);
                }
                else if (reader.XmlReader.LocalName == "prstDash" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && reader.XmlReader.IsStartElement())
                {
                    // A missing or empty val leaves presetLineDash at None, so no prstDash is
                    // written back.
                    string attrVal = reader.XmlReader.GetAttribute("val");

                    if ((attrVal != null) && (attrVal.Length > 0))
                    {
                        presetLineDash = DrawingEnumUtil.ParsePresetLineDash(attrVal);
                    }
                }
                else if (reader.XmlReader.LocalName == "round" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && reader.XmlReader.IsStartElement())
                {
                    roundLineJoin = true;
                }
                else if (reader.XmlReader.LocalName == "solidFill" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && reader.XmlReader.IsStartElement())
                {
                    solidFill = new SolidFill(reader);
                }
                else if (reader.XmlReader.LocalName == "tailEnd" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && reader.XmlReader.IsStartElement())
                {
                    tailEnd = new TailEnd(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.DrawingNamespace && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                // This test runs after the child dispatch. That way a self-closing lnL ends the
                // loop, and the end tag reached after the last child stops it before another Read.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == namespaceUri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of this LeftBorderLine
        /// </summary>
        /// <returns>A copy of this LeftBorderLine</returns>
        public LeftBorderLine Clone()
        {
            // The parameterless constructor gives the copy its own empty dash-stop list, which is
            // filled below with cloned stops.
            LeftBorderLine clone = new LeftBorderLine();

            // Enum, boolean and integer fields are copied directly. Reference children are cloned
            // only when non-null, so unset parts stay null in the copy.
            clone.strokeAlignment = strokeAlignment;
            clone.cap = cap;
            clone.compoundLineType = compoundLineType;

            if (lineWidth != null)
            {
                clone.lineWidth = lineWidth.Clone();
            }

            clone.bevelLineJoin = bevelLineJoin;

            foreach (DashStop dashStop in dashStops)
            {
                clone.dashStops.Add(dashStop.Clone());
            }

            if (gradientFill != null)
            {
                clone.gradientFill = gradientFill.Clone();
            }

            if (headEnd != null)
            {
                clone.headEnd = headEnd.Clone();
            }

            clone.miterJoinLimit = miterJoinLimit;
            clone.miterPresent = miterPresent;

            if (noFill != null)
            {
                clone.noFill = noFill.Clone();
            }

            if (patternFill != null)
            {
                clone.patternFill = patternFill.Clone();
            }

            clone.presetLineDash = presetLineDash;
            clone.roundLineJoin = roundLineJoin;

            if (solidFill != null)
            {
                clone.solidFill = solidFill.Clone();
            }

            if (tailEnd != null)
            {
                clone.tailEnd = tailEnd.Clone();
            }

            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Builds the lnL markup by string concatenation. Attributes go in the order w, cap, cmpd,
        /// algn. Children go in a fixed order (fills, prstDash, custDash, round, bevel, miter,
        /// headEnd, tailEnd, extLst), whatever order they were parsed in. Attribute text comes from
        /// the DrawingEnumUtil overloads that take the enum.
        /// </summary>
        public override string ToString()
        {
            string algn = "";
            // This local shadows the cap field, which is why the field is reached through this.cap
            // below.
            string cap = "";
            string cmpd = "";
            string w = "";

            if (lineWidth != null)
            {
                w = " w=\"" + lineWidth.ToEnglishMetricUnit() + "\"";
            }

            if (this.cap != LineCap.None)
            {
                cap = " cap=\"" + DrawingEnumUtil.ParseLineCap(this.cap) + "\"";
            }

            if (compoundLineType != CompoundLineType.None)
            {
                cmpd = " cmpd=\"" + DrawingEnumUtil.ParseCompoundLineType(compoundLineType) + "\"";
            }

            if (strokeAlignment != PenAlignmentType.None)
            {
                algn = " algn=\"" + DrawingEnumUtil.ParsePenAlignmentType(strokeAlignment) + "\"";
            }

            // The element gets a separate end tag even with no children. Example: only a width and
            // a cap set gives an lnL start tag with w and cap, followed directly by its end tag.
            string retval = "<a:lnL" + w + cap + cmpd + algn + ">";

            if (noFill != null)
            {
                retval += noFill.ToString();
            }

            if (solidFill != null)
            {
                retval += solidFill.ToString();
            }

            if (gradientFill != null)
            {
                retval += gradientFill.ToString();
            }

            if (patternFill != null)
            {
                retval += patternFill.ToString();
            }

            if (presetLineDash != PresetLineDash.None)
            {
                retval += "<a:prstDash val=\"" + DrawingEnumUtil.ParsePresetLineDash(presetLineDash) + "\"/>";
            }

            // Dash stops are written in list order inside one custDash wrapper, and no wrapper is
            // written for an empty list.
            if (dashStops.Count > 0)
            {
                retval += "<a:custDash>";

                for (int i = 0; i < dashStops.Count; i++)
                {
                    retval += dashStops[i].ToString();
                }

                retval += "</a:custDash>";
            }

            if (roundLineJoin == true)
            {
                retval += "<a:round/>";
            }

            if (bevelLineJoin == true)
            {
                retval += "<a:bevel/>";
            }

            // A limit takes precedence over the bare flag. Limit 800000 writes a miter element
            // with lim="800000"; limit -1 with miterPresent true writes an empty miter element;
            // otherwise no miter element is written.
            if (miterJoinLimit > -1)
            {
                retval += "<a:miter lim=\"" + miterJoinLimit + "\"/>";
            }
            else if (miterPresent == true)
            {
                retval += "<a:miter/>";
            }

            if (headEnd != null)
            {
                retval += headEnd.ToString();
            }

            if (tailEnd != null)
            {
                retval += tailEnd.ToString();
            }

            if (extensionList != null)
            {
                // The extension list writes itself under the tag name passed here.
                retval += extensionList.ToXml("a:extLst");
            }

            retval += "</a:lnL>";

            return retval;
        }

        /// <summary>
        /// Gets or sets extension list 
        /// </summary>
        public ExtensionList ExtensionList
        {
            get
            {
                return extensionList;
            }
            set
            {
                extensionList = value;
            }
        }

        /// <summary>
        /// Gets or sets pen alignment type
        /// </summary>
        public PenAlignmentType StrokeAlignment
        {
            get
            {
                return strokeAlignment;
            }
            set
            {
                strokeAlignment = value;
            }
        }

        /// <summary>
        /// Gets or sets line cap type
        /// </summary>
        public LineCap Cap
        {
            get
            {
                return cap;
            }
            set
            {
                cap = value;
            }
        }

        /// <summary>
        /// Gets or sets compound line type
        /// </summary>
        public CompoundLineType CompoundLineType
        {
            get
            {
                return compoundLineType;
            }
            set
            {
                compoundLineType = value;
            }
        }

        /// <summary>
        /// Gets or sets line width of the border
        /// </summary>
        public Unit LineWidth
        {
            // Assigning null removes the w attribute from the output.
            get
            {
                return lineWidth;
            }
            set
            {
                lineWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether dashes that are drawn around lines shall use a bevel line join (straight line)
        /// </summary>
        public bool BevelLineJoin
        {
            get
            {
                return bevelLineJoin;
            }
            set
            {
                bevelLineJoin = value;
            }
        }

        /// <summary>
        /// Gets dash stops collection
        /// </summary>
        public IList<DashStop> DashStops
        {
            // Returns the live list rather than a copy, so callers add or remove stops in place
            // and ToString sees the change.
            get
            {
                return dashStops;
            }
        }

        /// <summary>
        /// Gets or sets gradient fill
        /// </summary>
        public GradientFill GradientFill
        {
            get
            {
                return gradientFill;
            }
            set
            {
                gradientFill = value;
            }
        }

        /// <summary>
        /// Gets or sets head end type
        /// </summary>
        public HeadEnd HeadEnd
        {
            get
            {
                return headEnd;
            }
            set
            {
                headEnd = value;
            }
        }

        /// <summary>
        /// Gets or sets the miter join limit 
        /// </summary>
        public int MiterJoinLimit
        {
            get
            {
                return miterJoinLimit;
            }
            // Setting -1 drops lim from the output, but a parsed bare miter still writes an empty
            // miter element because miterPresent stays true.
            set
            {
                miterJoinLimit = value;
            }
        }

        /// <summary>
        /// Gets or sets no fill
        /// </summary>
        public NoFill NoFill
        {
            get
            {
                return noFill;
            }
            set
            {
                noFill = value;
            }
        }

        /// <summary>
        /// Gets or sets pattern fill
        /// </summary>
        public PatternFill PatternFill
        {
            get
            {
                return patternFill;
            }
            set
            {
                patternFill = value;
            }
        }

        /// <summary>
        /// Gets or sets preset line dash
        /// </summary>
        public PresetLineDash PresetLineDash
        {
            get
            {
                return presetLineDash;
            }
            set
            {
                presetLineDash = value;
            }
        }

        /// <summary>
        /// Gets or sets value indicating whether dashes that are drawn around lines shall use a round line join (rounded corner)
        /// </summary>
        public bool RoundLineJoin
        {
            get
            {
                return roundLineJoin;
            }
            set
            {
                roundLineJoin = value;
            }
        }

        /// <summary>
        /// Gets or sets solid fill
        /// </summary>
        public SolidFill SolidFill
        {
            get
            {
                return solidFill;
            }
            set
            {
                solidFill = value;
            }
        }

        /// <summary>
        /// Gets or sets tail end type
        /// </summary>
        public TailEnd TailEnd
        {
            get
            {
                return tailEnd;
            }
            set
            {
                tailEnd = value;
            }
        }

    }
}
