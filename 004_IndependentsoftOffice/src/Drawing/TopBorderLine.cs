/*
 * Models the top border line element lnT: stroke attributes (alignment, cap, compound type, width)
 * plus child settings for fill, dash, line join, miter limit, line ends and extensions. Parse
 * reads the attributes from the start tag and then walks the children, dispatching each recognized
 * drawingml child to a field or flag until it reaches the lnT end. ToString rebuilds the element,
 * writing only the parts that are set, in a fixed child order. Clone produces a copy in which
 * every non-null child object and every dash stop is cloned.
 */
using System;

namespace Independentsoft.Office.Drawing
{
    public class TopBorderLine
    {
        PenAlignmentType strokeAlignment = PenAlignmentType.None;
        LineCap cap = LineCap.None;
        CompoundLineType compoundLineType = CompoundLineType.None;

        Unit lineWidth;
        /// <summary>
        /// These flags record the presence of the empty &lt;a:round/&gt; and &lt;a:bevel/&gt;
        /// children. Both can be true, and then both are written.
        /// </summary>
        bool bevelLineJoin = false;
        /// <summary>
        /// The list is created here and exposed only through a getter. Callers change the
        /// collection's contents rather than replacing it.
        /// </summary>
        System.Collections.Generic.IList<DashStop> dashStops = new System.Collections.Generic.List<DashStop>();
        GradientFill gradientFill;
        HeadEnd headEnd;
        /// <summary>
        /// miterJoinLimit is -1 when no lim was given. miterPresent remembers a bare
        /// &lt;a:miter/&gt; so that it can be written back without a limit.
        /// </summary>
        int miterJoinLimit = -1;
        bool miterPresent = false;
        NoFill noFill;
        PatternFill patternFill;
        PresetLineDash presetLineDash = PresetLineDash.None;
        bool roundLineJoin = false;
        SolidFill solidFill;
        TailEnd tailEnd;
        ExtensionList extensionList;

        public TopBorderLine()
        {
        }

