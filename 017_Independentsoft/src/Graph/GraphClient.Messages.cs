using Independentsoft.Graph.Mails;
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Create a new message in the drafts folder.
        /// </summary>
        /// <param name="message">The message object ro create.</param>
        /// <param name="bodyContentType">The body content type of the created message.</param>
        /// <param name="principalId">The principal id to specify on behalf of another user account.</param>
        /// <exception cref="ArgumentNullException">Thrown when message parameter is null.</exception>
        public async Task<Message> CreateMessage(Message message, string bodyContentType, string principalId)
        {
            // Wraps the principal id in a UserId so every overload funnels into the same core
            // method; an id of any value is passed through unchecked here.
            return await CreateMessage(message, bodyContentType, new Users.UserId(principalId)).ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Create a new message in the drafts folder.
        /// </summary>
        /// <param name="message">The message object ro create.</param>
        /// <param name="bodyContentType">The body content type of the created message.</param>
        /// <param name="userId">The user identifier to specify.</param>
        /// <exception cref="ArgumentNullException">Thrown when message parameter is null.</exception>
        public async Task<Message> CreateMessage(Message message, string bodyContentType, Users.UserId userId)
        {
            return await CreateMessageCoreAsync(message, bodyContentType, userId).ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Shared worker for all CreateMessage overloads, so the null check and request handling
        /// live in one place.
        /// </summary>
        private async Task<Message> CreateMessageCoreAsync(Message message, string bodyContentType, Users.UserId userId)
        {
            // The check runs before any URL is built or request sent, so a null message never
            // reaches the service.
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            // The body content type goes into the URL rather than the JSON, so it affects how the
            // service returns the created message.
            string requestUrl = GetMessagesUrl(userId, bodyContentType);
            string postData = message.ToCreateJson();

            // Stays null when the service answers with success but the body parses to no JSON
            // object.
            Message value = null;

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, requestUrl))
            {
                requestMessage.Content = new StringContent(postData, RequestEncoding, "application/json");

                using (HttpResponseMessage response = await SendAsync(requestMessage).ConfigureAwait(continueOnCapturedContext: false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false))
                        {
                            // The cast assumes the response root is a JSON object; a root of
                            // another JSON type would fail the cast here.
                            Independentsoft.Json.Parser.JsonObject jsonObject = (Independentsoft.Json.Parser.JsonObject)new Independentsoft.Json.Parser.JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                value = new Message(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // The URL and posted JSON are passed along so the raised error can report
                        // what was sent.
                        await ThrowExceptionAsync(response, requestUrl, postData).ConfigureAwait(continueOnCapturedContext: false);
                    }
                }
            }

            // Reached with a value only on success; on failure the call above is expected to
            // throw.
            return value;
        }

        /// <summary>
        /// Create message rule
        /// </summary>
        /// <exception cref="ArgumentNullException">Thrown when rule parameter is null.</exception>
        public async Task<MessageRule> CreateMessageRule(MessageRule rule)
        {
            // A default UserId targets the signed-in user's own mailbox rather than another
            // account.
            return await CreateMessageRule(rule, new Users.UserId()).ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Create message rule
        /// </summary>
        /// <param name="principalId">The principal id to specify on behalf of another user account.</param>
        /// <exception cref="ArgumentNullException">Thrown when rule parameter is null.</exception>
        public async Task<MessageRule> CreateMessageRule(MessageRule rule, string principalId)
        {
            return await CreateMessageRule(rule, new Users.UserId(principalId)).ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Create message rule
        /// </summary>
        /// <param name="userId">The user identifier to specify.</param>
        /// <exception cref="ArgumentNullException">Thrown when rule parameter is null.</exception>
        public async Task<MessageRule> CreateMessageRule(MessageRule rule, Users.UserId userId)
        {
            return await CreateMessageRuleCoreAsync(rule, userId).ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Mirrors CreateMessageCoreAsync step for step, differing only in the URL, the posted JSON
        /// and the parsed type.
        /// </summary>
        private async Task<MessageRule> CreateMessageRuleCoreAsync(MessageRule rule, Users.UserId userId)
        {
            if (rule == null)
            {
                // The exception names "message" even though the parameter is rule, so callers
                // inspecting ParamName see that name.
                throw new ArgumentNullException("message");
            }

            string requestUrl = GetMessageRulesUrl(userId);
            string postData = rule.ToCreateJson();

            MessageRule value = null;

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, requestUrl))
            {
                requestMessage.Content = new StringContent(postData, RequestEncoding, "application/json");

                using (HttpResponseMessage response = await SendAsync(requestMessage).ConfigureAwait(continueOnCapturedContext: false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false))
                        {
                            // The response root is cast to a JSON object, so any other root type
                            // fails here instead of returning null.
                            Independentsoft.Json.Parser.JsonObject jsonObject = (Independentsoft.Json.Parser.JsonObject)new Independentsoft.Json.Parser.JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                value = new MessageRule(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await ThrowExceptionAsync(response, requestUrl, postData).ConfigureAwait(continueOnCapturedContext: false);
                    }
                }
            }

            return value;
        }
    }
}
