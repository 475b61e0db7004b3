using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Represents preventing unintentional or malicious modification of the contents of a worksheet.
	/// </summary>
	public class SheetProtection
	{
		/// <summary>
		/// These defaults are the values left out of the output; ToString writes an attribute only
		/// when its value differs from the default here.
		/// </summary>
		private bool autoFilterLocked = true;
		private bool deleteColumnsLocked = true;
		private bool deleteRowsLocked = true;
		private bool formatCellsLocked = true;
		private bool formatColumnsLocked = true;
		private bool formatRowsLocked = true;
		private bool insertColumnsLocked = true;
		private bool insertHyperlinksLocked = true;
		private bool insertRowsLocked = true;
		private bool objectsLocked = false;
		/// <summary>
		/// Holds the value exactly as written to the password attribute; the Password setter stores
		/// an encoded form, but Read keeps the file's text as is.
		/// </summary>
		private string password;
		private bool pivotTablesLocked = true;
		private bool scenariosLocked = false;
		private bool selectLockedCellsLocked = false;
		private bool selectUnlockedCellsLocked = false;
		private bool sheetLocked = false;
		private bool sortLocked = true;

		/// <summary>
		/// Initializes a new instance of the SheetProtection class.
		/// </summary>
		public SheetProtection()
		{

		}

		internal SheetProtection(Package package)
		{
			Read(package);
		}

		/// <summary>
		/// Expects the reader on the sheetProtection start element and leaves it on its end tag, or
		/// on the element itself when it is self-closing.
		/// </summary>
		private void Read(Package package)
		{
			string elementName = "sheetProtection";

			string value24a = package.xmlReader.GetAttribute("autoFilter");
			string value25 = package.xmlReader.GetAttribute("deleteColumns");
			string value26 = package.xmlReader.GetAttribute("deleteRows");
			string value27 = package.xmlReader.GetAttribute("formatCells");
			string value28 = package.xmlReader.GetAttribute("formatColumns");
			string value29 = package.xmlReader.GetAttribute("formatRows");
			string value30 = package.xmlReader.GetAttribute("insertColumns");
			string value31 = package.xmlReader.GetAttribute("insertHyperlinks");
			string value32 = package.xmlReader.GetAttribute("insertRows");
			string value33 = package.xmlReader.GetAttribute("objects");
			string value34 = package.xmlReader.GetAttribute("password");
			string value35 = package.xmlReader.GetAttribute("pivotTables");
			string value36 = package.xmlReader.GetAttribute("scenarios");
			string value37 = package.xmlReader.GetAttribute("selectLockedCells");
			string value38 = package.xmlReader.GetAttribute("selectUnlockedCells");
			string value39 = package.xmlReader.GetAttribute("sheet");
			string value40 = package.xmlReader.GetAttribute("sort");

			// Missing or empty attributes keep the field defaults, so a bare sheetProtection
			// element reads back as the initial values of the fields.
			if (value24a != null && value24a.Length > 0)
			{
				autoFilterLocked = Util.TextToBool(value24a);
			}

			if (value25 != null && value25.Length > 0)
			{
				deleteColumnsLocked = Util.TextToBool(value25);
			}

			if (value26 != null && value26.Length > 0)
			{
				deleteRowsLocked = Util.TextToBool(value26);
			}

			if (value27 != null && value27.Length > 0)
			{
				formatCellsLocked = Util.TextToBool(value27);
			}

			if (value28 != null && value28.Length > 0)
			{
				formatColumnsLocked = Util.TextToBool(value28);
			}

			if (value29 != null && value29.Length > 0)
			{
				formatRowsLocked = Util.TextToBool(value29);
			}

			if (value30 != null && value30.Length > 0)
			{
				insertColumnsLocked = Util.TextToBool(value30);
			}

			if (value31 != null && value31.Length > 0)
			{
				insertHyperlinksLocked = Util.TextToBool(value31);
			}

			if (value32 != null && value32.Length > 0)
			{
				insertRowsLocked = Util.TextToBool(value32);
			}

			if (value33 != null && value33.Length > 0)
			{
				objectsLocked = Util.TextToBool(value33);
			}

			// An empty password attribute is kept as an empty string and so is written back on
			// output.
			if (value34 != null)
			{
				password = value34;
			}

			if (value35 != null && value35.Length > 0)
			{
				pivotTablesLocked = Util.TextToBool(value35);
			}

			if (value36 != null && value36.Length > 0)
			{
				scenariosLocked = Util.TextToBool(value36);
			}

			if (value37 != null && value37.Length > 0)
			{
				selectLockedCellsLocked = Util.TextToBool(value37);
			}

			if (value38 != null && value38.Length > 0)
			{
				selectUnlockedCellsLocked = Util.TextToBool(value38);
			}

			if (value39 != null && value39.Length > 0)
			{
				sheetLocked = Util.TextToBool(value39);
			}

			if (value40 != null && value40.Length > 0)
			{
				sortLocked = Util.TextToBool(value40);
			}

			// Skips any child content so the caller resumes after this element.
			while (!(package.xmlReader.LocalName == elementName && package.xmlReader.NamespaceURI == XmlUtil.MainNamespace && (package.xmlReader.NodeType == XmlNodeType.EndElement || package.xmlReader.IsEmptyElement)))
			{
				package.xmlReader.Read();
			}
		}

		/// <summary>
		///Clones a SheetProtection object.
		/// </summary> 
		public SheetProtection Clone()
		{
			return new SheetProtection() { autoFilterLocked = autoFilterLocked, deleteColumnsLocked = deleteColumnsLocked, deleteRowsLocked = deleteRowsLocked, formatCellsLocked = formatCellsLocked, formatColumnsLocked = formatColumnsLocked, formatRowsLocked = formatRowsLocked, insertColumnsLocked = insertColumnsLocked, insertHyperlinksLocked = insertHyperlinksLocked, insertRowsLocked = insertRowsLocked, objectsLocked = objectsLocked, password = password, pivotTablesLocked = pivotTablesLocked, scenariosLocked = scenariosLocked, selectLockedCellsLocked = selectLockedCellsLocked, selectUnlockedCellsLocked = selectUnlockedCellsLocked, sheetLocked = sheetLocked, sortLocked = sortLocked };
		}

		/// <summary>
		/// Returns a String that represents the current Object.
		/// </summary> 
		public override string ToString()
		{
			string str = "";

			// The first group defaults to true and is written only when false, e.g.
			// autoFilterLocked = false gives autoFilter written as false; the defaults keep the
			// output short.
			if (autoFilterLocked == false)
			{
				str = str + " autoFilter=\"" + Util.BoolToText(autoFilterLocked) + "\"";
			}

			if (deleteColumnsLocked == false)
			{
				str = str + " deleteColumns=\"" + Util.BoolToText(deleteColumnsLocked) + "\"";
			}

			if (deleteRowsLocked == false)
			{
				str = str + " deleteRows=\"" + Util.BoolToText(deleteRowsLocked) + "\"";
			}

			if (formatCellsLocked == false)
			{
				str = str + " formatCells=\"" + Util.BoolToText(formatCellsLocked) + "\"";
			}

			if (formatColumnsLocked == false)
			{
				str = str + " formatColumns=\"" + Util.BoolToText(formatColumnsLocked) + "\"";
			}

			if (formatRowsLocked == false)
			{
				str = str + " formatRows=\"" + Util.BoolToText(formatRowsLocked) + "\"";
			}

			if (insertColumnsLocked == false)
			{
				str = str + " insertColumns=\"" + Util.BoolToText(insertColumnsLocked) + "\"";
			}

			if (insertHyperlinksLocked == false)
			{
				str = str + " insertHyperlinks=\"" + Util.BoolToText(insertHyperlinksLocked) + "\"";
			}

			if (insertRowsLocked == false)
			{
				str = str + " insertRows=\"" + Util.BoolToText(insertRowsLocked) + "\"";
			}

			// Fields that default to false are written only when true.
			if (objectsLocked != false)
			{
				str = str + " objects=\"" + Util.BoolToText(objectsLocked) + "\"";
			}

			// The stored value is written unchanged apart from XML escaping; no further encoding
			// happens here.
			if (password != null)
			{
				str = str + " password=\"" + XmlUtil.EncodeEscapeChars(password) + "\"";
			}

			if (pivotTablesLocked == false)
			{
				str = str + " pivotTables=\"" + Util.BoolToText(pivotTablesLocked) + "\"";
			}

			if (scenariosLocked != false)
			{
				str = str + " scenarios=\"" + Util.BoolToText(scenariosLocked) + "\"";
			}

			if (selectLockedCellsLocked != false)
			{
				str = str + " selectLockedCells=\"" + Util.BoolToText(selectLockedCellsLocked) + "\"";
			}

			if (selectUnlockedCellsLocked != false)
			{
				str = str + " selectUnlockedCells=\"" + Util.BoolToText(selectUnlockedCellsLocked) + "\"";
			}

			if (sheetLocked != false)
			{
				str = str + " sheet=\"" + Util.BoolToText(sheetLocked) + "\"";
			}

			if (sortLocked == false)
			{
				str = str + " sort=\"" + Util.BoolToText(sortLocked) + "\"";
			}

			return "<sheetProtection " + str + " />";
		}

		/// <summary>
		///Gets or sets a value that specifies whether AutoFilters are locked when the sheet is protected.
		/// </summary> 
		public bool AutoFilterLocked
		{
			get
			{
				return autoFilterLocked;
			}
			set
			{
				autoFilterLocked = value;
			}
		}

		/// <summary>
		///Gets or sets a value that specifies whether deleting columns is locked when the sheet is protected.
		/// </summary> 
		public bool DeleteColumnsLocked
		{
			get
			{
				return deleteColumnsLocked;
			}
			set
			{
				deleteColumnsLocked = value;
			}
		}

		/// <summary>
		///Gets or sets a value that specifies whether deleting rows is locked when the sheet is protected.
		/// </summary> 
		public bool DeleteRowsLocked
		{
			get
			{
				return deleteRowsLocked;
			}
			set
			{
				deleteRowsLocked = value;
			}
		}

		/// <summary>
		///Gets or sets a value that specifies whether formatting cells is locked when the sheet is protected.
		/// </summary> 
		public bool FormatCellsLocked
		{
			get
			{
				return formatCellsLocked;
			}
			set
			{
				formatCellsLocked = value;
			}
		}

		/// <summary>
		///Gets or sets a value that specifies whether formatting columns is locked when the sheet is protected.
		/// </summary> 
		public bool FormatColumnsLocked
		{
			get
			{
				return formatColumnsLocked;
			}
			set
			{
				formatColumnsLocked = value;
			}
		}

		/// <summary>
		///Gets or sets a value that specifies whether formatting rows is locked when the sheet is protected.
		/// </summary> 
		public bool FormatRowsLocked
		{
			get
			{
				return formatRowsLocked;
			}
			set
			{
				formatRowsLocked = value;
			}
		}

		/// <summary>
		///Gets or sets a value that specifies whether inserting columns is locked when the sheet is protected.
		/// </summary> 
		public bool InsertColumnsLocked
		{
			get
			{
				return insertColumnsLocked;
			}
			set
			{
				insertColumnsLocked = value;
			}
		}

		/// <summary>
		///Gets or sets a value that specifies whether inserting hyperlinks is locked when the sheet is protected.
		/// </summary> 
		public bool InsertHyperlinksLocked
		{
			get
			{
				return insertHyperlinksLocked;
			}
			set
			{
				insertHyperlinksLocked = value;
			}
		}

		/// <summary>
		///Gets or sets a value that specifies whether inserting rows is locked when the sheet is protected.
		/// </summary> 
		public bool InsertRowsLocked
		{
			get
			{
				return insertRowsLocked;
			}
			set
			{
				insertRowsLocked = value;
			}
		}

		/// <summary>
		///Gets or sets a value that specifies whether editing of drawing objects is locked when the sheet is protected.
		/// </summary> 
		public bool ObjectsLocked
		{
			get
			{
				return objectsLocked;
			}
			set
			{
				objectsLocked = value;
			}
		}

		/// <summary>
		/// Gets or sets the password.
		/// </summary> 
		public string Password
		{
			get
			{
				return password;
			}
			set
			{
				// A null value is ignored and leaves any current password in place, so this setter
				// cannot clear the password.
				if (value != null)
				{
					// The getter returns this encoded form, not the text that was set.
					password = XmlUtil.EncodePassword(value);
				}
			}
		}

		/// <summary>
		///Gets or sets a value that specifies whether editing of pivot tables is locked when the sheet is protected.
		/// </summary> 
		public bool PivotTablesLocked
		{
			get
			{
				return pivotTablesLocked;
			}
			set
			{
				pivotTablesLocked = value;
			}
		}

		/// <summary>
		///Gets or sets a value that specifies whether editing of scenarios is locked when the sheet is protected.
		/// </summary> 
		public bool ScenariosLocked
		{
			get
			{
				return scenariosLocked;
			}
			set
			{
				scenariosLocked = value;
			}
		}

		/// <summary>
		///Gets or sets a value that specifies whether selecting locked cells is locked when the sheet is protected.
		/// </summary> 
		public bool SelectLockedCellsLocked
		{
			get
			{
				return selectLockedCellsLocked;
			}
			set
			{
				selectLockedCellsLocked = value;
			}
		}

		/// <summary>
		///Gets or sets a value that specifies whether selecting unlocked cells is locked when the sheet is protected.
		/// </summary> 
		public bool SelectUnlockedCellsLocked
		{
			get
			{
				return selectUnlockedCellsLocked;
			}
			set
			{
				selectUnlockedCellsLocked = value;
			}
		}

		/// <summary>
		///Gets or sets a value that specifies whether the sheet itself is locked. Thus the user cannot toggle this setting and must come to you to toggle this setting in the sheetProtection object.
		/// </summary> 
		public bool SheetLocked
		{
			get
			{
				return sheetLocked;
			}
			set
			{
				sheetLocked = value;
			}
		}

		/// <summary>
		///Gets or sets a value that specifies whether sorting Excel structures is locked when the sheet is protected.
		/// </summary> 
		public bool SortLocked
		{
			get
			{
				return sortLocked;
			}
			set
			{
				sortLocked = value;
			}
		}
	}
}
