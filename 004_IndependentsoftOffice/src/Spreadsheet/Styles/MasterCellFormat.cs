using System;

namespace Independentsoft.Office.Spreadsheet.Styles
{
	/// <summary>
	/// Represents cell format in workbook styles.
	/// </summary>
	public class MasterCellFormat
	{
		/// <summary>
		/// Alignment and protection are owned child elements written inside this xf; border, fill,
		/// font and number format below are references resolved to style sheet indexes.
		/// </summary>
		private CellAlignment alignment;
		private Protection protection;

		/// <summary>
		/// Nullable so an apply flag absent from the source is also omitted on output; false is
		/// written as "0" only when it was set.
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
		/// -1 means no number format ID; ToString omits numFmtId while it stays negative.
		/// </summary>
		private int numberFormatID = -1;

		private CellBorder border;
		private Fill fill;
		private Font font;
		private NumberFormat numberFormat;

		/// <summary>
		/// Constructor.
		/// </summary>
		public MasterCellFormat()
		{ 
		}

		/// <summary>
		/// Expects the reader positioned on the xf start element; on return it rests on that
		/// element's end tag, or on the element itself when it is empty.
		/// </summary>
		internal MasterCellFormat(InternalXmlReader reader, StyleSheet styleSheet)
		{
			Parse(reader, styleSheet);
		}

