namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a request for searching a conversation.
	/// </summary>
	public class ConversationRequest
	{
	    private ItemId conversationId;
	    private string syncState;
	    
	    /// <summary>
	    /// Create new ConversationRequest instance.
	    /// </summary>
	    public ConversationRequest()
		{
	    
		}
	    
	    /// <summary>
	    /// Create new ConversationRequest instance.
	    /// </summary>
	    /// <param name="conversationId">Represents an identifier for the conversation that is being searched.</param>
	    public ConversationRequest(ItemId conversationId)
		{
	        this.conversationId = conversationId;
		}
	    
	    /// <summary>
	    /// Create new ConversationRequest instance.
	    /// </summary>
	    /// <param name="conversationId">Represents an identifier for the conversation that is being searched.</param>
        /// <param name="syncState">Represents a value returned by the SyncState attribute on the Conversation node that is returned from a previous search.</param>
	    public ConversationRequest(ItemId conversationId, string syncState)
		{
	        this.conversationId = conversationId;
	        this.syncState = syncState;
		}
	    
	    
	    /// <summary>
	    /// Builds a ConversationNodeInput fragment with the "t:" prefix, which the caller must bind
	    /// to the types namespace. ConversationId must be set before this is called, because it is
	    /// dereferenced without a check.
	    /// </summary>
	    internal string ToXml()
		{
	        string xml = "";
	    
	        xml += "<t:ConversationNodeInput>" + this.conversationId.ToXml("t:ConversationId");
	        
	        // SyncState is written only when it is non-null. An empty string still produces an
	        // empty SyncState element.
	        if(syncState != null)
	        {
	            // The sync state is XML-encoded because it comes from the server and may contain
	            // markup characters.
	            xml += "<t:SyncState>" + Internal.StringSupport.XmlEncode(syncState) + "</t:SyncState>";
	        }    
	    
	        xml += "</t:ConversationNodeInput>";
	    
		    return xml;
		}

		/// <summary>
		/// Gets or sets the conversation that is being searched.
		/// </summary>
		public ItemId ConversationId
		{
			get {return conversationId;}
			set {conversationId = value;}
		}

		/// <summary>
		/// Gets or sets a value returned by the SyncState attribute on the Conversation node that is returned from a previous search. This value instructs the FindConversation operation to return only the email in the conversation since the last search. With the SyncState value specified, you can use the FindConversation operation to retrieve new email in a conversation. If no new email is found, an empty Conversation node is returned and the SyncState attribute is returned with the conversation node.
		/// </summary>
		public string SyncState
		{
			get {return syncState;}
			set {syncState = value;}
		}
	}
}
