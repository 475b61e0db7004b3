using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Charts
{
	/// <summary>
	/// Models a chart date axis. Scalar fields use a sentinel for "unset": -1 for IDs, offsets and
	/// units, double.MinValue for the crossing value, and None for enums. ToString leaves out any
	/// field still holding its sentinel, so an untouched axis writes only the wrapper and the two
	/// tick-mark elements.
	/// </summary>
	public class DateAxis : IAxis
	{
		private bool auto = false;
		private long axisId = -1;
		private AxisPosition axisPosition = AxisPosition.None;
		private TimeUnit baseTimeUnit = TimeUnit.None;
		private long crossingAxisID = -1;
		private CrossBetween crossBetween = CrossBetween.None;
		private Crosses crosses = Crosses.None;
		private double crossesValue = double.MinValue;
		private bool delete = false;
		private int labelOffset = -1;
		private MajorGridlines majorGridlines;
		private TickMark majorTickMark = TickMark.None;
		private double majorUnit = -1;
		private TimeUnit majorTimeUnit = TimeUnit.None;
		private MinorGridlines minorGridlines;
		private TickMark minorTickMark = TickMark.None;
		private double minorUnit = -1;
		private TimeUnit minorTimeUnit = TimeUnit.None;
		private NumberFormat numberFormat;
		private Scaling scaling;
		private ChartShapeProperties chartShapeProperties = new ChartShapeProperties();
		private TickLabelPosition tickLabelPosition = TickLabelPosition.None;
		private Title title;
		private TextProperties textProperties = new TextProperties();

		/// <summary>
		/// Initializes a new instance of the DateAxis class.
		/// </summary>
		public DateAxis()
		{
		}

		internal DateAxis(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Walks the reader forward until it reaches the end of the dateAx element, or the element
		/// itself if it is empty. Child parsers such as Title or Scaling are built from the same
		/// reader, so the end check runs after them on wherever they leave it.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			// The only exit is the dateAx end check below. Each pass handles the current node,
			// then advances one node.
			while (true)
			{
				if (reader.LocalName == "auto" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.IsStartElement())
					{
						string id = reader.GetAttribute("val");

						// A missing or empty val attribute leaves the field at its default or
						// sentinel, so it is not written back out.
						if (id != null && id.Length > 0)
						{
							auto = Util.ParseBoolean(id);
						}
					}
				}
				else if (reader.LocalName == "axId" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.IsStartElement())
					{
						string id = reader.GetAttribute("val");

						if (id != null && id.Length > 0)
						{
							// long.Parse throws on non-numeric text. That exception ends the whole
							// parse of the axis.
							axisId = long.Parse(id);
						}
					}
				}
				else if (reader.LocalName == "axPos" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.IsStartElement())
					{
						string id = reader.GetAttribute("val");

						if (id != null && id.Length > 0)
						{
							axisPosition = Util.ParseAxisPosition(id);
						}
					}
				}
				else if (reader.LocalName == "baseTimeUnit" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.IsStartElement())
					{
						string id = reader.GetAttribute("val");

						if (id != null && id.Length > 0)
						{
							baseTimeUnit = Util.ParseTimeUnit(id);
						}
					}
				}
				else if (reader.LocalName == "crossAx" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.IsStartElement())
					{
						string id = reader.GetAttribute("val");

						if (id != null && id.Length > 0)
						{
							crossingAxisID = long.Parse(id);
						}
					}
				}
				else if (reader.LocalName == "crossBetween" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.IsStartElement())
					{
						string id = reader.GetAttribute("val");

						if (id != null && id.Length > 0)
						{
							crossBetween = Util.ParseCrossBetween(id);
						}
					}
				}
				else if (reader.LocalName == "crosses" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.IsStartElement())
					{
						string id = reader.GetAttribute("val");

						if (id != null && id.Length > 0)
						{
							crosses = Util.ParseCrosses(id);
						}
					}
				}
				else if (reader.LocalName == "crossesAt" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.IsStartElement())
					{
						string id = reader.GetAttribute("val");

						if (id != null && id.Length > 0)
						{
							// Parsed with the invariant culture so "1.5" reads the same on every
							// machine. ToString writes it back the same way.
							crossesValue = double.Parse(id, CultureInfo.InvariantCulture);
						}
					}
				}
				else if (reader.LocalName == "delete" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.IsStartElement())
					{
						string id = reader.GetAttribute("val");

						if (id != null && id.Length > 0)
						{
							delete = Util.ParseBoolean(id);
						}
					}
				}
				else if (reader.LocalName == "lblOffset" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.IsStartElement())
					{
						string id = reader.GetAttribute("val");

						if (id != null && id.Length > 0)
						{
							// int.Parse throws on non-numeric or out-of-range text, as at the axId
							// branch.
							labelOffset = int.Parse(id);
						}
					}
				}
				else if (reader.LocalName == "title" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.IsStartElement())
					{
						title = new Title(reader);
					}
				}
				else if (reader.LocalName == "majorGridlines" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.IsStartElement())
					{
						majorGridlines = new MajorGridlines(reader);
					}
				}
				else if (reader.LocalName == "majorTickMark" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.IsStartElement())
					{
						string id = reader.GetAttribute("val");

						if (id != null && id.Length > 0)
						{
							majorTickMark = Util.ParseTickMark(id);
						}
					}
				}
				else if (reader.LocalName == "majorUnit" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.IsStartElement())
					{
						string id = reader.GetAttribute("val");

						if (id != null && id.Length > 0)
						{
							majorUnit = double.Parse(id, CultureInfo.InvariantCulture);
						}
					}
				}
				else if (reader.LocalName == "majorTimeUnit" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.IsStartElement())
					{
						string id = reader.GetAttribute("val");

						if (id != null && id.Length > 0)
						{
							majorTimeUnit = Util.ParseTimeUnit(id);
						}
					}
				}
				else if (reader.LocalName == "minorGridlines" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.IsStartElement())
					{
						minorGridlines = new MinorGridlines(reader);
					}
				}
				else if (reader.LocalName == "minorTickMark" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.IsStartElement())
					{
						string id = reader.GetAttribute("val");

						if (id != null && id.Length > 0)
						{
							minorTickMark = Util.ParseTickMark(id);
						}
					}
				}
				else if (reader.LocalName == "minorUnit" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.IsStartElement())
					{
						string id = reader.GetAttribute("val");

						if (id != null && id.Length > 0)
						{
							minorUnit = double.Parse(id, CultureInfo.InvariantCulture);
						}
					}
				}
				else if (reader.LocalName == "minorTimeUnit" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.IsStartElement())
					{
						string id = reader.GetAttribute("val");

						if (id != null && id.Length > 0)
						{
							minorTimeUnit = Util.ParseTimeUnit(id);
						}
					}
				}
				else if (reader.LocalName == "numFmt" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.IsStartElement())
					{
						numberFormat = new NumberFormat(reader);
					}
				}
				else if (reader.LocalName == "scaling" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.IsStartElement())
					{
						scaling = new Scaling(reader);
					}
				}
				else if (reader.LocalName == "spPr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.IsStartElement())
					{
						// This replaces the instance created by the field initializer, so the
						// property always returns the parsed shape properties.
						chartShapeProperties = new ChartShapeProperties(reader);
					}
				}
				else if (reader.LocalName == "tickLblPos" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.IsStartElement())
					{
						string id = reader.GetAttribute("val");

						if (id != null && id.Length > 0)
						{
							tickLabelPosition = Util.ParseTickLabelPosition(id);
						}
					}
				}
				else if (reader.LocalName == "title" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.IsStartElement())
					{
						title = new Title(reader);
					}
				}
				else if (reader.LocalName == "txPr" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
				{
					if (reader.IsStartElement())
					{
						textProperties = new TextProperties(reader);
					}
				}
				// This check sits outside the else-if chain on purpose. It also sees the node a
				// child parser stopped on, and an empty dateAx ends the loop at once instead of
				// reading past it.
				if (reader.LocalName == "dateAx" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				// Runs only when the end check did not break, so the reader is left on the closing
				// dateAx node.
				reader.Read();
			}
		}


		/// <summary>
		/// Gets or sets a value indicating if the automatic settings are use.
		/// </summary>
		public bool Auto
		{
			get
			{
				return auto;
			}
			set
			{
				auto = value;
			}
		}

		/// <summary>
		/// Gets or sets the axis ID.
		/// </summary>
		public long ID
		{
			get
			{
				return axisId;
			}
			set
			{
				axisId = value;
			}
		}

		/// <summary>
		/// Gets or sets the axis position.
		/// </summary>
		public AxisPosition Position
		{
			get
			{
				return axisPosition;
			}
			set
			{
				axisPosition = value;
			}
		}

		/// <summary>
		/// Gets or sets the base time unit that is use when the axis is set to auto.
		/// </summary>
		public TimeUnit BaseTimeUnit
		{
			get
			{
				return baseTimeUnit;
			}
			set
			{
				baseTimeUnit = value;
			}
		}

		/// <summary>
		/// Gets or sets the ID of another axis that this axis crosses.
		/// </summary>
		public long CrossingAxisID
		{
			get
			{
				return crossingAxisID;
			}
			set
			{
				crossingAxisID = value;
			}
		}

		/// <summary>
		/// Gets or sets the cross between option is the axis crossing position.
		/// </summary>
		public CrossBetween CrossBetween
		{
			get
			{
				return crossBetween;
			}
			set
			{
				crossBetween = value;
			}
		}

		/// <summary>
		/// Gets or sets the "Crosses at" option on the Vertical Axis Crossing section of the Format Axis dialog box in the Excel user interface.
		/// </summary>
		public Crosses Crosses
		{
			get
			{
				return crosses;
			}
			set
			{
				crosses = value;
			}
		}

		/// <summary>
		/// Gets or sets the axis crossing value from the "Value" dialog box that is next to the "Crosses at" option on the Vertical Axis Crossing section of the Format Axis dialog box in the Excel user interface.
		/// </summary>
		public double CrossesValue
		{
			get
			{
				return crossesValue;
			}
			set
			{
				crossesValue = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating if the axis is deleted and the axis labels and tick marks are not displayed.
		/// </summary>
		public bool Delete
		{
			get
			{
				return delete;
			}
			set
			{
				delete = value;
			}
		}

		/// <summary>
		/// Gets or sets the number of the labels to offset from the axis starting point. This value is optional and defaults to the value placed when the element is absent. An example of this would be the "Number of categories between labels" setting in the Excel user interface.
		/// </summary>
		public int LabelOffset
		{
			get
			{
				return labelOffset;
			}
			set
			{
				labelOffset = value;
			}
		}

		/// <summary>
		/// Gets or sets the major gridlines.
		/// </summary>
		public MajorGridlines MajorGridlines
		{
			get
			{
				return majorGridlines;
			}
			set
			{
				majorGridlines = value;
			}
		}

		/// <summary>
		/// Gets or sets the major tick marks.
		/// </summary>
		public TickMark MajorTickMark
		{
			get
			{
				return majorTickMark;
			}
			set
			{
				majorTickMark = value;
			}
		}

		/// <summary>
		/// Gets or sets the major unit amount. It uses the major time unit if specified.
		/// </summary>
		public double MajorUnit
		{
			get
			{
				return majorUnit;
			}
			set
			{
				majorUnit = value;
			}
		}

		/// <summary>
		/// Gets or sets the major time unit.
		/// </summary>
		public TimeUnit MajorTimeUnit
		{
			get
			{
				return majorTimeUnit;
			}
			set
			{
				majorTimeUnit = value;
			}
		}

		/// <summary>
		/// Gets or sets the minor gridlines.
		/// </summary>
		public MinorGridlines MinorGridlines
		{
			get
			{
				return minorGridlines;
			}
			set
			{
				minorGridlines = value;
			}
		}

		/// <summary>
		/// Gets or sets the minor tick marks.
		/// </summary>
		public TickMark MinorTickMark
		{
			get
			{
				return minorTickMark;
			}
			set
			{
				minorTickMark = value;
			}
		}

		/// <summary>
		/// Gets or sets the minor unit amount. It uses the minor time unit if specified.
		/// </summary>
		public double MinorUnit
		{
			get
			{
				return minorUnit;
			}
			set
			{
				minorUnit = value;
			}
		}

		/// <summary>
		/// Gets or sets the minor time unit
		/// </summary>
		public TimeUnit MinorTimeUnit
		{
			get
			{
				return minorTimeUnit;
			}
			set
			{
				minorTimeUnit = value;
			}
		}

		/// <summary>
		/// Gets or sets the axis values number format.
		/// </summary>
		public NumberFormat NumberFormat
		{
			get
			{
				return numberFormat;
			}
			set
			{
				numberFormat = value;
			}
		}

		/// <summary>
		/// Gets or sets the scaling specifies the orientation and scaling of the chart as well as the min/max settings.
		/// </summary>
		public Scaling Scaling
		{
			get
			{
				return scaling;
			}
			set
			{
				scaling = value;
			}
		}

		/// <summary>
		/// Gets formatting information for the chart.
		/// </summary>
		public ChartShapeProperties ChartShapeProperties
		{
			// Read-only and initialized at construction, so this is never null. Callers change the
			// shape properties on the returned object rather than replacing it.
			get
			{
				return chartShapeProperties;
			}
		}

		/// <summary>
		/// Gets or sets the tick label positions.
		/// </summary>
		public TickLabelPosition TickLabelPosition
		{
			get
			{
				return tickLabelPosition;
			}
			set
			{
				tickLabelPosition = value;
			}
		}

		/// <summary>
		/// Gets or sets the axis title.
		/// </summary>
		public Title Title
		{
			get
			{
				return title;
			}
			set
			{
				title = value;
			}
		}

		/// <summary>
		/// Gets the axis text properties.
		/// </summary>
		public TextProperties TextProperties
		{
			// Read-only and initialized at construction, like ChartShapeProperties, so callers
			// edit this object in place.
			get
			{
				return textProperties;
			}
		}

		/// <summary>
		/// Creates a new instance of the DateAxis class that is the copy of the current instance.
		/// </summary>
		/// <returns>Returns a new instance of the DateAxis class that is the copy of the current instance.</returns>
		public DateAxis Clone()
		{
			// Builds a deep copy. Nested objects are cloned, so editing the copy does not change
			// this axis.
			DateAxis date = new DateAxis();

			date.auto = auto;
			date.axisId = axisId;
			date.axisPosition = axisPosition;
			date.baseTimeUnit = baseTimeUnit;
			date.crossingAxisID = crossingAxisID;
			date.crossBetween = crossBetween;
			date.crosses = crosses;
			date.crossesValue = crossesValue;
			date.delete = delete;
			date.labelOffset = labelOffset;

			// Optional parts that are null stay null on the copy, so the copy writes the same
			// elements as the source.
			if (majorGridlines != null)
			{
				date.majorGridlines = majorGridlines.Clone();
			}

			date.majorTickMark = majorTickMark;
			date.majorUnit = majorUnit;
			date.majorTimeUnit = majorTimeUnit;

			if (minorGridlines != null)
			{
				date.minorGridlines = minorGridlines.Clone();
			}

		    date.minorTickMark = minorTickMark;
		    date.minorUnit = minorUnit;
		    date.minorTimeUnit = minorTimeUnit;

		    if (numberFormat != null)
		    {
                date.numberFormat = numberFormat.Clone();                
		    }

		    if (scaling != null)
		    {
		        date.scaling = scaling.Clone();
		    }

		    // No null check is needed: this field and textProperties are set at construction and
		    // have no setter.
		    date.chartShapeProperties = chartShapeProperties.Clone();
			date.tickLabelPosition = tickLabelPosition;

		    if (title != null)
		    {
                date.title = title.Clone();
            }

            date.textProperties = textProperties.Clone();
			return date;
		}

	    /// <summary>
	    /// The interface version returns the same deep copy, typed as IAxis.
	    /// </summary>
	    IAxis IAxis.Clone()
	    {
	        return Clone();
	    }

		/// <summary>
		/// Returns the XML representation of the current instance.
		/// </summary>
		/// <returns>The XML representation of the current instance</returns>
		public override string ToString()
		{
			// Children are appended in the fixed sequence the chart schema gives for dateAx.
			// Consumers that validate against that schema reject out-of-order children, so keep
			// the order when adding elements.
			string xml = "<c:dateAx>";

			// IDs of -1 or below are treated as unset and not written. The same rule applies to
			// crossAx below.
			if(axisId > -1)
			{
				xml += "<c:axId val=\"" + axisId.ToString() + "\"/>";
			}

			if(scaling != null)
			{
				xml += scaling.ToString();
			}

			// False is not written, because leaving the element out already means the same thing
			// in this writer. The auto flag below is handled the same way.
			if(delete == true)
			{
				xml += "<c:delete val=\"1\"/>";
			}

			if(axisPosition != AxisPosition.None)
			{
				xml += "<c:axPos val=\"" + Util.ParseAxisPosition(axisPosition) + "\"/>";
			}

			if(majorGridlines != null)
			{
				xml += majorGridlines.ToString();
			}

			if(minorGridlines != null)
			{
				xml += minorGridlines.ToString();
			}

			if(title != null)
			{
				xml += title.ToString();
			}

			if(numberFormat != null)
			{
				xml += numberFormat.ToString();
			}

			// Both tick marks are always written, even when set to None. Whatever
			// Util.ParseTickMark returns for None ends up in the output.
			xml += "<c:majorTickMark val=\"" + Util.ParseTickMark(majorTickMark) + "\"/>";
			xml += "<c:minorTickMark val=\"" + Util.ParseTickMark(minorTickMark) + "\"/>";

			if(tickLabelPosition != TickLabelPosition.None)
			{
				xml += "<c:tickLblPos val=\"" + Util.ParseTickLabelPosition(tickLabelPosition) + "\"/>";
			}


			// The serialized text is checked rather than the object, so shape properties that
			// produce no markup add no empty element.
			string chartShapePropertiesString = chartShapeProperties.ToString();

			if(!ChartShapeProperties.IsNullOrEmpty(chartShapePropertiesString))
			{
				xml += chartShapePropertiesString;
			}

			string textPropertiesString = textProperties.ToString();

			if(!TextProperties.IsNullOrEmpty(textPropertiesString))
			{
				xml += textPropertiesString;
			}

			if(crossingAxisID > -1)
			{
				xml += "<c:crossAx val=\"" + crossingAxisID.ToString() + "\"/>";
			}

			if(crosses != Independentsoft.Office.Charts.Crosses.None)
			{
				xml += "<c:crosses val=\"" + Util.ParseCrosses(crosses) + "\"/>";
			}

			// double.MinValue marks "no crossing value". Any value set through CrossesValue is
			// greater and gets written.
			if(crossesValue > double.MinValue)
			{
				// Uses the invariant culture so the decimal separator is always a dot, whatever
				// the thread culture.
				xml += "<c:crossesAt val=\"" + crossesValue.ToString(CultureInfo.InvariantCulture) + "\"/>";
			}

			if(crossBetween != Independentsoft.Office.Charts.CrossBetween.None)
			{
				xml += "<c:crossBetween val=\"" + Util.ParseCrossBetween(crossBetween) + "\"/>";
			}

			if(auto == true)
			{
				xml += "<c:auto val=\"1\"/>";
			}

			// A label offset of 0 is written. Only -1 and below count as unset.
			if(labelOffset > -1)
			{
				xml += "<c:lblOffset val=\"" + labelOffset.ToString() + "\"/>";
			}

			if(baseTimeUnit != TimeUnit.None)
			{
				xml += "<c:baseTimeUnit val=\"" + Util.ParseTimeUnit(baseTimeUnit) + "\"/>";
			}

			// The unit amount and its time unit are written independently. For example, majorUnit
			// 3 with majorTimeUnit None writes only the number, and the reverse writes only the
			// unit.
			if(majorUnit > -1)
			{
				xml += "<c:majorUnit val=\"" + majorUnit.ToString(CultureInfo.InvariantCulture) + "\"/>";
			}

			if(majorTimeUnit != TimeUnit.None)
			{
				xml += "<c:majorTimeUnit val=\"" + Util.ParseTimeUnit(majorTimeUnit) + "\"/>";
			}

			if(minorUnit > -1)
			{
				xml += "<c:minorUnit val=\"" + minorUnit.ToString(CultureInfo.InvariantCulture) + "\"/>";
			}

			if(minorTimeUnit != TimeUnit.None)
			{
				xml += "<c:minorTimeUnit val=\"" + Util.ParseTimeUnit(minorTimeUnit) + "\"/>";
			}

			xml += "</c:dateAx>";

			return xml;
		}
	}
}