        internal TopBorderLine(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // A parse with no children still ends at the first lnT end tag or at a self-closing
            // lnT.
            String startName = "lnT";
            String drawingNameSpaceUri = "http://schemas.openxmlformats.org/drawingml/2006/main";

            // The attributes belong to the lnT start tag, so they are read before the loop moves
            // the reader.
            String strokeAlignmentAttributeValue = reader.XmlReader.GetAttribute("algn");
            String capAttributeValue = reader.XmlReader.GetAttribute("cap");
            String compoundLineTypeAttributeValue = reader.XmlReader.GetAttribute("cmpd");
            String lineWidthAttributeValue = reader.XmlReader.GetAttribute("w");

            if (strokeAlignmentAttributeValue != null && strokeAlignmentAttributeValue.Length > 0)
            {
                strokeAlignment = DrawingEnumUtil.ParsePenAlignmentType(strokeAlignmentAttributeValue);
            }
            if (capAttributeValue != null && capAttributeValue.Length > 0)
            {
                cap = DrawingEnumUtil.ParseLineCap(capAttributeValue);
            }
            if (compoundLineTypeAttributeValue != null && compoundLineTypeAttributeValue.Length > 0)
            {
                compoundLineType = DrawingEnumUtil.ParseCompoundLineType(compoundLineTypeAttributeValue);
            }
            if (lineWidthAttributeValue != null && lineWidthAttributeValue.Length > 0)
            {
                lineWidth = new Unit(lineWidthAttributeValue);
            }

            // Each pass tests the current node against the known child names, and at most one
            // branch runs. The lnT end check comes afterwards, so a self-closing lnT ends the loop
            // on its first pass. Unknown children are skipped by the Read at the bottom.
            while (true)
            {
                if (reader.XmlReader.LocalName == "bevel" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main"
                    && reader.XmlReader.IsStartElement())
                {
                    bevelLineJoin = true;
                }
                else if (reader.XmlReader.LocalName == "custDash" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main"
                    && reader.XmlReader.IsStartElement())
                {
                    // The reader is left on the custDash start tag. Each ds start tag inside is
                    // handed to DashStop, and the inner loop stops at the custDash end tag or on a
                    // self-closing custDash.
                    while (true)
                    {
                        if (reader.XmlReader.LocalName == "ds" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main"
                            && reader.XmlReader.IsStartElement())
                        {
                            DashStop dashStop = new DashStop(reader);
                            dashStops.Add(dashStop);
                        }

                        // For an empty <a:custDash/> this check matches on the first pass, so no
                        // dash stops are added.
                        if (reader.XmlReader.LocalName == "custDash" && reader.XmlReader.NamespaceURI == drawingNameSpaceUri
                            && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.LocalName == "gradFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main"
                    && reader.XmlReader.IsStartElement())
                {
                    gradientFill = new GradientFill(reader);
                }
                else if (reader.XmlReader.LocalName == "headEnd" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main"
                    && reader.XmlReader.IsStartElement())
                {
                    headEnd = new HeadEnd(reader);
                }
                else if (reader.XmlReader.LocalName == "miter" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main"
                    && reader.XmlReader.IsStartElement())
                {
                    // The presence flag is set even when lim is absent or empty, which is how a
                    // bare miter is kept.
                    miterPresent = true;

                    String limAttributeValue = reader.XmlReader.GetAttribute("lim");

                    if (limAttributeValue != null && limAttributeValue.Length > 0)
                    {
                        // Example: <a:miter lim="800000"/> sets miterJoinLimit to 800000. A
                        // non-integer lim makes int.Parse throw.
                        miterJoinLimit = int.Parse(limAttributeValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "noFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main"
                    && reader.XmlReader.IsStartElement())
                {
                    // NoFill is built without the reader, so nothing is read from the noFill
                    // element itself.
                    noFill = new NoFill();
                }
                else if (reader.XmlReader.LocalName == "pattFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main"
                    && reader.XmlReader.IsStartElement())
                {
                    patternFill = new PatternFill(reader);
                }
                else if (reader.XmlReader.LocalName == "prstDash" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main"
                    && reader.XmlReader.IsStartElement())
                {
                    // A prstDash with a missing or empty val leaves presetLineDash at None, and
                    // ToString then writes no prstDash.
                    String valAttributeValue = reader.XmlReader.GetAttribute("val");

                    if (valAttributeValue != null && valAttributeValue.Length > 0)
                    {
                        presetLineDash = DrawingEnumUtil.ParsePresetLineDash(valAttributeValue);
                    }
                }
                else if (reader.XmlReader.LocalName == "round" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main"
                    && reader.XmlReader.IsStartElement())
                {
                    roundLineJoin = true;
                }
                else if (reader.XmlReader.LocalName == "solidFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main"
                    && reader.XmlReader.IsStartElement())
                {
                    solidFill = new SolidFill(reader);
                }
                else if (reader.XmlReader.LocalName == "tailEnd" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main"
                    && reader.XmlReader.IsStartElement())
                {
                    tailEnd = new TailEnd(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main"
                    && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                // Stops on the lnT end tag, which leaves the reader there for the caller to move
                // past.
                if (reader.XmlReader.LocalName == startName && reader.XmlReader.NamespaceURI == drawingNameSpaceUri
                    && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Value fields and flags are copied directly, and reference members are cloned when
        /// non-null, so the copy shares no child objects with this line.
        /// </summary>
        public TopBorderLine Clone()
        {
            TopBorderLine topBorderLine = new TopBorderLine();

            topBorderLine.strokeAlignment = this.strokeAlignment;
            topBorderLine.cap = this.cap;
            topBorderLine.compoundLineType = this.compoundLineType;

            if (this.lineWidth != null)
            {
                topBorderLine.lineWidth = this.lineWidth.Clone();
            }

            topBorderLine.bevelLineJoin = this.bevelLineJoin;

            // Dash stops are cloned one by one into the copy's own list, keeping their order.
            foreach (DashStop item in dashStops)
            {
                topBorderLine.dashStops.Add(item.Clone());
            }

            if (this.gradientFill != null)
            {
                topBorderLine.gradientFill = this.gradientFill.Clone();
            }
            if (this.headEnd != null)
            {
                topBorderLine.headEnd = this.headEnd.Clone();
            }

            topBorderLine.miterJoinLimit = this.miterJoinLimit;
            topBorderLine.miterPresent = this.miterPresent;

            if (this.noFill != null)
            {
                topBorderLine.noFill = this.noFill.Clone();
            }
            if (this.patternFill != null)
            {
                topBorderLine.patternFill = this.patternFill.Clone();
            }

            topBorderLine.presetLineDash = this.presetLineDash;
            topBorderLine.roundLineJoin = this.roundLineJoin;

            if (this.solidFill != null)
            {
                topBorderLine.solidFill = this.solidFill.Clone();
            }
            if (this.tailEnd != null)
            {
                topBorderLine.tailEnd = this.tailEnd.Clone();
            }
            if (this.extensionList != null)
            {
                topBorderLine.extensionList = this.extensionList.Clone();
            }

            return topBorderLine;
        }

        public ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        public PenAlignmentType StrokeAlignment
        {
            get { return strokeAlignment; }
            set { strokeAlignment = value; }
        }

        public LineCap Cap
        {
            get { return cap; }
            set { cap = value; }
        }

        public CompoundLineType CompoundLineType
        {
            get { return compoundLineType; }
            set { compoundLineType = value; }
        }

        public Unit LineWidth
        {
            get { return lineWidth; }
            set { lineWidth = value; }
        }

        public bool BevelLineJoin
        {
            get { return bevelLineJoin; }
            set { bevelLineJoin = value; }
        }

        /// <summary>
        /// There is no setter. Dash stops are added to or removed from the returned list, and that
        /// is the list Clone and ToString read.
        /// </summary>
        public System.Collections.Generic.IList<DashStop> DashStops
        {
            get { return dashStops; }
        }

        public GradientFill GradientFill
        {
            get { return gradientFill; }
            set { gradientFill = value; }
        }

        public HeadEnd HeadEnd
        {
            get { return headEnd; }
            set { headEnd = value; }
        }

        public int MiterJoinLimit
        {
            get { return miterJoinLimit; }
            set { miterJoinLimit = value; }
        }

        public NoFill NoFill
        {
            get { return noFill; }
            set { noFill = value; }
        }

        public PatternFill PatternFill
        {
            get { return patternFill; }
            set { patternFill = value; }
        }

        public PresetLineDash PresetLineDash
        {
            get { return presetLineDash; }
            set { presetLineDash = value; }
        }

        public bool RoundLineJoin
        {
            get { return roundLineJoin; }
            set { roundLineJoin = value; }
        }

        public SolidFill SolidFill
        {
            get { return solidFill; }
            set { solidFill = value; }
        }

        public TailEnd TailEnd
        {
            get { return tailEnd; }
            set { tailEnd = value; }
        }

        /// <summary>
        /// Attributes are written in the order w, cap, cmpd, algn, each only when set. The children
        /// follow in a fixed order: fills, prstDash, custDash, round, bevel, miter, headEnd,
        /// tailEnd, extLst.
        /// </summary>
        public override string ToString()
        {
            String returnValue = "";
            if (lineWidth != null)
            {
                returnValue += " w=\"" + lineWidth.ToEnglishMetricUnit().ToString() + "\"";
            }
            if(cap != LineCap.None)
            {
                returnValue += " cap=\"" + DrawingEnumUtil.ParseLineCap(cap) + "\"";
            }
            if (compoundLineType != CompoundLineType.None)
            {
                returnValue += " cmpd=\"" + DrawingEnumUtil.ParseCompoundLineType(compoundLineType) + "\"";
            }
            if (strokeAlignment != PenAlignmentType.None)
            {
                returnValue += " algn=\"" + DrawingEnumUtil.ParsePenAlignmentType(strokeAlignment) + "\"";
            }

            // Unlike the other drawing types here, this element is always written with an explicit
            // closing tag, even when it has no children.
            String xml = "<a:lnT" + returnValue +">";

            // Each non-null fill is written, so setting more than one fill property emits all of
            // them in this order.
            if(noFill != null)
            {
                xml += noFill.ToString();
            }
            if(solidFill != null)
            {
                xml += solidFill.ToString();
            }
            if(gradientFill != null)
            {
                xml += gradientFill.ToString();
            }
            if(patternFill != null)
            {
                xml += patternFill.ToString();
            }
            if(presetLineDash != PresetLineDash.None)
            {
                xml += "<a:prstDash val=\"" + DrawingEnumUtil.ParsePresetLineDash(presetLineDash) + "\"/>";
            }
            // An empty DashStops list writes no custDash element at all.
            if(dashStops.Count > 0)
            {
                xml += "<a:custDash>";

                for(int i=0; i < dashStops.Count; i++ )
                {
                    xml += dashStops[i].ToString();
                }

                xml += "</a:custDash>";
            }
            if(roundLineJoin)
            {
                xml += "<a:round/>";
            }
            if(bevelLineJoin)
            {
                xml += "<a:bevel/>";
            }

            // A limit of 0 or more wins over the flag. With no limit set (-1) and miterPresent
            // true, a bare <a:miter/> is written, and with neither, no miter is written.
            if(miterJoinLimit > -1)
            {
                xml += "<a:miter lim=\"" + miterJoinLimit.ToString() + "\"/>";
            }
            else if(miterPresent)
            {
                xml += "<a:miter/>";
            }

            if(headEnd != null)
            {
                xml += headEnd.ToString();
            }
            if(tailEnd != null)
            {
                xml += tailEnd.ToString();
            }
            if(extensionList != null)
            {
                // The extension list is serialized with the a:extLst element name passed to its
                // ToXml.
                xml += this.extensionList.ToXml("a:extLst");
            }

            xml += "</a:lnT>";

            return xml;
        }
    }
}
