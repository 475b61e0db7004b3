/*
 * Holds the settings of a DrawingML ln element used as a bottom border line. It parses them from
 * an XmlReaderWrapper, keeps them in fields that the public properties expose directly, and writes
 * them back out as an a:ln XML fragment. The internal constructor calls Read, which takes the ln
 * attributes first and then walks the child nodes until the matching end tag. Each unset value has
 * a marker: a null reference, a None enum member, a false flag or a miter limit of -1. ToString
 * leaves out every unset value, so only what was read or later assigned is written back.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents the bottom border line.
    /// </summary>
    public class BottomBorderLine
    {
        /// <summary>
        /// Join flags such as this one and round become true only when their element is met during
        /// Read. Attributes on those elements are not looked at.
        /// </summary>
        private bool bevel;
        /// <summary>
        /// The list is created once here and has no setter, so it is never null. Read appends to
        /// it, Clone refills the copy's list, and ToString writes custDash only when the list has
        /// at least one stop.
        /// </summary>
        private IList<DashStop> dashStops = new List<DashStop>();
        /// <summary>
        /// Raw inner XML of the extLst element, kept as text without parsing. A null value means
        /// there is no extension list to write.
        /// </summary>
        private string extensionListXml;
        private GradientFill gradientFill;
        private HeadEnd headEnd;
        /// <summary>
        /// The value -1 marks that no miter element is present. ToString writes any value above -1,
        /// including 0.
        /// </summary>
        private int miterJoinLimit = -1;
        private NoFill noFill;
        private PatternFill patternFill;
        /// <summary>
        /// This field and the three enum fields below use None to mean "not specified". ToString
        /// writes the matching attribute or child only when the value differs from None.
        /// </summary>
        private PresetLineDash presetLineDash = PresetLineDash.None;
        private bool round;
        private SolidFill solidFill;
        private TailEnd tailEnd;
        private PenAlignmentType strokeAlignment = PenAlignmentType.None;
        private LineCap cap = LineCap.None;
        private CompoundLineType compoundLineType = CompoundLineType.None;
        /// <summary>
        /// A null value means no w attribute. The value is stored as parsed from the attribute text
        /// and converted to English Metric Units only on output.
        /// </summary>
        private Unit lineWidth;

        /// <summary>
        /// Creates a new instance of the BottomBorderLine class
        /// </summary>
        public BottomBorderLine()
        {

        }

        /// <summary>
        /// The reader must be positioned on the ln start element, because Read takes the attributes
        /// from the current node before it moves on.
        /// </summary>
        internal BottomBorderLine(XmlReaderWrapper reader)
        {
            Read(reader);
        }

        private void Read(XmlReaderWrapper reader)
        {
            // The loop below stops only at the end of an element with this local name in the
            // DrawingML main namespace.
            string elementName = "ln";
            string elementNS = "http://schemas.openxmlformats.org/drawingml/2006/main";

            // Despite its name, localName holds the algn attribute text.
            string localName = reader.Reader.GetAttribute("algn");
            string cap = reader.Reader.GetAttribute("cap");
            string compoundLineType = reader.Reader.GetAttribute("cmpd");
            string lineWidth = reader.Reader.GetAttribute("w");

            // A missing attribute (null) and an empty one are treated alike here and in the checks
            // below, so algn="" keeps the None default.
            if (localName != null && localName.Length > 0)
            {
                strokeAlignment = DrawingEnumConverter.ConvertToPenAlignmentType(localName);
            }

            if (cap != null && cap.Length > 0)
            {
                this.cap = DrawingEnumConverter.ConvertToLineCap(cap);
            }

            if (compoundLineType != null && compoundLineType.Length > 0)
            {
                this.compoundLineType = DrawingEnumConverter.ConvertToCompoundLineType(compoundLineType);
            }

            if (lineWidth != null && lineWidth.Length > 0)
            {
                this.lineWidth = new Unit(lineWidth);
            }

            // Each pass looks at the current node. The first pass sees the ln element itself,
            // which matches no child branch and falls through to the exit test. Child elements
            // with any other name are passed over and not kept.
            while (true)
            {
                string bevelLocalName = "bevel";
                string customDashLocalName = "custDash";
                string dashStopLocalName = "ds";
                string gradientFillLocalName = "gradFill";
                string headEndLocalName = "headEnd";
                string roundLocalName = "round";
                string miterLocalName = "miter";
                string noFillLocalName = "noFill";
                string patternFillLocalName = "pattFill";
                string prstDashLocalName = "prstDash";
                string solidFillLocalName = "solidFill";
                string tailEndLocalName = "tailEnd";
                string extListLocalName = "extLst";
                string val;

                if (reader.Reader.LocalName == bevelLocalName && reader.Reader.NamespaceURI == elementNS)
                {
                    if (reader.Reader.IsStartElement())
                    {
                        bevel = true;
                    }
                }
                else if (reader.Reader.LocalName == customDashLocalName && reader.Reader.NamespaceURI == elementNS)
                {
                    // Only a start tag opens the inner scan. For an empty custDash, the inner loop
                    // condition is already met, so no stops are read.
                    if (reader.Reader.IsStartElement())
                    {
                        // The loop moves node by node until it reaches the custDash end tag,
                        // collecting each ds start element on the way.
                        while (!((reader.Reader.LocalName == customDashLocalName && reader.Reader.NamespaceURI == elementNS) && (reader.Reader.NodeType == XmlNodeType.EndElement || (reader.Reader.IsEmptyElement))))
                        {
                            if (reader.Reader.LocalName == dashStopLocalName && reader.Reader.NamespaceURI == elementNS)
                            {
                                if (reader.Reader.IsStartElement())
                                {
                                    // The DashStop constructor receives the shared reader at the
                                    // ds element. The Read below then moves past whatever node the
                                    // constructor leaves current.
                                    DashStop dashStop = new DashStop(reader);
                                    dashStops.Add(dashStop);
                                }
                            }

                            reader.Reader.Read();
                        }
                    }
                }
                else if (reader.Reader.LocalName == gradientFillLocalName && reader.Reader.NamespaceURI == elementNS)
                {
                    if (reader.Reader.IsStartElement())
                    {
                        // Like the other child constructors, this one consumes from the shared
                        // reader. The Read at the bottom of the outer loop then advances one more
                        // node.
                        this.gradientFill = new GradientFill(reader);
                    }
                }
                else if (reader.Reader.LocalName == headEndLocalName && reader.Reader.NamespaceURI == elementNS)
                {
                    if (reader.Reader.IsStartElement())
                    {
                        this.headEnd = new HeadEnd(reader);
                    }
                }
                else if (reader.Reader.LocalName == miterLocalName && reader.Reader.NamespaceURI == elementNS)
                {
                    if (reader.Reader.IsStartElement())
                    {
                        // Int32.Parse throws FormatException for non-numeric text and
                        // OverflowException for values outside the int range. Either exception
                        // ends the whole read. For example, lim="800000" stores 800000.
                        val = reader.Reader.GetAttribute("lim");

                        if (val != null && val.Length > 0)
                        {
                            this.miterJoinLimit = Int32.Parse(val);
                        }
                    }
                }
                else if (reader.Reader.LocalName == noFillLocalName && reader.Reader.NamespaceURI == elementNS)
                {
                    if (reader.Reader.IsStartElement())
                    {
                        // NoFill is built without the reader, so only the presence of the element
                        // is recorded.
                        this.noFill = new NoFill();
                    }
                }
                else if (reader.Reader.LocalName == patternFillLocalName && reader.Reader.NamespaceURI == elementNS)
                {
                    if (reader.Reader.IsStartElement())
                    {
                        this.patternFill = new PatternFill(reader);
                    }
                }
                else if (reader.Reader.LocalName == prstDashLocalName && reader.Reader.NamespaceURI == elementNS)
                {
                    if (reader.Reader.IsStartElement())
                    {
                        val = reader.Reader.GetAttribute("val");

                        if (val != null && val.Length > 0)
                        {
                            // An empty or missing val attribute leaves presetLineDash at None, so
                            // no prstDash is written back.
                            this.presetLineDash = DrawingEnumConverter.ConvertToPresetLineDash(val);
                        }
                    }
                }
                else if (reader.Reader.LocalName == roundLocalName && reader.Reader.NamespaceURI == elementNS)
                {
                    if (reader.Reader.IsStartElement())
                    {
                        round = true;
                    }
                }
                else if (reader.Reader.LocalName == solidFillLocalName && reader.Reader.NamespaceURI == elementNS)
                {
                    if (reader.Reader.IsStartElement())
                    {
                        this.solidFill = new SolidFill(reader);
                    }
                }
                else if (reader.Reader.LocalName == tailEndLocalName && reader.Reader.NamespaceURI == elementNS)
                {
                    if (reader.Reader.IsStartElement())
                    {
                        this.tailEnd = new TailEnd(reader);
                    }
                }
                else if (reader.Reader.LocalName == extListLocalName && reader.Reader.NamespaceURI == elementNS)
                {
                    if (reader.Reader.IsStartElement())
                    {
                        // An empty extLst is skipped without storing anything, so extensionListXml
                        // stays null and nothing is written for it later.
                        if (reader.Reader.IsEmptyElement)
                        {
                            reader.Reader.Skip();
                        }
                        else
                        {
                            // ReadInnerXml already leaves the reader on the node after the extLst
                            // end tag. The continue below therefore skips the bottom Read;
                            // otherwise that next node would be stepped over unseen.
                            this.extensionListXml = reader.Reader.ReadInnerXml();
                        }

                        continue;
                    }
                }

                // The loop ends on the ln end tag, or at once when ln itself is an empty element.
                // Reaching this point does not depend on the node type of the children.
                if ((reader.Reader.LocalName == elementName && reader.Reader.NamespaceURI == elementNS) && (reader.Reader.NodeType == XmlNodeType.EndElement || (reader.Reader.IsEmptyElement)))
                {
                    break;
                }

                // The reader is advanced only here, or by the child constructors and the extLst
                // handling.
                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Creates a shallow copy of the BottomBorderLine instance.
        /// </summary>
        /// <returns>A shallow copy of the BottomBorderLine instance.</returns>
        public BottomBorderLine Clone()
        {
            // The copy starts from the defaults, and each field is then carried over. Scalars and
            // enums are assigned directly. Unit, child objects and dash stops are copied through
            // their own Clone methods. The extension XML string is assigned as is.
            BottomBorderLine tmp = new BottomBorderLine();
            tmp.strokeAlignment = this.strokeAlignment;
            tmp.cap = this.cap;
            tmp.compoundLineType = this.compoundLineType;

            // Null children are left null on the copy, which keeps the "not set" meaning used by
            // ToString.
            if (this.lineWidth != null)
            {
                tmp.lineWidth = this.lineWidth.Clone();
            }

            tmp.bevel = this.bevel;

            // The copy's own list, created at field initialisation, receives one cloned stop for
            // each stop here, in the same order.
            foreach (DashStop dashStop in this.dashStops)
            {
                tmp.dashStops.Add(dashStop.Clone());
            }

            if (this.gradientFill != null)
            {
                tmp.gradientFill = this.gradientFill.Clone();
            }

            if (this.headEnd != null)
            {
                tmp.headEnd = this.headEnd.Clone();
            }

            tmp.miterJoinLimit = this.miterJoinLimit;

            if (this.noFill != null)
            {
                tmp.noFill = this.noFill.Clone();
            }

            if (this.patternFill != null)
            {
                tmp.patternFill = this.patternFill.Clone();
            }

            tmp.presetLineDash = this.presetLineDash;

            tmp.round = this.round;

            if (this.solidFill != null)
            {
                tmp.solidFill = this.solidFill.Clone();
            }

            if (this.tailEnd != null)
            {
                tmp.tailEnd = this.tailEnd.Clone();
            }

            tmp.extensionListXml = this.extensionListXml;

            return tmp;
        }

        /// <summary>
        /// Converts the Independentsoft.Office.Drawing.BottomBorderLine instance to an equivalent string representation.
        /// </summary>
        /// <returns>An equivalent string representation of the BottomBorderLine instance.</returns>
        public override string ToString()
        {
            // Builds the element text in a fixed order: the attributes w, cap, cmpd and algn, then
            // the fills, prstDash, custDash, round, bevel, miter, headEnd, tailEnd and extLst. The
            // a prefix is not declared here, so the result relies on an enclosing declaration of
            // that prefix.
            string str = "";

            if (lineWidth != null)
            {
                // For example, a width that converts to 12700 EMU gives str the value `
                // w="12700"`.
                str = str + " w=\"" + lineWidth.ToEnglishMetricUnit().ToString() + "\"";
            }

            if (cap != LineCap.None)
            {
                str = str + " cap=\"" + DrawingEnumConverter.ConvertLineCapToString(cap) + "\"";
            }

            if (compoundLineType != CompoundLineType.None)
            {
                str = str + " cmpd=\"" + DrawingEnumConverter.ConvertCompoundLineTypeToString(compoundLineType) + "\"";
            }

            if (strokeAlignment != PenAlignmentType.None)
            {
                str = str + " algn=\"" + DrawingEnumConverter.ConvertPenAlignmentTypeToString(strokeAlignment) + "\"";
            }

            // With no attributes set, str stays empty and the start tag is just "<a:ln>".
            string tmp = "<a:ln" + str + ">";

            // Each fill that is set is written, one after another, through its own ToString.
            if (noFill != null)
            {
                tmp += noFill.ToString();
            }

            if (solidFill != null)
            {
                tmp += solidFill.ToString();
            }

            if (gradientFill != null)
            {
                tmp += gradientFill.ToString();
            }

            if (patternFill != null)
            {
                tmp += patternFill.ToString();
            }

            if (presetLineDash != PresetLineDash.None)
            {
                tmp = tmp + "<a:prstDash val=\"" + DrawingEnumConverter.ConvertPresetLineDashToString(presetLineDash) + "\"/>";
            }

            if (dashStops.Count > 0)
            {
                tmp += "<a:custDash>";

                // Stops are written in list order, which is the order in which they were read or
                // added.
                for (int i = 0; i < dashStops.Count; i++)
                {
                    tmp += dashStops[i].ToString();
                }

                tmp += "</a:custDash>";
            }

            if (round)
            {
                tmp += "<a:round />";
            }

            if (bevel)
            {
                tmp += "<a:bevel />";
            }

            // For example, miterJoinLimit 800000 appends `<a:miter lim="800000"/>`, while the
            // default -1 appends nothing.
            if (miterJoinLimit > -1)
            {
                tmp = tmp + "<a:miter lim=\"" + miterJoinLimit.ToString() + "\"/>";
            }

            if (headEnd != null)
            {
                tmp += headEnd.ToString();
            }

            if (tailEnd != null)
            {
                tmp += tailEnd.ToString();
            }

            if (extensionListXml != null)
            {
                // The stored inner XML is inserted verbatim between new extLst tags, so text
                // assigned through ExtensionListXml must already be well-formed XML content.
                tmp = tmp + "<a:extLst>" + extensionListXml + "</a:extLst>";
            }

            tmp += "</a:ln>";

            return tmp;
        }

        /// <summary>
        /// Specifies the extension list with its associated XML namespace.
        /// </summary>
        public string ExtensionListXml
        {
            get { return extensionListXml; }
            // The assigned string is written out verbatim by ToString. Setting null removes the
            // extLst element from the output.
            set { extensionListXml = value; }
        }

        /// <summary>
        /// Specifies how the stroke is positioned relative to the path.
        /// </summary>
        public PenAlignmentType StrokeAlignment
        {
            get { return strokeAlignment; }
            // Setting None removes the algn attribute from the output.
            set { strokeAlignment = value; }
        }

        /// <summary>
        /// Specifies the stroke endings used on stroked lines.
        /// </summary>
        public LineCap Cap
        {
            get { return cap; }
            set { cap = value; }
        }

        /// <summary>
        /// Specifies the compound stroke used for stroked lines.
        /// </summary>
        public CompoundLineType CompoundLineType
        {
            get { return compoundLineType; }
            set { compoundLineType = value; }
        }

        /// <summary>
        /// Specifies the line thickness used for stroking the current path.
        /// </summary>
        public Unit LineWidth
        {
            get { return this.lineWidth; }
            // Setting null removes the w attribute. Any other value is written after conversion to
            // English Metric Units.
            set { lineWidth = value; }
        }

        /// <summary>
        /// Specifies that lines are to be joined using little triangle
        /// </summary>
        public bool BevelLineJoin
        {
            get { return bevel; }
            // When both this flag and RoundLineJoin are true, ToString writes both join elements.
            set { bevel = value; }
        }

        /// <summary>
        /// Specifies the collection of DashStop elements
        /// </summary>
        public IList<DashStop> DashStops
        {
            // There is no setter. Callers change the stops by editing the returned list, which is
            // the same object that ToString and Clone read.
            get { return dashStops; }
        }

        /// <summary>
        /// Specifies the GradientFill element.
        /// </summary>
        public GradientFill GradientFill
        {
            get { return gradientFill; }
            set { gradientFill = value; }
        }

        /// <summary>
        /// Specifies the HeadEnd element
        /// </summary>
        public HeadEnd HeadEnd
        {
            get { return headEnd; }
            set { headEnd = value; }
        }

        /// <summary>
        /// Specifies the miter join limit for lines with miter joins
        /// </summary>
        public int MiterJoinLimit
        {
            get { return miterJoinLimit; }
            // Assign -1 to drop the miter element from the output. Any larger value, including 0,
            // is written as the lim attribute.
            set { miterJoinLimit = value; }
        }

        /// <summary>
        /// Specifies the NoFill element
        /// </summary>
        public NoFill NoFill
        {
            get { return noFill; }
            set { noFill = value; }
        }

        /// <summary>
        /// Specifies the PatternFill element
        /// </summary>
        public PatternFill PatternFill
        {
            get { return patternFill; }
            // Each fill property is independent. ToString writes every one that is not null.
            set { patternFill = value; }
        }

        /// <summary>
        /// Specifies the preset dash line style record
        /// </summary>
        public PresetLineDash PresetLineDash
        {
            get { return presetLineDash; }
            // Setting None removes the prstDash child from the output.
            set { presetLineDash = value; }
        }

        /// <summary>
        /// Specifies that lines are to be joined using circle
        /// </summary>
        public bool RoundLineJoin
        {
            get { return round; }
            set { round = value; }
        }

        /// <summary>
        /// Specifies the SolidFill element
        /// </summary>
        public SolidFill SolidFill
        {
            get { return solidFill; }
            set { solidFill = value; }
        }

        /// <summary>
        /// Specifies the TailEnd element
        /// </summary>
        public TailEnd TailEnd
        {
            get { return tailEnd; }
            // A null value leaves tailEnd out of the output. Otherwise it is written after headEnd
            // and before extLst.
            set { tailEnd = value; }
        }
    }
}
