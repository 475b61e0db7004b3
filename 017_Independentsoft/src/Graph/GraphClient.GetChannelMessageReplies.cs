/*
 * Fetches calendars and chat-message replies with HTTP GET and turns the JSON responses into model
 * objects. Each public overload hands off to a method that builds the request URI with a helper,
 * sends it through SendAsync and, on a success status, parses the body. The list readers walk the
 * response's "value" array and wrap each element. The single-reply reader wraps the whole
 * top-level object. A non-success response, together with its request URI, goes to
 * ThrowExceptionAsync.
 */
using System;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<IList<Calendar>>  GetCalendars(UserId userId)
        {
            // The cast gives the null literal a type, so this call binds to the CalendarGroupId
            // overload; the group id passed on is null.
            return await GetCalendars((CalendarGroupId)null, userId).ConfigureAwait(false);
        }

        /// <summary>
        /// Wraps both raw strings in their id types and delegates, so string callers share one
        /// request path with typed callers.
        /// </summary>
        public async Task<IList<Calendar>> GetCalendars(string groupId, string userId)
        {
            return await GetCalendars(new CalendarGroupId(groupId), new UserId(userId)).ConfigureAwait(false);
        }

        public async Task<IList<Calendar>>  GetCalendars(CalendarGroupId groupId, UserId userId)
        {
            return await GetCalendarsInternal(groupId, userId).ConfigureAwait(false);
        }

        private async Task<IList<Calendar>> GetCalendarsInternal(CalendarGroupId groupId, UserId userId)
        {
            // The third argument is null, so the URI is built from the user and group ids alone.
            string requestUri = GetCalendarsRequestUri(userId, groupId, null);

            // The list is created before the request, so a success whose body parses to null comes
            // back as an empty list rather than null.
            List<Calendar> calendars = new List<Calendar>();

            using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, requestUri))
            using (HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false))
            {
                if (httpResponseMessage.IsSuccessStatusCode)
                {
                    using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        // The parsed root is cast to JsonObject; a JSON body whose top level is
                        // not an object makes this cast throw InvalidCastException.
                        JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();
                        if (jsonObject != null)
                        {
                            // Each element of the "value" array is cast to JsonObject and becomes
                            // one Calendar, kept in response order.
                            foreach (JsonValue value in jsonObject.GetArrayValues("value"))
                            {
                                Calendar calendar = new Calendar((JsonObject)value);
                                calendars.Add(calendar);
                            }
                        }
                    }
                }
                else
                {
                    // If ThrowExceptionAsync returns instead of throwing, control falls through
                    // and the empty list is returned.
                    await ThrowExceptionAsync(httpResponseMessage, requestUri, null).ConfigureAwait(false);
                    
                }
            }

            return calendars;
        }

        public async Task<IList<ChatMessage>> GetChannelMessageReplies(string teamId, string channelId, string messageId)
        {
            // Passes a null query.
            return await GetChannelMessageReplies(teamId, channelId, messageId, null).ConfigureAwait(false);
        }

        public async Task<IList<ChatMessage>> GetChannelMessageReplies(string teamId, string channelId, string messageId, Query query)
        {
            // The URI is built from the three ids; unlike the single-reply read, no null checks
            // run on them first.
            string requestUri = GetChannelMessageRepliesRequestUri(teamId, channelId, messageId);

            List<ChatMessage> chatMessages = new List<ChatMessage>();

            using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, requestUri))
            using (HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false))
            {
                if (httpResponseMessage.IsSuccessStatusCode)
                {

                    using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();
                        if (jsonObject != null)
                        {
                            foreach (JsonValue value in jsonObject.GetArrayValues("value"))
                            {
                                // Each element of "value" becomes one ChatMessage, so a response
                                // holding three replies yields a list of three.
                                ChatMessage chatMessage = new ChatMessage((JsonObject)value);
                                chatMessages.Add(chatMessage);
                            }
                        }
                    }
                }
                else
                {
                    await ThrowExceptionAsync(httpResponseMessage, requestUri, null).ConfigureAwait(false);
                    
                }
            }

            return chatMessages;
        }

        public async Task<ChatMessage> GetChannelMessageReply(string teamId, string channelId, string messageId)
        {
            return await GetChannelMessageReplyInternal(teamId, channelId, messageId).ConfigureAwait(false);
        }

        private async Task<ChatMessage> GetChannelMessageReplyInternal(string teamId, string channelId, string messageId)
        {
            // All three ids are checked before any URI is built or request is sent, so a null id
            // fails at once with the offending parameter's name.
            if (teamId == null)
            {
                throw new ArgumentNullException(nameof(teamId));
            }

            if (channelId == null)
            {
                throw new ArgumentNullException(nameof(channelId));
            }

            if (messageId == null)
            {
                throw new ArgumentNullException(nameof(messageId));
            }

            string requestUri = GetChannelMessageReplyRequestUri(teamId, channelId, messageId);
            // Stays null unless a success body parses to a non-null object, so callers may get
            // null back instead of an exception.
            ChatMessage chatMessage = null;

            using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, requestUri))
            using (HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false))
            {
                if (httpResponseMessage.IsSuccessStatusCode)
                {

                    using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();
                        if (jsonObject != null)
                        {
                            // The whole response object is the message here, unlike the list
                            // readers, which unwrap a "value" array.
                            chatMessage = new ChatMessage(jsonObject);
                        }
                    }
                }
                else
                {
                    await ThrowExceptionAsync(httpResponseMessage, requestUri, null).ConfigureAwait(false);
                    
                }
            }

            return chatMessage;
        }
    }
}
