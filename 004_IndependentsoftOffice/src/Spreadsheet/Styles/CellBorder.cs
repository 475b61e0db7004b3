using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Styles
{
	/// <summary>
	/// Represents borders for cell.
	/// </summary>
	public class CellBorder
	{
		/// <summary>
		/// The three Booleans are nullable so an explicit "0" from the file survives a round trip;
		/// any null Border segment is left out of the output.
		/// </summary>
		private bool? hasDiagonalDown;
		private bool? hasDiagonalUp;
		private bool? hasOutline;
		private Border bottom;
		private Border diagonal;
		private Border horizontal;
		private Border left;
		private Border right;
		private Border top;
		private Border vertical;
		
		/// <summary>
		/// Initializes a new instance of the CellBorder class.
		/// </summary>
		public CellBorder()
		{
		}

		internal CellBorder(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads the three attributes first, then walks the children. Each Border constructor
		/// consumes its own child up to that child's end, so the loop's own end test only matches
		/// the border element.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string endName									= "border";

			string diagonalDownValue						= reader.XmlReader.GetAttribute("diagonalDown");
			string diagonalUpValue							= reader.XmlReader.GetAttribute("diagonalUp");
			string outlineValue								= reader.XmlReader.GetAttribute("outline");

			if(diagonalDownValue != null && diagonalDownValue.Length > 0)
			{
				hasDiagonalDown								= SpreadsheetEnumUtil.ParseBoolean(diagonalDownValue); 
			}

			if(diagonalUpValue != null && diagonalUpValue.Length > 0)
			{
				hasDiagonalUp								= SpreadsheetEnumUtil.ParseBoolean(diagonalUpValue); 
			}

			if(outlineValue != null && outlineValue.Length > 0)
			{
				hasOutline									= SpreadsheetEnumUtil.ParseBoolean(outlineValue); 
			}

			while(true)
			{
				// A repeated segment element replaces the earlier one, so the last occurrence
				// wins.
				if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bottom" && reader.XmlReader.NamespaceURI == Util.S)
				{
					bottom									= new Border(reader, "bottom");
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "diagonal" && reader.XmlReader.NamespaceURI == Util.S)
				{
					diagonal								= new Border(reader, "diagonal");
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "horizontal" && reader.XmlReader.NamespaceURI == Util.S)
				{
					horizontal								= new Border(reader, "horizontal");
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "left" && reader.XmlReader.NamespaceURI == Util.S)
				{
					left									= new Border(reader, "left");
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "right" && reader.XmlReader.NamespaceURI == Util.S)
				{
					right									= new Border(reader, "right");
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "top" && reader.XmlReader.NamespaceURI == Util.S)
				{
					top										= new Border(reader, "top");
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "vertical" && reader.XmlReader.NamespaceURI == Util.S)
				{
					vertical								= new Border(reader, "vertical");
				}

				// This test runs right after a child is parsed as well; the child's end tag has a
				// different name, so the loop continues with Read.
				if(reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == Util.S &&
				   (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		public CellBorder Clone()
		{
			// Segments are cloned deeply, so a copy's Border or BorderColor can be edited without
			// touching the original.
			CellBorder clone								= new CellBorder();

			if(bottom != null)
			{
				clone.bottom								= bottom.Clone();
			}

			if(diagonal != null)
			{
				clone.diagonal								= diagonal.Clone();
			}

			if(horizontal != null)
			{
				clone.horizontal							= horizontal.Clone();
			}

			if(left != null)
			{
				clone.left									= left.Clone();
			}

			if(right != null)
			{
				clone.right									= right.Clone();
			}

			if(top != null)
			{
				clone.top									= top.Clone();
			}

			if(vertical != null)
			{
				clone.vertical								= vertical.Clone();
			}

			clone.hasDiagonalDown							= hasDiagonalDown;
			clone.hasDiagonalUp								= hasDiagonalUp;
			clone.hasOutline								= hasOutline;

			return clone;
		}

		/// <summary>
		/// Converts the value of this instance to its equivalent string representation.
		/// </summary>
		public override String ToString()
		{
			string info										= "";

			if(hasDiagonalDown != null && hasDiagonalDown.HasValue)
			{
				info										+= " diagonalDown=\"" + (hasDiagonalDown.Value ? "1" : "0") +"\"";
			}

			if(hasDiagonalUp != null && hasDiagonalUp.HasValue)
			{
				info										+= " diagonalUp=\"" + (hasDiagonalUp.Value ? "1" : "0") +"\"";
			}

			if(hasOutline != null && hasOutline.HasValue)
			{
				info										+= " outline=\"" + (hasOutline.Value ? "1" : "0") +"\"";
			}

			// Children are always written in the order left, right, top, bottom, diagonal,
			// vertical, horizontal, whatever order they were read in.
			String borderInfo								= "<border" + info + ">";

			if(left != null)
			{
				borderInfo									+= left.ToXml("left");
			}

			if(right != null)
			{
				borderInfo									+= right.ToXml("right");
			}

			if(top != null)
			{
				borderInfo									+= top.ToXml("top");
			}

			if(bottom != null)
			{
				borderInfo									+= bottom.ToXml("bottom");
			}

			if(diagonal != null)
			{
				borderInfo									+= diagonal.ToXml("diagonal");
			}

			if(vertical != null)
			{
				borderInfo									+= vertical.ToXml("vertical");
			}

			if(horizontal != null)
			{
				borderInfo									+= horizontal.ToXml("horizontal");
			}

			// The closing tag is written even with no segments, giving "<border></border>" for a
			// default instance.
			borderInfo										+= "</border>";
			
			return borderInfo;
		}

		/// <summary>
		/// Gets or sets border attributes for a border segment. 
		/// </summary>
		public Border Bottom
		{
			get
			{
				return bottom;
			}
			set
			{
				this.bottom = value;
			}
		}

		/// <summary>
		/// Gets or sets border attributes for a border segment. 
		/// </summary>
		public Border Diagonal
		{
			get
			{
				return diagonal;
			}
			set
			{
				this.diagonal = value;
			}
		}

		/// <summary>
		/// Gets or sets border attributes for a border segment. 
		/// </summary>
		public Border Horizontal
		{
			get
			{
				return horizontal;
			}
			set
			{
				this.horizontal = value;
			}
		}

		/// <summary>
		/// Gets or sets border attributes for a border segment. 
		/// </summary>
		public Border Left
		{
			get
			{
				return left;
			}
			set
			{
				this.left = value;
			}
		}

		/// <summary>
		/// Gets or sets border attributes for a border segment. 
		/// </summary>
		public Border Right
		{
			get
			{
				return right;
			}
			set
			{
				this.right = value;
			}
		}

		/// <summary>
		/// Gets or sets border attributes for a border segment. 
		/// </summary>
		public Border Top
		{
			get
			{
				return top;
			}
			set
			{
				this.top = value;
			}
		}

		/// <summary>
		/// Gets or sets border attributes for a border segment. 
		/// </summary>
		public Border Vertical
		{
			get
			{
				return vertical;
			}
			set
			{
				this.vertical = value;
			}
		}

		/// <summary>
		/// Gets or sets a Boolean value that determines whether thick diagonal border extends downward from the top left corner of the cell to the bottom right corner of the cell.
		/// </summary>
		public bool HasDiagonalDown
		{
			get
			{
				// Unset reads as false; setting any value through the setter, false included,
				// causes diagonalDown to be written.
				return hasDiagonalDown.GetValueOrDefault();
			}
			set
			{
				this.hasDiagonalDown = value;
			}
		}

		/// <summary>
		/// Gets or sets a Boolean value that determines whether thick diagonal border extends upward from the bottom left corner of the cell to the top right corner of the cell.
		/// </summary>
		public bool HasDiagonalUp
		{
			get
			{
				return hasDiagonalUp.GetValueOrDefault();
			}
			set
			{
				this.hasDiagonalUp = value;
			}
		}

		/// <summary>
		/// Gets or sets a Boolean value that determines whether only outside borders of each block is the stated width, with all inside borders of minimal width.
		/// </summary>
		public bool HasOutline
		{
			get
			{
				return hasOutline.GetValueOrDefault();
			}
			set
			{
				this.hasOutline = value;
			}
		}
	}
}
