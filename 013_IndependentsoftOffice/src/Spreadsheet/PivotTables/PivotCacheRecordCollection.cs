/*
 * Parses a whole pivot cache records document from raw bytes into a list of records and serialises
 * it back as one root element. Parse scans the entire document and hands every record element to
 * the record parser, which consumes it through its end tag. Clone copies each record deeply.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
    class PivotCacheRecordCollection
    {
        private IList<PivotCacheRecord> list = new List<PivotCacheRecord>(); 
        
        internal PivotCacheRecordCollection()
        {
             
        }
        
	    internal PivotCacheRecordCollection(byte[] b)
	    {
            Parse(b);
        }

        private void Parse(byte[] b)
        {
            // The stream is disposed when parsing ends, so the reader is used only inside this
            // block.
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream(b))
            {
                Independentsoft.Office.Spreadsheet.XmlReader reader = new Independentsoft.Office.Spreadsheet.XmlReader(stream);

                // After a record returns, the reader sits on that record's end tag, so the next
                // Read moves to whatever follows it. The loop stops when Read reports the end of
                // the document.
                do
                {
                    if (reader.XmlTextReader.IsStartElement())
                    {
                        if (reader.XmlTextReader.LocalName == "r" && reader.XmlTextReader.NamespaceURI == Namespace.Main)
                        {
                            Independentsoft.Office.Spreadsheet.PivotTables.PivotCacheRecord pivotCacheRecord = new Independentsoft.Office.Spreadsheet.PivotTables.PivotCacheRecord(reader);
                            list.Add(pivotCacheRecord);
                        }
                    }
                }
                while (reader.XmlTextReader.Read());
            }
        }

        internal PivotCacheRecordCollection Clone()
        {
            PivotCacheRecordCollection cloned = new PivotCacheRecordCollection();

            foreach (PivotCacheRecord record in list)
            {
                cloned.list.Add(record.Clone());
            }

            return cloned;
        }

        public override string ToString()
        {
            // This is only an initial capacity; the builder grows as needed for larger output.
            StringBuilder stringBuilder = new StringBuilder(16384);

            // The count attribute is taken from the list size at the time of writing; for example,
            // three records give count="3".
            stringBuilder.Append("<pivotCacheRecords xmlns=\"" + Namespace.Main + "\" count=\"" + list.Count + "\">");

            for (int i = 0; i < list.Count; i++)
            {
                stringBuilder.Append(list[i].ToString());
            }

            stringBuilder.Append("</pivotCacheRecords>");

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Live list, so changes made through it show up in later ToString and Clone calls.
        /// </summary>
        internal IList<PivotCacheRecord> PivotCacheRecords
        {
            get
            {
                return list;
            }
        }
    }
}
