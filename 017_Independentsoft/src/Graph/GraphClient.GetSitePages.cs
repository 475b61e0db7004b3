/*
 * Adds to GraphClient the calls that fetch lists of sites, site pages and site permissions. Public
 * overloads fill in null defaults and forward to GetSites or to a private Internal method. Each
 * Internal method builds a URL, sends a GET through SendAsync, parses the JSON body and wraps each
 * element of its "value" array in a model object. A non-success status goes to OnFailedResponse
 * instead of being parsed.
 */
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Sites;
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        #region Sites

        /// <summary>
        /// Passes null for both the second argument and the query. A call with only a site id binds
        /// to this overload, because C# prefers the overload that needs no optional parameters.
        /// </summary>
        public async Task<IList<Site>> GetLatestSites(string siteId)
        {
            return await GetSites(siteId, null, null).ConfigureAwait(false);
        }

        /// <summary>
        /// In practice this overload is chosen only when a query argument is given, since
        /// single-argument calls bind to the overload above.
        /// </summary>
        public async Task<IList<Site>> GetLatestSites(string siteId, QueryOptions.Query query = null)
        {
            return await GetSites(siteId, null, query).ConfigureAwait(false);
        }

        #endregion

        #region Site Pages

        /// <summary>
        /// Same as GetSitePages with no query, so the request URL carries no query string.
        /// </summary>
        public async Task<IList<SitePage>> GetLatestSitePages(string siteId, ResourceId pageId)
        {
            return await GetSitePages(siteId, pageId, null).ConfigureAwait(false);
        }

        public async Task<IList<SitePage>> GetSitePages(string siteId, ResourceId pageId, QueryOptions.Query query = null)
        {
            return await GetSitePagesInternal(siteId, pageId, query).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds the URL and sends one GET request. On success, each element of the response's
        /// "value" array becomes one SitePage, kept in response order.
        /// </summary>
        private async Task<IList<SitePage>> GetSitePagesInternal(string siteId, ResourceId pageId, QueryOptions.Query query)
        {
            string requestUrl = GetSitePageUrl(pageId, siteId);

            if (query != null)
            {
                // The query's string form is appended as-is, so GetSitePageUrl must return a URL
                // that the query text can follow directly.
                requestUrl += query.ToString();
            }

            // The list is created before the request, so every path that returns, including a
            // failed status, yields a list and never null.
            List<SitePage> pages = new List<SitePage>();

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, requestUrl))
            {
                using (HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
                {
                    if (responseMessage.IsSuccessStatusCode)
                    {
                        using (Stream responseStream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The body is read as one JSON object. Each entry under "value" is
                            // then treated as an object for the SitePage constructor.
                            JsonObject jsonObject = (JsonObject)(new JsonParser(new StreamReader(responseStream)).Parse());

                            // If parsing yields null, the empty list is returned.
                            if (jsonObject != null)
                            {
                                foreach (JsonValue jsonValue in jsonObject.GetArrayValues("value"))
                                {
                                    SitePage page = new SitePage((JsonObject)jsonValue);
                                    pages.Add(page);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The third argument is null here. If OnFailedResponse returns without
                        // throwing, the caller gets the empty list.
                        await OnFailedResponse(responseMessage, requestUrl, null).ConfigureAwait(false);
                    }
                }
            }

            return pages;
        }

        #endregion

        #region Permissions

        /// <summary>
        /// Forwards with a null lastModifiedId.
        /// </summary>
        public async Task<IList<Permission>> GetLatestSitePermissions(string driveId)
        {
            return await GetSitePermissions(driveId, null).ConfigureAwait(false);
        }

        public async Task<IList<Permission>> GetSitePermissions(string driveId, ResourceId lastModifiedId = null)
        {
            return await GetSitePermissionsInternal(driveId, lastModifiedId).ConfigureAwait(false);
        }

        /// <summary>
        /// Follows the same request-and-parse flow as GetSitePagesInternal but appends no query
        /// string. The URL comes from GetSitePermissionUrl, built from lastModifiedId and driveId.
        /// </summary>
        private async Task<IList<Permission>> GetSitePermissionsInternal(string driveId, ResourceId lastModifiedId)
        {
            string requestUrl = GetSitePermissionUrl(lastModifiedId, driveId);

            List<Permission> permissions = new List<Permission>();

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, requestUrl))
            {
                using (HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
                {
                    if (responseMessage.IsSuccessStatusCode)
                    {
                        using (Stream responseStream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)(new JsonParser(new StreamReader(responseStream)).Parse());

                            if (jsonObject != null)
                            {
                                foreach (JsonValue jsonValue in jsonObject.GetArrayValues("value"))
                                {
                                    Permission permission = new Permission((JsonObject)jsonValue);
                                    permissions.Add(permission);
                                }
                            }
                        }
                    }
                    else
                    {
                        // As with site pages, if this returns, the permissions list comes back
                        // empty.
                        await OnFailedResponse(responseMessage, requestUrl, null).ConfigureAwait(false);
                    }
                }
            }

            return permissions;
        }

        #endregion
    }
}
