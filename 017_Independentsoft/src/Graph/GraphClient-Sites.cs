/*
 * Wraps site-related service calls: reading list items, a single list, site pages and child sites,
 * and creating lists and site pages. Each public overload fills the parameters it lacks with null
 * and hands off to one private Internal method per operation. That method appends the ids to the
 * service root to form a path, adds an optional resource-id string and query string, and sends the
 * request through the shared GetResponseStringAsync helper. The response text is then deserialized
 * with the Atom/XML or the JSON reader, chosen by IsAtomFormat. An empty or null response comes
 * back as null rather than an empty list or object.
 */
using Independentsoft.Graph.Files;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Sites;
using Independentsoft.Serialization.Json;
using Independentsoft.Serialization.Runtime;
using Independentsoft.Serialization.Xml;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Query-only overload: passes a null resourceId so that only the query string is added to
        /// the items URL.
        /// </summary>
        public async Task<IList<ListItem>> GetListItems(string siteId, string listId, QueryOptions.Query query)
        {
            return await GetListItems(siteId, listId, null, query);
        }
        /// <summary>
        /// ResourceId-only overload: the query is null, so only the resource-id string follows the
        /// "?".
        /// </summary>
        public async Task<IList<ListItem>> GetListItems(string siteId, string listId, ResourceId resourceId)
        {
            return await GetListItems(siteId, listId, resourceId, null);
        }
        /// <summary>
        /// Full overload, and the one the two shorter overloads call; either argument may be null
        /// to leave that part out of the URL.
        /// </summary>
        public async Task<IList<ListItem>> GetListItems(string siteId, string listId, ResourceId resourceId, QueryOptions.Query query)
        {
            return await GetListItemsInternal(siteId, listId, resourceId, query);
        }
        /// <summary>
        /// Builds the items URL for one list in one site, fetches it, and deserializes the body as
        /// a list of ListItem; the URL rules here are repeated in the other Internal methods of
        /// this class.
        /// </summary>
        private async Task<IList<ListItem>> GetListItemsInternal(string siteId, string listId, ResourceId resourceId, QueryOptions.Query query)
        {
            // siteId and listId are concatenated into the path unchanged, so any characters they
            // contain reach the Uri as they stand; GetServiceRoot is assumed to end with a
            // separator, since "sites/" is appended with no slash of its own.
            StringBuilder sb = new StringBuilder(GetServiceRoot() + "sites/" + siteId + "/lists/" + listId + "/items");

            // Only the first parameter present may open the query component with "?", and the
            // query then joins with "&": both set gives ".../items?<resourceId>&<query>", only the
            // query gives ".../items?<query>", neither gives the bare path.
            if (resourceId != null)
            {
                sb.Append("?" + resourceId.AsString());

                if (query != null)
                {
                    sb.Append("&" + query.ToString());
                }
            }
            else if (query != null)
            {
                sb.Append("?" + query.ToString());
            }

            // The Uri constructor throws UriFormatException if the assembled string is not a valid
            // absolute URI, so this method can fail on bad input before any request is sent.
            Uri uri = new Uri(sb.ToString());

            string responseString = await GetResponseStringAsync(uri);

            // A null or empty body skips deserialization, and the method returns null; callers
            // must test for null rather than for an empty list.
            if (!string.IsNullOrEmpty(responseString))
            {
                // IsAtomFormat inspects the response text, and the result picks the XML list
                // reader or the JSON list reader; both resolve element types through
                // KnownTypesBinder.KnownTypes.
                if (IsAtomFormat(responseString))
                {
                    return ObjectSerializer.DeserializeList<ListItem>(responseString, KnownTypesBinder.KnownTypes);
                }
                else
                {
                    return ObjectSerializer.DeserializeJsonList<ListItem>(responseString, KnownTypesBinder.KnownTypes);
                }
            }

            return null;
        }

        /// <summary>
        /// Shortest overload: both optional parts are null, so the request targets the bare list
        /// path.
        /// </summary>
        public async Task<Independentsoft.Graph.Sites.List> GetList(string siteId, string listId)
        {
            return await GetList(siteId, listId, null, null);
        }
        public async Task<Independentsoft.Graph.Sites.List> GetList(string siteId, string listId, QueryOptions.Query query)
        {
            return await GetList(siteId, listId, null, query);
        }
        public async Task<Independentsoft.Graph.Sites.List> GetList(string siteId, string listId, ResourceId resourceId)
        {
            return await GetList(siteId, listId, resourceId, null);
        }
        /// <summary>
        /// Every GetList overload ends here; the four differ only in which of resourceId and query
        /// they pass as null.
        /// </summary>
        public async Task<Independentsoft.Graph.Sites.List> GetList(string siteId, string listId, ResourceId resourceId, QueryOptions.Query query)
        {
            return await GetListInternal(siteId, listId, resourceId, query);
        }
        /// <summary>
        /// Same URL and response handling as GetListItemsInternal, but the path stops at the list
        /// id and the body is read as one List object rather than a collection.
        /// </summary>
        private async Task<Independentsoft.Graph.Sites.List> GetListInternal(string siteId, string listId, ResourceId resourceId, QueryOptions.Query query)
        {
            StringBuilder sb = new StringBuilder(GetServiceRoot() + "sites/" + siteId + "/lists/" + listId);

            if (resourceId != null)
            {
                sb.Append("?" + resourceId.AsString());

                if (query != null)
                {
                    sb.Append("&" + query.ToString());
                }
            }
            else if (query != null)
            {
                sb.Append("?" + query.ToString());
            }

            Uri uri = new Uri(sb.ToString());

            string responseString = await GetResponseStringAsync(uri);

            if (!string.IsNullOrEmpty(responseString))
            {
                if (IsAtomFormat(responseString))
                {
                    return ObjectSerializer.DeserializeObject<Independentsoft.Graph.Sites.List>(responseString, KnownTypesBinder.KnownTypes);
                }
                else
                {
                    return ObjectSerializer.DeserializeJsonObject<Independentsoft.Graph.Sites.List>(responseString, KnownTypesBinder.KnownTypes);
                }
            }

            return null;
        }

        /// <summary>
        /// Creates a list in the given site with no resource-id string on the URL.
        /// </summary>
        public async Task<Independentsoft.Graph.Sites.List> CreateList(Independentsoft.Graph.Sites.List list, string siteId)
        {
            return await CreateList(list, siteId, null);
        }
        public async Task<Independentsoft.Graph.Sites.List> CreateList(Independentsoft.Graph.Sites.List list, string siteId, ResourceId resourceId)
        {
            return await CreateListInternal(list, siteId, resourceId);
        }
        /// <summary>
        /// Posts the list to the site's lists collection and returns the object the service sends
        /// back, deserialized the same way as in GetListInternal.
        /// </summary>
        private async Task<Independentsoft.Graph.Sites.List> CreateListInternal(Independentsoft.Graph.Sites.List list, string siteId, ResourceId resourceId)
        {
            StringBuilder sb = new StringBuilder(GetServiceRoot() + "sites/" + siteId + "/lists");

            // Only a resource-id string can be added here; there is no query overload for
            // creation, so "?" is the only separator used.
            if (resourceId != null)
            {
                sb.Append("?" + resourceId.AsString());
            }

            Uri uri = new Uri(sb.ToString());

            // The list is turned into JSON before the request is made, so a null list throws
            // NullReferenceException here and nothing is sent.
            string json = list.ToJson();
            // Sends the JSON body as a POST with content type "application/json"; the returned
            // string is the created item or empty.
            string responseString = await GetResponseStringAsync(uri, HttpMethod.Post, "application/json", json);

            if (!string.IsNullOrEmpty(responseString))
            {
                if (IsAtomFormat(responseString))
                {
                    return ObjectSerializer.DeserializeObject<Independentsoft.Graph.Sites.List>(responseString, KnownTypesBinder.KnownTypes);
                }
                else
                {
                    return ObjectSerializer.DeserializeJsonObject<Independentsoft.Graph.Sites.List>(responseString, KnownTypesBinder.KnownTypes);
                }
            }

            return null;
        }

        /// <summary>
        /// Creates a site page with no resource-id string, through the overload below.
        /// </summary>
        public async Task<Independentsoft.Graph.Sites.SitePage> CreateSitePage(Independentsoft.Graph.Sites.SitePage page, string siteId)
        {
            return await CreateSitePage(page, siteId, null);
        }
        public async Task<Independentsoft.Graph.Sites.SitePage> CreateSitePage(Independentsoft.Graph.Sites.SitePage page, string siteId, ResourceId resourceId)
        {
            return await CreateSitePageInternal(page, siteId, resourceId);
        }
        /// <summary>
        /// Same steps as CreateListInternal, but it posts to the site's pages collection and reads
        /// a SitePage back.
        /// </summary>
        private async Task<Independentsoft.Graph.Sites.SitePage> CreateSitePageInternal(Independentsoft.Graph.Sites.SitePage page, string siteId, ResourceId resourceId)
        {
            StringBuilder sb = new StringBuilder(GetServiceRoot() + "sites/" + siteId + "/pages");

            if (resourceId != null)
            {
                sb.Append("?" + resourceId.AsString());
            }

            Uri uri = new Uri(sb.ToString());

            // The page's JSON is built before the request, so a null page fails here before any
            // network call.
            string json = page.ToJson();
            string responseString = await GetResponseStringAsync(uri, HttpMethod.Post, "application/json", json);

            if (!string.IsNullOrEmpty(responseString))
            {
                if (IsAtomFormat(responseString))
                {
                    return ObjectSerializer.DeserializeObject<Independentsoft.Graph.Sites.SitePage>(responseString, KnownTypesBinder.KnownTypes);
                }
                else
                {
                    return ObjectSerializer.DeserializeJsonObject<Independentsoft.Graph.Sites.SitePage>(responseString, KnownTypesBinder.KnownTypes);
                }
            }

            return null;
        }

        /// <summary>
        /// Lists the pages of a site with neither a resource-id string nor a query.
        /// </summary>
        public async Task<IList<SitePage>> GetSitePages(string siteId)
        {
            return await GetSitePages(siteId, null, null);
        }
        public async Task<IList<SitePage>> GetSitePages(string siteId, QueryOptions.Query query)
        {
            return await GetSitePages(siteId, null, query);
        }
        public async Task<IList<SitePage>> GetSitePages(string siteId, ResourceId resourceId)
        {
            return await GetSitePages(siteId, resourceId, null);
        }
        /// <summary>
        /// All GetSitePages overloads pass through here; a null argument omits that part of the
        /// URL.
        /// </summary>
        public async Task<IList<SitePage>> GetSitePages(string siteId, ResourceId resourceId, QueryOptions.Query query)
        {
            return await GetSitePagesInternal(siteId, resourceId, query);
        }
        /// <summary>
        /// Reads the pages collection of a site, builds its query string by the same "?" then
        /// "&amp;" rule as GetListItemsInternal, and deserializes a SitePage list.
        /// </summary>
        private async Task<IList<SitePage>> GetSitePagesInternal(string siteId, ResourceId resourceId, QueryOptions.Query query)
        {
            StringBuilder sb = new StringBuilder(GetServiceRoot() + "sites/" + siteId + "/pages");

            if (resourceId != null)
            {
                sb.Append("?" + resourceId.AsString());

                if (query != null)
                {
                    sb.Append("&" + query.ToString());
                }
            }
            else if (query != null)
            {
                sb.Append("?" + query.ToString());
            }

            Uri uri = new Uri(sb.ToString());

            // This call passes only the URI, unlike the create methods, which pass a method,
            // content type and body.
            string responseString = await GetResponseStringAsync(uri);

            if (!string.IsNullOrEmpty(responseString))
            {
                if (IsAtomFormat(responseString))
                {
                    return ObjectSerializer.DeserializeList<SitePage>(responseString, KnownTypesBinder.KnownTypes);
                }
                else
                {
                    return ObjectSerializer.DeserializeJsonList<SitePage>(responseString, KnownTypesBinder.KnownTypes);
                }
            }

            return null;
        }


        /// <summary>
        /// The siteId names the parent site; the request targets the "sites" collection under it,
        /// not the site itself.
        /// </summary>
        public async Task<IList<Site>> GetSites(string siteId)
        {
            return await GetSites(siteId, null, null);
        }
        public async Task<IList<Site>> GetSites(string siteId, QueryOptions.Query query)
        {
            return await GetSites(siteId, null, query);
        }
        public async Task<IList<Site>> GetSites(string siteId, ResourceId resourceId)
        {
            return await GetSites(siteId, resourceId, null);
        }
        public async Task<IList<Site>> GetSites(string siteId, ResourceId resourceId, QueryOptions.Query query)
        {
            return await GetSitesInternal(siteId, resourceId, query);
        }
        /// <summary>
        /// Same URL and response handling as GetSitePagesInternal, with the path ending in "/sites"
        /// and the body read as a list of Site.
        /// </summary>
        private async Task<IList<Site>> GetSitesInternal(string siteId, ResourceId resourceId, QueryOptions.Query query)
        {
            StringBuilder sb = new StringBuilder(GetServiceRoot() + "sites/" + siteId + "/sites");

            if (resourceId != null)
            {
                sb.Append("?" + resourceId.AsString());

                if (query != null)
                {
                    sb.Append("&" + query.ToString());
                }
            }
            else if (query != null)
            {
                sb.Append("?" + query.ToString());
            }

            Uri uri = new Uri(sb.ToString());

            string responseString = await GetResponseStringAsync(uri);

            if (!string.IsNullOrEmpty(responseString))
            {
                if (IsAtomFormat(responseString))
                {
                    return ObjectSerializer.DeserializeList<Site>(responseString, KnownTypesBinder.KnownTypes);
                }
                else
                {
                    return ObjectSerializer.DeserializeJsonList<Site>(responseString, KnownTypesBinder.KnownTypes);
                }
            }

            // An empty response gives null here as well, so an absent result and an empty one
            // reach the caller in the same way.
            return null;
        }

        /// <summary>
        /// Forwards to the two-argument GetSitePermissions overload, passing null as its second
        /// argument.
        /// </summary>
        public async Task<IList<Permission>> GetSitePermissions(string siteId)
        {
            return await GetSitePermissions(siteId, null);
        }
    }
}
