/*
 * Models a DrawingML line (ln element): its width, cap, compound type and alignment, one or more
 * fills, a preset or custom dash, the line-join markers, arrow ends and extensions. The internal
 * constructor parses an ln element from the reader, Clone deep-copies every part, and ToString
 * writes an a:ln string in a fixed child order. Each enum field uses None to mean unset, and each
 * object field uses null. Separate booleans record the bare miter and prstDash elements, so that
 * attribute-less forms survive a read-write round trip. Parse expects the reader on the ln start
 * tag, because the four attributes are taken from that node.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Drawing
{
	public class Outline
	{
        /// <summary>
        /// Set when a bevel child is read. ToString writes it as an empty a:bevel element.
        /// </summary>
        private bool bevelLineJoin;
        private ExtensionList extensionList;
        private GradientFill gradientFill;
        private HeadEnd headEnd;
        /// <summary>
        /// Records that a miter element was read even if it had no lim attribute. This lets
        /// ToString write a bare a:miter element when miterJoinLimit is still -1.
        /// </summary>
        private bool miterPresent = false;
        private NoFill noFill;
        private PatternFill patternFill;
        /// <summary>
        /// Records that a prstDash element appeared. This lets ToString write a bare a:prstDash
        /// element when no val was given and presetLineDash stayed None.
        /// </summary>
        private bool hasPresetLineDash = false;
        private bool roundLineJoin;
        private SolidFill solidFill;
        private TailEnd tailEnd;
        private Unit lineWidth;
        /// <summary>
        /// Created once per instance and never replaced. Parsing appends to it, and the DashStops
        /// property hands out this same list, so callers edit it in place.
        /// </summary>
        private IList<DashStop> dashStops = new List<DashStop>();
        /// <summary>
        /// -1 means no lim value. Any value of 0 or more makes ToString write a:miter with lim,
        /// even if miterPresent is false.
        /// </summary>
        private int miterJoinLimit = -1;
        private Independentsoft.Office.Drawing.PresetLineDash presetLineDash = Independentsoft.Office.Drawing.PresetLineDash.None;
        private PenAlignmentType strokeAlignment = PenAlignmentType.None;
        private LineCap cap = LineCap.None;
        private CompoundLineType compoundLineType = CompoundLineType.None;

        public Outline()
        {
		}

        internal Outline(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the four attributes from the current ln node. It then scans forward, dispatching
        /// on each child element name in the drawing namespace, until the ln end tag or an empty ln
        /// element is reached.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string tagName = "ln";
            string ns = Namespace.Drawing;

            string algn = reader.XmlReader.GetAttribute("algn");
            string capString = reader.XmlReader.GetAttribute("cap");
            string cmpd = reader.XmlReader.GetAttribute("cmpd");
            string w = reader.XmlReader.GetAttribute("w");

            if (algn != null && algn.Length > 0)
            {
                strokeAlignment = DrawingEnumUtil.ParsePenAlignmentType(algn);
            }

            if (capString != null && capString.Length > 0)
            {
                cap = DrawingEnumUtil.ParseLineCap(capString);
            }

            if (cmpd != null && cmpd.Length > 0)
            {
                compoundLineType = DrawingEnumUtil.ParseCompoundLineType(cmpd);
            }

            if (w != null && w.Length > 0)
            {
                lineWidth = new Unit(w);
            }

            // Each pass checks the current node against the child names and then tests for the end
            // of ln. The reader advances one node only after both checks.
            while(true)
			{
				if(reader.XmlReader.LocalName == "bevel" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
				{
					bevelLineJoin = true;
				}
                else if (reader.XmlReader.LocalName == "custDash" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
				{
                    // Collects ds children into dashStops until the custDash end tag. An empty
                    // custDash element ends this loop at once without adding anything.
                    while (true)
                    {
                        if (reader.XmlReader.LocalName == "ds" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                        {
                            DashStop dashStop = new DashStop(reader);
                            dashStops.Add(dashStop);
                        }

                        // After this break, the outer loop tests the custDash node against the ln
                        // end condition, which cannot match. It then reads past it.
                        if (reader.XmlReader.LocalName == "custDash" && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.LocalName == "gradFill" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
				{
                    gradientFill = new GradientFill(reader);
				}
                else if (reader.XmlReader.LocalName == "headEnd" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
				{
                    headEnd = new HeadEnd(reader);
				}
                else if (reader.XmlReader.LocalName == "miter" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
				{
                    // Sets the marker before the optional lim is parsed. For example, <a:miter/>
                    // leaves the limit at -1 and is written back as <a:miter/>, while lim="800000"
                    // is stored and written back with its value.
                    miterPresent = true;
                    string lim = reader.XmlReader.GetAttribute("lim");

                    if (lim != null && lim.Length > 0)
                    {
                        miterJoinLimit = Int32.Parse(lim);
                    }
				}
                else if (reader.XmlReader.LocalName == "noFill" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
				{
					// Built without the reader because noFill carries no attributes or children
					// for this class to read.
					noFill = new NoFill();
				}
                else if (reader.XmlReader.LocalName == "pattFill" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
				{
                    patternFill = new PatternFill(reader);
				}
                else if (reader.XmlReader.LocalName == "prstDash" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
                {
                    // Marks prstDash as present, so an element without val still gives
                    // <a:prstDash/> on output.
                    hasPresetLineDash = true;
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        presetLineDash = DrawingEnumUtil.ParsePresetLineDash(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "round" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
				{
					roundLineJoin = true;
				}
                else if (reader.XmlReader.LocalName == "solidFill" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
				{
                    solidFill = new SolidFill(reader);
				}
                else if (reader.XmlReader.LocalName == "tailEnd" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
				{
                    tailEnd = new TailEnd(reader);
				}
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.Drawing && reader.XmlReader.IsStartElement())
				{
                    extensionList = new ExtensionList(reader);
				}

                // Ends the scan at the ln end tag, or at once when ln itself is empty. In that
                // case only the attributes are loaded.
                if (reader.XmlReader.LocalName == tagName && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
					break;
				}

				reader.XmlReader.Read();
			}
        }

        /// <summary>
        /// Copies enums, flags and the miter limit directly, and clones every non-null object
        /// member. Each dash stop is cloned into the new instance's own list, so the two outlines
        /// share no mutable parts.
        /// </summary>
        public Outline Clone()
        {
            Outline clone = new Outline();

            clone.strokeAlignment = this.strokeAlignment;
            clone.cap = this.cap;
            clone.compoundLineType = this.compoundLineType;
            
            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }
            if(lineWidth != null)
            {
                clone.lineWidth = lineWidth.Clone();
            }
            clone.bevelLineJoin = this.bevelLineJoin;

            // The clone's list starts empty from its constructor, so this gives it the same stops
            // in the same order.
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
            clone.miterJoinLimit = this.miterJoinLimit;
            clone.miterPresent = this.miterPresent;
            if (noFill != null)
            {
                clone.noFill = noFill.Clone();
            }
            if (patternFill != null)
            {
                clone.patternFill = patternFill.Clone();
            }
            clone.presetLineDash = this.presetLineDash;
            clone.hasPresetLineDash = this.hasPresetLineDash;
            clone.roundLineJoin = this.roundLineJoin;
            if (solidFill != null)
            {
                clone.solidFill = solidFill.Clone();
            }
            if (tailEnd != null)
            {
                clone.tailEnd = tailEnd.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Writes w, cap, cmpd and algn in that order, skipping any that are null or None. The
        /// children follow in this order: fills, dash, line joins, head end, tail end, extensions.
        /// An explicit closing tag is always written.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if(lineWidth != null)
            {
                attributes += " w=\"" + lineWidth.ToEnglishMetricUnit().ToString() + "\"";
            }

            if(cap != LineCap.None)
            {
                attributes += " cap=\"" + DrawingEnumUtil.ParseLineCap(cap) + "\"";
            }

            if(compoundLineType != CompoundLineType.None)
            {
                attributes += " cmpd=\"" + DrawingEnumUtil.ParseCompoundLineType(compoundLineType) + "\"";
            }

            if(strokeAlignment != PenAlignmentType.None)
            {
                attributes += " algn=\"" + DrawingEnumUtil.ParsePenAlignmentType(strokeAlignment) + "\"";
            }

            string childNodes = "";

            // Each fill that is set is written, in the order noFill, solidFill, gradFill,
            // pattFill. No check stops more than one fill from appearing.
            if(noFill != null)
            {
                childNodes += noFill.ToString();
            }

            if(solidFill != null)
            {
                childNodes += solidFill.ToString();
            }

            if(gradientFill != null)
            {
                childNodes += gradientFill.ToString();
            }

            if(patternFill != null)
            {
                childNodes += patternFill.ToString();
            }
 
            // A set preset value takes priority. The bare form is used only when the element was
            // seen, or the flag was set, without a value.
            if (presetLineDash != Independentsoft.Office.Drawing.PresetLineDash.None)
            {
                childNodes += "<a:prstDash val=\"" + DrawingEnumUtil.ParsePresetLineDash(presetLineDash) + "\"/>";
            }
            else if(hasPresetLineDash)
            {
                childNodes += "<a:prstDash/>";
            }

            // The wrapper element is written only when at least one stop exists, so an empty
            // custDash read from input is not written back.
            if (dashStops.Count > 0)
            {
                childNodes += "<a:custDash>";

                for (int i = 0; i < dashStops.Count; i++ )
                {
                    childNodes += dashStops[i].ToString();
                }

                childNodes += "</a:custDash>";
            }

            // The round, bevel and miter joins are each tested on their own, so every join that is
            // set is written.
            if (roundLineJoin)
            {
                childNodes += "<a:round/>";
            }

            if (bevelLineJoin)
            {
                childNodes += "<a:bevel/>";
            }

            // A limit of 0 or more wins over the bare marker. For example, miterJoinLimit 0 gives
            // <a:miter lim="0"/>.
            if (miterJoinLimit > -1)
            {
                childNodes += "<a:miter lim=\"" + miterJoinLimit.ToString() + "\"/>";
            }
            else if (miterPresent)
            {
                childNodes += "<a:miter/>";
            }

            if (headEnd != null)
            {
                childNodes += headEnd.ToString();
            }

            if (tailEnd != null)
            {
                childNodes += tailEnd.ToString();
            }

            if (extensionList != null)
            {
                // The extension list serialises itself under the given qualified tag name.
                childNodes += extensionList.ToXml("a:extLst");
            }

            return "<a:ln" + attributes + ">" + childNodes + "</a:ln>";
        }

        public ExtensionList ExtensionList
        {
            get{ return extensionList; }
            set{ extensionList = value; }
        }

        public PenAlignmentType StrokeAlignment
        {
            get{ return strokeAlignment; }
            set{ strokeAlignment = value; }
        }

        public LineCap Cap
        {
            get{ return cap; }
            set{ cap = value; }
        }

        public CompoundLineType CompoundLineType
        {
            get{ return compoundLineType; }
            set{ compoundLineType = value; }
        }

        public Unit LineWidth
        {
            get{ return lineWidth; }
            set{ lineWidth = value; }
        }

        public bool BevelLineJoin
        {
            get{ return bevelLineJoin; }
            set{ bevelLineJoin = value; }
        }

        /// <summary>
        /// Read-only property. Add or remove stops on the returned list, because that list is what
        /// ToString and Clone use.
        /// </summary>
        public IList<DashStop> DashStops
        {
            get { return dashStops; }
        }

        public GradientFill GradientFill
        {
            get{ return gradientFill; }
            set{ gradientFill = value; }
        }
        
        public HeadEnd HeadEnd
        {
            get{ return headEnd; }
            set{ headEnd = value; }
        }

        /// <summary>
        /// Set it to -1 to drop the lim attribute. Any value of 0 or more also causes a miter
        /// element to be written.
        /// </summary>
        public int MiterJoinLimit
        {
            get{ return miterJoinLimit; }
            set{ miterJoinLimit = value; }
        }

        public NoFill NoFill
        {
            get{ return noFill; }
            set{ noFill = value; }
        }

        public PatternFill PatternFill
        {
            get{ return patternFill; }
            set{ patternFill = value; }
        }

        public Independentsoft.Office.Drawing.PresetLineDash PresetLineDash
        {
            get{ return presetLineDash; }
            set{ presetLineDash = value; }
        }

        /// <summary>
        /// Only has an effect on output while PresetLineDash is None, because a set preset is
        /// written with its val instead.
        /// </summary>
        public bool HasPresetLineDash
        {
            get{ return hasPresetLineDash; }
            set{ hasPresetLineDash = value; }
        }

        public bool RoundLineJoin
        {
            get{ return roundLineJoin; }
            set{ roundLineJoin = value; }
        }

        public SolidFill SolidFill
        {
            get{ return solidFill; }
            set{ solidFill = value; }
        }
        
        public TailEnd TailEnd
        {
            get{ return tailEnd; }
            set{ tailEnd = value; }
        }
	}
}
