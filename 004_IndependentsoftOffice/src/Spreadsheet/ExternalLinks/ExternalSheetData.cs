using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.ExternalLinks
{
	/// <summary>  Represents a sheet data for external link.
	/// </summary>
	public class ExternalSheetData 
	{
		/// <summary>  Represents a collection of external rows which contains external row items.
		/// </summary>
		public IList<ExternalRow> Rows
		{
			get{return rows;}
		}

		/// <summary>  Gets or sets boolean value indicating whether the cached values of this sheet shouldn't be displayed until they are refreshed.	
		/// </summary>
		public bool HasRefreshError
		{
			get{return hasRefreshError;}
			set{hasRefreshError = value;}
		}

		/// <summary>  Gets or sets the sheet identifier.	
		/// </summary>
		public int SheetID
		{
			get{return sheetID;}
			set{sheetID = value;}
		}

		private bool hasRefreshError = false;
		/// <summary>
		/// -1 means the sheetId attribute was absent; ToString writes sheetId only when the value
		/// is zero or more.
		/// </summary>
		private int sheetID = -1;
		private IList<ExternalRow> rows = new List<ExternalRow>();

		/// <summary>  Default constructor.
		/// </summary>
		public ExternalSheetData()
		{
		}

		/// <summary>
		/// Expects the reader to be positioned on the sheetData start element, and leaves it on
		/// that element's end tag, or on the element itself when it is empty.
		/// </summary>
		internal ExternalSheetData(InternalXmlReader reader)
		{
			Parse(reader);
		}

        private void Parse(InternalXmlReader reader)
		{
			string localName = "sheetData";

            string refreshErrorValue = reader.XmlReader.GetAttribute("refreshError");
            string sheetIDValue = reader.XmlReader.GetAttribute("sheetId");
			
			if(refreshErrorValue != null && refreshErrorValue.Length > 0)
			{
				hasRefreshError = SpreadsheetEnumUtil.ParseBoolean(refreshErrorValue);
			}

			if(sheetIDValue != null && sheetIDValue.Length > 0)
			{
				// int.Parse throws on a value that is not an integer, so one malformed sheetId
				// aborts the whole load.
				sheetID = int.Parse(sheetIDValue);
			}

			while(true)
			{
				// Each row is read by ExternalRow, which takes the reader along with it; the
				// end-tag test that follows then sees wherever that constructor stopped.
				if(reader.XmlReader.IsStartElement("row", Util.S))
				{
					ExternalRow item = new ExternalRow(reader);
					rows.Add(item);
				}

				// An empty sheetData element has no end tag, so IsEmptyElement has to end the loop
				// as well, or the reader would run on into the next sibling.
				if(reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>  Creates a new external sheet data which is copy of the current external sheet data.
		/// </summary>
		/// <returns>  Returns a new ExternalSheetData.
		/// </returns>
		public ExternalSheetData Clone()
		{
			ExternalSheetData cloned = new ExternalSheetData();
			cloned.hasRefreshError = this.hasRefreshError;
			cloned.sheetID = this.sheetID;

			foreach(ExternalRow row in rows)
			{
				cloned.rows.Add(row.Clone());
			}

			return cloned;
		}

		public override string ToString()
		{
			string start = "";
			
			if(sheetID > -1)
			{
				start += " sheetId=\"" + sheetID.ToString() + "\"";
			}

			if(hasRefreshError)
			{
				start += " refreshError=\"1\"";
			}

			// The initial capacity only presizes the buffer for sheets with many cached rows;
			// output does not depend on it.
			System.Text.StringBuilder xml = new StringBuilder(16384);
			xml.Append("<sheetData" + start + ">");

			for (int i = 0; i < rows.Count; i++ )
			{
				xml.Append(rows[i].ToString());
			}

			xml.Append("</sheetData>");

			return xml.ToString();
		}
	}
}
