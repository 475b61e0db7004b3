using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.PivotTables
{
	/// <summary>
	/// Represents an item value.
	/// </summary>
	public class Item
	{
        /// <summary>
        /// -1 means unset for both counts, and None means no type; ToString omits each of these.
        /// </summary>
        private int dataFieldIndex = -1;
        private int repeatItemCount = -1;
        private PivotItemType type = PivotItemType.None;
        /// <summary>
        /// Read-only reference; callers change it through the Items list, which is never null.
        /// </summary>
        private IList<SharedItemIndex> items = new List<SharedItemIndex>();

        /// <summary>
        /// Initializes a new instance of the Item class.
        /// </summary>
		public Item()
		{
		}

		internal Item(Reader reader)
		{
			Read(reader);
		}

		private void Read(Reader reader)
		{
			string attributeValue = reader.XmlReader.GetAttribute(X.I.Name);

			if (attributeValue != null && attributeValue.Length > 0)
			{
				dataFieldIndex = int.Parse(attributeValue);
			}

            attributeValue = reader.XmlReader.GetAttribute(X.R.Name);

			if (attributeValue != null && attributeValue.Length > 0)
			{
                repeatItemCount = int.Parse(attributeValue);
			}

            attributeValue = reader.XmlReader.GetAttribute(X.T.Name);
				
			if(attributeValue != null && attributeValue.Length > 0)
			{
                type = XmlUtil.GetPivotItemType(attributeValue);
			}

			// Each x start element becomes a SharedItemIndex, kept in document order. The loop
			// ends at the i end tag, or at once when i is self-closing.
			while(true)	
			{
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == X.X.Name && reader.XmlReader.NamespaceURI == Namespace.Main)
				{
                    // The SharedItemIndex constructor reads from the shared reader; the next loop
                    // test then sees wherever it left the reader.
                    SharedItemIndex index = new SharedItemIndex(reader);
					items.Add(index);
				}

				if(reader.XmlReader.LocalName == X.I.Name && reader.XmlReader.NamespaceURI == Namespace.Main)
				{
					if((reader.XmlReader.NodeType == XmlNodeType.EndElement) || (reader.XmlReader.IsEmptyElement))
					{
						break;
					}
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
        /// Creates a new Item as a copy of the current Item.
		/// </summary>
        public Item Clone()
		{
            // The shared indexes are cloned one by one, so the copy does not share list entries
            // with the source.
            Item item = new Item();
			
			foreach(SharedItemIndex index in items)
			{
                item.items.Add(index.Clone());	
			}
			
			item.dataFieldIndex = this.dataFieldIndex;
			item.repeatItemCount = this.repeatItemCount;
			item.type = this.type;

			return item;
		}

		public override string ToString()
		{
			string text = "";
			
			if(type != PivotItemType.None)
			{
                text = text + X.T.Name + "=\"" + XmlUtil.GetPivotItemType(type) + "\"";
			}
			
			if(repeatItemCount > -1)
			{
                text = text + " " + X.R.Name + "=\"" + repeatItemCount.ToString() + "\"";
			}

			if(dataFieldIndex > -1)
			{
                text = text + " " + X.I.Name + "=\"" + dataFieldIndex.ToString() + "\"";
			}

            // Children are written in list order, which keeps the read order, inside an explicit
            // open and close tag pair.
            string xml = "<" + X.I.Name + " " + text + ">";
			
			for(int i = 0; i < items.Count; i++)
			{
				xml += items[i].ToString();
			}
			
            xml += "</" + X.I.Name + ">";

			return xml;
		}

        /// <summary>
        /// Gets shared item index list.
        /// </summary>
		public IList<SharedItemIndex> Items
		{
            get { return items; }
		}

        /// <summary>
		/// Gets or sets the I attribute.
		/// </summary>
		public int DataFieldIndex
		{
            get { return dataFieldIndex; }
            set { this.dataFieldIndex = value; }
		}

        /// <summary>
		/// Gets or sets the R attribute.
		/// </summary>
		public int RepeatItemCount
		{
            get { return repeatItemCount; }
            set { this.repeatItemCount = value; }
		}

		/// <summary>
        /// Gets or sets the T attribute. Represents the type of the Item
            /// Data: Specifies the item being displayed is data
            /// Default: Specifies the item being displayed is a total
            /// Sum: Specifies the item being displayed as a SUM
            /// CountA: Specifies the item being displayed is a count of non-empty cells
            /// Average: Specifies the item being displayed is an average
            /// Max: Specifies the item being displayed is a maximum
            /// Min: Specifies the item being displayed is a minimum
            /// Product: Specifies the item being displayed is a product
            /// Count: Specifies the item being displayed is a count
            /// StandardDeviation: Specifies the item being displayed is a standard deviation
            /// StandardDeviationP: Specifies the item being displayed is a standard deviation
            /// Variance: Specifies the item being displayed is a variance
            /// VarianceP: Specifies the item being displayed is a variance
            /// Grand: Specifies the item being displayed is a total on a column or on a row.
        /// </summary>
        public PivotItemType Type
		{
            get { return type; }
            set { this.type = value; }
		}
	}
}
