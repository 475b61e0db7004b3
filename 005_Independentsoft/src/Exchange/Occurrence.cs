/*
 * Represents one occurrence of a recurring calendar item: its item id plus start, end and original
 * start times. The internal constructor fills these fields from XML, reading until the end tag
 * whose name the caller supplies. Only the item id can be changed afterwards; the three times are
 * read-only and are set only by parsing.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class Occurrence
	{
		private ItemId itemId;
		private DateTime startTime;
		private DateTime endTime;
		private DateTime originalStartTime;

		public Occurrence()
		{
		}

		public Occurrence(ItemId itemId)
		{
			this.itemId = itemId;
		}

		internal Occurrence(XmlTextReader reader, string endElementName)
		{
			Parse(reader, endElementName);
		}

		/// <summary>
		/// Reads node by node and picks up ItemId, StartTime, EndTime and OriginalStart children in
		/// the types namespace; a time element that never appears stays at DateTime.MinValue.
		/// </summary>
		private void Parse(XmlTextReader reader, string endElementName)
		{
			string content = null;

			while(true)
			{
				if(reader.IsStartElement() && reader.LocalName == Enum.GetName(typeof(CalendarProperty), CalendarProperty.ItemId) && reader.NamespaceURI == Convert.nsTypes)
				{
					// ItemId reading is handed to ItemId's own reader constructor, which consumes
					// nodes up to the ItemId end tag before this loop checks for endElementName.
					itemId = new ItemId(reader, Enum.GetName(typeof(CalendarProperty), CalendarProperty.ItemId));
				}
				else if(reader.IsStartElement() && reader.LocalName == Enum.GetName(typeof(CalendarProperty), CalendarProperty.StartTime) && reader.NamespaceURI == Convert.nsTypes)
				{
					content = reader.ReadString();
					startTime = DateTimeConverter.Parse(content);
				}
				else if(reader.IsStartElement() && reader.LocalName == Enum.GetName(typeof(CalendarProperty), CalendarProperty.EndTime) && reader.NamespaceURI == Convert.nsTypes)
				{
					content = reader.ReadString();
					endTime = DateTimeConverter.Parse(content);
				}
				else if(reader.IsStartElement() && reader.LocalName == Enum.GetName(typeof(CalendarProperty), CalendarProperty.OriginalStart) && reader.NamespaceURI == Convert.nsTypes)
				{
					content = reader.ReadString();
					originalStartTime = DateTimeConverter.Parse(content);
				}

				// Stops only on endElementName, so the caller chooses which wrapper element ends
				// parsing; a self-closing wrapper also ends the loop.
				if(reader.LocalName == endElementName && reader.NamespaceURI == Convert.nsTypes && reader.NodeType == XmlNodeType.EndElement)
				{
					break;
				}

				if(reader.LocalName == endElementName && reader.NamespaceURI == Convert.nsTypes && reader.IsEmptyElement == true)
				{
					break;
				}

				reader.Read();
			}
		}

		/// <summary>
		/// Returns the item id's text when one is set, and otherwise the default object text.
		/// </summary>
		public override string ToString()
		{
			if(itemId != null)
			{
				return itemId.ToString();
			}
            
            return base.ToString();
		}

		public ItemId ItemId
		{
			get
			{ 
				return itemId;
			}
			set
			{ 
				itemId = value;
			}
		}

		public DateTime StartTime
		{
			get
			{ 
				return startTime;
			}
		}

		public DateTime EndTime
		{
			get
			{ 
				return endTime;
			}
		}

		public DateTime OriginalStartTime
		{
			get
			{ 
				return originalStartTime;
			}
		}
	}
}
