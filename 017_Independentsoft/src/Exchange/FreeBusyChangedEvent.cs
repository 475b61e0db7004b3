/*
 * Builds a free/busy change notification by reading one event element from an XML reader, and
 * exposes what it read through read-only properties. The internal constructor hands the reader to
 * Read, which walks forward node by node. Read picks out the watermark, time stamp, affected
 * object id and parent folder id, and stops once the enclosing event element is finished. Callers
 * must position the reader on or inside that event element before constructing.
 */
#region Imports

using System;
using System.Xml;

#endregion

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Occurs when a calendar event within the search scope has changed.
    /// </summary>
    public class FreeBusyChangedEvent : Event
    {
        private DateTime timeStamp;
        private Id id;
        private FolderId parentFolderId;

        /// <summary>Constructs object.</summary>
        public FreeBusyChangedEvent()
        {

        }

        internal FreeBusyChangedEvent(XmlTextReader reader)
        {
            Read(reader);
        }

        /// <summary>
        /// Each pass checks the current node against the known child elements, then checks for the
        /// end of the event, and only then advances one node. Children it does not recognise are
        /// simply stepped over.
        /// </summary>
        private void Read(XmlTextReader reader)
        {
            string dateTimeValue = null;

            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == NodeName.WATERMARK && reader.NamespaceURI == Constants.NS_TYPES)
                {
                    // The watermark field is assigned here but not declared in this class.
                    watermark = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == NodeName.TIME_STAMP && reader.NamespaceURI == Constants.NS_TYPES)
                {
                    dateTimeValue = reader.ReadString();
                    // The text is read as a string first and then converted through
                    // Util.ParseDateTime. If no time stamp element appears, timeStamp keeps
                    // DateTime's default value.
                    timeStamp = Util.ParseDateTime(dateTimeValue);
                }
                else if (reader.IsStartElement() && reader.LocalName == NodeName.ITEM_ID && reader.NamespaceURI == Constants.NS_TYPES)
                {
                    // Item ids and folder ids share the single id field, so whichever of the two
                    // appears last in the XML is the one kept.
                    id = new ItemId(reader, NodeName.ITEM_ID);
                }
                else if (reader.IsStartElement() && reader.LocalName == NodeName.FOLDER_ID && reader.NamespaceURI == Constants.NS_TYPES)
                {
                    id = new FolderId(reader, NodeName.FOLDER_ID);
                }
                else if (reader.IsStartElement() && reader.LocalName == NodeName.PARENT_FOLDER_ID && reader.NamespaceURI == Constants.NS_TYPES)
                {
                    parentFolderId = new FolderId(reader, NodeName.PARENT_FOLDER_ID);
                }

                // The loop ends either at the closing tag of the event element or at a
                // self-closing event element, which has no separate end tag.
                if (reader.LocalName == NodeName.EVENT && reader.NamespaceURI == Constants.NS_TYPES && reader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (reader.LocalName == NodeName.EVENT && reader.NamespaceURI == Constants.NS_TYPES && reader.IsEmptyElement)
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>Gets time stamp when the event occurred.</summary>	
        public DateTime TimeStamp
        {
            get { return timeStamp; }
        }

        /// <summary>Gets identifier of the object affected by this event.</summary>	
        public Id Id
        {
            get { return id; }
        }

        /// <summary>Gets identifier of the folder that contains the item affected by this event.</summary>	
        public FolderId ParentFolderId
        {
            get { return parentFolderId; }
        }
    }
}
