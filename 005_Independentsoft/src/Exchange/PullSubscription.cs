using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a pull subscription.
	/// </summary>
	public class PullSubscription : Subscription
	{
		/// <summary>
		/// Holds minutes between requests. It stays 0 unless a constructor or the Timeout property
		/// sets it, and serialization may overwrite it with 1440.
		/// </summary>
		private int timeout;

		/// <summary>
		/// Represents a pull subscription.
		/// </summary>
		public PullSubscription()
		{
		}

		/// <summary>
		/// Represents a pull subscription.
		/// </summary>
		/// <param name="subscribeToAllFolders">true to subscribe to the entire mailbox and all folders.</param>
		/// <param name="eventType">Event type.</param>
		public PullSubscription(bool subscribeToAllFolders, EventType eventType)
		{
			this.subscribeToAllFolders = subscribeToAllFolders;
			// This adds to the eventTypes list that the constructor expects to exist already,
			// unlike the list overloads, which replace it.
			this.eventTypes.Add(eventType);
		}

		/// <summary>
		/// Represents a pull subscription.
		/// </summary>
		/// <param name="subscribeToAllFolders">true to subscribe to the entire mailbox and all folders.</param>
		/// <param name="eventTypes">Event types.</param>
		public PullSubscription(bool subscribeToAllFolders, IList<EventType> eventTypes)
		{
			this.subscribeToAllFolders = subscribeToAllFolders;
			// The caller's list is stored as given, not copied, so later changes to that list show
			// up in the markup produced afterwards.
			this.eventTypes = eventTypes;
		}

		/// <summary>
		/// Represents a pull subscription.
		/// </summary>
		/// <param name="folderId">Folder id.</param>
		/// <param name="eventType">Event type.</param>
		public PullSubscription(FolderId folderId, EventType eventType)
		{
			// The single folder id is appended to the existing folders list, so it sits after any
			// entries already there.
			this.folders.Add(folderId);
			this.eventTypes.Add(eventType);
		}

		/// <summary>
		/// Represents a pull subscription.
		/// </summary>
		/// <param name="folderId">Folder id.</param>
		/// <param name="eventType">Event type.</param>
		/// <param name="timeout">Represents the time, in minutes, between successive requests.</param>
		public PullSubscription(FolderId folderId, EventType eventType, int timeout)
		{
			this.folders.Add(folderId);
			this.eventTypes.Add(eventType);
			this.timeout = timeout;
		}

		/// <summary>
		/// Represents a pull subscription.
		/// </summary>
		/// <param name="folderId">Folder id.</param>
		/// <param name="eventType">Event type.</param>
		/// <param name="watermark">A watermark from a previous subscription or an event.</param>
		public PullSubscription(FolderId folderId, EventType eventType, string watermark)
		{
			this.folders.Add(folderId);
			this.eventTypes.Add(eventType);
			this.watermark = watermark;
		}

		/// <summary>
		/// Represents a pull subscription.
		/// </summary>
		/// <param name="folderId">Folder id.</param>
		/// <param name="eventType">Event type.</param>
		/// <param name="timeout">Represents the time, in minutes, between successive requests.</param>
		/// <param name="watermark">A watermark from a previous subscription or an event.</param>
		public PullSubscription(FolderId folderId, EventType eventType, int timeout, string watermark)
		{
			this.folders.Add(folderId);
			this.eventTypes.Add(eventType);
			this.timeout = timeout;
			this.watermark = watermark;
		}

		/// <summary>
		/// Represents a pull subscription.
		/// </summary>
		/// <param name="folderId">Folder id.</param>
		/// <param name="eventTypes">Event types.</param>
		public PullSubscription(FolderId folderId, IList<EventType> eventTypes)
		{
			this.folders.Add(folderId);
			this.eventTypes = eventTypes;
		}

		/// <summary>
		/// Represents a pull subscription.
		/// </summary>
		/// <param name="folderId">Folder id.</param>
		/// <param name="eventTypes">Event types.</param>
		/// <param name="timeout">Represents the time, in minutes, between successive requests.</param>
		public PullSubscription(FolderId folderId, IList<EventType> eventTypes, int timeout)
		{
			this.folders.Add(folderId);
			this.eventTypes = eventTypes;
			this.timeout = timeout;
		}

		/// <summary>
		/// Represents a pull subscription.
		/// </summary>
		/// <param name="folderId">Folder id.</param>
		/// <param name="eventTypes">Event types.</param>
		/// <param name="watermark">A watermark from a previous subscription or an event.</param>
		public PullSubscription(FolderId folderId, IList<EventType> eventTypes, string watermark)
		{
			this.folders.Add(folderId);
			this.eventTypes = eventTypes;
			this.watermark = watermark;
		}

		/// <summary>
		/// Represents a pull subscription.
		/// </summary>
		/// <param name="folderId">Folder id.</param>
		/// <param name="eventTypes">Event types.</param>
		/// <param name="timeout">Represents the time, in minutes, between successive requests.</param>
		/// <param name="watermark">A watermark from a previous subscription or an event.</param>
		public PullSubscription(FolderId folderId, IList<EventType> eventTypes, int timeout, string watermark)
		{
			this.folders.Add(folderId);
			this.eventTypes = eventTypes;
			this.timeout = timeout;
			this.watermark = watermark;
		}

		/// <summary>
		/// Represents a pull subscription.
		/// </summary>
		/// <param name="standardFolder">Standard folder.</param>
		/// <param name="eventType">Event type.</param>
		public PullSubscription(StandardFolder standardFolder, EventType eventType)
		{
			// The standard folder is wrapped in a StandardFolderId so it is serialized the same
			// way as any other folder id.
			this.folders.Add(new StandardFolderId(standardFolder));
			this.eventTypes.Add(eventType);
		}

		/// <summary>
		/// Represents a pull subscription.
		/// </summary>
		/// <param name="standardFolder">Standard folder.</param>
		/// <param name="eventType">Event type.</param>
		/// <param name="timeout">Represents the time, in minutes, between successive requests.</param>
		public PullSubscription(StandardFolder standardFolder, EventType eventType, int timeout)
		{
			this.folders.Add(new StandardFolderId(standardFolder));
			this.eventTypes.Add(eventType);
			this.timeout = timeout;
		}

		/// <summary>
		/// Represents a pull subscription.
		/// </summary>
		/// <param name="standardFolder">Standard folder.</param>
		/// <param name="eventType">Event type.</param>
		/// <param name="watermark">A watermark from a previous subscription or an event.</param>
		public PullSubscription(StandardFolder standardFolder, EventType eventType, string watermark)
		{
			this.folders.Add(new StandardFolderId(standardFolder));
			this.eventTypes.Add(eventType);
			this.watermark = watermark;
		}

		/// <summary>
		/// Represents a pull subscription.
		/// </summary>
		/// <param name="standardFolder">Standard folder.</param>
		/// <param name="eventType">Event type.</param>
		/// <param name="timeout">Represents the time, in minutes, between successive requests.</param>
		/// <param name="watermark">A watermark from a previous subscription or an event.</param>
		public PullSubscription(StandardFolder standardFolder, EventType eventType, int timeout, string watermark)
		{
			this.folders.Add(new StandardFolderId(standardFolder));
			this.eventTypes.Add(eventType);
			this.timeout = timeout;
			this.watermark = watermark;
		}

		/// <summary>
		/// Represents a pull subscription.
		/// </summary>
		/// <param name="standardFolder">Standard folder.</param>
		/// <param name="eventTypes">Event types.</param>
		public PullSubscription(StandardFolder standardFolder, IList<EventType> eventTypes)
		{
			this.folders.Add(new StandardFolderId(standardFolder));
			this.eventTypes = eventTypes;
		}

		/// <summary>
		/// Represents a pull subscription.
		/// </summary>
		/// <param name="standardFolder">Standard folder.</param>
		/// <param name="eventTypes">Event type.</param>
		/// <param name="timeout">Represents the time, in minutes, between successive requests.</param>
		public PullSubscription(StandardFolder standardFolder, IList<EventType> eventTypes, int timeout)
		{
			this.folders.Add(new StandardFolderId(standardFolder));
			this.eventTypes = eventTypes;
			this.timeout = timeout;
		}

		/// <summary>
		/// Represents a pull subscription.
		/// </summary>
		/// <param name="standardFolder">Standard folder.</param>
		/// <param name="eventTypes">Event type.</param>
		/// <param name="watermark">A watermark from a previous subscription or an event.</param>
		public PullSubscription(StandardFolder standardFolder, IList<EventType> eventTypes, string watermark)
		{
			this.folders.Add(new StandardFolderId(standardFolder));
			this.eventTypes = eventTypes;
			this.watermark = watermark;
		}

		/// <summary>
		/// Represents a pull subscription.
		/// </summary>
		/// <param name="standardFolder">Standard folder.</param>
		/// <param name="eventTypes">Event type.</param>
		/// <param name="timeout">Represents the time, in minutes, between successive requests.</param>
		/// <param name="watermark">A watermark from a previous subscription or an event.</param>
		public PullSubscription(StandardFolder standardFolder, IList<EventType> eventTypes, int timeout, string watermark)
		{
			this.folders.Add(new StandardFolderId(standardFolder));
			this.eventTypes = eventTypes;
			this.timeout = timeout;
			this.watermark = watermark;
		}

		/// <summary>
		/// Represents a pull subscription.
		/// </summary>
		/// <param name="folders">An array of folder ids that refers to the folders to watch for notification.</param>
		/// <param name="eventTypes">An array of event types.</param>
		public PullSubscription(IList<FolderId> folders, IList<EventType> eventTypes)
		{
			// Both lists are kept by reference, so changes the caller makes after construction
			// still affect the request. A null list here makes the markup skip that element
			// instead of failing.
			this.folders = folders;
			this.eventTypes = eventTypes;
		}

		/// <summary>
		/// Represents a pull subscription.
		/// </summary>
		/// <param name="folders">An array of folder ids that refers to the folders to watch for notification.</param>
		/// <param name="eventTypes">An array of event types.</param>
		/// <param name="timeout">Represents the time, in minutes, between successive requests.</param>
		public PullSubscription(IList<FolderId> folders, IList<EventType> eventTypes, int timeout)
		{
			this.folders = folders;
			this.eventTypes = eventTypes;
			this.timeout = timeout;
		}

		/// <summary>
		/// Represents a pull subscription.
		/// </summary>
		/// <param name="folders">An array of folder ids that refers to the folders to watch for notification.</param>
		/// <param name="eventTypes">An array of event types.</param>
		/// <param name="watermark">A watermark from a previous subscription or an event.</param>
		public PullSubscription(IList<FolderId> folders, IList<EventType> eventTypes, string watermark)
		{
			this.folders = folders;
			this.eventTypes = eventTypes;
			this.watermark = watermark;
		}

		/// <summary>
		/// Represents a pull subscription.
		/// </summary>
		/// <param name="folders">An array of folder ids that refers to the folders to watch for notification.</param>
		/// <param name="eventTypes">An array of event types.</param>
		/// <param name="timeout">Represents the time, in minutes, between successive requests.</param>
		/// <param name="watermark">A watermark from a previous subscription or an event.</param>
		public PullSubscription(IList<FolderId> folders, IList<EventType> eventTypes, int timeout, string watermark)
		{
			this.folders = folders;
			this.eventTypes = eventTypes;
			this.timeout = timeout;
			this.watermark = watermark;
		}

		/// <summary>
		/// Builds the request markup by appending strings in a fixed order: folders, then event
		/// types, then watermark, then timeout. Folders and event types appear in list order.
		/// </summary>
		internal override string ToIndependentsoftXml()
		{
			string xml = "";

			// The SubscribeToAllFolders attribute is only written when true; when false the
			// opening tag carries no attribute at all.
			if (subscribeToAllFolders)
			{
				xml += "<type:PullSubscriptionRequest SubscribeToAllFolders=\"true\">";
			}
			else
			{
				xml += "<type:PullSubscriptionRequest>";
			}

			// A null or empty folder list leaves out the FolderIds element entirely rather than
			// writing an empty one. This is how a whole-mailbox subscription made with the boolean
			// constructors is sent, since those constructors add no folders.
			if (folders != null && folders.Count > 0)
			{
				xml += "<type:FolderIds>";

				for (int i = 0; i < folders.Count; i++)
				{
					xml += folders[i].ToXml();
				}

				xml += "</type:FolderIds>";
			}

			// A null or empty event type list likewise leaves out the EventTypes element, so the
			// request is still produced without any event types.
			if (eventTypes != null && eventTypes.Count > 0)
			{
				xml += "<type:EventTypes>";

				for (int i = 0; i < eventTypes.Count; i++)
				{
					xml += "<type:EventType>" + EnumUtil.ParseEventType(eventTypes[i]) + "</type:EventType>";
				}

				xml += "</type:EventTypes>";
			}

			// Only a null watermark leaves the element out; an empty string still produces an
			// empty Watermark element.
			if (watermark != null)
			{
				// The watermark passes through StringHelper.ToXmlValue before it is placed in the
				// markup, while folder ids supply their own markup through ToXml.
				xml += "<type:Watermark>" + StringHelper.ToXmlValue(watermark) + "</type:Watermark>";
			}

			// A timeout outside 1 to 1440 minutes, including the default of 0 left by constructors
			// that take no timeout, is replaced by 1440 before it is written. The replacement is
			// stored back into the field, so calling this method changes what the Timeout property
			// returns afterwards; a value of 0 read after serialization reads back as 1440.
			if (timeout < 1 || timeout > 1440)
			{
				timeout = 1440;
			}

			// The Timeout element is always written, even when no timeout was set, so every
			// request carries a value between 1 and 1440.
			xml += "<type:Timeout>" + timeout + "</type:Timeout>";
			xml += "</type:PullSubscriptionRequest>";

			return xml;
		}

		/// <summary>
		/// Time, in minutes, between successive requests.
		/// </summary>
		public int Timeout
		{
			get { return timeout; }
			// No range check is done here; values outside 1 to 1440 are accepted and only replaced
			// when the markup is built.
			set { timeout = value; }
		}
	}
}
