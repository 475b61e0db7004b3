/*
 * Creates Graph resources by sending a model as a JSON POST and turning the JSON reply into a new
 * model object. The public methods forward to private helpers. Each helper builds the URL,
 * serializes the model with ToCreateJson, sends it through SendAsync and, on a success status,
 * parses the response stream into a new instance. On a failure status it awaits HandleError with
 * the URL and request body, and returns null if that call returns normally.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<Graph.Sites.SitePage> CreateSitePage(Graph.Sites.SitePage page, string siteId, ResourceId resourceId)
        {
            return await CreateSitePageInternal(page, siteId, resourceId).ConfigureAwait(false);
        }

        public async Task<Graph.Workbooks.Chart> CreateWorkbookChart(Graph.Workbooks.Chart chart, string worksheetname, string name)
        {
            // Overload without a resource id forwards null for it.
            return await CreateWorkbookChart(chart, worksheetname, name, null).ConfigureAwait(false);
        }

        public async Task<Graph.Workbooks.Chart> CreateWorkbookChart(Graph.Workbooks.Chart chart, string worksheetname, string name, ResourceId resourceId)
        {
            // CreateWorksheetChart takes name first and chart third, so the arguments are
            // reordered here rather than passed through positionally.
            return await CreateWorksheetChart(name, worksheetname, chart, resourceId).ConfigureAwait(false);
        }

        public async Task<Graph.Users.User> CreateUser(Graph.Users.User user)
        {
            return await CreateUserInternal(user).ConfigureAwait(false);
        }

        private async Task<Graph.Users.User> CreateUserInternal(Graph.Users.User user)
        {
            // A null user is rejected before any URL is built or request is sent.
            if (user == null)
            {
                throw new ArgumentNullException(nameof(user));
            }

            string requestUrl = GetUsersUrl();
            string json       = user.ToCreateJson();
            // Stays null unless the status is a success and the parser yields an object.
            Graph.Users.User result = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, requestUrl))
            {
                // The body is encoded with the client-wide RequestEncoding and labelled as JSON,
                // matching what ToCreateJson produced.
                request.Content = new StringContent(json, RequestEncoding, "application/json");

                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The cast assumes the reply's root is a JSON object; any other
                            // non-null root raises InvalidCastException here.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(responseStream)).Parse();
                            if (jsonObject != null)
                            {
                                result = new Graph.Users.User(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // The request body is passed along with the URL so the error handling has
                        // the full request context.
                        await HandleError(response, requestUrl, json).ConfigureAwait(false);
                    }
                }
            }

            return result;
        }

        private async Task<Graph.Sites.SitePage> CreateSitePageInternal(Graph.Sites.SitePage page, string siteId, ResourceId resourceId)
        {
            // Only siteId and page are checked here; resourceId is passed to GetSitePagesUrl
            // unchecked.
            if (siteId == null)
            {
                throw new ArgumentNullException("contentStream");
            }

            if (page == null)
            {
                throw new ArgumentNullException("filename");
            }

            // The target URL depends on both resourceId and siteId.
            string requestUrl = GetSitePagesUrl(resourceId, siteId);
            string json       = page.ToCreateJson();
            Graph.Sites.SitePage result = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, requestUrl))
            {
                request.Content = new StringContent(json, RequestEncoding, "application/json");

                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(responseStream)).Parse();
                            if (jsonObject != null)
                            {
                                result = new Graph.Sites.SitePage(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await HandleError(response, requestUrl, json).ConfigureAwait(false);
                    }
                }
            }

            // Returns null when the reply could not be turned into a page or the error path
            // returned normally.
            return result;
        }
    }
}
