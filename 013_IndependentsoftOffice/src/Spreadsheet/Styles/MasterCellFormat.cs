/*
 * Holds one cell format record that is read from, and written back as, an "xf" element of a
 * spreadsheet stylesheet. Parsing turns the numeric font, fill, border and number-format ids into
 * references to objects the passed StyleSheet already holds, so those lists must be loaded before
 * any record is read. Writing reverses this: ToString looks up each referenced object in the
 * current Context's workbook styles and writes its position or ID, leaving out any it cannot find.
 * The apply flags are nullable so that an attribute missing on input stays missing on output,
 * while the public properties report a missing flag as false.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Styles
{
	public class MasterCellFormat
	{
		private CellAlignment alignment;
		private Protection protection;
		/// <summary>
		/// Null means the attribute was absent, and ToString then writes nothing for it; false
		/// writes "0". The same holds for the five apply fields below.
		/// </summary>
		private bool? applyAlignment;
		private bool? applyBorder;
		private bool? applyFill;
		private bool? applyFont;
		private bool? applyNumberFormat;
		private bool? applyProtection;
		private bool hasPivotButton;
		private bool hasQuotePrefix;
		/// <summary>
		/// -1 means no number format id, and ToString leaves out numFmtId while the id is negative.
		/// </summary>
		private int numberFormatId = -1;
		private CellBorder border;
		private Fill fill;
		private Font font;
		private NumberFormat numberFormat;
		public MasterCellFormat()
		{
		}

		/// <summary>
		/// Expects the reader on the start tag of an xf element. The StyleSheet's borders, fills,
		/// fonts and number formats must already be filled for the ids to resolve.
		/// </summary>
		internal MasterCellFormat(XmlReaderWrapper reader, StyleSheet styleSheet)
		{
			this.Parse(reader, styleSheet);
		}

		private void Parse(XmlReaderWrapper reader, StyleSheet styleSheet)
		{
			// The loop below stops on this element name.
			string elementName = "xf";
			string attribute = reader.WrappedReader.GetAttribute("numFmtId");
			string attribute2 = reader.WrappedReader.GetAttribute("fontId");
			string attribute3 = reader.WrappedReader.GetAttribute("fillId");
			string attribute4 = reader.WrappedReader.GetAttribute("borderId");
			string attribute5 = reader.WrappedReader.GetAttribute("applyAlignment");
			string attribute6 = reader.WrappedReader.GetAttribute("applyBorder");
			string attribute7 = reader.WrappedReader.GetAttribute("applyFill");
			string attribute8 = reader.WrappedReader.GetAttribute("applyFont");
			string attribute9 = reader.WrappedReader.GetAttribute("applyNumberFormat");
			string attribute10 = reader.WrappedReader.GetAttribute("applyProtection");
			string attribute11 = reader.WrappedReader.GetAttribute("pivotButton");
			string attribute12 = reader.WrappedReader.GetAttribute("quotePrefix");
			// A missing or empty attribute leaves its field at the default: null for the apply
			// flags and false for the pivot and quote flags.
			if (attribute5 != null && attribute5.Length > 0)
			{
				this.applyAlignment = Util.ParseBoolean(attribute5);
			}
			if (attribute6 != null && attribute6.Length > 0)
			{
				this.applyBorder = Util.ParseBoolean(attribute6);
			}
			if (attribute7 != null && attribute7.Length > 0)
			{
				this.applyFill = Util.ParseBoolean(attribute7);
			}
			if (attribute8 != null && attribute8.Length > 0)
			{
				this.applyFont = Util.ParseBoolean(attribute8);
			}
			if (attribute9 != null && attribute9.Length > 0)
			{
				this.applyNumberFormat = Util.ParseBoolean(attribute9);
			}
			if (attribute10 != null && attribute10.Length > 0)
			{
				this.applyProtection = Util.ParseBoolean(attribute10);
			}
			// borderId is a zero-based position in CellBorders, and an index past the end leaves
			// border null. For example, borderId "3" with three borders gives null. Non-numeric
			// text makes int.Parse throw a FormatException.
			if (attribute4 != null && attribute4.Length > 0)
			{
				int num = int.Parse(attribute4);
				if (num < styleSheet.CellBorders.Count)
				{
					this.border = styleSheet.CellBorders[num];
				}
			}
			if (attribute3 != null && attribute3.Length > 0)
			{
				int num2 = int.Parse(attribute3);
				if (num2 < styleSheet.Fills.Count)
				{
					this.fill = styleSheet.Fills[num2];
				}
			}
			if (attribute2 != null && attribute2.Length > 0)
			{
				int num3 = int.Parse(attribute2);
				if (num3 < styleSheet.Fonts.Count)
				{
					this.font = styleSheet.Fonts[num3];
				}
			}
			// numFmtId is matched against each format's ID, not its position. numberFormatId keeps
			// the parsed id even when no format matches, so ToString still writes it back.
			if (attribute != null && attribute.Length > 0)
			{
				this.numberFormatId = int.Parse(attribute);
				for (int i = 0; i < styleSheet.NumberFormats.Count; i++)
				{
					if (styleSheet.NumberFormats[i].ID == this.numberFormatId)
					{
						this.numberFormat = styleSheet.NumberFormats[i];
						break;
					}
				}
			}
			if (attribute11 != null && attribute11.Length > 0)
			{
				this.hasPivotButton = Util.ParseBoolean(attribute11);
			}
			if (attribute12 != null && attribute12.Length > 0)
			{
				this.hasQuotePrefix = Util.ParseBoolean(attribute12);
			}
			// Walks forward from the xf start tag, building alignment and protection children,
			// until it reaches the xf end tag. A self-closing xf matches the exit test on the
			// first pass, so no Read happens.
			while (true)
			{
				if (reader.WrappedReader.IsStartElement() && reader.WrappedReader.LocalName == "alignment" && reader.WrappedReader.NamespaceURI == Namespaces.Main)
				{
					this.alignment = new CellAlignment(reader);
				}
				else if (reader.WrappedReader.IsStartElement() && reader.WrappedReader.LocalName == "protection" && reader.WrappedReader.NamespaceURI == Namespaces.Main)
				{
					this.protection = new Protection(reader);
				}
				// This check runs after the child handling on the same node. The reader is left on
				// the xf end node, or on the self-closing start tag, for the caller.
				if (reader.WrappedReader.LocalName == elementName && reader.WrappedReader.NamespaceURI == Namespaces.Main && (reader.WrappedReader.NodeType == XmlNodeType.EndElement || reader.WrappedReader.IsEmptyElement))
				{
					break;
				}
				reader.WrappedReader.Read();
			}
		}

		/// <summary>
		/// Gives the copy its own nested alignment, protection, border, fill, font and number
		/// format through their Clone methods. Flags and the id are copied by value.
		/// </summary>
		public MasterCellFormat Clone()
		{
			MasterCellFormat masterCellFormat = new MasterCellFormat();
			if (this.alignment != null)
			{
				masterCellFormat.alignment = this.alignment.Clone();
			}
			if (this.protection != null)
			{
				masterCellFormat.protection = this.protection.Clone();
			}
			masterCellFormat.applyAlignment = this.applyAlignment;
			masterCellFormat.applyBorder = this.applyBorder;
			masterCellFormat.applyFill = this.applyFill;
			masterCellFormat.applyFont = this.applyFont;
			masterCellFormat.applyNumberFormat = this.applyNumberFormat;
			masterCellFormat.applyProtection = this.applyProtection;
			masterCellFormat.hasPivotButton = this.hasPivotButton;
			masterCellFormat.hasQuotePrefix = this.hasQuotePrefix;
			masterCellFormat.numberFormatId = this.numberFormatId;
			if (this.border != null)
			{
				masterCellFormat.border = this.border.Clone();
			}
			if (this.fill != null)
			{
				masterCellFormat.fill = this.fill.Clone();
			}
			if (this.font != null)
			{
				masterCellFormat.font = this.font.Clone();
			}
			if (this.numberFormat != null)
			{
				masterCellFormat.numberFormat = this.numberFormat.Clone();
			}
			return masterCellFormat;
		}

		/// <summary>
		/// Needs Context.GetCurrent() to supply the workbook whose style lists give the ids. With
		/// no workbook, font, fill and border are dropped, and numFmtId comes only from
		/// numberFormatId.
		/// </summary>
		public override string ToString()
		{
			Context context = Context.GetCurrent();
			string attributes = "";
			if (this.numberFormat != null && context.Workbook != null)
			{
				// This overwrites the stored id as a side effect. A format in the workbook's list
				// with ID 164 writes numFmtId="164". A format missing from the list sets the id to
				// -1, so numFmtId is left out now and on later calls.
				this.numberFormatId = (context.Workbook.Styles.NumberFormats.IndexOf(this.numberFormat) > -1) ? this.numberFormat.ID : -1;
				if (this.numberFormatId > -1)
				{
					attributes = attributes + " numFmtId=\"" + this.numberFormatId + "\"";
				}
			}
			else if (this.numberFormatId > -1)
			{
				// Reached when there is no format object or no workbook, so the raw id is written,
				// for example one set only through NumberFormatID.
				attributes = attributes + " numFmtId=\"" + this.numberFormatId + "\"";
			}
			if (this.font != null)
			{
				if (context.Workbook != null)
				{
					// The font's position in the workbook's Fonts list becomes fontId. It is not
					// taken from the stylesheet the record was parsed from.
					int num = context.Workbook.Styles.Fonts.IndexOf(this.font);
					if (num > -1)
					{
						attributes = attributes + " fontId=\"" + num + "\"";
					}
				}
			}
			if (this.fill != null)
			{
				if (context.Workbook != null)
				{
					int num2 = context.Workbook.Styles.Fills.IndexOf(this.fill);
					if (num2 > -1)
					{
						attributes = attributes + " fillId=\"" + num2 + "\"";
					}
				}
			}
			if (this.border != null)
			{
				if (context.Workbook != null)
				{
					int num3 = context.Workbook.Styles.CellBorders.IndexOf(this.border);
					if (num3 > -1)
					{
						attributes = attributes + " borderId=\"" + num3 + "\"";
					}
				}
			}
			// Attributes are added in a fixed order: ids first, then the quote and pivot flags,
			// then the apply flags.
			if (this.hasQuotePrefix)
			{
				attributes += " quotePrefix=\"1\"";
			}
			if (this.hasPivotButton)
			{
				attributes += " pivotButton=\"1\"";
			}
			if (this.applyNumberFormat.HasValue)
			{
				attributes = attributes + " applyNumberFormat=\"" + ((!this.applyNumberFormat.Value) ? "0" : "1") + "\"";
			}
			if (this.applyFont.HasValue)
			{
				attributes = attributes + " applyFont=\"" + ((!this.applyFont.Value) ? "0" : "1") + "\"";
			}
			if (this.applyFill.HasValue)
			{
				attributes = attributes + " applyFill=\"" + ((!this.applyFill.Value) ? "0" : "1") + "\"";
			}
			if (this.applyBorder.HasValue)
			{
				attributes = attributes + " applyBorder=\"" + ((!this.applyBorder.Value) ? "0" : "1") + "\"";
			}
			if (this.applyAlignment.HasValue)
			{
				attributes = attributes + " applyAlignment=\"" + ((!this.applyAlignment.Value) ? "0" : "1") + "\"";
			}
			if (this.applyProtection.HasValue)
			{
				attributes = attributes + " applyProtection=\"" + ((!this.applyProtection.Value) ? "0" : "1") + "\"";
			}
			// A separate end tag is always written, even when there are no children.
			string text = "<xf" + attributes + ">";
			if (this.alignment != null)
			{
				text += this.alignment.ToString();
			}
			if (this.protection != null)
			{
				text += this.protection.ToString();
			}
			text += "</xf>";
			return text;
		}

		public CellAlignment Alignment
		{
			get
			{
				return this.alignment;
			}
			set
			{
				this.alignment = value;
			}
		}

		public Protection Protection
		{
			get
			{
				return this.protection;
			}
			set
			{
				this.protection = value;
			}
		}

		/// <summary>
		/// The getter reports an unset flag as false. Any set, even to false, makes the attribute
		/// appear in the output, here applyAlignment="0". The other apply properties behave the
		/// same way.
		/// </summary>
		public bool ApplyAlignment
		{
			get
			{
				return this.applyAlignment.GetValueOrDefault();
			}
			set
			{
				this.applyAlignment = value;
			}
		}

		public bool ApplyBorder
		{
			get
			{
				return this.applyBorder.GetValueOrDefault();
			}
			set
			{
				this.applyBorder = value;
			}
		}

		public bool ApplyFill
		{
			get
			{
				return this.applyFill.GetValueOrDefault();
			}
			set
			{
				this.applyFill = value;
			}
		}

		public bool ApplyFont
		{
			get
			{
				return this.applyFont.GetValueOrDefault();
			}
			set
			{
				this.applyFont = value;
			}
		}

		public bool ApplyNumberFormat
		{
			get
			{
				return this.applyNumberFormat.GetValueOrDefault();
			}
			set
			{
				this.applyNumberFormat = value;
			}
		}

		public bool ApplyProtection
		{
			get
			{
				return this.applyProtection.GetValueOrDefault();
			}
			set
			{
				this.applyProtection = value;
			}
		}

		public bool HasPivotButton
		{
			get
			{
				return this.hasPivotButton;
			}
			set
			{
				this.hasPivotButton = value;
			}
		}

		public bool HasQuotePrefix
		{
			get
			{
				return this.hasQuotePrefix;
			}
			set
			{
				this.hasQuotePrefix = value;
			}
		}

		/// <summary>
		/// Setting only the id leaves the NumberFormat reference unchanged. When a format object is
		/// set and a workbook is present, ToString replaces this id.
		/// </summary>
		public int NumberFormatID
		{
			get
			{
				return this.numberFormatId;
			}
			set
			{
				this.numberFormatId = value;
			}
		}

		public CellBorder Border
		{
			get
			{
				return this.border;
			}
			set
			{
				this.border = value;
			}
		}

		public Fill Fill
		{
			get
			{
				return this.fill;
			}
			set
			{
				this.fill = value;
			}
		}

		public Font Font
		{
			get
			{
				return this.font;
			}
			set
			{
				this.font = value;
			}
		}

		public NumberFormat NumberFormat
		{
			get
			{
				return this.numberFormat;
			}
			set
			{
				// A null value leaves the previous id in place, so ToString still writes it as
				// numFmtId unless it is negative.
				if (value != null)
				{
					this.numberFormatId = value.ID;
				}
				this.numberFormat = value;
			}
		}
	}
}
