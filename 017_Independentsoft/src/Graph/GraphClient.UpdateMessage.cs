/*
 * Sends partial updates for groups, messages and message rules as PATCH requests carrying JSON.
 * Public overloads fill in defaults (a null property list and a freshly constructed UserId) and
 * funnel into private core methods. Those methods serialize the object with ToUpdateJson, send it
 * through SendAsync, and hand any non-success response to ThrowExceptionAsync along with the URL
 * and body. The message path also parses the response body into a new Message, while the group
 * path ignores the body.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Independentsoft.Graph;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Thin public entry point; all checks and the request itself live in UpdateGroupCore.
        /// </summary>
        public async Task UpdateReadReceiptGroup(Group group, IList<string> propertiesToUpdate = null)
        {
            await UpdateGroupCore(group, propertiesToUpdate).ConfigureAwait(false);
        }

        private async Task UpdateGroupCore(Group group, IList<string> propertiesToUpdate)
        {
            if (group == null)
            {
                throw new ArgumentNullException(nameof(group));
            }

            // Only the Id goes into the URL; the rest of the group travels in the JSON body built
            // next.
            string requestUrl = GetGroupUrl(group.Id);

            // propertiesToUpdate is passed on unchanged, including null, so ToUpdateJson alone
            // decides which fields the body holds.
            string json = group.ToUpdateJson(propertiesToUpdate);

            using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(WebdavMethod.Patch), requestUrl))
            {
                request.Content = new StringContent(json, RequestEncoding, "application/json");

                // On success nothing is read from the response body; it is disposed once the
                // status has been checked.
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        await ThrowExceptionAsync(response, requestUrl, json).ConfigureAwait(false);
                    }
                }
            }
        }

        public async Task<Message> UpdateMessage(Message message)
        {
            return await UpdateMessage(message, null, new UserId()).ConfigureAwait(false);
        }

        public async Task<Message> UpdateMessage(Message message, IList<string> propertiesToUpdate)
        {
            return await UpdateMessage(message, propertiesToUpdate, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Wraps the address in a UserId and goes through the UserId overload, so the property list
        /// ends up null.
        /// </summary>
        public async Task<Message> UpdateMessage(Message message, string emailAddress)
        {
            return await UpdateMessage(message, new UserId(emailAddress)).ConfigureAwait(false);
        }

        public async Task<Message> UpdateMessage(Message message, UserId userId)
        {
            return await UpdateMessage(message, null, userId).ConfigureAwait(false);
        }

        public async Task<Message> UpdateMessage(Message message, IList<string> propertiesToUpdate, UserId userId)
        {
            return await UpdateMessageCore(message, propertiesToUpdate, userId).ConfigureAwait(false);
        }

        private async Task<Message> UpdateMessageCore(Message message, IList<string> propertiesToUpdate, UserId userId)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            // The Id is part of the request URL, so a message without one is rejected before any
            // request is built.
            if (message.Id == null)
            {
                throw new NullReferenceException(nameof(message.Id));
            }

            // For example, a path of "P" and an Id of "A" give the URL "P/A".
            string requestUrl = string.Concat(GetPathById(userId), "/", message.Id);

            string json = message.ToUpdateJson(propertiesToUpdate);

            Message updatedMessage = null;

            using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(WebdavMethod.Patch), requestUrl))
            {
                request.Content = new StringContent(json, RequestEncoding, "application/json");

                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // Parsing consumes the whole body, and the result must be a JSON
                            // object for the cast to succeed.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            // If the parser yields null, no Message is built and the method
                            // returns null even though the status was successful.
                            if (jsonObject != null)
                            {
                                updatedMessage = new Message(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await ThrowExceptionAsync(response, requestUrl, json).ConfigureAwait(false);
                    }
                }
            }

            return updatedMessage;
        }

        /// <summary>
        /// Delegates to the overload with a null property list and a default-constructed UserId,
        /// matching the message overloads.
        /// </summary>
        public async Task<MessageRule> UpdateMessageRule(MessageRule rule)
        {
            return await UpdateMessageRule(rule, null, new UserId()).ConfigureAwait(false);
        }
    }
}
