/*
 * Holds the line formatting of a DrawingML rightBorderLine element and converts it between XML and
 * objects. The internal constructor reads attributes and child elements from a shared reader into
 * private fields. Items that are absent keep marker values: null, None, -1, false or an empty
 * list. ToString writes the fields back as an a:rightBorderLine fragment, emitting only items that
 * differ from those markers. Clone copies each field and calls Clone on each nested object. The
 * public properties read and write the same fields, so whatever a caller sets is what ToString
 * emits.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Specifies the ending edge right border formatting properties.
    /// </summary>
    public class RightBorderLine
    {
        /// <summary>
        /// Created here and never replaced, since there is no setter, so it is never null. Clone
        /// and ToString iterate it without a null check, and an empty list means no custom dash is
        /// written.
        /// </summary>
        private IList<DashStop>                  dashStops                    = new List<DashStop>();
        /// <summary>
        /// bevelLineJoin and roundLineJoin are independent flags, so both may be true. ToString
        /// writes each as its own empty element.
        /// </summary>
        private bool                             bevelLineJoin;
        /// <summary>
        /// Raw inner XML of extLst, written back verbatim between extLst tags. Null means no
        /// extension list.
        /// </summary>
        private string                           extensionListXml;
        private GradientFill                     gradientFill;
        private HeadEnd                          headEnd;
        /// <summary>
        /// -1 marks that there is no miter element. ToString writes miter only for values above -1,
        /// so 0 is written but any negative value is dropped.
        /// </summary>
        private int                              miterJoinLimit               = -1;
        private NoFill                           noFill;
        private PatternFill                      patternFill;
        /// <summary>
        /// Like the other enum fields initialised to None, None here marks the item as absent, and
        /// ToString skips it.
        /// </summary>
        private PresetLineDash                   presetLineDash               = PresetLineDash.None;
        private bool                             roundLineJoin;
        private SolidFill                        solidFill;
        private PenAlignmentType                 strokeAlignment              = PenAlignmentType.None;
        private TailEnd                          tailEnd;
        private LineCap                          lineCap                      = LineCap.None;
        private CompoundLineType                 compoundLineType             = CompoundLineType.None;
        /// <summary>
        /// Null means there is no w attribute. When set, ToString converts it to English Metric
        /// Units before writing.
        /// </summary>
        private Unit                             lineWidth;


        /// <summary>
        /// Creates a new RightBorderLine instance.
        /// </summary>
        public RightBorderLine()
        {

        }

        /// <summary>
        /// Expects the reader on the rightBorderLine start element, because Parse reads attributes
        /// from the current node first. It returns once that element's end tag, or the element
        /// itself if it is self-closing, is reached.
        /// </summary>
        internal RightBorderLine(ReaderWriter reader)
        {
            Parse(reader);
        }

        private void Parse(ReaderWriter reader)
        {
            // This literal namespace is used only for the end checks of rightBorderLine and the
            // dash-stop container. Child elements are matched against
            // PredefinedStrings.OpenXmlDrawingNamespace instead.
            string namespaceURI = "http://schemas.openxmlformats.org/drawingml/2006/main";
            string localName    = "rightBorderLine";

            // Attributes are read before the loop moves the reader, because GetAttribute works
            // only on the current element. Missing or empty attributes leave the None or null
            // defaults in place.
            string alignmentValue = reader.xmlReader.GetAttribute(PredefinedStrings.A_strokeAlignment);

            if (alignmentValue != null && alignmentValue.Length > 0)
            {
                strokeAlignment = Util.GetPenAlignmentType(alignmentValue);
            }

            string capValue = reader.xmlReader.GetAttribute(PredefinedStrings.A_cap);

            if (capValue != null && capValue.Length > 0)
            {
                lineCap = Util.GetLineCap(capValue);
            }

            string compoundLineTypeValue = reader.xmlReader.GetAttribute(PredefinedStrings.A_compoundLineType);

            if (compoundLineTypeValue != null && compoundLineTypeValue.Length > 0)
            {
                compoundLineType = Util.GetCompoundLineType(compoundLineTypeValue);
            }

            string widthValue = reader.xmlReader.GetAttribute(PredefinedStrings.A_lineWidth);

            if (widthValue != null && widthValue.Length > 0)
            {
                lineWidth = new Unit(widthValue);
            }

            // Each pass inspects the current node and handles a matching child start element. The
            // end check then runs and the reader advances one node. On the first pass the reader
            // is on rightBorderLine itself, which matches no child branch. If that element is
            // self-closing, the end check stops at once and no children are read.
            while (true)
            {
                // Join elements only set flags or values and do not move the reader; the shared
                // Read at the bottom steps past them.
                if (reader.xmlReader.LocalName == PredefinedStrings.A_bevel && reader.xmlReader.NamespaceURI == PredefinedStrings.OpenXmlDrawingNamespace && reader.xmlReader.IsStartElement())
                {
                    bevelLineJoin = true;
                }
                else if (reader.xmlReader.LocalName == PredefinedStrings.A_dashStop && reader.xmlReader.NamespaceURI == PredefinedStrings.OpenXmlDrawingNamespace && reader.xmlReader.IsStartElement())
                {
                    // Collects every ds element under the container in document order. It stops at
                    // the container's end tag, or at the container itself if it is self-closing,
                    // so an empty container adds nothing. Control then falls to the outer end
                    // check and Read, which move past the container.
                    while (true)
                    {
                        if (reader.xmlReader.LocalName == PredefinedStrings.A_ds && reader.xmlReader.NamespaceURI == PredefinedStrings.OpenXmlDrawingNamespace && reader.xmlReader.IsStartElement())
                        {
                            DashStop dashStop = new DashStop(reader);
                            dashStops.Add(dashStop);
                        }

                        if (reader.xmlReader.LocalName == PredefinedStrings.A_dashStop && reader.xmlReader.NamespaceURI == namespaceURI && (reader.xmlReader.NodeType == XmlNodeType.EndElement || reader.xmlReader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.xmlReader.Read();
                    }
                }
                else if (reader.xmlReader.LocalName == PredefinedStrings.A_gradFill && reader.xmlReader.NamespaceURI == PredefinedStrings.OpenXmlDrawingNamespace && reader.xmlReader.IsStartElement())
                {
                    // Nested parsers get the same reader, so the outer loop resumes from wherever
                    // they leave it. A later fill of the same kind replaces an earlier one, while
                    // different fill kinds are stored side by side.
                    gradientFill = new GradientFill(reader);
                }
                else if (reader.xmlReader.LocalName == PredefinedStrings.A_headEnd && reader.xmlReader.NamespaceURI == PredefinedStrings.OpenXmlDrawingNamespace && reader.xmlReader.IsStartElement())
                {
                    headEnd = new HeadEnd(reader);
                }
                else if (reader.xmlReader.LocalName == PredefinedStrings.A_miter && reader.xmlReader.NamespaceURI == PredefinedStrings.OpenXmlDrawingNamespace && reader.xmlReader.IsStartElement())
                {
                    string limitValue = reader.xmlReader.GetAttribute(PredefinedStrings.A_lim);

                    if (limitValue != null && limitValue.Length > 0)
                    {
                        // int.Parse throws FormatException for text such as "8.5" and
                        // OverflowException beyond int range, which aborts the whole parse.
                        miterJoinLimit = int.Parse(limitValue);
                    }
                }
                else if (reader.xmlReader.LocalName == PredefinedStrings.A_noFill && reader.xmlReader.NamespaceURI == PredefinedStrings.OpenXmlDrawingNamespace && reader.xmlReader.IsStartElement())
                {
                    // NoFill carries no data, so the reader is not passed on.
                    noFill = new NoFill();
                }
                else if (reader.xmlReader.LocalName == PredefinedStrings.A_pattFill && reader.xmlReader.NamespaceURI == PredefinedStrings.OpenXmlDrawingNamespace && reader.xmlReader.IsStartElement())
                {
                    patternFill = new PatternFill(reader);
                }
                else if (reader.xmlReader.LocalName == PredefinedStrings.A_prstDash && reader.xmlReader.NamespaceURI == PredefinedStrings.OpenXmlDrawingNamespace && reader.xmlReader.IsStartElement())
                {
                    string valueAttribute = reader.xmlReader.GetAttribute(PredefinedStrings.A_val);
                    if (valueAttribute != null && valueAttribute.Length > 0)
                    {
                        // Only a non-empty val changes the dash; otherwise it stays None and no
                        // prstDash is written.
                        presetLineDash = Util.GetPresetLineDash(valueAttribute);
                    }
                }
                else if (reader.xmlReader.LocalName == PredefinedStrings.A_round && reader.xmlReader.NamespaceURI == PredefinedStrings.OpenXmlDrawingNamespace && reader.xmlReader.IsStartElement())
                {
                    roundLineJoin = true;
                }
                else if (reader.xmlReader.LocalName == PredefinedStrings.A_solidFill && reader.xmlReader.NamespaceURI == PredefinedStrings.OpenXmlDrawingNamespace && reader.xmlReader.IsStartElement())
                {
                    solidFill = new SolidFill(reader);
                }
                else if (reader.xmlReader.LocalName == PredefinedStrings.A_tailEnd && reader.xmlReader.NamespaceURI == PredefinedStrings.OpenXmlDrawingNamespace && reader.xmlReader.IsStartElement())
                {
                    tailEnd = new TailEnd(reader);
                }
                else if (reader.xmlReader.LocalName == PredefinedStrings.A_extLst && reader.xmlReader.NamespaceURI == PredefinedStrings.OpenXmlDrawingNamespace && reader.xmlReader.IsStartElement())
                {
                    // An empty extLst is skipped whole. Skip already moves to the next node, so
                    // continue bypasses the shared Read, which would otherwise step over the
                    // following sibling.
                    if (reader.xmlReader.IsEmptyElement)
                    {
                        reader.xmlReader.Skip();
                        continue;
                    }
                    // ReadInnerXml returns the children as text and leaves the reader past the
                    // extLst end tag, so continue is needed here for the same reason.
                    extensionListXml = reader.xmlReader.ReadInnerXml();
                    continue;
                }

                // Breaking here leaves the reader on the closing tag, or on the self-closing
                // element, for the caller to move past.
                if (reader.xmlReader.LocalName == localName && reader.xmlReader.NamespaceURI == namespaceURI && (reader.xmlReader.NodeType == XmlNodeType.EndElement || reader.xmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.xmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a copy of RightBorderLine.
        /// </summary>
        /// <returns>A copy of RightBorderLine.</returns>
        public RightBorderLine Clone()
        {
            // Value and enum fields are copied directly. Each non-null nested object is replaced
            // by its own Clone, and nulls stay null in the copy.
            RightBorderLine right          = new RightBorderLine();
            right.bevelLineJoin            = bevelLineJoin;

            if (lineWidth != null)
            {
                right.lineWidth = lineWidth.Clone();
            }

            foreach (DashStop dashStop in dashStops)
            {
                // Each stop is cloned into the new list, so the copy's list can change without
                // touching this one.
                right.dashStops.Add(dashStop.Clone());
            }

            if (gradientFill != null)
            {
                right.gradientFill = gradientFill.Clone();
            }

            if (headEnd != null)
            {
                right.headEnd = headEnd.Clone();
            }

            right.miterJoinLimit = miterJoinLimit;

            if (noFill != null)
            {
                right.noFill = noFill.Clone();
            }

            if (patternFill != null)
            {
                right.patternFill = patternFill.Clone();
            }

            right.presetLineDash = presetLineDash;
            right.roundLineJoin  = roundLineJoin;

            if (solidFill != null)
            {
                right.solidFill = solidFill.Clone();
            }

            right.strokeAlignment = strokeAlignment;
            right.compoundLineType = compoundLineType;

            if (tailEnd != null)
            {
                right.tailEnd = tailEnd.Clone();
            }
            // Strings are immutable, so sharing the extension XML text is enough.
            right.extensionListXml = extensionListXml;
            right.lineCap = lineCap;

            return right;
        }

        /// <summary>
        /// Returns a string that represents the RightBorderLine.
        /// </summary>
        /// <returns>A string that represents the RightBorderLine.</returns>
        public override string ToString()
        {
            // Attributes are collected first so the start tag is assembled in one step. With
            // nothing set, the result is only an opening and a closing rightBorderLine tag with no
            // attributes or children.
            string str = "";

            if (lineWidth != null)
            {
                str = str + " w=" + SpecialCharacter.Quote + lineWidth.ToEnglishMetricUnit().ToString() + SpecialCharacter.Quote;
            }

            if (lineCap != LineCap.None)
            {
                str = str + " cap=" + SpecialCharacter.Quote + Util.GetText(lineCap) + SpecialCharacter.Quote;
            }

            if (compoundLineType != CompoundLineType.None)
            {
                str = str + " cmpd=" + SpecialCharacter.Quote + Util.GetText(compoundLineType) + SpecialCharacter.Quote;
            }

            if (strokeAlignment != PenAlignmentType.None)
            {
                str = str + " algn=" + SpecialCharacter.Quote + Util.GetText(strokeAlignment) + SpecialCharacter.Quote;
            }

            // The a: prefix is written literally, so the document receiving this fragment must
            // bind it to the DrawingML namespace.
            string returnValue  = "<a:rightBorderLine" + str + ">";

            // Child order is fixed: fills, preset dash, custom dash, joins, head end, tail end,
            // extension list. Every fill that is set is written, so setting more than one yields
            // several fill elements.
            if (noFill != null)
            {
                returnValue += noFill.ToString();
            }

            if (solidFill != null)
            {
                returnValue += solidFill.ToString();
            }

            if (gradientFill != null)
            {
                returnValue += gradientFill.ToString();
            }

            if (patternFill != null)
            {
                returnValue += patternFill.ToString();
            }

            if (presetLineDash != PresetLineDash.None)
            {
                returnValue = returnValue + "<a:prstDash val=" + SpecialCharacter.Quote + Util.GetText(presetLineDash) + SpecialCharacter.Quote + "/>";
            }

            // All stops go inside a single custDash element, each written by its own ToString in
            // list order.
            if (dashStops.Count > 0)
            {
                returnValue = returnValue + "<a:custDash>";

                for (int i = 0; i < dashStops.Count; i++)
                {
                    returnValue += dashStops[i].ToString();
                }

                returnValue = returnValue + "</a:custDash>";
            }

            if (roundLineJoin)
            {
                returnValue = returnValue + "<a:round/>";
            }

            if (bevelLineJoin)
            {
                returnValue = returnValue + "<a:bevel/>";
            }

            // For example, a limit of 0 produces a:miter with lim="0", while the default -1
            // produces nothing.
            if (miterJoinLimit > -1)
            {
                returnValue = returnValue + "<a:miter lim=" + SpecialCharacter.Quote + miterJoinLimit.ToString() + SpecialCharacter.Quote + "/>";
            }

            if (headEnd != null)
            {
                returnValue = returnValue + headEnd.ToString();
            }

            if (tailEnd != null)
            {
                returnValue = returnValue + tailEnd.ToString();
            }

            // The text is inserted unescaped, so it must already be a well-formed XML fragment.
            if (extensionListXml != null)
            {
                returnValue = returnValue + "<a:extLst>" + extensionListXml + "</a:extLst>";
            }

            returnValue = returnValue + "</a:rightBorderLine>";

            return returnValue;
        }

        /// <summary>
        /// Gets or sets the inner XML of the extension list.
        /// </summary>
        public string ExtensionListXml
        {
            get { return extensionListXml; }
            // Null removes the extension list from ToString output; any other value is written
            // verbatim.
            set { extensionListXml = value; }
        }

        /// <summary>
        /// Gets or sets defines the manner in which the pen stroke connects with the shape outline. 
        /// </summary>
        public PenAlignmentType StrokeAlignment
        {
            get { return strokeAlignment; }
            // Setting None omits the algn attribute.
            set { strokeAlignment = value; }
        }

        /// <summary>
        /// Gets or sets The line cap type for this end border.
        /// </summary>
        public LineCap Cap
        {
            get { return lineCap; }
            set { lineCap = value; }
        }

        /// <summary>
        /// Gets or sets the compound line type for this border.
        /// </summary>
        public CompoundLineType CompoundLineType
        {
            get { return compoundLineType; }
            set { compoundLineType = value; }
        }

        /// <summary>
        /// Gets or sets the width to use for stroking this end border.
        /// </summary>
        public Unit LineWidth
        {
            get { return lineWidth; }
            // Null omits the w attribute.
            set { lineWidth = value; }
        }

        /// <summary>
        /// Gets or sets a flag which specifies that lines drawn using this ending border should use a beveled connection.
        /// </summary>
        public bool BevelLineJoin
        {
            get { return bevelLineJoin; }
            set { bevelLineJoin = value; }
        }

        /// <summary>
        /// Gets a collection of dash stops.
        /// </summary>
        public IList<DashStop> DashStops
        {
            // There is no setter; callers add or remove stops on the returned list, which is this
            // instance's own list.
            get { return dashStops; }
        }

        /// <summary>
        /// Gets or sets the gradient fill for this ending border.
        /// </summary>
        public GradientFill GradientFill
        {
            get { return gradientFill; }
            set { gradientFill = value; }
        }

        /// <summary>
        /// Gets or sets the head end connection for this ending border, if any.
        /// </summary>
        public HeadEnd HeadEnd
        {
            get { return headEnd; }
            // The setter stores the reference as given, so later changes to that object show in
            // this border's output. Null omits the head end.
            set { headEnd = value; }
        }

        /// <summary>
        /// Gets or sets the limit to which a miter corner can extend when using the miter boundary join type for connections between ending borders.
        /// </summary>
        public int MiterJoinLimit
        {
            get { return miterJoinLimit; }
            // Setting -1 removes the miter element from output.
            set { miterJoinLimit = value; }
        }

        /// <summary>
        /// Gets or sets the no fill for this ending border, if any.
        /// </summary>
        public NoFill NoFill
        {
            get { return noFill; }
            set { noFill = value; }
        }

        /// <summary>
        /// Gets or sets the pattern fill for this ending border, if any.
        /// </summary>
        public PatternFill PatternFill
        {
            get { return patternFill; }
            set { patternFill = value; }
        }

        /// <summary>
        /// Gets or sets the preset dash type to use for this ending border, if any.
        /// </summary>
        public PresetLineDash PresetLineDash
        {
            get { return presetLineDash; }
            // None removes prstDash from output.
            set { presetLineDash = value; }
        }

        /// <summary>
        /// Gets or sets a flag which specifies that lines drawn using this ending border should be rounded at their corners.
        /// </summary>
        public bool RoundLineJoin
        {
            get { return roundLineJoin; }
            // The round and bevel flags are independent; setting one does not clear the other.
            set { roundLineJoin = value; }
        }

        /// <summary>
        /// Gets or sets the solid fill to use when stroking this ending border.
        /// </summary>
        public SolidFill SolidFill
        {
            get { return solidFill; }
            set { solidFill = value; }
        }
        
        /// <summary>
        /// Gets or sets the tail end connection to use when stroking this ending border.
        /// </summary>
        public TailEnd TailEnd
        {
            get { return tailEnd; }
            set { tailEnd = value; }
        }
    }
}
