/*
 * Represents one cell format (an "xf" element). It reads its attributes and its alignment and
 * protection children from an XML reader, turning index attributes into references to borders,
 * fills, fonts, number formats and master formats that the style sheet has already loaded.
 * ToString writes it back as XML by finding each referenced object's current position in the
 * shared workbook's style lists. The apply flags are nullable, so flags that were never set are
 * left out of the output rather than written as "0".
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Styles
{
	public class CellFormat
	{
		private CellAlignment alignment;
		private Protection protection;
		/// <summary>
		/// Null means the attribute was absent. ToString writes the attribute only when a value is
		/// present, and the public getters report null as false.
		/// </summary>
		private bool? applyAlignment;
		private bool? applyBorder;
		private bool? applyFill;
		private bool? applyFont;
		private bool? applyNumberFormat;
		private bool? applyProtection;
		/// <summary>
		/// These two flags are not nullable, so ToString writes them only when true, as "1".
		/// </summary>
		private bool hasPivotButton;
		private bool hasQuotePrefix;
		/// <summary>
		/// -1 means no id. ToString falls back to this value only when numberFormat cannot be
		/// written, and it writes it only when it is above -1.
		/// </summary>
		private int numberFormatID = -1;
		private CellBorder border;
		private Fill fill;
		private Font font;
		private NumberFormat numberFormat;
		private MasterCellFormat masterFormat;

		public CellFormat()
		{
		}

		/// <summary>
		/// The reader must be positioned on the xf start element, because attributes are read from
		/// the current node.
		/// </summary>
		internal CellFormat(InternalXmlReader reader, StyleSheet styleSheet)
		{
			Parse(reader, styleSheet);
		}

		/// <summary>
		/// Resolves each id attribute against collections already loaded in styleSheet, so borders,
		/// fills, fonts, number formats and master formats must be parsed before any cell format.
		/// An id at or beyond the list's count, or a number format id that matches no number
		/// format's ID, leaves the reference null. A negative id is not
		/// range-checked here.
		/// </summary>
		private void Parse(InternalXmlReader reader, StyleSheet styleSheet)
		{
			string endName = "xf";

			string applyAlignmentTemp = reader.XmlReader.GetAttribute("applyAlignment");
			string applyBorderTemp = reader.XmlReader.GetAttribute("applyBorder");
			string applyFillTemp = reader.XmlReader.GetAttribute("applyFill");
			string applyFontTemp = reader.XmlReader.GetAttribute("applyFont");
			string applyNumberFormatTemp = reader.XmlReader.GetAttribute("applyNumberFormat");
			string applyProtectionTemp = reader.XmlReader.GetAttribute("applyProtection");
			string borderIDTemp = reader.XmlReader.GetAttribute("borderId");
			string fillIDTemp = reader.XmlReader.GetAttribute("fillId");
			string fontIDTemp = reader.XmlReader.GetAttribute("fontId");
			string numberFormatIDTemp = reader.XmlReader.GetAttribute("numFmtId");
			string pivotbuttonTemp = reader.XmlReader.GetAttribute("pivotButton");
			string quotePrefixTemp = reader.XmlReader.GetAttribute("quotePrefix");
			string masterIDTemp = reader.XmlReader.GetAttribute("xfId");


			if (applyAlignmentTemp != null && applyAlignmentTemp.Length > 0)
			{
				this.applyAlignment = SpreadsheetEnumUtil.ParseBoolean(applyAlignmentTemp);
			}

			if (applyBorderTemp != null && applyBorderTemp.Length > 0)
			{
				this.applyBorder = SpreadsheetEnumUtil.ParseBoolean(applyBorderTemp);
			}

			if (applyFillTemp != null && applyFillTemp.Length > 0)
			{
				this.applyFill = SpreadsheetEnumUtil.ParseBoolean(applyFillTemp);
			}

			if (applyFontTemp != null && applyFontTemp.Length > 0)
			{
				this.applyFont = SpreadsheetEnumUtil.ParseBoolean(applyFontTemp);
			}

			if (applyNumberFormatTemp != null && applyNumberFormatTemp.Length > 0)
			{
				this.applyNumberFormat = SpreadsheetEnumUtil.ParseBoolean(applyNumberFormatTemp);
			}

			if (applyProtectionTemp != null && applyProtectionTemp.Length > 0)
			{
				this.applyProtection = SpreadsheetEnumUtil.ParseBoolean(applyProtectionTemp);
			}

			if (borderIDTemp != null && borderIDTemp.Length > 0)
			{
				// Int32.Parse throws FormatException on non-numeric text such as "abc". Nothing
				// catches it, so parsing of this format stops.
				int index = Int32.Parse(borderIDTemp);

				if (index < styleSheet.CellBorders.Count)
				{
					border = styleSheet.CellBorders[index];
				}
			}

			if (fillIDTemp != null && fillIDTemp.Length > 0)
			{
				int index = Int32.Parse(fillIDTemp);

				if (index < styleSheet.Fills.Count)
				{
					fill = styleSheet.Fills[index];
				}
			}

			if (fontIDTemp != null && fontIDTemp.Length > 0)
			{
				int index = Int32.Parse(fontIDTemp);

				if (index < styleSheet.Fonts.Count)
				{
					font = styleSheet.Fonts[index];
				}
			}

			if (numberFormatIDTemp != null && numberFormatIDTemp.Length > 0)
			{
				// The id is kept even when no entry matches. For example, numFmtId="14" with no
				// NumberFormats entry of ID 14 leaves numberFormat null, and ToString later writes
				// numFmtId="14" from this field.
				numberFormatID = Int32.Parse(numberFormatIDTemp);

				for (int i = 0; i < styleSheet.NumberFormats.Count; i++)
				{
					if (styleSheet.NumberFormats[i].ID == numberFormatID)
					{
						numberFormat = styleSheet.NumberFormats[i];
						// Stops at the first entry whose ID matches, so when IDs are duplicated
						// the earliest one wins.
						break;
					}
				}
			}

			if (pivotbuttonTemp != null && pivotbuttonTemp.Length > 0)
			{
				this.hasPivotButton = SpreadsheetEnumUtil.ParseBoolean(pivotbuttonTemp);
			}

			if (quotePrefixTemp != null && quotePrefixTemp.Length > 0)
			{
				this.hasQuotePrefix = SpreadsheetEnumUtil.ParseBoolean(quotePrefixTemp);
			}

			if (masterIDTemp != null && masterIDTemp.Length > 0)
			{
				int index = Int32.Parse(masterIDTemp);

				if (index < styleSheet.MasterCellFormats.Count)
				{
					masterFormat = styleSheet.MasterCellFormats[index];
				}
			}

			// For a self-closing <xf/>, the end check below breaks on the first pass. Otherwise
			// the reader advances node by node, handing alignment and protection start elements to
			// their constructors, until the closing xf tag.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "alignment" && reader.XmlReader.NamespaceURI == Util.S)
				{
					alignment = new CellAlignment(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "protection" && reader.XmlReader.NamespaceURI == Util.S)
				{
					protection = new Protection(reader);
				}

				// On the opening xf tag of a non-empty element, the name matches but the node is
				// neither an end element nor empty, so the loop continues.
				if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Alignment and protection are deep-copied through their own Clone. Border, fill, font,
		/// number format and master format are shared references, so the copy still points at the
		/// style sheet's entries, and ToString can find them with IndexOf.
		/// </summary>
		public CellFormat Clone()
		{
			CellFormat copy = new CellFormat();

			if (alignment != null)
			{
				copy.alignment = alignment.Clone();
			}

			if (protection != null)
			{
				copy.protection = protection.Clone();
			}

			copy.applyAlignment = this.applyAlignment;
			copy.applyBorder = this.applyBorder;
			copy.applyFill = this.applyFill;
			copy.applyFont = this.applyFont;
			copy.applyNumberFormat = this.applyNumberFormat;
			copy.applyProtection = this.applyProtection;
			copy.hasPivotButton = this.hasPivotButton;
			copy.hasQuotePrefix = this.hasQuotePrefix;
			copy.numberFormatID = this.numberFormatID;

			if (border != null)
			{
				copy.border = border;
			}

			if (fill != null)
			{
				copy.fill = fill;
			}

			if (font != null)
			{
				copy.font = font;
			}

			if (numberFormat != null)
			{
				copy.numberFormat = numberFormat;
			}

			if (masterFormat != null)
			{
				copy.masterFormat = masterFormat;
			}

			return copy;
		}

		public override string ToString()
		{
			// The output depends on the workbook held by this shared instance. When it is null, no
			// fontId, fillId, borderId or xfId is written.
			SharedSpreadsheet shared = SharedSpreadsheet.GetInstance();

			string attributesXml = "";

			// When numberFormat is set but is not in the workbook list, nothing is written,
			// because the else branch is skipped. When the workbook is null, the else branch
			// writes numberFormatID instead.
			if (numberFormat != null && shared.Workbook != null)
			{
				// When the format is found in the list, this overwrites the stored numberFormatID
				// as a side effect, so NumberFormatID afterwards reflects the format's ID.
				if (shared.Workbook.Styles.NumberFormats.IndexOf(numberFormat) > -1)
				{
					numberFormatID = numberFormat.ID;
					attributesXml += " numFmtId=\"" + numberFormatID + "\"";
				}
			}
			else
			{
				if (numberFormatID > -1)
				{
					attributesXml += " numFmtId=\"" + numberFormatID + "\"";
				}
			}

			if (font != null && shared.Workbook != null)
			{
				// The id written is the object's position in the list, not the index read at parse
				// time. It therefore follows any reordering of the list, and a reference that is
				// not in the list is left out.
				int fontID = shared.Workbook.Styles.Fonts.IndexOf(font);

				if (fontID > -1)
				{
					attributesXml += " fontId=\"" + fontID + "\"";
				}
			}

			if (fill != null && shared.Workbook != null)
			{
				int fillId = shared.Workbook.Styles.Fills.IndexOf(fill);

				if (fillId > -1)
				{
					attributesXml += " fillId=\"" + fillId + "\"";
				}
			}

			if (border != null && shared.Workbook != null)
			{
				int borderID = shared.Workbook.Styles.CellBorders.IndexOf(border);

				if (borderID > -1)
				{
					attributesXml += " borderId=\"" + borderID + "\"";
				}
			}

			if (masterFormat != null && shared.Workbook != null)
			{
				int index = shared.Workbook.Styles.MasterCellFormats.IndexOf(masterFormat);

				if (index > -1)
				{
					attributesXml += " xfId=\"" + index + "\"";
				}
			}

			if (hasQuotePrefix)
			{
				attributesXml += " quotePrefix=\"1\"";
			}

			if (hasPivotButton)
			{
				attributesXml += " pivotButton=\"1\"";
			}

			// The attribute order is fixed: numFmtId, fontId, fillId, borderId, xfId, quotePrefix,
			// pivotButton, and then the six apply flags. Each apply flag is written as "1" or "0"
			// whenever it has a value.
			if (applyNumberFormat.HasValue)
			{
				attributesXml += " applyNumberFormat=\"" + (applyNumberFormat.Value == true ? "1" : "0") + "\"";
			}

			if (applyFont.HasValue)
			{
				attributesXml += " applyFont=\"" + (applyFont.Value == true ? "1" : "0") + "\"";
			}

			if (applyFill.HasValue)
			{
				attributesXml += " applyFill=\"" + (applyFill.Value == true ? "1" : "0") + "\"";
			}

			if (applyBorder.HasValue)
			{
				attributesXml += " applyBorder=\"" + (applyBorder.Value == true ? "1" : "0") + "\"";
			}

			if (applyAlignment.HasValue)
			{
				attributesXml += " applyAlignment=\"" + (applyAlignment.Value == true ? "1" : "0") + "\"";
			}

			if (applyProtection.HasValue)
			{
				attributesXml += " applyProtection=\"" + (applyProtection.Value == true ? "1" : "0") + "\"";
			}

			// Separate start and end tags are written even when there are no children, for example
			// <xf numFmtId="0"></xf>. The children are added through their own ToString output.
			string innerXml = "<xf" + attributesXml + ">";

			if (alignment != null)
			{
				innerXml += alignment;
			}

			if (protection != null)
			{
				innerXml += protection;
			}

			innerXml = innerXml + "</xf>";

			return innerXml;
		}

		public CellAlignment Alignment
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

		public Protection Protection
		{
			get
			{
				return protection;
			}
			set
			{
				protection = value;
			}
		}

		/// <summary>
		/// The getter reports an unset flag as false. Any assignment, even false, makes the flag
		/// set, so ToString then writes applyAlignment="0". The property offers no way to return
		/// the flag to unset.
		/// </summary>
		public bool ApplyAlignment
		{
			get
			{
                if (applyAlignment.HasValue)
				{
					return applyAlignment.Value;
				}

				return false;
			}
			set
			{
				applyAlignment = value;
			}
		}

		public bool ApplyBorder
		{
			get
			{
                if (applyBorder.HasValue)
				{
					return applyBorder.Value;
				}

				return false;
			}
			set
			{
				applyBorder = value;
			}
		}

		public bool ApplyFill
		{
			get
			{
                if (applyFill.HasValue)
				{
					return applyFill.Value;
				}

				return false;
			}
			set
			{
				applyFill = value;
			}
		}

		public bool ApplyFont
		{
			get
			{
                if (applyFont.HasValue)
				{
					return applyFont.Value;
				}

				return false;
			}
			set
			{
				applyFont = value;
			}
		}

		public bool ApplyNumberFormat
		{
			get
			{
                if (applyNumberFormat.HasValue)
				{
					return applyNumberFormat.Value;
				}

				return false;
			}
			set
			{
				applyNumberFormat = value;
			}
		}

		public bool ApplyProtection
		{
			get
			{
                if (applyProtection.HasValue)
				{
					return applyProtection.Value;
				}

				return false;
			}
			set
			{
				applyProtection = value;
			}
		}

		public bool HasPivotButton
		{
			get
			{
				return hasPivotButton;
			}
			set
			{
				hasPivotButton = value;
			}
		}

		public bool HasQuotePrefix
		{
			get
			{
				return hasQuotePrefix;
			}
			set
			{
				hasQuotePrefix = value;
			}
		}

		/// <summary>
		/// This setter leaves NumberFormat alone. When NumberFormat is found in the workbook list,
		/// ToString uses that format's ID and overwrites this value.
		/// </summary>
		public int NumberFormatID
		{
			get
			{
				return numberFormatID;
			}
			set
			{
				numberFormatID = value;
			}
		}

		public CellBorder Border
		{
			get
			{
				return border;
			}
			set
			{
				border = value;
			}
		}

		public Fill Fill
		{
			get
			{
				return fill;
			}
			set
			{
				fill = value;
			}
		}

		public Font Font
		{
			get
			{
				return font;
			}
			set
			{
				font = value;
			}
		}

		public NumberFormat NumberFormat
		{
			get
			{
				return numberFormat;
			}
			set
			{
				// Assigning null clears the reference but keeps the previous id, so ToString still
				// writes that id through its else branch.
				if (value != null)
				{
					numberFormatID = value.ID;
				}

				numberFormat = value;
			}
		}

		public MasterCellFormat MasterFormat
		{
			get
			{
				return masterFormat;
			}
			set
			{
				masterFormat = value;
			}
		}
	}
}
