using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a subscription.
	/// </summary>
	public abstract class Subscription
	{
		/// <summary>
		/// Gets a collection of folders to which subscribe for notifications.
		/// </summary>
		public IList<FolderId> Folders
		{
			get
			{
				return folders;
			}
		}

		/// <summary>
		/// Gets a collection of event types to subscribe.
		/// </summary>
		public IList<EventType> EventTypes
		{
			get
			{
				return eventTypes;
			}
		}

		/// <summary>
		/// Gets and sets a watermark for the subscription.
		/// </summary>
		public string Watermark
		{
			get
			{
				return watermark;
			}

			set
			{
				watermark = value;
			}
		}

		/// <summary>
		/// Gets and sets the value that indicates whether a client application subscribes to all folders.
		/// The default value is false.
		/// </summary>
		public bool SubscribeToAllFolders
		{
			get
			{
				return subscribeToAllFolders;
			}

			set
			{
				subscribeToAllFolders = value;
			}
		}

		/// <summary>
		/// The lists start empty and are exposed read-only by reference, so callers fill them in
		/// place through Folders and EventTypes.
		/// </summary>
		internal IList<FolderId> folders = new List<FolderId>();
		internal IList<EventType> eventTypes = new List<EventType>();

		internal string watermark;
		internal bool subscribeToAllFolders;

		/// <summary>
		/// Initializes a new instance of the Subscription class.
		/// </summary>
		protected Subscription()
		{
		}

		/// <summary>
		/// Each subscription kind supplies its own XML for the chosen event types.
		/// </summary>
		internal abstract string ToXml();
	}
}
