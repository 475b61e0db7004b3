using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Styles
{
	/// <summary>
	/// Represents cell border.
	/// </summary>
	public class CellBorder
	{
		private Border bottom;
		private Border diagonal;
		private Border horizontal;
		private Border left;
		private Border right;
		private Border top;
		private Border vertical;
		private bool hasDiagonalDown;
		private bool hasDiagonalUp;
		private bool hasOutline;

		/// <summary>
		/// Constructor
		/// </summary>
		public CellBorder()
		{
		}

		internal CellBorder(EncodingBinaryReader reader)
		{
			Parse(reader);
		}

		private void Parse(EncodingBinaryReader reader)
		{
			string localName = "border";
			string namespaceURI = Namespace.Main;

			// The three flags are read before the loop moves the reader off the border start
			// element.
			string attrName = "";

			attrName = reader.reader.GetAttribute("diagonalDown");

			if (attrName != null && attrName.Length > 0)
			{
				hasDiagonalDown = StringHelper.ParseBool(attrName);
			}

			attrName = reader.reader.GetAttribute("diagonalUp");

			if (attrName != null && attrName.Length > 0)
			{
				hasDiagonalUp = StringHelper.ParseBool(attrName);
			}

			attrName = reader.reader.GetAttribute("outline");

			if (attrName != null && attrName.Length > 0)
			{
				hasOutline = StringHelper.ParseBool(attrName);
			}

			// Child elements may arrive in any order. Each recognised child is handed to a Border
			// constructor, and a repeated child overwrites the earlier one.
			while (true)
			{
				if (reader.reader.IsStartElement() && reader.reader.LocalName == "bottom" && reader.reader.NamespaceURI == Namespace.Main)
				{
					bottom = new Border(reader, "bottom");
				}
				else if (reader.reader.IsStartElement() && reader.reader.LocalName == "diagonal" && reader.reader.NamespaceURI == Namespace.Main)
				{
					diagonal = new Border(reader, "diagonal");
				}
				else if (reader.reader.IsStartElement() && reader.reader.LocalName == "horizontal" && reader.reader.NamespaceURI == Namespace.Main)
				{
					horizontal = new Border(reader, "horizontal");
				}
				else if (reader.reader.IsStartElement() && reader.reader.LocalName == "start" && reader.reader.NamespaceURI == Namespace.Main)
				{
					// The "start" element is kept in left and written back under the name "start".
					left = new Border(reader, "start");
				}
				else if (reader.reader.IsStartElement() && (reader.reader.LocalName == "end" || reader.reader.LocalName == "right") && reader.reader.NamespaceURI == Namespace.Main)
				{
					right = new Border(reader, reader.reader.LocalName);
				}
				else if (reader.reader.IsStartElement() && reader.reader.LocalName == "top" && reader.reader.NamespaceURI == Namespace.Main)
				{
					this.top = new Border(reader, "top");
				}
				else if (reader.reader.IsStartElement() && reader.reader.LocalName == "vertical" && reader.reader.NamespaceURI == Namespace.Main)
				{
					this.vertical = new Border(reader, "vertical");
				}

				// This check runs in the same pass as the child dispatch, so a self-closing
				// <border/> ends the loop before any Read. The loop then stops on the border end
				// element.
				if (reader.reader.LocalName == localName && reader.reader.NamespaceURI == namespaceURI && (reader.reader.NodeType == XmlNodeType.EndElement || reader.reader.IsEmptyElement))
				{
					break;
				}
				reader.reader.Read();
			}
		}

		/// <summary>
		/// Creates a new deep copy of this cell border.
		/// </summary>
		/// <returns>The new cloned object</returns>
		public CellBorder Clone()
		{
			// Sides that are null stay null in the copy, so ToString of the copy omits the same
			// elements. Each present side is copied through its own Clone.
			CellBorder copy = new CellBorder();

			if (this.bottom != null)
			{
				copy.bottom = this.bottom.Clone();
			}

			if (this.diagonal != null)
			{
				copy.diagonal = this.diagonal.Clone();
			}

			if (this.horizontal != null)
			{
				copy.horizontal = this.horizontal.Clone();
			}

			if (this.left != null)
			{
				copy.left = this.left.Clone();
			}

			if (this.right != null)
			{
				copy.right = this.right.Clone();
			}

			if (this.top != null)
			{
				copy.top = this.top.Clone();
			}

			if (this.vertical != null)
			{
				copy.vertical = this.vertical.Clone();
			}

			// The flags are plain bools, so copying them is enough.
			copy.hasDiagonalDown = hasDiagonalDown;
			copy.hasDiagonalUp = hasDiagonalUp;
			copy.hasOutline = hasOutline;

			return copy;
		}

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents cell border object.
		/// </summary>
		/// <returns>A <see cref="System.String"/> that represents cell border object.</returns>
		public override string ToString()
		{
			string attributes = "";

			// False flags are never written; a set flag is emitted as "1".
			if (hasDiagonalDown)
			{
				attributes += " diagonalDown=\"" + "1" + "\"";
			}

			if (hasDiagonalUp)
			{
				attributes += " diagonalUp=\"" + "1" + "\"";
			}

			if (hasOutline)
			{
				attributes += " outline=\"" + "1" + "\"";
			}

			// The border element is always written with an opening and closing tag, even when no
			// side is set, for example <border></border>.
			string elements = "<border" + attributes + ">";

			// Children are written in this fixed order regardless of the order they were read.
			// Reordering these blocks changes the element order in the output.
			if (left != null)
			{
				elements += left.ToString("start");
			}

			if (right != null)
			{
				elements += right.ToString("end");
			}

			if (top != null)
			{
				elements += top.ToString("top");
			}

			if (bottom != null)
			{
				elements += bottom.ToString("bottom");
			}

			if (diagonal != null)
			{
				elements += diagonal.ToString("diagonal");
			}

			if (vertical != null)
			{
				elements += vertical.ToString("vertical");
			}

			if (horizontal != null)
			{
				elements += horizontal.ToString("horizontal");
			}

			elements += "</border>";

			return elements;
		}

		/// <summary>
		/// Gets or sets border to the bottom of a cell.
		/// </summary>
		public Border Bottom
		{
			get
			{
				return bottom;
			}
			set
			{
				bottom = value;
			}
		}

		/// <summary>
		/// Gets or sets diagonal Border for the cells.
		/// </summary>
		public Border Diagonal
		{
			get
			{
				return diagonal;
			}
			set
			{
				diagonal = value;
			}
		}

		/// <summary>
		/// Gets or sets horizontal Border for inside the referenced range.
		/// </summary>
		public Border Horizontal
		{
			get
			{
				return horizontal;
			}
			set
			{
				horizontal = value;
			}
		}

		/// <summary>
		/// Gets or sets left Border for the range of cells.
		/// </summary>
		public Border Left
		{
			get
			{
				return left;
			}
			set
			{
				left = value;
			}
		}

		/// <summary>
		/// Gets or sets right Border for the range of cells.
		/// </summary>
		public Border Right
		{
			get
			{
				return right;
			}
			set
			{
				right = value;
			}
		}

		/// <summary>
		/// Gets or sets top Border for the cell or range of cells.
		/// </summary>
		public Border Top
		{
			get
			{
				return top;
			}
			set
			{
				top = value;
			}
		}

		/// <summary>
		/// Gets or sets vertical Border for inside the referenced range of cells.
		/// </summary>
		public Border Vertical
		{
			get
			{
				return vertical;
			}
			set
			{
				vertical = value;
			}
		}

		/// <summary>
		/// Gets or sets whether diagonal borders with negative slope (from top left corner to bottom right corner) should be included when rendering the cell.
		/// </summary>
		public bool HasDiagonalDown
		{
			get
			{
				return hasDiagonalDown;
			}
			set
			{
				hasDiagonalDown = value;
			}
		}

		/// <summary>
		/// Gets or sets whether diagonal borders with positive slope (from bottom left corner to top right corner) should be included when rendering the cell.
		/// </summary>
		public bool HasDiagonalUp
		{
			get
			{
				return hasDiagonalUp;
			}
			set
			{
				hasDiagonalUp = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the border associated with the cell is to only appear on the outermost edges.
		/// </summary>
		public bool HasOutline
		{
			get
			{
				return hasOutline;
			}
			set
			{
				hasOutline = value;
			}
		}
	}
}
