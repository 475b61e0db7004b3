/*
 * Holds the line settings of an lnTlToBr element in the DrawingML main namespace: width, cap,
 * compound type, alignment, fills, dash pattern, join style, line ends and extensions. The
 * internal constructor fills the fields from an InternalXmlReader. It reads the element's
 * attributes first, then walks the child nodes until the matching end. The public constructor
 * leaves every field at its unset marker. Clone copies the values and clones each nested object.
 * ToString writes the fields back as an a:lnTlToBr string in a fixed child order, leaving out
 * anything still unset.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Drawing
{
    public class TopLeftToBottomRightBorderLine
    {
        /// <summary>
        /// Enum fields start at their None member, which both Parse and ToString treat as absent.
        /// An attribute overwrites one only when the attribute is present and non-empty, and
        /// ToString writes none of them while they are still None.
        /// </summary>
        private PenAlignmentType strokeAlignment = PenAlignmentType.None;
        private LineCap cap = LineCap.None;
        private CompoundLineType compoundLineType = CompoundLineType.None;
        /// <summary>
        /// Stays null when no w attribute is given, and ToString writes w only when this is
        /// non-null.
        /// </summary>
        private Unit lineWidth;
        /// <summary>
        /// The join flags are set by the presence of a bevel or round child, and nothing in Parse
        /// resets them to false.
        /// </summary>
        private bool bevelLineJoin;
        /// <summary>
        /// Filled from the ds children of custDash in document order. DashStops has no setter, so
        /// callers edit this same list rather than replacing it.
        /// </summary>
        private IList<DashStop> dashStops = new List<DashStop>();
        private GradientFill gradientFill;
        private HeadEnd headEnd;
        /// <summary>
        /// -1 means no lim attribute was seen. ToString writes lim only for values above -1, so 0
        /// is written as lim="0".
        /// </summary>
        private int miterJoinLimit = -1;
        /// <summary>
        /// Records a miter child that has no lim, so ToString can still emit a bare a:miter. It has
        /// no public property and is set only by Parse and Clone.
        /// </summary>
        private bool miterPresent;
        private NoFill noFill;
        private PatternFill patternFill;
        private PresetLineDash presetLineDash = PresetLineDash.None;
        private bool roundLineJoin;
        private SolidFill solidFill;
        private TailEnd tailEnd;
        private ExtensionList extensionList;

        public TopLeftToBottomRightBorderLine()
        {
        }

        /// <summary>
        /// Expects the reader to sit on the lnTlToBr start tag, because Parse reads attributes from
        /// the current node before it moves.
        /// </summary>
        internal TopLeftToBottomRightBorderLine(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElementName = "lnTlToBr";
            string namespaceURI = "http://schemas.openxmlformats.org/drawingml/2006/main";

            // Attributes are read first, while the reader is still on the start tag. Once the loop
            // below calls Read, the attributes of this element are no longer at hand.
            string alignmentValue = reader.XmlReader.GetAttribute("algn");
            string capValue = reader.XmlReader.GetAttribute("cap");
            string compoundLineValue = reader.XmlReader.GetAttribute("cmpd");
            string widthValue = reader.XmlReader.GetAttribute("w");

            if (alignmentValue != null && alignmentValue.Length > 0)
            {
                strokeAlignment = DrawingEnumUtil.ParsePenAlignmentType(alignmentValue);
            }

            if (capValue != null && capValue.Length > 0)
            {
                cap = DrawingEnumUtil.ParseLineCap(capValue);
            }

            if (compoundLineValue != null && compoundLineValue.Length > 0)
            {
                compoundLineType = DrawingEnumUtil.ParseCompoundLineType(compoundLineValue);
            }

            // The width text is handed to Unit unchanged, and ToString later writes it back
            // through ToEnglishMetricUnit.
            if (widthValue != null && widthValue.Length > 0)
            {
                lineWidth = new Unit(widthValue);
            }

            // Walks the element's subtree one node at a time. Each child constructor gets the same
            // reader and advances it itself. The end check then runs on wherever that left the
            // reader, and Read moves on.
            while (true)
            {
                if (reader.XmlReader.LocalName == "bevel" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    bevelLineJoin = true;
                }
                else if (reader.XmlReader.LocalName == "custDash" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // The inner loop collects ds children until the custDash end tag, or stops at
                    // once when custDash is an empty element. Control then falls to the outer end
                    // check, which does not match custDash, so the outer loop reads on.
                    while (true)
                    {
                        if (reader.XmlReader.LocalName == "ds" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                        {
                            DashStop tempDashStop = new DashStop(reader);
                            dashStops.Add(tempDashStop);
                        }

                        if (reader.XmlReader.LocalName == "custDash" && reader.XmlReader.NamespaceURI == namespaceURI && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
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
                    // A miter with no lim still sets miterPresent and leaves miterJoinLimit at -1.
                    // For lim="800000" both are set, and ToString writes the value back.
                    // Int32.Parse throws FormatException or OverflowException on a non-integer or
                    // out-of-range lim.
                    string miterLimitValue = reader.XmlReader.GetAttribute("lim");

                    if (miterLimitValue != null && miterLimitValue.Length > 0)
                    {
                        miterJoinLimit = Int32.Parse(miterLimitValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "noFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // noFill has no content to read, so the reader is not passed, and the loop's
                    // own Read steps past it.
                    noFill = new NoFill();
                }
                else if (reader.XmlReader.LocalName == "pattFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    patternFill = new PatternFill(reader);
                }
                else if (reader.XmlReader.LocalName == "prstDash" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    string dashValue = reader.XmlReader.GetAttribute("val");

                    if (dashValue != null && dashValue.Length > 0)
                    {
                        presetLineDash = DrawingEnumUtil.ParsePresetLineDash(dashValue);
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

                // The loop ends on the lnTlToBr end tag, or at once if the element itself is
                // empty. The reader is left on that node, with no final Read, for the caller to
                // advance.
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == namespaceURI && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Value fields are assigned directly, and each non-null nested object goes through its own
        /// Clone. Dash stops are cloned one by one into the copy's own new list, so adding to or
        /// removing from the copy's list does not touch this one.
        /// </summary>
        public TopLeftToBottomRightBorderLine Clone()
        {
            TopLeftToBottomRightBorderLine copy = new TopLeftToBottomRightBorderLine();
            copy.strokeAlignment = strokeAlignment;
            copy.cap = cap;
            copy.compoundLineType = compoundLineType;

            if (lineWidth != null)
            {
                copy.lineWidth = lineWidth.Clone();
            }

            copy.bevelLineJoin = bevelLineJoin;

            foreach (DashStop stop in dashStops)
            {
                copy.dashStops.Add(stop.Clone());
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
        /// Builds the XML by string concatenation. Attributes come first, then children in a fixed
        /// order: fills, prstDash, custDash, round, bevel, miter, head and tail ends, then extLst.
        /// This order holds whatever order Parse met them in. Nothing here stops more than one fill
        /// or join being written if several fields are set.
        /// </summary>
        public override string ToString()
        {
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

            // The element always gets an open and a close tag, so an instance with nothing set
            // gives <a:lnTlToBr></a:lnTlToBr>.
            string xml = "<a:lnTlToBr" + attributes + ">";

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

            if (presetLineDash != PresetLineDash.None)
            {
                xml += "<a:prstDash val=\"" + DrawingEnumUtil.ParsePresetLineDash(presetLineDash) + "\"/>";
            }

            // An empty list writes no custDash at all, not an empty wrapper.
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

            // A set limit wins over the bare form. A miterJoinLimit of 0 gives <a:miter lim="0"/>.
            // A value of -1 with miterPresent true gives <a:miter/>, and -1 without it writes
            // nothing.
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
                // The extension list is given the qualified element name to write itself under.
                xml += extensionList.ToXml("a:extLst");
            }

            xml += "</a:lnTlToBr>";

            return xml;
        }

        public ExtensionList ExtensionList { get => extensionList; set => extensionList = value; }
        public PenAlignmentType StrokeAlignment { get => strokeAlignment; set => strokeAlignment = value; }
        public LineCap Cap { get => cap; set => cap = value; }
        public CompoundLineType CompoundLineType { get => compoundLineType; set => compoundLineType = value; }
        public Unit LineWidth { get => lineWidth; set => lineWidth = value; }
        public bool BevelLineJoin { get => bevelLineJoin; set => bevelLineJoin = value; }
        public IList<DashStop> DashStops => dashStops;
        public GradientFill GradientFill { get => gradientFill; set => gradientFill = value; }
        public HeadEnd HeadEnd { get => headEnd; set => headEnd = value; }
        public int MiterJoinLimit { get => miterJoinLimit; set => miterJoinLimit = value; }
        public NoFill NoFill { get => noFill; set => noFill = value; }
        public PatternFill PatternFill { get => patternFill; set => patternFill = value; }
        public PresetLineDash PresetLineDash { get => presetLineDash; set => presetLineDash = value; }
        public bool RoundLineJoin { get => roundLineJoin; set => roundLineJoin = value; }
        public SolidFill SolidFill { get => solidFill; set => solidFill = value; }
        public TailEnd TailEnd { get => tailEnd; set => tailEnd = value; }
    }
}
