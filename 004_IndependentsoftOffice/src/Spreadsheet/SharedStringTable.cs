/*
 * Holds the workbook's shared strings as an ordered list of StringItem, where each list position
 * is the index that cells use to refer to a string. Strings come in either by parsing an existing
 * sst part, which appends every si element in document order, or through AddString and
 * AddStringItem, which return the index. With optimize on, those two methods look up repeated
 * content in separate dictionaries and return the earlier index instead of appending. ToString
 * writes the whole list out as an sst part.
 */
using System;
using System.IO;
using System.Xml;
using System.Text;
using System.Collections;
using System.Collections.Generic;


namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents the Shared String Table (SST) part, or just shared string table, or just string table.
    /// </summary>
    public class SharedStringTable
    {
        /// <summary>
        /// Set only through the internal constructor or Clone. When false, every add call appends a
        /// new item, even for repeated text.
        /// </summary>
        private bool optimize = false;
        private int uniqueCount = 0;
        private IList<StringItem> items = new List<StringItem>();
        /// <summary>
        /// Maps plain text to its item index for AddString. Null text is never stored here, so each
        /// null adds a fresh item.
        /// </summary>
        private IDictionary<string, int> temporaryTable = new Dictionary<string, int>();
        /// <summary>
        /// Maps the serialized XML of a StringItem to its index for AddStringItem, so two items
        /// count as duplicates only when their full markup matches.
        /// </summary>
        private IDictionary<string, int> itemTemporaryTable = new Dictionary<string, int>();

        /// <summary>
        /// Initializes a new instance of the SharedStringTable class.
        /// </summary>
        public SharedStringTable()
        {
        }

        internal SharedStringTable(bool optimize)
        {
            this.optimize = optimize;
        }

        internal SharedStringTable(byte[] buffer)
        {
            this.Parse(buffer);
        }

        internal int AddString(string text)
        {
            if (optimize)
            {
                int index;

                // Example with optimize on: adding "a", "b", "a" returns 0, 1, 0 and leaves two
                // items in the list.
                if (text != null && temporaryTable.TryGetValue(text, out index))
                {
                    return index;
                }

                StringItem item = new StringItem(text);
                items.Add(item);
                int newValue = items.Count - 1;

                if (text != null)
                {
                    temporaryTable.Add(text, newValue);
                }

                return newValue;
            }
            else
            {            
                StringItem item = new StringItem(text);
                items.Add(item);

                return (items.Count - 1);
            }
        }

        internal int AddStringItem(StringItem item)
        {
            if (optimize)
            {
                // The whole serialized element is the key, so items with the same text but
                // different formatting stay separate.
                string key = item.ToString();

                int index;

                if (itemTemporaryTable.TryGetValue(key, out index))
                {
                    return index;
                }

                items.Add(item);
                int newValue = items.Count - 1;

                itemTemporaryTable.Add(key, newValue);

                return newValue;
            }
            else
            {            
                items.Add(item);
                return (items.Count - 1);
            }
        }

        private void Parse(byte[] buffer)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                InternalXmlReader reader = new InternalXmlReader(stream);
                while (reader.XmlReader.Read())
                {
                    if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "si" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        StringItem item = new StringItem(reader);
                        items.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// The clone starts with empty lookup dictionaries, so duplicate detection in it covers
        /// only strings added after cloning.
        /// </summary>
        public SharedStringTable Clone()
        {
            SharedStringTable sharedStringTable = new SharedStringTable();
            sharedStringTable.optimize = optimize;
            sharedStringTable.uniqueCount = uniqueCount;

            foreach (StringItem item in items)
            {
                sharedStringTable.items.Add(item.Clone());
            }

            return sharedStringTable;
        }

        public override string ToString()
        {
            // After this call, AddString no longer matches strings that were added before it,
            // because the text lookup is cleared here.
            temporaryTable.Clear();
            // Initial capacity allows 32 characters per item plus 256 for the header, and the
            // builder grows as needed. Both count and uniqueCount are written as the list length.
            StringBuilder where = new StringBuilder((items.Count * 32) + 256);
            where.Append(@"<?xml version=""1.0"" encoding=""UTF-8"" standalone=""yes"" ?>");
            where.Append(@"<sst xmlns=""http://schemas.openxmlformats.org/spreadsheetml/2006/main"" count=""").Append(items.Count).Append(@""" uniqueCount=""").Append(items.Count).Append(@""">");

            for (int i = 0; i < items.Count; i++)
            {
                where.Append(items[i].ToString());
            }

            where.Append("</sst>");

            return where.ToString();
        }

        public IList<StringItem> Items
        {
            get { return items; }
        }

    }
}
