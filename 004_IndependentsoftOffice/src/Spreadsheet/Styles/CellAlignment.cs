using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Styles
{
	/// <summary>
	/// Specifies alignment options applied to the cell.
	/// </summary>
	public class CellAlignment
	{
		/// <summary>
		/// Each field carries its own "not set" marker: None for the enums, -1 for indent,
		/// readingOrder and textRotation, Int32.MinValue for relativeIndent because negative
		/// relative indents are allowed, and null for the three optional Booleans.
		/// </summary>
		private HorizontalAlignment horizontalAlignment	= Styles.HorizontalAlignment.None;
		private int indent								= -1;
		/// <summary>
		/// Nullable so an explicit false from the file is written back as "0", while an absent
		/// attribute stays absent.
		/// </summary>
		private bool? justifyLastLine;
		private bool mergeCell;
		private int readingOrder						= -1;
		private int relativeIndent						= Int32.MinValue;
		private bool? shrinkToFit;
		private int textRotation						= -1;
		private VerticalAlignment verticalAlignment		= Styles.VerticalAlignment.None;
		private bool? wrapText;
		
		/// <summary>
		/// Initializes a new instance of the CellAlignment class.
		/// </summary>
		public CellAlignment()
		{
		}

		internal CellAlignment(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Every attribute is read before the loop moves the reader off the alignment start tag.
		/// Int32.Parse throws on non-numeric indent, readingOrder, relativeIndent or textRotation
		/// values.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string endName									= "alignment";

			string horizontalValue							= reader.XmlReader.GetAttribute("horizontal");
			string indentValue								= reader.XmlReader.GetAttribute("indent");
			string justifyLastLineValue						= reader.XmlReader.GetAttribute("justifyLastLine");
			string mergeCellValue							= reader.XmlReader.GetAttribute("mergeCell");
			string readingOrderValue						= reader.XmlReader.GetAttribute("readingOrder");
			string relativeIndentValue						= reader.XmlReader.GetAttribute("relativeIndent");			
			string shrinkToFitValue							= reader.XmlReader.GetAttribute("shrinkToFit");	
			string textRotationValue						= reader.XmlReader.GetAttribute("textRotation");
			string verticalValue							= reader.XmlReader.GetAttribute("vertical");
			string wrapTextValue							= reader.XmlReader.GetAttribute("wrapText");

			if(horizontalValue != null && horizontalValue.Length > 0)
			{
				horizontalAlignment							= SpreadsheetEnumUtil.ParseHorizontalAlignment(horizontalValue); 
			} 

			if(indentValue != null && indentValue.Length > 0)
			{
				indent										= Int32.Parse(indentValue); 
			}

			if(justifyLastLineValue != null && justifyLastLineValue.Length > 0)
			{
				justifyLastLine								= SpreadsheetEnumUtil.ParseBoolean(justifyLastLineValue); 
			}

			if(mergeCellValue != null && mergeCellValue.Length > 0)
			{
				mergeCell									= SpreadsheetEnumUtil.ParseBoolean(mergeCellValue); 
			}

			if(readingOrderValue != null && readingOrderValue.Length > 0)
			{
				readingOrder								= Int32.Parse(readingOrderValue); 
			}

			if(relativeIndentValue != null && relativeIndentValue.Length > 0)
			{
				relativeIndent								= Int32.Parse(relativeIndentValue); 
			}

			if(shrinkToFitValue != null && shrinkToFitValue.Length > 0)
			{
				shrinkToFit									= SpreadsheetEnumUtil.ParseBoolean(shrinkToFitValue); 
			}

			if(textRotationValue != null && textRotationValue.Length > 0)
			{
				textRotation								= Int32.Parse(textRotationValue); 
			}

			if(verticalValue != null && verticalValue.Length > 0)
			{
				verticalAlignment							= SpreadsheetEnumUtil.ParseVerticalAlignment(verticalValue); 
			}

			if(wrapTextValue != null && wrapTextValue.Length > 0)
			{
				wrapText									= SpreadsheetEnumUtil.ParseBoolean(wrapTextValue); 
			}

			while(true)
			{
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
		public CellAlignment Clone()
		{
			// Every field is a value type or nullable value type, so this member-wise copy is a
			// full copy.
			return new CellAlignment{horizontalAlignment = horizontalAlignment, indent = indent, justifyLastLine = justifyLastLine, mergeCell = mergeCell,
				readingOrder = readingOrder, relativeIndent = relativeIndent, shrinkToFit = shrinkToFit, textRotation = textRotation, verticalAlignment = verticalAlignment,
				wrapText = wrapText};
		}

		/// <summary>
		/// Converts the value of this instance to its equivalent string representation.
		/// </summary>
		public override String ToString()
		{
			// Attributes come out in a fixed order, and only those that differ from their "not
			// set" marker are written; a default instance gives "<alignment/>".
			string info										= "";

			if(horizontalAlignment != Styles.HorizontalAlignment.None)
			{
				info										+= " horizontal=\"" + SpreadsheetEnumUtil.ParseHorizontalAlignment(horizontalAlignment) +"\"";
			}

			if(indent > -1)
			{
				info										+= " indent=\"" + indent +"\"";
			}

			// An explicit false writes justifyLastLine="0", unlike mergeCell, which is written
			// only when true.
			if(justifyLastLine != null && justifyLastLine.HasValue)
			{
				info										+= " justifyLastLine=\"" + (justifyLastLine.Value ? "1" : "0") +"\"";
			}

			if(mergeCell)
			{
				info										+= " mergeCell=\"1\"";
			}

			if(readingOrder > -1)
			{
				info										+= " readingOrder=\"" + readingOrder +"\"";
			}

			// Any value but Int32.MinValue is written, including 0 and negatives such as -2.
			if(relativeIndent != Int32.MinValue)
			{
				info										+= " relativeIndent=\"" + relativeIndent +"\"";
			}

			if(shrinkToFit != null && shrinkToFit.HasValue)
			{
				info										+= " shrinkToFit=\"" + (shrinkToFit.Value ? "1" : "0") +"\"";
			}

			// A rotation of -1 or below is never written.
			if(textRotation > -1)
			{
				info										+= " textRotation=\"" + textRotation +"\"";
			}

			if(verticalAlignment != Styles.VerticalAlignment.None)
			{
				info										+= " vertical=\"" +  SpreadsheetEnumUtil.ParseVerticalAlignment(verticalAlignment) +"\"";
			}

			if(wrapText != null  && wrapText.HasValue)
			{
				info										+= " wrapText=\"" + (wrapText.Value ? "1" : "0") +"\"";
			}

			return "<alignment" + info + "/>";
		}

		/// <summary>
		/// Gets or sets horizontal alignment type. None by default.
		/// </summary>
		public HorizontalAlignment HorizontalAlignment
		{
			get
			{
				return horizontalAlignment;
			}
			set
			{
				this.horizontalAlignment = value;
			}
		}

		/// <summary>
		/// Gets or sets indent value. -1 by default.
		/// </summary>
		public int Indent
		{
			get
			{
				return indent;
			}
			set
			{
				this.indent = value;
			}
		}

		/// <summary>
		/// Gets or sets a Boolean value that determines whether last line in each cell should be justified whenever justified alignment is used. 
		/// </summary>
		public bool JustifyLastLine
		{
			get
			{
				// An unset value reads as false; assigning through the setter, even false, makes
				// the attribute appear in the output.
				return justifyLastLine.GetValueOrDefault();
			}
			set
			{
				this.justifyLastLine = value;
			}
		}

		/// <summary>
		/// Gets or sets whether cell is merged with other cells.
		/// </summary>
		public bool MergeCell
		{
			get
			{
				return mergeCell;
			}
			set
			{
				this.mergeCell = value;
			}
		}

		/// <summary>
		/// Gets or sets text direction for the cell. -1 by default.
		/// </summary>	
		public int ReadingOrder
		{
			get
			{
				return readingOrder;
			}
			set
			{
				this.readingOrder = value;
			}
		}

		/// <summary>
		/// Gets or sets a relative indent value. Int32.MinValue by default.
		/// </summary>
		public int RelativeIndent
		{
			get
			{
				return relativeIndent;
			}
			set
			{
				this.relativeIndent = value;
			}
		}

		/// <summary>
		/// Gets or sets a Boolean value that determines whether text that is too long to fit in cell should auto-fit to cell's width.
		/// </summary>
		public bool ShrinkToFit
		{
			get
			{
				return shrinkToFit.GetValueOrDefault();
			}
			set
			{
				this.shrinkToFit = value;
			}
		}

		/// <summary>
		/// Gets or sets text rotation angle in the cell. -1 by default.
		/// </summary>
		public int TextRotation
		{
			get
			{
				return textRotation;
			}
			set
			{
				this.textRotation = value;
			}
		}

		/// <summary>
		/// Gets or sets vertical alignment type. None by default.
		/// </summary>
		public VerticalAlignment VerticalAlignment
		{
			get
			{
				return verticalAlignment;
			}
			set
			{
				this.verticalAlignment = value;
			}
		}

		/// <summary>
		/// Gets or sets a Boolean value that determines whether text should wrap inside cell.
		/// </summary>
		public bool WrapText
		{
			get
			{
				return wrapText.GetValueOrDefault();
			}
			set
			{
				this.wrapText = value;
			}
		}
	}
}
