/*
 * Keeps the workbook's shared strings as an ordered list, where a string's position in the list is
 * its index. GetIndex appends a plain string or a StringItem and returns its position. When
 * preserveStructure is false, two dictionaries map already-added values to their index so repeats
 * are reused. Tables built from byte data are filled by parsing each "si" element in order.
 * ToString writes the list as an "sst" part.
 */
using System.Collections.Generic;
using System.IO;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Specifies a list of all distinct strings used within a spreadsheet and the placeholder for the cell values.
	/// </summary>
	public class SharedStringTable
	{
		private bool preserveStructure;
		private int count;
		private IList<StringItem> stringList = new List<StringItem>();
		private IDictionary<string, int> dictionaryWithoutStructure = new Dictionary<string, int>();
		private IDictionary<string, int> dictionaryWith = new Dictionary<string, int>();

		/// <summary>
		/// Default constructor.
		/// </summary>
		public SharedStringTable()
		{
		}

		internal SharedStringTable(bool preserveStructure)
		{
			this.preserveStructure = preserveStructure;
		}

		internal SharedStringTable(byte[] data)
		{
			ParseSharedStrings(data);
		}

		/// <summary>
		/// With preserveStructure false, calls with "a", "b", "a" return 0, 1, 0; with it true they
		/// return 0, 1, 2. A null string can't be a dictionary key, so each null call appends a new
		/// item.
		/// </summary>
		internal int GetIndex(string s)
		{
			if (!preserveStructure)
			{
				if (s != null && dictionaryWithoutStructure.TryGetValue(s, out int index))
				{
					return index;
				}

                StringItem item = new StringItem(s);
                stringList.Add(item);
                var newIndex = stringList.Count - 1;

                if (s != null)
				{
					dictionaryWithoutStructure.Add(s, newIndex);
				}

				return newIndex;
			}
			else
			{
                StringItem newStringItem = new StringItem(s);
                stringList.Add(newStringItem);
				return stringList.Count - 1;
			}
		}

		/// <summary>
		/// Items are matched on their ToString output, so two items with the same markup share one
		/// index. This dictionary is separate from the plain-string one, so a plain "a" and an item
		/// for "a" get separate entries.
		/// </summary>
		internal int GetIndex(StringItem item)
		{
			if (!preserveStructure)
			{
				var itemString = item.ToString();
                if (dictionaryWith.TryGetValue(itemString, out int index))
				{
					return index;
				}

                stringList.Add(item);
                var newIndex = stringList.Count - 1;

                dictionaryWith.Add(itemString, newIndex);

				return newIndex;
			}
			else
			{
				stringList.Add(item);
				return stringList.Count - 1;
			}
		}

		/// <summary>
		/// Items are appended in document order, so list positions match the indexes that cells
		/// refer to.
		/// </summary>
		private void ParseSharedStrings(byte[] data)
		{
			using (MemoryStream stream = new MemoryStream(data))
			{
                XmlReader reader = new XmlReader(stream);

                while (reader.Reader.Read())
				{
					if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "si" && reader.Reader.NamespaceURI == Utils.SpreadsheetNamespace)
					{
						StringItem stringItem = new StringItem(reader);
						stringList.Add(stringItem);
					}
				}
			}
		}

		/// <summary>
		/// Returns a copy of the object.
		/// </summary>
		/// <returns>A copy of the object.</returns>
		public SharedStringTable Clone()
		{				
			SharedStringTable sharedStringTable = new SharedStringTable();
			sharedStringTable.preserveStructure = preserveStructure;
			sharedStringTable.count = this.count;

			foreach(StringItem item in this.stringList)
			{
				sharedStringTable.stringList.Add(item.Clone());
			}

			return sharedStringTable;
		}

		/// <summary>
		/// Returns a string represenation of the object.
		/// </summary>
		/// <returns>A string representation of the object.</returns>
		public override string ToString()
		{
			string result = "";

			dictionaryWithoutStructure.Clear();

			// Both count and uniqueCount are written as the list length.
			result = "<?xml version=\"1.0\" encoding= \"UTF-8\" standalone=\"yes\" ?>" + "<x:sst xmlns:x=\"" + Utils.SpreadsheetNamespace + "\" count=\"" + this.stringList.Count + "\" uniqueCount=\"" + this.stringList.Count + "\">";

			for (int i = 0; i < stringList.Count; i++)
			{
				result = result + stringList[i].ToString();
			}

			result = result + "</x:sst>";

			return result;
		}

		/// <summary>
		/// Specifies the list of strings in this collection.
		/// </summary>
        public IList<StringItem> Items
		{
			get
			{
				return stringList;
			}
		}
	}
}
