/*
 * Reads and writes the DrawingML line properties stored in an lnBlToTr element: width, cap,
 * compound type and alignment attributes, together with fill, dash, join, head/tail end and
 * extension children. The internal constructor gives Parse a reader already on the lnBlToTr start
 * tag. Parse collects the attributes, then advances node by node, creating child objects as their
 * start tags appear, until it finds the closing tag or a self-closed lnBlToTr. Clone makes a deep
 * copy, and ToString turns the fields back into markup, skipping values that are still unset.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class BottomLeftToTopRightBorderLine
	{
		/// <summary>
		/// Bevel, round and miter are independent flags rather than one choice, so several may be
		/// true at once and all of them are written.
		/// </summary>
		private bool bevelLineJoin;
		private ExtensionList extensionList;
		/// <summary>
		/// Never reassigned after construction; the DashStops getter exposes this same list, so
		/// stops are edited in place.
		/// </summary>
		private IList<DashStop> dashStops = new List<DashStop>();
		private GradientFill gradientFill;
		private HeadEnd headEnd;
		/// <summary>
		/// -1 stands for no limit. Any value of 0 or more makes ToString emit a miter element with
		/// lim, regardless of miterPresent.
		/// </summary>
		private int miterJoinLimit = -1;
		/// <summary>
		/// True once any miter element is read, with or without lim, so that &lt;a:miter/&gt; can
		/// be reproduced.
		/// </summary>
		private bool miterPresent;
		private NoFill noFill;
		private PatternFill patternFill;
		private PresetLineDash presetLineDash = PresetLineDash.None;		
		private bool roundLineJoin;
		private SolidFill solidFill;
		private TailEnd tailEnd;
		private PenAlignmentType strokeAlignment = PenAlignmentType.None;
		private LineCap cap = LineCap.None;
		/// <summary>
		/// For these enum fields None, and for lineWidth null, mean the attribute was not given;
		/// such fields produce no attribute in ToString.
		/// </summary>
		private CompoundLineType compoundLineType = CompoundLineType.None;
		private Unit lineWidth;

		public BottomLeftToTopRightBorderLine()
		{
			
		}
		
		/// <summary>
		/// The reader must sit on the lnBlToTr start element, since Parse reads its attributes
		/// before advancing.
		/// </summary>
		internal BottomLeftToTopRightBorderLine(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string name = "lnBlToTr";
			string space = "http://schemas.openxmlformats.org/drawingml/2006/main";

			// All four attributes are taken while the reader is still on lnBlToTr; once the loop
			// calls Read they are no longer on the current node.
			string alignmentString = reader.XmlReader.GetAttribute("algn");
			string capString = reader.XmlReader.GetAttribute("cap");
			string compoundLineTypeString = reader.XmlReader.GetAttribute("cmpd");
			string widthString = reader.XmlReader.GetAttribute("w");

			// A missing (null) or empty attribute is skipped, leaving the None default in place
			// instead of parsing an empty string.
			if (alignmentString != null && alignmentString.Length > 0)
			{
				strokeAlignment = DrawingEnumUtil.ParsePenAlignmentType(alignmentString);
			}

			if (capString != null && capString.Length > 0)
			{
				cap = DrawingEnumUtil.ParseLineCap(capString);
			}

			if (compoundLineTypeString != null && compoundLineTypeString.Length > 0)
			{
				compoundLineType = DrawingEnumUtil.ParseCompoundLineType(compoundLineTypeString);
			}

			if (widthString != null && widthString.Length > 0)
			{
				lineWidth = new Unit(widthString);
			}		

			// The loop first sees lnBlToTr itself, so a self-closed <a:lnBlToTr/> satisfies the
			// exit test and ends at once. Children are accepted in any order, and a later
			// occurrence of a single-valued child replaces the earlier one.
			while (true)
			{
				if ((reader.XmlReader.LocalName == "bevel") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") && (reader.XmlReader.IsStartElement()))
				{
					bevelLineJoin = true;
				}
				else if ((reader.XmlReader.LocalName == "custDash") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") && (reader.XmlReader.IsStartElement()))
				{
					// Reads ds children into dashStops until the custDash end tag, or stops
					// straight away when custDash is self-closed. The reader is left on that
					// custDash node, which the outer loop then reads past.
					while (true)
					{
						if ((reader.XmlReader.LocalName == "ds") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") && (reader.XmlReader.IsStartElement()))
						{
							DashStop value = new DashStop(reader);
							dashStops.Add(value);
						}

						if ((reader.XmlReader.LocalName == "custDash") && (reader.XmlReader.NamespaceURI == space) && ((reader.XmlReader.NodeType == XmlNodeType.EndElement) || (reader.XmlReader.IsEmptyElement)))
						{
							break;
						}
						reader.XmlReader.Read();
					}
				}
				else if (reader.XmlReader.LocalName == "gradFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					gradientFill = new GradientFill(reader);
				}
				else if (reader.XmlReader.LocalName == "headEnd" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					headEnd = new HeadEnd(reader);
				}
				else if (reader.XmlReader.LocalName == "miter" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					// Marked before lim is checked, so a miter join without a usable lim attribute
					// is still recorded.
					miterPresent = true;

					string miterLimitString = reader.XmlReader.GetAttribute("lim");

					if (miterLimitString != null && miterLimitString.Length > 0)
					{
						// int.Parse raises FormatException for a value that is not an integer,
						// ending the parse. A lim of "800000" gives 800000.
						miterJoinLimit = int.Parse(miterLimitString);
					}
				}
				else if (reader.XmlReader.LocalName == "noFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					noFill = new NoFill();
				}
				else if (reader.XmlReader.LocalName == "pattFill" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					patternFill = new PatternFill(reader);
				}
				else if (reader.XmlReader.LocalName == "prstDash" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					string lineDash = reader.XmlReader.GetAttribute("val");

					if (lineDash != null && lineDash.Length > 0)
					{
						presetLineDash = DrawingEnumUtil.ParsePresetLineDash(lineDash);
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
					extensionList = new ExtensionList(reader);
				}

				// Stops on the lnBlToTr end tag, or on the element itself when it is self-closed.
				// Both local name and namespace must match.
				if ((reader.XmlReader.LocalName == name) && (reader.XmlReader.NamespaceURI == space) && ((reader.XmlReader.NodeType == XmlNodeType.EndElement) || (reader.XmlReader.IsEmptyElement)))
				{
					break;
				}
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Each child object and each dash stop is duplicated through its own Clone, while enums,
		/// flags and numbers are copied directly, so the result shares no mutable parts with the
		/// source.
		/// </summary>
		public BottomLeftToTopRightBorderLine Clone()
		{
			BottomLeftToTopRightBorderLine outline = new BottomLeftToTopRightBorderLine();

			outline.strokeAlignment = strokeAlignment;
			outline.cap = cap;
			outline.compoundLineType = compoundLineType;

			if (lineWidth != null)
			{
				outline.lineWidth = lineWidth.Clone();
			}

			outline.bevelLineJoin = bevelLineJoin;

			// The copied stops are added to the new object's own list, keeping the two DashStops
			// lists separate.
			foreach (DashStop dashStop in dashStops)
			{
				outline.dashStops.Add(dashStop.Clone());
			}

			if (gradientFill != null)
			{
				outline.gradientFill = gradientFill.Clone();
			}

			if (headEnd != null)
			{
				outline.headEnd = headEnd.Clone();
			}

			outline.miterJoinLimit = miterJoinLimit;
			outline.miterPresent = miterPresent;

			if (noFill != null)
			{
				outline.noFill = noFill.Clone();
			}

			if (patternFill != null)
			{
				outline.patternFill = patternFill.Clone();
			}

			outline.presetLineDash = presetLineDash;
			outline.roundLineJoin = roundLineJoin;

			if (solidFill != null)
			{
				outline.solidFill = solidFill.Clone();
			}

			if (tailEnd != null)
			{
				outline.tailEnd = tailEnd.Clone();
			}

			if (extensionList != null)
			{
				outline.extensionList = extensionList.Clone();
			}

			return outline;
		}

		/// <summary>
		/// Produced by string concatenation. Attributes go in the order w, cap, cmpd, algn.
		/// Children are always emitted as fills, preset dash, custom dash, joins, head end, tail
		/// end, extension list, independent of the order in which they were read.
		/// </summary>
		public override string ToString()
		{
			string value = "";

			if (lineWidth != null)
			{
				// The width goes out through ToEnglishMetricUnit, however the Unit was originally
				// created.
				value += " w=\"" + lineWidth.ToEnglishMetricUnit() + "\"";
			}

			if (cap != LineCap.None)
			{
				value += " cap=\"" + DrawingEnumUtil.ParseLineCap(cap) + "\"";
			}

			if (compoundLineType != CompoundLineType.None)
			{
				value += " cmpd=\"" + DrawingEnumUtil.ParseCompoundLineType(compoundLineType) + "\"";
			}

			if (strokeAlignment != PenAlignmentType.None)
			{
				value += " algn=\"" + DrawingEnumUtil.ParsePenAlignmentType(strokeAlignment) + "\"";
			}

			// The a: prefix is fixed text in the output. An instance with nothing set still yields
			// <a:lnBlToTr></a:lnBlToTr> rather than a self-closed tag.
			string propertyString = "<a:lnBlToTr" +  value + ">";

			// Fills are not mutually exclusive here: each non-null fill member is appended, so
			// setting two puts both in the output.
			if (noFill != null)
			{
				propertyString += noFill.ToString();
			}

			if (solidFill != null)
			{
				propertyString += solidFill.ToString();
			}

			if (gradientFill != null)
			{
				propertyString += gradientFill.ToString();
			}

			if (patternFill != null)
			{
				propertyString += patternFill.ToString();
			}

			if (presetLineDash != PresetLineDash.None)
			{
				propertyString += "<a:prstDash val=\"" + DrawingEnumUtil.ParsePresetLineDash(presetLineDash) + "\"/>";
			}

			// Nothing is written for an empty stop list, so an empty custDash from the input
			// disappears on output.
			if (dashStops.Count > 0)
			{
				propertyString += "<a:custDash>";

				for (int i = 0; i < dashStops.Count; i++)
				{
					propertyString += dashStops[i].ToString();
				}

				propertyString += "</a:custDash>";
			}

			if (roundLineJoin)
			{
				propertyString += "<a:round/>";
			}

			if (bevelLineJoin)
			{
				propertyString += "<a:bevel/>";
			}

			// With a limit of 800000 the output is <a:miter lim="800000"/>. With -1 it is
			// <a:miter/> only if a miter was parsed, and nothing otherwise.
			if (miterJoinLimit > -1)
			{
				propertyString += "<a:miter lim=\"" + miterJoinLimit + "\"/>";
			}
			else if (miterPresent)
			{
				propertyString += "<a:miter/>";
			}

			if (headEnd != null)
			{
				propertyString += headEnd.ToString();
			}

			if (tailEnd != null)
			{
				propertyString += tailEnd.ToString();
			}

			if (extensionList != null)
			{
				// The caller chooses the element name here by passing it to ToXml.
				propertyString += extensionList.ToXml("a:extLst");
			}
			
			propertyString += "</a:lnBlToTr>";

			return propertyString;
		}

		public ExtensionList ExtensionList
		{
			get { return extensionList; }
			set { extensionList = value; }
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
			get { return lineWidth; }
			set { lineWidth = value; }
		}

		public bool BevelLineJoin
		{
			get { return bevelLineJoin; }
			set
			{
				bevelLineJoin = value;
			}
		}

		/// <summary>
		/// Read-only; the list is modified through its own Add and Remove rather than by replacing
		/// it.
		/// </summary>
		public IList<DashStop> DashStops
		{
			get { return dashStops; }
		}

		public GradientFill GradientFill
		{
			get { return gradientFill; }
			set
			{
				gradientFill = value;
			}
		}

		public HeadEnd HeadEnd
		{
			get { return headEnd; }
			set
			{
				headEnd = value;
			}
		}

		/// <summary>
		/// Any negative value suppresses the lim attribute. A bare miter is then written only if
		/// one came from parsing.
		/// </summary>
		public int MiterJoinLimit
		{
			get { return miterJoinLimit; }
			set
			{
				miterJoinLimit = value;
			}
		}

		public NoFill NoFill
		{
			get { return noFill; }
			set
			{
				noFill = value;
			}
		}

		public PatternFill PatternFill
		{
			get { return patternFill; }
			set
			{
				patternFill = value;
			}
		}

		public PresetLineDash PresetLineDash
		{
			get { return presetLineDash; }
			set
			{
				presetLineDash = value;
			}
		}

		public bool RoundLineJoin
		{
			get { return roundLineJoin; }
			set
			{
				roundLineJoin = value;
			}
		}

		public SolidFill SolidFill
		{
			get { return solidFill; }
			set
			{
				solidFill = value;
			}
		}

		public TailEnd TailEnd
		{
			get { return tailEnd; }
			set
			{
				tailEnd = value;
			}
		}
	}
}
