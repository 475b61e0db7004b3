/*
 * Reads Microsoft Teams channel messages and their replies over HTTP and turns the JSON responses
 * into ChatMessage objects. Each method first rejects null ids, then builds the request URL with
 * GetRequestUrl and may append a Query. It sends a GET request through the shared httpClient and
 * parses the body with JsonParser. List methods build one ChatMessage from each object in the
 * response's value array. Single-item methods wrap the whole response object. Non-success status
 * codes go to ThrowGraphException with the request URL.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Teams;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Convenience overload: fetches the channel's messages with no query options.
        /// </summary>
        public async Task<IList<ChatMessage>> GetChannelMessages(string groupId, string channelId)
        {
            // The cast to Query sends the call to the overload that takes query options; a null
            // query leaves the URL unchanged.
            return await GetChannelMessages(groupId, channelId, (Query)null).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns the messages of one channel in one group; NoInlining stops the JIT from inlining
        /// this method into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<IList<ChatMessage>> GetChannelMessages(string groupId, string channelId, Query query)
        {
            // Null ids are rejected before any request is built, so GetRequestUrl never receives a
            // null segment from this method.
            if (groupId == null)
            {
                throw new ArgumentNullException(nameof(groupId));
            }

            if (channelId == null)
            {
                throw new ArgumentNullException(nameof(channelId));
            }

            // The path segments are passed to GetRequestUrl in the order group, then channel,
            // after the messages entity name.
            string requestUrl = GetRequestUrl(Graph.Constants.MessagesEntityName, groupId, channelId);

            if (query != null)
            {
                // Whatever the query's string form is gets concatenated verbatim onto the end of
                // the URL.
                requestUrl += query.ToString();
            }

            // An empty list is returned if the body does not parse to a JSON object or has no
            // items.
            IList<ChatMessage> items = new List<ChatMessage>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUrl))
            {
                // Disposing the response (and the request above) releases the connection once
                // parsing is done.
                using (HttpResponseMessage response = await httpClient.SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The as cast yields null when the parsed root is not a JSON object,
                            // which the next check turns into an empty result instead of an
                            // exception.
                            JsonObject responseResult = new JsonParser(new StreamReader(responseStream)).Parse() as JsonObject;

                            if (responseResult != null)
                            {
                                // Only the items in the value array of this single response are
                                // read; no further requests are made here.
                                foreach (JsonObject jsonObject in responseResult.GetArrayValues(Constants.ValueMemberName))
                                {
                                    ChatMessage item = new ChatMessage(jsonObject);
                                    items.Add(item);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The request URL is passed along so the raised error can report which
                        // call failed.
                        await ThrowGraphException(response, requestUrl, null).ConfigureAwait(false);
                    }
                }
            }

            return items;
        }

        /// <summary>
        /// Fetches a single message; the result stays null when the body is not a JSON object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<ChatMessage> GetChannelMessage(string groupId, string channelId, string messageId)
        {
            if (groupId == null)
            {
                throw new ArgumentNullException(nameof(groupId));
            }

            if (channelId == null)
            {
                throw new ArgumentNullException(nameof(channelId));
            }

            if (messageId == null)
            {
                throw new ArgumentNullException(nameof(messageId));
            }

            // The message id is added as a third segment after the group and channel ids.
            string requestUrl = GetRequestUrl(Graph.Constants.MessagesEntityName, groupId, channelId, messageId);
            ChatMessage result = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUrl))
            {
                using (HttpResponseMessage response = await httpClient.SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject responseResult = new JsonParser(new StreamReader(responseStream)).Parse() as JsonObject;

                            if (responseResult != null)
                            {
                                // Here the root object itself is the message, not a wrapper with a
                                // value array.
                                result = new ChatMessage(responseResult);
                            }
                        }
                    }
                    else
                    {
                        // On a failed status, result is never assigned.
                        await ThrowGraphException(response, requestUrl, null).ConfigureAwait(false);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Convenience overload: lists the replies to one message without query options.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<IList<ChatMessage>> GetRepliesListsItems(string groupId, string channelId, string messageId)
        {
            // With four arguments, the null can only bind to the Query parameter of the overload
            // below.
            return await GetRepliesListsItems(groupId, channelId, messageId, null);
        }

        /// <summary>
        /// Lists the replies to a channel message, optionally filtered or shaped by a Query.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<IList<ChatMessage>> GetRepliesListsItems(string groupId, string channelId, string messageId, Query query)
        {
            if (groupId == null)
            {
                throw new ArgumentNullException(nameof(groupId));
            }

            if (channelId == null)
            {
                throw new ArgumentNullException(nameof(channelId));
            }

            if (messageId == null)
            {
                throw new ArgumentNullException(nameof(messageId));
            }

            // Segment order is group, channel, message, then the replies entity name, so the URL
            // addresses the reply collection under that message.
            string requestUrl = GetRequestUrl(Graph.Constants.MessagesEntityName, groupId, channelId, messageId, Graph.Constants.RepliesEntityName);
            IList<ChatMessage> items = new List<ChatMessage>();
            if (query != null)
            {
                requestUrl += query.ToString();
            }

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUrl))
            {
                using (HttpResponseMessage response = await httpClient.SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // Unlike the as cast in GetChannelMessages, this direct cast throws
                            // InvalidCastException when the root is not an object; the null check
                            // below only handles a null parse result.
                            JsonObject responseResult = (JsonObject)new JsonParser(new StreamReader(responseStream)).Parse();

                            if (responseResult != null)
                            {
                                // Each element of value is cast to JsonObject by the foreach, so a
                                // non-object element throws.
                                foreach (JsonObject jsonObject in responseResult.GetArrayValues(Constants.ValueMemberName))
                                {
                                    ChatMessage item = new ChatMessage(jsonObject);
                                    items.Add(item);
                                }
                            }
                        }
                    }
                    else
                    {
                        await ThrowGraphException(response, requestUrl, null).ConfigureAwait(false);
                    }
                }
            }

            return items;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public async Task<ChatMessage> GetReplyListItem(string groupId, string channelId, string messageId, string replyId)
        {
            if (groupId == null)
            {
                throw new ArgumentNullException(nameof(groupId));
            }

            if (channelId == null)
            {
                throw new ArgumentNullException(nameof(channelId));
            }

            if (messageId == null)
            {
                throw new ArgumentNullException(nameof(messageId));
            }

            if (replyId == null)
            {
                throw new ArgumentNullException(nameof(replyId));
            }

            // Appends the reply id after the replies entity name to address one reply.
            string requestUrl = GetRequestUrl(Graph.Constants.MessagesEntityName, groupId, channelId, messageId, Graph.Constants.RepliesEntityName, replyId);
            ChatMessage result = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUrl))
            {
                using (HttpResponseMessage response = await httpClient.SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // Same direct-cast behaviour as in the replies list: a root that is
                            // not an object throws instead of producing null.
                            JsonObject responseResult = (JsonObject)new JsonParser(new StreamReader(responseStream)).Parse();

                            if (responseResult != null)
                            {
                                result = new ChatMessage(responseResult);
                            }
                        }
                    }
                    else
                    {
                        await ThrowGraphException(response, requestUrl, null).ConfigureAwait(false);
                    }
                }
            }

            // Returns null only when the parse result itself was null or ThrowGraphException
            // returned without throwing.
            return result;
        }
    }
}
