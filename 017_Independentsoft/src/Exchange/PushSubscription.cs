using System.Collections.Generic;

namespace Independentsoft.Exchange
{	
	/// <summary>
	/// Represents a subscription to a folder or new content.
	/// </summary>	
	public class PushSubscription : Subscription
    {
        /// <summary>
        /// Minutes between delivery status pushes. Values outside 1 to 1440, including the unset 0,
        /// are sent as 30.
        /// </summary>
        private int statusFrequency;
        private string url;
        private string callerData;


        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>	
        public PushSubscription()
        {
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="subscribeToAllFolders">true if you want tosubscribe to events across all mailbox folders, otherwise false. The default is false.</param>
        /// <param name="eventType">Specifies event(s) to be pushed to this subscription.</param>
        public PushSubscription(bool subscribeToAllFolders, EventType eventType)
        {
            // Adds to the inherited eventTypes list. This relies on the base class having already
            // created that list.
            this.subscribeToAllFolders = subscribeToAllFolders;
            eventTypes.Add(eventType);
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="subscribeToAllFolders">true if you want tosubscribe to events across all mailbox folders, otherwise false. The default is false.</param>
        /// <param name="eventTypes">Specifies event(s) to be pushed to this subscription.</param>           
        public PushSubscription(bool subscribeToAllFolders, IList<EventType> eventTypes)
        {
            this.subscribeToAllFolders = subscribeToAllFolders;
            // The caller's list is stored by reference, not copied. Later changes to it by the
            // caller show up in the next request that is built. A null list means no eventtype
            // parameters are sent.
            this.eventTypes = eventTypes;
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="folderId">Specifies the id of a folder to subscribe to. If you want to subscribe to events across more than one folder, you can use other constructors.</param>
        /// <param name="eventType">Specifies event(s) to be pushed to this subscription.</param>
        /// <param name="url">Specifies a unique webhook url to which this subscription will pust events.</param>         
        public PushSubscription(FolderId folderId, EventType eventType, string url)
        {
            // Adds to the inherited folders list, so that list must already exist when the base
            // class is constructed.
            this.folders.Add(folderId);
            this.eventTypes.Add(eventType);
            this.url = url;
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="folderId">Specifies the id of a folder to subscribe to. If you want to subscribe to events across more than one folder, you can use other constructors.</param>
        /// <param name="eventType">Specifies event(s) to be pushed to this subscription.</param>
        /// <param name="url">Specifies a unique webhook url to which this subscription will pust events.</param> 
        /// <param name="watermark">Identifies a marker used by the subscription.</param>         
        public PushSubscription(FolderId folderId, EventType eventType, string url, string watermark)
        {
            this.folders.Add(folderId);
            this.eventTypes.Add(eventType);
            this.url = url;
            this.watermark = watermark;
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="folderId">Specifies the id of a folder to subscribe to. If you want to subscribe to events across more than one folder, you can use other constructors.</param>
        /// <param name="eventType">Specifies event(s) to be pushed to this subscription.</param>
        /// <param name="url">Specifies a unique webhook url to which this subscription will pust events.</param> 
        /// <param name="statusFrequency">Specifies how often, in minutes, a delivery status is pushed. Valid values are from 1 to 1440.</param>          
        public PushSubscription(FolderId folderId, EventType eventType, string url, int statusFrequency)
        {
            this.folders.Add(folderId);
            this.eventTypes.Add(eventType);
            this.url = url;
            this.statusFrequency = statusFrequency;
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="folderId">Specifies the id of a folder to subscribe to. If you want to subscribe to events across more than one folder, you can use other constructors.</param>
        /// <param name="eventType">Specifies event(s) to be pushed to this subscription.</param>
        /// <param name="url">Specifies a unique webhook url to which this subscription will pust events.</param> 
        /// <param name="statusFrequency">Specifies how often, in minutes, a delivery status is pushed. Valid values are from 1 to 1440.</param>
        /// <param name="watermark">Identifies a marker used by the subscription.</param> 
        public PushSubscription(FolderId folderId, EventType eventType, string url, int statusFrequency, string watermark)
        {
            this.folders.Add(folderId);
            this.eventTypes.Add(eventType);
            this.url = url;
            this.statusFrequency = statusFrequency;
            this.watermark = watermark;
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="folderId">Specifies the id of a folder to subscribe to. If you want to subscribe to events across more than one folder, you can use other constructors.</param>
        /// <param name="eventTypes">Specifies event(s) to be pushed to this subscription.</param>
        /// <param name="url">Specifies a unique webhook url to which this subscription will pust events.</param>         
        public PushSubscription(FolderId folderId, IList<EventType> eventTypes, string url)
        {
            this.folders.Add(folderId);
            this.eventTypes = eventTypes;
            this.url = url;
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="folderId">Specifies the id of a folder to subscribe to. If you want to subscribe to events across more than one folder, you can use other constructors.</param>
        /// <param name="eventTypes">Specifies event(s) to be pushed to this subscription.</param>
        /// <param name="url">Specifies a unique webhook url to which this subscription will pust events.</param> 
        /// <param name="watermark">Identifies a marker used by the subscription.</param>         
        public PushSubscription(FolderId folderId, IList<EventType> eventTypes, string url, string watermark)
        {
            this.folders.Add(folderId);
            this.eventTypes = eventTypes;
            this.url = url;
            this.watermark = watermark;
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="folderId">Specifies the id of a folder to subscribe to. If you want to subscribe to events across more than one folder, you can use other constructors.</param>
        /// <param name="eventTypes">Specifies event(s) to be pushed to this subscription.</param>
        /// <param name="url">Specifies a unique webhook url to which this subscription will pust events.</param> 
        /// <param name="statusFrequency">Specifies how often, in minutes, a delivery status is pushed. Valid values are from 1 to 1440.</param>          
        public PushSubscription(FolderId folderId, IList<EventType> eventTypes, string url, int statusFrequency)
        {
            this.folders.Add(folderId);
            this.eventTypes = eventTypes;
            this.url = url;
            this.statusFrequency = statusFrequency;
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="folderId">Specifies the id of a folder to subscribe to. If you want to subscribe to events across more than one folder, you can use other constructors.</param>
        /// <param name="eventTypes">Specifies event(s) to be pushed to this subscription.</param>
        /// <param name="url">Specifies a unique webhook url to which this subscription will pust events.</param> 
        /// <param name="statusFrequency">Specifies how often, in minutes, a delivery status is pushed. Valid values are from 1 to 1440.</param>
        /// <param name="watermark">Identifies a marker used by the subscription.</param> 
        public PushSubscription(FolderId folderId, IList<EventType> eventTypes, string url, int statusFrequency, string watermark)
        {
            this.folders.Add(folderId);
            this.eventTypes = eventTypes;
            this.url = url;
            this.statusFrequency = statusFrequency;
            this.watermark = watermark;
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="standardFolder">Specifies the id of a standard folder. If you want to subscribe to events across more than one folder, you can use other constructors.</param>
        /// <param name="eventType">Specifies event(s) to be pushed to this subscription.</param>
        /// <param name="url">Specifies a unique webhook url to which this subscription will pust events.</param>         
        public PushSubscription(StandardFolder standardFolder, EventType eventType, string url)
        {
            folders.Add(new StandardFolderId(standardFolder));
            this.eventTypes.Add(eventType);
            this.url = url;
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="standardFolder">Specifies the type of a standard folder. If you want to subscribe to events across more than one folder, you can use other constructors.</param>
        /// <param name="eventType">Specifies event(s) to be pushed to this subscription.</param>
        /// <param name="url">Specifies a unique webhook url to which this subscription will pust events.</param> 
        /// <param name="watermark">Identifies a marker used by the subscription.</param>         
        public PushSubscription(StandardFolder standardFolder, EventType eventType, string url, string watermark)
        {
            folders.Add(new StandardFolderId(standardFolder));
            this.eventTypes.Add(eventType);
            this.url = url;
            this.watermark = watermark;
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="standardFolder">Specifies the type of a standard folder. If you want to subscribe to events across more than one folder, you can use other constructors.</param>
        /// <param name="eventType">Specifies event(s) to be pushed to this subscription.</param>
        /// <param name="url">Specifies a unique webhook url to which this subscription will pust events.</param> 
        /// <param name="statusFrequency">Specifies how often, in minutes, a delivery status is pushed. Valid values are from 1 to 1440.</param>          
        public PushSubscription(StandardFolder standardFolder, EventType eventType, string url, int statusFrequency)
        {
            folders.Add(new StandardFolderId(standardFolder));
            this.eventTypes.Add(eventType);
            this.url = url;
            this.statusFrequency = statusFrequency;
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="standardFolder">Specifies the type of a standard folder. If you want to subscribe to events across more than one folder, you can use other constructors.</param>
        /// <param name="eventType">Specifies event(s) to be pushed to this subscription.</param>
        /// <param name="url">Specifies a unique webhook url to which this subscription will pust events.</param> 
        /// <param name="statusFrequency">Specifies how often, in minutes, a delivery status is pushed. Valid values are from 1 to 1440.</param>
        /// <param name="watermark">Identifies a marker used by the subscription.</param> 
        public PushSubscription(StandardFolder standardFolder, EventType eventType, string url, int statusFrequency, string watermark)
        {
            folders.Add(new StandardFolderId(standardFolder));
            this.eventTypes.Add(eventType);
            this.url = url;
            this.statusFrequency = statusFrequency;
            this.watermark = watermark;
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="standardFolder">Specifies the type of a standard folder. If you want to subscribe to events across more than one folder, you can use other constructors.</param>
        /// <param name="eventTypes">Specifies event(s) to be pushed to this subscription.</param>
        /// <param name="url">Specifies a unique webhook url to which this subscription will pust events.</param>         
        public PushSubscription(StandardFolder standardFolder, IList<EventType> eventTypes, string url)
        {
            folders.Add(new StandardFolderId(standardFolder));
            this.eventTypes = eventTypes;
            this.url = url;
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="standardFolder">Specifies the type of a standard folder. If you want to subscribe to events across more than one folder, you can use other constructors.</param>
        /// <param name="eventTypes">Specifies event(s) to be pushed to this subscription.</param>
        /// <param name="url">Specifies a unique webhook url to which this subscription will pust events.</param> 
        /// <param name="watermark">Identifies a marker used by the subscription.</param>         
        public PushSubscription(StandardFolder standardFolder, IList<EventType> eventTypes, string url, string watermark)
        {
            folders.Add(new StandardFolderId(standardFolder));
            this.eventTypes = eventTypes;
            this.url = url;
            this.watermark = watermark;
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="standardFolder">Specifies the type of a standard folder. If you want to subscribe to events across more than one folder, you can use other constructors.</param>
        /// <param name="eventTypes">Specifies event(s) to be pushed to this subscription.</param>
        /// <param name="url">Specifies a unique webhook url to which this subscription will pust events.</param> 
        /// <param name="statusFrequency">Specifies how often, in minutes, a delivery status is pushed. Valid values are from 1 to 1440.</param>          
        public PushSubscription(StandardFolder standardFolder, IList<EventType> eventTypes, string url, int statusFrequency)
        {
            folders.Add(new StandardFolderId(standardFolder));
            this.eventTypes = eventTypes;
            this.url = url;
            this.statusFrequency = statusFrequency;
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="standardFolder">Specifies the type of a standard folder. If you want to subscribe to events across more than one folder, you can use other constructors.</param>
        /// <param name="eventTypes">Specifies event(s) to be pushed to this subscription.</param>
        /// <param name="url">Specifies a unique webhook url to which this subscription will pust events.</param> 
        /// <param name="statusFrequency">Specifies how often, in minutes, a delivery status is pushed. Valid values are from 1 to 1440.</param>
        /// <param name="watermark">Identifies a marker used by the subscription.</param> 
        public PushSubscription(StandardFolder standardFolder, IList<EventType> eventTypes, string url, int statusFrequency, string watermark)
        {
            folders.Add(new StandardFolderId(standardFolder));
            this.eventTypes = eventTypes;
            this.url = url;
            this.statusFrequency = statusFrequency;
            this.watermark = watermark;
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="folders">Specifies the id(s) of a folder to subscribe to. If you want to subscribe to events across all mailbox folders pass 0 length collection.</param>
        /// <param name="eventTypes">Specifies event(s) to be pushed to this subscription.</param>
        /// <param name="url">Specifies a unique webhook url to which this subscription will pust events.</param>         
        public PushSubscription(IList<FolderId> folders, IList<EventType> eventTypes, string url)
        {
            // The list is stored as given. An empty or null list sends no folder parameters and
            // leaves out the "?" separator.
            this.folders = folders;
            this.eventTypes = eventTypes;
            this.url = url;
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="folders">Specifies the id(s) of a folder to subscribe to. If you want to subscribe to events across all mailbox folders pass 0 length collection.</param>
        /// <param name="eventTypes">Specifies event(s) to be pushed to this subscription.</param>
        /// <param name="url">Specifies a unique webhook url to which this subscription will pust events.</param> 
        /// <param name="watermark">Identifies a marker used by the subscription.</param>         
        public PushSubscription(IList<FolderId> folders, IList<EventType> eventTypes, string url, string watermark)
        {
            this.folders = folders;
            this.eventTypes = eventTypes;
            this.url = url;
            this.watermark = watermark;
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="folders">Specifies the id(s) of a folder to subscribe to. If you want to subscribe to events across all mailbox folders pass 0 length collection.</param>
        /// <param name="eventTypes">Specifies event(s) to be pushed to this subscription.</param>
        /// <param name="url">Specifies a unique webhook url to which this subscription will pust events.</param> 
        /// <param name="statusFrequency">Specifies how often, in minutes, a delivery status is pushed. Valid values are from 1 to 1440.</param>          
        public PushSubscription(IList<FolderId> folders, IList<EventType> eventTypes, string url, int statusFrequency)
        {
            this.folders = folders;
            this.eventTypes = eventTypes;
            this.url = url;
            this.statusFrequency = statusFrequency;
        }

        /// <summary>
        /// Initializes a new instance of the PushSubscription class.
        /// </summary>
        /// <param name="folders">Specifies the id(s) of a folder to subscribe to. If you want to subscribe to events across all mailbox folders pass 0 length collection.</param>
        /// <param name="eventTypes">Specifies event(s) to be pushed to this subscription.</param>
        /// <param name="url">Specifies a unique webhook url to which this subscription will pust events.</param> 
        /// <param name="statusFrequency">Specifies how often, in minutes, a delivery status is pushed. Valid values are from 1 to 1440.</param>
        /// <param name="watermark">Identifies a marker used by the subscription.</param> 
        public PushSubscription(IList<FolderId> folders, IList<EventType> eventTypes, string url, int statusFrequency, string watermark)
        {
            this.folders = folders;
            this.eventTypes = eventTypes;
            this.url = url;
            this.statusFrequency = statusFrequency;
            this.watermark = watermark;
        }

        /// <summary>
        /// Builds the query string for the subscribe request. The path comes first, then the folder
        /// ids, the event types, the watermark, the status frequency, the push url and the caller
        /// data, in that order. The pieces are joined with "?" and "&amp;". Empty or null parts are
        /// skipped, except statusfrequency and PushNotificationUrl, which are always written.
        /// </summary>
        internal override string ToXml()
        {
            string parameters = "";

            // The allfolders flag sits on the path itself, ahead of any "?". When it is set and
            // folders are also given, the folder parameters still follow.
            if (subscribeToAllFolders)
            {
                parameters += "pushsubscription/allfolders=true";
            }
            else
            {
                parameters += "pushsubscription";
            }

            // The "?" is only added when at least one folder is present. A null or empty folder
            // list therefore leaves no query separator, and the later parameters start with "&"
            // straight after the path.
            if (folders != null && folders.Count > 0)
            {
                parameters += "?";

                // Each folder id writes its own fragment. No separator is added between folders
                // here, so any joining "&" has to come from the fragment that
                // FolderId.BuildRequestParameters returns.
                for (int i = 0; i < folders.Count; i++)
                {
                    parameters += folders[i].ToXml();
                }
            }

            if (eventTypes != null && eventTypes.Count > 0)
            {
                // A leading "&" plus a trailing "&" after every event type produces a doubled "&&"
                // before the next parameter. For example, one type followed by a watermark yields
                // "&eventtype=X&&watermark=...".
                parameters += "&";

                for (int i = 0; i < eventTypes.Count; i++)
                {
                    // The enum value is turned into its wire name by NativeConverter. Duplicate
                    // entries in the list are written once for each occurrence.
                    parameters += "eventtype=" + global::EnumStrings.EventTypeToString(eventTypes[i]) + "&";
                }
            }

            // The watermark is sent only when it is non-null. An empty string still produces
            // "&watermark=" with no value.
            if (watermark != null)
            {
                parameters += "&watermark=" + Util.EscapeXml(watermark);
            }

            // Out-of-range values, including the default of 0 left by constructors that take no
            // frequency, are replaced with 30 before sending. For example, 0 becomes 30 and 2000
            // becomes 30, while 1 and 1440 are kept. This assignment writes to the field, so
            // StatusFrequency reads back 30 after a call.
            if (statusFrequency < 1 || statusFrequency > 1440)
            {
                statusFrequency = 30;
            }

            parameters += "&statusfrequency=" + statusFrequency;
            // The key is always written. When url is null it goes out with an empty value rather
            // than being left out.
            parameters += "&PushNotificationUrl=";

            if (url != null)
            {
                parameters += Util.EscapeXml(url);
            }

            // Caller data is appended last and only when it is non-null. Like the other text
            // values, it is encoded with Util.Encode.
            if (callerData != null)
            {
                parameters += "&callerdata=" + Util.EscapeXml(callerData);
            }

            return parameters;
        }

        /// <summary>
        /// Specifies how often (in minutes), a delivery status is pushed. Valid
        /// values are from 1 to 1440.
        /// </summary>
        public int StatusFrequency
        {
            get { return statusFrequency; }
            // No range check is made here. Values outside 1 to 1440 are only corrected, to 30,
            // when the request is built.
            set { statusFrequency = value; }
        }

        /// <summary>
        /// Specifies the URI of a device to which events are pushed. The URI maps to a 
        /// device in an ActiveSync for Notification Application Programming Interface(API).
        /// </summary>
        public string Url
        {
            get { return url; }
            set { url = value; }
        }

        /// <summary>
        /// Specifies data that will be included with event XML.
        /// </summary>
        public string CallerData
        {
            get { return callerData; }
            set { callerData = value; }
        }
    }
}
