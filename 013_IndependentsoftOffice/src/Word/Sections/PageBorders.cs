/*
 * Holds a section's page border settings, mirroring the w:pgBorders element: three enumerated
 * attributes plus optional top, left, bottom and right border children. Load reads the attributes
 * from the reader's current start element, then walks forward and hands the shared reader to each
 * border class's constructor when that child starts, stopping on the closing pgBorders tag.
 * ToString rebuilds the element with only the set attributes and non-null borders, and Clone
 * copies the borders through their own Clone methods. A None enumeration value or a null border
 * means the item is absent and is left out of the markup.
 */
using System.Xml;

namespace Independentsoft.Office.Word.Sections
{
	public class PageBorders
	{
		/// <summary>
		/// None on any of these three means the attribute is not written.
		/// </summary>
		private PageBorderDisplayType displayType = PageBorderDisplayType.None;
		private PageBorderOffset offset = PageBorderOffset.None;
		private PageBorderZOrder zOrder = PageBorderZOrder.None;

		/// <summary>
		/// A null border field means that side has no border element; after loading, it stays null
		/// if its child was absent.
		/// </summary>
		private TopBorder topBorder;
		private LeftBorder leftBorder;
		private BottomBorder bottomBorder;
		private RightBorder rightBorder;

		public PageBorders() 
		{			
		}

		internal PageBorders(InternalXmlReader r)
		{
			Load(r);
		}

		private void Load(InternalXmlReader r)
		{
			string elementName = "pgBorders";

			string displayTypeValue = r.XmlReader.GetAttribute("display", Namespace.W);
			string offsetValue = r.XmlReader.GetAttribute("offsetFrom", Namespace.W);
			string zOrderValue = r.XmlReader.GetAttribute("zOrder", Namespace.W);

			if (displayTypeValue != null && displayTypeValue.Length > 0) 
			{
				displayType = Independentsoft.Office.Enumeration.LoadPageBorderDisplayType(displayTypeValue);
			}

			if (offsetValue != null && offsetValue.Length > 0) 
			{
				offset = Independentsoft.Office.Enumeration.LoadPageBorderOffsetFrom(offsetValue);
			}

			if (zOrderValue != null && zOrderValue.Length > 0) 
			{
				zOrder = Independentsoft.Office.Enumeration.LoadPageBorderZOrder(zOrderValue);
			}

			for( ; ; r.XmlReader.Read() ) 
			{
				// The same reader is passed to the border constructors, so they read from where
				// this loop stands; a repeated side overwrites the earlier one, keeping only the
				// last.
				if (r.XmlReader.IsStartElement() == true && r.XmlReader.LocalName == "top" && r.XmlReader.NamespaceURI == Namespace.W) 
				{
					topBorder = new TopBorder(r);
				}
				else if (r.XmlReader.IsStartElement() == true && r.XmlReader.LocalName == "left" && r.XmlReader.NamespaceURI == Namespace.W) 
				{
					leftBorder = new LeftBorder(r);
				}
				else if (r.XmlReader.IsStartElement() == true && r.XmlReader.LocalName == "bottom" && r.XmlReader.NamespaceURI == Namespace.W) 
				{
					bottomBorder = new BottomBorder(r);
				}
				else if (r.XmlReader.IsStartElement() == true && r.XmlReader.LocalName == "right" && r.XmlReader.NamespaceURI == Namespace.W) 
				{
					rightBorder = new RightBorder(r);
				}

				// This end test runs after the child checks on every pass, including the first, so
				// a self-closing pgBorders ends the loop before any Read.
				if (r.XmlReader.LocalName == elementName && r.XmlReader.NamespaceURI == Namespace.W)
				{
					if (r.XmlReader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}

					if (r.XmlReader.IsEmptyElement == true)
					{
						break;
					}
				}
			}
		}

		public PageBorders Clone()
		{
			PageBorders pageBorders = new PageBorders();
			pageBorders.displayType = displayType;

			// Null borders stay null in the copy; set ones are filled from their own Clone calls.
			if (leftBorder != null)
			{
				pageBorders.leftBorder = leftBorder.Clone();
			}

			pageBorders.offset = offset;

			if (rightBorder != null)
			{
				pageBorders.rightBorder = rightBorder.Clone();
			}

			if (topBorder != null)
			{
				pageBorders.topBorder = topBorder.Clone();
			}

			if (bottomBorder != null)
			{
				pageBorders.bottomBorder = bottomBorder.Clone();
			}

			pageBorders.zOrder = zOrder;

			return pageBorders;
		}
									   
		public override string ToString()
		{
			string value = "";

			if (displayType != PageBorderDisplayType.None)
			{
				value = value + " w:display=\"" + Independentsoft.Office.Enumeration.ToString(displayType) + "\"";
			}

			if (offset != PageBorderOffset.None)
			{
				value = value + " w:offsetFrom=\"" + Independentsoft.Office.Enumeration.ToString(offset) + "\"";
			}

			if (zOrder != PageBorderZOrder.None)
			{
				value = value + " w:zOrder=\"" + Independentsoft.Office.Enumeration.ToString(zOrder) + "\"";
			}

			// The open and close tags are always written, even with no borders, and the children
			// go out in the order top, left, bottom, right.
			string xml = "<w:pgBorders" + value + ">";

			if (topBorder != null) 
			{
				xml += topBorder.ToString();
			}

			if (leftBorder != null) 
			{
				xml += leftBorder.ToString();
			}

			if (bottomBorder != null) 
			{
				xml += bottomBorder.ToString();
			}

			if (rightBorder != null) 
			{
				xml += rightBorder.ToString();
			}

			xml = xml + "</w:pgBorders>";
			return xml;
		}

		public PageBorderDisplayType DisplayType
		{
			get
			{
				return displayType;
			}
			set
			{
				displayType = value;
			}
		}

		public PageBorderOffset Offset
		{
			get
			{
				return offset;
			}
			set
			{
				offset = value;
			}
		}

		public PageBorderZOrder ZOrder
		{
			get
			{
				return zOrder;
			}
			set
			{
				zOrder = value;
			}
		}

		/// <summary>
		/// Setting a border property to null removes that side from the written markup.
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
	}
}
