/*
 * Holds the settings of an underline stroke: width, cap, compound type, alignment, a fill, a dash
 * pattern, join style, arrow ends and raw extension XML. The internal constructor fills it from an
 * XmlReader on an outline element. It reads the attributes first, then walks the children until
 * the matching end tag. ToString writes the same data back as an a:ln element. Enum values of
 * None, a miter limit of -1 and null references mean the setting is absent, and ToString leaves it
 * out. Clone builds an independent deep copy.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	
	public class UnderlineStroke
	{
		private bool bevelLineJoin=false;		
		private List<DashStop> dashStopCollection=new List<DashStop>();
		private GradientFill gradientFill=null;		
		private HeadEnd headEnd=null;
		/// <summary>
		/// -1 marks that no miter limit is set. ToString writes the miter element only for values
		/// above -1, so a limit of 0 is still written.
		/// </summary>
		private int miterJoinLimit=(-1);
		private NoFill noFill=null;	
		private PatternFill patternFill=null;
		private PresetLineDash presetLineDash=PresetLineDash.None;
		private bool roundLineJoin=false;		
		private SolidFill solidFill=null;
		private TailEnd tailEnd=null;
		/// <summary>
		/// Raw inner XML of the extension list, kept unparsed and written back as is inside
		/// a:extLst.
		/// </summary>
		private string extensionListXml=null;	
		private PenAlignmentType strokeAlignment=PenAlignmentType.None;
		private LineCap cap=LineCap.None;
	    private CompoundLineType compoundLineType=CompoundLineType.None;
		/// <summary>
		/// Null means no w attribute was read or set, and ToString then writes no width.
		/// </summary>
		private Unit lineWidth=null;

		public UnderlineStroke()
		{
			
		}

		/// <summary>
		/// Expects the reader on the outline start element, because Parse reads attributes from the
		/// current node before it moves.
		/// </summary>
		internal UnderlineStroke(XmlReader reader)
		{			
			Parse(reader);		
		}

		public string ExtensionListXml
		{
			get
			{
				return extensionListXml;
			}
			set
			{
				extensionListXml=value;
			}
		}

		public PenAlignmentType StrokeAlignment
		{
			get
			{
				return strokeAlignment;
			}
			set
			{
				strokeAlignment=value;
			}
		}

		public LineCap Cap
		{
			get
			{
				return cap;
			}
			set
			{
				cap=value;
			}
		}

		public CompoundLineType CompoundLineType
		{
			get
			{
				return compoundLineType;
			}
			set
			{
				this.compoundLineType=value;
			}
		}

		public Unit LineWidth
		{
			get
			{
				return lineWidth;
			}
			set
			{
				lineWidth=value;
			}
		}

		public bool BevelLineJoin
		{
			get
			{
				return bevelLineJoin;
			}
			set
			{
				bevelLineJoin=value;
			}
		}

		/// <summary>
		/// Returns the live list rather than a copy, so callers add or remove dash stops directly.
		/// It is never null.
		/// </summary>
		public IList<DashStop> DashStops
		{
			get
			{
				return dashStopCollection;
			}
		}

		public GradientFill GradientFill
		{
			get
			{
				return gradientFill;
			}
			set
			{
				gradientFill=value;
			}
		}

		public HeadEnd HeadEnd
		{
			get
			{
				return headEnd;
			}
			set
			{
				headEnd=value;
			}
		}

		public int MiterJoinLimit
		{
			get
			{
				return miterJoinLimit;
			}
			set
			{
				miterJoinLimit=value;
			}
		}

		public NoFill NoFill
		{
			get
			{
				return noFill;
			}
			set
			{
				noFill=value;
			}
		}

		public PatternFill PatternFill
		{
			get
			{
				return patternFill;
			}
			set
			{
				patternFill=value;
			}
		}

		public PresetLineDash PresetLineDash
		{
			get
			{
				return presetLineDash;
			}
			set
			{
				presetLineDash=value;
			}
		}

		public bool RoundLineJoin
		{
			get
			{
				return roundLineJoin;
			}
			set
			{
				roundLineJoin=value;
			}
		}

		public SolidFill SolidFill
		{
			get
			{
				return solidFill;
			}
			set
			{
				solidFill=value;
			}
		}

		public TailEnd TailEnd
		{
			get
			{
				return tailEnd;
			}
			set
			{
				tailEnd=value;
			}
		}

		private void Parse(XmlReader reader)
		{	
			// The attributes must be read before the loop moves the reader off the outline
			// element; after that GetAttribute would look at child nodes. A missing or empty
			// attribute leaves the field at its default.
			string alignment=reader.GetAttribute("algn");
			string capName=reader.GetAttribute("cap");
			string compoundName=reader.GetAttribute("cmpd");
			string width=reader.GetAttribute("w");

			if(alignment!=null && alignment.Length>0)
			{
				strokeAlignment=HelperFunction.ParsePenAlignmentType(alignment);
			}

			if(capName!=null && capName.Length>0)
			{
				cap=HelperFunction.ParseLineCap(capName);
			}

			if(compoundName!=null && compoundName.Length>0)
			{
				compoundLineType=HelperFunction.ParseCompoundLineType(compoundName);
			}

			if(width!=null && width.Length>0)
			{
				lineWidth=new Unit(width);
			}

			// Runs until the reader reaches the outline end tag, or stops at once when outline is
			// self-closing. Each branch below handles one child element, and then the reader
			// advances one node.
			while(!(reader.LocalName=="outline" && reader.NamespaceURI==OfficeDocument.DIAGRAM  && reader.NodeType==XmlNodeType.EndElement) && !(reader.LocalName=="outline" && reader.NamespaceURI==OfficeDocument.DIAGRAM && reader.IsEmptyElement))
			{
				// The join elements carry no data; their presence alone sets the flag.
				if (reader.LocalName == "bevel" && reader.NamespaceURI == OfficeDocument.DIAGRAM && reader.IsStartElement())
				{              
					bevelLineJoin=true;
				}
				else if(reader.LocalName=="custDash" && reader.NamespaceURI==OfficeDocument.DIAGRAM && reader.IsStartElement())
				{
					// Collects each ds child until the custDash end tag. The break below also
					// covers a self-closing custDash, which has no separate end node to wait for.
					while(!(reader.LocalName=="custDash" && reader.NamespaceURI==OfficeDocument.DIAGRAM  && reader.NodeType==XmlNodeType.EndElement))
					{							
						if(reader.LocalName=="ds" && reader.NamespaceURI==OfficeDocument.DIAGRAM && reader.IsStartElement())
						{
							DashStop dashStop=new DashStop(reader);						
							dashStopCollection.Add(dashStop);							
						}
						if(reader.LocalName=="custDash" && reader.NamespaceURI==OfficeDocument.DIAGRAM && ((reader.NodeType==XmlNodeType.EndElement) || (reader.IsEmptyElement)))
						{							
							break;
						}					

						reader.Read();
					}
				}
				else if (reader.LocalName == "gradFill" && reader.NamespaceURI == OfficeDocument.DIAGRAM && reader.IsStartElement())
				{              
					// Child fill and arrow-end objects are built from the reader at its current
					// position.
					gradientFill=new GradientFill(reader);					
				}
				else if (reader.LocalName == "headEnd" && reader.NamespaceURI == OfficeDocument.DIAGRAM && reader.IsStartElement())
				{              
					headEnd=new HeadEnd(reader);					
				}
				else if (reader.LocalName == "miter" && reader.NamespaceURI == OfficeDocument.DIAGRAM && reader.IsStartElement())
				{              
					string lengthText=reader.GetAttribute("lim");

					if(lengthText!=null && lengthText.Length>0)
					{
						// int.Parse throws FormatException on text that is not an integer.
						miterJoinLimit=int.Parse(lengthText);
					}
				}
				else if (reader.LocalName == "noFill" && reader.NamespaceURI == OfficeDocument.DIAGRAM && reader.IsStartElement())
				{              
					noFill=new NoFill();					
				}
				else if (reader.LocalName == "pattFill" && reader.NamespaceURI == OfficeDocument.DIAGRAM && reader.IsStartElement())
				{              
					patternFill=new PatternFill(reader);					
				}
				else if (reader.LocalName == "prstDash" && reader.NamespaceURI == OfficeDocument.DIAGRAM && reader.IsStartElement())
				{
					string value=reader.GetAttribute("val");

					if(value!=null && value.Length>0)
					{
						presetLineDash=HelperFunction.ParsePresetLineDash(value);
					}
				}
				else if (reader.LocalName == "round" && reader.NamespaceURI == OfficeDocument.DIAGRAM && reader.IsStartElement())
				{              
					roundLineJoin=true;
				}
				else if (reader.LocalName == "solidFill" && reader.NamespaceURI == OfficeDocument.DIAGRAM && reader.IsStartElement())
				{              
					solidFill=new SolidFill(reader);					
				}
				else if (reader.LocalName == "tailEnd" && reader.NamespaceURI == OfficeDocument.DIAGRAM && reader.IsStartElement())
				{              
					tailEnd=new TailEnd(reader);					
				}    
				else if (reader.LocalName == "extLst" && reader.NamespaceURI == OfficeDocument.DIAGRAM && reader.IsStartElement())
				{
					// ReadInnerXml and Skip both leave the reader on the node after extLst. The
					// continue skips the Read at the bottom of the loop, which would otherwise
					// step past that node. A self-closing extLst leaves extensionListXml
					// unchanged.
					if(reader.IsEmptyElement)
					{
						reader.Skip();
						continue;
					}
					else
					{
						extensionListXml=reader.ReadInnerXml();
						continue;
					}
				}

				if(reader.LocalName=="outline" && reader.NamespaceURI==OfficeDocument.DIAGRAM && reader.NodeType==XmlNodeType.EndElement)
				{
					break;
				}
				else if(reader.LocalName=="outline" && reader.NamespaceURI==OfficeDocument.DIAGRAM && reader.IsEmptyElement)
				{
					break;
				}

				reader.Read();	
			}
		}

		public UnderlineStroke Clone()
		{			
			// Deep copy: each non-null child object and each dash stop is cloned, so edits to the
			// copy do not reach this instance. Enums, flags, the miter limit and the immutable
			// extension string are assigned directly.
			UnderlineStroke copy=new UnderlineStroke();
			copy.strokeAlignment=strokeAlignment;
			copy.cap=cap ;
			copy.compoundLineType=compoundLineType;

			if(lineWidth!=null)
			{
				copy.lineWidth=lineWidth.Clone();
			}

			copy.bevelLineJoin=bevelLineJoin;
			
			foreach(DashStop dashStop in dashStopCollection)
			{
				copy.dashStopCollection.Add(dashStop.Clone());
			}

			if(gradientFill!=null)
			{
				copy.gradientFill=gradientFill.Clone();
			}

			if(headEnd!=null)
			{
				copy.headEnd=headEnd.Clone();
			}

			copy.miterJoinLimit=miterJoinLimit;
			
			if(noFill!=null)
			{
				copy.noFill=noFill.Clone();
			}

			if(patternFill!=null)
			{
				copy.patternFill=patternFill.Clone();
			}

			copy.presetLineDash=presetLineDash;
			copy.roundLineJoin=roundLineJoin;
		
			if(solidFill!=null)
			{
				copy.solidFill=solidFill.Clone();
			}

			if(tailEnd!=null)
			{
				copy.tailEnd=tailEnd.Clone();
			}

			copy.extensionListXml=extensionListXml;

			return copy;
		}

		public override string ToString()
		{
			string outline="";

			if(lineWidth!=null)
			{
				// The width is always written as its English Metric Unit value.
				outline=outline +" w=\""+ lineWidth.ToEnglishMetricUnit().ToString() +"\"";
			}

			if(cap!=LineCap.None)
			{
				outline=outline +" cap=\""+ HelperFunction.ConvertLineCapToString(cap) +"\"";
			}

			if(compoundLineType!=CompoundLineType.None)
			{			
				outline=outline +" cmpd=\""+ HelperFunction.ConvertCompoundLineTypeToString(compoundLineType) +"\"";			
			}
	
			if(strokeAlignment!=PenAlignmentType.None)
			{			 
				outline=outline +" algn=\""+ HelperFunction.ConvertPenAlignmentTypeToString(strokeAlignment) +"\"";			 
			}
			
			// Children follow in a fixed order: fills, preset dash, custom dash, round, bevel,
			// miter, head end, tail end, then the extension list.
			string text="<a:ln"+ outline +">";
			
			if(noFill!=null)
			{
				text+=noFill.ToString();
			}
			if(solidFill!=null)
			{
				text+=solidFill.ToString();
			}
			if(gradientFill!=null)
			{
				text+=gradientFill.ToString();
			}
			if(patternFill!=null)
			{
				text+=patternFill.ToString();
			}
			if(presetLineDash!=PresetLineDash.None)
			{			
				text=text+"<a:prstDash val=\""+ HelperFunction.ConvertPresetLineDashToString(presetLineDash) +"\"/>";			
			}
			if(dashStopCollection.Count>0)
			{
				text+="<a:custDash>";
				
				for(int i=0; i<dashStopCollection.Count; i++)
				{
					text+=dashStopCollection[i].ToString();
				}

				text+="</a:custDash>";
			}
			if(roundLineJoin)
			{
				text+="<a:round/>";
			}
			if(bevelLineJoin)
			{
				text+="<a:bevel/>";
			}
			// Example: a limit of 800000 gives <a:miter lim="800000"/>, while the default of -1
			// writes nothing.
			if(miterJoinLimit>-1)
			{
				text=text+"<a:miter lim=\""+ miterJoinLimit.ToString() +"\"/>";
			}
			if(headEnd!=null)
			{
				text+=headEnd.ToString();
			}
			if(tailEnd!=null)
			{
				text+=tailEnd.ToString();
			}
			if(extensionListXml!=null)
			{
				text=text+"<a:extLst>"+ extensionListXml +"</a:extLst>";
			}
			
			text+="</a:ln>";
			
			return text;        
		}

	}
}
