/*
 * Adds workbook operations to the partial GraphClient: adding a chart to a worksheet and opening a
 * workbook session. Each one POSTs a JSON body to a URL built from GetMySiteUrl plus a workbook
 * path. A successful response is parsed as a JSON object and wrapped in a result type, and a
 * failed one is passed, with its URL and request body, to CreateExceptionAndThrow. Creating a
 * session also stores the returned id in the client's WorkbookSessionId, changing state that later
 * calls on the same client can read. The four public session overloads all funnel into one private
 * method, defaulting persistChanges to true and the drive to null.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;

using Independentsoft.Graph.Users;
using Independentsoft.Graph.Workbooks;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Delegates to the three-argument overload, passing null for both remaining arguments.
        /// </summary>
        public async System.Threading.Tasks.Task<Worksheet> CreateWorksheet( string pathOrItemId)
        {
            return await CreateWorksheet(pathOrItemId, null, null).ConfigureAwait(false);
        }

        public async System.Threading.Tasks.Task<Independentsoft.Graph.Workbooks.Chart> CreateWorksheetChart( string pathOrItemId, string worksheetNameOrId, Chart chart, ResourceId driveId)
        {
            if (pathOrItemId == null)
            {
                throw new System.ArgumentNullException("pathOrItemId");
            }

            if (worksheetNameOrId == null)
            {
                throw new System.ArgumentNullException("worksheetNameOrId");
            }

            if (chart == null)
            {
                throw new System.ArgumentNullException("chart");
            }

		    // The worksheet name or id goes through Utils.EncodeUrl because it becomes a path
		    // segment, while the item path or id is handed to GetMySiteUrl as it is.
		    string uri = GetMySiteUrl(driveId, pathOrItemId) + "/workbook/worksheets/" + Utils.EncodeUrl(worksheetNameOrId) + "/charts/add";

		    string jsonContent = chart.ToCreateJson();

		    Chart outChart = null;
		    
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, uri))
            {
                request.Content = new System.Net.Http.StringContent(jsonContent, RequestEncoding, "application/json");
                
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            if (stream != null)
                            {
                    
                                // The cast requires the top-level JSON to be an object; an array
                                // or scalar body would raise InvalidCastException here.
                                JsonObject json = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                                if (json != null)
                                {
                                    outChart = new Chart(json);
                                }
                            }
                        }
                        
                        // The chart built from the response gets Type, SourceData and SeriesBy
                        // copied from the request chart, so the returned object carries the
                        // caller's values for these three properties regardless of what the
                        // response contained.
                        if (outChart != null)
                        {
                            outChart.Type = chart.Type;
                            outChart.SourceData = chart.SourceData;
                            outChart.SeriesBy = chart.SeriesBy;
                        }
                        
                        // Null is returned on success when the body stream or the parsed JSON was
                        // null.
                        return outChart;
                    }

                    // If CreateExceptionAndThrow returns without throwing, the following line
                    // returns the still-null chart.
                    await CreateExceptionAndThrow(response, uri, jsonContent).ConfigureAwait(false);
                    
                    return outChart;
                }
            }
        }

        public async System.Threading.Tasks.Task<Independentsoft.Graph.Workbooks.WorkbookSessionInfo> CreateWorkbookSession(  string pathOrItemId)
        {
            // Sessions default to persisting changes when the caller does not choose.
            return await CreateWorkbookSession(pathOrItemId, true).ConfigureAwait(false);
        }
        
        public async System.Threading.Tasks.Task<Independentsoft.Graph.Workbooks.WorkbookSessionInfo> CreateWorkbookSession(  string pathOrItemId, bool persistChanges)
        {
            return await CreateWorkbookSession(pathOrItemId, persistChanges, null).ConfigureAwait(false);
        }

        public async System.Threading.Tasks.Task<Independentsoft.Graph.Workbooks.WorkbookSessionInfo> CreateWorkbookSession(  string pathOrItemId, ResourceId driveId)
        {
            return await CreateWorkbookSession(pathOrItemId, true, driveId).ConfigureAwait(false);
        }

        public async System.Threading.Tasks.Task<Independentsoft.Graph.Workbooks.WorkbookSessionInfo> CreateWorkbookSession( string pathOrItemId, bool persistChanges, ResourceId driveId)
        {
            return await CreateWorkbookSessionInternal(pathOrItemId, persistChanges, driveId).ConfigureAwait(false);
        }

        private async System.Threading.Tasks.Task<Independentsoft.Graph.Workbooks.WorkbookSessionInfo> CreateWorkbookSessionInternal( string pathOrItemId, bool persistChanges, ResourceId driveId)
        {
            if (pathOrItemId == null)
            {
                throw new System.ArgumentNullException("pathOrItemId");
            }

		    string uri = GetMySiteUrl(driveId, pathOrItemId) + "/workbook/createSession";
		    
		    // The literal must be lowercase because JSON booleans are; bool.ToString would give
		    // "False", which is not valid JSON.
		    string persistChangesText = persistChanges ? "true" : "false";

		    // For example, persistChanges false produces the body {"persistChanges": false}.
		    string content = "{\"persistChanges\": "+ persistChangesText + "}";
		    
		    WorkbookSessionInfo workbookSession = null;
		    
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, uri))
            {
                request.Content = new System.Net.Http.StringContent(content, RequestEncoding, "application/json");
                
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            if (stream != null)
                            {
                    
                                JsonObject json = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                                if (json != null)
                                {
                                    workbookSession = new WorkbookSessionInfo(json);
                                    
                                    // The stored id is only overwritten when the response carries
                                    // one, so a response without an id leaves any earlier
                                    // WorkbookSessionId in place.
                                    if (workbookSession.Id != null)
                                    {
                                        this.WorkbookSessionId = workbookSession.Id;
                                    }
                                    
                                }
                            }
                        }

                        return workbookSession;
                    }

                    await CreateExceptionAndThrow(response, uri, content).ConfigureAwait(false);
                    // This return is reached only if CreateExceptionAndThrow does not throw, and
                    // it then yields null.
                    return workbookSession;
                }
            }
        }
    }
}
