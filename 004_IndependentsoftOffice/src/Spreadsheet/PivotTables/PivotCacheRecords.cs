/*
 * Holds the rows of a pivot cache records part. PivotCacheRecords parses the whole part and
 * creates a PivotCacheRecord for each r element it meets. Each record turns its typed child
 * elements into ItemValue objects in document order. ToString on the collection writes the
 * complete part with a count attribute, each record writing itself as an r element, and Clone
 * copies records and their values through CloneItemValue.
 */
using System.Text;
using System.Collections.Generic;

using System.IO;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    public class PivotCacheRecord
    {	
		private IList<ItemValue> values = new List<ItemValue>();

        public PivotCacheRecord()
        { 
        }
        
        internal PivotCacheRecord(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Starts on the r start tag. Each recognised child becomes the matching ItemValue subtype
        /// and other elements are passed over. The loop ends at &lt;/r&gt;, or at once for an empty
        /// r element.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
			string elementName = "r";

			while(true)
			{
				// The child names b, d, e, m, n, s and x map to boolean, date, error, missing,
				// numeric, string and shared item index values; the list keeps the order of the
				// child elements.
				if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "b" && reader.XmlReader.NamespaceURI == Util.S)
				{
					BooleanValue booleanValue = new BooleanValue(reader);     
					values.Add(booleanValue);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "d" && reader.XmlReader.NamespaceURI == Util.S)
				{
					DateTimeValue dateTimeValue = new DateTimeValue(reader);
					values.Add(dateTimeValue);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "e" && reader.XmlReader.NamespaceURI == Util.S)
				{
					ErrorValue errorValue = new ErrorValue(reader);
					values.Add(errorValue);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "m" && reader.XmlReader.NamespaceURI == Util.S)
				{
					MissingValue missingValue = new MissingValue(reader);
					values.Add(missingValue);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "n" && reader.XmlReader.NamespaceURI == Util.S)
				{
					NumericValue numericValue = new NumericValue(reader);
					values.Add(numericValue);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "s" && reader.XmlReader.NamespaceURI == Util.S)
				{
					StringValue stringValue = new StringValue(reader);
					values.Add(stringValue);
				}
				else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "x" && reader.XmlReader.NamespaceURI == Util.S)
				{
					SharedItemIndex sharedItemIndex = new SharedItemIndex(reader);
					values.Add(sharedItemIndex);
				}

				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}		
        }

		public PivotCacheRecord Clone()
        {
			PivotCacheRecord cloned = new PivotCacheRecord();

			foreach(ItemValue value in values)
			{
				cloned.values.Add(value.CloneItemValue());
			}

			return cloned;
        }

		public IList<ItemValue> Values 
		{
			get
			{
				return values;
			}
		}   

		public override string ToString()
		{       
			// Written without a prefix or namespace declaration, so it takes the default namespace
			// that PivotCacheRecords.ToString declares on the root.
			string value = "<r>";

			for(int i=0; i<values.Count; i++)
			{
				value = value + values[i].ToString();
			}
        
			value = value + "</r>";

			return value; 
		}
    }

	internal class PivotCacheRecords
	{
		private IList<PivotCacheRecord> records = new List<PivotCacheRecord>();

		internal PivotCacheRecords()
		{
		}
        
        internal PivotCacheRecords(byte[] buffer)
        {
            Parse(buffer);
        }

        /// <summary>
        /// Matches r elements at any depth. The record parser leaves the reader on the record's end
        /// tag, so the next Read() moves past it.
        /// </summary>
        private void Parse(byte[] buffer)
        {
			using(MemoryStream memoryStream = new MemoryStream(buffer))
			{
                InternalXmlReader reader = new InternalXmlReader(memoryStream);

                while (reader.XmlReader.Read())
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "r" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        PivotCacheRecord record = new PivotCacheRecord(reader);
                        records.Add(record);
                    }
                }
			}
        }

		internal PivotCacheRecords Clone()
		{
			PivotCacheRecords cloned = new PivotCacheRecords();

			foreach(PivotCacheRecord record in records)
			{
				cloned.records.Add(record.Clone());
			}

			return cloned;
		}

		internal IList< PivotCacheRecord> Records 
		{
			get
			{
				return records;
			}
		}   

		public override string ToString()
		{    
            // Starts with room for 16 * 1024 characters; the builder still grows for larger parts.
            StringBuilder builder = new StringBuilder(16 * 1024);

			builder.Append("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");
			// The count comes from the list size, so 3 records give count="3", and an empty list
			// still writes count="0".
			builder.Append("<pivotCacheRecords xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" count=\"" + records.Count.ToString() + "\">");

			for(int i=0; i<records.Count; i++)
			{
				builder.Append(records[i].ToString());
			}
        
			builder.Append("</pivotCacheRecords>");

			return builder.ToString(); 
		}
	}
}
