/*
 * Creates a draft forward of an existing mail message by posting to that message's CreateForward
 * endpoint, and returns the message parsed from the JSON reply. The public overloads fill in
 * defaults (a null comment, a null message, a new UserId), and each of them reaches the one
 * internal method. That method builds the JSON body by joining strings, sends it, and then either
 * parses a successful reply or passes a failed one to GetExceptionAsync.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<Message> CreateForwardMessag(string messageId, IList<EmailAddress> toRecipients)
        {
            return await CreateForwardMessag(messageId, toRecipients, null, null, new UserId()).ConfigureAwait(false);
        }

        public async Task<Message> CreateForwardMessag(string messageId, IList<EmailAddress> toRecipients, string comment)
        {
            return await CreateForwardMessag(messageId, toRecipients, comment, null, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// This overload delegates to the four-argument overload, which then supplies the default
        /// UserId, instead of calling the five-argument form directly.
        /// </summary>
        public async Task<Message> CreateForwardMessag(string messageId, IList<EmailAddress> toRecipients, Message message)
        {
            return await CreateForwardMessag(messageId, toRecipients, null, message).ConfigureAwait(false);
        }

        public async Task<Message> CreateForwardMessag(string messageId, IList<EmailAddress> toRecipients, string comment, Message message)
        {
            return await CreateForwardMessag(messageId, toRecipients, comment, message, new UserId()).ConfigureAwait(false);
        }

        public async Task<Message> CreateForwardMessag(string messageId, IList<EmailAddress> toRecipients, UserId userId)
        {
            return await CreateForwardMessag(messageId, toRecipients, null, null, userId).ConfigureAwait(false);
        }

        public async Task<Message> CreateForwardMessag(string messageId, IList<EmailAddress> toRecipients, string comment, UserId userId)
        {
            return await CreateForwardMessag(messageId, toRecipients, comment, null, userId).ConfigureAwait(false);
        }

        public async Task<Message> CreateForwardMessag(string messageId, IList<EmailAddress> toRecipients, Message message, UserId userId)
        {
            return await CreateForwardMessag(messageId, toRecipients, null, message, userId).ConfigureAwait(false);
        }

        public async Task<Message> CreateForwardMessag(string messageId, IList<EmailAddress> toRecipients, string comment, Message message, UserId userId)
        {
            return await CreateForwardMessagInternal(messageId, toRecipients, comment, message, userId).ConfigureAwait(false);
        }

        private async Task<Message> CreateForwardMessagInternal(string messageId, IList<EmailAddress> toRecipients, string comment, Message message, UserId userId)
        {
            // Only messageId is required. toRecipients, comment and message may each be null, and
            // a null one is simply left out of the body.
            if (messageId == null)
            {
                throw new ArgumentNullException(nameof(messageId));
            }

            // The user part of the path comes from GetUserPath, so the same message id resolves
            // under whichever mailbox userId selects.
            string url = GetUserPath(userId) + @"/Messages/" + messageId + @"/CreateForward";

            string data = "{";

            if (message != null)
            {
                // A trailing comma is appended so that a later property can follow; a comma left
                // at the end is trimmed off before the brace closes.
                data += @"""Message"": " + message.ToUpdateJson() + ",";
            }

            // An empty recipient list is skipped just like a null one, so no empty ToRecipients
            // array is sent.
            if (toRecipients != null && toRecipients.Count > 0)
            {
                data += JsonHelper.EmailAddressArrayToJson(@"""ToRecipients"": [", "]", toRecipients);
            }

            if (comment != null)
            {
                data += JsonHelper.PropertyToJson("Comments", comment);
            }

            // TrimEnd strips every trailing comma. With only a message given, the body
            // "{"Message": {...}," becomes "{"Message": {...}}". With nothing optional given, the
            // body is just "{}".
            data = data.TrimEnd(',');

            data += "}";

            // This stays null when the reply body parses to null.
            Message resultMessage = null;

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, url))
            {
                requestMessage.Content = new StringContent(data, RequestEncoding, "application/json");

                using (HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
                {
                    if (responseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The cast expects the top level of the reply to be a JSON object.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                resultMessage = new Message(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // The failed response is handed over together with the url and the request
                        // body. On this path resultMessage stays null unless this call throws.
                        await GetExceptionAsync(responseMessage, url, data).ConfigureAwait(false);
                    }
                }
            }

            return resultMessage;
        }
    }
}
