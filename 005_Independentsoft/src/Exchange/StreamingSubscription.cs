/*
 * Builds the XML fragment for a streaming subscription, which names the folders to watch and the
 * kinds of events to report. Each constructor fills the inherited folder list, event-type list or
 * all-folders flag, and GetXml later reads those three values to produce a Subscription element.
 */
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    public class StreamingSubscription : Subscription
    {
        public StreamingSubscription() : base()
        { 
        }

        public StreamingSubscription(bool subscribeToAllFolders, EventType eventType) 
        {
            this.subscribeToAllFolders = subscribeToAllFolders;
            this.eventTypes.Add(eventType);
        }

        public StreamingSubscription(bool subscribeToAllFolders, IList<EventType> eventTypes) 
        {
            this.subscribeToAllFolders = subscribeToAllFolders;
            // The caller's list itself is stored, not a copy, so later changes to that list appear
            // in the generated XML.
            this.eventTypes = eventTypes;  
        }

        public StreamingSubscription(FolderId folderId, EventType eventType) 
        {
            folders.Add(folderId);
            eventTypes.Add(eventType);
        }

        public StreamingSubscription(FolderId folderId, IList<EventType> eventTypes) 
        {
            folders.Add(folderId);
            this.eventTypes = eventTypes;
        }

        public StreamingSubscription(StandardFolder standardFolder, EventType eventType) 
        {
            folders.Add(new StandardFolderId(standardFolder));
            eventTypes.Add(eventType);
        }

        public StreamingSubscription(StandardFolder standardFolder, IList<EventType> eventTypes) 
        {
            folders.Add(new StandardFolderId(standardFolder));
            this.eventTypes = eventTypes;
        }

        /// <summary>
        /// Neither list is checked for null here; GetXml leaves out the section for a list that is
        /// null or empty.
        /// </summary>
        public StreamingSubscription(IList<FolderId> folders, IList<EventType> eventTypes) 
        {
            this.folders = folders;
            this.eventTypes = eventTypes;
        }

        internal override string GetXml()
        {
            string attributes = "";

            // For example, the flag set with no folders and one event type yields <Subscription
            // SubscribeToAllFolders="true"><t:EventTypes><t:EventType>…</t:EventType></t:EventTypes></Subscription>.
            if (subscribeToAllFolders)
            {
                const string subscribeToAllFoldersXML = @" SubscribeToAllFolders=""true""";
                attributes += subscribeToAllFoldersXML;
            }

            string xml = "<Subscription" + attributes + ">";

            if (folders != null && folders.Count > 0)
            {
                xml += "<t:FolderIds>";
                for (int i = 0; i < folders.Count; i++)
                {
                    xml += folders[i].GetXml();
                }
                xml += "</t:FolderIds>";
            }

            if (eventTypes != null && eventTypes.Count > 0)
            {
                xml += "<t:EventTypes>";
                for (int i = 0; i < eventTypes.Count; i++)
                {
                    // EnumUtil.ParseEventType supplies the text written for each enum value, and
                    // the types are written in list order.
                    xml += "<t:EventType>" + EnumUtil.ParseEventType(eventTypes[i]) + "</t:EventType>";
                }
                xml += "</t:EventTypes>";
            }

            xml += "</Subscription>";

            return xml;
        }
    }
}
