/*
 * Reads and writes a chart's series axis (the c:serAx element) as an in-memory object. The
 * internal constructor walks the XML reader through the element's children. It stores scalar
 * settings from each child's val attribute and hands nested children to their own types' reader
 * constructors. ToString builds the element back as a string, and Clone makes a deep copy. Unset
 * scalars are held as sentinels (-1, None, double.MinValue, null) so ToString can leave them out,
 * while the shape and text property objects always exist and are written only when their text is
 * not empty.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Charts
{
    public class SeriesAxis : IAxis
	{
        /// <summary>
        /// -1 marks an axis ID that was never read or set, and ToString skips c:axId while it stays
        /// -1.
        /// </summary>
        private long id = -1;
        private AxisPosition position = AxisPosition.None;
        /// <summary>
        /// Uses the same -1 sentinel as id, so c:crossAx is written only for other values.
        /// </summary>
        private long crossingAxisID = -1;
        private Crosses crosses = Crosses.None;
        /// <summary>
        /// double.MinValue means there is no crossing value. ToString writes c:crossesAt only for
        /// values strictly greater, so setting CrossesValue to double.MinValue removes the element
        /// from the output.
        /// </summary>
        private double crossesValue = double.MinValue;
        /// <summary>
        /// Has three states: null leaves c:delete out of the output, and true or false write val 1
        /// or 0. The public Delete property reads null as false, so the unset state can only be
        /// seen in the XML.
        /// </summary>
        private bool?  delete = null;        
        private MajorGridlines majorGridlines;
        private TickMark majorTickMark = TickMark.None;
        private MinorGridlines minorGridlines;
        private TickMark minorTickMark = TickMark.None;
        private NumberFormat numberFormat;
        private Scaling scaling;
        /// <summary>
        /// Created up front and only ever replaced by a parsed instance, never by null, so Clone
        /// and ToString call into it without a null check. There is no public setter that could
        /// break this.
        /// </summary>
        private ChartShapeProperties shapeProperties = new ChartShapeProperties();
        private TickLabelPosition tickLabelPosition = TickLabelPosition.None;
        /// <summary>
        /// -1 means unset for both skip counts. ToString writes a count only when it is greater
        /// than -1, so 0 is written.
        /// </summary>
        private int tickLabelSkip = -1;
        private int tickMarkSkip = -1;
        private Title title;
        /// <summary>
        /// Like shapeProperties, this is never null within this class.
        /// </summary>
        private TextProperties textProperties = new TextProperties();
        private Independentsoft.Office.Drawing.ExtensionList extensionList;

        public SeriesAxis()
        {
        }

        internal SeriesAxis(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Loops node by node until the c:serAx end element is reached. If the reader starts on an
        /// empty &lt;c:serAx/&gt;, the loop ends on its first pass. Each child is matched by local
        /// name and the chart namespace, and only as a start element, so children's end tags fall
        /// through to Read. Unknown children are stepped over one node at a time.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string startRootElement = "serAx";

            while (true)
            {

                if (reader.XmlReader.LocalName == "axId" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    // A missing or empty val leaves the field at its sentinel. A non-numeric value
                    // makes Int64.Parse throw FormatException, and a value outside the long range
                    // throws OverflowException; either one propagates out of the constructor.
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        this.id = Int64.Parse(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "axPos" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        this.position = ChartsEnumUtil.ParseAxisPosition(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "crossAx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        this.crossingAxisID = Int64.Parse(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "crosses" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        this.crosses = ChartsEnumUtil.ParseCrosses(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "crossesAt" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // Parsed with the invariant culture, so "1.5" reads as 1.5 whatever the
                        // machine's locale.
                        this.crossesValue = Double.Parse(val, CultureInfo.InvariantCulture);
                    }
                }
                else if (reader.XmlReader.LocalName == "delete" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        this.delete = ChartsEnumUtil.ParseBoolean(val);
                    }
                    else
                    {
                        // A c:delete element without a usable val counts as true: <c:delete/> sets
                        // delete to true, while <c:delete val="0"/> goes through
                        // ChartsEnumUtil.ParseBoolean instead.
                        this.delete = true;
                    }
                }
                else if (reader.XmlReader.LocalName == "majorGridlines" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    // Nested elements get the reader positioned at their start tag and build
                    // themselves from it. After that the loop runs its root check and one Read
                    // from wherever the child left the reader.
                    this.majorGridlines = new MajorGridlines(reader);
                }
                else if (reader.XmlReader.LocalName == "majorTickMark" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        this.majorTickMark = ChartsEnumUtil.ParseTickMark(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "minorGridlines" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    this.minorGridlines = new MinorGridlines(reader);
                }
                else if (reader.XmlReader.LocalName == "minorTickMark" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        this.minorTickMark = ChartsEnumUtil.ParseTickMark(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "numFmt" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    this.numberFormat = new NumberFormat(reader);
                }
                else if (reader.XmlReader.LocalName == "scaling" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    this.scaling = new Scaling(reader);
                }
                else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    this.shapeProperties = new ChartShapeProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "tickLblPos" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        this.tickLabelPosition = ChartsEnumUtil.ParseTickLabelPosition(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "tickLblSkip" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        this.tickLabelSkip = Int32.Parse(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "tickMarkSkip" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        this.tickMarkSkip = Int32.Parse(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "title" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    this.title = new Title(reader);
                }
                else if (reader.XmlReader.LocalName == "txPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    this.textProperties = new TextProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    this.extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
                }

                // Checked after the dispatch on every pass, so that an empty root or the root's
                // end tag stops the loop before another Read moves past it.
                if (reader.XmlReader.LocalName == startRootElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Makes a deep copy: value fields are assigned, each optional child is cloned only when
        /// present, and the two always-present property objects are cloned unconditionally. The
        /// copy shares no child object with the original, so changing one leaves the other as it
        /// was.
        /// </summary>
        public SeriesAxis Clone()
        {
            SeriesAxis newSeriesAxis = new SeriesAxis();

            newSeriesAxis.id = this.id;
            newSeriesAxis.position = this.position;
            newSeriesAxis.crossingAxisID = this.crossingAxisID;
            newSeriesAxis.crosses = this.crosses;
            newSeriesAxis.crossesValue = this.crossesValue;
            newSeriesAxis.delete = this.delete;

            if (this.majorGridlines != null)
            {
                newSeriesAxis.majorGridlines = this.majorGridlines.Clone();
            }

            newSeriesAxis.majorTickMark = this.majorTickMark;

            if (this.minorGridlines != null)
            {
                newSeriesAxis.minorGridlines = this.minorGridlines.Clone();
            }

            newSeriesAxis.minorTickMark = this.minorTickMark;

            if (this.numberFormat != null)
            {
                newSeriesAxis.numberFormat = this.numberFormat.Clone();
            }

            if (this.scaling != null)
            {
                newSeriesAxis.scaling = this.scaling.Clone();
            }

            // No null check is needed, because shapeProperties is never null in this class.
            newSeriesAxis.shapeProperties = this.shapeProperties.Clone();
            newSeriesAxis.tickLabelPosition = this.tickLabelPosition;
            newSeriesAxis.tickLabelSkip = this.tickLabelSkip;
            newSeriesAxis.tickMarkSkip = this.tickMarkSkip;

            if (this.title != null)
            {
                newSeriesAxis.title = this.title.Clone();
            }

            newSeriesAxis.textProperties = this.textProperties.Clone();

            if (this.extensionList != null)
            {
                newSeriesAxis.extensionList = this.extensionList.Clone();
            }

            return newSeriesAxis;
        }

        /// <summary>
        /// Explicit interface implementation, so callers holding an IAxis get the same deep copy as
        /// the typed Clone.
        /// </summary>
        IAxis IAxis.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Serializes by string concatenation in a fixed order: axId, scaling, delete, axPos,
        /// gridlines, title, numFmt, tick marks, tickLblPos, spPr, txPr, crossAx, crosses,
        /// crossesAt, the two skips and extLst. Each optional part is written only when set. For an
        /// axis with only id 5 set, the result begins &lt;c:serAx&gt;&lt;c:axId val="5"
        /// /&gt;&lt;c:scaling&gt;&lt;/c:scaling&gt;, and the two tick mark elements come next.
        /// </summary>
        public override string ToString()
		{
            string xml = "<c:serAx>";

            if (id != -1)
            {
                xml += "<c:axId val=\""+id.ToString()+"\" />";
            }

            if (this.scaling != null)
            {
                xml += this.scaling.ToString();
            }
            else
            {
                // A c:scaling element is written even when none was read or set, so the output
                // always contains one.
                xml += "<c:scaling></c:scaling>";
            }

            if (delete != null)
            {
                if (delete.Value)
                {
                    xml += "<c:delete val=\"1\" />";
                }
                else
                {
                    xml += "<c:delete val=\"0\" />";
                }
            }

            if (position != AxisPosition.None)
            {
                xml += "<c:axPos val=\"" + ChartsEnumUtil.ParseAxisPosition(position) + "\" />";
            }

            if (this.majorGridlines != null)
            {
                xml += this.majorGridlines.ToString();
            }

            if (this.minorGridlines != null)
            {
                xml += this.minorGridlines.ToString();
            }

            if (this.title != null)
            {
                xml += this.title.ToString();
            }

            if (this.numberFormat != null)
            {
                xml += this.numberFormat.ToString();
            }

            // Both tick marks are written on every call whatever their value, including the None
            // default.
            xml += "<c:majorTickMark val=\"" + ChartsEnumUtil.ParseTickMark(majorTickMark) + "\" />";
            xml += "<c:minorTickMark val=\"" + ChartsEnumUtil.ParseTickMark(minorTickMark) + "\" />";

            if (this.tickLabelPosition != TickLabelPosition.None)
            {
                xml += "<c:tickLblPos val=\"" + ChartsEnumUtil.ParseTickLabelPosition(tickLabelPosition) + "\" />";
            }

            // The text is built first and passed to IsEmpty; it is appended only when IsEmpty does
            // not report it as empty.
            string shapeTextProperty = this.shapeProperties.ToString();

            if (!ChartShapeProperties.IsEmpty(shapeTextProperty))
            {
                xml += shapeTextProperty;
            }

            string textProperty = this.textProperties.ToString();

            if (!TextProperties.IsEmpty(textProperty))
            {
                xml += textProperty;
            }

            if (this.crossingAxisID != -1)
            {
                xml += "<c:crossAx val=\"" + this.crossingAxisID + "\" />";
            }

            if (this.crosses != Crosses.None)
            {
                xml += "<c:crosses val=\"" + ChartsEnumUtil.ParseCrosses(crosses) + "\" />";
            }

            // Written with the invariant culture to match how Parse reads it, so the value
            // round-trips the same way on any locale.
            if (this.crossesValue > Double.MinValue)
            {
                xml += "<c:crossesAt val=\"" + this.crossesValue.ToString(CultureInfo.InvariantCulture)+ "\" />";
            }

            if (this.tickLabelSkip > -1)
            {
                xml += "<c:tickLblSkip val=\"" + this.tickLabelSkip.ToString() + "\" />";
            }

            if (this.tickMarkSkip > -1)
            {
                xml += "<c:tickMarkSkip val=\"" + this.tickMarkSkip.ToString() + "\" />";
            }

            if (this.extensionList != null)
            {
                // The element name is passed in, so the extension list is written here under the
                // c: prefix.
                xml += this.extensionList.ToXml("c:extLst");
            }

            xml += "</c:serAx>";

            return xml;
		}

        public Independentsoft.Office.Drawing.ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { this.extensionList = value; }
        }

        public long ID
        {
            get { return id; }
            set { id = value; }
        }

        public AxisPosition Position
        {
            get { return position; }
            set { position = value; }
        }

        public long CrossingAxisID
        {
            get { return crossingAxisID; }
            set { crossingAxisID = value; }
        }

        public Crosses Crosses
        {
            get { return crosses; }
            set { crosses = value; }
        }

        public double CrossesValue
        {
            get { return crossesValue; }
            set { crossesValue = value; }
        }

        public bool Delete
        {
            // An unset delete reads as false. Setting it, even to false, makes ToString write
            // c:delete from then on.
            get { if (delete != null) { return (bool)delete; } else { return false; }  }
            set { delete = value; }
        }

        public MajorGridlines MajorGridlines
        {
            get { return this.majorGridlines; }
            set { this.majorGridlines = value; }
        }   

        public TickMark MajorTickMark
        {
            get { return majorTickMark; }
            set { majorTickMark = value; }
        }

        public MinorGridlines MinorGridlines
        {
            get { return this.minorGridlines; }
            set { this.minorGridlines = value; }
        }

        public TickMark MinorTickMark
        {
            get { return minorTickMark; }
            set { minorTickMark = value; }
        }

        public NumberFormat NumberFormat
        {
            get { return this.numberFormat; }
            set { this.numberFormat = value; }
        }

        public Scaling Scaling
        {
            get { return this.scaling; }
            set { this.scaling = value; }
        }

        /// <summary>
        /// Read-only: callers change the existing object instead of replacing it, which keeps the
        /// field non-null.
        /// </summary>
        public ChartShapeProperties ChartShapeProperties
        {
            get { return this.shapeProperties; }
        }

        /// <summary>
        /// Specifies the position that tick labels should have when being displayed on an axis during chart display.
        /// </summary>
        public TickLabelPosition TickLabelPosition
        {
            get { return tickLabelPosition; }
            set { tickLabelPosition = value; }
        }

        /// <summary>
        /// -1 leaves the element out; set 0 or more to write c:tickLblSkip.
        /// </summary>
        public int TickLabelSkip
        {
            get { return tickLabelSkip; }
            set { tickLabelSkip = value; }
        }

        public int TickMarkSkip
        {
            get { return tickMarkSkip; }
            set { tickMarkSkip = value; }
        }

        public Title Title
        {
            get { return this.title; }
            set { this.title = value; }
        }

        /// <summary>
        /// Read-only like ChartShapeProperties, and ToString writes it only when its text is not
        /// empty.
        /// </summary>
        public TextProperties TextProperties
        {
            get { return this.textProperties; }
        }
    }
}
