using System;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	///  Specifies a border line.
	/// </summary>
	public class BottomLeftToTopRightBorderLine
	{
		private bool bevelLineJoin;
		private String extensionListXml;
		private GradientFill gradientFill;
		private HeadEnd headEnd;
		private NoFill noFill;
		private PatternFill patternFill;
		private bool roundLineJoin;
		private SolidFill solidFill;
		private TailEnd tailEnd;
		private System.Collections.Generic.IList<DashStop> dashStops = new System.Collections.Generic.List<DashStop>();
		private int miterJoinLimit = -1;
		private PresetLineDash presetLineDash = Independentsoft.Office.Drawing.PresetLineDash.None;
		private PenAlignmentType strokeAlignment = PenAlignmentType.None;
		private LineCap cap = Independentsoft.Office.Drawing.LineCap.None;
		private CompoundLineType compoundLineType = Independentsoft.Office.Drawing.CompoundLineType.None;
		private Unit lineWidth;

		public BottomLeftToTopRightBorderLine()
		{ 
		}

		internal BottomLeftToTopRightBorderLine(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads an lnBlToTr element from the drawing namespace. The reader must sit on the start tag,
		/// and it is left on the matching end tag, or on the tag itself if it is empty.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string drawingNamespace = "http://schemas.openxmlformats.org/drawingml/2006/main";
			string localName = "lnBlToTr";

			// Attributes are read before the loop because GetAttribute only sees the element the
			// reader is on, and the first Read moves it off.
			string strokeAlignment = reader.Reader.GetAttribute("algn");
			string cap = reader.Reader.GetAttribute("cap");
			string compoundLineType = reader.Reader.GetAttribute("cmpd");
			string width = reader.Reader.GetAttribute("w");

			// A missing or empty attribute leaves the field at its None or null default, so
			// ToString will leave that attribute out again.
			if (strokeAlignment != null && strokeAlignment.Length > 0)
			{
				this.strokeAlignment = OpenXmlConvert.ToPenAlignmentType(strokeAlignment);
			}

			if (cap != null && cap.Length > 0)
			{
				this.cap = OpenXmlConvert.ToLineCap(cap);
			}

			if (compoundLineType != null && compoundLineType.Length > 0)
			{
				this.compoundLineType = OpenXmlConvert.ToLineType(compoundLineType);
			}

			if (width != null && width.Length > 0)
			{
				// The width text is kept as a Unit; ToString writes it back in English metric
				// units.
				lineWidth = new Unit(width);
			}

			// Walks every node inside lnBlToTr. Any element not matched below is passed over by the Read
			// at the bottom, so unknown children are dropped, not kept.
			while (true)
			{
				if (reader.Reader.LocalName == "bevel" && reader.Reader.NamespaceURI == drawingNamespace && reader.Reader.IsStartElement())
				{
					this.bevelLineJoin = true;
				}
				else if (reader.Reader.LocalName == "custDash" && reader.Reader.NamespaceURI == drawingNamespace && reader.Reader.IsStartElement())
				{
					// Collects each ds child, in document order, until the custDash end tag. An
					// empty custDash adds no stops and ends the loop at once.
					while (true)
					{
						if (reader.Reader.LocalName == "ds" && reader.Reader.NamespaceURI == drawingNamespace && reader.Reader.IsStartElement())
						{
							DashStop dashStop = new DashStop(reader);
							this.dashStops.Add(dashStop);
						}

						if (reader.Reader.LocalName == "custDash" && reader.Reader.NamespaceURI == drawingNamespace && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
						{
							break;
						}

						reader.Reader.Read();
					}
				}
				else if (reader.Reader.LocalName == "gradFill" && reader.Reader.NamespaceURI == drawingNamespace && reader.Reader.IsStartElement())
				{
					gradientFill = new GradientFill(reader);
				}
				else if (reader.Reader.LocalName == "headEnd" && reader.Reader.NamespaceURI == drawingNamespace && reader.Reader.IsStartElement())
				{
					headEnd = new HeadEnd(reader);
				}
				else if (reader.Reader.LocalName == "miter" && reader.Reader.NamespaceURI == drawingNamespace && reader.Reader.IsStartElement())
				{
					// Int32.Parse throws on a value that is not an integer or does not fit in an
					// int. A missing lim leaves -1, which means "not set".
					string miterJoinLimit = reader.Reader.GetAttribute("lim");

					if (miterJoinLimit != null && miterJoinLimit.Length > 0)
					{
						this.miterJoinLimit = Int32.Parse(miterJoinLimit);
					}
				}
				else if (reader.Reader.LocalName == "noFill" && reader.Reader.NamespaceURI == drawingNamespace && reader.Reader.IsStartElement())
				{
					noFill = new NoFill();
				}
				else if (reader.Reader.LocalName == "pattFill" && reader.Reader.NamespaceURI == drawingNamespace && reader.Reader.IsStartElement())
				{
					patternFill = new PatternFill(reader);
				}
				else if (reader.Reader.LocalName == "prstDash" && reader.Reader.NamespaceURI == drawingNamespace && reader.Reader.IsStartElement())
				{
					string presetLineDash = reader.Reader.GetAttribute("val");

					if (presetLineDash != null && presetLineDash.Length > 0)
					{
						this.presetLineDash = OpenXmlConvert.ToPresetLineDash(presetLineDash);
					}
				}
				else if (reader.Reader.LocalName == "round" && reader.Reader.NamespaceURI == drawingNamespace && reader.Reader.IsStartElement())
				{
					this.roundLineJoin = true;
				}
				else if (reader.Reader.LocalName == "solidFill" && reader.Reader.NamespaceURI == drawingNamespace && reader.Reader.IsStartElement())
				{
					solidFill = new SolidFill(reader);
				}
				else if (reader.Reader.LocalName == "tailEnd" && reader.Reader.NamespaceURI == drawingNamespace && reader.Reader.IsStartElement())
				{
					tailEnd = new TailEnd(reader);
				}
				else if (reader.Reader.LocalName == "extLst" && reader.Reader.NamespaceURI == drawingNamespace && reader.Reader.IsStartElement())
				{
					// Skip and ReadInnerXml both leave the reader on the node after extLst. The
					// continue below stops the trailing Read from passing over that node, which
					// could be the lnBlToTr end tag.
					if (reader.Reader.IsEmptyElement)
					{
						reader.Reader.Skip();
					}
					else 
					{
						extensionListXml = reader.Reader.ReadInnerXml();
					}

					continue;
				}

				// The loop ends on lnBlToTr's own end tag, or on lnBlToTr itself when it is written as an
				// empty element.
				if (reader.Reader.LocalName == localName && reader.Reader.NamespaceURI == drawingNamespace && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}

				reader.Reader.Read();
			}
		}

		/// <summary>
		/// Builds a deep copy. Child objects and dash stops are cloned, so changing the copy never
		/// touches this line. Strings and enum values are copied as they are.
		/// </summary>
		public BottomLeftToTopRightBorderLine Clone()
		{
			BottomLeftToTopRightBorderLine copy = new BottomLeftToTopRightBorderLine();
			copy.strokeAlignment = strokeAlignment;

			if (lineWidth != null) 
			{
				copy.lineWidth = lineWidth.Clone();
			}

			copy.bevelLineJoin = bevelLineJoin;

			foreach (DashStop dashStop in dashStops)
			{
				copy.dashStops.Add(dashStop.Clone());
			}
			if (gradientFill != null) 
			{
				copy.gradientFill = gradientFill.Clone();
			}
			if (headEnd != null) 
			{
				copy.headEnd = headEnd.Clone();
			}
			copy.miterJoinLimit = miterJoinLimit;

			if (noFill != null) 
			{
				copy.noFill = noFill.Clone();
			}

			if (patternFill != null) 
			{
				copy.patternFill = patternFill.Clone();
			}
			copy.presetLineDash = presetLineDash;
			copy.roundLineJoin = roundLineJoin;
			
			if (solidFill != null) 
			{
				copy.solidFill = solidFill.Clone();
			}

			if (tailEnd != null) 
			{
				copy.tailEnd = tailEnd.Clone();
			}

			copy.cap = cap;
			copy.compoundLineType = compoundLineType;
			copy.extensionListXml = extensionListXml;

			return copy;
		}

		/// <summary>
		/// Writes an a:lnBlToTr element. Children come out in a fixed order: fills, dashes, joins, head
		/// and tail ends, then extLst. This does not depend on the order they were read in. Unset
		/// values are left out. Every fill that is set is written, even if more than one is set.
		/// </summary>
		public override String ToString()
		{
			// Holds only the attributes. The parts are joined so that each one starts with its own
			// leading space.
			String element = "";

			if (lineWidth != null)
			{
				element = element + " w=\"" + lineWidth.ToEnglishMetricUnit().ToString() + "\"";
			}

			if (cap != LineCap.None)
			{
				element = element + " cap=\"" + OpenXmlConvert.ToString(cap) + "\"";
			}

			if (compoundLineType != CompoundLineType.None)
			{
				element = element + " cmpd=\"" + OpenXmlConvert.ToString(compoundLineType) + "\"";
			}

			if (strokeAlignment != PenAlignmentType.None)
			{
				element = element + " algn=\"" + OpenXmlConvert.ToString(strokeAlignment) + "\"";
			}

			String value = "<a:lnBlToTr" + element + ">";

			if (noFill != null)
			{
				value += noFill.ToString();
			}

			if (solidFill != null)
			{
				value += solidFill.ToString();
			}

			if (gradientFill != null)
			{
				value += gradientFill.ToString();
			}

			if (patternFill != null)
			{
				value += patternFill.ToString();
			}

			if (presetLineDash != Independentsoft.Office.Drawing.PresetLineDash.None)
			{
				value += "<a:prstDash val=\"" + OpenXmlConvert.ToString(presetLineDash) + "\"/>";
			}

			// custDash is written only when there is at least one stop, so an empty list adds
			// nothing.
			if (dashStops.Count > 0)
			{
				value += "<a:custDash>";

				for (int i = 0; i < dashStops.Count; i++)
				{
					value += dashStops[i].ToString();
				}

				value += "</a:custDash>";
			}

			if (roundLineJoin)
			{
				value += "<a:round/>";
			}

			if (bevelLineJoin)
			{
				value += "<a:bevel/>";
			}

			// -1 is the "not set" marker. Zero and any positive limit are written. Values below -1
			// are left out just like -1.
			if (miterJoinLimit > -1)
			{
				value += "<a:miter lim=\"" + miterJoinLimit.ToString() + "\"/>";
			}

			if (headEnd != null)
			{
				value += headEnd.ToString();
			}

			if (tailEnd != null)
			{
				value += tailEnd.ToString();
			}

            // The stored inner XML is wrapped again here as it stands. It is not checked, so it
            // must already be well-formed markup.
            if (extensionListXml != null)
            {
                value += "<a:extLst>" + extensionListXml + "</a:extLst>";
            }

			value += "</a:lnBlToTr>";

			return value;
		}

		/// <summary> String formatted as XML that represents application-defined properties. Check Open XML documentation why using this property.
		/// </summary>
		public String ExtensionListXml
		{
			get { return extensionListXml; }
			set { extensionListXml = value; }
		}

		/// <summary> Represents the stroke alignment.
		/// </summary>
		public PenAlignmentType StrokeAlignment
		{
			get { return strokeAlignment; }
			set { strokeAlignment = value; }
		}

		/// <summary> Represents the cap of the line.
		/// </summary>
		public LineCap Cap
		{
			get { return cap; }
			set { cap = value; }
		}

		/// <summary> Gets or sets the compound line style.
		/// </summary>
		public CompoundLineType CompoundLineType
		{
			get { return compoundLineType; }
			set { compoundLineType = value; }
		}

		/// <summary> Gets or sets the value of the width attribute. 
		/// </summary>
		public Unit LineWidth
		{
			get { return lineWidth; }
			set { lineWidth = value; }
		}

		/// <summary> Gets or sets whether the line uses a bevel join. 
		/// </summary>
		public bool BevelLineJoin
		{
			get { return bevelLineJoin; }
			set { bevelLineJoin = value; }
		}

		/// <summary> Gets a reference to an IList(DashStop) collection. 
		/// </summary>
		public System.Collections.Generic.IList<DashStop> DashStops
		{
			// Only a getter is given. Callers change the stops by editing this list directly.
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
			// Use -1 to leave the miter element out.
			get { return miterJoinLimit; }
			set { miterJoinLimit = value; }
		}

		/// <summary> Represents the no fill setting of the line. 
		/// </summary>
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

		/// <summary> Gets or sets the value of the PresetLineDash attribute.
		/// </summary>
		public PresetLineDash PresetLineDash
		{
			get { return presetLineDash; }
			set { presetLineDash = value; }
		}
		
		/// <summary> Gets or sets whether the line uses a round join. 
		/// </summary>
		public bool RoundLineJoin
		{
			get { return roundLineJoin; }
			set { roundLineJoin = value; }
		}

		/// <summary> Represents the fill attribute in a solid fill line. 
		/// </summary>
		public SolidFill SolidFill
		{
			get { return solidFill; }
			set { solidFill = value; }
		}

		/// <summary> Gets or sets the line ending properties for the end of a line.
		/// </summary>
		public TailEnd TailEnd
		{
			get { return tailEnd; }
			set { tailEnd = value; }
		}
	}
}
