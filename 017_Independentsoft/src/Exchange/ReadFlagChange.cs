/*
 * Builds a read-status change record by walking an XmlTextReader forward from a ReadFlagChange
 * element. Parse takes the ItemId and IsRead children and stops on the matching end tag, leaving
 * the reader there for the caller.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
    /// Represents an item that has changed its read status.
	/// </summary>
	public class ReadFlagChange
	{
        private ItemId itemId;
        private bool isRead;


		/// <summary>
		/// Initializes a new instance of the ReadFlagChange class.
		/// </summary>
		public ReadFlagChange()
		{}

        /// <summary>
        /// Parsing advances the caller's reader, so it must sit on or before the ReadFlagChange
        /// start element.
        /// </summary>
        internal ReadFlagChange(XmlTextReader xmlReader)
		{
            Parse(xmlReader);
		}

        private void Parse(XmlTextReader xmlReader)
        {
			while(true)
			{
				if(xmlReader.IsStartElement() && xmlReader.LocalName == "ItemId" &&  xmlReader.NamespaceURI == Constants.TypesNamespace)
                {
                    itemId = new ItemId(xmlReader, "ItemId");             
                }
				else if (xmlReader.IsStartElement() && xmlReader.LocalName == "IsRead" && xmlReader.NamespaceURI == Constants.TypesNamespace)
                {
                    string temp = xmlReader.ReadString();

                    // An empty IsRead element leaves isRead at false; text other than true or
                    // false, in any case, makes Boolean.Parse throw FormatException.
                    if (temp != null && temp.Length > 0)
                    {
                        isRead = Boolean.Parse(temp);
                    }           
                }

                if (xmlReader.LocalName == "ReadFlagChange" && xmlReader.NamespaceURI == Constants.TypesNamespace)
                {
                    // An empty ReadFlagChange element has no end tag, so the loop returns at its
                    // start element rather than reading past it.
                    if (xmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (xmlReader.IsEmptyElement)
                    {
                        return;
                    }
                }

				xmlReader.Read();
			}
		}

        /// <summary>
        /// Gets the item id.
        /// </summary>>
        public ItemId ItemId
        {
            get { return itemId; }
        }

        /// <summary>
        /// Gets read status of the item.
        /// </summary>
        public bool IsRead
        {
            get { return isRead; }
        }
	}
}
