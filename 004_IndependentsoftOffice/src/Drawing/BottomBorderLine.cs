/*
 * Reads and writes the DrawingML line properties of an lnB element. These are its width, cap,
 * compound-type and alignment attributes, plus fill, dash, join, arrow-end and extension children.
 * The internal constructor passes an InternalXmlReader sitting on the lnB start tag to Parse.
 * Parse reads the attributes first, then steps the reader forward node by node and builds a child
 * object whenever a known start tag appears, stopping at the matching end tag or at a self-closed
 * lnB. Clone returns an independent deep copy, and ToString rebuilds the markup from the fields,
 * leaving out anything still at its unset value.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class BottomBorderLine
	{
		/// <summary>
		/// The three join kinds are separate flags rather than one choice: bevel, round and miter
		/// can all be set at the same time, and ToString writes each one that is set.
		/// </summary>
		private bool bevelLineJoin;
		private ExtensionList extensionList;
		/// <summary>
		/// Created empty and never replaced, so the DashStops getter returns this live list and
		/// callers add or remove stops on it directly.
		/// </summary>
		private IList<DashStop> dashStops = new List<DashStop>();
		private GradientFill gradientFill;
		private HeadEnd headEnd;
		/// <summary>
		/// -1 means no lim value was given; any value of 0 or more makes ToString write a miter
		/// element carrying that limit, even when miterPresent is false.
		/// </summary>
		private int miterJoinLimit = -1;
		/// <summary>
		/// Records that a miter element was read even when it had no lim attribute, so a bare
		/// &lt;a:miter/&gt; is written back out.
		/// </summary>
		private bool miterPresent;
		private NoFill noFill;
		private PatternFill patternFill;
		private PresetLineDash presetLineDash = PresetLineDash.None;		
		private bool roundLineJoin;
		private SolidFill solidFill;
		private TailEnd tailEnd;
		/// <summary>
		/// None in these three enum fields, and null in lineWidth, mean the attribute was absent;
		/// ToString writes no attribute for them.
		/// </summary>
		private PenAlignmentType strokeAlignment = PenAlignmentType.None;
		private LineCap cap = LineCap.None;
		private CompoundLineType compoundLineType = CompoundLineType.None;
		private Unit lineWidth;
		
		public BottomBorderLine()
		{
			
		}

		/// <summary>
		/// The reader must be positioned on the lnB start element, because Parse reads the
		/// attributes from the current node before it moves.
		/// </summary>
		internal BottomBorderLine(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string name = "lnB";
			string space = "http://schemas.openxmlformats.org/drawingml/2006/main";

			// Attributes are read before the loop because GetAttribute works on the current node,
			// and the first Read moves the reader off lnB.
			string alignmentString = reader.XmlReader.GetAttribute("algn");
			string capString = reader.XmlReader.GetAttribute("cap");
			string compoundLineTypeString = reader.XmlReader.GetAttribute("cmpd");
			string widthString = reader.XmlReader.GetAttribute("w");

			// An attribute that is absent (null) or empty never reaches the enum parser, so the
			// field keeps its None default.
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

			// On the first pass the current node is lnB itself, so a self-closed <a:lnB/> meets
			// the exit test below and parsing ends without any Read. Children may come in any
			// order. For single-valued members, a repeated child overwrites the earlier one, so
			// only the last is kept.
			while (true)
			{
				if ((reader.XmlReader.LocalName == "bevel") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") && (reader.XmlReader.IsStartElement()))
				{
					bevelLineJoin = true;
				}
				else if ((reader.XmlReader.LocalName == "custDash") && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") && (reader.XmlReader.IsStartElement()))
				{
					// Collects ds children into dashStops until the custDash end tag is reached,
					// or at once if custDash is self-closed. It leaves the reader on that custDash
					// node, which the outer checks then step past.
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
					// Set before lim is examined, so the miter join is kept even when lim is
					// missing or empty.
					miterPresent = true;

					string miterLimitString = reader.XmlReader.GetAttribute("lim");

					if (miterLimitString != null && miterLimitString.Length > 0)
					{
						// int.Parse throws FormatException on a non-integer lim, which aborts the
						// whole parse; for example, lim="800000" stores 800000.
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

				// Ends on the lnB end tag, or on lnB itself when it is self-closed. Both local
				// name and namespace must match, so a same-named element in another namespace does
				// not stop the loop.
				if ((reader.XmlReader.LocalName == name) && (reader.XmlReader.NamespaceURI == space) && ((reader.XmlReader.NodeType == XmlNodeType.EndElement) || (reader.XmlReader.IsEmptyElement)))
				{
					break;
				}
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Deep copy: enums, flags and the miter values are copied as they are, while each non-null
		/// child object and each dash stop is copied through its own Clone. Changing the copy
		/// therefore leaves the source untouched.
		/// </summary>
		public BottomBorderLine Clone()
		{
			BottomBorderLine outline = new BottomBorderLine();
			outline.strokeAlignment = strokeAlignment;
			outline.cap = cap;
			outline.compoundLineType = compoundLineType;

			if (lineWidth != null)
			{
				outline.lineWidth = lineWidth.Clone();
			}

			outline.bevelLineJoin = bevelLineJoin;

			// The copy's stops go into its own list, so later edits made through either object's
			// DashStops do not show up in the other.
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
		/// Builds the element by string concatenation. Attributes come first, in the order w, cap,
		/// cmpd, algn. Children follow in a fixed order (fills, preset dash, custom dash, joins,
		/// head end, tail end, extension list), whatever order they were parsed in.
		/// </summary>
		public override string ToString()
		{
			string value = "";

			if (lineWidth != null)
			{
				// The width is always written through ToEnglishMetricUnit, whatever form the Unit
				// was created from.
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
			
			// The a: prefix is written literally, not looked up. An instance with every field
			// unset still produces an explicit pair, <a:lnB></a:lnB>.
			string propertyString = "<a:lnB" +  value + ">";

			// Every fill that is set gets written, so if more than one fill member holds a value,
			// all of them appear in the output.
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

			// An empty stop list writes no custDash element, so an empty <a:custDash/> read from
			// input is not reproduced.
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

			// With miterJoinLimit 800000 this writes <a:miter lim="800000"/>. With -1 and
			// miterPresent true it writes <a:miter/>, and with -1 and miterPresent false it writes
			// nothing.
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
				// The element name for the extension list is passed to ToXml rather than produced
				// by that object itself.
				propertyString += extensionList.ToXml("a:extLst");
			}
			
			propertyString += "</a:lnB>";

			return propertyString;
		}

		public ExtensionList ExtensionList
		{
			get { return extensionList; }
			set { extensionList = value; }
		}		

		public PenAlignmentType StrokeAlignment 
		{ 
			get{return strokeAlignment;}
			set{strokeAlignment=value;}
		}

		public LineCap Cap
		{
			get { return cap; }
			set { cap=value; }
		}

		public CompoundLineType CompoundLineType
		{
			get { return compoundLineType; }
			set { compoundLineType=value; }
		}

		public Unit LineWidth
		{
			get { return lineWidth; }
			set { lineWidth=value; }
		}
		
		public bool BevelLineJoin
		{
			get{return bevelLineJoin;}
			set 
			{
				bevelLineJoin = value;
			}
		}

		/// <summary>
		/// There is no setter, so the list object stays the same for the life of the instance; only
		/// its contents change.
		/// </summary>
		public IList<DashStop> DashStops
		{
			get{return dashStops;}			
		}

		public GradientFill GradientFill
		{
			get{return gradientFill;}
			set 
			{
				gradientFill = value;
			}			
		}

		public HeadEnd HeadEnd
		{
			get{return headEnd;}
			set 
			{
				headEnd = value;
			}			
		}
		
		/// <summary>
		/// A value below 0 stops ToString from writing lim. Whether a bare miter is still written
		/// then depends only on whether one was parsed.
		/// </summary>
		public int MiterJoinLimit
		{
			get{return miterJoinLimit;}
			set 
			{
				miterJoinLimit = value;
			}
		}

		public NoFill NoFill
		{
			get{return noFill;}
			set 
			{
				noFill = value;
			}			
		}

		public PatternFill PatternFill
		{
			get{return patternFill;}
			set 
			{
				patternFill = value;
			}			
		}

		public PresetLineDash PresetLineDash
		{
			get{return presetLineDash;}
			set 
			{
				presetLineDash = value;
			}			
		}

		public bool RoundLineJoin
		{
			get{return roundLineJoin;}
			set 
			{
				roundLineJoin = value;
			}			
		}

		public SolidFill SolidFill
		{
			get{return solidFill;}
			set 
			{
				solidFill = value;
			}			
		}

		public TailEnd TailEnd
		{
			get{return tailEnd;}
			set 
			{
				tailEnd = value;
			}			
		}
	}
}
