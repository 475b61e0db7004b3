using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Teams;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// A message id with no user sends from the signed-in user, through a default UserId.
        /// </summary>
        public async Task SendMessage(string id)
        {
            await SendMessage(id, new UserId()).ConfigureAwait(false);
        }

        public async Task SendMessage(string id, string userId)
        {
            await SendMessage(id, new UserId(userId)).ConfigureAwait(false);
        }

        /// <summary>
        /// Sending a stored message by id goes through SendExistingMessage, while a Message object
        /// goes through SendMailMessage.
        /// </summary>
        public async Task SendMessage(string id, UserId userId)
        {
            await SendExistingMessage(id, userId).ConfigureAwait(false);
        }

        /// <summary>
		/// Sends as a Teams message any chat message that has already been created.
		/// </summary>
        /// <param name="id">The identifier of the chat.</param>
        /// <param name="message">The chat message.</param>
        public async Task<ChatMessage> SendMessage(string id, ChatMessage message)
        {
            // Both arguments are checked before any URL or JSON is built, so a null never reaches
            // the request.
            if(id == null)
			{
                throw new ArgumentNullException(nameof(id));
			}

            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            var url = GetChatMessagesUrl(id);

            string json = message.ToCreateJson();

            // Stays null unless a success response parses to a JSON object, so callers must handle
            // a null chat message.
            ChatMessage result = null;

            using (var request = new HttpRequestMessage(HttpMethod.Post, url))
            {
                request.Content = new StringContent(json, RequestEncoding, "application/json");

                using (var response = await SendRequest(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (var stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The whole body is parsed as one JSON object; a body whose root is
                            // not an object fails this cast with InvalidCastException rather than
                            // returning null.
                            var jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            // A parse that yields null leaves the result null, so a successful
                            // call can still return null to the caller.
                            if (jsonObject != null)
                            {
                                result = new ChatMessage(jsonObject);
                            }
                        }
                    }
                    else
                    { 
                        // Only the non-success path reaches Validate; it receives the URL and
                        // request JSON so failures can be reported with what was sent. If Validate
                        // returns without throwing, the method returns null.
                        await Validate(response, url, json).ConfigureAwait(false);
                    }
                }
            }                

            return result;
        }

        /// <summary>
        /// Sends as an email message any message that has already been created.
        /// </summary>
        /// <param name="message">The message to send.</param>
        public async Task SendMessage(Message message)
        {
            // Omitting the flag keeps a copy in sent items by default.
            await SendMessage(message, true).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends as an email message any message that has already been created.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="saveToSentItems">if set to <c>true</c> [save to sent items].</param>
        public async Task SendMessage(Message message, bool saveToSentItems)
        {
            await SendMessage(message, saveToSentItems, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends as an email message any message that has already been created by the specific user.
        /// </summary>
        /// <param name="message">The message to send.</param>
        /// <param name="userId">The user id.</param>
        public async Task SendMessage(Message message, string userId)
        {
            // A string user id still keeps a copy in sent items, matching the overload without a
            // user.
            await SendMessage(message, true, new UserId(userId)).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends as an email message any message that has already been created by the specific user.
        /// </summary>
        /// <param name="message">The message to send.</param>
        /// <param name="saveToSentItems">if set to <c>true</c> [save to sent items].</param>
        /// <param name="userId">The user id.</param>
        public async Task SendMessage(Message message, bool saveToSentItems, string userId)
        {
            await SendMessage(message, saveToSentItems, new UserId(userId)).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends as an email message any message that has already been created by the specific user.
        /// </summary>
        /// <param name="message">The message to send.</param>
        /// <param name="userId">The user id.</param>
        public async Task SendMessage(Message message, UserId userId)
        {
            await SendMessage(message, true, userId).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends as an email message any message that has already been created by the specific user.
        /// </summary>
        /// <param name="message">The message to send.</param>
        /// <param name="saveToSentItems">if set to <c>true</c> [save to sent items].</param>
        /// <param name="userId">The user id.</param>
        public async Task SendMessage(Message message, bool saveToSentItems, UserId userId)
        {
            await SendMailMessage(message, saveToSentItems, userId).ConfigureAwait(false);
        }
    }
}
