/*
 * Reads worksheet data from a workbook over HTTP: one cell of a worksheet's used range, a whole
 * worksheet, and the used range itself. The cell and worksheet reads build a URI from
 * ResourceIdToUri plus a worksheet path, send a GET through SendAsync, and parse a successful body
 * into a Cell or Worksheet. A failed status is passed to ThrowGraphException. The
 * GetWorksheetUsedRange overloads fill in default arguments and all end in
 * GetWorksheetUsedRangeInternal.
 */
using System;
using System.Threading.Tasks;
using System.Net.Http;
using System.IO;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Workbooks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Public entry point that only awaits GetWorksheetUsedCellInternal; argument checks and
        /// the request live there.
        /// </summary>
        public async Task<Cell> GetWorksheetUsedCell(string workbookId, string worksheetId, int cellRow, int cellColumn, ResourceId resourceId)
        {
            return await GetWorksheetUsedCellInternal(workbookId, worksheetId, cellRow, cellColumn, resourceId).ConfigureAwait(false);
        }

        /// <summary>
        /// Rejects a null workbook or worksheet id before any request is built, so no call is sent
        /// with a broken path.
        /// </summary>
        private async Task<Cell> GetWorksheetUsedCellInternal(string workbookId, string worksheetId, int cellRow, int cellColumn, ResourceId resourceId)
        {
            if (workbookId == null)
            {
                throw new ArgumentNullException("workbookId");
            }

            if (worksheetId == null)
            {
                throw new ArgumentNullException("worksheetId");
            }

            // The row and column go into the path as plain integers. For example, cellRow 2 and
            // cellColumn 3 give "/worksheets/{id}/usedRange/cell(row=2,column=3)" after the
            // workbook prefix from ResourceIdToUri.
            string uri = ResourceIdToUri(resourceId, workbookId) + "/worksheets/" + worksheetId + "/usedRange/cell(row=" + cellRow.ToString() + ",column=" + cellColumn.ToString() + ")";
            Cell result = null;
            
            using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, uri))
            using (HttpResponseMessage httpRepsonseMessage = await this.SendAsync(httpRequestMessage).ConfigureAwait(false))
            {
                // The body is read only on a success status; otherwise the response goes to
                // ThrowGraphException.
                if (httpRepsonseMessage.IsSuccessStatusCode)
                {
                    using (Stream stream = await httpRepsonseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        // The parsed body is cast to JsonObject, so a body whose top level is not
                        // an object makes the cast throw.
                        JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                        if (jsonObject != null)
                        {
                            result = new Cell(jsonObject);
                        }
                    }
                }
                else
                {
                    await ThrowGraphException(httpRepsonseMessage, uri, null).ConfigureAwait(false);
                }
            }

            // Null when the response succeeded but the parser returned no object.
            return result;
        }

        /// <summary>
        /// Same request-and-parse sequence as the cell read, but against the worksheet path without
        /// a usedRange segment.
        /// </summary>
        public async Task<Worksheet> GetWorksheet(string workbookId, string worksheetId, ResourceId resourceId)
        {
            if (workbookId == null)
            {
                throw new ArgumentNullException("workbookId");
            }

            if (worksheetId == null)
            {
                throw new ArgumentNullException("worksheetId");
            }

            string uri = ResourceIdToUri(resourceId, workbookId) + "/worksheets/" + worksheetId;
            Worksheet result = null;

            using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, uri))
            using (HttpResponseMessage httpRepsonseMessage = await this.SendAsync(httpRequestMessage).ConfigureAwait(false))
            {
                if (httpRepsonseMessage.IsSuccessStatusCode)
                {
                    using (Stream stream = await httpRepsonseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                        if (jsonObject != null)
                        {
                            result = new Worksheet(jsonObject);
                        }
                    }
                }
                else
                {
                    await ThrowGraphException(httpRepsonseMessage, uri, null).ConfigureAwait(false);
                }
            }

            return result;
        }

        public async Task<Range> GetWorksheetUsedRange(string workbookId, string worksheetId)
        {
            // Uses no resource id, which leads to getValuesOnly being false further down.
            return await GetWorksheetUsedRange(workbookId, worksheetId, (ResourceId)null).ConfigureAwait(false);
        }

        public async Task<Range> GetWorksheetUsedRange(string workbookId, string worksheetId, bool getValuesOnly)
        {
            // Passes a null resource id while keeping the caller's getValuesOnly flag.
            return await GetWorksheetUsedRange(workbookId, worksheetId, getValuesOnly, null).ConfigureAwait(false);
        }

        public async Task<Range> GetWorksheetUsedRange(string workbookId, string worksheetId, ResourceId resourceId)
        {
            // Defaults getValuesOnly to false.
            return await GetWorksheetUsedRange(workbookId, worksheetId, false, resourceId).ConfigureAwait(false);
        }

        public async Task<Range> GetWorksheetUsedRange(string workbookId, string worksheetId, bool getValuesOnly, ResourceId resourceId)
        {
            // All overloads end here. Argument handling and the request happen in
            // GetWorksheetUsedRangeInternal.
            return await GetWorksheetUsedRangeInternal(workbookId, worksheetId, getValuesOnly, resourceId).ConfigureAwait(false);
        }
    }
}
