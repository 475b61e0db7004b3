/*
 * Holds the border set of a DrawingML tcBdr element: four edges, two inside lines, two diagonals
 * and an extension list, each optional. Parse dispatches on child element names and passes the
 * shared reader to each border's constructor, which reads that border's own subtree. Clone copies
 * the non-null parts, and ToString writes them in a fixed order inside a:tcBdr. A TableCellStyle
 * creates this object when it meets a tcBdr child, and it writes this object's output first in its
 * own.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Drawing.TableStyles
{
	/// <summary>
    /// Represents table cell borders. 
	/// </summary>
	public class TableCellBorders
	{
		private ExtensionList extensionList;
		/// <summary>
		/// Each border field is independent of the others, and any subset of them may be null. The
		/// field order here matches neither the parse order nor the output order.
		/// </summary>
		private BottomBorder bottomBorder;
		private InsideHorizontalBorder insideHorizontalBorder;
		private InsideVerticalBorder insideVerticalBorder;
		private LeftBorder leftBorder;
		private RightBorder rightBorder;
		private TopLeftBottomRightDiagonalBorder topLeftBottomRightDiagonalBorder;
		private TopBorder topBorder;
		private TopRightBottomLeftDiagonalBorder topRightBottomLeftDiagonalBorder;

        /// <summary>
        /// Initializes a new instance of the TableCellBorders class.
        /// </summary>
        public TableCellBorders()
		{
		}
		/// <summary>
		/// The reader must be on the tcBdr start element. On return, every border whose child
		/// element was present has been built.
		/// </summary>
		internal TableCellBorders(InternalXmlReader reader)
		{
			Parse(reader);
		}
		
		private void Parse(InternalXmlReader reader)
		{			
			string endElementName = "tcBdr";
			
			// Each border class shown, such as LeftBorder, has its own loop that stops on its own
			// closing tag, for example left. Control then returns here with that end tag current.
			// It fails the tcBdr exit test, so the Read at the bottom moves past it. Names are
			// compared whole, so top does not match tl2br. A repeated border element replaces the
			// earlier one.
			while(true)
			{ 
				if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bottom" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{						
					bottomBorder = new BottomBorder(reader);
				}		
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "insideH" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
					insideHorizontalBorder = new InsideHorizontalBorder(reader);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "insideV" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
					insideVerticalBorder = new InsideVerticalBorder(reader);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "left" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
					leftBorder = new LeftBorder(reader);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "right" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
					rightBorder = new RightBorder(reader);
				}		
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tl2br" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
					topLeftBottomRightDiagonalBorder = new TopLeftBottomRightDiagonalBorder(reader);
				}		
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "top" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
					topBorder = new TopBorder(reader);
				}		
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tr2bl" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
				{
					topRightBottomLeftDiagonalBorder = new TopRightBottomLeftDiagonalBorder(reader);
				}		
				else if(reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
				{
					extensionList = new ExtensionList(reader);
				}
				
				// The end tags of nested borders carry their own names, such as left or insideH,
				// so only the closing tcBdr, or a self-closing <a:tcBdr/>, stops this loop.
				if(reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}	
				
				reader.XmlReader.Read();
			}	
		}


        /// <summary>
        /// Creates a new TableCellBorders object that is a copy of the current instance.
        /// </summary>
		public TableCellBorders Clone()
		{
			// A null part stays null in the copy; each other part is set from its own Clone. A
			// default-constructed TableCellBorders therefore clones to one whose nine fields are
			// all null.
			TableCellBorders tableCellBorders = new TableCellBorders();
			
			if(bottomBorder != null)
			{
				tableCellBorders.bottomBorder = bottomBorder.Clone();
			}
			
			if(insideHorizontalBorder != null)
			{
				tableCellBorders.insideHorizontalBorder = insideHorizontalBorder.Clone();
			}
			
			if(insideVerticalBorder != null)
			{
				tableCellBorders.insideVerticalBorder = insideVerticalBorder.Clone();
			}
			
			if(leftBorder != null)
			{
				tableCellBorders.leftBorder = leftBorder.Clone();
			}
			
			if(rightBorder != null)
			{
				tableCellBorders.rightBorder = rightBorder.Clone();
			}
			
			if(topLeftBottomRightDiagonalBorder != null)
			{
				tableCellBorders.topLeftBottomRightDiagonalBorder = topLeftBottomRightDiagonalBorder.Clone();
			}
			
			if(topBorder != null)
			{
				tableCellBorders.topBorder = topBorder.Clone();
			}
			
			if(topRightBottomLeftDiagonalBorder != null)
			{
				tableCellBorders.topRightBottomLeftDiagonalBorder = topRightBottomLeftDiagonalBorder.Clone();
			}
			
			if(extensionList != null)
			{
				tableCellBorders.extensionList = extensionList.Clone();
			}
			
			return tableCellBorders;
		}
		
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		public override string ToString()
		{		
			// Borders are written in a fixed order: left, right, top, bottom, insideH, insideV,
			// tl2br, tr2bl, then extLst. For example, input with bottom before left comes out with
			// left before bottom. If a new border field is added, it needs its own block here, or
			// it will be parsed and cloned but never written.
			string xml = "<a:" + "tcBdr" + ">";
			
			if(leftBorder != null)
			{
				xml += leftBorder.ToString();
			}
			
			if(rightBorder != null)
			{
				xml += rightBorder.ToString();
			}
			
			if(topBorder != null)
			{
				xml += topBorder.ToString();
			}
			
			if(bottomBorder != null)
			{
				xml += bottomBorder.ToString();
			}
			
			if(insideHorizontalBorder != null)
			{
				xml += insideHorizontalBorder.ToString();
			}
			
			if(insideVerticalBorder != null)
			{
				xml += insideVerticalBorder.ToString();
			}
			
			if(topLeftBottomRightDiagonalBorder != null)
			{
				xml += topLeftBottomRightDiagonalBorder.ToString();
			}
			
			if(topRightBottomLeftDiagonalBorder != null)
			{
				xml += topRightBottomLeftDiagonalBorder.ToString();
			}
			
			if(extensionList != null)
			{
				// The extension list is the only part written through ToXml, with the element name
				// passed in; the borders are written through ToString.
				xml += extensionList.ToXml("a:extLst");
			}

			// With every part null the result is the empty pair <a:tcBdr></a:tcBdr>.
			xml += "</a:" + "tcBdr" + ">";
			
			return xml;
		}
		
        /// <summary>
        /// Gets or sets Extension List.
        /// </summary>
        public ExtensionList ExtensionList
        {
            get
            {
				return extensionList;
            }
            // The assigned object is stored as given, not cloned, so later changes to it appear in
            // this object's output.
            set
            {
				extensionList = value;
            }
        }
		
        /// <summary>
        /// Gets or sets Bottom Border.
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
        /// Gets or sets Inside Horizontal Border.
        /// </summary>
        public InsideHorizontalBorder InsideHorizontalBorder
        {
            get
            {
				return insideHorizontalBorder;
            }
            set
            {
				insideHorizontalBorder = value;
            }
        }
		
        /// <summary>
        /// Gets or sets Inside Vertical Border.
        /// </summary>
        public InsideVerticalBorder InsideVerticalBorder
        {
            get
            {
				return insideVerticalBorder;
            }
            set
            {
				insideVerticalBorder = value;
            }
        }
		
        /// <summary>
        /// Gets or sets Left Border.
        /// </summary>
        public LeftBorder LeftBorder
        {
            get
            {
				return leftBorder;
            }
            // A null assigned here leaves the left border out of ToString and Clone, and leaves
            // the other borders unchanged.
            set
            {
				leftBorder = value;
            }
        }
		
        /// <summary>
        /// Gets or sets Right Border.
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
        /// Gets or sets Top Left Bottom Right Diagonal Border.
        /// </summary>
        public TopLeftBottomRightDiagonalBorder TopLeftBottomRightDiagonalBorder
        {
            get
            {
				return topLeftBottomRightDiagonalBorder;
            }
            set
            {
				topLeftBottomRightDiagonalBorder = value;
            }
        }
		
        /// <summary>
        /// Gets or sets Top Border.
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
        /// Gets or sets Top Right Bottom Left Diagonal Border.
        /// </summary>
        public TopRightBottomLeftDiagonalBorder TopRightBottomLeftDiagonalBorder
        {
            get
            {
				return topRightBottomLeftDiagonalBorder;
            }
            set
            {
				topRightBottomLeftDiagonalBorder = value;
            }
        }
	}
}
