using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Holds one conversation as returned by the server. Most values come in pairs: a plain one for
    /// the user's own messages, and a Global one that also covers the user's team. All members are
    /// read-only after construction, but the lists are returned as live references, so changes made
    /// through a getter change this object.
    /// </summary>
    public class Conversation
    {
        /// <summary>
        /// The lists start empty rather than null, so callers can enumerate them even when the
        /// matching element is absent.
        /// </summary>
        private IList<string> uniqueRecipients = new List<string>();
        private IList<string> globalUniqueRecipients = new List<string>();
        private IList<string> uniqueUnreadSenders = new List<string>();
        private IList<string> globalUniqueUnreadSenders = new List<string>();
        private IList<string> uniqueSenders = new List<string>();
        private IList<string> globalUniqueSenders = new List<string>();
        private IList<string> categories = new List<string>();
        private IList<string> globalCategories = new List<string>();
        private ItemId id;
        private string topic;
        private DateTime lastDeliveryTime;
        private DateTime globalLastDeliveryTime;
        private FlagStatus flagStatus;
        private FlagStatus globalFlagStatus;
        private bool hasAttachments;
        private bool globalHasAttachments;
        /// <summary>
        /// -1 marks "not supplied", as distinct from a real zero.
        /// </summary>
        private int messageCount = -1;
        private int globalMessageCount = -1;
        private int unreadCount = -1;
        private int globalUnreadCount = -1;
        private int size = -1;
        private int globalSize = -1;
        private IList<string> itemClasses = new List<string>();
        private IList<string> globalItemClasses = new List<string>();
        /// <summary>
        /// None marks that no importance was supplied.
        /// </summary>
        private Importance importance = Importance.None;
        private Importance globalImportance = Importance.None;
        private IList<ItemId> itemIds = new List<ItemId>();
        private IList<ItemId> globalItemIds = new List<ItemId>();
        private DateTime lastModifiedTime;
        private string instanceKey;
        private string preview;
        private PredictedMessageAction nextPredictedAction;
        private PredictedMessageAction groupingAction;
        private IconIndex iconIndex = IconIndex.None;
        private IconIndex globaIconIndex = IconIndex.None;
        private IList<ItemId> draftItemIds = new List<ItemId>();

        /// <summary>
        /// Leaves every member at its default: empty lists, -1 counts, None importance and icon,
        /// and a null id and topic.
        /// </summary>
        public Conversation()
        {

        }

        /// <summary>
        /// Expects the reader on or before the Conversation element. On return it sits on the
        /// Conversation end tag. Exceptions from the number, boolean or date conversions propagate
        /// out of the constructor.
        /// </summary>
        internal Conversation(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Walks the reader forward from its current position until it reaches the closing
        /// Conversation element in the types namespace, filling fields from the child elements it
        /// recognises along the way. Elements with any other name or namespace are passed over by
        /// the outer Read. A scalar element that appears twice is parsed twice, so the last value
        /// wins. A list element that appears twice appends to the same list, so entries accumulate
        /// and are never de-duplicated.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            // Each pass tests the current node against every known child. The loop condition below
            // advances the reader only while it is not yet on the Conversation end tag, or on an
            // empty Conversation element. Because the ternary yields false without calling Read,
            // the reader is left positioned on that closing node for the caller. If Read reports
            // end of input first, the loop also stops.
            do
            {
                // The id comes from attributes rather than element text, so the reader is not
                // moved here. A missing attribute leaves the matching ItemId member null.
                if (reader.IsStartElement() && reader.LocalName == Constants.ConversationId && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    id = new ItemId();
                    id.Id = reader.GetAttribute(Constants.Id);
                    id.ChangeKey = reader.GetAttribute(Constants.ChangeKey);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ConversationTopic && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    topic = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.UniqueRecipients && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // The same inner pattern is used for every string list. Each String child in
                    // the types namespace is appended in document order. The loop stops on the
                    // list's own end tag, or at once when the list element is written
                    // self-closing, which leaves the list empty. The end check runs after
                    // ReadString because ReadString moves the reader off the start tag. Without
                    // the IsEmptyElement test, a self-closing list would keep reading into its
                    // siblings.
                    do
                    {
                        if (reader.IsStartElement() && reader.LocalName == Constants.String && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            string item = reader.ReadString();
                            uniqueRecipients.Add(item);
                        }

                        // This matches only this list's own name, so nested String end tags do not
                        // stop the loop.
                        if(reader.LocalName == Constants.UniqueRecipients && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }

                        // This advances past the current node. Without it, a node that is neither
                        // a String child nor the end tag would repeat forever.
                        reader.Read(); 
                    }
                    while (true);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.GlobalUniqueRecipients && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    do
                    {
                        if (reader.IsStartElement() && reader.LocalName == Constants.String && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            string item = reader.ReadString();
                            globalUniqueRecipients.Add(item);
                        }

                        if (reader.LocalName == Constants.GlobalUniqueRecipients && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }

                        reader.Read();
                    }
                    while (true);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.UniqueUnreadSenders && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    do
                    {
                        if (reader.IsStartElement() && reader.LocalName == Constants.String && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            string item = reader.ReadString();
                            uniqueUnreadSenders.Add(item);
                        }

                        if (reader.LocalName == Constants.UniqueUnreadSenders && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }

                        reader.Read();
                    }
                    while (true);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.GlobalUniqueUnreadSenders && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    do
                    {
                        if (reader.IsStartElement() && reader.LocalName == Constants.String && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            string item = reader.ReadString();
                            globalUniqueUnreadSenders.Add(item);
                        }

                        if (reader.LocalName == Constants.GlobalUniqueUnreadSenders && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }

                        reader.Read();
                    }
                    while (true);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.UniqueSenders && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    do
                    {
                        if (reader.IsStartElement() && reader.LocalName == Constants.String && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            string item = reader.ReadString();
                            uniqueSenders.Add(item);
                        }

                        if (reader.LocalName == Constants.UniqueSenders && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }

                        reader.Read();
                    }
                    while (true);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.GlobalUniqueSenders && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    do
                    {
                        if (reader.IsStartElement() && reader.LocalName == Constants.String && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            string item = reader.ReadString();
                            globalUniqueSenders.Add(item);
                        }

                        if (reader.LocalName == Constants.GlobalUniqueSenders && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }

                        reader.Read();
                    }
                    while (true);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.LastDeliveryTime && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // There is no empty-text check here. Whatever Util.ParseDate returns or throws
                    // for empty text applies as is.
                    string dateString = reader.ReadString();
                    lastDeliveryTime = Util.ParseDateTime(dateString);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.GlobalLastDeliveryTime && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string dateString = reader.ReadString();
                    globalLastDeliveryTime = Util.ParseDateTime(dateString);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Categories && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    do
                    {
                        if (reader.IsStartElement() && reader.LocalName == Constants.String && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            string item = reader.ReadString();
                            categories.Add(item);
                        }

                        if (reader.LocalName == Constants.Categories && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }

                        reader.Read();
                    }
                    while (true);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.GlobalCategories && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    do
                    {
                        if (reader.IsStartElement() && reader.LocalName == Constants.String && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            string item = reader.ReadString();
                            globalCategories.Add(item);
                        }

                        if (reader.LocalName == Constants.GlobalCategories && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }

                        reader.Read();
                    }
                    while (true);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.FlagStatus && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string flagString = reader.ReadString();

                    // Empty or absent text keeps the field at the enum's default value instead of
                    // calling the converter with nothing.
                    if (flagString != null && flagString.Length > 0)
                    {
                        flagStatus = global::EnumStrings.ParseFlagStatusCode(flagString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.GlobalFlagStatus && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string flagString = reader.ReadString();

                    if (flagString != null && flagString.Length > 0)
                    {
                        globalFlagStatus = global::EnumStrings.ParseFlagStatusCode(flagString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.HasAttachments && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string attachString = reader.ReadString();

                    // bool.Parse accepts only "True" or "False", ignoring case and surrounding
                    // white space. Any other non-empty text throws a FormatException, which ends
                    // parsing of this conversation.
                    if (attachString != null && attachString.Length > 0)
                    {
                        hasAttachments = bool.Parse(attachString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.GlobalHasAttachments && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string attachString = reader.ReadString();

                    if (attachString != null && attachString.Length > 0)
                    {
                        globalHasAttachments = bool.Parse(attachString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.MessageCount && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // The counts and sizes start at -1, so -1 means the element was missing or
                    // empty, while 0 is a real count from the server. int.Parse throws a
                    // FormatException on non-numeric text and an OverflowException above
                    // 2147483647. For example, a size of 3000000000 bytes would throw instead of
                    // being stored.
                    string countString = reader.ReadString();

                    if (countString != null && countString.Length > 0)
                    {
                        messageCount = int.Parse(countString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.GlobalMessageCount && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string countString = reader.ReadString();

                    if (countString != null && countString.Length > 0)
                    {
                        globalMessageCount = int.Parse(countString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.UnreadCount && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string countString = reader.ReadString();

                    if (countString != null && countString.Length > 0)
                    {
                        unreadCount = int.Parse(countString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.GlobalUnreadCount && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string countString = reader.ReadString();

                    if (countString != null && countString.Length > 0)
                    {
                        globalUnreadCount = int.Parse(countString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Size && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // Size is held as an int, so only values up to 2147483647 bytes, about 2 GB,
                    // can be represented.
                    string sizeString = reader.ReadString();

                    if (sizeString != null && sizeString.Length > 0)
                    {
                        size = int.Parse(sizeString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.GlobalSize && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string sizeString = reader.ReadString();

                    if (sizeString != null && sizeString.Length > 0)
                    {
                        globalSize = int.Parse(sizeString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ItemClasses && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    do
                    {
                        if (reader.IsStartElement() && reader.LocalName == Constants.String && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            string item = reader.ReadString();
                            itemClasses.Add(item);
                        }

                        if (reader.LocalName == Constants.ItemClasses && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }

                        reader.Read();
                    }
                    while (true);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.GlobalItemClasses && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    do
                    {
                        if (reader.IsStartElement() && reader.LocalName == Constants.String && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            string item = reader.ReadString();
                            globalItemClasses.Add(item);
                        }

                        if (reader.LocalName == Constants.GlobalItemClasses && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }

                        reader.Read();
                    }
                    while (true);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Importance && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string importanceString = reader.ReadString();

                    if (importanceString != null && importanceString.Length > 0)
                    {
                        importance = EnumConverter.ParseImportance(importanceString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.GlobalImportance && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string importanceString = reader.ReadString();

                    if (importanceString != null && importanceString.Length > 0)
                    {
                        globalImportance = EnumConverter.ParseImportance(importanceString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ItemIds && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // Three id element kinds are accepted and stored together in one list of
                    // ItemId, in the order they appear. Callers must check the runtime type to
                    // tell occurrence and recurring master ids from plain ones. The constructors
                    // receive the reader and consume the element themselves, so the end-tag check
                    // that follows sees wherever they leave it.
                    do
                    {
                        if (reader.IsStartElement() && reader.LocalName == Constants.ItemId && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            ItemId itemId = new ItemId(reader, Constants.ItemId);
                            itemIds.Add(itemId);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Constants.OccurrenceItemId && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            OccurrenceItemId itemId = new OccurrenceItemId(reader);
                            itemIds.Add(itemId);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Constants.RecurringMasterItemId && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            RecurringMasterItemId itemId = new RecurringMasterItemId(reader);
                            itemIds.Add(itemId);
                        }

                        // This is the same stopping rule as the string lists: stop on this list's
                        // own end tag, or when the list is self-closing.
                        if (reader.LocalName == Constants.ItemIds && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }

                        reader.Read();
                    }
                    while (true);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.GlobalItemIds && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    do
                    {
                        if (reader.IsStartElement() && reader.LocalName == Constants.ItemId && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            ItemId itemId = new ItemId(reader, Constants.ItemId);
                            globalItemIds.Add(itemId);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Constants.OccurrenceItemId && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            OccurrenceItemId itemId = new OccurrenceItemId(reader);
                            globalItemIds.Add(itemId);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Constants.RecurringMasterItemId && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            RecurringMasterItemId itemId = new RecurringMasterItemId(reader);
                            globalItemIds.Add(itemId);
                        }

                        if (reader.LocalName == Constants.GlobalItemIds && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }

                        reader.Read();
                    }
                    while (true);
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.LastModifiedTime && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string dateString = reader.ReadString();

                    // The guard leaves LastModifiedTime at DateTime.MinValue when the element is
                    // empty.
                    if (dateString != null && dateString.Length > 0)
                    {
                        lastModifiedTime = Util.ParseDateTime(dateString);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.InstanceKey && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // This keeps the raw text. An empty element gives an empty string, and an
                    // absent element leaves the field null.
                    instanceKey = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.Preview && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    preview = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.NextPredictedAction && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();

                    // NextPredictedAction and GroupingAction share one converter, so both use the
                    // same text-to-enum mapping.
                    if (value != null && value.Length > 0)
                    {
                        nextPredictedAction = EnumUtil.GetPredictedMessageAction(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.GroupingAction && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        groupingAction = EnumUtil.GetPredictedMessageAction(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.IconIndex && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();

                    // An empty value keeps IconIndex.None, the same as when the element is absent.
                    if (value != null && value.Length > 0)
                    {
                        iconIndex = EnumUtil.GetIconIndex(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.GlobaIconIndex && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    string value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        globaIconIndex = EnumUtil.GetIconIndex(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.DraftItemIds && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // Draft ids follow the same three-kind rule as ItemIds. The list stays empty
                    // when the server omits the element.
                    do
                    {
                        if (reader.IsStartElement() && reader.LocalName == Constants.ItemId && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            ItemId itemId = new ItemId(reader, Constants.ItemId);
                            draftItemIds.Add(itemId);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Constants.OccurrenceItemId && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            OccurrenceItemId itemId = new OccurrenceItemId(reader);
                            draftItemIds.Add(itemId);
                        }
                        else if (reader.IsStartElement() && reader.LocalName == Constants.RecurringMasterItemId && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            RecurringMasterItemId itemId = new RecurringMasterItemId(reader);
                            draftItemIds.Add(itemId);
                        }

                        if (reader.LocalName == Constants.DraftItemIds && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }

                        reader.Read();
                    }
                    while (true);
                }
            }
            while (reader.LocalName != Constants.Conversation || reader.NamespaceURI != Constants.TypesNamespace || (reader.NodeType != XmlNodeType.EndElement && reader.IsEmptyElement != true) ? reader.Read() : false);
        }

        /// <summary>
        /// Gets the id of the conversation
        /// </summary>
        public ItemId Id
        {
            get { return id; }
        }

        /// <summary>
        /// Gets the conversation topic
        /// </summary>
        public string Topic
        {
            get { return topic; }
        }

        /// <summary>
        /// Gets the list of recipients. The list contains all recipients that the user
        /// has received conversation messages from. Recipients who haven't read messages in the conversation are not included.
        /// A recipient who has read messages in a conversation are included the UniqueRecipients list only for the time the messages
        /// are read
        /// </summary>
        public IList<string> UniqueRecipients
        {
            get { return uniqueRecipients; }
        }

        /// <summary>
        /// Gets the list of recipients. The list contains all recipients that the user and other members of the team
        /// have received conversation messages from
        /// </summary>
        public IList<string> GlobalUniqueRecipients
        {
            get { return globalUniqueRecipients; }
        }

        /// <summary>
        /// Gets the list of senders of the unread messages in the conversation
        /// </summary>
        public IList<string> UniqueUnreadSenders
        {
            get { return uniqueUnreadSenders; }
        }

        /// <summary>
        /// Gets the list of senders of the unread messages in the conversation from members of the user's team
        /// </summary>
        public IList<string> GlobalUniqueUnreadSenders
        {
            get { return globalUniqueUnreadSenders; }
        }

        /// <summary>
        /// Gets the list of senders of the read and unread messages in the conversation
        /// </summary>
        public IList<string> UniqueSenders
        {
            get { return uniqueSenders; }
        }

        /// <summary>
        /// Gets the list of senders of the read and unread messages in the conversation from members of the user's team
        /// </summary>
        public IList<string> GlobalUniqueSenders
        {
            get { return globalUniqueSenders; }
        }

        /// <summary>
        /// Gets the time stamp for when the last message in the conversation was received by the user
        /// </summary>
        public DateTime LastDeliveryTime
        {
            get { return lastDeliveryTime; }
        }

        /// <summary>
        /// Gets the time stamp for when the message in the conversation was last received 
        /// by the user or by any members of the user's team
        /// </summary>
        public DateTime GlobalLastDeliveryTime
        {
            get { return globalLastDeliveryTime; }
        }

        /// <summary>
        /// Gets the list of categories composed of colors for all conversation messages delivered to the user
        /// </summary>
        public IList<string> Categories
        {
            get { return categories; }
        }

        /// <summary>
        /// Gets the list of categories composed of colors 
        /// for all conversation messages delivered to the user or the user's team
        /// </summary>
        public IList<string> GlobalCategories
        {
            get { return globalCategories; }
        }

        /// <summary>
        /// Gets a value indicating whether one or more conversation messages delivered to the user are flagged
        /// </summary>
        public FlagStatus FlagStatus
        {
            get { return flagStatus; }
        }

        /// <summary>
        /// Gets a value indicating whether one or more conversation messages delivered to the user 
        /// or any members of the user's team are flagged
        /// </summary>
        public FlagStatus GlobalFlagStatus
        {
            get { return globalFlagStatus; }
        }

        /// <summary>
        /// Gets a value indicating whether one or more messages delivered to the user that are part of a conversation have attachments
        /// </summary>
        public bool HasAttachments
        {
            get { return hasAttachments; }
        }

        /// <summary>
        /// Gets a value indicating whether one or more messages delivered to the user 
        /// or any members of the user's team that are part of a conversation have attachments
        /// </summary>
        public bool GlobalHasAttachments
        {
            get { return globalHasAttachments; }
        }

        /// <summary>
        /// Gets the number of messages delivered to the user that are part of a conversation
        /// </summary>
        public int MessageCount
        {
            get { return messageCount; }
        }

        /// <summary>
        /// Gets the number of messages delivered to the user or any members of the user's team that are part of a conversation
        /// </summary>
        public int GlobalMessageCount
        {
            get { return globalMessageCount; }
        }

        /// <summary>
        /// Gets the number of unread messages delivered to the user that are part of a conversation
        /// </summary>
        public int UnreadCount
        {
            get { return unreadCount; }
        }

        /// <summary>
        /// Gets the number of unread messages delivered to the user or any members of the user's team that are part of a conversation
        /// </summary>
        public int GlobalUnreadCount
        {
            get { return globalUnreadCount; }
        }

        /// <summary>
        /// Gets the size in bytes for the mailbox of the user represented in the returned conversation search criteria
        /// </summary>
        public int Size
        {
            get { return size; }
        }

        /// <summary>
        /// Gets the size in bytes for the mailboxes of the user or any members of the user's team represented
        /// in the returned conversation search criteria
        /// </summary>
        public int GlobalSize
        {
            get { return globalSize; }
        }

        /// <summary>
        /// Gets the list of item classes for all messages in the conversation
        /// </summary>
        public IList<string> ItemClasses
        {
            get { return itemClasses; }
        }

        /// <summary>
        /// Gets the list of item classes for all messages in the conversation from members of the user's team
        /// </summary>
        public IList<string> GlobalItemClasses
        {
            get { return globalItemClasses; }
        }

        /// <summary>
        /// Gets the importance of conversation messages delivered to the user
        /// </summary>
        public Importance Importance
        {
            get { return importance; }
        }

        /// <summary>
        /// Gets the importance of conversation messages delivered to the user and any members of the user's team
        /// </summary>
        public Importance GlobalImportance
        {
            get { return globalImportance; }
        }

        /// <summary>
        /// Gets the list of ids for all messages in the conversation that are delivered to the user
        /// </summary>
        public IList<ItemId> ItemIds
        {
            get { return itemIds; }
        }

        /// <summary>
        /// Gets the list of ids for all messages in the conversation that are delivered to the user or a member of the user's team
        /// </summary>
        public IList<ItemId> GlobalItemIds
        {
            get { return globalItemIds; }
        }

        /// <summary>
        /// Gets the time stamp of when the conversation was last modified
        /// </summary>
        public DateTime LastModifiedTime
        {
            get { return lastModifiedTime; }
        }

        /// <summary>
        /// Gets a unique identifier for a conversation item
        /// that represents a specific version of the conversation item and its content
        /// </summary>
        public string InstanceKey
        {
            get { return instanceKey; }
        }

        /// <summary>
        /// Gets the preview for the message
        /// </summary>
        public string Preview
        {
            get { return preview; }
        }

        /// <summary>
        /// Gets the predicted next action
        /// </summary>
        public PredictedMessageAction NextPredictedAction
        {
            get { return nextPredictedAction; }
        }

        /// <summary>
        /// Gets the grouping action
        /// </summary>
        public PredictedMessageAction GroupingAction
        {
            get { return groupingAction; }
        }

        /// <summary>
        /// Gets the index in the list of icons. It indicates the icon that should be used to visually identify the conversation
        /// </summary>
        public IconIndex IconIndex
        {
            get { return iconIndex; }
        }

        /// <summary>
        /// Gets the global index in the list of icons. It indicates the icon that should be used to visually identify 
        /// the conversation for the user and any members of the user's team
        /// </summary>
        public IconIndex GlobaIconIndex
        {
            get { return globaIconIndex; }
        }

        /// <summary>
        /// Gets the list of message identifiers for each message in the conversation that is either a draft
        /// or unsent message in the Sent Items or Outbox folder. If no message match, this element isn't returned
        /// </summary>
        public IList<ItemId> DraftItemIds
        {
            get { return draftItemIds; }
        }
    }
}
