/*
 * Turns a serAx chart element into typed settings and back. The internal constructor walks an
 * XmlReaderManager through the element's children, Clone makes a copy with its own nested objects,
 * and ToString rebuilds the markup from the fields. Simple child elements carry their value in a
 * val attribute and are stored directly. Nested elements such as gridlines, number format,
 * scaling, shape and text properties and title are handed the reader so they can build their own
 * objects. Fields that were never read keep their sentinel defaults and are skipped on output,
 * except the two tick marks, which ToString always writes.
 */
using System.Xml;
using System.Globalization;

namespace Independentsoft.Office.Charts
{
	/// <summary>
	/// Reads and writes one series axis element. Negative ids and skips, the None enum values and
	/// double.MinValue mean "not set", and ToString leaves such settings out.
	/// </summary>
	public class SeriesAxis : IAxis
	{
		private long id = -1;
		private AxisPosition position = AxisPosition.None;
		private long crossingAxisID =  -1;
		private Crosses crosses = Crosses.None;
		/// <summary>
		/// double.MinValue marks "unset" so that any real crossing point, including 0 or a
		/// negative, stays writable; ToString tests with &gt; so every other value is emitted.
		/// </summary>
		private double crossesValue = double.MinValue;
		private bool delete = false;
		private MajorGridlines majorGridLines;
		private TickMark majorTickMark =  TickMark.None;
		private MinorGridlines minorGridLines;
		private TickMark minorTickMark =  TickMark.None;
		private NumberFormat numberFormat;
		private Scaling scaling;
		/// <summary>
		/// Both property objects start non-null and are replaced only by parsed instances, never
		/// through a setter, which is why Clone and ToString call into them without null checks.
		/// </summary>
		private ChartShapeProperties chartShapeProperties = new ChartShapeProperties();
		private TickLabelPosition tickLabelPosition =  TickLabelPosition.None;
		private int tickLabelSkip = -1;
		private int tickMarkSkip = -1;
		private Title title;
        private TextProperties textProperties = new TextProperties();

        public SeriesAxis()
		{
			
		}
		
		/// <summary>
		/// Parsing starts at the reader's current node, so the caller must have it on the serAx
		/// start tag; the reader is left on the serAx end tag, or on the tag itself when it is
		/// empty.
		/// </summary>
		internal SeriesAxis(XmlReaderManager reader)
		{
			Parse(reader);
		}
		
