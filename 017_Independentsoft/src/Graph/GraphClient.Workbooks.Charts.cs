using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Workbooks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        #region UpdateChart

        private async Task<Chart> UpdateChart(Chart chart, string workbookId, string worksheetId, ResourceId resourceId)
        {
            // This wrapper only unpacks resourceId into its Id and IdType parts. A null resourceId
            // throws NullReferenceException here, before any request is made.
            return await UpdateChart(chart, workbookId, worksheetId, resourceId.Id, resourceId.IdType);
        }

        #endregion

        #region GetChart

        private async Task<Chart> GetChart(string workbookId, string worksheetId, string chartId, ResourceId resourceId)
        {
            // This unpacks the drive item id the same way the public GetWorkbookChart overload
            // does, so both routes end at the same Id/IdType overload.
            return await GetChart(workbookId, worksheetId, chartId, resourceId.Id, resourceId.IdType);
        }

        /// <summary>
        /// Retrieves chart. 
        /// </summary>
        /// <param name="workbookId">The workbook identifier.</param>
        /// <param name="worksheetId">The worksheet name or id.</param>
        /// <param name="chartId">The chart name or id.</param>
        public async Task<Chart> GetWorkbookChart(string workbookId, string worksheetId, string chartId)
        {
            // When no drive item is given, ResourceId.AdlsId is the default. Every public overload
            // without a resourceId parameter in this file uses that same default, so changing it
            // means changing each of them.
            return await GetWorkbookChart(workbookId, worksheetId, chartId, ResourceId.AdlsId);
        }

        /// <summary>
        /// Retrieves chart. 
        /// </summary>
        /// <param name="workbookId">The workbook identifier.</param>
        /// <param name="worksheetId">The worksheet name or id.</param>
        /// <param name="chartId">The chart name or id.</param>
        /// <param name="resourceId">The drive item resource id.</param>
        public async Task<Chart> GetWorkbookChart(string workbookId, string worksheetId, string chartId, ResourceId resourceId)
        {
            // This calls the Id/IdType overload of GetChart directly instead of the private
            // ResourceId wrapper. The result is the same, because the wrapper only unpacks these
            // two values. A null resourceId throws here.
            return await GetChart(workbookId, worksheetId, chartId, resourceId.Id, resourceId.IdType);
        }

        #endregion

        #region GetChartImage

        /// <summary>
        /// This is a pass-through to the Id/IdType overload. The width, height and fittingMode
        /// values are forwarded unvalidated, so negative sizes reach that overload as given.
        /// </summary>
        private async Task<byte[]> GetChartImage(string workbookId, string worksheetId, string chartId, int width, int height, ChartFittingMode fittingMode, ResourceId resourceId)
        {
            return await GetChartImage(workbookId, worksheetId, chartId, width, height, fittingMode, resourceId.Id, resourceId.IdType);
        }

        /// <summary>
        /// Retrieves chart image. 
        /// </summary>
        /// <param name="workbookId">The workbook identifier.</param>
        /// <param name="worksheetId">The worksheet name or id.</param>
        /// <param name="chartId">The chart name or id.</param>
        public async Task<byte[]> GetWorkbookChartImage(string workbookId, string worksheetId, string chartId)
        {
            // Width and height of 0 together with ChartFittingMode.NotSet stand for "no size or
            // fit chosen". This overload passes those values on unchanged, so it and the
            // width/height overload share one code path with the full overload.
            return await GetWorkbookChartImage(workbookId, worksheetId, chartId, 0, 0, ChartFittingMode.NotSet, ResourceId.AdlsId);
        }

        /// <summary>
        /// Retrieves chart image. 
        /// </summary>
        /// <param name="workbookId">The workbook identifier.</param>
        /// <param name="worksheetId">The worksheet name or id.</param>
        /// <param name="chartId">The chart name or id.</param>
        /// <param name="width">The width of the image, in pixels.</param>
        /// <param name="height">The height of the image, in pixels.</param>
        public async Task<byte[]> GetWorkbookChartImage(string workbookId, string worksheetId, string chartId, int width, int height)
        {
            // Only the size is fixed here. The fitting mode stays NotSet and the drive item
            // defaults to ResourceId.AdlsId.
            return await GetWorkbookChartImage(workbookId, worksheetId, chartId, width, height, ChartFittingMode.NotSet, ResourceId.AdlsId);
        }

        /// <summary>
        /// Retrieves chart image. 
        /// </summary>
        /// <param name="workbookId">The workbook identifier.</param>
        /// <param name="worksheetId">The worksheet name or id.</param>
        /// <param name="chartId">The chart name or id.</param>
        /// <param name="width">The width of the image, in pixels.</param>
        /// <param name="height">The height of the image, in pixels.</param>
        /// <param name="fittingMode">Specifies to how to fit the image.</param>
        /// <param name="resourceId">The drive item resource id.</param>
        public async Task<byte[]> GetWorkbookChartImage(string workbookId, string worksheetId, string chartId, int width, int height, ChartFittingMode fittingMode, ResourceId resourceId)
        {
            // Callers that supply every argument land here. resourceId is dereferenced without a
            // check, so it must not be null.
            return await GetChartImage(workbookId, worksheetId, chartId, width, height, fittingMode, resourceId.Id, resourceId.IdType);
        }

        #endregion

        #region SetChartPosition

        private async Task SetChartPosition(string workbookId, string worksheetId, string chartId, string startCell, string endCell, ResourceId resourceId)
        {
            // This wrapper takes endCell as given, including null, and only splits resourceId into
            // Id and IdType.
            await SetChartPosition(workbookId, worksheetId, chartId, startCell, endCell, resourceId.Id, resourceId.IdType);
        }

        /// <summary>
        /// Sets the position (anchor) of a chart. 
        /// </summary>
        /// <param name="workbookId">The workbook identifier.</param>
        /// <param name="worksheetId">The worksheet name or id.</param>
        /// <param name="chartId">The chart name or id.</param>
        /// <param name="startCell">The start cell for positioning the chart.</param>
        public async Task SetWorkbookChartPosition(string workbookId, string worksheetId, string chartId, string startCell)
        {
            // This chains through the startCell/resourceId overload, which adds the null endCell.
            // It therefore sets both defaults, a null end cell and ResourceId.AdlsId, in two
            // steps.
            await SetWorkbookChartPosition(workbookId, worksheetId, chartId, startCell, ResourceId.AdlsId);
        }

        /// <summary>
        /// Sets the position (anchor) of a chart. 
        /// </summary>
        /// <param name="workbookId">The workbook identifier.</param>
        /// <param name="worksheetId">The worksheet name or id.</param>
        /// <param name="chartId">The chart name or id.</param>
        /// <param name="startCell">The start cell for positioning the chart.</param>
        /// <param name="endCell">The end cell for positioning the chart.</param>
        public async Task SetWorkbookChartPosition(string workbookId, string worksheetId, string chartId, string startCell, string endCell)
        {
            // Only the drive item defaults here. Both cells are forwarded exactly as the caller
            // gave them.
            await SetWorkbookChartPosition(workbookId, worksheetId, chartId, startCell, endCell, ResourceId.AdlsId);
        }

        /// <summary>
        /// Sets the position (anchor) of a chart. 
        /// </summary>
        /// <param name="workbookId">The workbook identifier.</param>
        /// <param name="worksheetId">The worksheet name or id.</param>
        /// <param name="chartId">The chart name or id.</param>
        /// <param name="startCell">The start cell for positioning the chart.</param>
        /// <param name="resourceId">The drive item resource id.</param>
        public async Task SetWorkbookChartPosition(string workbookId, string worksheetId, string chartId, string startCell, ResourceId resourceId)
        {
            // A null end cell marks a start-cell-only anchor. The full overload receives it
            // unchanged, so any null handling for endCell must live in the Id/IdType overload of
            // SetChartPosition.
            await SetWorkbookChartPosition(workbookId, worksheetId, chartId, startCell, null, resourceId);
        }

        /// <summary>
        /// Sets the position (anchor) of a chart. 
        /// </summary>
        /// <param name="workbookId">The workbook identifier.</param>
        /// <param name="worksheetId">The worksheet name or id.</param>
        /// <param name="chartId">The chart name or id.</param>
        /// <param name="startCell">The start cell for positioning the chart.</param>
        /// <param name="endCell">The end cell for positioning the chart.</param>
        /// <param name="resourceId">The drive item resource id.</param>
        public async Task SetWorkbookChartPosition(string workbookId, string worksheetId, string chartId, string startCell, string endCell, ResourceId resourceId)
        {
            // All SetWorkbookChartPosition overloads end here. resourceId must not be null because
            // its Id and IdType are read directly.
            await SetChartPosition(workbookId, worksheetId, chartId, startCell, endCell, resourceId.Id, resourceId.IdType);
        }

        #endregion

        #region GetTables

        private async Task<IList<Table>> GetTables(string workbookId, ResourceId resourceId, Query query)
        {
            // This reorders arguments for the Id/IdType overload: the query moves after the
            // resource id parts.
            return await GetTables(workbookId, resourceId.Id, resourceId.IdType, query);
        }

        /// <summary>
        /// Retrieves list of tables of a workbook.
        /// </summary>
        /// <param name="workbookId">The workbook identifier.</param>
        public async Task<IList<Table>> GetWorkbookTables(string workbookId)
        {
            // A null query means no request query parameters. Both query-less overloads end here
            // with query == null.
            return await GetWorkbookTables(workbookId, ResourceId.AdlsId, null);
        }

        /// <summary>
        /// Retrieves list of tables of a workbook.
        /// </summary>
        /// <param name="workbookId">The workbook identifier.</param>
        /// <param name="query">Request query parameters.</param>
        public async Task<IList<Table>> GetWorkbookTables(string workbookId, Query query)
        {
            // The caller's query is kept and only the drive item is defaulted.
            return await GetWorkbookTables(workbookId, ResourceId.AdlsId, query);
        }

        /// <summary>
        /// Retrieves list of tables of a workbook.
        /// </summary>
        /// <param name="workbookId">The workbook identifier.</param>
        /// <param name="resourceId">The drive item resource id.</param>
        public async Task<IList<Table>> GetWorkbookTables(string workbookId, ResourceId resourceId)
        {
            // The drive item comes from the caller and the query defaults to null.
            return await GetWorkbookTables(workbookId, resourceId, null);
        }

        /// <summary>
        /// Retrieves list of tables of a workbook.
        /// </summary>
        /// <param name="workbookId">The workbook identifier.</param>
        /// <param name="resourceId">The drive item resource id.</param>
        /// <param name="query">Request query parameters.</param>
        public async Task<IList<Table>> GetWorkbookTables(string workbookId, ResourceId resourceId, Query query)
        {
            // This routes through the private ResourceId wrapper, which unpacks the id. A null
            // resourceId fails inside that wrapper.
            return await GetTables(workbookId, resourceId, query);
        }

        #endregion

        #region CreateWorksheet

        private async Task<Worksheet> CreateWorkbookWorksheet(string workbookId, string name, ResourceId resourceId)
        {
            // This does the same unpacking as the public full CreateWorksheet overload and calls
            // the same Id/IdType overload, so both produce the same request.
            return await CreateWorksheet(workbookId, name, resourceId.Id, resourceId.IdType);
        }

        /// <summary>
        /// Creates a new workbook worksheet.
        /// </summary>
        /// <param name="workbookId">The workbook identifier.</param>
        public async Task<Worksheet> CreateWorksheet(string workbookId)
        {
            // A null name is passed through rather than an empty string. Every name-less
            // CreateWorksheet overload reaches the Id/IdType overload with name == null.
            return await CreateWorksheet(workbookId, null, ResourceId.AdlsId);
        }

        /// <summary>
        /// Creates a new workbook worksheet.
        /// </summary>
        /// <param name="workbookId">The workbook identifier.</param>
        /// <param name="name">The display name of the worksheet to be created.</param>
        public async Task<Worksheet> CreateWorksheet(string workbookId, string name)
        {
            // The caller's name is kept and the drive item defaults to ResourceId.AdlsId.
            return await CreateWorksheet(workbookId, name, ResourceId.AdlsId);
        }

        /// <summary>
        /// Creates a new workbook worksheet.
        /// </summary>
        /// <param name="workbookId">The workbook identifier.</param>
        /// <param name="resourceId">The drive item resource id.</param>
        public async Task<Worksheet> CreateWorksheet(string workbookId, ResourceId resourceId)
        {
            // The drive item comes from the caller. A worksheet name is not supplied, so null is
            // passed on.
            return await CreateWorksheet(workbookId, null, resourceId);
        }

        /// <summary>
        /// Creates a new workbook worksheet.
        /// </summary>
        /// <param name="workbookId">The workbook identifier.</param>
        /// <param name="name">The display name of the worksheet to be created.</param>
        /// <param name="resourceId">The drive item resource id.</param>
        public async Task<Worksheet> CreateWorksheet(string workbookId, string name, ResourceId resourceId)
        {
            // Every CreateWorksheet overload ends here. resourceId is dereferenced without a null
            // check.
            return await CreateWorksheet(workbookId, name, resourceId.Id, resourceId.IdType);
        }

        #endregion

        #region GetCell

        private async Task<Cell> GetCell(string workbookId, string worksheetId, int row, int column, ResourceId resourceId)
        {
            // Row and column are forwarded as given, with no range check in this wrapper.
            return await GetCell(workbookId, worksheetId, row, column, resourceId.Id, resourceId.IdType);
        }

        /// <summary>
        /// Gets a worksheet cell.
        /// </summary>
        /// <param name="workbookId">The workbook identifier.</param>
        /// <param name="worksheetId">The worksheet name or id.</param> 
        public async Task<Cell> GetWorksheetCell(string workbookId, string worksheetId, int row, int column)
        {
            // The row and column indexes pass through untouched. Only the drive item is defaulted.
            return await GetWorksheetCell(workbookId, worksheetId, row, column, ResourceId.AdlsId);
        }

        /// <summary>
        /// Gets a worksheet cell.
        /// </summary>
        /// <param name="workbookId">The workbook identifier.</param>
        /// <param name="worksheetId">The worksheet name or id.</param> 
        /// <param name="resourceId">The drive item resource id.</param>
        public async Task<Cell> GetWorksheetCell(string workbookId, string worksheetId, int row, int column, ResourceId resourceId)
        {
            // This skips the private GetCell wrapper and goes straight to the Id/IdType overload
            // of GetWorksheetCell. A null resourceId throws here.
            return await GetWorksheetCell(workbookId, worksheetId, row, column, resourceId.Id, resourceId.IdType);
        }

        #endregion

        #region GetUsedRange

        /// <summary>
        /// The worksheet's used range.
        /// </summary>
        /// <param name="workbookId">The workbook identifier.</param>
        /// <param name="worksheetId">The worksheet name or id.</param> 
        public async Task<Range> GetWorksheetUsedRange(string workbookId, string worksheetId)
        {
            // The used range is always read from the default drive item, ResourceId.AdlsId, in
            // this overload.
            return await GetWorksheetUsedRange(workbookId, worksheetId, ResourceId.AdlsId);
        }

        #endregion

    }
}
