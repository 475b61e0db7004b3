/*
 * Represents an x element, an ItemValue that refers to a shared item by the integer index in its v
 * attribute. It parses v from an XReader, skips to the element's end, and serializes back to a
 * self-closing x tag. Int32.MinValue marks an index that was never set.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
	public class SharedItemIndex : ItemValue
	{
		private int index = Int32.MinValue;

		public SharedItemIndex()
		{
		}

		public SharedItemIndex(int index)
		{
			this.index = index;
		}

		internal SharedItemIndex(XReader reader)
		{
			Parse(reader);
        }

		private void Parse(XReader reader)
		{
            string elementName = "x";

            string xIndex = reader.XmlReader.GetAttribute("v");

            if (xIndex != null && xIndex.Length > 0)
            {
                index = Int32.Parse(xIndex);
			}

			while(!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespaces.SpreadsheetMain && reader.XmlReader.NodeType == XmlNodeType.EndElement))
			{
				if(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Namespaces.SpreadsheetMain && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public SharedItemIndex Clone()
		{
            SharedItemIndex copy = new SharedItemIndex();
			copy.index = index;

			return copy;
		}

		/// <summary>
		/// Lets code that holds only an ItemValue, such as SharedItems.Clone, get a copy of this
		/// type.
		/// </summary>
		internal override ItemValue CloneItemValue()
		{
			return Clone();
		}

		public override string ToString()
		{
            string value = "";

			// An unset index yields a bare x tag; index 3 yields v="3".
			if (index > Int32.MinValue)
			{
				value += " v=\"" + index.ToString() + "\"";
			}

			return "<x" + value + "/>";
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