		private void Parse(InternalXmlReader reader, StyleSheet styleSheet)
		{
			string nodeName = "xf";

			string applyAlignmentAttribute = reader.XmlReader.GetAttribute("applyAlignment");
			string applyBorderAttribute = reader.XmlReader.GetAttribute("applyBorder");
			string applyFillAttribute = reader.XmlReader.GetAttribute("applyFill");
			string applyFontAttribute = reader.XmlReader.GetAttribute("applyFont");
			string applyNumberFormatAttribute = reader.XmlReader.GetAttribute("applyNumberFormat");
			string applyProtectionAttribute = reader.XmlReader.GetAttribute("applyProtection");

			string borderIdAttribute = reader.XmlReader.GetAttribute("borderId");
			string fillIdAttribute = reader.XmlReader.GetAttribute("fillId");
			string fontIdAttribute = reader.XmlReader.GetAttribute("fontId");
			string numFmtIdAttribute = reader.XmlReader.GetAttribute("numFmtId");

			string pivotButtonAttribute = reader.XmlReader.GetAttribute("pivotButton");
			string quotePrefixAttribute = reader.XmlReader.GetAttribute("quotePrefix");

			// Missing or empty attributes leave the field at its default, so a null apply flag
			// stays null rather than becoming false.
			if (applyAlignmentAttribute != null && applyAlignmentAttribute.Length > 0)
			{
				applyAlignment = SpreadsheetEnumUtil.ParseBoolean(applyAlignmentAttribute);
			}

			if (applyBorderAttribute != null && applyBorderAttribute.Length > 0)
			{
				applyBorder = SpreadsheetEnumUtil.ParseBoolean(applyBorderAttribute);
			}

			if (applyFillAttribute != null && applyFillAttribute.Length > 0)
			{
				applyFill = SpreadsheetEnumUtil.ParseBoolean(applyFillAttribute);
			}

			if (applyFontAttribute != null && applyFontAttribute.Length > 0)
			{
				applyFont = SpreadsheetEnumUtil.ParseBoolean(applyFontAttribute);
			}

			if (applyNumberFormatAttribute != null && applyNumberFormatAttribute.Length > 0)
			{
				applyNumberFormat = SpreadsheetEnumUtil.ParseBoolean(applyNumberFormatAttribute);
			}

			if (applyProtectionAttribute != null && applyProtectionAttribute.Length > 0)
			{
				applyProtection = SpreadsheetEnumUtil.ParseBoolean(applyProtectionAttribute);
			}

			if (borderIdAttribute != null && borderIdAttribute.Length > 0)
			{
				// int.Parse throws on non-numeric text; an ID at or beyond the collection size
				// leaves the border null instead of failing.
				int borderID = int.Parse(borderIdAttribute);

				if (borderID < styleSheet.CellBorders.Count)
				{
					border = styleSheet.CellBorders[borderID];
				}
			}

			if (fillIdAttribute != null && fillIdAttribute.Length > 0)
			{
				int fillID = int.Parse(fillIdAttribute);

				if (fillID < styleSheet.Fills.Count)
				{
					fill = styleSheet.Fills[fillID];
				}
			}


			if (fontIdAttribute != null && fontIdAttribute.Length > 0)
			{
				int fontID = int.Parse(fontIdAttribute);

				if (fontID < styleSheet.Fonts.Count)
				{
					font = styleSheet.Fonts[fontID];
				}
			}

			if (numFmtIdAttribute != null && numFmtIdAttribute.Length > 0)
			{
				// The raw ID is kept even when it is out of range, so ToString can still write it
				// back, e.g. a numFmtId of 164 with only 3 formats listed.
				numberFormatID = int.Parse(numFmtIdAttribute);

				// This looks the ID up among the style sheet formats, so it must be parsed
				// after NumberFormats is filled.
				for (int i = 0; i < styleSheet.NumberFormats.Count; i++)
				{
					if (styleSheet.NumberFormats[i].ID == numberFormatID)
					{
						numberFormat = styleSheet.NumberFormats[i];
						break;
					}
				}
			}

			if (pivotButtonAttribute != null && pivotButtonAttribute.Length > 0)
			{
				hasPivotButton = SpreadsheetEnumUtil.ParseBoolean(pivotButtonAttribute);
			}

			if (quotePrefixAttribute != null && quotePrefixAttribute.Length > 0)
			{
				hasQuotePrefix = SpreadsheetEnumUtil.ParseBoolean(quotePrefixAttribute);
			}

			// Scans child nodes until this element's end; an empty xf exits on the first pass
			// because IsEmptyElement is true for its start tag.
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

				// The exit test runs after the child checks, so a child parser that leaves the
				// reader on its own end tag does not end this loop early.
				if (reader.XmlReader.LocalName == nodeName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Assigns a cell format to a new instance.
		/// </summary>
		/// <returns>Copied cell format.</returns>
		public MasterCellFormat Clone()
		{
			// Referenced border, fill, font and number format are deep-copied, so the clone no
			// longer matches their style sheet entries by reference and IndexOf in ToString will
			// not find them unless the copies are added.
			MasterCellFormat clone = new MasterCellFormat();

			if (alignment != null)
			{
				clone.alignment = alignment.Clone();
			}

			if (protection != null)
			{
				clone.protection = protection.Clone();
			}

			clone.applyAlignment = this.applyAlignment;
			clone.applyBorder = this.applyBorder;
			clone.applyFill = this.applyFill;
			clone.applyFont = this.applyFont;
			clone.applyNumberFormat = this.applyNumberFormat;
			clone.applyProtection = this.applyProtection;

			clone.hasPivotButton = this.hasPivotButton;
			clone.hasQuotePrefix = this.hasQuotePrefix;

			clone.numberFormatID = this.numberFormatID;

			if (border != null)
			{
				clone.border = border.Clone();
			}

			if (fill != null)
			{
				clone.fill = fill.Clone();
			}

			if (font != null)
			{
				clone.font = font.Clone();
			}

			if (numberFormat != null)
			{
                clone.numberFormat = numberFormat.Clone();
            }

			return clone;
		}

		/// <summary>
		/// Returns cell format definition in XML format.
		/// </summary>
		/// <returns>Cell format definition in XML format.</returns>
		public override string ToString()
		{
			// IDs are recomputed from the shared workbook's style lists at write time, so they
			// follow any reordering of those lists.
			SharedSpreadsheet sharedData = SharedSpreadsheet.GetInstance();

			string attributes = "";

			if (numberFormat != null && sharedData.Workbook != null)
			{			
				// This overwrites the stored numberFormatID; a format not in the list sets it to
				// -1 and drops numFmtId from this and later output.
				numberFormatID = sharedData.Workbook.Styles.NumberFormats.IndexOf(numberFormat) > -1 ? numberFormat.ID : -1;
				
				if (numberFormatID > -1)
				{
					attributes = attributes + " numFmtId=" + "\"" + numberFormatID.ToString() + "\"";
				}
			}
			else if (numberFormatID > -1)
			{
				attributes = attributes + " numFmtId=" + "\"" + numberFormatID.ToString() + "\"";
			}
			

			if (font != null && sharedData.Workbook != null)
			{
				// A font not found in the workbook list is silently left out; fill and border
				// below follow the same rule.
				int fontId = sharedData.Workbook.Styles.Fonts.IndexOf(font);

				if (fontId > -1)
				{
					attributes = attributes + " fontId=" + "\"" + fontId.ToString() + "\"";
                }
			}

			if (fill != null && sharedData.Workbook != null)
			{
				int fillId = sharedData.Workbook.Styles.Fills.IndexOf(fill);

				if (fillId > -1)
				{
					attributes = attributes + " fillId=" + "\"" + fillId.ToString() + "\"";
				}
			}

			if (border != null && sharedData.Workbook != null)
			{
				int borderId = sharedData.Workbook.Styles.CellBorders.IndexOf(border);

				if (borderId > -1)
				{
					attributes = attributes + " borderId=" + "\"" + borderId.ToString() + "\"";
				}
			}

			// Quote prefix and pivot button are written only when true; false is the default and
			// is never emitted.
			if (hasQuotePrefix)
			{
				attributes += " quotePrefix=\"1\"";
			}

			if (hasPivotButton)
			{
				attributes += " pivotButton=\"1\"";
			}

			if (applyNumberFormat != null)
			{
				attributes = attributes + " applyNumberFormat=" + "\"" + (applyNumberFormat == true ? "1" : "0") + "\"";
			}
			
			if (applyFont != null)
			{
				attributes = attributes + " applyFont=" + "\"" + (applyFont == true ? "1" : "0") + "\"";
			}
			
			if (applyFill != null)
			{
				attributes = attributes + " applyFill=" + "\"" + (applyFill == true ? "1" : "0") + "\"";
			}
			
			if (applyBorder != null)
			{
				attributes = attributes + " applyBorder=" + "\"" + (applyBorder == true ? "1" : "0") + "\"";
			}
			
			if (applyAlignment != null)
			{
				attributes = attributes + " applyAlignment=" + "\"" + (applyAlignment == true ? "1" : "0") + "\"";
			}
			
			if (applyProtection != null)
			{
				attributes = attributes + " applyProtection=" + "\"" + (applyProtection == true ? "1" : "0") + "\"";
			}

			// Always written as a start and end tag pair, even with no children.
			string xml = "<xf" + attributes + ">";

			if (alignment != null)
			{
				xml = xml + alignment.ToString();
			}
			
			if (protection != null)
			{
				xml = xml + protection.ToString();
			}

			xml = xml + "</xf>";
			
			return xml;
		}

		/// <summary>
		/// Gets or sets the alignment.
		/// </summary>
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

		/// <summary>
		/// Gets or sets the protection.
		/// </summary>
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
		/// Gets or sets the boolean that specifies if the alignment is to be applied.
		/// </summary>
		public bool ApplyAlignment
		{
			// An unset flag reads as false; the setter always stores a value, so the attribute is
			// then written.
			get
			{
				return applyAlignment == true;
			}
			set
			{
				applyAlignment = value;
			}
		}

		/// <summary>
		/// Gets or sets the boolean that specifies if the border is to be applied.
		/// </summary>
		public bool ApplyBorder
		{
			get
			{
				return applyBorder == true;
			}
			set
			{
				applyBorder = value;
			}
		}

		/// <summary>
		/// Gets or sets the boolean that specifies if the fill is to be applied.
		/// </summary>
		public bool ApplyFill
		{
			get
			{
				return applyFill == true;
			}
			set
			{
				applyFill = value;
			}
		}

		/// <summary>
		/// Gets or sets the boolean that specifies if the font is to be applied.
		/// </summary>
		public bool ApplyFont
		{
			get
			{
				return applyFont == true;
			}
			set
			{
				applyFont = value;
			}
		}

		/// <summary>
		/// Gets or sets the boolean that specifies if the number format is to be applied.
		/// </summary>
		public bool ApplyNumberFormat
		{
			get
			{
				return applyNumberFormat == true;
			}
			set
			{
				applyNumberFormat = value;
			}
		}

		/// <summary>
		/// Gets or sets the boolean that specifies if the cell protection is to be applied.
		/// </summary>
		public bool ApplyProtection
		{
			get
			{
				return applyProtection == true;
			}
			set
			{
				applyProtection = value;
			}
		}

		/// <summary>
		/// Gets or sets the boolean that specifies if the cell has pivot table display elements.
		/// </summary>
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

		/// <summary>
		/// Gets or sets the boolean that specifies if the cell value has a quote prefix.
		/// </summary>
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
		/// Gets or sets the number format ID eg. 1.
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

		/// <summary>
		/// Gets or sets cell border.
		/// </summary>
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

		/// <summary>
		/// Gets or sets fill.
		/// </summary>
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

		/// <summary>
		/// Gets or sets the font.
		/// </summary>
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

		/// <summary>
		/// Gets or sets the number format.
		/// </summary>
		public NumberFormat NumberFormat
		{
			get
			{
				return numberFormat;
			}
			set
			{
				// Setting a format also copies its ID; setting null keeps the previous ID, which
				// ToString still writes.
				if (value != null)
				{
					numberFormatID = value.ID;
				}

				numberFormat = value;
			}
		}		
	}
}
