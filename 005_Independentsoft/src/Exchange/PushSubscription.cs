using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a push subscription. When events occur, the server sends the accumulated notifications to the URL 
    /// that the client specifies, and it sends status events at a specified time interval.
    /// </summary>
    public class PushSubscription : Subscription
    {
        private int statusFrequency;
        private string url;
        private string callerData;

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        public PushSubscription() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="subscribeToAllFolders">A Boolean value that determines whether to request notifications from all available mailbox folders instead of from a specific folder.</param>
        /// <param name="eventType">A EventType object that represents the type of events for which the specified subscription requests notifications.</param>
        public PushSubscription(bool subscribeToAllFolders, EventType eventType)
        {
            // EventTypes is added to here, not replaced, so it relies on the base constructor
            // having already created a list.
            SubscribeToAllFolders = subscribeToAllFolders;
            EventTypes.Add(eventType);
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="subscribeToAllFolders">A Boolean value that determines whether to request notifications from all available mailbox folders instead of from a specific folder.</param>
        /// <param name="eventTypes">A generic IList that represents the types of events for which the specified subscription requests notifications.</param>
        public PushSubscription(bool subscribeToAllFolders, IList<EventType> eventTypes)
        {
            SubscribeToAllFolders = subscribeToAllFolders;

            // The caller's list is stored as it is. Later changes to that list change what
            // GetValue writes, and a null list leads GetValue to leave out EventTypes.
            EventTypes = eventTypes;
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="folderId">A folder id object that represents the folder to which the subscription applies.</param>
        /// <param name="eventType">A EventType object that represents the type of events for which the specified subscription requests notifications.</param>
        /// <param name="url">A string value that represents the URL to which mailbox notifications are sent.</param>
        public PushSubscription(FolderId folderId, EventType eventType, string url)
        {
            // Add assumes the base class has already created FolderIds. With no watermark given,
            // Watermark keeps whatever the base class set, and StatusFrequency stays zero until
            // GetValue replaces it with 30.
            FolderIds.Add(folderId);
            EventTypes.Add(eventType);

            Url = url;   
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="folderId">A folder id object that represents the folder to which the subscription applies.</param>
        /// <param name="eventType">A EventType object that represents the type of events for which the specified subscription requests notifications.</param>
        /// <param name="url">A string value that represents the URL to which mailbox notifications are sent.</param>
        /// <param name="watermark">A string value that represents a bookmark the service uses to identify the events that have already been sent.</param>
        public PushSubscription(FolderId folderId, EventType eventType, string url, string watermark)
        {
            FolderIds.Add(folderId);
            EventTypes.Add(eventType);

            Watermark = watermark;
            Url = url;   
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="folderId">A folder id object that represents the folder to which the subscription applies.</param>
        /// <param name="eventType">A EventType object that represents the type of events for which the specified subscription requests notifications.</param>
        /// <param name="url">A string value that represents the URL to which mailbox notifications are sent.</param>
        /// <param name="statusFrequency">A integer value that represents how often a status event is sent. The minimum value is 1, and the maximum value is 1440.</param>
        public PushSubscription(FolderId folderId, EventType eventType, string url, int statusFrequency)
        {
            FolderIds.Add(folderId);
            EventTypes.Add(eventType);

            // The value is stored without a range check. Anything outside 1 to 1440 is replaced
            // only when GetValue runs.
            StatusFrequency = statusFrequency;
            Url = url;   
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="folderId">A folder id object that represents the folder to which the subscription applies.</param>
        /// <param name="eventType">A EventType object that represents the type of events for which the specified subscription requests notifications.</param>
        /// <param name="url">A string value that represents the URL to which mailbox notifications are sent.</param>
        /// <param name="statusFrequency">A integer value that represents how often a status event is sent. The minimum value is 1, and the maximum value is 1440.</param>
        /// <param name="watermark">A string value that represents a bookmark the service uses to identify the events that have already been sent.</param>
        public PushSubscription(FolderId folderId, EventType eventType, string url, int statusFrequency, string watermark)
        {
            FolderIds.Add(folderId);
            EventTypes.Add(eventType);

            Watermark = watermark;
            StatusFrequency = statusFrequency;
            Url = url;   
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="folderId">A folder id object that represents the folder to which the subscription applies.</param>
        /// <param name="eventTypes">A generic IList that represents the types of events for which the specified subscription requests notifications.</param>
        /// <param name="url">A string value that represents the URL to which mailbox notifications are sent.</param>
        public PushSubscription(FolderId folderId, IList<EventType> eventTypes,  string url)
        {
            FolderIds.Add(folderId);

            EventTypes = eventTypes;   
            Url = url;   
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="folderId">A folder id object that represents the folder to which the subscription applies.</param>
        /// <param name="eventTypes">A generic IList that represents the types of events for which the specified subscription requests notifications.</param>
        /// <param name="url">A string value that represents the URL to which mailbox notifications are sent.</param>
        /// <param name="watermark">A string value that represents a bookmark the service uses to identify the events that have already been sent.</param>
        public PushSubscription(FolderId folderId, IList<EventType> eventTypes,  string url, string watermark)
        {
            FolderIds.Add(folderId);

            EventTypes = eventTypes;   
            Watermark = watermark;
            Url = url;   
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="folderId">A folder id object that represents the folder to which the subscription applies.</param>
        /// <param name="eventTypes">A generic IList that represents the types of events for which the specified subscription requests notifications.</param>
        /// <param name="url">A string value that represents the URL to which mailbox notifications are sent.</param>
        /// <param name="statusFrequency">A integer value that represents how often a status event is sent. The minimum value is 1, and the maximum value is 1440.</param>
        public PushSubscription(FolderId folderId, IList<EventType> eventTypes,  string url, int statusFrequency)
        {
            FolderIds.Add(folderId);

            EventTypes = eventTypes;   
            StatusFrequency = statusFrequency;
            Url = url;   
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="folderId">A folder id object that represents the folder to which the subscription applies.</param>
        /// <param name="eventTypes">A generic IList that represents the types of events for which the specified subscription requests notifications.</param>
        /// <param name="url">A string value that represents the URL to which mailbox notifications are sent.</param>
        /// <param name="statusFrequency">A integer value that represents how often a status event is sent. The minimum value is 1, and the maximum value is 1440.</param>
        /// <param name="watermark">A string value that represents a bookmark the service uses to identify the events that have already been sent.</param>
        public PushSubscription(FolderId folderId, IList<EventType> eventTypes,  string url, int statusFrequency, string watermark)
        {
            FolderIds.Add(folderId);

            EventTypes = eventTypes;   
            Watermark = watermark;
            StatusFrequency = statusFrequency;
            Url = url;   
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="standardFolder">A StandardFolder enumeration that represents the standard mailbox folder to which the subscription applies.</param>
        /// <param name="eventType">A EventType object that represents the type of events for which the specified subscription requests notifications.</param>
        /// <param name="url">A string value that represents the URL to which mailbox notifications are sent.</param>
        public PushSubscription(StandardFolder standardFolder, EventType eventType, string url)
        {
            // The StandardFolder enumeration value is wrapped in a StandardFolderId, so it
            // serializes through the same FolderId path as an explicit id.
            FolderIds.Add(new StandardFolderId(standardFolder));
            EventTypes.Add(eventType);

            Url = url;   
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="standardFolder">A StandardFolder enumeration that represents the standard mailbox folder to which the subscription applies.</param>
        /// <param name="eventType">A EventType object that represents the type of events for which the specified subscription requests notifications.</param>
        /// <param name="url">A string value that represents the URL to which mailbox notifications are sent.</param>
        /// <param name="watermark">A string value that represents a bookmark the service uses to identify the events that have already been sent.</param>
        public PushSubscription(StandardFolder standardFolder, EventType eventType, string url, string watermark)
        {
            FolderIds.Add(new StandardFolderId(standardFolder));
            EventTypes.Add(eventType);

            Watermark = watermark;
            Url = url;   
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="standardFolder">A StandardFolder enumeration that represents the standard mailbox folder to which the subscription applies.</param>
        /// <param name="eventType">A EventType object that represents the type of events for which the specified subscription requests notifications.</param>
        /// <param name="url">A string value that represents the URL to which mailbox notifications are sent.</param>
        /// <param name="statusFrequency">A integer value that represents how often a status event is sent. The minimum value is 1, and the maximum value is 1440.</param>
        public PushSubscription(StandardFolder standardFolder, EventType eventType, string url, int statusFrequency)
        {
            FolderIds.Add(new StandardFolderId(standardFolder));
            EventTypes.Add(eventType);

            StatusFrequency = statusFrequency;
            Url = url;   
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="standardFolder">A StandardFolder enumeration that represents the standard mailbox folder to which the subscription applies.</param>
        /// <param name="eventType">A EventType object that represents the type of events for which the specified subscription requests notifications.</param>
        /// <param name="url">A string value that represents the URL to which mailbox notifications are sent.</param>
        /// <param name="statusFrequency">A integer value that represents how often a status event is sent. The minimum value is 1, and the maximum value is 1440.</param>
        /// <param name="watermark">A string value that represents a bookmark the service uses to identify the events that have already been sent.</param>
        public PushSubscription(StandardFolder standardFolder, EventType eventType, string url, int statusFrequency, string watermark)
        {
            FolderIds.Add(new StandardFolderId(standardFolder));
            EventTypes.Add(eventType);
            
            Watermark = watermark;
            StatusFrequency = statusFrequency;
            Url = url;   
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="standardFolder">A StandardFolder enumeration that represents the standard mailbox folder to which the subscription applies.</param>
        /// <param name="eventTypes">A generic IList that represents the types of events for which the specified subscription requests notifications.</param>
        /// <param name="url">A string value that represents the URL to which mailbox notifications are sent.</param>
        public PushSubscription(StandardFolder standardFolder, IList<EventType> eventTypes,  string url)
        {
            FolderIds.Add(new StandardFolderId(standardFolder));

            EventTypes = eventTypes;
            Url = url;   
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="standardFolder">A StandardFolder enumeration that represents the standard mailbox folder to which the subscription applies.</param>
        /// <param name="eventTypes">A generic IList that represents the types of events for which the specified subscription requests notifications.</param>
        /// <param name="url">A string value that represents the URL to which mailbox notifications are sent.</param>
        /// <param name="watermark">A string value that represents a bookmark the service uses to identify the events that have already been sent.</param>
        public PushSubscription(StandardFolder standardFolder, IList<EventType> eventTypes,  string url, string watermark)
        {
            FolderIds.Add(new StandardFolderId(standardFolder));

            EventTypes = eventTypes;
            Watermark = watermark;
            Url = url;   
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="standardFolder">A StandardFolder enumeration that represents the standard mailbox folder to which the subscription applies.</param>
        /// <param name="eventTypes">A generic IList that represents the types of events for which the specified subscription requests notifications.</param>
        /// <param name="url">A string value that represents the URL to which mailbox notifications are sent.</param>
        /// <param name="statusFrequency">A integer value that represents how often a status event is sent. The minimum value is 1, and the maximum value is 1440.</param>
        public PushSubscription(StandardFolder standardFolder, IList<EventType> eventTypes,  string url, int statusFrequency)
        {
            FolderIds.Add(new StandardFolderId(standardFolder));

            EventTypes = eventTypes;
            StatusFrequency = statusFrequency;
            Url = url;   
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="standardFolder">A StandardFolder enumeration that represents the standard mailbox folder to which the subscription applies.</param>
        /// <param name="eventTypes">A generic IList that represents the types of events for which the specified subscription requests notifications.</param>
        /// <param name="url">A string value that represents the URL to which mailbox notifications are sent.</param>
        /// <param name="statusFrequency">A integer value that represents how often a status event is sent. The minimum value is 1, and the maximum value is 1440.</param>
        /// <param name="watermark">A string value that represents a bookmark the service uses to identify the events that have already been sent.</param>
        public PushSubscription(StandardFolder standardFolder, IList<EventType> eventTypes,  string url, int statusFrequency, string watermark)
        {
            FolderIds.Add(new StandardFolderId(standardFolder));

            EventTypes = eventTypes;
            Watermark = watermark;
            StatusFrequency = statusFrequency;
            Url = url;   
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="folders">A generic IList that represents the folders to which the subscription applies.</param>
        /// <param name="eventTypes">A generic IList that represents the types of events for which the specified subscription requests notifications.</param>
        /// <param name="url">A string value that represents the URL to which mailbox notifications are sent.</param>
        public PushSubscription(IList<FolderId> folders, IList<EventType> eventTypes,  string url)
        {
            // The caller's folder list becomes FolderIds as it is, so later changes to it affect
            // the request. Null or empty lists leave out the FolderIds element.
            FolderIds = folders;

            EventTypes = eventTypes;
            Url = url;   
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="folders">A generic IList that represents the folders to which the subscription applies.</param>
        /// <param name="eventTypes">A generic IList that represents the types of events for which the specified subscription requests notifications.</param>
        /// <param name="url">A string value that represents the URL to which mailbox notifications are sent.</param>
        /// <param name="watermark">A string value that represents a bookmark the service uses to identify the events that have already been sent.</param>
        public PushSubscription(IList<FolderId> folders, IList<EventType> eventTypes,  string url, string watermark)
        {
            FolderIds = folders;

            EventTypes = eventTypes;
            Watermark = watermark;
            Url = url;   
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="folders">A generic IList that represents the folders to which the subscription applies.</param>
        /// <param name="eventTypes">A generic IList that represents the types of events for which the specified subscription requests notifications.</param>
        /// <param name="url">A string value that represents the URL to which mailbox notifications are sent.</param>
        /// <param name="statusFrequency">A integer value that represents how often a status event is sent. The minimum value is 1, and the maximum value is 1440.</param>
        public PushSubscription(IList<FolderId> folders, IList<EventType> eventTypes,  string url, int statusFrequency)
        {
            FolderIds = folders;

            EventTypes = eventTypes;
            StatusFrequency = statusFrequency;
            Url = url;   
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="folders">A generic IList that represents the folders to which the subscription applies.</param>
        /// <param name="eventTypes">A generic IList that represents the types of events for which the specified subscription requests notifications.</param>
        /// <param name="url">A string value that represents the URL to which mailbox notifications are sent.</param>
        /// <param name="statusFrequency">A integer value that represents how often a status event is sent. The minimum value is 1, and the maximum value is 1440.</param>
        /// <param name="watermark">A string value that represents a bookmark the service uses to identify the events that have already been sent.</param>
        public PushSubscription(IList<FolderId> folders, IList<EventType> eventTypes,  string url, int statusFrequency, string watermark)
        {
            FolderIds = folders;

            EventTypes = eventTypes;
            Watermark = watermark;
            StatusFrequency = statusFrequency;
            Url = url;   
        }

        /// <summary>
        /// Builds the PushSubscriptionRequest element as a string. Child elements go out in a fixed
        /// order: folder ids, event types, watermark, status frequency, URL, caller data. Moving a
        /// block changes the order the server receives them in.
        /// </summary>
        internal override string GetValue()
        {
            string attributes = "";

            // The attribute is written only when true; false is expressed by leaving it out, so no
            // SubscribeToAllFolders="false" is ever sent.
            if(SubscribeToAllFolders)
            {
                attributes += " SubscribeToAllFolders=\"true\"";
            }

            string value = "<m:PushSubscriptionRequest" + attributes + ">";

            // A null or empty folder list leaves out the whole FolderIds element rather than
            // sending an empty wrapper. Each folder id serializes itself through its own GetValue.
            if(FolderIds != null && FolderIds.Count > 0)
            {
                value += "<t:FolderIds>";

                for(int i = 0; i < FolderIds.Count; i++)
                {
                   value += FolderIds[i].GetValue();
                }
            
                value += "</t:FolderIds>";
            }

            // A null or empty event type list leaves out the EventTypes element. Each entry
            // becomes its own EventType element, with the text taken from EnumUtil.ParseEventType.
            if(EventTypes != null && EventTypes.Count > 0)
            {
                value += "<t:EventTypes>";

                for(int i = 0; i < EventTypes.Count; i++)
                {
                    value += "<t:EventType>" + EnumUtil.ParseEventType(EventTypes[i]) + "</t:EventType>";
                }

                value += "</t:EventTypes>";
            }

            // An empty watermark is still written as an empty element; only null leaves it out.
            // The watermark, URL and caller data are escaped because they are user strings placed
            // inside element text.
            if(Watermark != null)
            {
                value += "<t:Watermark>" + SerializeHelper.EscapeXml(Watermark) + "</t:Watermark>";
            }

            // A status frequency outside 1 to 1440 is replaced with 30 before it is written, so
            // the default of zero from the parameterless constructor and the constructors that
            // take no frequency still produce a value in range. This assignment writes to the
            // field, so after the first call StatusFrequency reads back 30 instead of the value
            // that was set.
            if(statusFrequency < 1 || statusFrequency > 1440)
            {
                statusFrequency = 30;
            }

            // StatusFrequency is always written, unlike Watermark, URL and CallerData, which are
            // left out when null. After the check above it always holds a value from 1 to 1440.
            value += "<t:StatusFrequency>" + statusFrequency + "</t:StatusFrequency>";

            // This reads the field directly. It holds the same value as the Url property, because
            // the property only stores and returns it.
            if (url != null)
            {
                value += "<t:URL>" + SerializeHelper.EscapeXml(url) + "</t:URL>";
            }

            // Caller data is written last and only when set. None of the constructors set it, so
            // it is sent only after CallerData is assigned.
            if (callerData != null)
            {
                value += "<t:CallerData>" + SerializeHelper.EscapeXml(callerData) + "</t:CallerData>";
            }

            value += "</m:PushSubscriptionRequest>";

            return value;
        }

        /// <summary>
        /// Gets or sets how often a status event is sent. The minimum value is 1, and maximum value is 1440.
        /// </summary>
        public int StatusFrequency
        {
            get{ return statusFrequency;}
            // There is no validation here. A value outside 1 to 1440 is stored and later replaced
            // with 30 when GetValue runs.
            set{ statusFrequency = value;}
        }

        /// <summary>
        /// Gets or sets the URL to which mailbox notifications are sent.
        /// </summary>
        public string Url
        {
            get{ return url;}
            set{ url = value;}
        }

        /// <summary>
        /// Gets or sets an optional string value that can be sent with mailbox notifications.
        /// </summary>
        public string CallerData
        {
            get{ return callerData;}
            set{ callerData = value;}
        }
	}
}
