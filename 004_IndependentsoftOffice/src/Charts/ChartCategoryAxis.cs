/*
 * Reads, clones and writes back the XML of a chart category axis (catAx) and of the chart element
 * (chart) in the DrawingML chart namespace. The internal constructors take a shared
 * InternalXmlReader and walk it forward node by node. Each recognised child fills a field, and
 * complex children are handed the same reader to parse themselves, until the class's own closing
 * tag is reached. Clone builds a fresh instance, copies scalar and nullable values, and clones
 * each non-null child object. ToString rebuilds "c:"-prefixed XML in a fixed child order and
 * leaves out every value still at its "unset" default, so a parsed-then-written element keeps only
 * what was present or set.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Charts
{
	public class ChartCategoryAxis : IAxis
	{
		/// <summary>
		/// The nullable booleans auto, delete and noMultiLevelLabels keep "absent" (null) apart
		/// from an explicit true or false. ToString writes their elements only when they are
		/// non-null.
		/// </summary>
		private bool? auto;
		/// <summary>
		/// -1 means no axis ID. ToString writes c:axId only when id differs from -1, and
		/// crossingAxisID follows the same rule for c:crossAx.
		/// </summary>
		private long id = -1;
		/// <summary>
		/// An enum value of None counts as unset for position, crosses, labelAlignment and
		/// tickLabelPosition: ToString skips their elements. The two tick marks are the exception
		/// and are always written.
		/// </summary>
		private AxisPosition position = AxisPosition.None;
		private long crossingAxisID = -1;
		private Crosses crosses = Crosses.None;
		/// <summary>
		/// double.MinValue marks crossesAt as unset, because ToString writes it only when the value
		/// is strictly greater.
		/// </summary>
		private double crossesValue = double.MinValue;
		private bool? delete;
		private LabelAlignment labelAlignment = LabelAlignment.None;
		/// <summary>
		/// -1 means unset. ToString writes lblOffset only when the value is above -1, so 0 is
		/// written and any negative value is dropped.
		/// </summary>
		private int labelOffset = -1;
		private MajorGridlines majorGridlines;
		private TickMark majorTickMark = TickMark.None;
		private MinorGridlines minorGridlines;
		private TickMark minorTickMark = TickMark.None;
		private bool? noMultiLevelLabels;
		private NumberFormat numberFormat;
		private Scaling scaling;
		private Title title;
		/// <summary>
		/// shapeProperties and textProperties start as empty objects, and Parse replaces them only
		/// with freshly built ones. They have no setters, so Clone and ToString use them without
		/// null checks.
		/// </summary>
		private ChartShapeProperties shapeProperties = new ChartShapeProperties();
		private TickLabelPosition tickLabelPosition = TickLabelPosition.None;
		/// <summary>
		/// tickLabelSkip and tickMarkSkip use the same -1 sentinel and the "greater than -1" output
		/// test as labelOffset.
		/// </summary>
		private int tickLabelSkip = -1;
		private int tickMarkSkip = -1;
		private TextProperties textProperties = new TextProperties();
		private Independentsoft.Office.Drawing.ExtensionList extensionList;

		public ChartCategoryAxis()
		{
		}

		/// <summary>
		/// The reader is expected on the c:catAx start element. For an empty &lt;c:catAx/&gt; the
		/// end test in Parse matches on the first pass and nothing else is read.
		/// </summary>
		internal ChartCategoryAxis(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string endElementLocalName = "catAx";

			// Each pass inspects the current node, dispatches at most one child by local name and
			// chart namespace, then checks for the closing catAx tag, and only then advances.
			// Nodes that match no branch, including elements from other namespaces, are passed
			// over one Read at a time.
			while (true)
			{
				if (reader.XmlReader.LocalName == "auto" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string attributeValue = reader.XmlReader.GetAttribute("val");
					// An auto element with a missing or empty val counts as true. delete and
					// noMultiLvlLbl follow the same rule.
					auto = attributeValue != null && attributeValue.Length > 0 ? ChartsEnumUtil.ParseBoolean(attributeValue) : true;
				}
				else if (reader.XmlReader.LocalName == "axId" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string val = reader.XmlReader.GetAttribute("val");
					if (val != null && val.Length > 0)
					{
						// Int64.Parse uses the current culture and throws on text that is not an
						// integer or does not fit in a long. With val="42", id becomes 42.
						id = Int64.Parse(val);
					}
				}
				else if (reader.XmlReader.LocalName == "axPos" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string val = reader.XmlReader.GetAttribute("val");
					if (val != null && val.Length > 0)
					{
						position = ChartsEnumUtil.ParseAxisPosition(val);
					}
				}
				else if (reader.XmlReader.LocalName == "crossAx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string val = reader.XmlReader.GetAttribute("val");
					if (val != null && val.Length > 0)
					{
						crossingAxisID = Int64.Parse(val);
					}
				}
				else if (reader.XmlReader.LocalName == "crosses" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string val = reader.XmlReader.GetAttribute("val");
					if (val != null && val.Length > 0)
					{
						crosses = ChartsEnumUtil.ParseCrosses(val);
					}
				}
				else if (reader.XmlReader.LocalName == "crossesAt" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string val = reader.XmlReader.GetAttribute("val");
					if (val != null && val.Length > 0)
					{
						// The invariant culture makes "2.5" parse as 2.5 on any machine locale.
						// ToString formats with the same culture, so the value round-trips.
						crossesValue = Double.Parse(val, System.Globalization.CultureInfo.InvariantCulture);
					}
				}
				else if (reader.XmlReader.LocalName == "delete" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string val = reader.XmlReader.GetAttribute("val");
					delete = val != null && val.Length > 0 ? ChartsEnumUtil.ParseBoolean(val) : true;
				}
				else if (reader.XmlReader.LocalName == "lblAlgn" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string val = reader.XmlReader.GetAttribute("val");
					if (val != null && val.Length > 0)
					{
						labelAlignment = ChartsEnumUtil.ParseLabelAlignment(val);
					}
				}
				else if (reader.XmlReader.LocalName == "lblOffset" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string val = reader.XmlReader.GetAttribute("val");
					if (val != null && val.Length > 0)
					{
						// Int32.Parse throws on non-numeric text or values outside the int range.
						labelOffset = Int32.Parse(val);
					}
				}
				else if (reader.XmlReader.LocalName == "majorGridlines" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					// Complex children such as gridlines, number format, scaling, title and text
					// properties are built from the same reader and advance it themselves. The end
					// check below then runs on wherever they leave it.
					majorGridlines = new MajorGridlines(reader);
				}
				else if (reader.XmlReader.LocalName == "majorTickMark" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string val = reader.XmlReader.GetAttribute("val");
					if (val != null && val.Length > 0)
					{
						majorTickMark = ChartsEnumUtil.ParseTickMark(val);
					}
				}
				else if (reader.XmlReader.LocalName == "minorGridlines" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					minorGridlines = new MinorGridlines(reader);
				}
				else if (reader.XmlReader.LocalName == "minorTickMark" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string val = reader.XmlReader.GetAttribute("val");
					if (val != null && val.Length > 0)
					{
						minorTickMark = ChartsEnumUtil.ParseTickMark(val);
					}
				}
				else if (reader.XmlReader.LocalName == "noMultiLvlLbl" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string attributeValue = reader.XmlReader.GetAttribute("val");
					if (attributeValue != null && attributeValue.Length > 0)
					{
						noMultiLevelLabels = ChartsEnumUtil.ParseBoolean(attributeValue);
					}
					else
					{
						// A bare <c:noMultiLvlLbl/> with no val is treated as true.
						noMultiLevelLabels = true;
					}
				}
				else if (reader.XmlReader.LocalName == "numFmt" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					numberFormat = new NumberFormat(reader);
				}
				else if (reader.XmlReader.LocalName == "scaling" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					scaling = new Scaling(reader);
				}
				else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					// Replaces the default empty shape properties, so the most recent spPr wins.
					shapeProperties = new ChartShapeProperties(reader);
				}
				else if (reader.XmlReader.LocalName == "tickLblPos" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string val = reader.XmlReader.GetAttribute("val");
					if (val != null && val.Length > 0)
					{
						tickLabelPosition = ChartsEnumUtil.ParseTickLabelPosition(val);
					}
				}
				else if (reader.XmlReader.LocalName == "tickLblSkip" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string val = reader.XmlReader.GetAttribute("val");
					if (val != null && val.Length > 0)
					{
						tickLabelSkip = Int32.Parse(val);
					}
				}
				else if (reader.XmlReader.LocalName == "tickMarkSkip" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string val = reader.XmlReader.GetAttribute("val");
					if (val != null && val.Length > 0)
					{
						tickMarkSkip = Int32.Parse(val);
					}
				}
				else if (reader.XmlReader.LocalName == "title" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					title = new Title(reader);
				}
				else if (reader.XmlReader.LocalName == "txPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					textProperties = new TextProperties(reader);
				}
				else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
				}

				// The IsEmptyElement test handles a self-closing <c:catAx/>, which produces no
				// separate end node to stop on.
				if (reader.XmlReader.LocalName == endElementLocalName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Clone copies value fields directly and deep-clones the objects, so the copy shares
		/// no instance with the original.
		/// </summary>
		public ChartCategoryAxis Clone()
		{
			ChartCategoryAxis chartCategoryAxis = new ChartCategoryAxis();

			// Nullable and sentinel values are copied as they are, so the clone omits exactly the
			// same elements from its XML as the source does.
			chartCategoryAxis.auto = auto;
			chartCategoryAxis.id = id;
			chartCategoryAxis.crossingAxisID = crossingAxisID;
			chartCategoryAxis.crosses = crosses;
			chartCategoryAxis.crossesValue = crossesValue;
			chartCategoryAxis.delete = delete;
			chartCategoryAxis.labelAlignment = labelAlignment;
			chartCategoryAxis.labelOffset = labelOffset;
			chartCategoryAxis.position = position;

			if (majorGridlines != null)
			{
				chartCategoryAxis.majorGridlines = majorGridlines.Clone();
			}

			chartCategoryAxis.majorTickMark = majorTickMark;

			if (minorGridlines != null)
			{
				chartCategoryAxis.minorGridlines = minorGridlines.Clone();
			}

			chartCategoryAxis.minorTickMark = minorTickMark;
			chartCategoryAxis.noMultiLevelLabels = noMultiLevelLabels;

			if (numberFormat != null)
			{
				chartCategoryAxis.numberFormat = numberFormat.Clone();
			}

			if (scaling != null)
			{
				chartCategoryAxis.scaling = scaling.Clone();
			}

			if (title != null)
			{
				chartCategoryAxis.title = title.Clone();
			}

			// No null check is needed here, since these two objects are never null in this class.
			chartCategoryAxis.shapeProperties = shapeProperties.Clone();
			chartCategoryAxis.tickLabelPosition = tickLabelPosition;
			chartCategoryAxis.tickLabelSkip = tickLabelSkip;
			chartCategoryAxis.tickMarkSkip = tickMarkSkip;
			chartCategoryAxis.textProperties = textProperties.Clone();

            if (extensionList != null)
            {
                chartCategoryAxis.extensionList = extensionList.Clone();
            }

            return chartCategoryAxis;
		}

		/// <summary>
		/// The explicit IAxis implementation returns the typed clone, so a caller holding only the
		/// interface still gets a full ChartCategoryAxis copy.
		/// </summary>
		IAxis IAxis.Clone()
		{
			return Clone();
		}

		public override string ToString()
		{
			// The output order is fixed by this method, not by the order the elements were read.
			// For example, axId is written before scaling even if the input listed them the other
			// way round.
			string xml = "<c:catAx>";

			if (id != -1)
			{
				xml += "<c:axId val=\"" + id.ToString() + "\" />";
			}

			// Scaling is always emitted. When none is set, an empty c:scaling element takes its
			// place.
			xml += scaling != null ? scaling.ToString() : "<c:scaling></c:scaling>";

			if (delete != null)
			{
				// Nullable flags are written as "1" or "0". With delete == false the output is
				// <c:delete val="0" />.
				xml += delete.Value == true ? "<c:delete val=\"1\" />" : "<c:delete val=\"0\" />";
			}

			if (position != AxisPosition.None)
			{
				xml += "<c:axPos val=\"" + ChartsEnumUtil.ParseAxisPosition(position) + "\" />";
			}

			if (majorGridlines != null)
			{
				xml += majorGridlines.ToString();
			}

			if (minorGridlines != null)
			{
				xml += minorGridlines.ToString();
			}

			if (title != null)
			{
				xml += title.ToString();
			}

			if (numberFormat != null)
			{
				xml += numberFormat.ToString();
			}

			// Both tick marks are written unconditionally, even while they still hold their None
			// default.
			xml += "<c:majorTickMark val=\"" + ChartsEnumUtil.ParseTickMark(majorTickMark) + "\" />";
			xml += "<c:minorTickMark val=\"" + ChartsEnumUtil.ParseTickMark(minorTickMark) + "\" />";

			if (tickLabelPosition != TickLabelPosition.None)
			{
				xml += "<c:tickLblPos val=\"" + ChartsEnumUtil.ParseTickLabelPosition(tickLabelPosition) + "\" />";
			}

			// The shape XML is generated first and tested with IsEmpty, so an untouched default
			// object adds nothing to the output. Text properties below follow the same pattern.
			string shapeXml = shapeProperties.ToString();

			if (!ChartShapeProperties.IsEmpty(shapeXml))
			{
				xml += shapeXml;
			}

			string textXml = textProperties.ToString();

			if (!TextProperties.IsEmpty(textXml))
			{
				xml += textXml;
			}

			if (crossingAxisID != -1)
			{
				xml += "<c:crossAx val=\"" + crossingAxisID.ToString() + "\" />";
			}

			if (crosses != Crosses.None)
			{
				xml += "<c:crosses val=\"" + ChartsEnumUtil.ParseCrosses(crosses) + "\" />";
			}

			// With the default double.MinValue nothing is written. With crossesValue = 2.5 the
			// output is <c:crossesAt val="2.5" />.
			if (crossesValue > Double.MinValue)
			{
				xml += "<c:crossesAt val=\"" + crossesValue.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\" />";
			}

			if (auto != null)
			{
				xml += auto.Value == true ? "<c:auto val=\"1\" />" : "<c:auto val=\"0\" />";
			}

			if (labelAlignment != LabelAlignment.None)
			{
				xml += "<c:lblAlgn val=\"" + ChartsEnumUtil.ParseLabelAlignment(labelAlignment) + "\" />";
			}

			// With labelOffset = 100 the output is <c:lblOffset val="100" />. With -1 the element
			// is omitted.
			if (labelOffset > -1)
			{
				xml += "<c:lblOffset val=\"" + labelOffset.ToString() + "\" />";
			}

			if (tickLabelSkip > -1)
			{
				xml += "<c:tickLblSkip val=\"" + tickLabelSkip.ToString() + "\" />";
			}

			if (tickMarkSkip > -1)
			{
				xml += "<c:tickMarkSkip val=\"" + tickMarkSkip.ToString() + "\" />";
			}

			if (noMultiLevelLabels != null)
			{
				xml += noMultiLevelLabels.Value == true ? "<c:noMultiLvlLbl val=\"1\" />" : "<c:noMultiLvlLbl val=\"0\" />";
			}

			if (extensionList != null)
			{
				// The extension list is serialized under the element name passed in, here
				// c:extLst.
				xml += extensionList.ToXml("c:extLst");
			}

			xml += "</c:catAx>";

			return xml;
		}

        public Independentsoft.Office.Drawing.ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        public bool Auto
		{
			// An unset flag reads as false, so the getter cannot tell an absent element from
			// val="0". Any assignment makes ToString emit the element.
			get { return auto ?? default(bool); }
			set { auto = value; }
		}

		/// <summary>
		/// Assigning -1 removes c:axId from the output.
		/// </summary>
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

		/// <summary>
		/// Assigning double.MinValue removes c:crossesAt from the output.
		/// </summary>
		public double CrossesValue
		{
			get { return crossesValue; }
			set { crossesValue = value; }
		}

		public bool Delete
		{
			// An unset value reads as false here as well. Setting false still makes ToString write
			// <c:delete val="0" />.
			get { return delete ?? default(bool); }
			set { delete = value; }
		}

		public LabelAlignment LabelAlignment
		{
			get { return labelAlignment; }
			set { labelAlignment = value; }
		}

		/// <summary>
		/// Negative values suppress c:lblOffset. TickLabelSkip and TickMarkSkip below behave the
		/// same way.
		/// </summary>
		public int LabelOffset
		{
			get { return labelOffset; }
			set { labelOffset = value; }
		}

		public MajorGridlines MajorGridlines
		{
			get { return majorGridlines; }
			set { majorGridlines = value; }
		}

		public TickMark MajorTickMark
		{
			get { return majorTickMark; }
			set { majorTickMark = value; }
		}

		public MinorGridlines MinorGridlines
		{
			get { return minorGridlines; }
			set { minorGridlines = value; }
		}

		public TickMark MinorTickMark
		{
			get { return minorTickMark; }
			set { minorTickMark = value; }
		}

		public NumberFormat NumberFormat
		{
			get { return numberFormat; }
			set { numberFormat = value; }
		}

		public bool NoMultiLevelLabels
		{
			// An unset value reads as false. Once assigned, c:noMultiLvlLbl is always written.
			get { return noMultiLevelLabels ?? default(bool); }
			set { noMultiLevelLabels = value; }
		}

		public Scaling Scaling
		{
			get { return scaling; }
			set { scaling = value; }
		}

		public Title Title
		{
			get { return title; }
			set { title = value; }
		}

		/// <summary>
		/// This property has no setter, so callers change the existing shape properties object in
		/// place. TextProperties works the same way.
		/// </summary>
		public ChartShapeProperties ChartShapeProperties
		{
			get { return shapeProperties; }
		}

		public TickLabelPosition TickLabelPosition
		{
			get { return tickLabelPosition; }
			set { tickLabelPosition = value; }
		}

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

		public TextProperties TextProperties
		{
			get { return textProperties; }
		}
	}

	/// <summary>
	/// Holds the children of the c:chart element. Most fields are internal, so other code in the
	/// same assembly can read and set them directly.
	/// </summary>
	internal class ChartElement
	{
		/// <summary>
		/// As in the axis class, null means absent for these nullable flags, and ToString writes
		/// them only when they are non-null.
		/// </summary>
		internal bool? autoTitleDeleted;
		internal BackWall backWall;
		internal DisplayBlanksAs displayBlanksAs = DisplayBlanksAs.None;
		internal Floor floor;
		internal Legend legend;
		/// <summary>
		/// The list starts empty and Parse appends to it. ToString writes c:pivotFmts only when the
		/// list has items, so an empty &lt;c:pivotFmts/&gt; read in is dropped on output.
		/// </summary>
		internal IList<PivotFormat> pivotFormats = new List<PivotFormat>();
		internal PlotArea plotArea;
		internal bool? plotVisibleOnly;
		internal bool? showDataLabelsOverMaximum;
		internal SideWall sideWall;
		internal Title title;
		internal View3D view3D;
		/// <summary>
		/// Unlike the other fields, extensionList is private. In this class it is set only by Parse
		/// and carried over by Clone.
		/// </summary>
		private Independentsoft.Office.Drawing.ExtensionList extensionList;

		internal ChartElement()
		{
		}

		/// <summary>
		/// The reader is expected on the c:chart start element. A self-closing one ends parsing
		/// immediately.
		/// </summary>
		internal ChartElement(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string endElementLocalName = "chart";

			// This uses the same walk-dispatch-check-advance loop as the axis parser, stopping at
			// the closing chart tag or a self-closing chart element.
			while (true)
			{
				if (reader.XmlReader.LocalName == "autoTitleDeleted" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string val = reader.XmlReader.GetAttribute("val");
					if (val != null && val.Length > 0)
					{
						autoTitleDeleted = ChartsEnumUtil.ParseBoolean(val);
					}
					else
					{
						// A bare <c:autoTitleDeleted/> without val counts as true. plotVisOnly and
						// showDLblsOverMax are handled the same way.
						autoTitleDeleted = true;
					}
				}
				else if (reader.XmlReader.LocalName == "backWall" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					backWall = new BackWall(reader);
				}
				else if (reader.XmlReader.LocalName == "dispBlanksAs" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string val = reader.XmlReader.GetAttribute("val");
					if (val != null && val.Length > 0)
					{
						// If dispBlanksAs has no val, the field keeps None and the element is not
						// written back.
						displayBlanksAs = ChartsEnumUtil.ParseDisplayBlanksAs(val);
					}
				}
				else if (reader.XmlReader.LocalName == "floor" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					floor = new Floor(reader);
				}
				else if (reader.XmlReader.LocalName == "legend" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					legend = new Legend(reader);
				}
				else if (reader.XmlReader.LocalName == "pivotFmts" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					// This inner loop starts on the pivotFmts start element. Each pivotFmt is
					// parsed by PivotFormat from the shared reader and appended, so document order
					// is kept. A self-closing <c:pivotFmts/> stops at once with no items.
					while (true)
					{
						if (reader.XmlReader.LocalName == "pivotFmt" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
						{

							PivotFormat pivotFormat = new PivotFormat(reader);
							pivotFormats.Add(pivotFormat);
						}

						// The inner loop ends on the pivotFmts closing tag without reading past
						// it. The outer loop then checks that same node and advances.
						if (reader.XmlReader.LocalName == "pivotFmts" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
						{
							break;
						}
						reader.XmlReader.Read();
					}
				}
				else if (reader.XmlReader.LocalName == "plotArea" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					plotArea = new PlotArea(reader);
				}
				else if (reader.XmlReader.LocalName == "plotVisOnly" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string val = reader.XmlReader.GetAttribute("val");
					if (val != null && val.Length > 0)
					{
						plotVisibleOnly = ChartsEnumUtil.ParseBoolean(val);
					}
					else
					{
						plotVisibleOnly = true;
					}
				}
				else if (reader.XmlReader.LocalName == "showDLblsOverMax" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					string val = reader.XmlReader.GetAttribute("val");
					if (val != null && val.Length > 0)
					{
						showDataLabelsOverMaximum = ChartsEnumUtil.ParseBoolean(val);
					}
					else
					{
						showDataLabelsOverMaximum = true;
					}
				}
				else if (reader.XmlReader.LocalName == "sideWall" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					sideWall = new SideWall(reader);
				}
				else if (reader.XmlReader.LocalName == "title" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					title = new Title(reader);
				}
				else if (reader.XmlReader.LocalName == "view3D" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					view3D = new View3D(reader);
				}
				else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
				{
					extensionList = new Independentsoft.Office.Drawing.ExtensionList(reader);
				}

				if (reader.XmlReader.LocalName == endElementLocalName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Each pivot format is cloned into the new instance's own list in the same order, so the
		/// two lists share no items.
		/// </summary>
		internal ChartElement Clone()
		{
			ChartElement chartElement = new ChartElement();

			chartElement.autoTitleDeleted = autoTitleDeleted;

			if (backWall != null)
			{
				chartElement.backWall = backWall.Clone();
			}

			chartElement.displayBlanksAs = displayBlanksAs;

			if (floor != null)
			{
				chartElement.floor = floor.Clone();
			}

			if (legend != null)
			{
				chartElement.legend = legend.Clone();
			}

			foreach (PivotFormat pivotFormat in pivotFormats)
			{
				chartElement.pivotFormats.Add(pivotFormat.Clone());
			}

			if (plotArea != null)
			{
				chartElement.plotArea = plotArea.Clone();
			}

			chartElement.plotVisibleOnly = plotVisibleOnly;
			chartElement.showDataLabelsOverMaximum = showDataLabelsOverMaximum;

			if (sideWall != null)
			{
				chartElement.sideWall = sideWall.Clone();
			}

			if (title != null)
			{
				chartElement.title = title.Clone();
			}

			if (view3D != null)
			{
				chartElement.view3D = view3D.Clone();
			}

            if (extensionList != null)
            {
                chartElement.extensionList = extensionList.Clone();
            }

            return chartElement;
		}

		/// <summary>
		/// The output order is fixed: title, autoTitleDeleted, pivotFmts, view3D, floor, sideWall,
		/// backWall, plotArea, legend, plotVisOnly, dispBlanksAs, showDLblsOverMax, then extLst.
		/// Children are written only when set.
		/// </summary>
		public override string ToString()
		{
			string xml = "<c:chart>";

			if (title != null)
			{
				xml += title.ToString();
			}

			if (autoTitleDeleted != null)
			{
				xml += autoTitleDeleted.Value == true ? "<c:autoTitleDeleted val=\"1\" />" : "<c:autoTitleDeleted val=\"0\" />";
			}

			// The wrapper element is emitted only when at least one pivot format exists, so no
			// empty c:pivotFmts is ever written.
			if (pivotFormats.Count > 0)
			{
				xml += "<c:pivotFmts>";

				for (int i = 0; i < pivotFormats.Count; i++)
				{
					xml += pivotFormats[i].ToString();
				}

				xml += "</c:pivotFmts>";
			}

			if (view3D != null)
			{
				xml += view3D.ToString();
			}

			if (floor != null)
			{
				xml += floor.ToString();
			}

			if (sideWall != null)
			{
				xml += sideWall.ToString();
			}

			if (backWall != null)
			{
				xml += backWall.ToString();
			}

			if (plotArea != null)
			{
				xml += plotArea.ToString();
			}

			if (legend != null)
			{
				xml += legend.ToString();
			}

			if (plotVisibleOnly != null)
			{
				xml += plotVisibleOnly.Value == true ? "<c:plotVisOnly val=\"1\" />" : "<c:plotVisOnly val=\"0\" />";
			}

			if (displayBlanksAs != DisplayBlanksAs.None)
			{
				// Only a value other than None is converted back to its attribute text by
				// ChartsEnumUtil.
				xml += "<c:dispBlanksAs val=\"" + ChartsEnumUtil.ParseDisplayBlanksAs(displayBlanksAs) + "\" />";
			}

			if (showDataLabelsOverMaximum != null)
			{
				xml += showDataLabelsOverMaximum.Value == true ? "<c:showDLblsOverMax val=\"1\" />" : "<c:showDLblsOverMax val=\"0\" />";
			}

			if (extensionList != null)
			{
				xml += extensionList.ToXml("c:extLst");
			}

			// The closing tag is always appended, so even an instance with nothing set serializes
			// as <c:chart></c:chart>.
			xml += "</c:chart>";

			return xml;
		}
	}
}
