/*
 * Models a chart value axis: it is read from a valAx element of a chart part and written back out
 * as valAx markup text. The internal constructor passes an XmlPartReader to Parse. Parse fills
 * fields from the child elements it recognises, building nested objects for elements with content
 * and reading the val attribute for simple ones. Fields for absent elements keep sentinel defaults
 * (-1, double.MinValue, None or null), and ToString checks those sentinels to decide which child
 * elements to emit. Clone builds a copy by cloning each non-null nested object, and the public
 * properties read and replace the same fields.
 */
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Charts
{
	/// <summary>
	/// Chart value axis.
	/// </summary>
	public class ValueAxis : IAxis
	{
		/// <summary>
		/// Stays -1 until set; ToString writes axId only for values above -1, so an ID of 0 is
		/// written but -1 is not.
		/// </summary>
		private long axisID = -1;
		private AxisPosition axisPosition = AxisPosition.None;
		/// <summary>
		/// Follows the same -1 rule as axisID, controlling whether crossAx is written.
		/// </summary>
		private long crossAxisID = -1;
		private CrossBetween crossBetween = CrossBetween.None;
		private Crosses crosses = Crosses.None;
		/// <summary>
		/// double.MinValue marks an unset crossing point; ToString writes crossesAt only for larger
		/// values, so even a large negative value such as -1000 is kept.
		/// </summary>
		private double crossesValue = double.MinValue;
		/// <summary>
		/// Written as val 1 or 0 on every ToString call, whether or not a delete element was ever
		/// read.
		/// </summary>
		private bool delete = false;
		private DisplayUnits displayUnits = null;
		private MajorGridlines majorGridlines = null;
		private TickMark majorTickmark = TickMark.None;
		/// <summary>
		/// -1 marks an unset unit; ToString writes majorUnit only when the value is greater than
		/// -1, so 0 or 2.5 are written while -1 or -3 are dropped.
		/// </summary>
		private double majorUnit = -1;
		private MinorGridlines minorGridlines = null;
		private TickMark minorTickmark = TickMark.None;
		/// <summary>
		/// Uses the same greater-than -1 rule as majorUnit when minorUnit is written.
		/// </summary>
		private double minorUnit = -1;
		private NumberFormat numberFormat = null;
		private Scaling scaling = null;
		/// <summary>
		/// Starts as an instance rather than null and has no property setter, so it is never null;
		/// ToString includes it only when ChartShapeProperties.IsEmpty rejects its rendered text.
		/// </summary>
		private ChartShapeProperties chartShapeProperties = new ChartShapeProperties();
		private TickLabelPosition tickLabelPosition = TickLabelPosition.None;
		private Title title = null;
		/// <summary>
		/// Like chartShapeProperties, starts non-null and is replaced only by Parse; ToString
		/// filters it through TextProperties.IsEmpty.
		/// </summary>
		private TextProperties textProperties = new TextProperties();

		public ValueAxis()
		{
		}

		/// <summary>
		/// The reader is handed straight to Parse, which runs until it reaches the end of the valAx
		/// element.
		/// </summary>
		internal ValueAxis(XmlPartReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Each child is matched by local name and the chart namespace; nodes that match no branch,
		/// including text and whitespace, are skipped by the loop's Read.
		/// </summary>
		private void Parse(XmlPartReader reader)
		{
			// Stops on the closing valAx tag or on a self-closing valAx, so <c:valAx/> leaves
			// every field at its default. The Read in the increment clause advances one node per
			// pass, including after each continue.
			for (; !(reader.XmlReader.LocalName == "valAx" && reader.XmlReader.NamespaceURI == Namespace.C && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)); reader.XmlReader.Read())
			{
				// Each branch acts only on start elements; an end tag with the same name matches
				// no other branch either, so the loop just reads past it.
				if (reader.XmlReader.LocalName == "axId" && reader.XmlReader.NamespaceURI == Namespace.C)
				{
					if (reader.XmlReader.IsStartElement())
					{
						string attributeValue_1 = reader.XmlReader.GetAttribute("val");
						// A missing or empty val attribute leaves axisID at -1, so no axId is
						// written back.
						if (attributeValue_1 != null && attributeValue_1.Length > 0)
						{
							axisID = long.Parse(attributeValue_1);
						}
						continue;
					}
				}
				if (reader.XmlReader.LocalName == "axPos" && reader.XmlReader.NamespaceURI == Namespace.C)
				{
					if (reader.XmlReader.IsStartElement())
					{
						string attributeValue_2 = reader.XmlReader.GetAttribute("val");
						if (attributeValue_2 != null && attributeValue_2.Length > 0)
						{
							axisPosition = Enums.ToAxisPosition(attributeValue_2);
						}
						continue;
					}
				}
				if (reader.XmlReader.LocalName == "crossAx" && reader.XmlReader.NamespaceURI == Namespace.C)
				{
					if (reader.XmlReader.IsStartElement())
					{
						string attributeValue_3 = reader.XmlReader.GetAttribute("val");
						if (attributeValue_3 != null && attributeValue_3.Length > 0)
						{
							crossAxisID = long.Parse(attributeValue_3);
						}
						continue;
					}
				}
				if (reader.XmlReader.LocalName == "crossBetween" && reader.XmlReader.NamespaceURI == Namespace.C)
				{
					if (reader.XmlReader.IsStartElement())
					{
						string attributeValue_4 = reader.XmlReader.GetAttribute("val");
						if (attributeValue_4 != null && attributeValue_4.Length > 0)
						{
							crossBetween = Enums.ToCrossBetween(attributeValue_4);
						}
						continue;
					}
				}
				if (reader.XmlReader.LocalName == "crosses" && reader.XmlReader.NamespaceURI == Namespace.C)
				{
					if (reader.XmlReader.IsStartElement())
					{
						string attributeValue_5 = reader.XmlReader.GetAttribute("val");
						if (attributeValue_5 != null && attributeValue_5.Length > 0)
						{
							crosses = Enums.ToCrosses(attributeValue_5);
						}
						continue;
					}
				}
				if (reader.XmlReader.LocalName == "crossesAt" && reader.XmlReader.NamespaceURI == Namespace.C)
				{
					if (reader.XmlReader.IsStartElement())
					{
						string attributeValue_6 = reader.XmlReader.GetAttribute("val");
						if (attributeValue_6 != null && attributeValue_6.Length > 0)
						{
							// Parsed with the invariant culture, so "1.5" reads as one and a half
							// whatever the machine's locale.
							crossesValue = double.Parse(attributeValue_6, CultureInfo.InvariantCulture);
						}
						continue;
					}
				}
				if (reader.XmlReader.LocalName == "delete" && reader.XmlReader.NamespaceURI == Namespace.C)
				{
					if (reader.XmlReader.IsStartElement())
					{
						string attributeValue_7 = reader.XmlReader.GetAttribute("val");
						if (attributeValue_7 != null && attributeValue_7.Length > 0)
						{
							// A delete element without a val attribute leaves the flag false.
							delete = Enums.ToBoolean(attributeValue_7);
						}
						continue;
					}
				}
				if (reader.XmlReader.LocalName == "title" && reader.XmlReader.NamespaceURI == Namespace.C)
				{
					if (reader.XmlReader.IsStartElement())
					{
						// The shared reader is passed to the nested constructor, so the Title
						// reads from the same position this loop is at.
						title = new Title(reader);
						continue;
					}
				}
				if (reader.XmlReader.LocalName == "dispUnits" && reader.XmlReader.NamespaceURI == Namespace.C)
				{
					if (reader.XmlReader.IsStartElement())
					{
						displayUnits = new DisplayUnits(reader);
						continue;
					}
				}
				if (reader.XmlReader.LocalName == "majorGridlines" && reader.XmlReader.NamespaceURI == Namespace.C)
				{
					if (reader.XmlReader.IsStartElement())
					{
						majorGridlines = new MajorGridlines(reader);
						continue;
					}
				}
				if (reader.XmlReader.LocalName == "majorTickMark" && reader.XmlReader.NamespaceURI == Namespace.C)
				{
					if (reader.XmlReader.IsStartElement())
					{
						string attributeValue_8 = reader.XmlReader.GetAttribute("val");
						if (attributeValue_8 != null && attributeValue_8.Length > 0)
						{
							majorTickmark = Enums.ToTickMark(attributeValue_8);
						}
						continue;
					}
				}
				if (reader.XmlReader.LocalName == "majorUnit" && reader.XmlReader.NamespaceURI == Namespace.C)
				{
					if (reader.XmlReader.IsStartElement())
					{
						string attributeValue_9 = reader.XmlReader.GetAttribute("val");
						if (attributeValue_9 != null && attributeValue_9.Length > 0)
						{
							// Parsed with the invariant culture, like crossesAt; a majorUnit of -1
							// read here is treated as unset when writing.
							majorUnit = double.Parse(attributeValue_9, CultureInfo.InvariantCulture);
						}
						continue;
					}
				}
				if (reader.XmlReader.LocalName == "minorGridlines" && reader.XmlReader.NamespaceURI == Namespace.C)
				{
					if (reader.XmlReader.IsStartElement())
					{
						minorGridlines = new MinorGridlines(reader);
						continue;
					}
				}
				if (reader.XmlReader.LocalName == "minorTickMark" && reader.XmlReader.NamespaceURI == Namespace.C)
				{
					if (reader.XmlReader.IsStartElement())
					{
						string attributeValue_10 = reader.XmlReader.GetAttribute("val");
						if (attributeValue_10 != null && attributeValue_10.Length > 0)
						{
							minorTickmark = Enums.ToTickMark(attributeValue_10);
						}
						continue;
					}
				}
				if (reader.XmlReader.LocalName == "minorUnit" && reader.XmlReader.NamespaceURI == Namespace.C)
				{
					if (reader.XmlReader.IsStartElement())
					{
						string attributeValue_11 = reader.XmlReader.GetAttribute("val");
						if (attributeValue_11 != null && attributeValue_11.Length > 0)
						{
							minorUnit = double.Parse(attributeValue_11, CultureInfo.InvariantCulture);
						}
						continue;
					}
				}
				if (reader.XmlReader.LocalName == "numFmt" && reader.XmlReader.NamespaceURI == Namespace.C)
				{
					if (reader.XmlReader.IsStartElement())
					{
						numberFormat = new NumberFormat(reader);
						continue;
					}
				}
				if (reader.XmlReader.LocalName == "scaling" && reader.XmlReader.NamespaceURI == Namespace.C)
				{
					if (reader.XmlReader.IsStartElement())
					{
						scaling = new Scaling(reader);
						continue;
					}
				}
				if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == Namespace.C)
				{
					if (reader.XmlReader.IsStartElement())
					{
						// Replaces the instance created with the axis by one read from spPr.
						chartShapeProperties = new ChartShapeProperties(reader);
						continue;
					}
				}
				if (reader.XmlReader.LocalName == "tickLblPos" && reader.XmlReader.NamespaceURI == Namespace.C)
				{
					if (reader.XmlReader.IsStartElement())
					{
						string attributeValue_12 = reader.XmlReader.GetAttribute("val");
						if (attributeValue_12 != null && attributeValue_12.Length > 0)
						{
							tickLabelPosition = Enums.ToTickLabelPosition(attributeValue_12);
						}
						continue;
					}
				}
				if (reader.XmlReader.LocalName == "txPr" && reader.XmlReader.NamespaceURI == Namespace.C)
				{
					if (reader.XmlReader.IsStartElement())
					{
						// As the last check, this branch needs no continue; the loop reads the
						// next node either way.
						textProperties = new TextProperties(reader);
					}
				}
			}
		}

		/// <summary>
		/// Deep clone
		/// </summary>
		/// <returns>New ValueAxis instance copied from the existing ValueAxis instance</returns>
		public ValueAxis Clone()
		{
			// Value-type fields are copied directly, and each nested object is copied through its
			// own Clone so the two axes do not share those members.
			ValueAxis valueAxis = new ValueAxis();
			valueAxis.axisID = axisID;
			valueAxis.axisPosition = axisPosition;
			valueAxis.crossAxisID = crossAxisID;
			valueAxis.crossBetween = crossBetween;
			valueAxis.crosses = crosses;
			valueAxis.crossesValue = crossesValue;
			valueAxis.delete = delete;
			// A null child stays null in the copy, matching the default of a new ValueAxis.
			if (displayUnits != null)
			{
				valueAxis.displayUnits = displayUnits.Clone();
			}

			if (majorGridlines != null)
			{
				valueAxis.majorGridlines = majorGridlines.Clone();
			}

			valueAxis.majorTickmark = majorTickmark;
			valueAxis.majorUnit = majorUnit;
			if (minorGridlines != null)
			{
				valueAxis.minorGridlines = minorGridlines.Clone();
			}

			valueAxis.minorTickmark = minorTickmark;
			valueAxis.minorUnit = minorUnit;
			if (numberFormat != null)
			{
				valueAxis.numberFormat = numberFormat.Clone();
			}

			if (scaling != null)
			{
				valueAxis.scaling = scaling.Clone();
			}

			// Cloned without a null check because this field and textProperties start non-null and
			// have no setter.
			valueAxis.chartShapeProperties = chartShapeProperties.Clone();
			valueAxis.tickLabelPosition = tickLabelPosition;
			if (title != null)
			{
				valueAxis.title = title.Clone();
			}

			valueAxis.textProperties = textProperties.Clone();
			return valueAxis;
		}

		/// <summary>
		/// Implements IAxis.Clone with the typed copy, so a caller holding an IAxis still gets a
		/// ValueAxis.
		/// </summary>
		IAxis IAxis.Clone()
		{
			return Clone();
		}

		public override string ToString()
		{
			// Builds the markup by concatenating child elements in a fixed order; null members
			// such as scaling add nothing, because string concatenation treats null as empty and
			// calls ToString on other objects.
			string text = "<c:valAx>";
			if (axisID > -1)
			{
				text = text + "<c:axId val=\"" + axisID + "\"/>";
			}

			text += scaling;
			// delete is always written as 1 or 0; axPos follows only when a position other than
			// None is set.
			text = ((delete ? (text + "<c:delete val=\"1\"/>") : (text + "<c:delete val=\"0\"/>")) + ((axisPosition != AxisPosition.None) ? ("<c:axPos val=\"" + Enums.ToString(axisPosition) + "\"/>") : ""));
			text += majorGridlines;
			text += minorGridlines;
			text += title;
			text += numberFormat;
			// Both tick marks are written on every call, including when they are still None.
			text = text + "<c:majorTickMark val=\"" + Enums.ToString(majorTickmark) + "\"/>";
			text = text + "<c:minorTickMark val=\"" + Enums.ToString(minorTickmark) + "\"/>";
			if (tickLabelPosition != TickLabelPosition.None)
			{
				text = text + "<c:tickLblPos val=\"" + Enums.ToString(tickLabelPosition) + "\"/>";
			}

			// The rendered string, not the object, is passed to IsEmpty to decide whether spPr is
			// included.
			string text2 = chartShapeProperties.ToString();
			if (!ChartShapeProperties.IsEmpty(text2))
			{
				text += text2;
			}

			string text3 = textProperties.ToString();
			if (!TextProperties.IsEmpty(text3))
			{
				text += text3;
			}

			// With crossAxisID 2 this appends <c:crossAx val="2"/>; the default -1 adds nothing.
			if (crossAxisID > -1)
			{
				text = text + "<c:crossAx val=\"" + crossAxisID + "\"/>";
			}

			if (crosses != Crosses.None)
			{
				text = text + "<c:crosses val=\"" + Enums.ToString(crosses) + "\"/>";
			}

			// Any value above double.MinValue is written with invariant formatting, so 0.5 becomes
			// val="0.5" even under a comma-decimal locale.
			if (crossesValue > double.MinValue)
			{
				text = text + "<c:crossesAt val=\"" + crossesValue.ToString(CultureInfo.InvariantCulture) + "\"/>";
			}

			if (crossBetween != CrossBetween.None)
			{
				text = text + "<c:crossBetween val=\"" + Enums.ToString(crossBetween) + "\"/>";
			}

			// The test is strict, so a unit of exactly -1 is treated as unset and omitted, while 0
			// is written.
			if (majorUnit > -1.0)
			{
				text = text + "<c:majorUnit val=\"" + majorUnit.ToString(CultureInfo.InvariantCulture) + "\"/>";
			}

			if (minorUnit > -1.0)
			{
				text = text + "<c:minorUnit val=\"" + minorUnit.ToString(CultureInfo.InvariantCulture) + "\"/>";
			}

			if (displayUnits != null)
			{
				text += displayUnits.ToString();
			}

			return text + "</c:valAx>";
		}

		/// <summary>
		/// Represents a unique ID of an axis.
		/// </summary>
		public long ID
		{
			get
			{
				return axisID;
			}
			// Setting -1 or lower keeps axId out of ToString's output.
			set
			{
				axisID = value;
			}
		}

		/// <summary>
		/// Represents the position of an axis.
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
		/// Represents the ID of the axis to cross.
		/// </summary>
		public long CrossingAxisID
		{
			get
			{
				return crossAxisID;
			}
			// Setting -1 or lower keeps crossAx out of ToString's output.
			set
			{
				crossAxisID = value;
			}
		}

		/// <summary>
		/// Represents the CrossBetween element.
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
		/// Represents the Crosses element.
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
		/// Represents the CrossesAt element.
		/// </summary>
		public double CrossesValue
		{
			get
			{
				return crossesValue;
			}
			// Assign double.MinValue to clear the value so ToString omits crossesAt.
			set
			{
				crossesValue = value;
			}
		}

		/// <summary>
		/// Represents a flag indicating whether the axis should be deleted.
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
		/// Represents the DisplayUnits element.
		/// </summary>
		public DisplayUnits DisplayUnits
		{
			get
			{
				return displayUnits;
			}
			set
			{
				displayUnits = value;
			}
		}

		/// <summary>
		/// Represents the MajorGridlines element.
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
		/// Represents the MajorTickMark element.
		/// </summary>
		public TickMark MajorTickMark
		{
			get
			{
				return majorTickmark;
			}
			set
			{
				majorTickmark = value;
			}
		}

		/// <summary>
		/// Represents the MajorUnit element.
		/// </summary>
		public double MajorUnit
		{
			get
			{
				return majorUnit;
			}
			// Values of -1 or lower are treated as unset when the axis is written.
			set
			{
				majorUnit = value;
			}
		}

		/// <summary>
		/// Represents the MinorGridlines element.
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
		/// Represents the MinorTickMark element.
		/// </summary>
		public TickMark MinorTickMark
		{
			get
			{
				return minorTickmark;
			}
			set
			{
				minorTickmark = value;
			}
		}

		/// <summary>
		/// Represents the MinorUnit element.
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
		/// Represents the NumberFormat element.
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
		/// Represents the Scaling element.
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
		/// Represents the ChartShapeProperties.
		/// </summary>
		public ChartShapeProperties ChartShapeProperties
		{
			// With no setter, callers change the shape properties by editing this instance in
			// place.
			get
			{
				return chartShapeProperties;
			}
		}

		/// <summary>
		/// Represents the TickLabelPosition.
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
		/// Represents the Title.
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
		/// Represents the TextProperties.
		/// </summary>
		public TextProperties TextProperties
		{
			// With no setter, callers change the text properties by editing this instance in
			// place.
			get
			{
				return textProperties;
			}
		}
	}
}
