/*
 * Reads one pivot cache record element from a shared XML reader into an ordered list of typed cell
 * values, and writes that list back out as markup. Parse walks the record's children until its own
 * end tag and turns each recognised value element into the matching value object. Clone
 * deep-copies the list, and ToString joins each value's own markup.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    public class PivotCacheRecord
    {
        /// <summary>
        /// Values are kept in the order their elements appear, which is also the order ToString
        /// writes them back.
        /// </summary>
        private IList<ItemValue> values = new List<ItemValue>();
  
        public PivotCacheRecord()
        {
           
        }

        /// <summary>
        /// Expects the reader on the record's start element. On return the reader sits on the
        /// record's end tag, or on the record element itself if it is self-closing.
        /// </summary>
        internal PivotCacheRecord(XmlReader reader)
        {
             Parse(reader);
        }

        private void Parse(XmlReader reader)
        {
			string end = "r";

			// Each value constructor receives the same reader and advances it past its own
			// element, so the loop resumes right after that value. Child elements with any other
			// name are skipped without being stored.
			do
			{
				if(reader.XmlTextReader.IsStartElement())
				{
					if(reader.XmlTextReader.LocalName == "b" && reader.XmlTextReader.NamespaceURI == Namespace.Main)
					{
						BooleanValue item = new BooleanValue(reader);
						values.Add(item);	
					}
					else if(reader.XmlTextReader.IsStartElement() && reader.XmlTextReader.LocalName == "d" && reader.XmlTextReader.NamespaceURI == Namespace.Main)
					{
						DateTimeValue item = new DateTimeValue(reader);
						values.Add(item);	
					}
					else if(reader.XmlTextReader.IsStartElement() && reader.XmlTextReader.LocalName == "e" && reader.XmlTextReader.NamespaceURI == Namespace.Main)
					{
						ErrorValue item = new ErrorValue(reader);
						values.Add(item);	
					}
					else if(reader.XmlTextReader.IsStartElement() && reader.XmlTextReader.LocalName == "m" && reader.XmlTextReader.NamespaceURI == Namespace.Main)
					{
						MissingValue item = new MissingValue(reader);
						values.Add(item);	
					}
					else if(reader.XmlTextReader.IsStartElement() && reader.XmlTextReader.LocalName == "n" && reader.XmlTextReader.NamespaceURI == Namespace.Main)
					{
						NumericValue item = new NumericValue(reader);
						values.Add(item);	
					}
					else if(reader.XmlTextReader.IsStartElement() && reader.XmlTextReader.LocalName == "s" && reader.XmlTextReader.NamespaceURI == Namespace.Main)
					{
						StringValue item = new StringValue(reader);
						values.Add(item);	
					}
					else if(reader.XmlTextReader.IsStartElement() && reader.XmlTextReader.LocalName == "x" && reader.XmlTextReader.NamespaceURI == Namespace.Main)
					{
						SharedItemIndex item = new SharedItemIndex(reader);
						values.Add(item);	
					}
				}
				// Ends at the record's closing tag, or at once for a self-closing record, which
				// then yields an empty list. A self-closing element reports no separate end tag,
				// so without the empty-element test the loop would keep reading past it.
				if (reader.XmlTextReader.LocalName == end && reader.XmlTextReader.NamespaceURI == Namespace.Main &&
					(reader.XmlTextReader.NodeType == XmlNodeType.EndElement || reader.XmlTextReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlTextReader.Read();
			}
			while (true);
		}

        /// <summary>
        /// Deep copy: each value is cloned through its own Clone, so changes to the copy's list or
        /// values leave this record untouched.
        /// </summary>
        public PivotCacheRecord Clone()
        {
            PivotCacheRecord cloned = new PivotCacheRecord();

            foreach (ItemValue value in values)
            {
                cloned.values.Add(value.Clone());
            }

            return cloned;
        }

        /// <summary>
        /// Output is each value's markup in list order followed by the closing record tag; an empty
        /// record yields only that closing tag.
        /// </summary>
        public override string ToString()
        {
            string retVal = "";

            for (int i = 0; i < values.Count; i++)
            {
                retVal += values[i].ToString();
            }

            retVal += "</r>";

            return retVal;
        }

        /// <summary>
        /// Returns the live list, so items added or removed here change what ToString and Clone
        /// produce.
        /// </summary>
        public IList<ItemValue> Values
        {
            get
            {
                return values;
            }
        }
    }
}
