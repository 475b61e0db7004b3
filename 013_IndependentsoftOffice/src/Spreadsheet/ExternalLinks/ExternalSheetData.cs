/*
 * Holds one external sheet's cached data: a refresh-error flag, a sheet id and a list of rows. The
 * internal constructor fills these from XML by reading two attributes, then collecting child row
 * elements until this element closes. Clone copies the flag, the id and each row. ToString writes
 * the same shape back as XML text.
 */
using System.Collections.Generic;
using System.Xml;
using System.Text;

namespace Independentsoft.Office.Spreadsheet.ExternalLinks
{
	public class ExternalSheetData
	{
		private bool hasRefreshError;
		/// <summary>
		/// -1 means no id was read or set; ToString writes the id attribute only when it is above
		/// -1.
		/// </summary>
		private int sheetId = -1;
		private IList<ExternalRow> rows = new List<ExternalRow>();

		public ExternalSheetData()
		{
		}

		internal ExternalSheetData(af reader)
		{			
            Parse(reader);
		}

        private void Parse(af reader)
        {
            // Kept so the loop below can recognise this element's own end tag.
            string elementName = jv.vtr(130586);

            string refreshError = reader.wat.GetAttribute(jv.vtr(107075));

            // A missing or empty attribute leaves the flag false.
            if (refreshError != null && refreshError.Length > 0)
            {
                hasRefreshError = SpreadsheetEnumConverter.gqd(refreshError);
            }

            string sheetIdValue = reader.wat.GetAttribute(jv.vtr(69247));

            if (sheetIdValue != null && sheetIdValue.Length > 0)
            {
                // int.Parse throws on text that is not a whole number or does not fit in an int.
                sheetId = int.Parse(sheetIdValue);
            }

            // Starts on this element itself; each matching child is handed to ExternalRow, which
            // reads its part from the same reader.
            do
            {
                if (reader.wat.IsStartElement())
                {
                    if (reader.wat.LocalName == jv.vtr(54646) && reader.wat.NamespaceURI == al.ake)
                    {
                        ExternalRow row = new ExternalRow(reader);
                        rows.Add(row);
                    }
                }

                if (reader.wat.LocalName == elementName && reader.wat.NamespaceURI == al.ake)
                {
                    // Stops on the closing tag, or at once when the start tag is self-closing, so
                    // an empty element yields no rows.
                    if (reader.wat.NodeType == XmlNodeType.EndElement || reader.wat.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.wat.Read();
            }
            while (true);
        }

        /// <summary>
        /// Returns a new ExternalSheetData instance that is a copy of the current instance.
        /// </summary>
        /// <returns>A new ExternalSheetData instance that is a copy of this instance.</returns>
        public ExternalSheetData Clone()
        {
            ExternalSheetData sheetData = new ExternalSheetData();

            sheetData.hasRefreshError = this.hasRefreshError;
            sheetData.sheetId = this.sheetId;

            foreach(ExternalRow row in rows)
            {
                // Each row goes through its own Clone, so the copy does not share row objects with
                // this instance.
                sheetData.rows.Add(row.Clone());
            }

            return sheetData;
        }

        public override string ToString()
  	    {
            string attributes = "";

            if(sheetId > -1)
            {
                attributes += jv.vtr(69239) + sheetId.ToString() + jv.vtr(24950); 
            }

            // A false flag is omitted rather than written.
            if(hasRefreshError)
            {
                attributes += jv.vtr(107102); 
            }
           
            StringBuilder stringBuilder = new StringBuilder(16384);
            stringBuilder.Append(jv.vtr(107052) + attributes + jv.vtr(32431));

            // Rows are written in list order.
            for(int i = 0; i < rows.Count; i++)
            {
                stringBuilder.Append(rows[i].ToString());
            }

            stringBuilder.Append(jv.vtr(130204));
            return stringBuilder.ToString();
         }

		/// <summary>
		/// Returns the live list, so adding or removing rows through it changes what ToString
		/// writes.
		/// </summary>
		public IList<ExternalRow> Rows
		{
			get 
			{ 
				return rows;	
			}
		}

		public bool HasRefreshError 
		{
			get 
			{ 
				return hasRefreshError;
			}
			set
			{
				hasRefreshError = value;
			}
		}

		public int SheetID 
		{
			get 
			{ 
				return sheetId;
			}
			set
			{
				sheetId = value;
			}
		}
	}
}