		private void Parse(XmlReaderManager reader)
		{
			// Each pass inspects the current node; unknown elements and whitespace fall through to
			// the end check and the Read at the bottom, so they are skipped.
			while (true)
			{
				if (reader.LocalName == "axId" && reader.NamespaceURI == Namespace.A)
				{
					if (reader.IsStartElement())
					{
						// A missing or empty val leaves the field at its sentinel default; a
						// non-numeric val makes long.Parse throw, which ends the whole parse.
						string val = reader.GetAttribute("val");

						if (val != null && val.Length > 0)
						{
							id = long.Parse(val);
						}
					}

					// Reading here and jumping back with continue bypasses the Read at the bottom
					// of the loop, which would otherwise step over the node after this element,
					// such as the next sibling.
					reader.Read();
					continue;
				}
				else if (reader.LocalName == "axPos" && reader.NamespaceURI == Namespace.A)
				{
					if (reader.IsStartElement())
					{
						string val = reader.GetAttribute("val");

						if (val != null && val.Length > 0)
						{
							position = EnumConverter.ParseAxisPosition(val);
						}
					}

					reader.Read();
					continue;
				}
				else if (reader.LocalName == "crossAx" && reader.NamespaceURI == Namespace.A)
				{
					if (reader.IsStartElement())
					{
						string val = reader.GetAttribute("val");

						if (val != null && val.Length > 0)
						{
							crossingAxisID = long.Parse(val);
						}
					}

					reader.Read();
					continue;
				}
				else if (reader.LocalName == "crosses" && reader.NamespaceURI == Namespace.A)
				{
					if (reader.IsStartElement())
					{
						string val = reader.GetAttribute("val");

						if (val != null && val.Length > 0)
						{
							crosses = EnumConverter.ParseCrosses(val);
						}
					}

					reader.Read();
					continue;
				}
				else if (reader.LocalName == "crossesAt" && reader.NamespaceURI == Namespace.A)
				{
					if (reader.IsStartElement())
					{
						string val = reader.GetAttribute("val");

						if (val != null && val.Length > 0)
						{
							// The invariant culture makes "1.5" parse as one and a half under any
							// thread culture; the integer fields in this loop are parsed with the
							// current culture.
							crossesValue = double.Parse(val, System.Globalization.CultureInfo.InvariantCulture);
						}
					}

					reader.Read();
					continue;
				}
				else if (reader.LocalName == "delete" && reader.NamespaceURI == Namespace.A)
				{
					if (reader.IsStartElement())
					{
						string val = reader.GetAttribute("val");

						if (val != null && val.Length > 0)
						{
							delete = Conversion.ToBoolean(val);
						}
					}

					reader.Read();
					continue;
				}
				else if (reader.LocalName == "majorGridlines" && reader.NamespaceURI == Namespace.A)
				{
					if (reader.IsStartElement())
					{
						// There is no Read or continue here: after the nested constructor returns,
						// control drops to the serAx end check, and the Read at the bottom moves
						// past wherever the child left the reader.
						majorGridLines = new MajorGridlines(reader);
					}
				}
				else if (reader.LocalName == "majorTickMark" && reader.NamespaceURI == Namespace.A)
				{
					if (reader.IsStartElement())
					{
						string val = reader.GetAttribute("val");

						if (val != null && val.Length > 0)
						{
							majorTickMark = EnumConverter.ParseTickMark(val);
						}
					}

					reader.Read();
					continue;
				}
				else if (reader.LocalName == "minorGridlines" && reader.NamespaceURI == Namespace.A)
				{
					if (reader.IsStartElement())
					{
						minorGridLines = new MinorGridlines(reader);
					}
				}
				else if (reader.LocalName == "minorTickMark" && reader.NamespaceURI == Namespace.A)
				{
					if (reader.IsStartElement())
					{
						string val = reader.GetAttribute("val");

						if (val != null && val.Length > 0)
						{
							minorTickMark = EnumConverter.ParseTickMark(val);
						}
					}

					reader.Read();
					continue;
				}
				else if (reader.LocalName == "numFmt" && reader.NamespaceURI == Namespace.A)
				{
					if (reader.IsStartElement())
					{
						numberFormat = new NumberFormat(reader);
					}
				}	
				else if (reader.LocalName == "scaling" && reader.NamespaceURI == Namespace.A)
				{
					if (reader.IsStartElement())
					{
						scaling = new Scaling(reader);
					}
				}
				else if (reader.LocalName == "spPr" && reader.NamespaceURI == Namespace.A)
				{
					if (reader.IsStartElement())
					{
						chartShapeProperties = new ChartShapeProperties(reader);
					}
				}
				else if (reader.LocalName == "tickLblPos" && reader.NamespaceURI == Namespace.A)
				{
					if (reader.IsStartElement())
					{
						string val = reader.GetAttribute("val");

						if (val != null && val.Length > 0)
						{
							tickLabelPosition = EnumConverter.ParseTickLabelPosition(val);
						}
					}

					reader.Read();
					continue;
				}
				else if (reader.LocalName == "tickLblSkip" && reader.NamespaceURI == Namespace.A)
				{
					if (reader.IsStartElement())
					{
						string val = reader.GetAttribute("val");

						if (val != null && val.Length > 0)
						{
							tickLabelSkip = int.Parse(val);
						}
					}

					reader.Read();
					continue;
				}
				else if (reader.LocalName == "tickMarkSkip" && reader.NamespaceURI == Namespace.A)
				{
					if (reader.IsStartElement())
					{
						string val = reader.GetAttribute("val");

						if (val != null && val.Length > 0)
						{
							tickMarkSkip = int.Parse(val);
						}
					}

					reader.Read();
					continue;
				}
				else if (reader.LocalName == "title" && reader.NamespaceURI == Namespace.A)
				{
					if (reader.IsStartElement())
					{
						title = new Title(reader);
					}
				}
				else if (reader.LocalName == "txPr" && reader.NamespaceURI == Namespace.A)
				{
					if (reader.IsStartElement())
					{
						textProperties = new TextProperties(reader);
					}
				}
								
				// The check sits after the branches so that an empty <c:serAx/> ends the loop on
				// its first pass, while a full element ends when its closing tag is reached.
				if (reader.LocalName == "serAx" && reader.NamespaceURI == Namespace.A && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}


		public SeriesAxis Clone()
		{
			// Value settings are copied as they are, nested objects are replaced by their own
			// clones, and nested objects that are null stay null in the copy.
			SeriesAxis copy = new SeriesAxis();

			copy.id = id;
			copy.position = position;
			copy.crossingAxisID = crossingAxisID;
			copy.crosses = crosses;
			copy.crossesValue = crossesValue;
			copy.delete = delete;
			if(majorGridLines != null)
			{
				copy.majorGridLines = majorGridLines.Clone();
			}
			copy.majorTickMark = majorTickMark;
			if(minorGridLines != null)
			{
				copy.minorGridLines = minorGridLines.Clone();
			}
			copy.minorTickMark = minorTickMark;
			if(numberFormat != null)
			{
				copy.numberFormat = numberFormat.Clone();
			}
			if(scaling != null)
			{
				copy.scaling = scaling.Clone();
			}
			copy.chartShapeProperties = chartShapeProperties.Clone();
			copy.tickLabelPosition = tickLabelPosition;
			copy.tickLabelSkip = tickLabelSkip;
			copy.tickMarkSkip = tickMarkSkip;
			if(title != null)
			{
				copy.title = title.Clone();
			}
			copy.textProperties = textProperties.Clone();
            
            return copy;
		}

		/// <summary>
		/// The explicit interface version forwards to the typed Clone, so IAxis callers get the
		/// same copy.
		/// </summary>
		IAxis IAxis.Clone()
		{
			return this.Clone();
		}

		public override string ToString()
		{
			// Children are written in a fixed order, whatever order they were parsed in; for
			// example, id 3 with position None gives a string starting <c:serAx><c:axId val="3"/>
			// and no axPos element.
			string stringValue = "";

			stringValue += "<c:serAx>";

			// Zero is a valid id and is written; only negative values, such as the -1 default, are
			// omitted.
			if (id > -1)
			{
				stringValue += "<c:axId val=\"" + id.ToString() + "\"/>";
			}

			if (scaling != null)
			{
				stringValue += scaling.ToString();
			}

			// delete is written only when true, as val="1"; false produces no element.
			if (delete)
			{
				stringValue += "<c:delete val=\"1\"/>";
			}

			if (position != AxisPosition.None)
			{
                stringValue += "<c:axPos val=\"" + EnumConverter.ToString(position) + "\"/>";
			}

			if (majorGridLines != null)
			{
				stringValue += majorGridLines.ToString();
			}

			if (minorGridLines != null)
			{
				stringValue += minorGridLines.ToString();
			}

			if (title != null)
			{
				stringValue += title.ToString();
			}

			if (numberFormat != null)
			{
				stringValue += numberFormat.ToString();
			}

            // Unlike the other enum settings, both tick marks are written even when they hold
            // TickMark.None.
            stringValue += "<c:majorTickMark val=\"" + EnumConverter.ToString(majorTickMark) + "\"/>";

            stringValue += "<c:minorTickMark val=\"" + EnumConverter.ToString(minorTickMark) + "\"/>";

			if (tickLabelPosition != TickLabelPosition.None)
			{
				stringValue += "<c:tickLblPos val=\"" + EnumConverter.ToString(tickLabelPosition) + "\"/>";
			}

			// The shape and text properties are serialized first, and each is appended only when
			// its class's IsNotEmpty accepts the result.
			string temp = chartShapeProperties.ToString();
                
			if(ChartShapeProperties.IsNotEmpty(temp))
			{
				stringValue += temp;
			}

            string textPropertiesValue = textProperties.ToString();

            if ((TextProperties.IsNotEmpty(textPropertiesValue)))
            {
                stringValue += textPropertiesValue;
            }
                        
			if(crossingAxisID > -1)
			{
				stringValue += "<c:crossAx val=\"" + crossingAxisID.ToString() + "\"/>";
			}

			if(crosses != Crosses.None)
			{
                stringValue += "<c:crosses val=\"" + EnumConverter.ToString(crosses) + "\"/>";
			}

			if(crossesValue > double.MinValue)
			{
				// Invariant formatting keeps the decimal separator a dot, matching how Parse reads
				// the value back.
				stringValue += "<c:crossesAt val=\"" + crossesValue.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"/>";
			}

			// A skip of 0 is written; only negative values are omitted.
			if(tickLabelSkip > -1)
			{
				stringValue += "<c:tickLblSkip val=\"" + tickLabelSkip.ToString() + "\"/>";
			}

			if(tickMarkSkip > -1)
			{
				stringValue += "<c:tickMarkSkip val=\"" + tickMarkSkip.ToString() + "\"/>";
			}

			stringValue += "</c:serAx>";

			return stringValue;
		}

		/// <summary>
		/// The setters do no validation; assigning a negative id hides the axId element in
		/// ToString.
		/// </summary>
		public long ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		public AxisPosition Position
		{
			get
			{
				return position;
			}
			set
			{
				position = value;
			}
		}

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

		public MajorGridlines MajorGridlines
		{
			get
			{
				return majorGridLines;
			}
			set
			{
				majorGridLines = value;
			}
		}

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

		public MinorGridlines MinorGridlines
		{
			get
			{
				return minorGridLines;
			}
			set
			{
				minorGridLines = value;
			}
		}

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
		/// There is no setter, so callers change the held instance in place, and those changes
		/// appear in the next ToString and are copied by Clone.
		/// </summary>
		public ChartShapeProperties ChartShapeProperties
		{
			get
			{
				return chartShapeProperties;
			}
		}

		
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

		public int TickLabelSkip
		{
			get
			{
				return tickLabelSkip;
			}
			set
			{
				tickLabelSkip = value;
			}
		}

		public int TickMarkSkip
		{
			get
			{
				return tickMarkSkip;
			}
			set
			{
				tickMarkSkip = value;
			}
		}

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
		/// Read-only like ChartShapeProperties, so text settings are edited on the returned
		/// instance.
		/// </summary>
		public TextProperties TextProperties
		{
			get
			{
				return textProperties;
			}
		}
    }
}
