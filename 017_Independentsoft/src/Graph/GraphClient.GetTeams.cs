/*
 * Reads team data over HTTP: the members of one team and the teams a user has joined, plus a
 * parameterless user lookup. Public methods pass through to an overload or a private worker. Each
 * worker builds an endpoint, sends a GET through SendAsync, and turns every entry of the JSON
 * "value" array into a model object. Non-success responses go to ThrowException along with the
 * endpoint.
 */
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient //Teams
    {
        /// <summary>
        /// Awaits the private worker, which does the request and parsing.
        /// </summary>
        public async Task<IList<ConversationMember>> GetTeamMembers(string id, QueryOptions.Query query)
        {
            return await GetTeamMembersInternal(id, query).ConfigureAwait(false);
        }

        private async Task<IList<ConversationMember>> GetTeamMembersInternal(string id, QueryOptions.Query query)
        {
            // A null id is rejected before any endpoint is built or request sent.
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            // The members path is appended to the team's base URI, so the id must form a valid URI
            // segment.
            string endpoint = TeamUri(id) + "/members";

            if (query != null)
            {
                // Query options are appended as text to the members endpoint, so their ToString
                // output must already be in query-string form.
                endpoint += query.ToString();
            }

            // The list is created before the request so that a body that is not a JSON object
            // still yields an empty list.
            IList<ConversationMember> result = new List<ConversationMember>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, endpoint))
            {
                using HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false);

                if (response.IsSuccessStatusCode)
                {
                    using Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
                    
                    // The parse result is cast with "as", so an array or scalar body becomes null
                    // and is skipped instead of throwing.
                    JsonObject jsonObject = new JsonParser(new StreamReader(stream)).Parse() as JsonObject;
                    if (jsonObject != null)
                    {
                        // Entries keep response order, so a "value" array with three objects gives
                        // a three-item list in that order.
                        foreach (JsonValue value in jsonObject.GetArrayValues("value"))
                        {
                            ConversationMember conversationMember = new ConversationMember(value as JsonObject);
                            result.Add(conversationMember);
                        }
                    }
                }
                else
                {
                    await ThrowException(response, endpoint, null).ConfigureAwait(false);
                }
            }

            return result;
        }

        /// <summary>
        /// Same as passing a null query, so the bare members endpoint is requested.
        /// </summary>
        public async Task<IList<ConversationMember>> GetTeamMembers(string id)
        {
            return await GetTeamMembers(id, null).ConfigureAwait(false);
        }

        public async Task<IList<Team>> GetTeams(UserId user)
        {
            return await GetTeamsInternal(user).ConfigureAwait(false);
        }

        private async Task<IList<Team>> GetTeamsInternal(UserId user)
        {
            // Unlike the members lookup, a null user is not checked here and goes straight to
            // JoinedTeamsUri.
            string endpoint = JoinedTeamsUri(user);

            IList<Team> result = new List<Team>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, endpoint))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
                        
                        JsonObject jsonObject = new JsonParser(new StreamReader(stream)).Parse() as JsonObject;
                        if (jsonObject != null)
                        {
                            foreach (JsonValue value in jsonObject.GetArrayValues("value"))
                            {
                                Team team = new Team(value as JsonObject);
                                result.Add(team);
                            }
                        }
                    }
                    else
                    {
                        await ThrowException(response, endpoint, null).ConfigureAwait(false);
                    }
                }
            }

            return result;
        }

        public async Task<IList<Team>> GetTeams()
        {
            // The cast picks the UserId overload and passes null as the user.
            return await GetTeams((UserId)null).ConfigureAwait(false);
        }

        public async Task<User> GetUser()
        {
            // Passes a newly constructed UserId to the GetUser overload.
            return await GetUser(new UserId()).ConfigureAwait(false);
        }
    }
}
