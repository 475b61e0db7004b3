/*
 * Forwards a mail message with a POST to that message's forward URL, building the JSON body from
 * whichever optional parts are given, and wraps chat-message retrieval for a plain user id string.
 * Every ForwardMessage overload funnels into the five-argument version, which receives null for an
 * absent comment or message and a new UserId() for an absent user. A response that is not
 * successful goes to HandleErrorAsync together with the URL and body that were sent.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph 
{ 
    public partial class GraphClient 
    {
        public async Task ForwardMessage(string id, IList<EmailAddress> toRecipients) 
        {
            await ForwardMessage(id, toRecipients, null, null, new UserId()).ConfigureAwait(false);
        }

        public async Task ForwardMessage(string id, IList<EmailAddress> toRecipients, string comment) 
        {
            await ForwardMessage(id, toRecipients, comment, null, new UserId()).ConfigureAwait(false);
        }

        public async Task ForwardMessage(string id, IList<EmailAddress> toRecipients, string comment, Message message) 
        {
            await ForwardMessage(id, toRecipients, comment, message, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Chains through the four-argument overload, which in turn supplies a new UserId(), so the
        /// result matches passing a null comment and the default user.
        /// </summary>
        public async Task ForwardMessage(string id, IList<EmailAddress> toRecipients, Message message) 
        {
            await ForwardMessage(id, toRecipients, null, message).ConfigureAwait(false);
        }

        public async Task ForwardMessage(string id, IList<EmailAddress> toRecipients, UserId user) 
        {
            await ForwardMessage(id, toRecipients, null, null, user).ConfigureAwait(false);
        }

        public async Task ForwardMessage(string id, IList<EmailAddress> toRecipients, string comment, UserId user) 
        {
            await ForwardMessage(id, toRecipients, comment, null, user).ConfigureAwait(false);
        }

        public async Task ForwardMessage(string id, IList<EmailAddress> toRecipients, Message message, UserId user) 
        {
            await ForwardMessage(id, toRecipients, null, message, user).ConfigureAwait(false);
        }

        public async Task ForwardMessage(string id, IList<EmailAddress> toRecipients, string comment, Message message, UserId user) 
        {
            // Only id is checked; a null toRecipients, comment or message simply leaves that field
            // out of the body.
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            // For id "abc" the URL is whatever GetMessagesUrl returns for the user, followed by
            // ('abc')/forward.
            string requestUrl = GetMessagesUrl(user) + "('" + id + "')/forward";

            string body = "{";

            if (message != null) 
            { 
                body += ODataHelper.GetJsonString("message", message);
            }

            // An empty recipient list is treated like null and adds nothing to the body.
            if (toRecipients != null && toRecipients.Count > 0) 
            {
                body += ODataHelper.GetJsonArray("toRecipients", "emailAddress", toRecipients);
            }

            if (comment != null) 
            {
                body += ODataHelper.GetJsonValue("comment", comment);
            }

            // Removes any trailing comma before the object is closed; when nothing was appended
            // the body ends up as {}.
            body = body.TrimEnd(',');
            body += "}";

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, requestUrl)) 
            {            
                requestMessage.Content = new StringContent(body, this.RequestEncoding, "application/json");

                using (HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
                {
                    if (!responseMessage.IsSuccessStatusCode)
                    {
                        // This method raises nothing itself on a failed status, so what happens
                        // next depends on HandleErrorAsync.
                        await HandleErrorAsync(responseMessage, requestUrl, body).ConfigureAwait(false);
                    }
                }
            }
        }

        /// <summary>
        /// Wraps the string in a UserId and returns the list from the UserId overload unchanged.
        /// </summary>
        public async Task<IList<ChatMessage>> GetAllMessagesFromAllChats(string userId)
        {
            return await GetAllMessagesFromAllChats(new UserId(userId)).ConfigureAwait(false);
        }

        public async Task<IList<ChatMessage>> GetAllMessagesFromAllChats(string userId, Query query)
        {
            return await GetAllMessagesFromAllChats(new UserId(userId), query).ConfigureAwait(false);
        }
    }
} 
