using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Specifies an item whose read flag value has changed and the corresponding read flag value.
	/// </summary>
	public class ReadFlagChange
	{
        /// <summary>
        /// Identifies the item whose read flag value has changed.
        /// </summary>
        private ItemId itemId; 

        /// <summary>
        /// Specifies the read flag value that corresponds to the ItemId element. A value of true specifies that the item has been read. A value of false specifies that the item is unread.
        /// </summary>
        private bool isRead;

        internal ReadFlagChange(XmlTextReader xmlTextReader)
        {
            Parse(xmlTextReader);
        }

        /// <summary>
        /// Initializes a new instance of the ReadFlagChange class.
        /// </summary>
        public ReadFlagChange()
        {
        }

        /// <summary>
        /// Reads forward from the current node until it reaches the end of ReadFlagChange, or the
        /// element itself when it is self-closing. The reader is left on that node for the caller.
        /// Elements other than ItemId and IsRead are skipped.
        /// </summary>
        private void Parse(XmlTextReader xmlTextReader)
        {
            while(true)
            {
                if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == Constants.TypeItemId && xmlTextReader.NamespaceURI == Constants.TypesNamespace)
                {
                    // The ItemId constructor reads from the shared reader and so moves its
                    // position forward before the end check below.
                    itemId = new ItemId(xmlTextReader, Constants.TypeItemId);
                }
                else if (xmlTextReader.IsStartElement())
                {
                    if (xmlTextReader.LocalName == Constants.TypeIsRead && xmlTextReader.NamespaceURI == Constants.TypesNamespace)
                    {
                        // ReadString takes the element's text. An empty IsRead is skipped and
                        // leaves isRead false. Text other than true or false, such as "1", makes
                        // bool.Parse throw.
                        string attribute = xmlTextReader.ReadString();

                        if(attribute != null && attribute.Length > 0)
                        { 
                            isRead = bool.Parse(attribute);
                        }
                    }
                }

                // This check runs on every node, including the starting ReadFlagChange element. A
                // self-closing element stops the loop at once, with ItemId null and IsRead false.
                if (xmlTextReader.LocalName == Constants.TypeReadFlagChange && xmlTextReader.NamespaceURI == Constants.TypesNamespace)
                {
                    if(xmlTextReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                
                    if(xmlTextReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // Read is called only at the bottom of the loop, so each node is looked at once.
                // The loop has no end-of-stream check and depends on a ReadFlagChange end element
                // being present.
                xmlTextReader.Read();
            }
        }

        /// <summary>
        /// Gets the id of the item whose read flag value has changed.
        /// </summary>
        public ItemId ItemId
        {
            get{ return itemId;}
        }

        /// <summary>
        /// Gets the read flag value that corresponds to the ItemId element. A value of true specifies that the item has been read. A value of false specifies that the item is unread.
        /// </summary>
        public bool IsRead
        {
            get{ return isRead;}
        }
	}
}
