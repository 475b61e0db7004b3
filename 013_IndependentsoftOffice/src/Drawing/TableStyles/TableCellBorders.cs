/*
 * Holds the optional border lines of a table cell style: the four outer edges, the inside
 * horizontal and vertical lines and the two diagonals, plus any extension list kept as raw XML
 * text. The internal constructor reads them from a tcBdr element by stepping through its nodes and
 * handing each recognised start element to the matching border constructor. Clone deep-copies
 * every border and shares the extension string, and ToString writes the borders in a fixed order,
 * then the extension list, then the closing tag.
 */
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Drawing.TableStyles
{
	/// <summary>
	/// Borders and styling information for the borders of a cell in a table. 
	/// </summary>
	public class TableCellBorders
	{
		/// <summary>
		/// Inner XML of the extLst element, without the wrapping tags; ToString adds an a:extLst
		/// wrapper back around it. Null when no non-empty extLst was read.
		/// </summary>
		private string extensionListXml;

		/// <summary>
		/// Each border stays null when its element is absent; null borders are left out of Clone
		/// and ToString.
		/// </summary>
		private BottomBorder bottomBorder;
		private InsideHorizontalBorder insideHorizontalBorder;
		private InsideVerticalBorder insideVerticalBorder;
		private LeftBorder leftBorder;
		private RightBorder rightBorder;
		private TopLeftBottomRightDiagonalBorder topLeftBottomRightDiagonalBorder;
		private TopBorder topBorder;
		private TopRightBottomLeftDiagonalBorder topRightBottomLeftDiagonalBorder;

		public TableCellBorders()
		{
		}

		internal TableCellBorders(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string elementName = "tcBdr";

			// Border elements are matched by local name in namespace A; a repeated element
			// overwrites the earlier value, and an empty tcBdr element ends the loop on its first
			// pass.
			while (true)
			{
				if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "bottom" && reader.Reader.NamespaceURI == Namespace.A)
				{
					bottomBorder = new BottomBorder(reader);
				}
				else if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "insideH" && reader.Reader.NamespaceURI == Namespace.A)
				{
					insideHorizontalBorder = new InsideHorizontalBorder(reader);
				}
				else if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "insideV" && reader.Reader.NamespaceURI == Namespace.A)
				{
					insideVerticalBorder = new InsideVerticalBorder(reader);
				}
				else if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "left" && reader.Reader.NamespaceURI == Namespace.A)
				{
					leftBorder = new LeftBorder(reader);
				}
				else if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "right" && reader.Reader.NamespaceURI == Namespace.A)
				{
					rightBorder = new RightBorder(reader);
				}
				else if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "tl2br" && reader.Reader.NamespaceURI == Namespace.A)
				{
					topLeftBottomRightDiagonalBorder = new TopLeftBottomRightDiagonalBorder(reader);
				}
				else if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "top" && reader.Reader.NamespaceURI == Namespace.A)
				{
					topBorder = new TopBorder(reader);
				}
				else if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "tr2bl" && reader.Reader.NamespaceURI == Namespace.A)
				{
					topRightBottomLeftDiagonalBorder = new TopRightBottomLeftDiagonalBorder(reader);
				}
				else if(reader.Reader.LocalName == "extLst" && reader.Reader.NamespaceURI == Namespace.A && reader.Reader.IsStartElement())
				{
					if(reader.Reader.IsEmptyElement)
					{
						// Skip moves past the empty element without storing anything, leaving
						// extensionListXml unchanged.
						reader.Reader.Skip();
					}
					else
					{
						// ReadInnerXml returns the content as text and leaves the reader on the
						// node after the extLst end tag.
						extensionListXml = reader.Reader.ReadInnerXml();
					}

					// Both branches already left the reader on the next unread node, so continue
					// bypasses the end test and Read; an extra Read here would pass over the
					// following sibling unseen.
					continue;
				}

				if (reader.Reader.LocalName == elementName && reader.Reader.NamespaceURI == Namespace.A && (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement))
				{
					break;
				}
				
				reader.Reader.Read();
			}
		}		

		public TableCellBorders Clone()
		{
			TableCellBorders clone = new TableCellBorders();
			
			if(bottomBorder != null)
			{
				clone.bottomBorder = bottomBorder.Clone();
			}
			
			if(insideHorizontalBorder != null)
			{
				clone.insideHorizontalBorder = insideHorizontalBorder.Clone();
			}
			
			if(insideVerticalBorder != null)
			{
				clone.insideVerticalBorder = insideVerticalBorder.Clone();
			}
			
			if(leftBorder != null)
			{
				clone.leftBorder = leftBorder.Clone();
			}
			
			if(rightBorder != null)
			{
				clone.rightBorder = rightBorder.Clone();
			}
			
			if(topLeftBottomRightDiagonalBorder != null)
			{
				clone.topLeftBottomRightDiagonalBorder = topLeftBottomRightDiagonalBorder.Clone();
			}
			
			if(topBorder != null)
			{
				clone.topBorder = topBorder.Clone();
			}
			
			if(topRightBottomLeftDiagonalBorder != null)
			{
				clone.topRightBottomLeftDiagonalBorder = topRightBottomLeftDiagonalBorder.Clone();
			}

			// Strings are immutable, so sharing the reference still gives the clone an independent
			// value.
			clone.extensionListXml = extensionListXml;
		
			return clone;
		}

		public override string ToString()
		{
			// Borders are written left, right, top, bottom, inside horizontal, inside vertical,
			// then the two diagonals, which differs from the order Parse checks them.
			string stringBuilder = "";
		
			if(leftBorder != null)
			{
				stringBuilder += leftBorder.ToString();
			}
			
			if(rightBorder != null)
			{
				stringBuilder += rightBorder.ToString();
			}
			
			if(topBorder != null)
			{
				stringBuilder += topBorder.ToString();
			}
			
			if(bottomBorder != null)
			{
				stringBuilder += bottomBorder.ToString();
			}
			
			if(insideHorizontalBorder != null)
			{
				stringBuilder += insideHorizontalBorder.ToString();
			}
			
			if(insideVerticalBorder != null)
			{
				stringBuilder += insideVerticalBorder.ToString();
			}
			
			if(topLeftBottomRightDiagonalBorder != null)
			{
				stringBuilder += topLeftBottomRightDiagonalBorder.ToString();
			}
			
			if(topRightBottomLeftDiagonalBorder != null)
			{
				stringBuilder += topRightBottomLeftDiagonalBorder.ToString();
			}

			if(extensionListXml != null)
			{
				// The stored inner XML is rewrapped with the a: prefix, so an extension list that
				// was read keeps its content when written back.
				stringBuilder += "<a:extLst>" + extensionListXml + "</a:extLst>";
			}
			
			stringBuilder += "</tcBdr>";

			return stringBuilder;
		}

		/// <summary>
		/// Raw extensionList XML. 
		/// </summary>
		public string ExtensionListXml
		{
			// The setter takes raw XML text that ToString inserts unescaped inside the extLst
			// wrapper.
			get { return extensionListXml; }
			set { extensionListXml = value; }
		}

		/// <summary>
		/// Bottom border. 
		/// </summary>
		public BottomBorder BottomBorder
		{
			get { return bottomBorder; }
			set { bottomBorder = value; }
		}

		/// <summary>
		/// Line style. 
		/// </summary>
		public InsideHorizontalBorder InsideHorizontalBorder
		{
			get { return insideHorizontalBorder; }
			set { insideHorizontalBorder = value; }
		}

		/// <summary>
		/// Line style. 
		/// </summary>
		public InsideVerticalBorder InsideVerticalBorder
		{
			get { return insideVerticalBorder; }
			set { insideVerticalBorder = value; }
		}

		/// <summary>
		/// Line style. 
		/// </summary>
		public LeftBorder LeftBorder
		{
			get { return leftBorder; }
			set { leftBorder = value; }
		}

		/// <summary>
		/// Right border. 
		/// </summary>
		public RightBorder RightBorder
		{
			get { return rightBorder; }
			set { rightBorder = value; }
		}

		/// <summary>
		/// Line style. 
		/// </summary>
		public TopLeftBottomRightDiagonalBorder TopLeftBottomRightDiagonalBorder
		{
			get { return topLeftBottomRightDiagonalBorder; }
			set { topLeftBottomRightDiagonalBorder = value; }
		}

		/// <summary>
		/// Top border. 
		/// </summary>
		public TopBorder TopBorder
		{
			get { return topBorder; }
			set { topBorder = value; }
		}

		/// <summary>
		/// Line style. 
		/// </summary>
		public TopRightBottomLeftDiagonalBorder TopRightBottomLeftDiagonalBorder
		{
			get { return topRightBottomLeftDiagonalBorder; }
			set { topRightBottomLeftDiagonalBorder = value; }
		}
	}
}
