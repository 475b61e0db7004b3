/*
 * Runs site searches and fetches a standard drive folder against the Graph service, and exposes
 * lookups of async job status, all as members of the partial GraphClient. The site and folder
 * calls go through private Internal methods that build a URL, send a GET through SendHttpMessage
 * and parse the response body with JsonParser. On a non-success status the response goes to
 * UpdateUrlFromResponse, and the method returns what it has so far: an empty list for sites or
 * null for the folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Files;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {

        /// <summary>
        /// Overload without query options; it passes a null query, so the URL gets no query string.
        /// </summary>
        public async Task<IList<Independentsoft.Graph.Sites.Site>> GetSites(string search, ResourceId at)
        {
            return await GetSites(search, at, null).ConfigureAwait(false);
        }

        public async Task<IList<Independentsoft.Graph.Sites.Site>> GetSites(string search, Independentsoft.Graph.QueryOptions.Query query)
        {
            return await GetSites(search, null, query).ConfigureAwait(false);
        }

        public async Task<IList<Independentsoft.Graph.Sites.Site>> GetSites(string search, ResourceId at, Independentsoft.Graph.QueryOptions.Query query)
        {
            return await GetSitesInternal(search, at, query).ConfigureAwait(false);
        }

        /// <summary>
        /// The result is never null: it stays empty when the request fails or the body parses to
        /// null.
        /// </summary>
        private async Task<IList<Independentsoft.Graph.Sites.Site>> GetSitesInternal(string search, ResourceId at, Independentsoft.Graph.QueryOptions.Query query)
        {
            string url = GetGraphUrlForSitesSearch(at, search);

            if (query != null)
            {
                // The query's string form is appended as it is, with no separator added here.
                url += query.ToString();
            }

            IList<Independentsoft.Graph.Sites.Site> sites = new List<Independentsoft.Graph.Sites.Site>();

            using (HttpRequestMessage getMessage = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendHttpMessage(getMessage).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // Each element of the "value" array becomes one Site. The cast
                                // means an element that is not a JSON object throws
                                // InvalidCastException instead of being skipped.
                                foreach (JsonValue jsonValue in jsonObject.GetArrayValues("value"))
                                {
                                    Independentsoft.Graph.Sites.Site entry = new Independentsoft.Graph.Sites.Site((JsonObject)jsonValue);
                                    sites.Add(entry);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The result of UpdateUrlFromResponse is not used here; if it returns
                        // normally, the caller gets the empty list.
                        await UpdateUrlFromResponse(response, url, null).ConfigureAwait(false);
                    }
                }
            }

            return sites;
        }

        public async Task<DriveItem> GetSpecialFolder(StandardDriveFolder folder)
        {
            return await GetSpecialFolderInternal(folder).ConfigureAwait(false);
        }

        private async Task<DriveItem> GetSpecialFolderInternal(StandardDriveFolder folder)
        {
            // None is rejected before any request is sent, and the exception names the folder
            // parameter.
            if (folder == StandardDriveFolder.None)
            {
                throw new ArgumentNullException(nameof(folder));
            }

            // The folder's path segment from EnumUtil.ParseStandardDriveFolder is appended
            // directly to the base Graph URL.
            string url = string.Concat(GetGraphUrl(), "", EnumUtil.ParseStandardDriveFolder(folder));

            // This stays null unless the status is a success and the body parses to a non-null
            // object.
            DriveItem driveItem = null;

            using (HttpRequestMessage getMessage = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendHttpMessage(getMessage).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                driveItem = new DriveItem(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await UpdateUrlFromResponse(response, url, null).ConfigureAwait(false);
                    }
                }
            }

            return driveItem;
        }

        /// <summary>
        /// The monitor URL is passed unchanged to GetDriveRootItemContentStatusAsync, which
        /// produces the status.
        /// </summary>
        public async Task<AsyncJobStatus> GetAsyncJobStatus(string monitorUrl)
        {
            return await GetDriveRootItemContentStatusAsync(monitorUrl).ConfigureAwait(false);
        }
    }
}
