using System;
using System.Xml;

namespace Independentsoft.Office.Word.Tables
{
	/// <summary>
	/// Specifies the table's conditional formatting properties that are put in force instead of the property values in the named table style. 	
	/// </summary>
	public class TablePropertyExceptions
	{
		private HorizontalAlignmentType alignment			= HorizontalAlignmentType.None;
        private Shading shading;

        private TopBorder topBorder;
        private BottomBorder bottomBorder;
        private RightBorder rightBorder;
        private LeftBorder leftBorder;

        private VerticalInsideBorder verticalInsideBorder;
        private HorizontalInsideBorder horizontalInsideBorder;

        private Width cellBottomMargin;
        private Width cellTopMargin;
        private Width cellRightMargin;
        private Width cellLeftMargin;

        private Width cellSpacing;
        private Width indent;

        private TableLayout layout								= TableLayout.None;
        private TableStyleConditionalFormatting tableStyleConditionalFormatting;

        private Width width;

        /// <summary>
		/// Initializes a new instance of the TablePropertyExceptions class.
		/// </summary>
        public TablePropertyExceptions()
        {

		}

		internal TablePropertyExceptions(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Walks the tblPrEx element and fills one field for each recognized child. Unknown
		/// children are stepped over. A child that repeats overwrites the earlier value. The loop
		/// ends on the closing tblPrEx tag, or at once when tblPrEx is self-closing.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{	
			string localName = "tblPrEx";

			while(true)
			{
				if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "jc" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					String val				= reader.XmlReader.GetAttribute("val", Namespace.W);
					
					if(val != null && val.Length > 0)
					{					
						// An empty or missing val leaves alignment at None, so ToString writes no
						// jc.
						alignment = JavaConversions.toAlignment(val);
					}
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "cellSpacing" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					cellSpacing = new Width(reader, "cellSpacing");
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tblInd" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					indent = new Width(reader, "tblInd");
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tblLook" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					string firstRow			= reader.XmlReader.GetAttribute("firstRow", Namespace.W);
					string lastRow			= reader.XmlReader.GetAttribute("lastRow", Namespace.W);
					string firstColumn		= reader.XmlReader.GetAttribute("firstColumn", Namespace.W);
					string lastColumn		= reader.XmlReader.GetAttribute("lastColumn", Namespace.W);
					string noHBand			= reader.XmlReader.GetAttribute("noHBand", Namespace.W);
					string noVBand			= reader.XmlReader.GetAttribute("noVBand", Namespace.W);
					string val				= reader.XmlReader.GetAttribute("val", Namespace.W);
				
					// A non-empty val seeds the flags. Any individual attribute present is then
					// applied on top of them.
					if(val != null && val.Length > 0)
                    {
						tableStyleConditionalFormatting = new TableStyleConditionalFormatting(val);
					}
					else if(firstRow != null || lastRow != null || firstColumn != null || lastColumn != null || noHBand != null || noVBand != null)
					{
						tableStyleConditionalFormatting = new TableStyleConditionalFormatting();
					}

					// This also applies to an instance created from val, so explicit attributes
					// take precedence over it.
					if(tableStyleConditionalFormatting != null)
					{
						if(firstRow != null)
						{
							tableStyleConditionalFormatting.ApplyFirstRow = Util.ParseBoolean(firstRow);
						}
						
						if(lastRow != null)
						{
							tableStyleConditionalFormatting.ApplyLastRow = Util.ParseBoolean(lastRow);
						}
						
						if(firstColumn != null)
						{
							tableStyleConditionalFormatting.ApplyFirstColumn = Util.ParseBoolean(firstColumn);
						}
						
						if(lastColumn != null)
						{
							tableStyleConditionalFormatting.ApplyLastColumn = Util.ParseBoolean(lastColumn);
						}
						
						if(noHBand != null)
						{
							tableStyleConditionalFormatting.DoNotApplyRowBanding = Util.ParseBoolean(noHBand);
						}
						
						if(noVBand != null)
						{
							tableStyleConditionalFormatting.DoNotApplyColumnBanding = Util.ParseBoolean(noVBand);
						}
					}
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tblLayout" && reader.XmlReader.NamespaceURI == Namespace.W)
				{
					string layoutString = reader.XmlReader.GetAttribute("type", Namespace.W);
				
					// An empty or missing type leaves layout at None, which ToString omits.
					if(layoutString != null && layoutString.Length > 0 )
					{
						this.layout = global::WordEnumConverter.ParseTableLayout(layoutString);
					}
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tblW" && reader.XmlReader.NamespaceURI == Namespace.W)
				{					
					width = new Width(reader, "tblW");
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tblCellMar" && reader.XmlReader.NamespaceURI == Namespace.W)
				{					
					// This inner loop consumes the whole tblCellMar element. It leaves the reader
					// on its end tag, so the outer end check sees tblCellMar rather than tblPrEx
					// and reading continues.
					while(true)
                    {
						if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "top" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							cellTopMargin = new Width(reader, "top");
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bottom" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							cellBottomMargin = new Width(reader, "bottom");
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "start" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							cellLeftMargin = new Width(reader, "start");
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "end" && reader.XmlReader.NamespaceURI == Namespace.W)
						{
							cellRightMargin = new Width(reader, "end");
						}

						// The check runs after the child tests, so a self-closing tblCellMar ends
						// the inner loop on its first pass.
						if(reader.XmlReader.LocalName == "tblCellMar" && reader.XmlReader.NamespaceURI == Namespace.W)
						{					
							if(reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
							{
								break;
							}
						}
						
						reader.XmlReader.Read();
					}
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "shd" && reader.XmlReader.NamespaceURI == Namespace.W)
				{					
					shading = new Shading(reader);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tblBorders" && reader.XmlReader.NamespaceURI == Namespace.W)
				{					
					// This inner loop consumes the whole tblBorders element in the same way as the
					// margin loop, ending on its end tag or on a self-closing tblBorders.
					while(true)
					{
						if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "top" && reader.XmlReader.NamespaceURI == Namespace.W)
						{					
							topBorder = new TopBorder(reader);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bottom" && reader.XmlReader.NamespaceURI == Namespace.W)
						{					
							bottomBorder = new BottomBorder(reader);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "start" && reader.XmlReader.NamespaceURI == Namespace.W)
						{					
							rightBorder = new RightBorder(reader);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "end" && reader.XmlReader.NamespaceURI == Namespace.W)
						{					
							leftBorder = new LeftBorder(reader);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "insideH" && reader.XmlReader.NamespaceURI == Namespace.W)
						{					
							horizontalInsideBorder = new HorizontalInsideBorder(reader);
						}
						else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "insideV" && reader.XmlReader.NamespaceURI == Namespace.W)
						{					
							verticalInsideBorder = new VerticalInsideBorder(reader);
						}
						
						// The check runs after the child tests, so a self-closing tblBorders is
						// left without reading further.
						if(reader.XmlReader.LocalName == "tblBorders" && reader.XmlReader.NamespaceURI == Namespace.W)
						{                            
                            if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
							{
								break;
							}
						}
						
						reader.XmlReader.Read();
					}
				}

				// The end check comes after child handling, so a self-closing tblPrEx stops on the
				// first pass. A nested element that uses the same local name only ends the loop
				// when it is in the w namespace.
				if(reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Namespace.W)
				{                    
					if(reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
					{
						break;
					}
				}

				reader.XmlReader.Read();
            }
		}

		/// <summary>
		/// Gets or sets the horizontal alignment used for the tables. 
		/// </summary>
		public HorizontalAlignmentType Alignment
		{		
			get
			{
				return alignment;
			}
			set
			{
				alignment = value;
			}
		}

		/// <summary>
		/// Gets or sets object the shading to apply to the table.
		/// </summary>
        public Shading Shading
        {		
			get
			{
				return shading;
			}
			set
			{
				shading = value;
			}
		}

		/// <summary>
		/// Gets or sets width specification that shall specify a minimum to be used for the top margin of the table cell.
		/// </summary>
		public Width CellTopMargin
		{		
			get
			{
				return cellTopMargin;
			}
			set
			{
				cellTopMargin = value;
			}
		}

		/// <summary>
		/// Gets or sets width specification that shall specify a minimum to be used for the bottom margin of the table cell.
		/// </summary>
		public Width CellBottomMargin
		{		
			get
			{
				return cellBottomMargin;
			}
			set
			{
				cellBottomMargin = value;
			}
		}
		
		/// <summary>
		/// Gets or sets width specification that shall specify a minimum to be used for the right margin of the table cell contents.
		/// </summary>
		public Width CellRightMargin
		{		
			get
			{
				return cellRightMargin;
			}
			set
			{
				cellRightMargin = value;
			}
		}
		
		/// <summary>
		/// Gets or sets width specification that shall specify a minimum to be used for the left margin of the table cell contents.
		/// </summary>
		public Width CellLeftMargin
		{		
			get
			{
				return cellLeftMargin;
			}
			set
			{
				cellLeftMargin = value;
			}
        }

		/// <summary>
		/// Gets or sets object the border used for the top border of the table.
		/// </summary>
        public TopBorder TopBorder
        {		
			get
			{
				return topBorder;
			}
			set
			{
				topBorder = value;
			}
		}

		/// <summary>
		/// Gets or sets object the border used for the bottom border of the table.
		/// </summary>
        public BottomBorder BottomBorder
        {		
			get
			{
				return bottomBorder;
			}
			set
			{
				bottomBorder = value;
			}
		}

		/// <summary>
		/// Gets or sets object the border used for the right border of the table.
		/// </summary>
        public RightBorder RightBorder
        {		
			get
			{
				return rightBorder;
			}
			set
			{
				rightBorder = value;
			}
		}

		/// <summary>
		/// Gets or sets object the border used for the left border of the table.
		/// </summary>
        public LeftBorder LeftBorder
        {		
			get
			{
				return leftBorder;
			}
			set
			{
				leftBorder = value;
			}
		}

		/// <summary>
		/// Gets or sets object the border used for the inside horizontal borders of the table.
		/// </summary>
        public HorizontalInsideBorder HorizontalInsideBorder
        {		
			get
			{
				return horizontalInsideBorder;
			}
			set
			{
				horizontalInsideBorder = value;
			}
		}

		/// <summary>
		/// Gets or sets object the border used for the inside vertical borders of the table.
		/// </summary>
        public VerticalInsideBorder VerticalInsideBorder
        {		
			get
			{
				return verticalInsideBorder;
			}
			set
			{
				verticalInsideBorder = value;
			}
		}

		/// <summary>
		/// Gets or sets spacing between cells of the table.
		/// </summary>
		public Width CellSpacing
		{		
			get
			{
				return cellSpacing;
			}
			set
			{
				cellSpacing = value;
			}
		}
		
		/// <summary>
		/// Gets or sets indentation of the table.
		/// </summary>
		public Width Indent
		{		
			get
			{
				return indent;
			}
			set
			{
				indent = value;
			}
        }

		/// <summary>
		/// Gets or sets layout of the table.
		/// </summary>
		public TableLayout Layout
		{		
			get
			{
				return layout;
			}
			set
			{
				layout = value;
			}
        }

        /// <summary>
        /// Gets or sets conditional formatting of table.
        /// </summary>
        public TableStyleConditionalFormatting TableStyleConditionalFormatting
        {
            get
            {
                return tableStyleConditionalFormatting;
            }
            set
            {
                tableStyleConditionalFormatting = value;
            }
        }

		/// <summary>
		/// Gets or sets a preferred (not absolute) table width.
		/// </summary>
		public Width Width
		{		
			get
			{
				return width;
			}
			set
			{
				width = value;
			}
		}
		
		/// <summary>
		/// Clone the TablePropertyExceptions object.
        /// </summary>
		/// <returns>Cloned TablePropertyExceptions object</returns>
		
		public TablePropertyExceptions Clone()
		{
			// Deep copy: each reference member is cloned, and null members stay null. Alignment
			// and Layout are enum values and are copied directly.
			TablePropertyExceptions tablePropertyExceptions = new TablePropertyExceptions();
			
			tablePropertyExceptions.Alignment		= this.Alignment;
			
			if(cellSpacing != null)
			{
				tablePropertyExceptions.CellSpacing = cellSpacing.Clone();
			}
			
			if(indent != null)
			{
				tablePropertyExceptions.Indent = indent.Clone();
			}
			
			if(width != null)
			{
				tablePropertyExceptions.Width = width.Clone();
			}
			
			tablePropertyExceptions.Layout		= this.Layout;
			
			if(cellTopMargin != null)
			{
				tablePropertyExceptions.CellTopMargin = cellTopMargin.Clone();
			}
			
			if(cellBottomMargin != null)
			{
				tablePropertyExceptions.CellBottomMargin = cellBottomMargin.Clone();
			}
			
			if(cellLeftMargin != null)
			{
				tablePropertyExceptions.CellLeftMargin = cellLeftMargin.Clone();
			}
			
			if(cellRightMargin != null)
			{
				tablePropertyExceptions.CellRightMargin = cellRightMargin.Clone();
			}
			
			if(shading != null)
			{
				tablePropertyExceptions.Shading = shading.Clone();
			}
			
			if(tableStyleConditionalFormatting != null)
			{
				tablePropertyExceptions.TableStyleConditionalFormatting = tableStyleConditionalFormatting.Clone();
			}
			
			if(topBorder != null)
			{
				tablePropertyExceptions.TopBorder = topBorder.Clone();
			}
			
			if(verticalInsideBorder != null)
			{
				tablePropertyExceptions.VerticalInsideBorder = verticalInsideBorder.Clone();
			}
			
			if(bottomBorder != null)
			{
				tablePropertyExceptions.BottomBorder = bottomBorder.Clone();
			}
			
			if(rightBorder != null)
			{
				tablePropertyExceptions.RightBorder = rightBorder.Clone();
			}
			
			if(horizontalInsideBorder != null)
			{
				tablePropertyExceptions.HorizontalInsideBorder = horizontalInsideBorder.Clone();
			}
			
			if(leftBorder != null)
			{
				tablePropertyExceptions.LeftBorder = leftBorder.Clone();
			}

			return tablePropertyExceptions;
		}
		/// <summary>
		/// Returns string representation TablePropertyExceptions object.
        /// </summary>
		/// <returns>String representation of TablePropertyExceptions object</returns>
		
		public override string ToString()
		{
			// Children are always emitted in this fixed order: tblW, jc, cellSpacing, tblInd,
			// tblBorders, shd, tblLayout, tblCellMar, then the conditional formatting. The tblPrEx
			// wrapper is written even when every member is unset.
			String tblPrEx = "<w:tblPrEx>";

			if(width != null)
			{
				tblPrEx += width.ToString("tblW");
			}

			// None marks an unset alignment, so no jc element is written for it.
			if(alignment != HorizontalAlignmentType.None)
			{
				tblPrEx = tblPrEx + "<w:jc w:val=\"" + JavaConversions.toString(alignment) + "\"/>";
			}
			
			if(cellSpacing != null)
			{
				tblPrEx += cellSpacing.ToString("cellSpacing");
			}

			if(indent != null)
			{
				tblPrEx += indent.ToString("tblInd");
			}

			// The tblBorders wrapper is written only when at least one border is set, so no empty
			// wrapper appears. Each border writes its own element.
			if(topBorder != null || bottomBorder != null || rightBorder != null || leftBorder != null || horizontalInsideBorder != null || verticalInsideBorder != null)
            {
				tblPrEx += "<w:tblBorders>";

				if(topBorder != null)
				{
					tblPrEx += topBorder.ToString();
				}

				if(leftBorder != null)
				{
					tblPrEx += leftBorder.ToString();
				}

				if(bottomBorder != null)
				{
					tblPrEx += bottomBorder.ToString();
				}

				if(rightBorder != null)
				{
					tblPrEx += rightBorder.ToString();
				}
				
				if(horizontalInsideBorder != null)
				{
					tblPrEx += horizontalInsideBorder.ToString();
				}
				
				if(verticalInsideBorder != null)
				{
					tblPrEx += verticalInsideBorder.ToString();
				}
				
				tblPrEx += "</w:tblBorders>";
			}

			if(shading != null)
			{
				tblPrEx += shading.ToString();
			}

			// None marks an unset layout, so no tblLayout element is written for it.
			if(layout != TableLayout.None)
			{
				tblPrEx = tblPrEx + "<w:tblLayout w:type=\"" + global::WordEnumConverter.FormatTableLayout(layout) + "\"/>";
			}

			// The tblCellMar wrapper is written only when at least one margin is set. Each margin
			// is written under the element name passed to its ToString.
			if(cellTopMargin != null || cellBottomMargin != null || cellRightMargin != null || cellLeftMargin != null)
			{
				tblPrEx += "<w:tblCellMar>";

				if(cellTopMargin != null)
				{
					tblPrEx += cellTopMargin.ToString("top");
				}

				if(cellLeftMargin != null)
				{
					tblPrEx += cellLeftMargin.ToString("start");
				}

				if(cellBottomMargin != null)
				{
					tblPrEx += cellBottomMargin.ToString("bottom");
				}

				if(cellRightMargin != null)
				{
					tblPrEx += cellRightMargin.ToString("end");
				}
				
				tblPrEx += "</w:tblCellMar>";
			}

			// The conditional formatting writes its own complete element through its ToString.
			if(tableStyleConditionalFormatting != null)
			{
                tblPrEx += tableStyleConditionalFormatting.ToString();
			}
			
			tblPrEx += "</w:tblPrEx>";

			return tblPrEx;
		}
    }
}
