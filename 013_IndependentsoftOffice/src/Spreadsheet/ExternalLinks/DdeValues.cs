/*
 * Holds a block of cached DDE values with optional row and column counts. Parsing reads the counts
 * from the attributes, then builds one DdeValue for each value child, in document order, until the
 * values element closes. Clone deep-copies each value, and ToString writes the counts and the
 * values back.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.ExternalLinks
{
	public class DdeValues
	{
		private IList<DdeValue>		values		= new List<DdeValue>();
		/// <summary>
		/// -1 means the count was not given, and ToString leaves out the matching attribute.
		/// </summary>
		private int					columns		= -1;
		private int					rows		= -1;
		
		public DdeValues()
		{
		}
		
		internal DdeValues(XmlReader reader)
		{
			ParseData(reader);
		}

		public IList<DdeValue> Values
		{
			get{ return values;}
		}

		public int Columns
		{
			get{return columns;}
			set{columns=value;}
		}

		public int Rows
		{
			get{return rows;}
			set{rows=value;}
		}

		private void ParseData(XmlReader reader)
		{
			// cols feeds columns and rows feeds rows. ToString maps them back the same
			// way, so a round trip keeps both numbers.
			string attributeValue = reader.GetAttribute("cols");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                // int.Parse throws a FormatException on text that is not a whole number, and that
                // exception leaves this constructor.
                columns = int.Parse(attributeValue);
            }

			attributeValue = reader.GetAttribute("rows");

            if (attributeValue != null && attributeValue.Length > 0)
            {
                rows = int.Parse(attributeValue);
            }
            
			while (true)
			{
				if(reader.IsStartElement() && reader.LocalName == "value" && reader.NamespaceURI == Namespace.SpreadsheetMain)
				{
					DdeValue ddeValue = new DdeValue(reader);
					values.Add(ddeValue);
				}

				if (reader.LocalName == "values" && reader.NamespaceURI == Namespace.SpreadsheetMain)
				{
					// An empty values element breaks on the first pass and leaves the list empty.
					if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
						break;
					}
				}

				reader.Read();	
			}		
		}

		public DdeValues Clone()
		{
			DdeValues cloneDdeValues = new DdeValues();
			
			foreach(DdeValue ddeValue in values )
			{
				cloneDdeValues.values.Add(ddeValue.Clone());
			}

			cloneDdeValues.columns	= columns;
			cloneDdeValues.rows		= rows;
			
			return cloneDdeValues;
		}

		public override string ToString()
		{
			string attributes = "";
			
			// Zero counts as set and is written, for example rows="0". Only negative numbers
			// are omitted.
			if(rows > -1)
			{
				attributes += " rows=\"" + rows + "\"";
			}

			if(columns > -1)
			{
				attributes += " cols=\"" + columns + "\"";
			}

			string xml = "<a:values" + attributes + ">";

			// Values are written in list order, which is the order in which parsing added them.
			for(int i = 0; i < values.Count; i++)
			{
				xml += values[i].ToString();
			}

			xml += "</a:values>";			

			return xml;
		}
	}
}
