/*
 * Fetches workbook data through the Graph client: one cell range by address, and the worksheet
 * list of a workbook item, plus a MoveDriveItem overload that passes null for its two extra
 * arguments. Both fetches build a relative URL from GetResourceForRequest(resourceId, itemId),
 * send a GET through SendRequestAsync, parse a successful body with JsonParser, and pass failed
 * responses to HandleException. The public GetWorksheets overloads fill missing arguments with
 * null and all end in GetWorksheetsInternal.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Collections.Generic;
using System.Threading.Tasks;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Workbooks;
using Range = Independentsoft.Graph.Workbooks.Range;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public async Task<DriveItem> MoveDriveItem(string fileName, string destinationFolder)
		{
			return await MoveDriveItem(fileName, destinationFolder, null, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Returns null if the parsed body is null, or if a failed response reaches HandleException
		/// and it returns without throwing.
		/// </summary>
		public async Task<Range> GetRange(string itemId, string rangeAppress, ResourceId resourceId = null, bool allProperties = true)
		{
			if (itemId == null)
			{
				throw new ArgumentNullException("itemId parameter is null");
			}

			if (rangeAppress == null)
			{
				throw new ArgumentNullException("rangeAppress parameter is null");
			}

			// The address is inserted inside single quotes, with its quotes doubled and the
			// result encoded for the URL.
			string urlPart = GetResourceForRequest(resourceId, itemId) + "/range(address=\'" + Uri.EscapeDataString(rangeAppress.Replace("'", "''")) + "\')";

			// Only when allProperties is false is the request limited to offsets, values, text and
			// both formula forms; otherwise every property the service returns is read.
			if (allProperties == false)
			{
				// The query starts with "?" because urlPart carries no query string before this
				// point.
				urlPart += "?select=rowOffset,columnOffset,values,text,formulas,formulasR1C1";
			}

			string queryString = urlPart;

			Range result = null;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, queryString))
			{
				using (HttpResponseMessage response = await SendRequestAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							// The cast expects a JSON object at the top level, so any other parsed
							// value throws InvalidCastException.
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								result = new Range(jsonObject);
							}
						}
					}
					else
					{
						await HandleException(response, queryString, null).ConfigureAwait(false);
					}
				}
			}

			return result;
		}

		public async Task<IList<Worksheet>> GetWorksheets(string itemId)
		{
			return await GetWorksheets(itemId, null, null).ConfigureAwait(false);
		}

		public async Task<IList<Worksheet>> GetWorksheets(string itemId, Query queryOptions)
		{
			return await GetWorksheets(itemId, null, queryOptions).ConfigureAwait(false);
		}

		public async Task<IList<Worksheet>> GetWorksheets(string itemId, ResourceId resourceId)
		{
			return await GetWorksheets(itemId, resourceId, null).ConfigureAwait(false);
		}

		/// <summary>
		/// A null resourceId or queryOptions is passed on unchanged, so every overload shares one
		/// path.
		/// </summary>
		public async Task<IList<Worksheet>> GetWorksheets(string itemId, ResourceId resourceId, Query queryOptions)
		{
			return await GetWorksheetsInternal(itemId, resourceId, queryOptions).ConfigureAwait(false);
		}

		private async Task<IList<Worksheet>> GetWorksheetsInternal(string itemId, ResourceId resourceId, Query queryOptions)
		{
			if (itemId == null)
			{
				throw new ArgumentNullException("itemId parameter is null");
			}

			string queryString = GetResourceForRequest(resourceId, itemId) + "/worksheets";

			if (queryOptions != null)
			{
				// The text of queryOptions.ToString() is appended as is, with no separator added
				// here.
				queryString += queryOptions.ToString();
			}

			// Starting with an empty list means callers get an empty list, not null, when the body
			// parses to null or when HandleException returns.
			IList<Worksheet> result = new List<Worksheet>();

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, queryString))
			{
				using (HttpResponseMessage response = await SendRequestAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								IEnumerable<JsonValue> itemValues = jsonObject.GetArrayValues("value");

								// Each element of the "value" array becomes one Worksheet, in
								// response order, and each element is cast to JsonObject.
								foreach (JsonValue each in itemValues)
								{
									Worksheet worksheet = new Worksheet((JsonObject)each);
									result.Add(worksheet);
								}
							}
						}
					}
					else
					{
						await HandleException(response, queryString, null).ConfigureAwait(false);
					}
				}
			}

			return result;
		}
	}
}
