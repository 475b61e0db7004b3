/*
 * Fetches the children of a drive folder and returns them as a list of DriveItem objects. Five
 * public overloads fill any missing argument with null and funnel into one internal method. That
 * method builds the request URL from resource, path and query, sends a GET, parses the JSON body
 * and wraps each element of one array property in a DriveItem. The StandardDriveFolder overload is
 * routed to GetSpecialFolderDriveItems instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Sites;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public async Task<IList<DriveItem>> GetDriveItems()
		{
			// The casts fix which overload each null binds to, since several overloads accept a
			// null in the same position.
			return await GetDriveItems((String)null, (String)null, (ResourceId)null).ConfigureAwait(false);
		}

		public async Task<IList<DriveItem>> GetDriveItems(String path)
		{
			return await GetDriveItems(path, (String)null, (ResourceId)null).ConfigureAwait(false);
		}

        public async Task<IList<DriveItem>> GetDriveItems(String path, String query)
        {
            return await GetDriveItems(path, query, (ResourceId)null).ConfigureAwait(false);
        }

        public async Task<IList<DriveItem>> GetDriveItems(String path, ResourceId resourceId)
        {
            return await GetDriveItems(path, (String)null, resourceId).ConfigureAwait(false);
        }

        public async Task<IList<DriveItem>> GetDriveItems(String path, String query, ResourceId resourceId)
        {
            return await GetDriveItemsInternal(path, query, resourceId).ConfigureAwait(false);
        }

        /// <summary>
        /// This overload does not pass through GetDriveItemsInternal.
        /// </summary>
        public async Task<IList<DriveItem>> GetDriveItems(StandardDriveFolder folder)
        {
            return await GetSpecialFolderDriveItems(folder).ConfigureAwait(false);
        }

        private async Task<IList<DriveItem>> GetDriveItemsInternal(String path, String query, ResourceId resourceId)
        {
            // The URL is built once and reused both for the request and for the error report.
            string requestUrl = GetDriveItemChildrenUrl(resourceId, path, query);
            // Starts empty, so a body that parses to null yields an empty list rather than null.
            IList<DriveItem> items = new List<DriveItem>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUrl))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The cast assumes the top-level JSON value is an object.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // Only this one response is read, so no further request is made
                                // for more items.
                                foreach (JsonValue value in jsonObject.GetArrayValues(aip.stc(34628)))
                                {
                                    DriveItem item = new DriveItem((JsonObject)value);
                                    items.Add(item);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Failed responses are handed to ThrowResponseError, which turns them into errors; items
                        // is not filled on this path.
                        await ThrowResponseError(response, requestUrl, null).ConfigureAwait(false);
                    }
                }
            }

            // The list holds the items in the order the array listed them.
            return items;
        }
    }
}
