/*
 * Fetches chat messages with HTTP GET and turns the JSON responses into ChatMessage objects.
 * GetChatMessagesAsync lists the messages of one chat for a user. The three GetChatMessageAsync
 * overloads all call GetChatMessageInternalAsync, and the three reply overloads all call
 * GetChatMessageRepliesInternalAsync; within each group they differ only in how the user is given
 * and whether a query is passed. Each fetch builds a URL, sends it through SendAsync, parses a
 * successful body with JsonParser, and passes an unsuccessful response to CheckForErrorAsync.
 * Using blocks dispose the request, response and stream once the result is built.
 */
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// The returned list is never null. It stays empty when the body parses to null, and also
        /// when the status is unsuccessful and CheckForErrorAsync returns instead of throwing. Only
        /// the "value" array of this single response is read.
        /// </summary>
        public async System.Threading.Tasks.Task<System.Collections.Generic.IList<ChatMessage>> GetChatMessagesAsync(string userIdOrName, string chatId, Query query)
        {
            if (userIdOrName == null)
            {
                throw new System.ArgumentNullException("userIdOrName");
            }

            if (chatId == null)
            {
                throw new System.ArgumentNullException("chatId");
            }

            string url = GetChatMessagesUrl(userIdOrName, chatId);

            // A null query leaves the URL unchanged; otherwise query.ToString() is appended
            // directly, and no separator is added here.
            if(query != null)
            {
                url += query.ToString();
            }

            System.Collections.Generic.IList<ChatMessage> resultList = new System.Collections.Generic.List<ChatMessage>();

            using (System.Net.Http.HttpRequestMessage httpRequestMessage = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, url))
            {
                using (System.Net.Http.HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false))
                {
                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        using (System.IO.Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The root must be a JSON object, because any other root makes the
                            // cast throw InvalidCastException; a null from Parse leaves the list
                            // empty.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new System.IO.StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                foreach (JsonValue jsonValue in jsonObject.GetArrayValues("value"))
                                {
                                    // Each array element is cast to JsonObject, so an element that
                                    // is not an object throws instead of being skipped.
                                    ChatMessage item = new ChatMessage((JsonObject)jsonValue);
                                    resultList.Add(item);
                                }
                            }
                        }
                    }
                    else
                    {
                        await CheckForErrorAsync(httpResponseMessage, url, null).ConfigureAwait(false);
                    }
                }
            }          

            return resultList;
        }

        /// <summary>
        /// Passes null as the user, and GetChatMessageInternalAsync passes that null unchanged to
        /// GetChatMessageUrl.
        /// </summary>
        public async System.Threading.Tasks.Task<ChatMessage> GetChatMessageAsync(string chatId, string messageId)
        {
            return await GetChatMessageInternalAsync(null, chatId, messageId).ConfigureAwait(false);
        }

        public async System.Threading.Tasks.Task<ChatMessage> GetChatMessageAsync(string userIdOrName, string chatId, string messageId)
        {
            // The string is wrapped in a UserId without a check here; the internal method checks
            // only chatId and messageId.
            return await GetChatMessageInternalAsync(new UserId(userIdOrName), chatId, messageId).ConfigureAwait(false);
        }

        public async System.Threading.Tasks.Task<ChatMessage> GetChatMessageAsync(UserId userId, string chatId, string messageId)
        {
            return await GetChatMessageInternalAsync(userId, chatId, messageId).ConfigureAwait(false);
        }

        public async System.Threading.Tasks.Task<System.Collections.Generic.IList<ChatMessage>> GetChatMessageRepliesAsync(string userIdOrName, string chatId, string messageId)   
        {         
            return await GetChatMessageRepliesInternalAsync(new UserId(userIdOrName), chatId, messageId, null).ConfigureAwait(false);
        }

        public async System.Threading.Tasks.Task<System.Collections.Generic.IList<ChatMessage>> GetChatMessageRepliesAsync(string chatId, string messageId)
        {
            return await GetChatMessageRepliesInternalAsync(null, chatId, messageId, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Only this overload passes a query; the other two reply overloads pass null, and only the
        /// first of them names a user.
        /// </summary>
        public async System.Threading.Tasks.Task<System.Collections.Generic.IList<ChatMessage>> GetChatMessageRepliesAsync(string chatId, string messageId, Query query)
        {
            return await GetChatMessageRepliesInternalAsync(null, chatId, messageId, query).ConfigureAwait(false);
        }

        /// <summary>
        /// Checks chatId and messageId before building the URL, so a null argument throws before
        /// any request is sent; userId may be null.
        /// </summary>
        private async System.Threading.Tasks.Task<ChatMessage> GetChatMessageInternalAsync(UserId userId, string chatId, string messageId)
        {
            if (chatId == null)
            {
                throw new System.ArgumentNullException("chatId");
            }

            if (messageId == null)
            {
                throw new System.ArgumentNullException("messageId");
            }

            string url = GetChatMessageUrl(userId, chatId, messageId);

            // Stays null unless a successful response parses to a non-null object. A caller can
            // therefore get null for a body that parses to null, and also for an error response
            // when CheckForErrorAsync does not throw.
            ChatMessage result = null;

            using (System.Net.Http.HttpRequestMessage httpRequestMessage = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, url))
            {
                using (System.Net.Http.HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false))
                {
                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        using (System.IO.Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {   
                            JsonObject jsonObject = (JsonObject)new JsonParser(new System.IO.StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                result = new ChatMessage(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await CheckForErrorAsync(httpResponseMessage, url, null).ConfigureAwait(false);
                    }
                }
            }

            return result;
        }
    }
}
