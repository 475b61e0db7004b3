/*
 * Fetches three kinds of remote resource by HTTP GET: the status of an asynchronous job at a
 * monitor URL, a single team, and a team's channels. Each request goes through the shared
 * SendAsync. On a success status, the body is parsed as a JSON object and wrapped in a model type.
 * On any other status, the response and URI go to HandleError, and if that returns, the method
 * hands back its initial value. The public GetTeam and GetTeamChannels overloads only forward to
 * private Ex methods that do this work.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

using Independentsoft.Graph.Files;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Teams;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<AsyncJobStatus> GetDriveRootItemContentStatusAsync(string monitorUrl)
        {
            if (monitorUrl == null)
            {
                throw new ArgumentNullException("monitorUrl");
            }

            // The monitor URL is used verbatim as the request URI, with nothing prefixed or
            // appended.
            String uri = monitorUrl;

            AsyncJobStatus asyncJobStatus = null;

            using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                using (HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false))
                {
                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The parsed value is cast straight to JsonObject, so a body whose top
                            // level is another JSON kind makes the cast throw
                            // InvalidCastException.
                            JsonObject json = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            // If parsing yields null, asyncJobStatus keeps its initial null and
                            // that is what the caller receives.
                            if (json != null)
                            {
                                asyncJobStatus = new AsyncJobStatus(json);
                            }
                        }
                    }
                    else
                    {
                        // If HandleError returns instead of throwing, asyncJobStatus is still null
                        // and is returned as such.
                        await HandleError(httpResponseMessage, uri, null).ConfigureAwait(false);
                    }
                }
            }

            return asyncJobStatus;
        }

        public async Task<Team> GetTeam(string teamId)
        {
            return await GetTeamEx(teamId).ConfigureAwait(false);
        }

        public async Task<IList<Channel>> GetTeamChannels(string teamId)
        {
            // Passing a null query means the channels URL is requested with no query text added.
            return await GetTeamChannels(teamId, null).ConfigureAwait(false);
        }

        public async Task<IList<Channel>> GetTeamChannels(string teamId, Query query)
        {
            return await GetTeamChannelsEx(teamId, query).ConfigureAwait(false);
        }

        private async Task<IList<Channel>> GetTeamChannelsEx(string teamId, Query query)
        {
            if (teamId == null)
            {
                throw new ArgumentNullException("teamId");
            }

            string uri = GetChannelsUrl(teamId);

            if (query != null)
            {
                // The query's text is concatenated with no separator inserted, so the base URL and
                // query.ToString() must together form a valid URL.
                uri += query.ToString();
            }

            // The list is created before the request, so the caller gets an empty list rather than
            // null when the body parses to null or HandleError returns.
            var channels = new List<Channel>();

            using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                using (HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false))
                {
                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject json = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (json != null)
                            {
                                // Only the entries of this response's value array are read, and
                                // each must be a JSON object. For example, a body whose value
                                // array holds three objects gives a list of three Channels in the
                                // same order.
                                foreach (JsonObject val in json.GetArrayValues("value"))
                                {
                                    Channel channel = new Channel(val);
                                    channels.Add(channel);
                                }
                            }
                        }
                    }
                    else
                    {
                        await HandleError(httpResponseMessage, uri, null).ConfigureAwait(false);
                    }
                }
            }

            return channels;
        }

        private async Task<Team> GetTeamEx(string teamId)
        {
            if (teamId == null)
            {
                throw new ArgumentNullException("teamId");
            }

            // Unlike the channels lookup, no query options can be added to the team URL.
            String uri = GetTeamUrl(teamId);

            Team team = null;

            using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                using (HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false))
                {
                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject json = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (json != null)
                            {
                                team = new Team(json);
                            }
                        }
                    }
                    else
                    {
                        // On a failed status with HandleError returning normally, team stays null
                        // and null is returned.
                        await HandleError(httpResponseMessage, uri, null).ConfigureAwait(false);
                    }
                }
            }

            return team;
        }
    }
}
