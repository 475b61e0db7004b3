/*
 * Holds the formatting of one DrawingML table cell, the a:tcPr element: margins, text anchoring,
 * overflow and vertical text as plain fields, and border lines, fills and an extension list as
 * child objects. The internal reader constructor fills the fields from the current element's
 * attributes, then walks its children until the matching end tag. ToString writes the same data
 * back as XML with a fixed child order, and IsEmpty lets a caller recognise that output when
 * nothing was set. Unset values are marked by sentinels (None for enums, int.MinValue for margins,
 * null for children), which both Clone and ToString carry through.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing.Tables
{
	/// <summary>
	/// Represents cell properties element (§21.1.3.15).
	/// </summary>
	public class CellProperties
	{
		/// <summary>
		/// Each child element field stays null until it is parsed or assigned; null means Clone
		/// skips the child and ToString leaves it out.
		/// </summary>
		private ExtensionList extensionList;
		private PictureFill pictureFill;
		private GradientFill gradientFill;
		private GroupFill groupFill;
		private NoFill noFill;
		private PatternFill patternFill;
		private SolidFill solidFill;
		private BottomBorderLine bottomBorderLine;
		private BottomLeftToTopRightBorderLine bottomLeftToTopRightBorderLine;
		private LeftBorderLine leftBorderLine;
		private RightBorderLine rightBorderLine;
		private TopBorderLine topBorderLine;
		private TopLeftToBottomRightBorderLine topLeftToBottomRightBorderLine;
		/// <summary>
		/// None marks the attribute as unset: ToString writes anchor, horzOverflow and vert only
		/// when the value differs from None.
		/// </summary>
		private TextAnchoringType anchor = TextAnchoringType.None;
		/// <summary>
		/// Defaults to false; only true is written back, as anchorCtr="1", so false produces no
		/// attribute at all.
		/// </summary>
		private bool centerAnchor;
		private TextHorizontalOverflowType horizontalOverflow = TextHorizontalOverflowType.None;
		/// <summary>
		/// int.MinValue marks a margin as unset. ToString writes a margin only when it is greater
		/// than int.MinValue, so any other value is written, including 0 or negatives; for example,
		/// leftMargin 0 gives marL="0".
		/// </summary>
		private int bottomMargin = int.MinValue;
		private int leftMargin = int.MinValue;
		private int rightMargin = int.MinValue;
		private int topMargin = int.MinValue;
		private VerticalTextType verticalText = VerticalTextType.None;

		/// <summary>
		/// Initializes new instance of CellProperties class.
		/// </summary>
		public CellProperties()
		{

		}

        /// <summary>
        /// The reader must be positioned on the a:tcPr start element, because Parse reads the
        /// attributes from the current node before any Read call moves it. It returns with the
        /// reader on the closing tcPr tag, or on the start tag itself if the element is
        /// self-closing.
        /// </summary>
        internal CellProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

        private void Parse(InternalXmlReader reader)
		{
			string elementName = "tcPr";

			// All attributes are fetched before the child loop, since XmlReader.GetAttribute only
			// sees the attributes of the node the reader currently sits on.
			string stringAnchor=reader.XmlReader.GetAttribute("anchor");
			string stringAnchorCenter=reader.XmlReader.GetAttribute("anchorCtr");
			string stringHorizontalOverflow=reader.XmlReader.GetAttribute("horzOverflow");
			string stringBottomMargin=reader.XmlReader.GetAttribute("marB");
			string stringLeftMargin=reader.XmlReader.GetAttribute("marL");
			string stringRightMargin=reader.XmlReader.GetAttribute("marR");
			string stringTopMargin=reader.XmlReader.GetAttribute("marT");
			string stringVerticalText=reader.XmlReader.GetAttribute("vert");

			// A missing (null) or empty attribute leaves its field at the sentinel; every
			// attribute check below follows the same pattern.
			if(stringAnchor!=null && stringAnchor.Length>0)
			{
				anchor=DrawingEnumUtil.ParseTextAnchoringType(stringAnchor);
			}

			if(stringAnchorCenter!=null && stringAnchorCenter.Length>0)
			{
				centerAnchor=DrawingEnumUtil.ParseBoolean(stringAnchorCenter);
			}

			if(stringHorizontalOverflow!=null && stringHorizontalOverflow.Length>0)
			{
				horizontalOverflow=DrawingEnumUtil.ParseTextHorizontalOverflowType(stringHorizontalOverflow);
			}

			if(stringBottomMargin!=null && stringBottomMargin.Length>0)
			{
				// int.Parse throws FormatException for non-integer text such as "1.5", and
				// OverflowException for values outside the int range. Nothing here catches either,
				// so the exception propagates out of the constructor.
				bottomMargin=int.Parse(stringBottomMargin);
			}

			if(stringLeftMargin!=null && stringLeftMargin.Length>0)
			{
				leftMargin=int.Parse(stringLeftMargin);
			}

			if(stringRightMargin!=null && stringRightMargin.Length>0)
			{
				rightMargin=int.Parse(stringRightMargin);
			}

			if(stringTopMargin!=null && stringTopMargin.Length>0)
			{
				topMargin=int.Parse(stringTopMargin);
			}

			if(stringVerticalText!=null && stringVerticalText.Length>0)
			{
				verticalText=DrawingEnumUtil.ParseVerticalTextType(stringVerticalText);
			}
			
			// Loops until the reader reaches the tcPr element of the DrawingML namespace as an end
			// tag or as a self-closing start tag. For <a:tcPr/> the condition already holds on
			// entry, so no child is read. Children with other names or namespaces are passed over
			// by the Read at the bottom.
			while (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespace.DrawingML 
					&& (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
                // Children are matched in any input order. If the same child appears twice, the
                // later one replaces the earlier. The child constructors receive the same reader,
                // and the loop continues from wherever they leave it.
                if (reader.XmlReader.LocalName == "blipFill" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
                    pictureFill =new PictureFill(reader);
				}
                else if (reader.XmlReader.LocalName == "gradFill" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
                    gradientFill =new GradientFill(reader);
				}
                else if (reader.XmlReader.LocalName == "grpFill" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
                {
                    // grpFill and noFill are recorded only by their presence: the objects are
                    // created without the reader, so none of their content is read.
                    groupFill=new GroupFill();
				}
                else if (reader.XmlReader.LocalName == "noFill" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
                {
                    noFill = new NoFill();
				}
                else if (reader.XmlReader.LocalName == "pattFill" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
                    patternFill =new PatternFill(reader);
				}
                else if (reader.XmlReader.LocalName == "solidFill" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
                    solidFill =new SolidFill(reader);
				}
                else if (reader.XmlReader.LocalName == "lnB" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
                    bottomBorderLine =new BottomBorderLine(reader);
				}
                else if (reader.XmlReader.LocalName == "lnBlToTr" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
                    bottomLeftToTopRightBorderLine =new BottomLeftToTopRightBorderLine(reader);
				}
                else if (reader.XmlReader.LocalName == "lnL" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
                    leftBorderLine =new LeftBorderLine(reader);
				}
                else if (reader.XmlReader.LocalName == "lnR" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
                    rightBorderLine =new RightBorderLine(reader);
				}
                else if (reader.XmlReader.LocalName == "lnT" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
                    topBorderLine =new TopBorderLine(reader);
				}
                else if (reader.XmlReader.LocalName == "lnTlToBr" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
                    topLeftToBottomRightBorderLine =new TopLeftToBottomRightBorderLine(reader);
				}
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.DrawingML && reader.XmlReader.IsStartElement())
				{
                    extensionList =new ExtensionList(reader);
				}
                // Advances one node per pass, also after a child constructor returns, so the loop
                // always moves on from the node the branch left the reader on.
                reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a deep copy of this CellProperties.
		/// </summary>
		/// <returns>A deep copy of this CellProperties</returns>
		public CellProperties Clone()
		{
			// Starts from a fresh instance whose field initializers set every sentinel. It then
			// gives the copy the result of each non-null child's own Clone instead of the same
			// reference, and copies the value fields.
			CellProperties tempCellProperties=new CellProperties();

			
			if(pictureFill!=null)
			{
				tempCellProperties.pictureFill=pictureFill.Clone();
			}

			if(gradientFill!=null)
			{
				tempCellProperties.gradientFill=gradientFill.Clone();
			}

			if(groupFill!=null)
			{
				tempCellProperties.groupFill=groupFill.Clone();
			}

			if(noFill!=null)
			{
				tempCellProperties.noFill=noFill.Clone();
			}

			if(patternFill!=null)
			{
				tempCellProperties.patternFill=patternFill.Clone();
			}

			if(solidFill!=null)
			{
				tempCellProperties.solidFill=solidFill.Clone();
			}

			if(bottomBorderLine!=null)
			{
				tempCellProperties.bottomBorderLine=bottomBorderLine.Clone();
			}

			if(bottomLeftToTopRightBorderLine!=null)
			{
				tempCellProperties.bottomLeftToTopRightBorderLine=bottomLeftToTopRightBorderLine.Clone();
			}

			if(leftBorderLine!=null)
			{
				tempCellProperties.leftBorderLine=leftBorderLine.Clone();
			}

			if(rightBorderLine!=null)
			{
				tempCellProperties.rightBorderLine=rightBorderLine.Clone();
			}

			if(topBorderLine!=null)
			{
				tempCellProperties.topBorderLine=topBorderLine.Clone();
			}

			if(topLeftToBottomRightBorderLine!=null)
			{
				tempCellProperties.topLeftToBottomRightBorderLine=topLeftToBottomRightBorderLine.Clone();
			}

			// The enums, the bool and the margins are value types, so plain assignment copies
			// them, sentinels included.
			tempCellProperties.anchor=anchor;
			tempCellProperties.centerAnchor=centerAnchor;
			tempCellProperties.horizontalOverflow=horizontalOverflow;
			tempCellProperties.bottomMargin=bottomMargin;
			tempCellProperties.leftMargin=leftMargin;
			tempCellProperties.rightMargin=rightMargin;
			tempCellProperties.topMargin=topMargin;
			tempCellProperties.verticalText=verticalText;
			
			if(extensionList!=null)
			{
				tempCellProperties.extensionList=extensionList.Clone();
			}

			return tempCellProperties;
		}

        public override string ToString()
        {
			// Despite its name, this string collects every attribute of the tcPr start tag, each
			// with a leading space.
			string stringVerticalText="";

			// Attribute order in the output is fixed as marL, marR, marT, marB, vert, anchor,
			// anchorCtr, horzOverflow, whatever order the input had.
			if(leftMargin>int.MinValue)
			{
				stringVerticalText += " marL=\"" + leftMargin.ToString() +"\"";
			}

			if(rightMargin>int.MinValue)
			{
				stringVerticalText += " marR=\"" + rightMargin.ToString() +"\"";
			}

			if(topMargin>int.MinValue)
			{
				stringVerticalText += " marT=\"" + topMargin.ToString() +"\"";
			}

			if(bottomMargin>int.MinValue)
			{
				stringVerticalText += " marB=\"" + bottomMargin.ToString() +"\"";
			}

			if(verticalText!=VerticalTextType.None)
			{
				stringVerticalText += " vert=\"" + DrawingEnumUtil.ParseVerticalTextType(verticalText) +"\"";
			}

			if(anchor!=TextAnchoringType.None)
			{
				stringVerticalText += " anchor=\"" + DrawingEnumUtil.ParseTextAnchoringType(anchor) +"\"";
			}

			if(centerAnchor)
			{
				stringVerticalText += " anchorCtr=\"1\"";
			}

			if(horizontalOverflow!=TextHorizontalOverflowType.None)
			{
				stringVerticalText += " horzOverflow=\"" + DrawingEnumUtil.ParseTextHorizontalOverflowType(horizontalOverflow) +"\"";
			}

			string stringXml="<a:tcPr" + stringVerticalText + ">";

			// Children are written in a fixed order: left, right, top and bottom borders, then the
			// two diagonal lines, then the fills, then extLst. This order holds regardless of the
			// order Parse met them in.
			if(leftBorderLine!=null)
			{
				stringXml +=leftBorderLine.ToString();
			}

			if(rightBorderLine!=null)
			{
				stringXml +=rightBorderLine.ToString();
			}

			if(topBorderLine!=null)
			{
				stringXml +=topBorderLine.ToString();
			}

			if(bottomBorderLine!=null)
			{
				stringXml +=bottomBorderLine.ToString();
			}

			if(topLeftToBottomRightBorderLine!=null)
			{
				stringXml +=topLeftToBottomRightBorderLine.ToString();
			}

			if(bottomLeftToTopRightBorderLine!=null)
			{
				stringXml +=bottomLeftToTopRightBorderLine.ToString();
			}

			// Every non-null fill is written, so a caller who sets more than one fill gets each of
			// them in the output.
			if(noFill!=null)
			{
				stringXml+=noFill.ToString();
			}

			if(solidFill!=null)
			{
				stringXml+=solidFill.ToString();
			}

			if(gradientFill!=null)
			{
				stringXml+=gradientFill.ToString();
			}
			
			if(pictureFill!=null)
			{
				stringXml+=pictureFill.ToString();
			}

			if(patternFill!=null)
			{
				stringXml +=patternFill.ToString();
			}

			if(groupFill!=null)
			{
				stringXml+=groupFill.ToString();
			}

			if(extensionList!=null)
			{
				// The extension list is passed the a:extLst tag name to write itself under.
				stringXml+=extensionList.ToXml("a:extLst");
			}

			stringXml+="</a:tcPr>";
			return stringXml;			
		}

		internal static bool IsEmpty(string value)
		{
			// Matches only the exact text ToString produces when every attribute is at its
			// sentinel and every child is null. Any other string, even one that differs only in
			// whitespace, returns false.
			if(value=="<a:tcPr></a:tcPr>")
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Gets or sets extension list element.
		/// </summary>
		public ExtensionList ExtensionList
		{
			get{return extensionList;}
			set{extensionList=value;}
		}

		/// <summary>
		/// Gets or sets picture fill element.
		/// </summary>
		public PictureFill PictureFill
		{
			get{return pictureFill;}
			set{pictureFill=value;}
		}

		/// <summary>
		/// Gets or sets gradient fill element.
		/// </summary>
		public GradientFill GradientFill
		{
			get{return gradientFill;}
			set{gradientFill=value;}
		}

		/// <summary>
		/// Gets or sets group fill element.
		/// </summary>
		public GroupFill GroupFill
		{
			get{return groupFill;}
			set{groupFill=value;}
		}

		/// <summary>
		/// Gets or sets no fill element.
		/// </summary>
		public NoFill NoFill
		{
			get{return noFill;}
			set{noFill=value;}
		}

		/// <summary>
		/// Gets or sets pattern fill element.
		/// </summary>
		public PatternFill PatternFill
		{
			get{return patternFill;}
			set{patternFill=value;}
		}

		/// <summary>
		/// Gets or sets solid fill element.
		/// </summary>
		public SolidFill SolidFill
		{
			get{return solidFill;}
			set{solidFill=value;}
		}

		/// <summary>
		/// Gets or sets bottom border line element (§21.1.2.2.4).
		/// </summary>
		public BottomBorderLine BottomBorderLine
		{
			get{return bottomBorderLine;}
			set{bottomBorderLine=value;}
		}

		/// <summary>
		/// Gets or sets bottom left to top right border line element (§21.1.2.2.5).
		/// </summary>
		public BottomLeftToTopRightBorderLine BottomLeftToTopRightBorderLine
		{
			get{return bottomLeftToTopRightBorderLine;}
			set{bottomLeftToTopRightBorderLine=value;}
		}

		/// <summary>
		/// Gets or sets left border line element (§21.1.2.2.25).
		/// </summary>
		public LeftBorderLine LeftBorderLine
		{
			get{return leftBorderLine;}
			set{leftBorderLine=value;}
		}

		/// <summary>
		/// Gets or sets right border line element (§21.1.2.2.27).
		/// </summary>
		public RightBorderLine RightBorderLine
		{
			get{return rightBorderLine;}
			set{rightBorderLine=value;}
		}

		/// <summary>
		/// Gets or sets top border line element (§21.1.2.2.47).
		/// </summary>
		public TopBorderLine TopBorderLine
		{
			get{return topBorderLine;}
			set{topBorderLine=value;}
		}

		/// <summary>
		/// Gets or sets top left to bottom right border line element (§21.1.2.2.48).
		/// </summary>
		public TopLeftToBottomRightBorderLine TopLeftToBottomRightBorderLine
		{
			get{return topLeftToBottomRightBorderLine;}
			set{topLeftToBottomRightBorderLine=value;}
		}

		/// <summary>
		/// Gets or sets anchor attribute (§21.1.3.15).
		/// </summary>
		public TextAnchoringType Anchor
		{
			get{return anchor;}
			set{anchor=value;}
		}

		/// <summary>
		/// Gets or sets center anchor attribute (§21.1.3.15).
		/// </summary>
		public bool CenterAnchor
		{
			get{return centerAnchor;}
			set{centerAnchor=value;}
		}

		/// <summary>
		/// Gets or sets horizontal overflow attribute (§21.1.3.15).
		/// </summary>
		public TextHorizontalOverflowType HorizontalOverflow
		{
			get{return horizontalOverflow;}
			set{horizontalOverflow=value;}
		}

		/// <summary>
		/// Gets or sets bottom margin attribute (§21.1.3.15).
		/// </summary>
		public int BottomMargin
		{
			// Reads back int.MinValue when the margin was never set; assigning int.MinValue
			// removes marB from the output.
			get{return bottomMargin;}
			set{bottomMargin=value;}
		}

		/// <summary>
		/// Gets or sets left margin attribute (§21.1.3.15).
		/// </summary>
		public int LeftMargin
		{
			get{return leftMargin;}
			set{leftMargin=value;}
		}

		/// <summary>
		/// Gets or sets right margin attribute (§21.1.3.15).
		/// </summary>
		public int RightMargin
		{
			get{return rightMargin;}
			set{rightMargin=value;}
		}

		/// <summary>
		/// Gets or sets top margin attribute (§21.1.3.15).
		/// </summary>
		public int TopMargin
		{
			get{return topMargin;}
			set{topMargin=value;}
		}

		/// <summary>
		/// Gets or sets vertical text attribute (§21.1.3.15).
		/// </summary>
		public VerticalTextType VerticalText
		{
			get{return verticalText;}
			set{verticalText=value;}
		}
    }
}
