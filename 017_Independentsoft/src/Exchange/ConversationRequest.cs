namespace Independentsoft.Exchange
{
	/// <summary>
    /// Represents MS-OXWSCONV ConversationRequest complex type.
    /// </summary>
	public class ConversationRequest
	{
        private ItemId conversationId;
        private string syncState;

        /// <summary>
        /// Initializes a new instance of the ConversationRequest class.
        /// </summary>
        public ConversationRequest()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ConversationRequest class using the specified conversation identifier.
        /// </summary>
        /// <param name="conversationId">Conversation identifier.</param>
        public ConversationRequest(ItemId conversationId)
        {
            this.conversationId = conversationId;
        }


        /// <summary>
        /// Initializes a new instance of the ConversationRequest class using the specified conversation identifier and sync state.
        /// </summary>
        /// <param name="conversationId">Conversation identifier.</param>
        /// <param name="syncState">Sync state.</param>
        public ConversationRequest(ItemId conversationId, string syncState)
        {
            this.conversationId = conversationId;
            this.syncState = syncState;
        }

        /// <summary>
        /// Returns a fragment that relies on the enclosing request to declare the m and t prefixes.
        /// </summary>
        internal string ToXml()
        {
            string xml = "<m:Conversations>";

            // ConversationId must be set before this is called; a null id throws here. The "t"
            // prefix places the id in the types namespace inside the messages-namespace wrapper.
            xml += conversationId.GetItemString("t:ConversationId");

            // SyncState is optional: null omits the element, while an empty string still emits an
            // empty <m:SyncState/> pair. The value is XML-escaped; the id is emitted by ItemId
            // itself.
            if (syncState != null)
            {
                xml += "<m:SyncState>" + Util.EscapeXml(syncState) + "</m:SyncState>";
            }

            xml += "</m:Conversations>";

            return xml;
        }

        /// <summary>
        /// Gets or sets a conversation identifier.
        /// </summary>
        public ItemId ConversationId
        {
            get { return conversationId; }
            set { conversationId = value; }
        }

        /// <summary>
        /// Gets or sets a sync state. This is a string that represented the state of a particular conversation. For example, this can be the state after a synchronization operation.
        /// </summary>
        public string SyncState
        {
            get { return syncState; }
            set { syncState = value; }
        }
	}
}
