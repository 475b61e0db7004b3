/*
 * Holds one sheet entry from a workbook's sheet list: a relationship id, a name, a numeric sheet
 * id and a visibility state. The package constructor reads these from the attributes of the
 * reader's current sheet element, then moves the reader to that element's end. ToString writes
 * them back as a self-closing sheet element and leaves out any value still at its default.
 */
using System.Xml;


namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Represents a worksheet that is contained within an Excel workbook, or a macro sheet that is contained within an Excel workbook.
	/// </summary>
	internal class WorkbookSheet
	{
		private string id;
		private string name;
		/// <summary>
		/// A value of -1 means no sheetId was read or set, and ToString omits the attribute while
		/// the value stays below 0.
		/// </summary>
		private int sheetID = -1;
		private SheetVisibilityType visibility = SheetVisibilityType.None;

		internal WorkbookSheet()
		{
		}

		internal WorkbookSheet(Package package)
		{
			Read(package);
		}

		private void Read(Package package)
		{
			string elementName = "sheet";

			// The id is read from the relationships namespace, which matches the r: prefix that
			// ToString writes.
			id = package.xmlReader.GetAttribute("id", Namespace.R);
			name = package.xmlReader.GetAttribute("name");

			string value3 = package.xmlReader.GetAttribute("sheetId");
			string text = package.xmlReader.GetAttribute("state");

			if (value3 != null && value3.Length > 0)
			{
				// int.Parse throws on non-numeric text such as "abc".
				sheetID = int.Parse(value3);
			}

			if (text != null && text.Length > 0)
			{
				visibility = Util.ParseSheetVisibilityType(text);
			}

			// For an empty element such as <sheet name="A" />, the condition already holds, so no
			// Read happens and the reader stays on that element.
			while (!(package.xmlReader.LocalName == elementName && package.xmlReader.NamespaceURI == XmlUtil.MainNamespace && (package.xmlReader.NodeType == XmlNodeType.EndElement || package.xmlReader.IsEmptyElement)))
			{
				package.xmlReader.Read();
			}
		}

		internal WorkbookSheet Clone()
		{
			WorkbookSheet sheet = new WorkbookSheet();
			sheet.id = id;
			sheet.name = name;
			sheet.sheetID = sheetID;
			sheet.visibility = visibility;
			return sheet;
		}

		public override string ToString()
		{
			string str = "";

			if (name != null)
			{
				str = str + " name=\"" + XmlUtil.EncodeEscapeChars(name) + "\"";
			}

			if (sheetID > -1)
			{
				str = str + " sheetId=\"" + sheetID.ToString() + "\"";
			}

			// Leaving visibility at None drops the state attribute entirely.
			if (visibility != SheetVisibilityType.None)
			{
				str = str + " state=\"" + Util.SheetVisibilityTypeToString(visibility) + "\"";
			}

			if (id != null)
			{
				str = str + " r:id=\"" + XmlUtil.EncodeEscapeChars(id) + "\"";
			}

			return "<sheet " + str + " />";
		}

		internal string Id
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

		internal string Name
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

		internal int SheetId
		{
			get
			{
				return sheetID;
			}
			set
			{
				sheetID = value;
			}
		}

		internal SheetVisibilityType Visibility
		{
			get
			{
				return visibility;
			}
			set
			{
				visibility = value;
			}
		}
	}
}
