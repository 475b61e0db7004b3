/*
 * Fetches a user's mailbox settings with an HTTP GET and turns the JSON body into an
 * AutomaticRepliesSettings object. The public overloads accept a string or a UserId and all reach
 * one private method, which builds the URL with GetUsersUrl, sends it through SendRequest and
 * parses the reply. A failed status is passed to HandleException.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Users;


namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
        /// <summary>
        /// Get a user's current mailbox settings.
        /// </summary>
        public async Task<AutomaticRepliesSettings> GetAutomaticRepliesSettings()
        {
            return await GetAutomaticRepliesSettings(new UserId("")).ConfigureAwait(false);
        }

        /// <summary>
        /// Get a user's current mailbox settings.
        /// </summary>
        public async Task<AutomaticRepliesSettings> GetAutomaticRepliesSettings(string userEmail)
        {
            return await GetAutomaticRepliesSettings(new UserId(userEmail)).ConfigureAwait(false);
        }

        /// <summary>
        /// Get a user's current mailbox settings.
        /// </summary>
        public virtual async Task<AutomaticRepliesSettings> GetAutomaticRepliesSettings(UserId userId)
        {
            // Being virtual, a subclass can override this, and both overloads above dispatch
            // through it.
            return await GetAutomaticRepliesSettingsInternal(userId).ConfigureAwait(false);
        }

        private async Task<AutomaticRepliesSettings> GetAutomaticRepliesSettingsInternal(UserId userId)
        {
            string path = GetUsersUrl(userId) + "/mailboxSettings";
            AutomaticRepliesSettings result = null;

            using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("GET"), path))
            {
                // The using blocks dispose the response, and the request above, even if parsing
                // throws.
                using (var response = await SendRequest(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (var stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The cast throws InvalidCastException if the parser returns anything
                            // other than a JsonObject, such as an array.
                            Independentsoft.Json.Parser.JsonObject jsonObject = (Independentsoft.Json.Parser.JsonObject)new Independentsoft.Json.Parser.JsonParser(new System.IO.StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                result = new AutomaticRepliesSettings(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // If HandleException returns instead of throwing, result is still null and
                        // that null is returned.
                        await HandleException(response, path, null).ConfigureAwait(false);
                    }
                }
            }

            return result;
        }
	}
}
