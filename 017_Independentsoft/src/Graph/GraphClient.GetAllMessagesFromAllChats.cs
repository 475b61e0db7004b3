using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
#if REPEAT  // GetChats(UserId) calls GetChats(UserId, Query), held only by GraphClient.44.cs (another design, out of the build); GetChannelMessages(string, string) repeats the copy in GraphClient.teams.cs, which is built
        /// <summary>
        /// Overloads without query options forward null, so the full options overload runs with no
        /// narrowing applied.
        /// </summary>
        public async Task<IList<Independentsoft.Graph.Teams.Chat>> GetChats(UserId userId)
        {
            // ConfigureAwait(false) keeps the continuation off the caller's synchronization
            // context, so callers that block on the task do not deadlock.
            return await GetChats(userId, null).ConfigureAwait(false);
        }

        public async Task<IList<ChatMessage>> GetChannelMessages(string teamId, string channelId)
        {
            return await GetChannelMessages(teamId, channelId, null).ConfigureAwait(false);
        }
#endif

#if REPEAT  // repeat of the copy in GraphClient.GetChannelMessageReplies.cs, which is built
        public async Task<IList<ChatMessage>> GetChannelMessageReplies(string teamId, string channelId, string messageId)
        {
            return await GetChannelMessageReplies(teamId, channelId, messageId, null).ConfigureAwait(false);
        }
#endif

#if REPEAT  // repeat of the copy in GraphClient.ForwardMessage.cs, which is built
        public async Task<IList<ChatMessage>> GetAllMessagesFromAllChats(string userId)
        {
            return await GetAllMessagesFromAllChats(userId, null).ConfigureAwait(false);
        }
#endif

        public async Task<IList<ChatMessage>> GetAllMessagesFromAllChats(UserId userId)
        {
            return await GetAllMessagesFromAllChats(userId, null).ConfigureAwait(false);
        }

#if REPEAT  // repeat of the copy in GraphClient.GetChatMessages.cs, which is built
        public async Task<IList<ChatMessage>> GetChatMessages(string chatId)
        {
            // The cast is needed because GetChatMessages(string, null) would otherwise be
            // ambiguous with the (userId, chatId) overload taking two strings, and a compile error
            // would result.
            return await GetChatMessages(chatId, (QueryOptions.Query)null).ConfigureAwait(false);
        }

        public async Task<IList<ChatMessage>> GetChatMessages(string userId, string chatId)
        {
            return await GetChatMessages(userId, chatId, null).ConfigureAwait(false);
        }

        public async Task<IList<ChatMessage>> GetChatMessages(UserId userId, string chatId)
        {
            return await GetChatMessages(userId, chatId, null).ConfigureAwait(false);
        }
#endif
    }
}
