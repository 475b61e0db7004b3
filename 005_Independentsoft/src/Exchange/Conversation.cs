/*
 * Parses one conversation element from a forward-only XmlTextReader into an object whose values
 * are then exposed through get-only properties. The internal constructor hands the reader to Load.
 * Load walks node by node, matches child elements by local name and the services types namespace,
 * and stores their text, attributes or nested ids in the private fields. Most values come in
 * pairs: one is read from a plain element and one from its Global-prefixed counterpart, and each
 * is kept in its own field. Values the document leaves out keep the defaults set where the fields
 * are declared, so callers must read those defaults as "not supplied".
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// No property has a setter. Apart from changes made through the list references the properties
    /// return, the state is whatever Load filled in, or the declared defaults for an object built
    /// with the public constructor.
    /// </summary>
    public class Conversation
    {
        /// <summary>
        /// Set only from a ConversationId element's attributes; it stays null when that element is
        /// absent.
        /// </summary>
        private ItemId id;
        private string topic;
        /// <summary>
        /// Each list starts empty and Load only appends to it. An absent element leaves the list
        /// empty rather than null, and a repeated list element adds to the entries already read.
        /// </summary>
        private IList<string> uniqueRecipients = new List<string>();
        private IList<string> globalUniqueRecipients = new List<string>();
        private IList<string> uniqueUnreadSenders = new List<string>();
        private IList<string> globalUniqueUnreadSenders = new List<string>();
        private IList<string> uniqueSenders = new List<string>();
        private IList<string> globalUniqueSenders = new List<string>();
        /// <summary>
        /// DateTime fields start at DateTime.MinValue, the struct default, and keep it when their
        /// element is missing.
        /// </summary>
        private DateTime lastDeliveryTime;
        private DateTime globalLastDeliveryTime;
        /// <summary>
        /// These enum fields have no initializer, so they start at the enum's zero value until a
        /// non-empty element replaces it.
        /// </summary>
        private FlagStatus flagStatus;
        private FlagStatus globalFlagStatus;
        /// <summary>
        /// Both flags stay false unless an element with non-empty text parses to true.
        /// </summary>
        private bool hasAttachments;
        private bool globalHasAttachments;
        /// <summary>
        /// Counts and sizes start at -1, and Load replaces that only when the matching element has
        /// non-empty text. So -1 means the element was absent or empty, while 0 means the document
        /// said zero.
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
        /// Both importance fields start at None and are overwritten only when the matching element
        /// has non-empty text.
        /// </summary>
        private Importance importance = Importance.None;
        private Importance globalImportance = Importance.None;
        /// <summary>
        /// Each id list can hold ItemId, OccurrenceItemId and RecurringMasterItemId objects side by
        /// side, because Load adds the latter two through this ItemId-typed list.
        /// </summary>
        private IList<ItemId> itemIds = new List<ItemId>();
        private IList<ItemId> globalItemIds = new List<ItemId>();
        private DateTime lastModifiedTime;
        /// <summary>
        /// Stored as raw element text with no conversion: null when the element is absent, empty
        /// when it is present with no text.
        /// </summary>
        private string instanceKey;
        private IList<string> categories = new List<string>();
        private IList<string> globalCategories = new List<string>();
        private string preview;
        private PredictedMessageAction nextPredictedAction;
        private PredictedMessageAction groupingAction;
        /// <summary>
        /// Both icon index fields start at None; the draft id list below is filled the same way as
        /// itemIds.
        /// </summary>
        private IconIndex iconIndex = IconIndex.None;
        private IconIndex globalIconIndex = IconIndex.None;
        private IList<ItemId> draftItemIds = new List<ItemId>();


        /// <summary>
        /// Builds an empty conversation: null id and strings, empty lists, -1 counts and sizes,
        /// None importance and icon index.
        /// </summary>
        public Conversation()
        {
        }

        /// <summary>
        /// The reader is expected at the Conversation start element. On return it sits on that
        /// element's closing tag, or on the element itself if it was self-closing, and advancing
        /// past it is left to the caller.
        /// </summary>
        internal Conversation(XmlTextReader reader)
        {
            Load(reader);
        }

        /// <summary>
        /// Each pass inspects the current node. If it is a recognised start element, its branch
        /// consumes it; the pass then checks for the end of Conversation and otherwise advances one
        /// node. IsStartElement calls MoveToContent, so whitespace and comments are skipped before
        /// the name tests run. Unrecognised elements fall through every branch and are stepped over
        /// one node at a time. A known element nested inside an unknown one is therefore still
        /// picked up. Element order does not matter, and a repeated scalar element overwrites the
        /// earlier value.
        /// </summary>
        private void Load(XmlTextReader reader)
		{
			// The only way out is the Conversation end test at the bottom of the loop body.
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "ConversationId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Fills the ItemId's fields directly from the ChangeKey and Id attributes.
					// GetAttribute returns null for a missing attribute and does not move the
					// reader, so any content inside ConversationId is stepped over by later
					// passes.
					id = new ItemId();
					id.changeKey = reader.GetAttribute("ChangeKey");
					id.id = reader.GetAttribute("Id");
				}
				else if (reader.IsStartElement() && reader.LocalName == "ConversationTopic" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// ReadString returns the element's text and leaves the reader on its closing
					// tag. The Conversation end test below therefore sees ConversationTopic, and
					// the loop advances normally.
					topic = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "UniqueRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Starts on the list's own start element and reads forward to that list's
					// closing tag, collecting the text of every String child. A list with String
					// children A and B yields two entries, A then B, in document order.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							// A self-closing or empty String element yields an empty string, which
							// is still added.
							string uniqueRecipient = reader.ReadString();

							uniqueRecipients.Add(uniqueRecipient);
						}

						// This test does not require a start element, so it matches the list's
						// closing tag. IsEmptyElement covers a self-closing list element, which
						// ends the loop on the first pass without a Read; the outer loop then
						// advances.
						if (reader.LocalName == "UniqueRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						// Steps past the String closing tag and any whitespace between entries.
						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "GlobalUniqueRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Same pattern as UniqueRecipients, but for the global list. The end test
					// names this element, so the loop stops only at its own closing tag and not at
					// a neighbouring list's.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							string globalUniqueRecipient = reader.ReadString();

							globalUniqueRecipients.Add(globalUniqueRecipient);
						}

						if (reader.LocalName == "GlobalUniqueRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "UniqueUnreadSenders" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Same collection loop, into uniqueUnreadSenders.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							string uniqueUnreadSender = reader.ReadString();

							uniqueUnreadSenders.Add(uniqueUnreadSender);
						}

						if (reader.LocalName == "UniqueUnreadSenders" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "GlobalUniqueUnreadSenders" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Same collection loop, into globalUniqueUnreadSenders.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							string globalUniqueUnreadSender = reader.ReadString();

							globalUniqueUnreadSenders.Add(globalUniqueUnreadSender);
						}

						if (reader.LocalName == "GlobalUniqueUnreadSenders" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "UniqueSenders" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Same collection loop, into uniqueSenders.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							string uniqueSender = reader.ReadString();

							uniqueSenders.Add(uniqueSender);
						}

						if (reader.LocalName == "UniqueSenders" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "GlobalUniqueSenders" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Same collection loop, into globalUniqueSenders.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							string globalUniqueSender = reader.ReadString();

							globalUniqueSenders.Add(globalUniqueSender);
						}

						if (reader.LocalName == "GlobalUniqueSenders" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "LastDeliveryTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string lastDeliveryTimeStr = reader.ReadString();
					// Text is passed to DateTimeConverter as read; the reader is left on the
					// LastDeliveryTime closing tag.
					lastDeliveryTime = DateTimeConverter.ToDateTime(lastDeliveryTimeStr);
				}
				else if (reader.IsStartElement() && reader.LocalName == "GlobalLastDeliveryTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string globalLastDeliveryTimeStr = reader.ReadString();
					// Same conversion for the global delivery time, stored separately from
					// lastDeliveryTime.
					globalLastDeliveryTime = DateTimeConverter.ToDateTime(globalLastDeliveryTimeStr);
				}
				else if (reader.IsStartElement() && reader.LocalName == "Categories" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Categories are collected like the other string lists, one entry per String
					// child in document order.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							string category = reader.ReadString();

							categories.Add(category);
						}

						if (reader.LocalName == "Categories" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "GlobalCategories" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Global categories go to their own list; the end test stops only at
					// GlobalCategories.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							string globalCategory = reader.ReadString();

							globalCategories.Add(globalCategory);
						}

						if (reader.LocalName == "GlobalCategories" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "FlagStatus" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string flagStatusStr = reader.ReadString();

					// An empty element leaves flagStatus at its default instead of calling the
					// converter. The same non-empty guard protects every enum, bool and int value
					// below.
					if (flagStatusStr != null && flagStatusStr.Length > 0)
					{
						this.flagStatus = FlagStatusConverter.ToFlagStatus(flagStatusStr);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "GlobalFlagStatus" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string globalFlagStatusStr = reader.ReadString();

					if (globalFlagStatusStr != null && globalFlagStatusStr.Length > 0)
					{
						this.globalFlagStatus = FlagStatusConverter.ToFlagStatus(globalFlagStatusStr);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "HasAttachments" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string hasAttachmentsStr = reader.ReadString();

					if (hasAttachmentsStr != null && hasAttachmentsStr.Length > 0)
					{
						// bool.Parse accepts "true" or "false" in any letter case with surrounding
						// white space. Other text throws FormatException, which propagates out of
						// Load and the constructor.
						this.hasAttachments = bool.Parse(hasAttachmentsStr);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "GlobalHasAttachments" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string globalHasAttachmentsStr = reader.ReadString();

					if (globalHasAttachmentsStr != null && globalHasAttachmentsStr.Length > 0)
					{
						// Same parse for the global flag, kept independent of hasAttachments.
						this.globalHasAttachments = bool.Parse(globalHasAttachmentsStr);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "MessageCount" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string messageCountStr = reader.ReadString();

					if (messageCountStr != null && messageCountStr.Length > 0)
					{
						// int.Parse turns "12" into 12, replacing the -1 default. Non-numeric text
						// throws FormatException, and values outside the Int32 range throw
						// OverflowException.
						this.messageCount = int.Parse(messageCountStr);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "GlobalMessageCount" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string globalMessageCountStr = reader.ReadString();

					if (globalMessageCountStr != null && globalMessageCountStr.Length > 0)
					{
						this.globalMessageCount = int.Parse(globalMessageCountStr);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "UnreadCount" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string unreadCountStr = reader.ReadString();

					if (unreadCountStr != null && unreadCountStr.Length > 0)
					{
						this.unreadCount = int.Parse(unreadCountStr);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "GlobalUnreadCount" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string globalUnreadCountStr = reader.ReadString();

					if (globalUnreadCountStr != null && globalUnreadCountStr.Length > 0)
					{
						// Parsed the same way; -1 remains if GlobalUnreadCount is absent or empty.
						this.globalUnreadCount = int.Parse(globalUnreadCountStr);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Size" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string sizeStr = reader.ReadString();

					if (sizeStr != null && sizeStr.Length > 0)
					{
						// Size is parsed as Int32, so text above int.MaxValue throws
						// OverflowException rather than being stored.
						this.size = int.Parse(sizeStr);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "GlobalSize" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string globalSizeStr = reader.ReadString();

					if (globalSizeStr != null && globalSizeStr.Length > 0)
					{
						this.globalSize = int.Parse(globalSizeStr);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ItemClasses" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Item classes are collected like the other string lists.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							string itemClass = reader.ReadString();

							itemClasses.Add(itemClass);
						}

						if (reader.LocalName == "ItemClasses" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "GlobalItemClasses" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							string globalItemClass = reader.ReadString();

							globalItemClasses.Add(globalItemClass);
						}

						if (reader.LocalName == "GlobalItemClasses" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "Importance" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string importanceRead = reader.ReadString();

					if (importanceRead != null && importanceRead.Length > 0)
					{
						this.importance = ImportanceConverter.ToImportance(importanceRead);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "GlobalImportance" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string globalImportanceRead = reader.ReadString();

					if (globalImportanceRead != null && globalImportanceRead.Length > 0)
					{
						this.globalImportance = ImportanceConverter.ToImportance(globalImportanceRead);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ItemIds" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Unlike the string lists, children are matched under three element names, and
					// each kind is built by its own constructor from the reader. After each child,
					// the end test still needs the ItemIds closing tag, or a self-closing ItemIds,
					// to stop the loop.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "ItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							ItemId itemId = new ItemId(reader, "ItemId");
							itemIds.Add(itemId);
						}
						else if (reader.IsStartElement() && reader.LocalName == "OccurrenceItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							OccurrenceItemId occurrenceItemId = new OccurrenceItemId(reader);
							// Stored as ItemId, so callers need a type test to tell occurrence ids
							// from plain ones.
							itemIds.Add(occurrenceItemId);
						}
						else if (reader.IsStartElement() && reader.LocalName == "RecurringMasterItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							RecurringMasterItemId recurringMasterItemId = new RecurringMasterItemId(reader);
							itemIds.Add(recurringMasterItemId);
						}

						if (reader.LocalName == "ItemIds" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "GlobalItemIds" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Same three-kind matching, filling globalItemIds.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "ItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							ItemId globalItemId = new ItemId(reader, "ItemId");
							globalItemIds.Add(globalItemId);
						}
						else if (reader.IsStartElement() && reader.LocalName == "OccurrenceItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							OccurrenceItemId occurrenceItemId = new OccurrenceItemId(reader);
							globalItemIds.Add(occurrenceItemId);
						}
						else if (reader.IsStartElement() && reader.LocalName == "RecurringMasterItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							RecurringMasterItemId recurringMasterItemId = new RecurringMasterItemId(reader);
							globalItemIds.Add(recurringMasterItemId);
						}

						if (reader.LocalName == "GlobalItemIds" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "LastModifiedTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string lastModifiedTimeStr = reader.ReadString();

					// An empty LastModifiedTime element is skipped, and the field keeps
					// DateTime.MinValue.
					if (lastModifiedTimeStr != null && lastModifiedTimeStr.Length > 0)
					{
						lastModifiedTime = DateTimeConverter.ToDateTime(lastModifiedTimeStr);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "InstanceKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Kept as raw text; no parsing or validation.
					instanceKey = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "Preview" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Preview text is stored as read.
					preview = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "NextPredictedAction" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string nextPredictedActionStr = reader.ReadString();

					if (nextPredictedActionStr != null && nextPredictedActionStr.Length > 0)
					{
						// nextPredictedAction and groupingAction below both go through
						// PredictedMessageActionConverter, each only when its text is non-empty.
						nextPredictedAction = PredictedMessageActionConverter.ToPredictedMessageAction(nextPredictedActionStr);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "GroupingAction" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string groupingActionStr = reader.ReadString();

					if (groupingActionStr != null && groupingActionStr.Length > 0)
					{
						groupingAction = PredictedMessageActionConverter.ToPredictedMessageAction(groupingActionStr);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "IconIndex" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string iconIndexStr = reader.ReadString();

					if (iconIndexStr != null && iconIndexStr.Length > 0)
					{
						// Empty text leaves iconIndex at None.
						iconIndex = IconIndexConverter.ToIconIndex(iconIndexStr);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "GlobalIconIndex" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string globalIconIndexStr = reader.ReadString();

					if (globalIconIndexStr != null && globalIconIndexStr.Length > 0)
					{
						// The global value goes to globalIconIndex, which the GlobaIconIndex
						// property returns.
						globalIconIndex = IconIndexConverter.ToIconIndex(globalIconIndexStr);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "DraftItemIds" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// Same three-kind matching as ItemIds, filling draftItemIds, and stopping only
					// at the DraftItemIds closing tag or a self-closing DraftItemIds.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == "ItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							ItemId itemId = new ItemId(reader, "ItemId");
							draftItemIds.Add(itemId);
						}
						else if (reader.IsStartElement() && reader.LocalName == "OccurrenceItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							OccurrenceItemId occurrenceItemId = new OccurrenceItemId(reader);
							draftItemIds.Add(occurrenceItemId);
						}
						else if (reader.IsStartElement() && reader.LocalName == "RecurringMasterItemId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							RecurringMasterItemId recurringMasterItemId = new RecurringMasterItemId(reader);
							draftItemIds.Add(recurringMasterItemId);
						}

						if (reader.LocalName == "DraftItemIds" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}

				// Runs after every pass, including passes where no branch matched. A self-closing
				// Conversation element stops the loop at once with every field at its default. A
				// non-empty one stops on its closing tag, which Load leaves unconsumed.
				if (reader.LocalName == "Conversation" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				// The branches above leave the reader on the closing tag of whatever they
				// consumed, so this Read moves past it to the next node.
				reader.Read();
			}
		}

        /// <summary>
        /// Null unless a ConversationId element was read.
        /// </summary>
        public ItemId Id
        {
            get
            {
                return id;
            }
        }

        public string Topic
        {
            get
            {
                return topic;
            }
        }

        /// <summary>
        /// Returns the live list, not a copy, so adding to or clearing it changes this object's
        /// state for every holder of the reference.
        /// </summary>
        public IList<string> UniqueRecipients
        {
            get
            {
                return uniqueRecipients;
            }
        }

        public IList<string> GlobalUniqueRecipients
        {
            get
            {
                return globalUniqueRecipients;
            }
        }

        public IList<string> UniqueUnreadSenders
        {
            get
            {
                return uniqueUnreadSenders;
            }
        }

        public IList<string> GlobalUniqueUnreadSenders
        {
            get
            {
                return globalUniqueUnreadSenders;
            }
        }

        public IList<string> UniqueSenders
        {
            get
            {
                return uniqueSenders;
            }
        }

        public IList<string> GlobalUniqueSenders
        {
            get
            {
                return globalUniqueSenders;
            }
        }

        /// <summary>
        /// DateTime.MinValue when no LastDeliveryTime element was read.
        /// </summary>
        public DateTime LastDeliveryTime
        {
            get
            {
                return lastDeliveryTime;
            }
        }

        public DateTime GlobalLastDeliveryTime
        {
            get
            {
                return globalLastDeliveryTime;
            }
        }

        public IList<string> Categories
        {
            get
            {
                return categories;
            }
        }

        public IList<string> GlobalCategories
        {
            get
            {
                return globalCategories;
            }
        }

        /// <summary>
        /// Holds the enum's zero value unless a non-empty FlagStatus element was read.
        /// </summary>
        public FlagStatus FlagStatus
        {
            get
            {
                return flagStatus;
            }
        }

        public FlagStatus GlobalFlagStatus
        {
            get
            {
                return globalFlagStatus;
            }
        }

        public bool HasAttachments
        {
            get
            {
                return hasAttachments;
            }
        }

        public bool GlobalHasAttachments
        {
            get
            {
                return globalHasAttachments;
            }
        }

        /// <summary>
        /// -1 when MessageCount was absent or empty.
        /// </summary>
        public int MessageCount
        {
            get
            {
                return messageCount;
            }
        }

        public int GlobalMessageCount
        {
            get
            {
                return globalMessageCount;
            }
        }

        public int UnreadCount
        {
            get
            {
                return unreadCount;
            }
        }

        public int GlobalUnreadCount
        {
            get
            {
                return globalUnreadCount;
            }
        }

        /// <summary>
        /// -1 when Size was absent or empty.
        /// </summary>
        public int Size
        {
            get
            {
                return size;
            }
        }

        public int GlobalSize
        {
            get
            {
                return globalSize;
            }
        }

        public IList<string> ItemClasses
        {
            get
            {
                return itemClasses;
            }
        }

        public IList<string> GlobalItemClasses
        {
            get
            {
                return globalItemClasses;
            }
        }

        public Importance Importance
        {
            get
            {
                return importance;
            }
        }

        public Importance GlobalImportance
        {
            get
            {
                return globalImportance;
            }
        }

        /// <summary>
        /// Live list that may mix ItemId, OccurrenceItemId and RecurringMasterItemId objects.
        /// </summary>
        public IList<ItemId> ItemIds
        {
            get
            {
                return itemIds;
            }
        }

        public IList<ItemId> GlobalItemIds
        {
            get
            {
                return globalItemIds;
            }
        }

        /// <summary>
        /// DateTime.MinValue when the element was absent or empty.
        /// </summary>
        public DateTime LastModifiedTime
        {
            get
            {
                return lastModifiedTime;
            }
        }

        public string InstanceKey
        {
            get
            {
                return instanceKey;
            }
        }

        public string Preview
        {
            get
            {
                return preview;
            }
        }

        public PredictedMessageAction NextPredictedAction
        {
            get
            {
                return nextPredictedAction;
            }
        }

        public PredictedMessageAction GroupingAction
        {
            get
            {
                return groupingAction;
            }
        }

        public IconIndex IconIndex
        {
            get
            {
                return iconIndex;
            }
        }

        /// <summary>
        /// Returns the value read from GlobalIconIndex, or None if it was absent or empty.
        /// </summary>
        public IconIndex GlobaIconIndex
        {
            get
            {
                return globalIconIndex;
            }
        }

        /// <summary>
        /// Live list; like ItemIds, it can mix the three id kinds.
        /// </summary>
        public IList<ItemId> DraftItemIds
        {
            get
            {
                return draftItemIds;
            }
        }
    }
}
