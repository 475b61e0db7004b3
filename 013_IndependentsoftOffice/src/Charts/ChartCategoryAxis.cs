using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Charts
{
	/// <summary>
	/// Specifies that the parent axis is a category axis indicating potentially non-continuous sets of data.
	/// </summary>
	public class ChartCategoryAxis : IAxis
	{
		private bool auto;
		private bool delete;
		private MajorGridlines majorGridlines;
		private MinorGridlines minorGridlines;
		/// <summary>
		/// The value -1 marks the axis id as absent; ToString emits axId only when id is zero or
		/// more. The same -1 rule applies to crossingAxisID, labelOffset, tickLabelSkip and
		/// tickMarkSkip.
		/// </summary>
		private long id = -1;
		private AxisPosition position = AxisPosition.None;
		private long crossingAxisID = -1;
		private Crosses crosses = Crosses.None;
		/// <summary>
		/// double.MinValue marks crossesAt as absent; ToString writes crossesAt only when the value
		/// is greater than this sentinel.
		/// </summary>
		private double crossesValue = double.MinValue;
		private bool noMultiLevelLabels;
		private LabelAlignment labelAlignment = LabelAlignment.None;
		private int labelOffset = -1;
		private TickMark majorTickMark = TickMark.None;
		private TickMark minorTickMark = TickMark.None;
		private NumberFormat numberFormat;
		private Scaling scaling;
		/// <summary>
		/// Shape and text properties start as empty instances rather than null, so ToString and
		/// Clone can call them without null checks; their getters have no setters, so they stay
		/// non-null unless Parse replaces them.
		/// </summary>
		private ChartShapeProperties chartShapeProperties = new ChartShapeProperties();
		private TickLabelPosition tickLabelPosition = TickLabelPosition.None;
		private int tickLabelSkip = -1;
		private int tickMarkSkip = -1;
		private Title title;
		private TextProperties textProperties = new TextProperties();

		public ChartCategoryAxis()
		{

		}

		/// <summary>
		/// The reader must be positioned on the catAx start element; on return it rests on the
		/// catAx end tag (or on the empty element itself), not past it.
		/// </summary>
		internal ChartCategoryAxis(X12Reader reader)
		{
			Parse(reader);
		}

		private void Parse(X12Reader reader)
		{
			// Each pass inspects the current node and then advances by one node, so unknown
			// children are skipped node by node rather than as whole subtrees.
			while (true)
			{
				if (reader.XmlReader.LocalName == "auto" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.XmlReader.IsStartElement())
					{
						string stringValue = reader.XmlReader.GetAttribute("val");

						// An absent or empty val attribute leaves the field at its default rather
						// than resetting it.
						if (stringValue != null && stringValue.Length > 0)
						{
							this.auto = ChartEnumConverter.ParseBoolean(stringValue);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "axId" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.XmlReader.IsStartElement())
					{
						string stringValue = reader.XmlReader.GetAttribute("val");

						if (stringValue != null && stringValue.Length > 0)
						{
							// Parsed with the current culture and no range check; a value outside
							// the long range or with non-digit text throws and aborts the whole
							// axis parse.
							this.id = long.Parse(stringValue);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "axPos" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.XmlReader.IsStartElement())
					{
						string stringValue = reader.XmlReader.GetAttribute("val");

						if (stringValue != null && stringValue.Length > 0)
						{
							this.position = ChartEnumConverter.ParseAxisPosition(stringValue);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "crossAx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.XmlReader.IsStartElement())
					{
						string stringValue = reader.XmlReader.GetAttribute("val");

						if (stringValue != null && stringValue.Length > 0)
						{
							this.crossingAxisID = long.Parse(stringValue);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "crosses" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.XmlReader.IsStartElement())
					{
						string stringValue = reader.XmlReader.GetAttribute("val");

						if (stringValue != null && stringValue.Length > 0)
						{
							this.crosses = ChartEnumConverter.ParseCrosses(stringValue);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "crossesAt" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.XmlReader.IsStartElement())
					{
						string stringValue = reader.XmlReader.GetAttribute("val");

						if (stringValue != null && stringValue.Length > 0)
						{
							// The invariant culture keeps a decimal point such as "1.5" readable
							// regardless of the machine's regional settings.
							this.crossesValue = double.Parse(stringValue, CultureInfo.InvariantCulture);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "delete" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.XmlReader.IsStartElement())
					{
						string stringValue = reader.XmlReader.GetAttribute("val");

						if (stringValue != null && stringValue.Length > 0)
						{
							this.delete = ChartEnumConverter.ParseBoolean(stringValue);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "lblAlgn" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.XmlReader.IsStartElement())
					{
						string stringValue = reader.XmlReader.GetAttribute("val");

						if (stringValue != null && stringValue.Length > 0)
						{
							this.labelAlignment = ChartEnumConverter.ParseLabelAlignment(stringValue);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "lblOffset" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.XmlReader.IsStartElement())
					{
						string stringValue = reader.XmlReader.GetAttribute("val");

						if (stringValue != null && stringValue.Length > 0)
						{
							this.labelOffset = int.Parse(stringValue);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "majorGridlines" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					// Gridlines, number format, scaling, shape properties, title and text
					// properties are parsed by their own constructors, which advance the same
					// reader through their child content before the loop reads on.
					if (reader.XmlReader.IsStartElement())
					{
						majorGridlines = new MajorGridlines(reader);
					}
				}
				else if (reader.XmlReader.LocalName == "majorTickMark" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.XmlReader.IsStartElement())
					{
						string stringValue = reader.XmlReader.GetAttribute("val");

						if (stringValue != null && stringValue.Length > 0)
						{
							this.majorTickMark = ChartEnumConverter.ParseTickMark(stringValue);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "minorGridlines" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.XmlReader.IsStartElement())
					{
						minorGridlines = new MinorGridlines(reader);
					}
				}
				else if (reader.XmlReader.LocalName == "minorTickMark" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.XmlReader.IsStartElement())
					{
						string stringValue = reader.XmlReader.GetAttribute("val");

						if (stringValue != null && stringValue.Length > 0)
						{
							this.minorTickMark = ChartEnumConverter.ParseTickMark(stringValue);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "noMultiLvlLbl" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.XmlReader.IsStartElement())
					{
						string stringValue = reader.XmlReader.GetAttribute("val");

						if (stringValue != null && stringValue.Length > 0)
						{
							this.noMultiLevelLabels = ChartEnumConverter.ParseBoolean(stringValue);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "numFmt" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.XmlReader.IsStartElement())
					{
						numberFormat = new NumberFormat(reader);
					}
				}
				else if (reader.XmlReader.LocalName == "scaling" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.XmlReader.IsStartElement())
					{
						scaling = new Scaling(reader);
					}
				}
				else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.XmlReader.IsStartElement())
					{
						chartShapeProperties = new ChartShapeProperties(reader);
					}
				}
				else if (reader.XmlReader.LocalName == "tickLblPos" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.XmlReader.IsStartElement())
					{
						string stringValue = reader.XmlReader.GetAttribute("val");

						if (stringValue != null && stringValue.Length > 0)
						{
							this.tickLabelPosition = ChartEnumConverter.ParseTickLabelPosition(stringValue);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "tickLblSkip" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.XmlReader.IsStartElement())
					{
						string stringValue = reader.XmlReader.GetAttribute("val");

						if (stringValue != null && stringValue.Length > 0)
						{
							this.tickLabelSkip = int.Parse(stringValue);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "tickMarkSkip" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.XmlReader.IsStartElement())
					{
						string stringValue = reader.XmlReader.GetAttribute("val");

						if (stringValue != null && stringValue.Length > 0)
						{
							this.tickMarkSkip = int.Parse(stringValue);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "title" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.XmlReader.IsStartElement())
					{
						title = new Title(reader);
					}
				}
				else if (reader.XmlReader.LocalName == "txPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.XmlReader.IsStartElement())
					{
						textProperties = new TextProperties(reader);
					}
				}

				// Stop only on the closing catAx tag or a self-closing catAx, after any child
				// branch above has run; a child element with the same local name would not match
				// because the namespace must also be the chart namespace. Reading past this point
				// would consume siblings of the axis.
				if (reader.XmlReader.LocalName == "catAx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true)) break;

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a new copy of the ChartCategoryAxis.
		/// </summary>
		///<returns>New ChartCategoryAxis.</returns>
		public ChartCategoryAxis Clone()
		{
			ChartCategoryAxis chartCategoryAxis = new ChartCategoryAxis();

			chartCategoryAxis.auto = this.auto;
			chartCategoryAxis.position = this.position;
			chartCategoryAxis.id = this.id;
			chartCategoryAxis.crossingAxisID = this.crossingAxisID;
			chartCategoryAxis.crosses = this.crosses;
			chartCategoryAxis.crossesValue = this.crossesValue;
			chartCategoryAxis.delete = this.delete;
			chartCategoryAxis.labelAlignment = this.labelAlignment;
			chartCategoryAxis.labelOffset = this.labelOffset;

			if (this.majorGridlines != null)
			{
				chartCategoryAxis.majorGridlines = this.majorGridlines.Clone();
			}

			chartCategoryAxis.majorTickMark = this.majorTickMark;

			if (this.minorGridlines != null)
			{
				chartCategoryAxis.minorGridlines = this.minorGridlines.Clone();
			}

			chartCategoryAxis.minorTickMark = this.minorTickMark;
			chartCategoryAxis.noMultiLevelLabels = this.noMultiLevelLabels;

			if (this.numberFormat != null)
			{
				chartCategoryAxis.numberFormat = this.numberFormat.Clone();
			}

			if (this.scaling != null)
			{
				chartCategoryAxis.scaling = this.scaling.Clone();
			}

			if (this.title != null)
			{
				chartCategoryAxis.title = title.Clone();
			}

			// These two are never null here, so they are cloned without a check.
			chartCategoryAxis.chartShapeProperties = this.chartShapeProperties.Clone();
			chartCategoryAxis.tickLabelPosition = this.tickLabelPosition;
			chartCategoryAxis.tickLabelSkip = this.tickLabelSkip;
			chartCategoryAxis.tickMarkSkip = this.tickMarkSkip;
			chartCategoryAxis.textProperties = this.textProperties.Clone();

			return chartCategoryAxis;
		}

		/// <summary>
		/// The explicit interface implementation lets IAxis callers clone while the public method
		/// keeps the concrete return type.
		/// </summary>
		IAxis IAxis.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Builds the catAx markup with the c prefix; the prefix must be bound to the chart
		/// namespace by the enclosing document. Child elements are written in a fixed order that
		/// the consuming schema expects, so new elements should be inserted at their schema
		/// position.
		/// </summary>
		public override string ToString()
		{
			String str = "";

			str += "<c:catAx>";

			if (id > -1)
			{
				str += "<c:axId val=\"" + id.ToString() + "\" />";
			}

			if (scaling != null)
			{
				str += scaling.ToString();
			}

			// delete is always written, as 1 or 0, unlike auto and noMultiLvlLbl, which are
			// written only when true.
			if (delete == true)
			{
				str += "<c:delete val=\"1\" />";
			}
			else
			{
				str += "<c:delete val=\"0\" />";
			}

			if (position != AxisPosition.None)
			{
				str += "<c:axPos val=\"" + ChartEnumConverter.ConvertAxisPosition(position) + "\" />";
			}

			if (majorGridlines != null)
			{
				str += majorGridlines.ToString();
			}

			if (minorGridlines != null)
			{
				str += minorGridlines.ToString();
			}

			if (title != null)
			{
				str += title.ToString();
			}
			if (numberFormat != null)
			{
				str += numberFormat.ToString();
			}

			// Tick marks are written even when still at None, relying on the converter to produce
			// a value for it.
			str += "<c:majorTickMark val=\"" + ChartEnumConverter.ConvertTickMark(this.majorTickMark) + "\" />";
			str += "<c:minorTickMark val=\"" + ChartEnumConverter.ConvertTickMark(this.minorTickMark) + "\" />";

			if (tickLabelPosition != TickLabelPosition.None)
			{
				str += "<c:tickLblPos val=\"" + ChartEnumConverter.ConvertTickLabelPosition(this.tickLabelPosition) + "\" />";
			}

			// Empty results are omitted so that unset shape and text properties add no empty
			// elements.
			string chartShapeValue = chartShapeProperties.ToString();

			if (chartShapeValue != null && chartShapeValue.Length > 0)
			{
				str += chartShapeValue;
			}

			string textPropertiesValue = textProperties.ToString();

			if (textPropertiesValue != null && textPropertiesValue.Length > 0)
			{
				str += textPropertiesValue;
			}

			if (crossingAxisID > -1)
			{
				str += "<c:crossAx val=\"" + crossingAxisID.ToString() + "\" />";
			}

			if (crosses != Crosses.None)
			{
				str += "<c:crosses val=\"" + ChartEnumConverter.ConvertCrosses(crosses) + "\" />";
			}

			// Any value above double.MinValue is written, including zero and negative values; the
			// invariant culture keeps the decimal separator a point.
			if (crossesValue > double.MinValue)
			{
				str += "<c:crossesAt val=\"" + crossesValue.ToString(CultureInfo.InvariantCulture) + "\" />";
			}

			if (auto == true)
			{
				str += "<c:auto val=\"1\" />";
			}

			if (labelAlignment != LabelAlignment.None)
			{
				str += "<c:lblAlgn val=\"" + ChartEnumConverter.ConvertLabelAlignment(labelAlignment) + "\" />";
			}

			if (labelOffset > -1)
			{
				str += "<c:lblOffset val=\"" + labelOffset.ToString() + "\" />";
			}

			if (tickLabelSkip > -1)
			{
				str += "<c:tickLblSkip val=\"" + tickLabelSkip.ToString() + "\" />";
			}

			if (tickMarkSkip > -1)
			{
				str += "<c:tickMarkSkip val=\"" + tickMarkSkip.ToString() + "\" />";
			}

			if (noMultiLevelLabels == true)
			{
				str += "<c:noMultiLvlLbl val=\"1\" />";
			}

			str += "</c:catAx>";

			return str;
		}

		/// <summary>
		/// Specifies if the category axis should automatically select between a category or timescale axis based on the underlying data.
		/// </summary>
		public bool Auto
		{
			get { return auto; }
			set { auto = value; }
		}

		/// <summary>
		/// Specifies the id of the axis.
		/// </summary>
		public long ID
		{
			get { return id; }
			set { id = value; }
		}

		/// <summary>
		/// Specifies the position of the axis within the chart.
		/// </summary>
		public AxisPosition Position
		{
			get { return position; }
			set { position = value; }
		}

		/// <summary>
		/// Specifies the ID of another axis that this axis is bound.
		/// <remarks>Note: The other axis in the binding is responsible for the placement of the axis in the chart than this axis.</remarks>
		/// </summary>
		public long CrossingAxisID
		{
			get { return crossingAxisID; }
			set { crossingAxisID = value; }
		}

		/// <summary>
		/// Specifies where this axis will cross another axis.
		/// <remarks>The axis which this axis crosses defines its axis position.</remarks>
		/// </summary>
		public Crosses Crosses
		{
			get { return crosses; }
			set { crosses = value; }
		}

		/// <summary>
		/// Specifies the value of this axis that the crossing axis crosses this axis at.
		/// </summary>
		public double CrossesValue
		{
			get { return crossesValue; }
			set { crossesValue = value; }
		}

		/// <summary>
		/// Specifies that the axis should be rendered or not rendered in the chart.
		/// </summary>
		public bool Delete
		{
			get { return delete; }
			set { delete = value; }
		}

		/// <summary>
		/// Specifies the alignment of the tick marked labels at their anchor points on this axis.
		/// </summary>
		public LabelAlignment LabelAlignment
		{
			get { return labelAlignment; }
			set { labelAlignment = value; }
		}

		/// <summary>
		/// Specifies the value of the distance between the axis label and the axis itself. The higher the value, the greater the distance between the value and the axis. Percents are represented as whole numbers. For example, 100% is represented as an integer of 100. Measurement is by points.
		/// </summary>
		public int LabelOffset
		{
			get { return labelOffset; }
			set { labelOffset = value; }
		}

		/// <summary>
		/// Specifies the major gridlines (also known as tick marks) that span the plot area served by this axis.
		/// </summary>
		public MajorGridlines MajorGridlines
		{
			get { return majorGridlines; }
			set { majorGridlines = value; }
		}

		/// <summary>
		/// Specifies how the major tick mark is drawn on the axis.
		/// </summary>
		public TickMark MajorTickMark
		{
			get { return majorTickMark; }
			set { majorTickMark = value; }
		}

		/// <summary>
		/// Specifies the minor gridlines (also known as tick marks) that span the plot area served by this axis.
		/// </summary>
		public MinorGridlines MinorGridlines
		{
			get { return minorGridlines; }
			set { minorGridlines = value; }
		}

		/// <summary>
		/// Specifies how the minor tick mark is drawn on the axis.
		/// </summary>
		public TickMark MinorTickMark
		{
			get { return minorTickMark; }
			set { minorTickMark = value; }
		}

		/// <summary>
		/// Specifies the number format for the tick marked labels.
		/// </summary>
		public NumberFormat NumberFormat
		{
			get { return numberFormat; }
			set { numberFormat = value; }
		}

		/// <summary>
		/// Specifies whether multiple, nested category labels should be displayed in a manner by the parent application.
		/// </summary>
		public bool NoMultiLevelLabels
		{
			get { return noMultiLevelLabels; }
			set { noMultiLevelLabels = value; }
		}

		/// <summary>
		/// Specifies the axis scaling.
		/// </summary>
		public Scaling Scaling
		{
			get { return scaling; }
			set { scaling = value; }
		}

		/// <summary>
		/// Specifies the title for a chart resource.
		/// </summary>
		public Title Title
		{
			get { return title; }
			set { title = value; }
		}

		/// <summary>
		/// Specifies the chart shape properties.
		/// </summary>
		public ChartShapeProperties ChartShapeProperties
		{
			get { return chartShapeProperties; }
		}

		/// <summary>
		/// Specifies the position of the tick mark labels relative to the axis.
		/// </summary>
		public TickLabelPosition TickLabelPosition
		{
			get { return tickLabelPosition; }
			set { tickLabelPosition = value; }
		}

		/// <summary>
		/// Specifies how many tick labels to skip between label that are drawn.
		/// </summary>
		public int TickLabelSkip
		{
			get { return tickLabelSkip; }
			set { tickLabelSkip = value; }
		}

		/// <summary>
		/// Specifies how many tick marks to skip between the ones that are drawn on the axis.
		/// </summary>
		public int TickMarkSkip
		{
			get { return tickMarkSkip; }
			set { tickMarkSkip = value; }
		}

		/// <summary>
		/// Specifies the text properties associated with this object.
		/// </summary>
		public TextProperties TextProperties
		{
			get { return textProperties; }
		}
	}
}
