using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
#if REPEAT  // repeat of the copy in GraphClient.GetWorkbookChart.cs, which is built
        /// <summary>
        /// Returns the single chart, or null when a successful response has no parsable object; a
        /// null id throws before any request is sent.
        /// </summary>
        public async Task<Workbooks.Chart> GetWorkbookChart(string driveId, string worksheetId, string chartId, ResourceId resourceId)
        {
            if (driveId == null)
            {
                throw new ArgumentNullException("driveId");
            }

            if (worksheetId == null)
            {
                throw new ArgumentNullException("worksheetId");
            }

            if (chartId == null)
            {
                throw new ArgumentNullException("chartId");
            }

            // Both ids are URI-encoded so reserved characters cannot split or redirect the path;
            // the base from GetResourceUri is used as returned and must end with a separator
            // before "items/".
            string uri = GetResourceUri(resourceId, driveId) + "items/" + UriUtil.EncodeString(worksheetId) + "/charts/" + UriUtil.EncodeString(chartId);

            Workbooks.Chart chart = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                using (HttpResponseMessage response = await SendRequestAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);

                        // Disposes the response stream even if parsing throws; the StreamReader is
                        // left undisposed, which is harmless since it only wraps this stream.
                        using (stream)
                        {
                            // A body whose root is not a JSON object fails this cast with
                            // InvalidCastException rather than yielding null.
                            Json.Parser.JsonObject jsonObject = (Json.Parser.JsonObject)new Json.Parser.JsonParser(new StreamReader(stream)).Parse();

                            // A parse result of null leaves chart null, so a successful status can
                            // still return null.
                            if (jsonObject != null)
                            {
                                chart = new Workbooks.Chart(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // Only the success branch sets the result, so if ParseUnsuccessfulResponse
                        // returns instead of throwing, the caller gets null rather than an error.
                        await ParseUnsuccessfulResponse(response, uri, null).ConfigureAwait(false);
                    }
                }
            }

            return chart;
        }
#endif

        public async Task<IList<Workbooks.Chart>> GetWorkbookCharts(string driveId, string worksheetId)
        {
            return await GetWorkbookCharts(driveId, worksheetId, null, null).ConfigureAwait(false);
        }

        public async Task<IList<Workbooks.Chart>> GetWorkbookCharts(string driveId, string worksheetId, ResourceId resourceId)
        {
            return await GetWorkbookCharts(driveId, worksheetId, resourceId, null).ConfigureAwait(false);
        }

        public async Task<IList<Workbooks.Chart>> GetWorkbookCharts(string driveId, string worksheetId, QueryOptions.Query query)
        {
            return await GetWorkbookCharts(driveId, worksheetId, null, query).ConfigureAwait(false);
        }

        /// <summary>
        /// A null resourceId or query is passed on unchanged; the query is then not appended at
        /// all.
        /// </summary>
        public async Task<IList<Workbooks.Chart>> GetWorkbookCharts(string driveId, string worksheetId, ResourceId resourceId, QueryOptions.Query query)
        {
            return await GetWorkbookChartsInternal(driveId, worksheetId, resourceId, query).ConfigureAwait(false);
        }

        /// <summary>
        /// Single place that builds and sends the chart-list request; all public GetWorkbookCharts
        /// overloads funnel here with null for any option they omit.
        /// </summary>
        private async Task<IList<Workbooks.Chart>> GetWorkbookChartsInternal(string driveId, string worksheetId, ResourceId resourceId, QueryOptions.Query query)
        {
            if (driveId == null)
            {
                throw new ArgumentNullException("driveId");
            }

            if (worksheetId == null)
            {
                throw new ArgumentNullException("worksheetId");
            }

            string uri = GetResourceUri(resourceId, driveId) + "items/" + UriUtil.EncodeString(worksheetId) + "/charts";

            if (query != null)
            {
                // The query is appended straight after "/charts", so its string form must start
                // with its own separator such as "?"; nothing is added here.
                uri = uri + query;
            }

            // The list starts empty and is returned as is when the body parses to null, so callers
            // always get a list, never null.
            IList<Workbooks.Chart> charts = new List<Workbooks.Chart>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                using (HttpResponseMessage response = await SendRequestAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);

                        using (stream)
                        {
                            Json.Parser.JsonObject jsonObject = (Json.Parser.JsonObject)new Json.Parser.JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // Every element of "value" is cast to JsonObject, so a non-object
                                // entry throws InvalidCastException instead of being skipped.
                                foreach (Json.Parser.JsonObject childJsonObject in jsonObject.GetArrayValues("value"))
                                {
                                    Workbooks.Chart chart = new Workbooks.Chart(childJsonObject);
                                    charts.Add(chart);
                                }
                            }
                        }
                    }
                    else
                    {
                        // If ParseUnsuccessfulResponse returns without throwing, the caller gets
                        // the empty list, indistinguishable from a worksheet with no charts.
                        await ParseUnsuccessfulResponse(response, uri, null).ConfigureAwait(false);
                    }
                }
            }

            return charts;
        }

        /// <summary>
        /// Same as the overload below with a null resourceId.
        /// </summary>
        public async Task<IList<Workbooks.CommentReply>> GetWorkbookCommentReplies(string driveId, string commentId)
        {
            return await GetWorkbookCommentReplies(driveId, commentId, null).ConfigureAwait(false);
        }

#if REPEAT  // repeat of the copy in GraphClient.GetWorkbookComments.cs, which is built, and the helper only it calls
        public async Task<IList<Workbooks.CommentReply>> GetWorkbookCommentReplies(string driveId, string commentId, ResourceId resourceId)
        {
            if (driveId == null)
            {
                throw new ArgumentNullException("driveId");
            }

            if (commentId == null)
            {
                throw new ArgumentNullException("commentId");
            }

            // Unlike the chart paths, this uses "comments/" directly under the resource base, with
            // no worksheet segment.
            string uri = GetResourceUri(resourceId, driveId) + "comments/" + UriUtil.EncodeString(commentId) + "/replies";

            IList<Workbooks.CommentReply> commentReplies = new List<Workbooks.CommentReply>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                using (HttpResponseMessage response = await SendRequestAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);

                        using (stream)
                        {
                            Json.Parser.JsonObject jsonObject = (Json.Parser.JsonObject)new Json.Parser.JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                foreach (Json.Parser.JsonObject childJsonObject in jsonObject.GetArrayValues("value"))
                                {
                                    Workbooks.CommentReply commentReply = new Workbooks.CommentReply(childJsonObject);
                                    commentReplies.Add(commentReply);
                                }
                            }
                        }
                    }
                    else
                    {
                        // If ParseUnsuccessfulResponse returns without throwing, the caller gets
                        // the empty list, indistinguishable from a comment with no replies.
                        await ParseUnsuccessfulResponse(response, uri, null).ConfigureAwait(false);
                    }
                }
            }

            return commentReplies;
        }
#endif
    }
}
