/*
 * Describes an Exchange Web Services pull subscription and turns it into the
 * PullSubscriptionRequest XML element. The constructors only fill state: the inherited folder
 * list, event-type list, watermark and subscribe-to-all-folders flag, plus this class's timeout.
 * ToXml later reads that state to build the request string. Timeout is range-checked only when
 * ToXml runs, and that check writes the corrected value back, so reading Timeout after
 * serialization can differ from what was set.
 */
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represent an Exchange Web Services pull subscription.
	/// </summary>
	public class PullSubscription : Subscription
	{
		/// <summary>
		/// Subscription lifetime sent as the Timeout element; it stays 0 unless a constructor or
		/// the setter assigns it, and ToXml turns any value outside 1 to 1440 into 1440.
		/// </summary>
		private int timeout;

       
		public PullSubscription()
        {
        }


        /// <summary>
        /// The single event type is appended to the inherited list and no folder is added, so when
        /// subscribeToAllFolders is false the request carries no FolderIds element.
        /// </summary>
        public PullSubscription(bool subscribeToAllFolders, EventType eventType)
        {
            this.subscribeToAllFolders = subscribeToAllFolders;
            this.eventTypes.Add(eventType);
        }
        /// <summary>
        /// Keeps the caller's list object itself, not a copy, so later edits to that list show up
        /// in the XML.
        /// </summary>
        public PullSubscription(bool subscribeToAllFolders, IList<EventType> eventTypes)
        {
            this.subscribeToAllFolders = subscribeToAllFolders;
            this.eventTypes = eventTypes;
        }


        /// <summary>
        /// Folder-based overloads append one folder to the inherited list; overloads without a
        /// timeout leave it at 0, and those without a watermark do not assign it.
        /// </summary>
        public PullSubscription(FolderId folderId, EventType eventType)
        {
            this.folders.Add(folderId);
            this.eventTypes.Add(eventType);
        }
        public PullSubscription(FolderId folderId, EventType eventType, int timeout)
        {
            this.folders.Add(folderId);
            this.eventTypes.Add(eventType);
            this.timeout = timeout;
        }
		public PullSubscription(FolderId folderId, EventType eventType, string watermark)
		{
			this.folders.Add(folderId);
			this.eventTypes.Add(eventType);
			this.watermark = watermark;
		}
        public PullSubscription(FolderId folderId, EventType eventType, int timeout, string watermark)
        {
            this.folders.Add(folderId);
            this.eventTypes.Add(eventType);
            this.timeout = timeout;
            this.watermark = watermark;
        }
        public PullSubscription(FolderId folderId, IList<EventType> eventTypes)
        {
            this.folders.Add(folderId);
            this.eventTypes = eventTypes;
        }
        public PullSubscription(FolderId folderId, IList<EventType> eventTypes, int timeout)
        {
            this.folders.Add(folderId);
            this.eventTypes = eventTypes;
            this.timeout = timeout;
        }
        public PullSubscription(FolderId folderId, IList<EventType> eventTypes, string watermark)
        {
            this.folders.Add(folderId);
            this.eventTypes = eventTypes;
            this.watermark = watermark;
        }
        public PullSubscription(FolderId folderId, IList<EventType> eventTypes, int timeout, string watermark)
        {
            this.folders.Add(folderId);
            this.eventTypes = eventTypes;
            this.timeout = timeout;
            this.watermark = watermark;
        }


        /// <summary>
        /// Wraps the standard folder value in a StandardFolderId so it is stored and serialized
        /// like any other FolderId entry.
        /// </summary>
        public PullSubscription(StandardFolder standardFolder, EventType eventType)
        {
            this.folders.Add(new StandardFolderId(standardFolder));
            this.eventTypes.Add(eventType);
        }
        public PullSubscription(StandardFolder standardFolder, EventType eventType, int timeout)
        {
            this.folders.Add(new StandardFolderId(standardFolder));
            this.eventTypes.Add(eventType);
            this.timeout = timeout;
        }
        public PullSubscription(StandardFolder standardFolder, EventType eventType, string watermark)
        {
            this.folders.Add(new StandardFolderId(standardFolder));
            this.eventTypes.Add(eventType);
            this.watermark = watermark;
        }
        public PullSubscription(StandardFolder standardFolder, EventType eventType, int timeout, string watermark)
        {
            this.folders.Add(new StandardFolderId(standardFolder));
            this.eventTypes.Add(eventType);
            this.timeout = timeout;
            this.watermark = watermark;
        }
        public PullSubscription(StandardFolder standardFolder, IList<EventType> eventTypes)
        {
            this.folders.Add(new StandardFolderId(standardFolder));
            this.eventTypes = eventTypes;
        }
        public PullSubscription(StandardFolder standardFolder, IList<EventType> eventTypes, int timeout)
        {
            this.folders.Add(new StandardFolderId(standardFolder));
            this.eventTypes = eventTypes;
            this.timeout = timeout;
        }
        public PullSubscription(StandardFolder standardFolder, IList<EventType> eventTypes, string watermark)
        {
            this.folders.Add(new StandardFolderId(standardFolder));
            this.eventTypes = eventTypes;
            this.watermark = watermark;
        }
        public PullSubscription(StandardFolder standardFolder, IList<EventType> eventTypes, int timeout, string watermark)
        {
            this.folders.Add(new StandardFolderId(standardFolder));
            this.eventTypes = eventTypes;
            this.timeout = timeout;
            this.watermark = watermark;
        }


        /// <summary>
        /// Both lists are stored by reference; a null folders list is accepted here, and ToXml then
        /// skips FolderIds.
        /// </summary>
        public PullSubscription(IList<FolderId> folders, IList<EventType> eventTypes)
        {
            this.folders = folders;
            this.eventTypes = eventTypes;
        }
        public PullSubscription(IList<FolderId> folders, IList<EventType> eventTypes, int timeout)
        {
            this.folders = folders;
            this.eventTypes = eventTypes;
            this.timeout = timeout;
        }
        public PullSubscription(IList<FolderId> folders, IList<EventType> eventTypes, string watermark)
        {
            this.folders = folders;
            this.eventTypes = eventTypes;
            this.watermark = watermark;
        }
        public PullSubscription(IList<FolderId> folders, IList<EventType> eventTypes, int timeout, string watermark)
        {
            this.folders = folders;
            this.eventTypes = eventTypes;
            this.timeout = timeout;
            this.watermark = watermark;
        }


		/// <summary>
		/// Builds the request by string concatenation in a fixed order: the optional
		/// SubscribeToAllFolders attribute, then FolderIds, EventTypes, Watermark, and finally the
		/// always-present Timeout.
		/// </summary>
		internal override string ToXml()
		{		
			string attributes = "";

			// The attribute is written only when the flag is true; false is expressed by leaving
			// it out.
			if (subscribeToAllFolders)
			{
				attributes += " SubscribeToAllFolders=\"true\"";
			}

			string s = "<m:PullSubscriptionRequest" + attributes + ">";

            // A null list and an empty list both skip the wrapper, so no empty FolderIds tag is
            // written.
            if (folders != null && folders.Count > 0)
			{
                s += "<t:FolderIds>";

				for (int i = 0; i < folders.Count; i++)
				{
					// Each id renders its own XML, which lets plain and standard folder ids sit in
					// one list.
					s += folders[i].ToXml();
				}

                s += "</t:FolderIds>";
			}

			if (eventTypes != null && eventTypes.Count > 0)
			{
                s += "<t:EventTypes>";
				
				for (int i = 0; i < eventTypes.Count; i++)
				{
                    // Each enum value is converted to its text by EnumStrings before being wrapped
                    // in its own EventType element.
                    s += "<t:EventType>" + global::EnumStrings.EventTypeToString(eventTypes[i]) + "</t:EventType>";
				}

                s += "</t:EventTypes>";
			}

			if (watermark != null)
			{
                // The watermark is caller-supplied text placed inside element content, so it is
                // escaped; the timeout is an int and needs no escaping.
                s += "<t:Watermark>" + Util.EscapeXml(watermark) + "</t:Watermark>";
			}

			// Example: 0, -5 or 2000 each become 1440, while 30 is kept; the field itself is
			// overwritten, so this also changes what the Timeout property returns.
			if (timeout < 1 || timeout > 1440)
			{
				timeout = 1440;
			}

            s += "<t:Timeout>" + timeout + "</t:Timeout>";
            s += "</m:PullSubscriptionRequest>";

			return s;
		}   

			
		/// <summary>
		/// The setter accepts any int; the range correction happens only inside ToXml.
		/// </summary>
		public int Timeout
		{
			get{return timeout;}
			set{timeout = value;}
		}
	}
}
