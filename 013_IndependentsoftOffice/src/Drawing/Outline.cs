/*
 * Reads and writes a DrawingML line outline element (`ln`). The internal constructor runs Parse on
 * a reader positioned at the element. Parse copies the width, cap, compound and alignment
 * attributes, then walks the child nodes until the closing or self-closing `ln`, building fill,
 * dash, join and arrow-end objects along the way. ToString writes the state back as `a:ln` markup,
 * emitting each attribute or child only when it differs from its unset value. Enum fields use None
 * and miterLimit uses -1 to mean absent, and child elements the loop does not match are read past
 * and not kept.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class Outline
	{
		/// <summary>
		/// Collects every ds child of every custDash element in document order, so a second
		/// custDash appends to this list rather than replacing it. The property exposes it only
		/// through a getter, so callers edit it in place.
		/// </summary>
		private System.Collections.Generic.IList<DashStop> dashStops = new System.Collections.Generic.List<DashStop>();

		private bool beveledline;

        /// <summary>
        /// Raw inner markup of extLst, written back unchanged between a:extLst tags; null means no
        /// extension list is written.
        /// </summary>
        private string extensionListXml;

		private GradientFill gradientFill;

		private HeadEnd headEnd;

		/// <summary>
		/// -1 marks the miter join as absent. ToString writes a:miter only for values above -1, so
		/// a limit of 0 is still written.
		/// </summary>
		private int miterLimit = -1;

		private NoFill noFill;

		private PatternFill patternFill;

		/// <summary>
		/// None here and in the other enum fields means ToString omits the matching attribute or
		/// element.
		/// </summary>
		private PenAlignmentType strokeAlignment = PenAlignmentType.None;

        private LineCap cap = LineCap.None;

		private PresetLineDash presetDash = PresetLineDash.None;

		/// <summary>
		/// Set by any prstDash element, even one without val, so ToString can still emit a bare
		/// prstDash while presetDash stays None.
		/// </summary>
		private bool       presetLine;

		private bool       roundLineJoin;

		private SolidFill  solidFill;

		private TailEnd    tailEnd;

		private CompoundLineType compoundLineType = CompoundLineType.None;

		/// <summary>
		/// Stays null unless a non-empty w attribute is parsed or a value is assigned; a null width
		/// omits the w attribute.
		/// </summary>
		private Unit width;

		public Outline()
		{
		}

		/// <summary>
		/// Expects partReader.Reader to sit on the ln start element. On return the reader rests on
		/// that element's end tag, or on the self-closing element itself.
		/// </summary>
		internal Outline(XmlPartReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlPartReader partReader)
		{
			XmlReader reader = partReader.Reader;

			if (reader.AttributeCount > 0 )
			{
				string strokeAlignment = reader.GetAttribute("algn");
				string cap             = reader.GetAttribute("cap");
				string compoundLineType = reader.GetAttribute("cmpd");
				string width           = reader.GetAttribute("w");

				// A missing or empty attribute leaves the field at its default instead of passing
				// an empty string to the converter.
				if (strokeAlignment != null && strokeAlignment.Length > 0)
				{
					this.strokeAlignment = ThemeColorConverter.GetPenAlignmentType(strokeAlignment);
				}

				if (cap != null && cap.Length > 0)
				{
					this.cap = ThemeColorConverter.GetLineCap(cap);
				}

				if (compoundLineType != null && compoundLineType.Length > 0)
				{
					this.compoundLineType = ThemeColorConverter.GetCompoundLineType(compoundLineType);
				}

				if (width != null && width.Length > 0)
				{
					this.width = new Unit(width);
				}
			}

			// Each child branch also checks the DrawingML namespace, so same-named elements from
			// other namespaces fall through to the plain Read at the bottom. A repeated child
			// replaces the earlier one, so for example the last solidFill or headEnd wins.
			while (true)
			{
				if (reader.LocalName == "bevel" && reader.NamespaceURI == OOXMLDefaultNamespace.DrawingML && reader.IsStartElement())
				{
					this.beveledline = true;
				}
				else if (reader.LocalName == "custDash" && reader.NamespaceURI == OOXMLDefaultNamespace.DrawingML && reader.IsStartElement())
				{
					// Walks the custDash content, turning each ds start element into a DashStop.
					// It stops at the custDash end tag, or through the break below at an empty
					// custDash, and leaves the outer loop to Read past it.
					while (!(reader.LocalName == "custDash" && reader.NamespaceURI == OOXMLDefaultNamespace.DrawingML && reader.NodeType == System.Xml.XmlNodeType.EndElement))
					{
						if (reader.LocalName == "ds" && reader.NamespaceURI == OOXMLDefaultNamespace.DrawingML)
						{
							if (reader.IsStartElement())
							{
								DashStop drawingDashStop = new DashStop(partReader);
								this.dashStops.Add(drawingDashStop);
							}
						}
                        else if (reader.LocalName == "custDash" && reader.NamespaceURI == OOXMLDefaultNamespace.DrawingML)
                        {
                            // Handles <a:custDash/>, which has no end tag; without this break the
                            // loop would read on into the siblings looking for one.
                            if (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement)
                            {
                                break;
                            }
                        }

						reader.Read();
					}
				}
				else if (reader.LocalName == "gradFill" && reader.NamespaceURI == OOXMLDefaultNamespace.DrawingML && reader.IsStartElement())
				{
					this.gradientFill = new GradientFill(partReader);
				}
				else if (reader.LocalName == "headEnd" && reader.NamespaceURI == OOXMLDefaultNamespace.DrawingML && reader.IsStartElement())
				{
					this.headEnd = new HeadEnd(partReader);
				}
				else if (reader.LocalName == "miter" && reader.NamespaceURI == OOXMLDefaultNamespace.DrawingML && reader.IsStartElement())
				{
					string miter = reader.GetAttribute("lim");

					if (miter != null && miter.Length > 0)
					{
						// Int32.Parse throws for a lim value that is not a valid 32-bit integer,
						// which aborts parsing of the whole outline.
						this.miterLimit = Int32.Parse(miter);
					}
				}
				else if (reader.LocalName == "noFill" && reader.NamespaceURI == OOXMLDefaultNamespace.DrawingML && reader.IsStartElement())
				{
					this.noFill = new NoFill();
				}
				else if (reader.LocalName == "pattFill" && reader.NamespaceURI == OOXMLDefaultNamespace.DrawingML && reader.IsStartElement())
				{
					this.patternFill = new PatternFill(partReader);
				}
				else if (reader.LocalName == "prstDash" && reader.NamespaceURI == OOXMLDefaultNamespace.DrawingML && reader.IsStartElement())
				{
					this.presetLine = true;
					string presetLineDash = reader.GetAttribute("val");

					if (presetLineDash != null && presetLineDash.Length > 0)
					{
						this.presetDash = ThemeColorConverter.GetPresetLineDash(presetLineDash);
					}
				}
				else if (reader.LocalName == "round" && reader.NamespaceURI == OOXMLDefaultNamespace.DrawingML && reader.IsStartElement())
				{
					this.roundLineJoin = true;
				}
				else if (reader.LocalName == "solidFill" && reader.NamespaceURI == OOXMLDefaultNamespace.DrawingML && reader.IsStartElement())
				{
					this.solidFill = new SolidFill(partReader);
				}
				else if (reader.LocalName == "tailEnd" && reader.NamespaceURI == OOXMLDefaultNamespace.DrawingML && reader.IsStartElement())
				{
					this.tailEnd = new TailEnd(partReader);
				}
				else if (reader.LocalName == "extLst" && reader.NamespaceURI == OOXMLDefaultNamespace.DrawingML && reader.IsStartElement())
				{
                    // ReadInnerXml and Skip both leave the reader on the node after extLst. The
                    // continue below therefore bypasses the trailing Read, which would otherwise
                    // step over that node, such as the closing ln the loop needs to see.
                    if (reader.IsEmptyElement)
                    {
                        reader.Skip();
                    }
                    else
                    {
                        extensionListXml = reader.ReadInnerXml();
                    }

					continue;
				}

				// Only an ln in the DrawingML namespace ends parsing. The empty-element test
				// covers <a:ln/>, on which the loop starts and stops without reading.
				if (reader.LocalName == "ln" && reader.NamespaceURI == OOXMLDefaultNamespace.DrawingML)
				{
					if (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}
	
		/// <summary>
		/// Makes a deep copy: child objects and each dash stop are cloned, while enums, flags, the
		/// miter limit and the extension string are copied by value. Editing the clone leaves this
		/// outline unchanged.
		/// </summary>
		public Outline Clone()
		{
			Outline outline = new Outline();
			outline.strokeAlignment = this.strokeAlignment;
			outline.cap = this.cap;
			outline.compoundLineType = this.compoundLineType;
			outline.extensionListXml = this.extensionListXml;

			if (this.width != null)
			{
				outline.width = this.width.Clone();
			}

			outline.beveledline = this.beveledline;

			foreach (DashStop item in this.dashStops)
			{
				outline.dashStops.Add(item.Clone());
			}

			if (this.gradientFill != null)
			{
				outline.gradientFill = this.gradientFill.Clone();
			}

			if (this.headEnd != null)
			{
				outline.headEnd = this.headEnd.Clone();
			}

			outline.miterLimit = this.miterLimit;

			if (this.noFill != null)
			{
				outline.noFill = this.noFill.Clone();
			}

			if (this.patternFill != null)
			{
				outline.patternFill = this.patternFill.Clone();
			}

			outline.presetDash = this.presetDash;
			outline.presetLine = this.presetLine;
			outline.roundLineJoin = this.roundLineJoin;

			if (this.solidFill != null)
			{
				outline.solidFill = this.solidFill.Clone();
			}

			if (this.tailEnd != null)
			{
				outline.tailEnd = this.tailEnd.Clone();
			}


			return outline;
		}

		/// <summary>
		/// Concatenates the children in a fixed order: fills, preset then custom dash, round, bevel
		/// and miter joins, head end, tail end, extLst. Every non-null fill is written, so
		/// assigning several fills emits all of them.
		/// </summary>
		public override string ToString()
		{
			string xml = "";

			xml += "<a:ln";

			if (width != null)
			{
				// Width is always written through ToEnglishMetricUnit, whatever unit the Unit was
				// built from.
				xml += " w=\"" + width.ToEnglishMetricUnit().ToString() + "\"";
			}

			if (cap != LineCap.None)
			{
				xml += " cap=\"" + ThemeColorConverter.GetLineCapText(cap) + "\"";
			}

			if (compoundLineType != CompoundLineType.None)
			{
				xml += " cmpd=\"" + ThemeColorConverter.GetCompoundLineTypeText(compoundLineType) + "\"";
			}

			if (strokeAlignment != PenAlignmentType.None)
			{
				xml += " algn=\"" + ThemeColorConverter.GetPenAlignmentTypeText(strokeAlignment) + "\"";
			}

			xml += ">";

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

			// An explicit preset dash takes precedence. When presetDash is None but
			// HasPresetLineDash is true, a prstDash without val is written instead.
			if (presetDash != PresetLineDash.None)
			{
				xml += "<a:prstDash val=\"" + ThemeColorConverter.GetPresetLineDashText(presetDash) + "\" />";
			}
			else if (presetLine)
			{
				xml += "<a:prstDash />";
			}
			
			// An empty DashStops list writes no custDash element at all.
			if (dashStops.Count > 0)
			{
				xml += "<a:custDash>";

				for (int i = 0; i < dashStops.Count; i++)
				{
					xml += dashStops[i].ToString();
				}

				xml += "</a:custDash>";
			}

			if (this.roundLineJoin)
			{
				xml += "<a:round />";
			}

			if (this.beveledline)
			{
				xml += "<a:bevel />";
			}

			if (miterLimit > -1)
			{
				xml += "<a:miter lim=\"" + miterLimit.ToString() + "\" />";
			}

			if (headEnd != null)
			{
				xml += headEnd.ToString();
			}

			if (tailEnd != null)
			{
				xml += tailEnd.ToString();
			}

			if (extensionListXml != null)
			{
				xml += "<a:extLst>" + extensionListXml + "</a:extLst>";
			}

			xml += "</a:ln>";

			return xml;
		}

		public string ExtensionListXml
		{
			get { return extensionListXml; }
			set { extensionListXml = value; }
		}

		public PenAlignmentType StrokeAlignment
		{
			get { return strokeAlignment; }
			set { strokeAlignment = value; }
		}

        public LineCap Cap
		{
			get { return cap; }
			set { cap = value; }
		}

		public CompoundLineType CompoundLineType
		{
			get { return compoundLineType; }
			set { compoundLineType = value; }
		}

		public Unit LineWidth
		{
			get { return width; }
			set { width = value; }
		}

		public bool BevelLineJoin
		{
			get { return beveledline; }
			set { beveledline = value; }
		}

		public System.Collections.Generic.IList<DashStop> DashStops
		{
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
			get { return miterLimit; }
			set { miterLimit = value; }
		}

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

		public PresetLineDash PresetLineDash
		{
			get { return presetDash; }
			set { presetDash = value; }
		}

		/// <summary>
		/// Independent of PresetLineDash: clearing this flag alone does not stop a non-None
		/// PresetLineDash from being written.
		/// </summary>
		public bool HasPresetLineDash
		{
			get { return presetLine; }
			set { presetLine = value; }
		}

		public bool RoundLineJoin
		{
			get { return roundLineJoin; }
			set { roundLineJoin = value; }
		}

		public SolidFill SolidFill
		{
			get { return solidFill; }
			set { solidFill = value; }
		}

		public TailEnd TailEnd
		{
			get { return tailEnd; }
			set { tailEnd = value; }
		}
	}
}
