/*
 * Fetches replies to a chat message over HTTP GET and turns the JSON response into ChatMessage
 * objects. The public overloads take the user id as a string or a UserId, with or without a Query,
 * and every one of them ends in one of two private implementations. Each implementation checks the
 * chat and message ids and builds the URI with GetChatMessageRepliesRequestUri. It then sends the
 * request through SendRequestAsync and either parses the body or passes the failed response to
 * ProcessHttpErrorsAsync. The single-reply call adds "/" and the reply id to the same replies URI.
 */
using System;
using System.Net.Http;
using System.Collections.Generic;
using System.IO;
using Independentsoft.Json.Parser;
using System.Threading.Tasks;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Teams;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Wraps userId in a UserId and forwards to the matching UserId overload without a query.
        /// </summary>
        public async Task<IList<ChatMessage>> GetChatMessageReplies(string userId, string chatId, string messageId)
        {
            return await GetChatMessageReplies(new UserId(userId), chatId, messageId).ConfigureAwait(false);
        }


        public async Task<IList<ChatMessage>> GetChatMessageReplies(string userId, string chatId, string messageId, Query query)
        {
            return await GetChatMessageReplies(new UserId(userId), chatId, messageId, query).ConfigureAwait(false);
        }


        public async Task<IList<ChatMessage>> GetChatMessageReplies(UserId userId, string chatId, string messageId)
        {
            // The cast to Query selects the four-argument UserId overload, and null means nothing
            // is appended to the URI.
            return await GetChatMessageReplies(userId, chatId, messageId, (Query)null).ConfigureAwait(false);
        }


        public async Task<IList<ChatMessage>> GetChatMessageReplies(UserId userId, string chatId, string messageId, Query query)
        {
            return await GetChatMessageRepliesImplAsync(userId, chatId, messageId, query).ConfigureAwait(false);
        }


        private async Task<IList<ChatMessage>> GetChatMessageRepliesImplAsync(UserId userId, string chatId, string messageId, Query query)
        {
            // userId is not checked here and goes to GetChatMessageRepliesRequestUri exactly as
            // given.
            if (chatId == null)
            {
                throw new ArgumentNullException("chatId");
            }

            if (messageId == null)
            {
                throw new ArgumentNullException("messageId");
            }

            string requestUri = GetChatMessageRepliesRequestUri(userId, chatId, messageId);

            if (query != null)
            {
                // The query text is appended directly with no separator added here, so any "?" has
                // to come from Query.ToString().
                requestUri = requestUri + query.ToString();
            }

            // The list exists before the request is sent, so a failure handled without an
            // exception still returns an empty list rather than null.
            List<ChatMessage> replies = new List<ChatMessage>();

            using HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, requestUri);

            using HttpResponseMessage responseMessage = await this.SendRequestAsync(requestMessage).ConfigureAwait(false);

            if (responseMessage.IsSuccessStatusCode)
            {
                using Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false);

                // When the body does not parse to a JSON object, the method returns the empty
                // list, and only the "value" array of the object is read.
                if (new JsonParser(new StreamReader(stream)).Parse() is JsonObject obj)
                {
                    // The foreach casts each array element to JsonObject, and each one becomes one
                    // ChatMessage in response order.
                    foreach (JsonObject item in obj.GetArrayValues("value"))
                    {
                        ChatMessage reply = new ChatMessage(item);
                        replies.Add(reply);
                    }
                }
            }
            else
            {
                // If ProcessHttpErrorsAsync returns without throwing, the caller receives the
                // empty list.
                await ProcessHttpErrorsAsync(responseMessage, requestUri, null).ConfigureAwait(false);
            }

            return replies;
        }


        #region Users/{user-id}/Teams/{team-id}/Channels/{channel-id}/Messages/{chatMessage-id}/Replies/{chatMessage-id}"
        /// <summary>
        /// Passes a null UserId, so the URI builder is called with no user.
        /// </summary>
        public async Task<ChatMessage> GetChatMessageReply(string chatId, string messageId, string replyId)
        {
            return await GetChatMessageReplyImplAsync(null, chatId, messageId, replyId).ConfigureAwait(false);
        }


        public async Task<ChatMessage> GetChatMessageReply(string userId, string chatId, string messageId, string replyId)
        {
            return await GetChatMessageReplyImplAsync(new UserId(userId), chatId, messageId, replyId).ConfigureAwait(false);
        }


        public async Task<ChatMessage> GetChatMessageReply(UserId userId, string chatId, string messageId, string replyId)
        {
            return await GetChatMessageReplyImplAsync(userId, chatId, messageId, replyId).ConfigureAwait(false);
        }


        private async Task<ChatMessage> GetChatMessageReplyImplAsync(UserId userId, string chatId, string messageId, string replyId)
        {
            if (chatId == null)
            {
                throw new ArgumentNullException("chatId");
            }

            if (messageId == null)
            {
                throw new ArgumentNullException("messageId");
            }

            string requestUri = GetChatMessageRepliesRequestUri(userId, chatId, messageId);

            // replyId is not null-checked, and a null concatenates as an empty string, which
            // leaves the URI ending in "/".
            requestUri = requestUri + "/" + replyId;

            // Stays null when the body is not a JSON object or when the error handler returns
            // without throwing.
            ChatMessage reply = null;

            using HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, requestUri);

            using HttpResponseMessage responseMessage = await this.SendRequestAsync(requestMessage).ConfigureAwait(false);

            if (responseMessage.IsSuccessStatusCode)
            {
                using Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false);

                if (new JsonParser(new StreamReader(stream)).Parse() is JsonObject obj)
                {
                    // The whole top-level object is read as the message, whereas the list call
                    // reads the elements of "value".
                    reply = new ChatMessage(obj);
                }
            }
            else
            {
                await ProcessHttpErrorsAsync(responseMessage, requestUri, null).ConfigureAwait(false);
            }

            return reply;
        }
        #endregion
    }
}
