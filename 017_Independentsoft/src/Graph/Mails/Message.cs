using System;
using System.Collections.Generic;
using System.Linq;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Mails
{
    /// <summary>
    /// Represents an email message.
    /// </summary>
    public class Message : ICreatable, IUpdatable
    {
        /// <summary>
        /// The unique identifier.
        /// </summary>
        public string Id;
        /// <summary>
        /// Version number of the message.
        /// </summary>
        private string changeKey;
        /// <summary>
        /// The body of the message.
        /// </summary>
        public ItemBody Body;
        /// <summary>
        /// The BCC recipients for the message.
        /// </summary>
        private readonly IList<EmailAddress> bccRecipients = new List<EmailAddress>();
        /// <summary>
        /// The first part of the body of the message.
        /// </summary>
        private string bodyPreview;
        /// <summary>
        /// The categories associated with the message.
        /// </summary>
        private readonly IList<string> categories = new List<string>();
        /// <summary>
        /// The CC recipients for the message.
        /// </summary>
        private readonly IList<EmailAddress> ccRecipients = new List<EmailAddress>();
        /// <summary>
        /// The follow-up flag of the message.
        /// </summary>
        public FollowupFlag Flag;
        /// <summary>
        /// The mailbox owner and sender of the message.
        /// </summary>
        public EmailAddress From;
        /// <summary>
        /// Indicates whether the message has attachments.
        /// </summary>
        public bool HasAttachments;
        /// <summary>
        /// The importance of the message.
        /// </summary>
        public Importance Importance = Graph.Importance.None;
        /// <summary>
        /// The classification of the message based on inferred relevance.
        /// </summary>
        public InferenceClassification InferenceClassification = Graph.Mails.InferenceClassification.None;
        /// <summary>
        /// ID of the conversation the email belongs to.
        /// </summary>
        private string conversationId;
        /// <summary>
        /// Indicates the position of the message within the conversation.
        /// </summary>
        private string conversationIndex;
        /// <summary>
        /// The date and time the message was created.
        /// </summary>
        private DateTime createdTime;
        /// <summary>
        /// The message headers.
        /// </summary>
        private readonly IList<InternetMessageHeader> internetMessageHeaders = new List<InternetMessageHeader>();
        /// <summary>
        /// The message ID.
        /// </summary>
        public string InternetMessageId;
        /// <summary>
        /// Indicates whether a delivery receipt is requested.
        /// </summary>
        public bool IsDeliveryReceiptRequested;
        /// <summary>
        /// Indicates whether the message is a draft.
        /// </summary>
        public bool IsDraft;
        /// <summary>
        /// Indicates whether the message has been read.
        /// </summary>
        public bool IsRead;
        /// <summary>
        /// Indicates whether a read receipt is requested.
        /// </summary>
        public bool IsReadReceiptRequested;
        /// <summary>
        /// The date and time the message was last changed.
        /// </summary>
        private DateTime lastModifiedTime;
        /// <summary>
        /// Indicate whether the current user is among the to or cc recipients of the message.
        /// </summary>
        private bool mentionsPreview;
        /// <summary>
        /// The ID of the folder that contains the message.
        /// </summary>
        private string parentFolderId;
        /// <summary>
        /// The date and time the message was received.
        /// </summary>
        private DateTime receivedTime;
        /// <summary>
        /// The email addresses to use when replying.
        /// </summary>
        private readonly IList<EmailAddress> replyTo = new List<EmailAddress>();
        /// <summary>
        /// The account that is actually used to generate the message.
        /// </summary>
        public EmailAddress Sender;
        /// <summary>
        /// The date and time the message was sent.
        /// </summary>
        private DateTime sentTime;
        /// <summary>
        /// The subject of the message.
        /// </summary>
        public string Subject;
        /// <summary>
        /// The email addresses of the recipients.
        /// </summary>
        private readonly IList<EmailAddress> toRecipients = new List<EmailAddress>();
        /// <summary>
        /// The unique body in a response of a conversation message.
        /// </summary>
        private ItemBody uniqueBody;
        /// <summary>
        /// The URI to access the message.
        /// </summary>
        private string webLink;
        /// <summary>
        /// The URL to unsubscribe from the message sender.
        /// </summary>
        public string UnsubscribeData;
        /// <summary>
        /// Indicates whether the message can be unsubscribed.
        /// </summary>
        public bool UnsubscribeEnabled;
        /// <summary>
        /// The list of open extensions defined for the Outlook message.
        /// </summary>
        private readonly IList<ExtendedProperty> extendedProperties = new List<ExtendedProperty>();
        /// <summary>
        /// The list of file and item attachments for the message. 
        /// </summary>
        private readonly IList<Attachment> attachments = new List<Attachment>();

        /// <summary>
        /// Version number of the message.
        /// </summary>
        public string ChangeKey
        {
            get { return changeKey; }
            protected set { changeKey = value; }
        }

        /// <summary>
        /// The BCC recipients for the message.
        /// </summary>
        public IList<EmailAddress> BccRecipients
        {
            get { return bccRecipients; }
        }

        /// <summary>
        /// The first part of the body of the message.
        /// </summary>
        public string BodyPreview
        {
            get { return bodyPreview; }
            protected set { bodyPreview = value; }
        }

        /// <summary>
        /// The categories associated with the message.
        /// </summary>
        public IList<string> Categories
        {
            get { return categories; }
        }

        /// <summary>
        /// The CC recipients for the message.
        /// </summary>
        public IList<EmailAddress> CcRecipients
        {
            get { return ccRecipients; }
        }

        /// <summary>
        /// ID of the conversation the email belongs to.
        /// </summary>
        public string ConversationId
        {
            get { return conversationId; }
            protected set { conversationId = value; }
        }

        /// <summary>
        /// Indicates the position of the message within the conversation.
        /// </summary>
        public string ConversationIndex
        {
            get { return conversationIndex; }
            protected set { conversationIndex = value; }
        }

        /// <summary>
        /// The date and time the message was created.
        /// </summary>
        public DateTime CreatedTime
        {
            get { return createdTime; }
            protected set { createdTime = value; }
        }

        /// <summary>
        /// The message headers.
        /// </summary>
        public IList<InternetMessageHeader> InternetMessageHeaders
        {
            get { return internetMessageHeaders; }            
        }

        /// <summary>
        /// The date and time the message was last changed.
        /// </summary>
        public DateTime LastModifiedTime
        {
            get { return lastModifiedTime; }
            protected set { lastModifiedTime = value; }
        }

        /// <summary>
        /// Indicate whether the current user is among the to or cc recipients of the message.
        /// </summary>
        public bool MentionsPreview
        {
            get { return mentionsPreview; }
            protected set { mentionsPreview = value; }
        }

        /// <summary>
        /// The ID of the folder that contains the message.
        /// </summary>
        public string ParentFolderId
        {
            get { return parentFolderId; }
            protected set { parentFolderId = value; }
        }

        /// <summary>
        /// The date and time the message was received.
        /// </summary>
        public DateTime ReceivedTime
        {
            get { return receivedTime; }
            protected set { receivedTime = value; }
        }

        /// <summary>
        /// The email addresses to use when replying.
        /// </summary>
        public IList<EmailAddress> ReplyTo
        {
            get { return replyTo; }
        }

        /// <summary>
        /// The date and time the message was sent.
        /// </summary>
        public DateTime SentTime
        {
            get { return sentTime; }
            protected set { sentTime = value; }
        }

        /// <summary>
        /// The email addresses of the recipients.
        /// </summary>
        public IList<EmailAddress> ToRecipients
        {
            get { return toRecipients; }
        }

        /// <summary>
        /// The unique body in a response of a conversation message.
        /// </summary>
        public ItemBody UniqueBody
        {
            get { return uniqueBody; }
            protected set { uniqueBody = value; }
        }

        /// <summary>
        /// The URI to access the message.
        /// </summary>
        public string WebLink
        {
            get { return webLink; }
            protected set { webLink = value; }
        }

        /// <summary>
        /// The list of open extensions defined for the Outlook message.
        /// </summary>
        public IList<ExtendedProperty> ExtendedProperties
        {
            get { return extendedProperties; }
        }

        /// <summary>
        /// The list of file and item attachments for the message. 
        /// </summary>
        public IList<Attachment> Attachments
        {
            get { return attachments; }
        }

        /// <summary>
        /// A new instance of the Message class is created.
        /// </summary>
        public Message()
        {
            // Importance is already None from its field initializer, so this assignment does not
            // change the starting state.
            Importance = Graph.Importance.None;
        }

        /// <summary>
        /// Reads a message from the service's JSON. Missing keys leave fields at their defaults.
        /// Each array element is cast straight to JsonObject, so a non-object element throws
        /// InvalidCastException. Recipients without an "emailAddress" object are skipped.
        /// </summary>
        internal Message(JsonObject e)
        {
            Id = e.GetStringValue("id");
            ChangeKey = e.GetStringValue("changeKey");

            // Each recipient element wraps its address in an "emailAddress" object. Only that
            // inner object is kept.
            foreach (JsonValue element in e.GetArrayValues("bccRecipients"))
            {
                JsonObject emailAddressValue = ((JsonObject)element).GetObjectValue("emailAddress");

                if (emailAddressValue != null)
                {
                    EmailAddress emailAddress = new EmailAddress(emailAddressValue);
                    BccRecipients.Add(emailAddress);
                }
            }

            JsonObject bodyValue = e.GetObjectValue("body");

            if (bodyValue != null)
            {
                Body = new ItemBody(bodyValue);
            }

            BodyPreview = e.GetStringValue("bodyPreview");

            foreach (string element in e.GetStringArrayValues("categories"))
            {
                Categories.Add(element);
            }

            foreach (JsonValue element in e.GetArrayValues("ccRecipients"))
            {
                JsonObject emailAddressValue = ((JsonObject)element).GetObjectValue("emailAddress");

                if (emailAddressValue != null)
                {
                    EmailAddress emailAddress = new EmailAddress(emailAddressValue);
                    CcRecipients.Add(emailAddress);
                }
            }

            ConversationId = e.GetStringValue("conversationId");
            ConversationIndex = e.GetStringValue("conversationIndex");
            CreatedTime = e.GetDateTimeValue("createdDateTime");

            JsonObject flagValue = e.GetObjectValue("flag");

            if (flagValue != null)
            {
                Flag = new FollowupFlag(flagValue);
            }

            JsonObject fromValue = e.GetObjectValue("from");

            if (fromValue != null)
            {
                JsonObject emailAddressValue = fromValue.GetObjectValue("emailAddress");

                if (emailAddressValue != null)
                {
                    From = new EmailAddress(emailAddressValue);
                }
            }

            HasAttachments = e.GetBooleanValue("hasAttachments");

            string importanceString = e.GetStringValue("importance");

            // An absent or empty value keeps the default Importance.None rather than being parsed.
            if (!string.IsNullOrEmpty(importanceString))
            {
                Importance = importanceString.ToImportance();
            }

            string inferenceClassificationString = e.GetStringValue("inferenceClassification");

            // An absent or empty value keeps the default None rather than being parsed.
            if (!string.IsNullOrEmpty(inferenceClassificationString))
            {
                InferenceClassification = inferenceClassificationString.ToInferenceClassification();
            }

            // Header elements are not checked for null, unlike recipient elements.
            foreach (JsonValue element in e.GetArrayValues("internetMessageHeaders"))
            {
                InternetMessageHeader header = new InternetMessageHeader((JsonObject)element);
                InternetMessageHeaders.Add(header);
            }

            InternetMessageId = e.GetStringValue("internetMessageId");
            IsDeliveryReceiptRequested = e.GetBooleanValue("isDeliveryReceiptRequested");
            IsDraft = e.GetBooleanValue("isDraft");
            IsRead = e.GetBooleanValue("isRead");
            IsReadReceiptRequested = e.GetBooleanValue("isReadReceiptRequested");
            LastModifiedTime = e.GetDateTimeValue("lastModifiedDateTime");

            // Only the mentionsPreview flag is read from the "mentions" object. When that object
            // is absent the flag stays false.
            JsonObject mentionsValue = e.GetObjectValue("mentions");

            if (mentionsValue != null)
            {
                MentionsPreview = mentionsValue.GetBooleanValue("mentionsPreview");
            }

            ParentFolderId = e.GetStringValue("parentFolderId");
            ReceivedTime = e.GetDateTimeValue("receivedDateTime");

            foreach (JsonValue element in e.GetArrayValues("replyTo"))
            {
                JsonObject emailAddressValue = ((JsonObject)element).GetObjectValue("emailAddress");

                if (emailAddressValue != null)
                {
                    EmailAddress emailAddress = new EmailAddress(emailAddressValue);
                    ReplyTo.Add(emailAddress);
                }
            }

            JsonObject senderValue = e.GetObjectValue("sender");

            if (senderValue != null)
            {
                JsonObject emailAddressValue = senderValue.GetObjectValue("emailAddress");

                if (emailAddressValue != null)
                {
                    Sender = new EmailAddress(emailAddressValue);
                }
            }

            SentTime = e.GetDateTimeValue("sentDateTime");
            Subject = e.GetStringValue("subject");

            foreach (JsonValue element in e.GetArrayValues("toRecipients"))
            {
                JsonObject emailAddressValue = ((JsonObject)element).GetObjectValue("emailAddress");

                if (emailAddressValue != null)
                {
                    EmailAddress emailAddress = new EmailAddress(emailAddressValue);
                    ToRecipients.Add(emailAddress);
                }
            }

            JsonObject uniqueBodyValue = e.GetObjectValue("uniqueBody");

            if (uniqueBodyValue != null)
            {
                UniqueBody = new ItemBody(uniqueBodyValue);
            }

            UnsubscribeData = e.GetStringValue("unsubscribeData");
            UnsubscribeEnabled = e.GetBooleanValue("unsubscribeEnabled");
            WebLink = e.GetStringValue("webLink");

            // Single-value and multi-value properties share one list. Their order follows the
            // JSON: all singles come first, then all multiples.
            foreach (JsonValue element in e.GetArrayValues("singleValueExtendedProperties"))
            {
                JsonObject value = (JsonObject)element;

                // This null check follows a direct cast, which yields null only when the element
                // itself is null.
                if (value != null)
                {
                    SingleValueExtendedProperty extendedProperty = new SingleValueExtendedProperty(value);
                    ExtendedProperties.Add(extendedProperty);
                }
            }

            foreach (JsonValue element in e.GetArrayValues("multiValueExtendedProperties"))
            {
                JsonObject value = (JsonObject)element;

                if (value != null)
                {
                    MultiValueExtendedProperty extendedProperty = new MultiValueExtendedProperty(value);
                    ExtendedProperties.Add(extendedProperty);
                }
            }
        }

        internal string ToJsonValues()
        {
            char[] charSeparator = new char[] { ',' };
            string json = "{";

            // This key is always appended, so the object is never empty and the final trim always
            // finds a trailing comma.
            json += JsonPair.CreateString("@odata.type", "#microsoft.graph.message");

            if (!string.IsNullOrEmpty(Id))
            {
                json += JsonPair.CreateString("id", Id);
            }

            if (BccRecipients.Count > 0)
            {
                json += JsonPair.CreateObjectArray("bccRecipients", "emailAddress", BccRecipients);
            }

            if (Body != null)
            {
                json += JsonPair.CreateObject("body", Body);
            }

            if (Categories.Count > 0)
            {
                json += JsonPair.CreateStringArray("categories", Categories);
            }

            if (CcRecipients.Count > 0)
            {
                json += JsonPair.CreateObjectArray("ccRecipients", "emailAddress", CcRecipients);
            }

            // A flag whose status is NotFlagged is left out, just as a null flag is.
            if (Flag != null && Flag.Status != FlagStatus.NotFlagged)
            {
                json += JsonPair.CreateObject("flag", Flag);
            }

            if (From != null)
            {
                json += JsonPair.CreateObject("from", From);
            }

            if (HasAttachments)
            {
                json += JsonPair.CreateBoolean("hasAttachments", HasAttachments);
            }

            if (Importance != Importance.None)
            {
                json += JsonPair.CreateString("importance", Importance.ToStringValue());
            }

            if (InferenceClassification != InferenceClassification.None)
            {
                json += JsonPair.CreateString("inferenceClassification", InferenceClassification.ToStringValue());
            }

            if (InternetMessageHeaders.Count > 0)
            {
                json += JsonPair.CreateArray("internetMessageHeaders", InternetMessageHeaders);
            }

            if (!string.IsNullOrEmpty(InternetMessageId))
            {
                json += JsonPair.CreateString("internetMessageId", InternetMessageId);
            }

            if (IsDeliveryReceiptRequested)
            {
                json += JsonPair.CreateBoolean("isDeliveryReceiptRequested", IsDeliveryReceiptRequested);
            }

            if (IsDraft)
            {
                json += JsonPair.CreateBoolean("isDraft", IsDraft);
            }

            if (IsRead)
            {
                json += JsonPair.CreateBoolean("isRead", IsRead);
            }

            if (IsReadReceiptRequested)
            {
                json += JsonPair.CreateBoolean("isReadReceiptRequested", IsReadReceiptRequested);
            }            

            if (ReplyTo.Count > 0)
            {
                json += JsonPair.CreateObjectArray("replyTo", "emailAddress", ReplyTo);
            }

            if (Sender != null)
            {
                json += JsonPair.CreateObject("sender", Sender);
            }

            if (!string.IsNullOrEmpty(Subject))
            {
                json += JsonPair.CreateString("subject", Subject);
            }

            if (ToRecipients.Count > 0)
            {
                json += JsonPair.CreateObjectArray("toRecipients", "emailAddress", ToRecipients);
            }

            if (!string.IsNullOrEmpty(UnsubscribeData))
            {
                json += JsonPair.CreateString("unsubscribeData", UnsubscribeData);
            }

            if (UnsubscribeEnabled)
            {
                json += JsonPair.CreateBoolean("unsubscribeEnabled", UnsubscribeEnabled);
            }

            // Each helper call appends a key/value with a trailing comma, so the last comma is
            // trimmed before the closing brace. With no properties at all the result is "{}".
            // TrimEnd strips every trailing comma, not only one.
            json = json.TrimEnd(charSeparator);

            json += "}";

            return json;
        }

        /// <summary>
        /// Get json string to create message.
        /// </summary>
        /// <returns>Json string.</returns>
        public string ToCreateJson()
        {
            char[] charSeparator = new char[] { ',' };
            string json = "{";

            if (BccRecipients.Count > 0)
            {
                json += JsonPair.CreateObjectArray("bccRecipients", "emailAddress", BccRecipients);
            }

            if (Body != null)
            {
                json += JsonPair.CreateObject("body", Body);
            }

            if (Categories.Count > 0)
            {
                json += JsonPair.CreateStringArray("categories", Categories);
            }

            if (CcRecipients.Count > 0)
            {
                json += JsonPair.CreateObjectArray("ccRecipients", "emailAddress", CcRecipients);
            }

            // A flag whose status is NotFlagged is left out, just as a null flag is.
            if (Flag != null && Flag.Status != FlagStatus.NotFlagged)
            {
                json += JsonPair.CreateObject("flag", Flag);
            }

            // Here From is wrapped under an "emailAddress" key, while ToJsonValues writes it with
            // CreateObject and no wrapper.
            if (From != null)
            {
                json += JsonPair.CreateObjectArray("from", "emailAddress", From);
            }

            if (HasAttachments)
            {
                json += JsonPair.CreateBoolean("hasAttachments", HasAttachments);
            }

            if (Importance != Importance.None)
            {
                json += JsonPair.CreateString("importance", Importance.ToStringValue());
            }

            if (InferenceClassification != InferenceClassification.None)
            {
                json += JsonPair.CreateString("inferenceClassification", InferenceClassification.ToStringValue());
            }

            if (InternetMessageHeaders.Count > 0)
            {
                json += JsonPair.CreateArray("internetMessageHeaders", InternetMessageHeaders);
            }

            if (!string.IsNullOrEmpty(InternetMessageId))
            {
                json += JsonPair.CreateString("internetMessageId", InternetMessageId);
            }

            if (IsDeliveryReceiptRequested)
            {
                json += JsonPair.CreateBoolean("isDeliveryReceiptRequested", IsDeliveryReceiptRequested);
            }

            if (IsDraft)
            {
                json += JsonPair.CreateBoolean("isDraft", IsDraft);
            }

            if (IsRead)
            {
                json += JsonPair.CreateBoolean("isRead", IsRead);
            }

            if (IsReadReceiptRequested)
            {
                json += JsonPair.CreateBoolean("isReadReceiptRequested", IsReadReceiptRequested);
            }

            if (ReplyTo.Count > 0)
            {
                json += JsonPair.CreateObjectArray("replyTo", "emailAddress", ReplyTo);
            }

            // Sender is wrapped under an "emailAddress" key, matching how the constructor reads
            // "sender".
            if (Sender != null)
            {
                json += JsonPair.CreateObjectArray("sender", "emailAddress", Sender);
            }

            if (!string.IsNullOrEmpty(Subject))
            {
                json += JsonPair.CreateString("subject", Subject);
            }

            if (ToRecipients.Count > 0)
            {
                json += JsonPair.CreateObjectArray("toRecipients", "emailAddress", ToRecipients);
            }

            if (!string.IsNullOrEmpty(UnsubscribeData))
            {
                json += JsonPair.CreateString("unsubscribeData", UnsubscribeData);
            }

            if (UnsubscribeEnabled)
            {
                json += JsonPair.CreateBoolean("unsubscribeEnabled", UnsubscribeEnabled);
            }
           
            if (ExtendedProperties.Count > 0)
            {
                IList<SingleValueExtendedProperty> singles = new List<SingleValueExtendedProperty>();
                IList<MultiValueExtendedProperty> multiples = new List<MultiValueExtendedProperty>();

                // Each property goes into one of two arrays based on its runtime type. Anything
                // that is not a SingleValueExtendedProperty is cast to MultiValueExtendedProperty,
                // so any other subclass throws InvalidCastException.
                for (int i = 0; i < ExtendedProperties.Count; i++)
                {
                    if (ExtendedProperties[i] is SingleValueExtendedProperty)
                    {
                        singles.Add((SingleValueExtendedProperty)ExtendedProperties[i]);
                    }
                    else
                    {
                        multiples.Add((MultiValueExtendedProperty)ExtendedProperties[i]);
                    }
                }

                if (singles.Count > 0)
                {
                    json += JsonPair.CreateArray("singleValueExtendedProperties", singles);
                }

                if (multiples.Count > 0)
                {
                    json += JsonPair.CreateArray("multiValueExtendedProperties", multiples);
                }
            }

            if (Attachments.Count > 0)
            {
                json += JsonPair.CreateArray("attachments", Attachments);
            }

            // Trims the trailing comma left by the last appended property. If nothing was
            // appended, the result is "{}".
            json = json.TrimEnd(charSeparator);

            json += "}";

            return json;
        }

        /// <summary>
        /// Get json string to update message.
        /// </summary>
        /// <returns>Json string.</returns>
        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Get json string to update message.
        /// </summary>
        /// <param name="propertyNames">Properties that should be updated.</param>
        /// <returns>Json string.</returns>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            char[] charSeparator = new char[] { ',' };

            // A null list is treated the same as an empty one: every property that currently has a
            // value is written. A non-empty list writes only the named properties, even when they
            // are null, empty or false, so a value can be cleared or reset.
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            // Each block follows the same rule: write the property when it is named, or when no
            // names were given and it holds a non-default value. Names are compared as given and
            // are case-sensitive, because List.Contains uses ordinal string equality.
            if (propertyNames.Contains("bccRecipients") || (propertyNames.Count == 0 && BccRecipients.Count > 0))
            {
                json += JsonPair.UpdateObjectArray("bccRecipients", "emailAddress", BccRecipients);
            }

            if (propertyNames.Contains("body") || (propertyNames.Count == 0 && Body != null))
            {
                json += JsonPair.UpdateObject("body", Body);
            }

            if (propertyNames.Contains("categories") || (propertyNames.Count == 0 && Categories.Count > 0))
            {
                json += JsonPair.UpdateStringArray("categories", Categories);
            }

            if (propertyNames.Contains("ccRecipients") || (propertyNames.Count == 0 && CcRecipients.Count > 0))
            {
                json += JsonPair.UpdateObjectArray("ccRecipients", "emailAddress", CcRecipients);
            }

            if (propertyNames.Contains("flag") || (propertyNames.Count == 0 && Flag != null))
            {
                json += JsonPair.UpdateObject("flag", Flag);
            }

            if (propertyNames.Contains("from") || (propertyNames.Count == 0 && From != null))
            {
                json += JsonPair.UpdateObjectArray("from", "emailAddress", From);
            }

            if (propertyNames.Contains("hasAttachments") || (propertyNames.Count == 0 && HasAttachments))
            {
                json += JsonPair.UpdateBoolean("hasAttachments", HasAttachments);
            }

            if (propertyNames.Contains("importance") || (propertyNames.Count == 0 && Importance != Importance.None))
            {
                json += JsonPair.UpdateString("importance", Importance.ToStringValue());
            }

            if (propertyNames.Contains("inferenceClassification") || (propertyNames.Count == 0 && InferenceClassification != InferenceClassification.None))
            {
                json += JsonPair.UpdateString("inferenceClassification", InferenceClassification.ToStringValue());
            }

            if (propertyNames.Contains("internetMessageHeaders") || (propertyNames.Count == 0 && InternetMessageHeaders.Count > 0))
            {
                json += JsonPair.UpdateArray("internetMessageHeaders", InternetMessageHeaders);
            }

            // Here the test is against null, not emptiness, so an empty InternetMessageId is still
            // written when no names are given.
            if (propertyNames.Contains("internetMessageId") || (propertyNames.Count == 0 && InternetMessageId != null))
            {
                json += JsonPair.UpdateString("internetMessageId", InternetMessageId);
            }

            if (propertyNames.Contains("isDeliveryReceiptRequested") || (propertyNames.Count == 0 && IsDeliveryReceiptRequested))
            {
                json += JsonPair.UpdateBoolean("isDeliveryReceiptRequested", IsDeliveryReceiptRequested);
            }

            if (propertyNames.Contains("isRead") || (propertyNames.Count == 0 && IsRead))
            {
                json += JsonPair.UpdateBoolean("isRead", IsRead);
            }

            if (propertyNames.Contains("isReadReceiptRequested") || (propertyNames.Count == 0 && IsReadReceiptRequested))
            {
                json += JsonPair.UpdateBoolean("isReadReceiptRequested", IsReadReceiptRequested);
            }

            // ReplyTo is a readonly list that is never null, so when no names are given replyTo is
            // written only when it is not empty.
            if (propertyNames.Contains("replyTo") || (propertyNames.Count == 0 && ReplyTo.Count > 0))
            {
                json += JsonPair.UpdateObjectArray("replyTo", "emailAddress", ReplyTo);
            }

            if (propertyNames.Contains("sender") || (propertyNames.Count == 0 && Sender != null))
            {
                json += JsonPair.UpdateObjectArray("sender", "emailAddress", Sender);
            }

            // Here the test is against null, not emptiness, so an empty Subject is still written
            // when no names are given.
            if (propertyNames.Contains("subject") || (propertyNames.Count == 0 && Subject != null))
            {
                json += JsonPair.UpdateString("subject", Subject);
            }

            if (propertyNames.Contains("toRecipients") || (propertyNames.Count == 0 && ToRecipients.Count > 0))
            {
                json += JsonPair.UpdateObjectArray("toRecipients", "emailAddress", ToRecipients);
            }

            // The single name "extendedProperties" selects both JSON arrays. When named but empty,
            // neither array is written, so this block cannot clear the properties.
            if (propertyNames.Contains("extendedProperties") || (propertyNames.Count == 0 && ExtendedProperties.Count > 0))
            {
                IList<SingleValueExtendedProperty> singles = new List<SingleValueExtendedProperty>();
                IList<MultiValueExtendedProperty> multiples = new List<MultiValueExtendedProperty>();

                // Each property goes into one of two arrays based on its runtime type. Anything
                // that is not a SingleValueExtendedProperty is cast to MultiValueExtendedProperty,
                // so any other subclass throws InvalidCastException.
                for (int i = 0; i < ExtendedProperties.Count; i++)
                {
                    if (ExtendedProperties[i] is SingleValueExtendedProperty)
                    {
                        singles.Add((SingleValueExtendedProperty)ExtendedProperties[i]);
                    }
                    else
                    {
                        multiples.Add((MultiValueExtendedProperty)ExtendedProperties[i]);
                    }
                }

                if (singles.Count > 0)
                {
                    json += JsonPair.CreateArray("singleValueExtendedProperties", singles);
                }

                if (multiples.Count > 0)
                {
                    json += JsonPair.CreateArray("multiValueExtendedProperties", multiples);
                }
            }            

            // Trims the trailing comma left by the last appended property. If no property was
            // selected or set, the result is "{}".
            json = json.TrimEnd(charSeparator);

            json += "}";

            return json;
        }

        /// <summary>
        /// Converts the value of this object to its equivalent string representation.
        /// </summary>
        /// <returns>The string representation of the current value.</returns>
        public override string ToString()
        {
            // Returns null when no subject was set or read.
            return Subject;
        }
    }
}
