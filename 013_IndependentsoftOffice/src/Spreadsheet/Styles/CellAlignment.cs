using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Styles
{
	/// <summary>
	/// Represents cell alignment.
	/// </summary>
	public class CellAlignment
	{
		private HorizontalAlignment horizontalAlignment = HorizontalAlignment.None;
		/// <summary>
		/// -1 marks "not set" here and in readingOrder, relativeIndent and textRotationInDegrees.
		/// ToString writes these only when they are 0 or more, so a negative value assigned through
		/// a property is silently dropped on output.
		/// </summary>
		private int indent = -1;
		/// <summary>
		/// Nullable so that "absent" and an explicit false stay distinct. ToString writes "0" only
		/// for an explicit false, and the getter reports absent as false. Setting the property to
		/// false therefore adds justifyLastLine="0" to the output.
		/// </summary>
		private bool? justifyLastLine;
		/// <summary>
		/// A plain bool, unlike the nullable flags: false is indistinguishable from absent and is
		/// never written.
		/// </summary>
		private bool mergeCell;
		private int readingOrder = -1;
		private int relativeIndent = -1;
		private bool? shrinkToFit;
		private int textRotationInDegrees = -1;
		private VerticalAlignment verticalAlignment = VerticalAlignment.None;
		private bool? wrapText;

		public CellAlignment()
		{
		}

		internal CellAlignment(EncodingBinaryReader reader)
		{
			Parse(reader);
		}

		private void Parse(EncodingBinaryReader reader)
		{
			string localName = "alignment";
			string namespaceURI = Namespace.Main;

			// All attributes are read before the loop below moves the reader. They belong to the
			// current alignment start element.
			string attrName = "";

			attrName = reader.reader.GetAttribute("horizontal");

			if (attrName != null && attrName.Length > 0)
			{
				// An unrecognised value is handled by StringHelper.ParseHorizontalAlignment.
				// HorizontalAlignment.None means "not set", and ToString omits it.
				horizontalAlignment = StringHelper.ParseHorizontalAlignment(attrName);
			}

			attrName = reader.reader.GetAttribute("indent");

			if (attrName != null && attrName.Length > 0)
			{
				// int.Parse throws on non-numeric input, and the same applies to the other integer
				// attributes below.
				indent = int.Parse(attrName);
			}

			attrName = reader.reader.GetAttribute("justifyLastLine");

			if (attrName != null && attrName.Length > 0)
			{
				justifyLastLine = StringHelper.ParseBool(attrName);
			}

			attrName = reader.reader.GetAttribute("mergeCell");

			if (attrName != null && attrName.Length > 0)
			{
				mergeCell = StringHelper.ParseBool(attrName);
			}

			attrName = reader.reader.GetAttribute("readingOrder");

			if (attrName != null && attrName.Length > 0)
			{
				readingOrder = int.Parse(attrName);
			}

			attrName = reader.reader.GetAttribute("relativeIndent");

			if (attrName != null && attrName.Length > 0)
			{
				relativeIndent = int.Parse(attrName);
			}

			attrName = reader.reader.GetAttribute("shrinkToFit");

			if (attrName != null && attrName.Length > 0)
			{
				shrinkToFit = StringHelper.ParseBool(attrName);
			}

			attrName = reader.reader.GetAttribute("textRotation");

			if (attrName != null && attrName.Length > 0)
			{
				textRotationInDegrees = int.Parse(attrName);
			}

			attrName = reader.reader.GetAttribute("vertical");

			if (attrName != null && attrName.Length > 0)
			{
				verticalAlignment = StringHelper.ParseVerticalAlignment(attrName);
			}

			attrName = reader.reader.GetAttribute("wrapText");

			if (attrName != null && attrName.Length > 0)
			{
				wrapText = StringHelper.ParseBool(attrName);
			}

			// Stops on the closing or self-closing alignment element. A self-closing element ends
			// the loop before any Read, so the caller's reader stays on that element.
			while (true)
			{
				if (reader.reader.LocalName == localName && reader.reader.NamespaceURI == namespaceURI && (reader.reader.NodeType == XmlNodeType.EndElement || reader.reader.IsEmptyElement))
				{
					break;
				}
				reader.reader.Read();
			}
		}

		/// <summary>
		/// Creates a new deep copy of this cell alignment.
		/// </summary>
		/// <returns>The new cloned object</returns>
		public CellAlignment Clone()
		{
			// All fields are value types, including the nullable bools, so this field copy is a
			// full copy.
			return new CellAlignment { horizontalAlignment = horizontalAlignment, indent = indent, justifyLastLine = justifyLastLine, mergeCell = mergeCell, readingOrder = readingOrder, relativeIndent = relativeIndent, shrinkToFit = shrinkToFit, textRotationInDegrees = textRotationInDegrees, verticalAlignment = verticalAlignment, wrapText = wrapText };
		}

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents cell alignment object.
		/// </summary>
		/// <returns>A <see cref="System.String"/> that represents cell alignment object.</returns>
		public override string ToString()
		{
			// Attributes are emitted in a fixed order, and the element is always self-closing. For
			// example, indent 2 plus wrapText true gives <alignment indent="2" wrapText="1"/>.
			string attributes = "";

			if (horizontalAlignment != HorizontalAlignment.None)
			{
				attributes += " horizontal=\"" + StringHelper.ToOoxmlString(horizontalAlignment) + "\"";
			}
			if (indent > -1)
			{
				attributes += " indent=\"" + indent.ToString() + "\"";
			}
			if (justifyLastLine != null)
			{
				attributes += " justifyLastLine=\"" + ((bool)justifyLastLine ? "1" : "0") + "\"";
			}
			if (mergeCell)
			{
				attributes += " mergeCell=\"" + "1" + "\"";
			}
			if (readingOrder > -1)
			{
				attributes += " readingOrder=\"" + readingOrder.ToString() + "\"";
			}
			if (relativeIndent > -1)
			{
				attributes += " relativeIndent=\"" + relativeIndent.ToString() + "\"";
			}
			if (shrinkToFit != null)
			{
				attributes += " shrinkToFit=\"" + ((bool)shrinkToFit ? "1" : "0") + "\"";
			}
			if (textRotationInDegrees > -1)
			{
				attributes += " textRotation=\"" + textRotationInDegrees.ToString() + "\"";
			}
			if (verticalAlignment != VerticalAlignment.None)
			{
				attributes += " vertical=\"" + StringHelper.ToOoxmlString(verticalAlignment) + "\"";
			}
			if (wrapText != null)
			{
				attributes += " wrapText=\"" + ((bool)wrapText ? "1" : "0") + "\"";
			}

			return "<alignment" + attributes + "/>";
		}

		/// <summary>
		/// Gets or sets the horizontal alignment that is to be used to display the cells in this block of alignment formatting.
		/// </summary>
		public HorizontalAlignment HorizontalAlignment
		{
			get
			{
				return horizontalAlignment;
			}
			set
			{
				horizontalAlignment = value;
			}
		}

		/// <summary>
		/// Gets or sets the number of spaces to indent an alignment.
		/// </summary>
		public int Indent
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
		/// Gets or sets a value indicating whether justification should be applied to the last line of the cell in which this alignment is applied.
		/// </summary>
		public bool JustifyLastLine
		{
			get
			{
				// Absent reads as false, but the field stays null until set. That is how an
				// untouched value is kept out of the output.
				if (justifyLastLine == null)
				{
					return false;
				}
				else
				{
					return (bool)justifyLastLine;
				}
			}
			set
			{
				justifyLastLine = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the cell should be merged with adjacent cells.
		/// </summary>
		public bool MergeCell
		{
			get
			{
				return mergeCell;
			}
			set
			{
				mergeCell = value;
			}
		}

		/// <summary>
		/// Gets or sets representation of the reading order for characters in the cell.
		/// </summary>
		public int ReadingOrder
		{
			get
			{
				return readingOrder;
			}
			set
			{
				readingOrder = value;
			}
		}

		/// <summary>
		/// Gets or sets the value by which to increase or decrease the indentation.
		/// </summary>
		public int RelativeIndent
		{
			get
			{
				return relativeIndent;
			}
			set
			{
				relativeIndent = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the text in a cell should be displayed one size smaller if the text would not otherwise fit within the bounds of the cell indicated.
		/// </summary>
		public bool ShrinkToFit
		{
			get
			{
				if (shrinkToFit == null)
				{
					return false;
				}
				else
				{
					return (bool)shrinkToFit;
				}
			}
			set
			{
				shrinkToFit = value;
			}
		}

		/// <summary>
		/// Gets or sets the number of degrees that text should be rotated within a cell in a counterclockwise direction.
		/// </summary>
		public int TextRotation
		{
			get
			{
				return textRotationInDegrees;
			}
			set
			{
				textRotationInDegrees = value;
			}
		}

		/// <summary>
		/// Gets or sets the vertical alignment that is to be used to display the cells in this block of alignment formatting.
		/// </summary>
		public VerticalAlignment VerticalAlignment
		{
			get
			{
				return verticalAlignment;
			}
			set
			{
				verticalAlignment = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to wrap text within this cell.
		/// </summary>
		public bool WrapText
		{
			get
			{
				if (wrapText == null)
				{
					return false;
				}
				else
				{
					return (bool)wrapText;
				}
			}
			set
			{
				wrapText = value;
			}
		}
	}
}
