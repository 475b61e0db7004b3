/*
 * Models a DrawingML line outline for a top border: its width, cap, compound type, pen alignment,
 * fills, dash pattern, join style, end decorations and extension XML. The internal constructor
 * passes an XML reader positioned on the line element to Parse, which reads the attributes and
 * then walks the children until the element closes. ToString writes the same state back out as an
 * a:ln fragment, and Clone builds a deep copy. Enum fields start at None and the miter limit
 * starts at -1, so Parse and ToString can tell unset values from real ones.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class TopBorderLine
    {
        private bool bevelLineJoin;
        /// <summary>
        /// Holds the inner XML of the extLst element without its wrapper; ToString adds the wrapper
        /// back and inserts this text unchanged.
        /// </summary>
        private string extensionListXml;
        private GradientFill gradientFill;
        private HeadEnd headEnd;
        private NoFill noFill;
        private PatternFill patternFill;
        private bool roundLineJoin;
        private SolidFill solidFill;
        private TailEnd tailEnd;
        /// <summary>
        /// When this is null, the w attribute is left out of the output.
        /// </summary>
        private Unit lineWidth;
        /// <summary>
        /// Filled in document order from the ds children of custDash. ToString writes a custDash
        /// block only when the list holds at least one stop.
        /// </summary>
        private IList<DashStop> dashStops = new List<DashStop>();
        /// <summary>
        /// -1 means there was no miter child. Any value from 0 up is written as a miter element, so
        /// 0 is a real limit, not an unset one.
        /// </summary>
        private int miterJoinLimit = -1;
        /// <summary>
        /// None on these enums means not set. Parse keeps None when the attribute is absent or
        /// empty, and ToString skips it.
        /// </summary>
        private PresetLineDash presetLineDash = PresetLineDash.None;
        private PenAlignmentType strokeAlignment = PenAlignmentType.None;
        private LineCap cap = LineCap.None;
        private CompoundLineType compoundLineType = CompoundLineType.None;

        /// <summary>
        /// Leaves every field at its default, so ToString on a new instance yields an a:ln element
        /// with no attributes and no children.
        /// </summary>
        public TopBorderLine()
        {

        }

        /// <summary>
        /// The reader must sit on the line element's start tag, because Parse reads attributes from
        /// the current node before it moves on.
        /// </summary>
        internal TopBorderLine(InternalXMLReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXMLReader reader)
        {
            // The attributes must be read here, before the loop calls Read and leaves the start
            // tag.
            string penAlignment = reader.XmlReader.GetAttribute("penAlgn");
            string linecap = reader.XmlReader.GetAttribute("cap");
            string cmpd = reader.XmlReader.GetAttribute("cmpd");
            string width = reader.XmlReader.GetAttribute("w");

            // Null and empty attribute values both count as absent, so the default stays.
            if (penAlignment != null && penAlignment.Length > 0)
            {
                strokeAlignment = Enums.ParsePenAlignmentType(penAlignment);
            }

            if (linecap != null && linecap.Length > 0)
            {
                cap = Enums.ParseLineCap(linecap);
            }

            if (cmpd != null && cmpd.Length > 0)
            {
                compoundLineType = Enums.ParseCompoundLineType(cmpd);
            }

            if (width != null && width.Length > 0)
            {
                // Unit parses the raw attribute text; ToString later writes it back through
                // ToEnglishMetricUnit.
                lineWidth = new Unit(width);
            }

            // Walks the line element's subtree one node at a time. Each branch matches a child by
            // local name and DrawingML namespace, and only on a start tag, so end tags with those
            // names are ignored unless checked below.
            while (true)
            {
                if (reader.XmlReader.LocalName == "bevel" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // The round and bevel joins carry no data, so the start tag alone sets the
                    // flag.
                    bevelLineJoin = true;
                }
                else if (reader.XmlReader.LocalName == "custDash" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // Collects every ds child until the custDash end tag is reached; an empty
                    // custDash breaks at once. Stops are appended and the list is never cleared,
                    // so a second custDash adds to the stops of the first.
                    while (true)
                    {
                        if (reader.XmlReader.LocalName == "ds" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                        {
                            // The inner loop's own Read moves past each ds node once DashStop has
                            // been built from it.
                            DashStop dashStop = new DashStop(reader);
                            dashStops.Add(dashStop);
                        }

                        if (reader.XmlReader.LocalName == "custDash" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.XmlReader.Read();
                    }
                }
                else if (reader.XmlReader.LocalName == "gradFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // Nested parsers share this reader, and the ln check and Read below continue
                    // from wherever they leave it.
                    gradientFill = new GradientFill(reader);
                }
                else if (reader.XmlReader.LocalName == "headEnd" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    headEnd = new HeadEnd(reader);
                }
                else if (reader.XmlReader.LocalName == "miter" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    string limit = reader.XmlReader.GetAttribute("lim");

                    if (limit != null && limit.Length > 0)
                    {
                        // int.Parse uses the current culture and throws on text that is not an
                        // integer, such as a decimal, which ends the whole parse.
                        miterJoinLimit = int.Parse(limit);
                    }
                }
                else if (reader.XmlReader.LocalName == "noFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // The element's presence alone selects no fill; NoFill takes nothing from the
                    // reader.
                    noFill = new NoFill();
                }
                else if (reader.XmlReader.LocalName == "pattFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    patternFill = new PatternFill(reader);
                }
                else if (reader.XmlReader.LocalName == "prstDash" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    string value = reader.XmlReader.GetAttribute("val");

                    if (value != null && value.Length > 0)
                    {
                        presetLineDash = Enums.ParsePresetLineDash(value);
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
                    if (!reader.XmlReader.IsEmptyElement)
                    {
                        // ReadInnerXml returns the children as text and moves the reader past the
                        // extLst end tag. That is why the loop continues below instead of calling
                        // Read again.
                        extensionListXml = reader.XmlReader.ReadInnerXml();
                    }
                    else
                    {
                        // An empty extLst has no inner XML to keep; Skip moves past it and the
                        // field stays null.
                        reader.XmlReader.Skip();
                    }

                    // Skipping the Read at the bottom keeps the loop from stepping over the node
                    // that now follows extLst.
                    continue;
                }

                // Stops at the line element's end tag, or at once if the line element itself is
                // empty. For example, <a:ln w="12700"/> returns right after its attributes are
                // read and leaves the reader on that tag.
                if (reader.XmlReader.LocalName == "ln" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    return;
                }
                else
                {
                    reader.XmlReader.Read();
                }
            }
        }

        public TopBorderLine Clone()
        {
            // Enum and value fields are copied directly. Each non-null nested object is cloned, so
            // edits to the copy do not reach this instance.
            TopBorderLine clone = new TopBorderLine
            {
                strokeAlignment = strokeAlignment,
                cap = cap,
                compoundLineType = compoundLineType
            };

            if (lineWidth != null)
            {
                clone.lineWidth = lineWidth.Clone();
            }

            clone.bevelLineJoin = bevelLineJoin;

            // Each stop is cloned into the clone's own list, which its field initializer created
            // empty.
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

            // Strings are immutable, so sharing the extension text is enough.
            clone.extensionListXml = extensionListXml;

            return clone;
        }

        /// <summary>
        /// Gathers the attributes first so they can go inside the opening tag. It then appends the
        /// children in a fixed order: fills, preset dash, custom dash, round, bevel, miter, head
        /// end, tail end, extension list.
        /// </summary>
        public override string ToString()
        {
            string outerXml = "";

            if (lineWidth != null)
            {
                // Width is always written in English Metric Units, whatever unit it was set in.
                outerXml += "w=\"" + lineWidth.ToEnglishMetricUnit().ToString() + "\" ";
            }

            if (cap != LineCap.None)
            {
                outerXml += "cap=\"" + Enums.ToString(cap) + "\" ";
            }

            if (compoundLineType != CompoundLineType.None)
            {
                outerXml += "cmpd=\"" + Enums.ToString(compoundLineType) + "\" ";
            }

            if (strokeAlignment != PenAlignmentType.None)
            {
                outerXml += "penAlgn=\"" + Enums.ToString(strokeAlignment) + "\" ";
            }

            // Each attribute ends with a space, so the tag may have a space before '>', which XML
            // allows. Declaring the a prefix on this element lets the fragment stand alone.
            string xml = @"<a:ln xmlns:a=""http://schemas.openxmlformats.org/drawingml/2006/main"" " + outerXml + ">";

            // Each fill that is set is written, in this order; setting one fill property does not
            // clear the others.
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
                // Preset and custom dashes are handled separately, and both are written when both
                // are set.
                xml += "<a:prstDash val=\"" + Enums.ToString(presetLineDash) + "\" />";
            }

            if (dashStops.Count > 0)
            {
                xml += "<a:custDash>";

                for (int i = 0; i < dashStops.Count; i++)
                {
                    xml += dashStops[i].ToString();
                }

                xml += "</a:custDash>";
            }

            // Round and bevel are independent flags, so both elements appear when both are true.
            if (roundLineJoin)
            {
                xml += "<a:round />";
            }

            if (bevelLineJoin)
            {
                xml += "<a:bevel />";
            }

            // Zero passes this test and is written; -1 and anything below it are left out.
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

            // An empty string still produces an empty extLst pair; only null leaves it out.
            if (extensionListXml != null)
            {
                xml += "<a:extLst>" + extensionListXml + "</a:extLst>";
            }

            xml += "</a:ln>";
            return xml;
        }

        /// <summary>
        /// Gets or sets Open XML extension data in string format.
        /// </summary>
        public string ExtensionListXml
        {
            // Holds inner XML only, so a value that already includes the extLst tags would be
            // wrapped twice on output.
            get { return extensionListXml; }

            set { extensionListXml = value; }
        }

        /// <summary>
        /// Gets or sets the pen width alignment type.
        /// </summary>
        public PenAlignmentType StrokeAlignment
        {
            get { return strokeAlignment; }

            set { strokeAlignment = value; }
        }

        /// <summary>
        /// Gets or sets the line cap style.
        /// </summary>
        public LineCap Cap
        {
            get { return cap; }

            set { cap = value; }
        }

        /// <summary>
        /// Gets or sets the compound line type.
        /// </summary>
        public CompoundLineType CompoundLineType
        {
            get { return compoundLineType; }

            set { compoundLineType = value; }
        }

        /// <summary>
        /// Gets or sets the line width.
        /// </summary>
        public Unit LineWidth
        {
            get { return lineWidth; }

            set { lineWidth = value; }
        }

        /// <summary>
        /// Gets or sets the bevel line join.
        /// </summary>
        public bool BevelLineJoin
        {
            // Does not clear RoundLineJoin; the two join flags are stored and written
            // independently.
            get { return bevelLineJoin; }

            set { bevelLineJoin = value; }
        }

        /// <summary>
        /// Gets collection of dash stops.
        /// </summary>
        public IList<DashStop> DashStops
        {
            // There is no setter. Callers add or remove stops on this same list, which ToString
            // and Clone read directly.
            get { return dashStops; }
        }

        /// <summary>
        /// Gets or sets the gradient fill.
        /// </summary>
        public GradientFill GradientFill
        {
            get { return gradientFill; }

            set { gradientFill = value; }
        }

        /// <summary>
        /// Gets or sets the head end decoration.
        /// </summary>
        public HeadEnd HeadEnd
        {
            get { return headEnd; }

            set { headEnd = value; }
        }

        /// <summary>
        /// Gets or sets the miter join limit.
        /// </summary>
        public int MiterJoinLimit
        {
            // A value of -1 or below leaves the miter element out of ToString; 0 and higher are
            // written as the lim attribute.
            get { return miterJoinLimit; }

            set { miterJoinLimit = value; }
        }

        /// <summary>
        /// Gets or sets the no fill.
        /// </summary>
        public NoFill NoFill
        {
            // Any non-null NoFill is written as an element; null leaves it out. Other fills that
            // are set are still written alongside it.
            get { return noFill; }

            set { noFill = value; }
        }

        /// <summary>
        /// Gets or sets the pattern fill.
        /// </summary>
        public PatternFill PatternFill
        {
            get { return patternFill; }

            set { patternFill = value; }
        }

        /// <summary>
        /// Gets or sets the line dash type.
        /// </summary>
        public PresetLineDash PresetLineDash
        {
            get { return presetLineDash; }

            set { presetLineDash = value; }
        }

        /// <summary>
        /// Gets or sets the round line join.
        /// </summary>
        public bool RoundLineJoin
        {
            get { return roundLineJoin; }

            set { roundLineJoin = value; }
        }

        /// <summary>
        /// Gets or sets the solid fill.
        /// </summary>
        public SolidFill SolidFill
        {
            // Setting a solid fill leaves any gradient, pattern or no fill in place, and ToString
            // writes them all.
            get { return solidFill; }

            set { solidFill = value; }
        }

        /// <summary>
        /// Gets or sets the tail end decoration.
        /// </summary>
        public TailEnd TailEnd
        {
            // Written after the head end. Null leaves the tail end element out.
            get { return tailEnd; }

            set { tailEnd = value; }
        }
    }
}
