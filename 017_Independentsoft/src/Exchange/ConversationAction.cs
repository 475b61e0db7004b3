using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents actions that will be applied to a list of conversations.
    /// </summary>
    public class ConversationAction
    {
        private ConversationActionType action;
        private ItemId conversationId;
        private FolderId contextFolderId;
        private DateTime conversationLastSyncTime;
        private bool processRightAway = false;
        private FolderId destinationFolderId;
        private IList<string> categories = new List<string>();
        private bool enableAlwaysDelete = false;
        private bool isRead = false;
        private DeleteType deleteType = DeleteType.None;

        public ConversationAction()
        {
        }
        
        /// <summary>
        /// Builds the request fragment by string concatenation in a fixed element order; optional
        /// elements are written only when set, so a default instance yields just the Action
        /// element.
        /// </summary>
        internal string ToXml()
        {
            // The ConversationAction element is written without any outer element, whatever the
            // action type.
            string xml = "";
           
            xml += "<ConversationAction><Action>" + Converter.ConvertConversationActionType(action) + "</Action>";

            if (conversationId != null)
            {                
                xml += conversationId.GetItemString("ConversationId");
            }
        
            if (contextFolderId != null)
            {
                xml += "<ContextFolderId>";
                xml += contextFolderId.ToXml();
                xml += "</ContextFolderId>";       
            }

            // DateTime.MinValue means "not set", so a default value writes no sync time element;
            // any later value is sent.
            if (conversationLastSyncTime.CompareTo(DateTime.MinValue) > 0)
            {
                // Converted to UTC and formatted with the invariant culture, so 2:30:05.250 PM
                // local at UTC+2 is written as 12:30:05.250Z regardless of the machine's culture.
                xml += "<ConversationLastSyncTime>" + conversationLastSyncTime.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'", System.Globalization.CultureInfo.InvariantCulture) + "</ConversationLastSyncTime>";
            }

            // False is the default and is never written; only true is sent.
            if (processRightAway)
            {
                xml += "<ProcessRightAway>true</ProcessRightAway>";
            }

            if (destinationFolderId != null)
            {
                xml += "<DestinationFolderId>";
                xml += destinationFolderId.ToXml();
                xml += "</DestinationFolderId>";       
            }

            // A null or empty list writes no Categories element at all.
            if (categories != null && categories.Count > 0)
            {
                xml += "<Categories>";

                for (int i = 0; i < categories.Count; i++)
                {
                    // Null entries are skipped, so a list holding only nulls writes an empty
                    // Categories element.
                    if (categories[i] != null)
                    {
                        // Category names are XML-encoded because they are user text placed inside
                        // markup.
                        xml += "<t:String>" + Util.EscapeXml(categories[i]) + "</t:String>";
                    }
                }

                xml += "</Categories>";
            }	
			
			// Like ProcessRightAway and IsRead, this flag is only sent when true, so false cannot
			// be sent explicitly.
			if (enableAlwaysDelete)
            {
                xml += "<EnableAlwaysDelete>true</EnableAlwaysDelete>";
            }
			
			if (isRead)
            {
                xml += "<IsRead>true</IsRead>";
            }
			            
			// DeleteType.None is the "not set" value and omits the element.
			if (deleteType != DeleteType.None)
            {
                xml += "<DeleteType>" + System.Convert.ToString(deleteType) + "</DeleteType>";
            }
            
            xml += "</ConversationAction>";
            return xml;
        }

        /// <summary>
        /// Gets or sets the specific action to take instead of checking the query restriction.
        /// </summary>
        public ConversationActionType Action
        {
            get
            {
                return action;
            }
            set
            {
                action = value;
            }
        }

        /// <summary>
        /// Gets or sets the conversation identifier for the current conversation.
        /// </summary>
        public ItemId ConversationId
        {
            get
            {
                return conversationId;
            }
            set
            {
                conversationId = value;
            }
        }

        /// <summary>
        /// Gets or sets the folder identifier in the current mailbox that contains an item from the current conversation.
        /// </summary>
        public FolderId ContextFolderId
        {
            get
            {
                return contextFolderId;
            }
            set
            {
                contextFolderId = value;
            }
        }

        /// <summary>
        /// Gets or sets the last sync time for the current conversation.
        /// </summary>
        public DateTime ConversationLastSyncTime
        {
            get
            {
                return conversationLastSyncTime;
            }
            set
            {
                conversationLastSyncTime = value;
            }
        }

        /// <summary>
        /// Gets or sets specifies whether to process actions for the conversation item between kick-offs.
        /// </summary>
        public bool ProcessRightAway
        {
            get
            {
                return processRightAway;
            }
            set
            {
                processRightAway = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the destination folder identifier for the actions that have a destination.
        /// </summary>
        public FolderId DestinationFolderId
        {
            get
            {
                return destinationFolderId;
            }
            set
            {
                destinationFolderId = value;
            }
        }

        /// <summary>
        /// Gets the name of category or categories that are assigned to the current conversation.
        /// </summary>
        public IList<string> Categories
        {
            get
            {
                return categories;
            }
        }
		
		/// <summary>
        /// Gets or sets the value that specifies whether to allow move and delete operations on the current conversation.
        /// </summary>
		public bool EnableAlwaysDelete 
        {
            get
            {
                return enableAlwaysDelete;
            }
            set
            {
                enableAlwaysDelete = value;
            }
        }
		
		/// <summary>
        /// Gets or sets the value that specifies whether to update the read state for the current conversation. If true, the current conversation will be marked as read.
        /// </summary>
		public bool IsRead 
        {
            get
            {
                return isRead;
            }
            set
            {
                isRead = value;
            }
        }
		
		/// <summary>
        /// Gets or sets the type of delete operation to enforce with the current conversation.
        /// </summary>
        public DeleteType DeleteType
        {
            get
            {
                return deleteType;
            }
            set
            {
                deleteType = value;
            }
        }
    }
}
