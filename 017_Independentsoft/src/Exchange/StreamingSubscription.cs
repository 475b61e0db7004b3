using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a streaming subscription.
    /// </summary>
	public class StreamingSubscription : Subscription
    {
        // The folder list the constructors fill is the one inherited from Subscription.
        internal IList<FolderId> folderIds { get { return folders; } set { folders = value; } }

        /// <summary>
        /// Create a new StreamingSubscription.
        /// </summary>
        public StreamingSubscription()
        {
        }

        /// <summary>
        /// Create a new StreamingSubscription.
        /// </summary>
        /// <param name="subscribeToAllFolders">Whether the subscription applies to all standard folders (for example, the Inbox, Calendar, and Contacts folders) in the mailbox (true) or folders specified in the FolderIds collection (false).</param>
        /// <param name="eventType">The event type that will trigger the notifications for this subscription.</param>
        public StreamingSubscription(bool subscribeToAllFolders, EventType eventType)
        {
            // The single-event constructors add to the inherited eventTypes and folderIds lists,
            // so those must already be created by Subscription.
            this.subscribeToAllFolders = subscribeToAllFolders;
            this.eventTypes.Add(eventType);
        }

        /// <summary>
        /// Create a new StreamingSubscription.
        /// </summary>
        /// <param name="subscribeToAllFolders">Whether the subscription applies to all standard folders (for example, the Inbox, Calendar, and Contacts folders) in the mailbox (true) or folders specified in the FolderIds collection (false).</param>
        /// <param name="eventTypes">The event types that will trigger the notifications for this subscription.</param>
        public StreamingSubscription(bool subscribeToAllFolders, IList<EventType> eventTypes)
        {
            this.subscribeToAllFolders = subscribeToAllFolders;
            // The caller's list is stored, not copied; later changes to it show up in the request
            // built by GetXml.
            this.eventTypes = eventTypes;
        }

        /// <summary>
        /// Create a new StreamingSubscription.
        /// </summary>
        /// <param name="folderId">The item identifier of a folder that should be monitored for the events.</param>
        /// <param name="eventType">The event type that will trigger the notifications for this subscription.</param>
        public StreamingSubscription(FolderId folderId, EventType eventType)
        {
            this.folderIds.Add(folderId);
            this.eventTypes.Add(eventType);
        }

        /// <summary>
        /// Create a new StreamingSubscription.
        /// </summary>
        /// <param name="folderId">The item identifier of a folder that should be monitored for the events.</param>
        /// <param name="eventTypes">The event types that will trigger the notifications for this subscription.</param>
        public StreamingSubscription(FolderId folderId, IList<EventType> eventTypes)
        {
            this.folderIds.Add(folderId);
            this.eventTypes = eventTypes;
        }

        /// <summary>
        /// Create a new StreamingSubscription.
        /// </summary>
        /// <param name="standardFolder">Standard folder that should be monitored for the events.</param>
        /// <param name="eventType">The event type that will trigger the notifications for this subscription.</param>
        public StreamingSubscription(StandardFolder standardFolder, EventType eventType)
        {
            this.folderIds.Add(new StandardFolderId(standardFolder));
            this.eventTypes.Add(eventType);
        }

        /// <summary>
        /// Create a new StreamingSubscription.
        /// </summary>
        /// <param name="standardFolder">Standard folder that should be monitored for the events.</param>
        /// <param name="eventTypes">The event types that will trigger the notifications for this subscription.</param>
        public StreamingSubscription(StandardFolder standardFolder, IList<EventType> eventTypes)
        {
            this.folderIds.Add(new StandardFolderId(standardFolder));
            this.eventTypes = eventTypes;
        }

        /// <summary>
        /// Create a new StreamingSubscription.
        /// </summary>
        /// <param name="folders">The list of folder identifiers that should be monitored for the events.</param>
        /// <param name="eventTypes">The event types that will trigger the notifications for this subscription.</param>
        public StreamingSubscription(IList<FolderId> folders, IList<EventType> eventTypes)
        {
            this.folderIds = folders;
            this.eventTypes = eventTypes;
        }

		/// <summary>
		/// Builds the StreamingSubscriptionRequest element with the t prefix, which the surrounding
		/// request must bind to the types namespace. Example: one Inbox folder and one event type
		/// give the FolderIds block with one folder followed by EventTypes with one EventType.
		/// </summary>
		internal override string ToXml()
		{
			string attributes = "";
			
			// The attribute is written only when true; false is conveyed by leaving it out.
			if (subscribeToAllFolders)
			{
				attributes += " SubscribeToAllFolders=\"true\"";
			}
			
			string xml = "<t:StreamingSubscriptionRequest" + attributes + ">";

			// Null or empty lists omit the whole wrapper element rather than writing an empty one.
			if (folderIds != null && folderIds.Count > 0)
			{
				xml += "<t:FolderIds>";

				for (int i = 0; i < folderIds.Count; i++)
				{
					// Each folder id writes its own XML, so StandardFolderId and other FolderId
					// kinds can be mixed in one list.
					xml += folderIds[i].ToXml();
                }

				xml += "</t:FolderIds>";
			}

			if (eventTypes != null && eventTypes.Count > 0)
			{
				xml += "<t:EventTypes>";

				for (int i = 0; i < eventTypes.Count; i++)
				{
					// Event names come from Parser.ToString and are inserted without escaping.
					xml += "<t:EventType>" + global::EnumStrings.EventTypeToString(eventTypes[i]) + "</t:EventType>";
				}

				xml += "</t:EventTypes>";
			}

			xml += "</t:StreamingSubscriptionRequest>";
			return xml;
		}

	}        
}
