/*
 * Maps one `cellStyle` element from the styles part to an object and back. Parse reads the name,
 * built-in id, flags, outline level and any extra namespaced attributes. It resolves `xfId`
 * against the style sheet's master cell formats. ToString rebuilds a self-closing element, turning
 * the master format back into its current list position through the shared workbook.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Styles
{
	public class CellStyle
	{
		/// <summary>
		/// -1 marks an absent builtinId and ToString omits it. The same holds for outlineStyle and
		/// iLevel.
		/// </summary>
		private int id = -1;
		private bool isCustomBuiltin;
		private bool isHidden;
		private int outlineStyle = -1;
		private string name;
		private MasterCellFormat masterCellFormat;
		/// <summary>
		/// Extra namespaced attributes kept as raw text from parsing, so they go back out
		/// unchanged. Empty by default.
		/// </summary>
		private string extraAttributes = "";

		public CellStyle()
		{
		}

		internal CellStyle(InternalXmlReader reader, StyleSheet styleSheet)
		{
			Parse(reader, styleSheet);
		}

		private void Parse(InternalXmlReader reader, StyleSheet styleSheet)
		{
			string endName = "cellStyle";

			name = reader.XmlReader.GetAttribute("name");
			extraAttributes = Util.GetExtraNamespacedAttributes(reader.XmlReader);

			string builtinIDTemp = reader.XmlReader.GetAttribute("builtinId");
			string customBuiltinTemp = reader.XmlReader.GetAttribute("customBuiltin");
			string hiddenTemp = reader.XmlReader.GetAttribute("hidden");
			string iLevelTemp = reader.XmlReader.GetAttribute("iLevel");
			string masterIDTemp = reader.XmlReader.GetAttribute("xfId");

			if (builtinIDTemp != null && builtinIDTemp.Length > 0)
			{
				id = Int32.Parse(builtinIDTemp);
			}

			if (customBuiltinTemp != null && customBuiltinTemp.Length > 0)
			{
				this.isCustomBuiltin = SpreadsheetEnumUtil.ParseBoolean(customBuiltinTemp);
			}

			if (hiddenTemp != null && hiddenTemp.Length > 0)
			{
				this.isHidden = SpreadsheetEnumUtil.ParseBoolean(hiddenTemp);
			}

			if (iLevelTemp != null && iLevelTemp.Length > 0)
			{
				outlineStyle = Int32.Parse(iLevelTemp);
			}

			// An xfId at or past the number of master formats leaves masterCellFormat null, so no
			// xfId is written later.
			if (masterIDTemp != null && masterIDTemp.Length > 0)
			{
				int index = Int32.Parse(masterIDTemp);

				if (index < styleSheet.MasterCellFormats.Count)
				{
					masterCellFormat = styleSheet.MasterCellFormats[index];
				}
			}

			// Skips every node up to the closing `cellStyle`, or stops at once for a self-closing
			// one. Child content is not kept.
			while (true)
			{
				if (reader.XmlReader.LocalName == endName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Unlike CellFormat.Clone, the master format is cloned, so the copy holds its own
		/// MasterCellFormat object.
		/// </summary>
		public CellStyle Clone()
		{
			CellStyle copy = new CellStyle();

			copy.id = id;
			copy.isCustomBuiltin = isCustomBuiltin;
			copy.isHidden = isHidden;
			copy.outlineStyle = outlineStyle;
			copy.name = name;
			copy.extraAttributes = extraAttributes;

			if (masterCellFormat != null)
			{
				copy.masterCellFormat = masterCellFormat.Clone();
			}

			return copy;
		}

		public override string ToString()
		{
			SharedSpreadsheet shared = SharedSpreadsheet.GetInstance();

			string attributesXml = "";

			if (id > -1)
			{
				attributesXml += " builtinId=\"" + id + "\"";
			}

			if (isCustomBuiltin)
			{
				attributesXml += " customBuiltin=\"1\"";
			}

			if (isHidden)
			{
				attributesXml += " hidden=\"1\"";
			}

			if (outlineStyle > -1)
			{
				attributesXml += " iLevel=\"" + outlineStyle + "\"";
			}

			if (name != null)
			{
				// The name is escaped before it goes into the attribute value.
				attributesXml += " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			// Without a shared workbook, or when the master format is not in its list, xfId is
			// omitted.
			if (masterCellFormat != null && shared.Workbook != null)
			{
				int index = shared.Workbook.Styles.MasterCellFormats.IndexOf(masterCellFormat);

				if (index > -1)
				{
					attributesXml += " xfId=\"" + index + "\"";
				}
			}

			// The stored extra attributes are appended last, exactly as captured.
			attributesXml += extraAttributes;

			return "<cellStyle" + attributesXml + "/>";
		}

		public int ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		public bool IsCustomBuiltin
		{
			get
			{
				return isCustomBuiltin;
			}
			set
			{
				isCustomBuiltin = value;
			}
		}

		public bool IsHidden
		{
			get
			{
				return isHidden;
			}
			set
			{
				isHidden = value;
			}
		}

		public int OutlineStyle
		{
			get
			{
				return outlineStyle;
			}
			set
			{
				outlineStyle = value;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public MasterCellFormat MasterCellFormat
		{
			get
			{
				return masterCellFormat;
			}
			set
			{
				masterCellFormat = value;
			}
		}
	}
}
