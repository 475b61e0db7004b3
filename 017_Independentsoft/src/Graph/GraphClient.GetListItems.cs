using Independentsoft.Graph.Sites;
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        #region Methods
        
        /// <summary>
        /// Gets collection of lists.
        /// </summary>
        /// <param name="siteName">Name of the site.</param>
        /// <returns></returns>
        public async Task<IList<List>> GetLists(string siteName)
        {
            return await GetLists(siteName, null, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets collection of lists.
        /// </summary>
        /// <param name="siteName">Name of the site.</param>
        /// <param name="query">The query parameters used to filter results.</param>
        /// <returns></returns>
        public async Task<IList<List>> GetLists(string siteName, QueryOptions.Query query)
        {
            return await GetLists(siteName, null, query).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets collection of lists.
        /// </summary>
        /// <param name="siteName">Name of the site.</param>
        /// <param name="id">The unique identifier of this SharePoint.</param>
        /// <returns></returns>
        public async Task<IList<List>> GetLists(string siteName, ResourceId id)
        {
            return await GetLists(siteName, id, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets collection of lists.
        /// </summary>
        /// <param name="siteName">Name of the site.</param>
        /// <param name="id">The unique identifier of this SharePoint.</param>
        /// <param name="query">The query parameters used to filter results.</param>
        /// <returns></returns>
        public async Task<IList<List>> GetLists(string siteName, ResourceId id, QueryOptions.Query query)
        {
            // Every GetLists overload ends here; a null id or query means that part is left out of
            // the request.
            return await GetListsInternal(siteName, id, query).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets collection of list items.
        /// </summary>
        /// <param name="siteName">Name of the site.</param>
        /// <param name="listName">The unique identifier of list.</param>
        /// <returns></returns>
        public async Task<IList<ListItem>> GetListItems(string siteName, string listName)
        {
            // Passes null for both the resource id and the query, so this call uses no resource
            // scope and no filter.
            return await GetListItems(siteName, listName, null, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets collection of list items.
        /// </summary>
        /// <param name="siteName">Name of the site.</param>
        /// <param name="listName">The unique identifier of list.</param>
        /// <param name="query">The query parameters used to filter results.</param>
        /// <returns></returns>
        public async Task<IList<ListItem>> GetListItems(string siteName, string listName, QueryOptions.Query query)
        {
            return await GetListItems(siteName, listName, null, query).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets collection of list items.
        /// </summary>
        /// <param name="siteName">Name of the site.</param>
        /// <param name="listName">The unique identifier of list.</param>
        /// <param name="id">The unique identifier of this SharePoint.</param>
        /// <returns></returns>
        public async Task<IList<ListItem>> GetListItems(string siteName, string listName, ResourceId id)
        {
            return await GetListItems(siteName, listName, id, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets collection of list items.
        /// </summary>
        /// <param name="siteName">Name of the site.</param>
        /// <param name="listName">The unique identifier of list.</param>
        /// <param name="id">The unique identifier of this SharePoint.</param>
        /// <param name="query">The query parameters used to filter results.</param>
        /// <returns></returns>
        public async Task<IList<ListItem>> GetListItems(string siteName, string listName, ResourceId id, QueryOptions.Query query)
        {
            // siteName and listName are checked here, before any request is built, so a null fails
            // fast with ArgumentNullException; empty strings are not rejected and go into the URI
            // as they are.
            if (siteName == null)
            {
                throw new ArgumentNullException(nameof(siteName));
            }

            if (listName == null)
            {
                throw new ArgumentNullException(nameof(listName));
            }

            // The list part is appended to the prefix from GetItemRequestUri, so that prefix must
            // end where "lists/" can follow. A null id is passed on to it as is.
            string requestUri = GetItemRequestUri(id, siteName) + string.Concat(@"lists/", listName, @"/items");

            if (query != null)
            {
                // The query text is appended without a separator, so its ToString must supply its
                // own leading characters. A null query adds nothing to the request.
                requestUri += query.ToString();
            }

            // Created before the request so that a successful answer with no parsed object still
            // returns an empty collection, never null.
            IList<ListItem> listItems = new List<ListItem>();

            using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Get, requestUri))
            {
                using (HttpResponseMessage httpResponse = await SendAsync(httpRequest).ConfigureAwait(false))
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The parsed root is cast to JsonObject, so a root of any other JSON
                            // kind throws InvalidCastException instead of giving an empty result.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // Only the entries of the "value" array become items; each entry
                                // is cast to JsonObject and kept in the order the service returns
                                // them.
                                foreach (JsonValue jsonValue in jsonObject.GetArrayValues("value"))
                                {
                                    ListItem listItem = new ListItem((JsonObject)jsonValue);
                                    listItems.Add(listItem);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Any non-success status goes to ThrowExceptionAsync with the full request
                        // URI, and the method does not return an empty collection for it.
                        await ThrowExceptionAsync(httpResponse, requestUri, null).ConfigureAwait(false);
                    }
                }
            }

            return listItems;
        }
        #endregion
    }
}
