using System.IO;
using System.Net.Http;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Fetches the signed-in user's groups with no query options; same as passing a null query.
        /// </summary>
        public async System.Threading.Tasks.Task<System.Collections.Generic.IList<Independentsoft.Graph.Groups.Group>> GetGroupsAsync()
        {
            return await GetGroupsAsync(null).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async System.Threading.Tasks.Task<System.Collections.Generic.IList<Independentsoft.Graph.Groups.Group>> GetGroupsAsync(Independentsoft.Graph.QueryOptions.Query query)
        {
            return await GetGroupsInternalAsync(query).ConfigureAwait(continueOnCapturedContext: false);
        }

        private async System.Threading.Tasks.Task<System.Collections.Generic.IList<Independentsoft.Graph.Groups.Group>> GetGroupsInternalAsync(Independentsoft.Graph.QueryOptions.Query query)
        {
            string resourceUrl = GetGroupsUrl();

            if (query != null)
            {
                // The query's string form is appended as is, so it must begin with its own
                // separator for the URL to stay valid.
                resourceUrl = resourceUrl + query.ToString();
            }

            System.Collections.Generic.List<Independentsoft.Graph.Groups.Group> list = new System.Collections.Generic.List<Independentsoft.Graph.Groups.Group>();

            using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Get, resourceUrl))
            {
                using (HttpResponseMessage httpResponse = await SendAsync(httpRequest).ConfigureAwait(continueOnCapturedContext: false))
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false))
                        {
                            // The response body is read as a single JSON object; a top-level array
                            // or other JSON value would fail this cast with an
                            // InvalidCastException rather than yield an empty list.
                            Independentsoft.Json.Parser.JsonObject jsonObject = (Independentsoft.Json.Parser.JsonObject)new Independentsoft.Json.Parser.JsonParser(new System.IO.StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // Each element of the value array is cast to a JSON object before
                                // building a Group, so a non-object element throws instead of
                                // being skipped.
                                foreach (Independentsoft.Json.Parser.JsonValue item in jsonObject.GetArrayValues(ApiUrl.Constants.Value))
                                {
                                    Independentsoft.Graph.Groups.Group group = new Independentsoft.Graph.Groups.Group((Independentsoft.Json.Parser.JsonObject)item);
                                    list.Add(group);
                                }
                            }
                        }
                    }
                    else
                    {
                        // On a non-success status the list stays empty; if the error check returns
                        // without throwing, callers get an empty list that looks the same as a
                        // user with no groups.
                        await CheckForErrorAsync(httpResponse, resourceUrl, null).ConfigureAwait(continueOnCapturedContext: false);
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// Fetches a named list from a site with neither a drive nor query options.
        /// </summary>
        public async System.Threading.Tasks.Task<Independentsoft.Graph.Sites.List> GetList(string siteId, string listName)
        {
            return await GetList(siteId, listName, null, null).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async System.Threading.Tasks.Task<Independentsoft.Graph.Sites.List> GetList(string siteId, string listName, Independentsoft.Graph.QueryOptions.Query query)
        {
            return await GetList(siteId, listName, null, query).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async System.Threading.Tasks.Task<Independentsoft.Graph.Sites.List> GetList(string siteId, string listName, ResourceId driveId)
        {
            return await GetList(siteId, listName, driveId, null).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async System.Threading.Tasks.Task<Independentsoft.Graph.Sites.List> GetList(string siteId, string listName, ResourceId driveId, Independentsoft.Graph.QueryOptions.Query query)
        {
            return await GetListInternalAsync(siteId, listName, driveId, query).ConfigureAwait(continueOnCapturedContext: false);
        }

        private async System.Threading.Tasks.Task<Independentsoft.Graph.Sites.List> GetListInternalAsync(string siteId, string listName, ResourceId driveId, Independentsoft.Graph.QueryOptions.Query query)
        {
            // Both arguments are checked before any URL is built, so a null value fails fast
            // without a request being sent.
            if (siteId == null)
            {
                throw new System.ArgumentNullException(nameof(siteId));
            }

            if (listName == null)
            {
                throw new System.ArgumentNullException(nameof(listName));
            }

            // The list name is appended to the path as given, so any characters that need escaping
            // must already be encoded by the caller.
            string resourceUrl = GetResourceUrl(driveId, siteId) + "/lists/" + listName;

            if (query != null)
            {
                // The query text is appended directly after the list segment, so its string form
                // must supply its own leading separator.
                resourceUrl = resourceUrl + query.ToString();
            }

            // Stays null unless a successful response yields a JSON object.
            Independentsoft.Graph.Sites.List list = null;

            using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Get, resourceUrl))
            {
                using (HttpResponseMessage httpResponse = await SendAsync(httpRequest).ConfigureAwait(continueOnCapturedContext: false))
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false))
                        {
                            Independentsoft.Json.Parser.JsonObject jsonObject = (Independentsoft.Json.Parser.JsonObject)new Independentsoft.Json.Parser.JsonParser(new System.IO.StreamReader(stream)).Parse();

                            // A body that parses to null leaves the result null instead of
                            // building an empty list.
                            if (jsonObject != null)
                            {
                                list = new Independentsoft.Graph.Sites.List(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // If the error check does not throw, the method returns null, the same
                        // result as a success whose body parsed to null.
                        await CheckForErrorAsync(httpResponse, resourceUrl, null).ConfigureAwait(continueOnCapturedContext: false);
                    }
                }
            }

            return list;
        }

#if OTHER_FORM  // calls a five-argument GetListItemsAsync that no file holds; GetListItems(siteName, listName) in GraphClient.GetListItems.cs, which is built, does this job
        public async System.Threading.Tasks.Task<System.Collections.Generic.IList<Independentsoft.Graph.Sites.ListItem>> GetListItemsAsync(string siteId, string listId)
        {
            return await GetListItemsAsync(siteId, listId, null, null, null).ConfigureAwait(continueOnCapturedContext: false);
        }
#endif
    }
}
