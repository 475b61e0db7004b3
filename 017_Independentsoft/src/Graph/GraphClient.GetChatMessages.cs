using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Gets a chat message.
        /// </summary>
        /// <param name="userId">The user.</param>
        /// <param name="teamId">The team.</param>
        /// <param name="channelId">The channel.</param>
        /// <param name="messageId">The message.</param>
        /// <returns>The chat message.</returns>
        public async System.Threading.Tasks.Task<Independentsoft.Graph.Teams.ChatMessage> GetChatMessageAsync(Independentsoft.Graph.Users.UserId userId, string teamId, string channelId, string messageId)
        {
            // userId is not checked here; it is passed unchanged to GetEntityUrl, so any null
            // handling for it depends on that method.
            if (teamId == null)
            {
                throw new ArgumentNullException("teamId");
            }

            if (channelId == null)
            {
                throw new ArgumentNullException("channelId");
            }

            if (messageId == null)
            {
                throw new ArgumentNullException("messageId");
            }

            // The URL is built only after all three ids pass their null checks, so a bad argument
            // fails before any request is sent.
            string url = GetEntityUrl(userId, teamId, channelId, messageId);

            using HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url);

            // Stays null unless a successful response yields a parsed object.
            Independentsoft.Graph.Teams.ChatMessage? entity = null;

            using HttpResponseMessage response = await SendRequestAsync(request).ConfigureAwait(false);

            if (response.IsSuccessStatusCode)
            {
                using Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);

                // The reply body must be a single JSON object. The cast fails if the parser
                // returns another kind of value.
                Independentsoft.Json.Parser.JsonObject? obj = (Independentsoft.Json.Parser.JsonObject?)new Independentsoft.Json.Parser.JsonParser(new System.IO.StreamReader(stream)).Parse();
                if (obj != null)
                {
                    entity = new Independentsoft.Graph.Teams.ChatMessage(obj);
                }
            }
            else
            {
                // Only failed responses reach here. If EnsureSuccess returns without throwing, the
                // method returns null.
                await EnsureSuccess(response, url, null).ConfigureAwait(false);
            }

            // The result is null when the body parses to null, even though the declared return
            // type is non-nullable.
            return entity;
        }

        /// <summary>
        /// Gets the messages of a chat.
        /// </summary>
        /// <param name="chatId">The chat.</param>
        /// <returns>The list of messages.</returns>
        public async System.Threading.Tasks.Task<IList<Independentsoft.Graph.Teams.ChatMessage>> GetChatMessages(string chatId)
        {
            // Passing a null user means the request is built without a user segment. Every
            // chat-message list overload ends in GetChatMessagesInternal.
            return await GetChatMessagesInternal(null, chatId, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the messages of a chat.
        /// </summary>
        /// <param name="chatId">The chat.</param>
        /// <param name="query">The query options.</param>
        /// <returns>The list of messages.</returns>
        public async System.Threading.Tasks.Task<IList<Independentsoft.Graph.Teams.ChatMessage>> GetChatMessages(string chatId, Independentsoft.Graph.QueryOptions.Query? query)
        {
            return await GetChatMessagesInternal(null, chatId, query).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the messages of a chat.
        /// </summary>
        /// <param name="userId">The user.</param>
        /// <param name="chatId">The chat.</param>
        /// <returns>The list of messages.</returns>
        public async System.Threading.Tasks.Task<IList<Independentsoft.Graph.Teams.ChatMessage>> GetChatMessages(string userId, string chatId)
        {
            // The string is wrapped in a UserId so that string and UserId callers share one path.
            // The query is null, so no options are applied.
            return await GetChatMessages(new Independentsoft.Graph.Users.UserId(userId), chatId, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the messages of a chat.
        /// </summary>
        /// <param name="userId">The user.</param>
        /// <param name="chatId">The chat.</param>
        /// <param name="query">The query options.</param>
        /// <returns>The list of messages.</returns>
        public async System.Threading.Tasks.Task<IList<Independentsoft.Graph.Teams.ChatMessage>> GetChatMessages(string userId, string chatId, Independentsoft.Graph.QueryOptions.Query? query)
        {
            return await GetChatMessages(new Independentsoft.Graph.Users.UserId(userId), chatId, query).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the messages of a chat.
        /// </summary>
        /// <param name="userId">The user.</param>
        /// <param name="chatId">The chat.</param>
        /// <returns>The list of messages.</returns>
        public async System.Threading.Tasks.Task<IList<Independentsoft.Graph.Teams.ChatMessage>> GetChatMessages(Independentsoft.Graph.Users.UserId userId, string chatId)
        {
            return await GetChatMessages(userId, chatId, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the messages of a chat.
        /// </summary>
        /// <param name="userId">The user.</param>
        /// <param name="chatId">The chat.</param>
        /// <param name="query">The query options.</param>
        /// <returns>The list of messages.</returns>
        public async System.Threading.Tasks.Task<IList<Independentsoft.Graph.Teams.ChatMessage>> GetChatMessages(Independentsoft.Graph.Users.UserId userId, string chatId, Independentsoft.Graph.QueryOptions.Query? query)
        {
            // This is the only public overload that reaches the internal call with a user. The
            // other user overloads forward here.
            return await GetChatMessagesInternal(userId, chatId, query).ConfigureAwait(false);
        }
    }
}
