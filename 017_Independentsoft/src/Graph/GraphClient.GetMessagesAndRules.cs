using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Mails;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Gets all message rules.
        /// </summary>
        /// <param name="userId">The identifier of the user (required only for application permissions).</param>
        /// <returns>Returns all message rules.</returns>
        public async Task<IList<MessageRule>> GetMessageRules(UserId userId)
        {
            // Passing null skips query options, so the URL is exactly the rules URL for this user.
            return await GetMessageRules(userId, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets all message rules.
        /// </summary>
        /// <param name="userId">The identifier of the user (required only for application permissions).</param>
        /// <param name="queryOptions">Query options.</param>
        /// <returns>Returns all message rules.</returns>
        public async Task<IList<MessageRule>> GetMessageRules(string userId, Query queryOptions)
        {
            // The string is wrapped in a UserId so all overloads share one code path for URL
            // building and error handling.
            return await GetMessageRules(new UserId(userId), queryOptions).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets all message rules.
        /// </summary>
        /// <param name="userId">The identifier of the user (required only for application permissions).</param>
        /// <param name="queryOptions">Query options.</param>
        /// <returns>Returns all message rules.</returns>
        public async Task<IList<MessageRule>> GetMessageRules(UserId userId, Query queryOptions)
        {
            string urlStr = GetMessageRulesUrl(userId);

            if (queryOptions != null)
            {
                // Query options are appended verbatim, so their string form must carry its own
                // leading separator; a null query leaves the URL as GetMessageRulesUrl built it.
                urlStr += queryOptions.ToString();
            }

            // Created before the request so that every path that returns normally hands back a
            // list, never null.
            IList<MessageRule> messageRules = new List<MessageRule>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, urlStr))
            {
                using (HttpResponseMessage response = await GetHttpResponseMessageAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject valueObject = new JsonParser(new StreamReader(responseStream)).Parse() as JsonObject;

                            // A body that parses to something other than a JSON object yields an
                            // empty list rather than an error.
                            if (valueObject != null)
                            {
                                // Rules are read from the "value" array of the response object, in
                                // the order the service returned them.
                                foreach (JsonValue i in valueObject.GetArrayValues(Constants.value))
                                {
                                    // Array elements that are not objects are passed on as null,
                                    // so MessageRule must cope with a null argument.
                                    MessageRule messageRule = new MessageRule(i as JsonObject);

                                    messageRules.Add(messageRule);
                                }
                            }
                        }
                    }
                    else
                    {
                        // On a failed status the body goes to GetJsonObjectAsync only for its
                        // error handling; its result is discarded, and if it returns without
                        // throwing the caller gets an empty list.
                        await GetJsonObjectAsync(response, urlStr, null).ConfigureAwait(false);
                    }
                }
            }

            return messageRules;
        }

        /// <summary>
        /// Gets all messages.
        /// </summary>
        /// <returns>Returns all messages.</returns>
        public async Task<IList<Message>> GetMessages()
        {
            // A default UserId stands for the signed-in user, which is the case with delegated
            // permissions.
            return await GetMessages(new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets all messages.
        /// </summary>
        /// <param name="mailFolder">The mail folder.</param>
        /// <returns>Returns all messages.</returns>
        public async Task<IList<Message>> GetMessages(StandardMailboxFolder mailFolder)
        {
            // The standard folder is turned into its folder string here, so both folder overloads
            // end in the string-identifier path.
            return await GetMessages(mailFolder.ToFolderString()).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets all messages.
        /// </summary>
        /// <param name="mailFolderId">The mail folder identifier.</param>
        /// <returns>Returns all messages.</returns>
        public async Task<IList<Message>> GetMessages(string mailFolderId)
        {
            return await GetMessages(mailFolderId, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets all messages.
        /// </summary>
        /// <param name="queryOptions">Query options.</param>
        /// <returns>Returns all messages.</returns>
        public async Task<IList<Message>> GetMessages(Query queryOptions)
        {
            return await GetMessages(new UserId(), queryOptions).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets all messages.
        /// </summary>
        /// <param name="mailFolder">The mail folder.</param>
        /// <param name="queryOptions">Query options.</param>
        /// <returns>Returns all messages.</returns>
        public async Task<IList<Message>> GetMessages(StandardMailboxFolder mailFolder, Query queryOptions)
        {
            // Same conversion as the single-argument overload, with the query options passed
            // through unchanged.
            return await GetMessages(mailFolder.ToFolderString(), queryOptions).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets all messages.
        /// </summary>
        /// <param name="mailFolderId">The mail folder identifier.</param>
        /// <param name="queryOptions">Query options.</param>
        /// <returns>Returns all messages.</returns>
        public async Task<IList<Message>> GetMessages(string mailFolderId, Query queryOptions)
        {
            return await GetMessages(mailFolderId, new UserId(), queryOptions).ConfigureAwait(false);
        }
    }
}
