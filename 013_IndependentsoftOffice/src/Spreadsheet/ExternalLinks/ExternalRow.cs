/*
 * Represents one cached row of an external workbook as an optional row index and an ordered list
 * of cells. The internal constructor starts with the reader on the row element, reads the index
 * attribute and builds an ExternalCell for each cell child. It stops on the row's end tag, or at
 * once for an empty row, so the caller's loop can continue from there. Clone and ToString
 * reproduce the index and the cells in list order.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.ExternalLinks
{
	public class ExternalRow
	{
		/// <summary>
		/// -1 means no index. It stays -1 when the attribute is missing or empty, and ToString then
		/// writes no index attribute. int.Parse throws on text that is not a whole number within
		/// Int32 range.
		/// </summary>
		private int index = -1;
		private IList<ExternalCell> cells = new List<ExternalCell>();

		public ExternalRow()
		{
		}

		internal ExternalRow(InternalXmlReader reader)
		{			
            Parse(reader);
		}

        private void Parse(InternalXmlReader reader)
        {
            string elementName = jv.vtr(54646);

            string value = reader.XmlReader.GetAttribute(jv.vtr(32593));

            if (value != null && value.Length > 0)
            {
                index = int.Parse(value);
            }

            do
            {
                if (reader.XmlReader.IsStartElement())
                {
                    if (reader.XmlReader.LocalName == jv.vtr(53950) && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        ExternalCell cell = new ExternalCell(reader.XmlReader);
                        cells.Add(cell);
                    }
                }

                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Util.S)
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
            while (true);
        }

        /// <summary>
        /// Returns a new ExternalRow instance that is a copy of the current instance.
        /// </summary>
        /// <returns>A new ExternalRow instance that is a copy of this instance.</returns>
        public ExternalRow Clone()
        {
            ExternalRow row = new ExternalRow();
            row.index = index;

            foreach(ExternalCell cell in cells)
            {
                row.cells.Add(cell.Clone());
            }

            return row;
        }

        public override string ToString()
  	    {
            string xml = "";

            if(index > -1)
            {
                xml += jv.vtr(82936) + index.ToString() + jv.vtr(24950); 
            }

            // The attribute text built above is only now wrapped into the opening tag. An index of
            // 5 gives the opening text with that attribute, while an index of -1 gives it bare.
            xml = jv.vtr(78606) + xml + jv.vtr(32431);
            
            for(int i = 0; i < cells.Count; i++)
            {
                xml += cells[i].ToString();
            }

            xml += jv.vtr(78593);
            return xml;
         }

		public IList<ExternalCell> Cells
		{
			get 
			{ 
				return cells;	
			}
		}

		public int Index 
		{
			get 
			{ 
				return index;
			}
			set
			{
				index = value;
			}
		}
	}
}
