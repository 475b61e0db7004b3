/*
 * Represents one Teams chat or channel message. The internal constructor reads the ids, sender,
 * timestamps, body, attachments, importance and owning chat or channel from a JSON object,
 * wrapping nested objects in their own types only when present. ToCreateJson writes back the
 * writable fields that are set, skipping empty strings, null objects and the None importance. The
 * readonly values, such as Id, the four timestamps, the attachments and the web URL, come only
 * from JSON. The second public constructor wraps plain content in an ItemBody, so a message can be
 * started from its text alone.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Independentsoft.Graph.Teams
{
    public class ChatMessage : ICreatable, IUpdatable
    {
        private readonly string id;
        public string ReplyToId;
        public ChatMessageFromIdentitySet From;
        public string ETag;
        public string MessageType;
        private readonly DateTime createdTime;
        private readonly DateTime lastModifiedTime;
        private readonly DateTime lastEditedTime;
        private readonly DateTime deletedTime;
        public string Subject;
        public ItemBody Body;
        public string Summary;
        public ChatMessageImportance Importance;
        public string Locale;
        public string ChatId;
        public ChannelIdentity ChannelIdentity;
        /// <summary>
        /// Starts empty and is filled only by the JSON constructor; ToCreateJson does not write it.
        /// </summary>
        private readonly IList<ChatMessageAttachment> attachments = new List<ChatMessageAttachment>();
        private readonly string webUrl;

        public string Id
        {
            get { return id; }
        }

        public DateTime CreatedTime
        {
            get { return createdTime; }
        }

        public DateTime LastModifiedTime
        {
            get { return lastModifiedTime; }
        }

        public DateTime LastEditedTime
        {
            get { return lastEditedTime; }
        }

        public DateTime DeletedTime
        {
            get { return deletedTime; }
        }

        public IList<ChatMessageAttachment> Attachments
        {
            get { return attachments; }
        }

        public string WebUrl
        {
            get { return webUrl; }
        }

        public ChatMessage()
        {
        }

        /// <summary>
        /// Sets only Body; every other field keeps its default.
        /// </summary>
        public ChatMessage(string content)
        {
            Body = new ItemBody(content);
        }

        internal ChatMessage(JsonObject json)
        {
            id = json.GetStringValue("id");
            ReplyToId = json.GetStringValue("replyToId");

            JsonObject from = json.GetObjectValue("from");

            if (from != null)
            {
                From = new ChatMessageFromIdentitySet(from);
            }

            ETag = json.GetStringValue("etag");
            MessageType = json.GetStringValue("messageType");
            createdTime = json.GetDateTimeValue("createdDateTime");
            lastModifiedTime = json.GetDateTimeValue("lastModifiedDateTime");
            lastEditedTime = json.GetDateTimeValue("lastEditedDateTime");
            deletedTime = json.GetDateTimeValue("deletedDateTime");
            Subject = json.GetStringValue("subject");
            JsonObject body = json.GetObjectValue("body");

            if (body != null)
            {
                Body = new ItemBody(body);
            }

            Summary = json.GetStringValue("summary");

            foreach (JsonObject item in json.GetArrayValues("attachments"))
            {
                // Null entries in the attachments array are skipped instead of being wrapped, so
                // Attachments holds only built objects.
                if (item != null)
                {
                    ChatMessageAttachment attachment = new ChatMessageAttachment(item);
                    attachments.Add(attachment);
                }
            }

            // Importance keeps its default when no importance string is read.
            string importance = json.GetStringValue("importance");

            if (importance != null)
            {
                Importance = Utilities.GetChatMessageImportance(importance);
            }            

            Locale = json.GetStringValue("locale");
            ChatId = json.GetStringValue("chatId");

            JsonObject channelIdentity = json.GetObjectValue("channelIdentity");

            if (channelIdentity != null)
            {
                ChannelIdentity = new ChannelIdentity(channelIdentity);
            }

            webUrl = json.GetStringValue("webUrl");
        }

        /// <summary>
        /// Each member is added only when set: strings must be non-empty, Body and ChannelIdentity
        /// must be non-null, and Importance must differ from None. For example, a message with only
        /// Subject set and Importance at None yields just the subject pair inside braces.
        /// </summary>
        public string ToCreateJson()
        {
            string json = "{";

            if (!string.IsNullOrEmpty(MessageType))
            {
                json += JavaScriptObjectNotation.ToNameValue("messageType", MessageType);
            }

            if (!string.IsNullOrEmpty(Subject))
            {
                json += JavaScriptObjectNotation.ToNameValue("subject", Subject);
            }

            if (Body != null)
            {
                // Body goes out as a nested object through ToNameObjectValue rather than as a
                // plain name/value pair.
                json += JavaScriptObjectNotation.ToNameObjectValue("body", Body);
            }

            if (!string.IsNullOrEmpty(Summary))
            {
                json += JavaScriptObjectNotation.ToNameValue("summary", Summary);
            }

            // None is treated as unset, so it is left out of the body instead of being sent.
            if (Importance != ChatMessageImportance.None)
            {
                json += JavaScriptObjectNotation.ToNameValue("importance", Utilities.ToString(Importance));
            }

            if (!string.IsNullOrEmpty(Locale))
            {
                json += JavaScriptObjectNotation.ToNameValue("locale", Locale);
            }

            if (!string.IsNullOrEmpty(ChatId))
            {
                json += JavaScriptObjectNotation.ToNameValue("chatId", ChatId);
            }

            if (ChannelIdentity != null)
            {
                json += JavaScriptObjectNotation.ToNameValues("channelIdentity", ChannelIdentity);
            }

            // Strips a trailing comma before the closing brace, so the body stays well formed
            // whichever optional pairs were skipped.
            json = json.TrimEnd(',');

            json += "}";

            return json;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            return "{".TrimEnd(',') + "}";
        }

        /// <summary>
        /// Returns Subject, which is null for a message without one.
        /// </summary>
        public override string ToString()
        {
            return Subject;
        }
    }
}
