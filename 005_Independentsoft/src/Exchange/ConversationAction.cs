/*
 * Collects the settings of one conversation action and turns them into a t:ConversationAction
 * element for a request body through the internal ToXml. Callers set the public properties in any
 * order and fill the Categories list in place. ToXml reads the fields only when it is called, so
 * its output reflects their state at that moment. Each optional field has a sentinel (null, false,
 * DateTime.MinValue, DeleteType.None or an empty list) that leaves its element out.
 */
namespace Independentsoft.Exchange
{
	public class ConversationAction
	{
		private ConversationActionType action;
		private ItemId conversationId;
		private FolderId contextFolderId;
		/// <summary>
		/// MinValue marks the time as unset, and ToXml writes it only when the value is later than
		/// this.
		/// </summary>
		private System.DateTime conversationLastSyncTime = System.DateTime.MinValue;
		private bool processRightAway;
		private FolderId destinationFolderId;
		/// <summary>
		/// The list is created once and exposed only through a getter, so callers add and remove
		/// names in place rather than replace the list.
		/// </summary>
		private System.Collections.Generic.IList<string> categories = new System.Collections.Generic.List<string>();
		private bool enableAlwaysDelete;
		private bool isRead;
		private DeleteType deleteType = Independentsoft.Exchange.DeleteType.None;

		public ConversationAction()
		{
		}

		internal string ToXml()
		{
			// The XML is built by string concatenation, and the order of the blocks below fixes
			// the element order; Action is the only element always written.
			string xml = "<t:ConversationAction>";

			xml += "<t:Action>" + Util.ToConversactionActionTypeString(action) + "</t:Action>";

			if (conversationId != null)
			{
				xml += conversationId.ToXml("t:ConversationId");
			}

			if (contextFolderId != null)
			{
				xml += "<t:ContextFolderId>";
				xml += contextFolderId.GetXml();
				xml += "</t:ContextFolderId>";
			}

			if (conversationLastSyncTime.CompareTo(System.DateTime.MinValue) > 0)
			{
				// The value is converted to UTC and written with milliseconds and a Z suffix under
				// the invariant culture, so the local culture does not change the output; a value
				// whose Kind is Unspecified is treated as local by ToUniversalTime.
				xml += "<t:ConversationLastSyncTime>" + conversationLastSyncTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.fffZ", System.Globalization.CultureInfo.InvariantCulture) + "</t:ConversationLastSyncTime>";
			}

			if (processRightAway == true)
			{
				xml += "<t:ProcessRightAway/>";
			}

			if (destinationFolderId != null)
			{
				xml += "<t:DestinationFolderId>";
				xml += destinationFolderId.GetXml();
				xml += "</t:DestinationFolderId>";
			}

			// Null entries are skipped, so a list holding only nulls still yields an empty
			// Categories element.
			if (categories != null && categories.Count > 0)
			{
				xml += "<t:Categories>";

				for (int i = 0; i < categories.Count; i++)
				{
					if (categories[i] != null)
					{
						xml += "<t:String>" + Conversion.EncodeXmlValue(categories[i]) + "</t:String>";
					}
				}

				xml += "</t:Categories>";
			}

			if (enableAlwaysDelete == true)
			{
				xml += "<t:EnableAlwaysDelete/>";
			}

			// Only true is written; false produces no element.
			if (isRead == true)
			{
				xml += "<t:IsRead>true</t:IsRead>";
			}

			if (deleteType != Independentsoft.Exchange.DeleteType.None)
			{
				xml += "<t:DeleteType>" + Util.ConvertToString(deleteType) + "</t:DeleteType>";
			}

			xml += "</t:ConversationAction>";

			return xml;
		}

		public ConversationActionType Action
		{
			get { return action; }
			set { action = value; }
		}

		public ItemId ConversationId
		{
			get { return conversationId; }
			set { conversationId = value; }
		}

		public FolderId ContextFolderId
		{
			get { return contextFolderId; }
			set { contextFolderId = value; }
		}

		public System.DateTime ConversationLastSyncTime
		{
			get { return conversationLastSyncTime; }
			set { conversationLastSyncTime = value; }
		}

		public bool ProcessRightAway
		{
			get { return processRightAway; }
			set { processRightAway = value; }
		}

		public FolderId DestinationFolderId
		{
			get { return destinationFolderId; }
			set { destinationFolderId = value; }
		}

		public System.Collections.Generic.IList<string> Categories
		{
			get { return categories; }
		}

		public bool EnableAlwaysDelete
		{
			get { return enableAlwaysDelete; }
			set { enableAlwaysDelete = value; }
		}

		public bool IsRead
		{
			get { return isRead; }
			set { isRead = value; }
		}

		public DeleteType DeleteType
		{
			get { return deleteType; }
			set { deleteType = value; }
		}
	}
}
