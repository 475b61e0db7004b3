/*
 * Fetches a SharePoint site or the sharing permissions of a drive item from Microsoft Graph. Every
 * GetSite overload funnels into GetSiteCore, which builds the URL with GetSiteUrl, sends a GET
 * through SendRequest and, on success, parses the JSON body into a Site. GetSharingPermissions
 * follows the same request, parse and failure path, but turns the response's "value" array into a
 * list. Failed responses go to HandleFailedResponse. The GetSitePages overloads only forward to a
 * three-argument overload, with null as its second argument.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Sites;
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    /// <summary>A client supporting Microsoft Graph service.</summary>
    public partial class GraphClient
    {
        /// <summary>
        /// Passes null for both the name and the id, so the URL depends entirely on how GetSiteUrl
        /// treats two nulls.
        /// </summary>
        public async Task<Site> GetSite()
        {
            return await GetSite(null, null).ConfigureAwait(false);
        }

        public async Task<Site> GetSite(ResourceId id)
        {
            return await GetSite(null, id).ConfigureAwait(false);
        }

        public async Task<Site> GetSite(string siteName)
        {
            return await GetSite(siteName, null).ConfigureAwait(false);
        }

        public async Task<Site> GetSite(string siteName, ResourceId id)
        {
            return await GetSiteCore(siteName, id).ConfigureAwait(false);
        }

        private async Task<Site> GetSiteCore(string siteName, ResourceId id)
        {
            string url = GetSiteUrl(id, siteName);

            // Stays null if the body parses to null JSON, or if HandleFailedResponse returns
            // without throwing.
            Site site = null;

            using (var request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendRequest(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (System.IO.Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The parse result is cast to JsonObject, so a top-level JSON array
                            // would throw InvalidCastException rather than give null.
                            JsonObject? json = (JsonObject?)new JsonParser(new StreamReader(stream)).Parse();

                            if (json != null)
                            {
                                site = new Site(json);
                            }
                        }
                    }
                    else
                    {
                        await HandleFailedResponse(response, url, null).ConfigureAwait(false);
                    }
                }
            }

            return site;
        }

        public async Task<IList<SitePage>> GetSitePages(string siteId)
        {
            return await GetSitePages(siteId, null, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Fills in null for the three-argument overload's middle parameter and keeps the caller's
        /// query.
        /// </summary>
        public async Task<IList<SitePage>> GetSitePages(string siteId, Independentsoft.Graph.QueryOptions.Query query = null)
        {
            return await GetSitePages(siteId, null, query).ConfigureAwait(false);
        }


        public async Task<IList<Independentsoft.Graph.Files.SharingPermission>> GetSharingPermissions(string itemId, ResourceId id)
        {
            // Rejects a null itemId up front, because the URL is built from it.
            if (itemId == null)
            {
                throw new ArgumentNullException(nameof(itemId));
            }

            // The resource id goes to GetDriveItemUrl to locate the item, and the permissions
            // collection sits one segment below it.
            string url = GetDriveItemUrl(id, itemId) + "/permissions";

            // Created before the request, so callers get an empty list instead of null when the
            // JSON is null or a failure is handled without an exception.
            IList<Independentsoft.Graph.Files.SharingPermission> items = new List<Independentsoft.Graph.Files.SharingPermission>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendRequest(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject? json = (JsonObject?)new JsonParser(new StreamReader(stream)).Parse();

                            if (json != null)
                            {
                                foreach (JsonValue jsonValue in json.GetArrayValues("value"))
                                {
                                    // Each element of "value" is cast to JsonObject, so a
                                    // non-object entry throws InvalidCastException.
                                    Independentsoft.Graph.Files.SharingPermission item = new Independentsoft.Graph.Files.SharingPermission((JsonObject)jsonValue);
                                    items.Add(item);
                                }
                            }
                        }
                    }
                    else
                    {
                        await HandleFailedResponse(response, url, null).ConfigureAwait(false);
                    }
                }
            }

            return items;
        }
    }
}
