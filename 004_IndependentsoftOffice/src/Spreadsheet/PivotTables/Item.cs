using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
	/// <summary>
	/// Represents a pivot table item.
	/// </summary>
	/// <remarks>The Item element corresponds to CT_Item (complex type) in the open XML SpreadsheetML file format schema.</remarks>
	public class Item
	{
		/// <summary>
		/// Order matters, because ToString writes the x children in list order.
		/// </summary>
		private IList<SharedItemIndex> items = new List<SharedItemIndex>();
		private int dataFieldIndex = -1;
		private int repeatItemCount = -1;
		private PivotItemType type = PivotItemType.None;

		/// <remarks>The Item element corresponds to CT_Item (complex type) in the open XML SpreadsheetML file format schema.</remarks>
		public Item()
		{
		}

		internal Item(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads the i, r and t attributes, then collects each x child in document order until the
		/// closing i tag.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string endElementLocalName = "i";
			string indexString         = reader.XmlReader.GetAttribute("i");
			string repeatItemCountStr  = reader.XmlReader.GetAttribute("r");
			string typeStr             = reader.XmlReader.GetAttribute("t");

			if (indexString != null && indexString.Length > 0)
			{
				dataFieldIndex = int.Parse(indexString);
			}

			if (repeatItemCountStr != null && repeatItemCountStr.Length > 0)
			{
				repeatItemCount = int.Parse(repeatItemCountStr);
			}

			if (typeStr != null && typeStr.Length > 0)
			{
				type = SpreadsheetEnumUtil.ParsePivotItemType(typeStr);
			}

			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "x" && reader.XmlReader.NamespaceURI == Util.mainNamespace)
				{
					// The SharedItemIndex constructor reads from the same reader. The end-tag
					// check below then runs on whatever node it leaves the reader on.
					SharedItemIndex item = new SharedItemIndex(reader);
					items.Add(item);
				}

				if (reader.XmlReader.LocalName == endElementLocalName && reader.XmlReader.NamespaceURI == Util.mainNamespace && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				else
				{
					reader.XmlReader.Read();
				}
			}
		}

        /// <summary>
        /// Creates a copy of the entity.
        /// </summary>
        public Item Clone()
        {
            // The shared item indexes are cloned one by one, so the copy's list does not share
            // elements with the original.
            Item value = new Item();

            value.dataFieldIndex = dataFieldIndex;
            value.repeatItemCount = repeatItemCount;
            value.type = type;

            foreach (SharedItemIndex item in items)
            {
                value.items.Add(item.Clone());
            }

            return value;
        }

		/// <summary>
		/// Returns a Sting that represents the current Item.
		/// </summary>
		public override String ToString()
		{
			string attributes = "";

			// Attributes are written in the order t, r, i. -1 and None are left out. For example,
			// type None, r 1, i 0 with one child gives <i r="1" i="0"><x .../></i>.
			if (type != PivotItemType.None)
			{
				attributes += " t=\"" + SpreadsheetEnumUtil.ParsePivotItemType(type) + "\"";
			}

			if (repeatItemCount > -1)
			{
				attributes += " r=\"" + repeatItemCount.ToString() + "\"";
			}

			if (dataFieldIndex > -1)
			{
				attributes += " i=\"" + dataFieldIndex.ToString() + "\"";
			}

			string xmlString = "<i" + attributes + ">";

			for (int i = 0; i < items.Count; i++)
			{
				xmlString += items[i].ToString();
			}

			xmlString += "</i>";
			return xmlString;
		}

		/// <summary>
		/// The items.
		/// </summary>
		public IList<SharedItemIndex> Items
		{
			// The property has no setter. Callers change the contents by editing the returned list
			// in place.
			get { return items; }
		}

		/// <summary>
		/// Specifies the data field that is associated with this data.
		/// </summary>
		public int DataFieldIndex
		{
			get { return dataFieldIndex; }
			set { this.dataFieldIndex = value; }
		}

		/// <summary>
		/// Number of times to repeat this item.
		/// </summary>
		public int RepeatItemCount
		{
			get { return repeatItemCount; }
			set { this.repeatItemCount = value; }
		}

		/// <summary>
		/// The type of item.
		/// </summary>
		public PivotItemType Type
		{
			get { return type; }
			set { this.type = value; }
		}
	}
}
