/*
 * Reads and writes the underline stroke element uLn of DrawingML text properties. Parse takes the
 * algn, cap, cmpd and w attributes from the current start element, then reads forward node by
 * node, filling fields from recognised child elements, until it reaches the uLn end tag or finds
 * uLn itself empty. ToString writes the fields back as an a:uLn element with its children in a
 * fixed order. It leaves out every field still at its unset marker: null, a None enum value, -1
 * for the miter limit or an empty dash list. Clone copies value fields and calls Clone on each
 * non-null child.
 */
using System.Xml;
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Text underline properties.
    /// </summary>
    public class UnderlineStroke
    {                
        /// <summary>
        /// Set only by the presence of a bevel child; ToString then writes an empty a:bevel
        /// element.
        /// </summary>
        private bool bevelLineJoin;
        /// <summary>
        /// Custom dash stops in document order; Parse appends one per ds child of custDash, and
        /// ToString writes a custDash wrapper only when the list has entries.
        /// </summary>
        private IList<DashStop> dashStops = new List<DashStop>();
        private ExtensionList extensionList;
        private GradientFill gradientFill;
        private HeadEnd headEnd;
        /// <summary>
        /// -1 means no lim value; any value above -1, including 0, is written as the lim attribute
        /// of a:miter.
        /// </summary>
        private int miterJoinLimit = -1;
        /// <summary>
        /// Records that a miter child was read, with or without lim, so ToString can still write a
        /// bare a:miter when miterJoinLimit is -1.
        /// </summary>
        private bool miterPresent;
        private NoFill noFill;
        private PatternFill patternFill;
        private PresetLineDash presetLineDash = PresetLineDash.None;
        private bool roundLineJoin;
        private SolidFill solidFill;
        private TailEnd tailEnd;
        /// <summary>
        /// None for this, the cap and the compound line type means the matching attribute is left
        /// out of ToString's output.
        /// </summary>
        private PenAlignmentType strokeAlignment = PenAlignmentType.None;
        private LineCap cap = LineCap.None;
        private CompoundLineType compoundLineType = CompoundLineType.None;
        /// <summary>
        /// Null leaves the w attribute out of the output.
        /// </summary>
        private Unit lineWidth;
        
        /// <summary>
        /// Constructor.
        /// </summary>
        public UnderlineStroke()
        {
        }

        /// <summary>
        /// Expects the reader on the uLn start element, since Parse reads the attributes of the
        /// current node before walking its content.
        /// </summary>
        internal UnderlineStroke(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {                   
            // Local name that ends the loop below, matched together with the DrawingML namespace.
            string end = "uLn";
            string drawingnamespaceUri = "http://schemas.openxmlformats.org/drawingml/2006/main";

            string strokeAlignmentString = reader.XmlReader.GetAttribute("algn");
            string capString = reader.XmlReader.GetAttribute("cap");
            string compoundLineTypeString = reader.XmlReader.GetAttribute("cmpd");
            string lineWidthString = reader.XmlReader.GetAttribute("w");

            // Each attribute is applied only when present and non-empty, so a missing or empty one
            // leaves the field at its None or null default.
            if (strokeAlignmentString != null && strokeAlignmentString.Length > 0)
            {
                strokeAlignment = DrawingEnumUtil.ParsePenAlignmentType(strokeAlignmentString);
            }

            if (capString != null && capString.Length > 0)
            {
                cap = DrawingEnumUtil.ParseLineCap(capString);
            }

            if (compoundLineTypeString != null && compoundLineTypeString.Length > 0)
            {
                compoundLineType = DrawingEnumUtil.ParseCompoundLineType(compoundLineTypeString);
            }

            if (lineWidthString != null && lineWidthString.Length > 0)
            {
                lineWidth = new Unit(lineWidthString);
            }

            // Each pass tests the current node against the known children, then checks for the end
            // of uLn before advancing one node; unknown children and their content are stepped
            // over by the Read at the bottom.
            while (true)
            {
                if (reader.XmlReader.LocalName == "bevel" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    bevelLineJoin = true;
                }
                else if (reader.XmlReader.LocalName == "custDash" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // The inner loop starts on the custDash start element and collects ds elements
                    // until the custDash end tag, or stops at once when custDash is empty;
                    // afterwards the outer loop sees custDash rather than uLn, so it just reads
                    // on.
                    while (true)
                    {
                        if (reader.XmlReader.LocalName == "ds" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                        {
                            DashStop dashStop = new DashStop(reader);
                            dashStops.Add(dashStop);
                        }

                        if (reader.XmlReader.LocalName == "custDash" && reader.XmlReader.NamespaceURI == drawingnamespaceUri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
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
                    miterPresent = true;

                    string miterJoinLimitString = reader.XmlReader.GetAttribute("lim");

                    if (miterJoinLimitString != null && miterJoinLimitString.Length > 0)
                    {
                        // int.Parse throws FormatException on a lim value that is not an integer,
                        // which ends the whole parse.
                        miterJoinLimit = int.Parse(miterJoinLimitString);
                    }
                }
                else if (reader.XmlReader.LocalName == "noFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // The noFill element carries nothing to parse, so only its presence is
                    // recorded by creating an empty NoFill.
                    noFill = new NoFill();
                }
                else if (reader.XmlReader.LocalName == "pattFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    patternFill = new PatternFill(reader);
                }
                else if (reader.XmlReader.LocalName == "prstDash" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // Only the val attribute is read; a prstDash without val leaves presetLineDash
                    // at None, and nothing is written back for it.
                    string presetLineDashString = reader.XmlReader.GetAttribute("val");

                    if (presetLineDashString != null && presetLineDashString.Length > 0)
                    {
                        presetLineDash = DrawingEnumUtil.ParsePresetLineDash(presetLineDashString);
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

                // This check also runs on the first pass, so an empty <a:uLn/> ends parsing right
                // away with only the attributes applied; for a non-empty uLn the loop ends on its
                // end tag, leaving the reader there.
                if (reader.XmlReader.LocalName == end && reader.XmlReader.NamespaceURI == drawingnamespaceUri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }      
        }

        /// <summary>
        /// Creates a copy of underline stroke.
        /// </summary>
        public UnderlineStroke Clone()
        {
            // Reference-typed children are copied through their own Clone only when non-null, so a
            // missing child stays null in the copy; enum, int and bool fields are assigned
            // directly.
            UnderlineStroke copy = new UnderlineStroke();

            copy.strokeAlignment = strokeAlignment;
            copy.cap = cap;
            copy.compoundLineType = compoundLineType;

            if (lineWidth != null)
            {
                copy.lineWidth = lineWidth.Clone();
            }

            copy.bevelLineJoin = bevelLineJoin;

            // The copy's list starts empty from the field initializer, so each stop is cloned and
            // appended in the same order.
            foreach (DashStop r in dashStops)
            {
                copy.dashStops.Add(r.Clone());
            }

            if (gradientFill != null)
            {
                copy.gradientFill = gradientFill.Clone();
            }

            if (headEnd != null)
            {
                copy.headEnd = headEnd.Clone();
            }

            copy.miterJoinLimit = miterJoinLimit;
            copy.miterPresent = miterPresent;

            if (noFill != null)
            {
                copy.noFill = noFill.Clone();
            }

            if (patternFill != null)
            {
                copy.patternFill = patternFill.Clone();
            }

            copy.presetLineDash = presetLineDash;
            copy.roundLineJoin = roundLineJoin;

            if (solidFill != null)
            {
                copy.solidFill = solidFill.Clone();
            }

            if (tailEnd != null)
            {
                copy.tailEnd = tailEnd.Clone();
            }

            if (extensionList != null)
            {
                copy.extensionList = extensionList.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Builds the XML by string concatenation; attribute values come from DrawingEnumUtil and
        /// the Unit, and children follow in the order fills, prstDash, custDash, round, bevel,
        /// miter, headEnd, tailEnd, extLst.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (lineWidth != null)
            {
                // The w value is whatever ToEnglishMetricUnit returns for the stored Unit.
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

            // The start tag is always written, even with no attributes, giving <a:uLn> with its
            // closing tag added at the end.
            string xml = "<a:uLn" + attributes + ">";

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

            // None writes no prstDash; otherwise the enum is turned back into its attribute text
            // by DrawingEnumUtil.
            if (presetLineDash != PresetLineDash.None)
            {
                xml += "<a:prstDash val=\"" + DrawingEnumUtil.ParsePresetLineDash(presetLineDash) + "\"/>";
            }

            // An empty list writes no custDash element at all, not an empty wrapper.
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

            // A limit wins over the flag: setting MiterJoinLimit to 800000 writes <a:miter
            // lim="800000"/> even if no miter was parsed, while a parsed miter without lim leaves
            // -1 and gives <a:miter/>.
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
                // The extension list renders itself under the element name passed here.
                xml += extensionList.ToXml("a:extLst");
            }

            xml += "</a:uLn>";

            return xml;
        }
        
        /// <summary>
        /// Gets or sets the list of extensions.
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
        /// Gets or sets the stroke alignment.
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
        /// Gets or sets the line cap type.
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
        /// Gets or sets the compound line type type.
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
        /// Gets or sets the line width value.
        /// </summary>
        public Unit LineWidth
        {
            get
            {
                // Null when no w attribute was read; setting null drops w from ToString.
                return lineWidth;
            }
            set
            {
                lineWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets bevel line join.
        /// </summary>
        public Boolean BevelLineJoin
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
        /// Gets the list of custom dash stops.
        /// </summary>
        public IList<DashStop> DashStops
        {
            get
            {
                // There is no setter; callers change the returned list itself, and those changes
                // show up in ToString and Clone.
                return dashStops;
            }
        }

        /// <summary>
        /// Gets or sets the gradient fill properties.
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
        /// Gets or sets the head end properties.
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
        /// Gets or sets mitered line joins.
        /// </summary>
        public int MiterJoinLimit
        {
            get
            {
                return miterJoinLimit;
            }
            // Setting -1 removes the lim attribute from the output; a bare a:miter is then written
            // only if one was parsed.
            set
            {
                miterJoinLimit = value;
            }
        }

        /// <summary>
        /// Gets or sets no fill.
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
        /// Gets or sets pattern fill properties.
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
        /// Gets or sets preset line dash.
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
        /// Gets or sets round line join.
        /// </summary>
        public Boolean RoundLineJoin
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
        /// Gets or sets the solid fill properties.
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
        /// Gets or sets the tail end properties.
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
