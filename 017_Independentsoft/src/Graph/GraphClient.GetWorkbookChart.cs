using System;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Independentsoft.Http;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{



#if REPEAT  // repeat of the copy in GraphClient.GetUsers.cs, which is built
		/// <summary>
		/// Gets information for an application enabled for Excel calculation engine
		/// </summary>
		/// <param name="fileId">File id of resource</param>
		/// <returns></returns>
		public async Task<Workbooks.WorkbookApplication> GetWorkbookApplication(string fileId)
		{
			// Passing a null resource id leaves the choice of base address to GetUrl.
			return await GetWorkbookApplication(fileId, null).ConfigureAwait(false);
		}
#endif

		/// <summary>
		/// Gets information for an application enabled for Excel calculation engine
		/// </summary>
		/// <param name="fileId">File id of resource</param>
		/// <param name="resourceId">The resource Id of the requested resource</param>
		/// <returns></returns>
		public async Task<Workbooks.WorkbookApplication> GetWorkbookApplication(string fileId, ResourceId resourceId)
		{
			if (fileId == null)
			{
				throw new ArgumentNullException("fileId");
			}

			// GetUrl supplies the base address for the file, and this relative path is appended to
			// it directly. The base is therefore expected to end with a separator.
			string requestUrl = GetUrl(resourceId, fileId) + "workbook/application";

			Workbooks.WorkbookApplication result = null;

			// The request, the response and the body stream are all disposed here, so only the
			// built result outlives this call.
			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUrl))
			{
				using (HttpResponseMessage response = await GetResponse(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							// A parsed null leaves the result null, so callers must handle a null
							// workbook application even on a success status.
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								result = new Workbooks.WorkbookApplication(jsonObject);
							}
						}
					}
					else
					{
						// Non-success replies go to the shared error handler together with the
						// request address. The result stays null, so null comes back only if the
						// handler returns without throwing.
						await HandleErrorResponseAsync(response, requestUrl).ConfigureAwait(false);
					}
				}
			}

			return result;
		}



		/// <summary>
		/// Gets a chart object, 
		/// which is a chart embedded in a worksheet. 
		/// </summary>
		/// <param name="fileId">File id of resource</param>
		/// <param name="worksheetId">Id or name of worksheet</param>
		/// <param name="chartId">Id or name of chart</param>
		/// <returns></returns>
		public async Task<Workbooks.Chart> GetWorkbookChart(string fileId, string worksheetId, string chartId)
		{
			return await GetWorkbookChart(fileId, worksheetId, chartId, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Gets a chart object, 
		/// which is a chart embedded in a worksheet. 
		/// </summary>
		/// <param name="fileId">File id of resource</param>
		/// <param name="worksheetId">Id or name of worksheet</param>
		/// <param name="chartId">Id or name of chart</param>
		/// <param name="resourceId">The resource Id of the requested resource</param>
		/// <returns></returns>
		public async Task<Workbooks.Chart> GetWorkbookChart(string fileId, string worksheetId, string chartId, ResourceId resourceId)
		{
			if (fileId == null)
			{
				throw new ArgumentNullException("fileId");
			}

			if (worksheetId == null)
			{
				throw new ArgumentNullException("worksheetId");
			}

			if (chartId == null)
			{
				throw new ArgumentNullException("chartId");
			}

			// The worksheet and chart ids are escaped separately and placed inside the
			// parentheses, so a name as well as an id can be used. A null id is stopped earlier,
			// because it cannot be escaped.
			string requestUrl = GetUrl(resourceId, fileId) + "workbook/worksheets(" + Uri.EscapeUriString(worksheetId) + ")/charts(" + Uri.EscapeUriString(chartId) + ")";

			Workbooks.Chart result = null;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUrl))
			{
				using (HttpResponseMessage response = await GetResponse(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								result = new Workbooks.Chart(jsonObject);
							}
						}
					}
					else
					{
						await HandleErrorResponseAsync(response, requestUrl).ConfigureAwait(false);
					}
				}
			}

			return result;
		}


		/// <summary>
		/// Renders the chart as an image, 
		/// which has the specified dimensions. 
		/// </summary>
		/// <param name="fileId">File id of resource</param>
		/// <param name="worksheetId">Id or name of worksheet</param>
		/// <param name="chartId">Id or name of chart</param>
		/// <returns></returns>
		public async Task<byte[]> GetWorkbookChartImage(string fileId, string worksheetId, string chartId)
		{
			// Without sizes, 0 by 0 with Fit scaling is requested, the same as calling the sized
			// overload with zeros.
			return await GetWorkbookChartImage(fileId, worksheetId, chartId, 0, 0, Workbooks.ChartFittingMode.Fit, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Renders the chart as an image, 
		/// which has the specified dimensions. 
		/// </summary>
		/// <param name="fileId">File id of resource</param>
		/// <param name="worksheetId">Id or name of worksheet</param>
		/// <param name="chartId">Id or name of chart</param>
		/// <param name="width">The width, in points, of the rendered chart image.</param>
		/// <param name="height">The height, in points, of the rendered chart image.</param>
		/// <returns></returns>
		public async Task<byte[]> GetWorkbookChartImage(string fileId, string worksheetId, string chartId, int width, int height)
		{
			return await GetWorkbookChartImage(fileId, worksheetId, chartId, width, height, Workbooks.ChartFittingMode.Fit, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Renders the chart as an image, 
		/// which has the specified dimensions. 
		/// </summary>
		/// <param name="fileId">File id of resource</param>
		/// <param name="worksheetId">Id or name of worksheet</param>
		/// <param name="chartId">Id or name of chart</param>
		/// <param name="width">The width, in points, of the rendered chart image.</param>
		/// <param name="height">The height, in points, of the rendered chart image.</param>
		/// <param name="fittingMode">The method of scaling the chart image. </param>
		/// <param name="resourceId">The resource Id of the requested resource</param>
		/// <returns></returns>
		public async Task<byte[]> GetWorkbookChartImage(string fileId, string worksheetId, string chartId, int width, int height, Workbooks.ChartFittingMode fittingMode, ResourceId resourceId)
		{
			if (fileId == null)
			{
				throw new ArgumentNullException("fileId");
			}

			if (worksheetId == null)
			{
				throw new ArgumentNullException("worksheetId");
			}

			if (chartId == null)
			{
				throw new ArgumentNullException("chartId");
			}

			// A negative width or height is clamped to 0 instead of being rejected, so it is sent
			// the same way as the zero used by the default overloads.
			if (width < 0)
			{
				width = 0;
			}

			if (height < 0)
			{
				height = 0;
			}

			// Both sizes are written with the invariant culture, so the address never carries
			// culture-specific digit grouping. A 640 by 480 request ends in "/image(width=640,
			// height=480, fittingMode='…')". The default overloads send width=0 and height=0.
			string requestUrl = GetUrl(resourceId, fileId) + "workbook/worksheets(" + Uri.EscapeUriString(worksheetId) + ")/charts(" + Uri.EscapeUriString(chartId) + ")" + "/image" + "(width=" + width.ToString(CultureInfo.InvariantCulture) + ", height=" + height.ToString(CultureInfo.InvariantCulture) + ", fittingMode='" + fittingMode.ToNameValueString() + "')";

			byte[] result = null;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUrl))
			{
				using (HttpResponseMessage response = await GetResponse(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							// The cast assumes the reply body is a JSON object. A reply whose top
							// level is any other JSON value fails at this cast instead of
							// returning null.
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								// The image arrives as base64 text under "value" in the JSON
								// reply, not as raw bytes. The decoded array is returned as is,
								// with no check of the image format.
								result = Convert.FromBase64String(jsonObject.GetStringValue("value"));
							}
						}
					}
					else
					{
						await HandleErrorResponseAsync(response, requestUrl).ConfigureAwait(false);
					}
				}
			}

			return result;
		}


	}
}
