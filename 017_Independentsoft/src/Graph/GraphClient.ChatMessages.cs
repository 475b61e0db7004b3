/*
 * Adds chat and channel message operations to the partial GraphClient as thin async overloads,
 * each of which awaits one implementation method. The overloads differ only in how they shape
 * their arguments. A missing user becomes null, and a string user id is wrapped in a UserId. A
 * missing Query becomes a new Query, and plain message text is wrapped in a ChatMessage. No
 * overload here builds a request itself, and each one reaches an implementation method directly or
 * through one sibling overload.
 */
using Independentsoft.Graph.Teams;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.QueryOptions;
using System.Net.Http;
using Independentsoft.Graph.Sites;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<ChatMessage> GetChatMessage(string chatId, string messageId)
        {
            // No user is given here, so null is passed as the UserId; the string and UserId
            // overloads below reach the same method with a user set.
            return await GetChatMessageInternalAsync(null, chatId, messageId);
        }

        public async Task<ChatMessage> GetChatMessage(string userId, string chatId, string messageId)
        {
            // The raw string id is wrapped in a new UserId so both user-taking overloads share a
            // single implementation call.
            return await GetChatMessageInternalAsync(new UserId(userId), chatId, messageId);
        }

        public async Task<ChatMessage> GetChatMessage(UserId userId, string chatId, string messageId)
        {
            return await GetChatMessageInternalAsync(userId, chatId, messageId);
        }

        public async Task<IList<ChatMessage>> GetChatMessageReplies(string chatId, string messageId)
        {
            // A freshly constructed Query is supplied, so this path never hands a null query on to
            // the implementation.
            return await GetChatMessageReplies(chatId, messageId, new Query());
        }

        public async Task<IList<ChatMessage>> GetChatMessageReplies(string chatId, string messageId, Query query)
        {
            return await GetChatMessageRepliesImplementation(null, chatId, messageId, query);
        }

        public async Task<IList<ChatMessage>> GetChatMessageReplies(string userId, string chatId, string messageId)
        {
            // Same defaulting as above, but it goes through the string-user overload, which then
            // wraps the id in a UserId.
            return await GetChatMessageReplies(userId, chatId, messageId, new Query());
        }

        public async Task<IList<ChatMessage>> GetChatMessageReplies(string userId, string chatId, string messageId, Query query)
        {
            return await GetChatMessageRepliesImplementation(new UserId(userId), chatId, messageId, query);
        }

        public async Task<IList<ChatMessage>> GetChatMessageReplies(UserId userId, string chatId, string messageId)
        {
            return await GetChatMessageReplies(userId, chatId, messageId, new Query());
        }

        public async Task<IList<ChatMessage>> GetChatMessageReplies(UserId userId, string chatId, string messageId, Query query)
        {
            return await GetChatMessageRepliesImplementation(userId, chatId, messageId, query);
        }

        public async Task<ChatMessage> GetChatMessageReply(string chatId, string messageId, string replyId)
        {
            // Null again stands for no user, matching the chat-only overloads of GetChatMessage
            // and GetChatMessageReplies.
            return await GetChatMessageReplyImplementation(null, chatId, messageId, replyId);
        }
        
        public async Task<ChatMessage> GetChatMessageReply(string userId, string chatId, string messageId, string replyId)
        {
            return await GetChatMessageReplyImplementation(new UserId(userId), chatId, messageId, replyId);
        }

        public async Task<ChatMessage> GetChatMessageReply(UserId userId, string chatId, string messageId, string replyId)
        {
            return await GetChatMessageReplyImplementation(userId, chatId, messageId, replyId);
        }

        public async Task<ChatMessage> SendChatMessage(string chatId, string message)
        {
            // Plain text is wrapped by the ChatMessage(string) constructor, then routed through
            // the ChatMessage overload so both forms share one path.
            return await SendChatMessage(chatId, new ChatMessage(message));
        }

        public async Task<ChatMessage> SendChatMessage(string chatId, ChatMessage message)
        {
            // The work is delegated to SendMessage rather than an implementation method named
            // after this overload, and chatId is passed on unchanged.
            return await SendMessage(chatId, message);
        }

        public async Task<ChatMessage> SendChannelMessage(string teamId, string channelId, string message)
        {
            return await SendChannelMessage(teamId, channelId, new ChatMessage(message));
        }

        public async Task<ChatMessage> SendChannelMessage(string teamId, string channelId, ChatMessage message)
        {
            return await SendChannelMessageImplementation(teamId, channelId, message);
        }

        public async Task<ChatMessage> SendChannelMessageReply(string teamId, string channelId, string messageId, string replyMessage)
        {
            // Reply text is wrapped the same way, so the implementation only ever receives a
            // ChatMessage.
            return await SendChannelMessageReply(teamId, channelId, messageId, new ChatMessage(replyMessage));
        }

        public async Task<ChatMessage> SendChannelMessageReply(string teamId, string channelId, string messageId, ChatMessage replyMessage)
        {
            return await SendChannelMessageReplyImplementation(teamId, channelId, messageId, replyMessage);
        }

        public async Task<Chat> CreateChat(Chat chat)
        {
            // The Chat object is forwarded unchanged, and whatever Chat the implementation returns
            // is passed back.
            return await CreateChatImplementation(chat);
        }
    }
}
