using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Net.Http.Headers;
using System.IO;

using Independentsoft.Json.Parser;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Sites;
using Independentsoft.Http;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.QueryOptions;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		/// <summary>
		/// Lists the categories for userId, or for the default when userId is null. On a successful
		/// response with a null parse result, the list comes back empty, never null.
		/// </summary>
		public async Task<IList<OutlookCategory>> GetOutlookCategories(UserId userId = null, Query query = null)
		{
			string path = OutlookCategories(userId);

			if (query != null)
			{
				// The query's string form is appended as is, so it must carry its own leading
				// separator.
				path += query.ToString();
			}

			IList<OutlookCategory> outlookCategories = new List<OutlookCategory>();

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, path))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using(Stream inputStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject json = null;

							json = (JsonObject)new JsonParser(new StreamReader(inputStream)).Parse();

							if (json != null)
							{
								// Every element of "value" is cast to JsonObject, so a non-object
								// entry throws InvalidCastException.
								foreach (JsonValue value in json.GetArrayValues("value"))
								{
									OutlookCategory outlookCategory = new OutlookCategory((JsonObject)value);

									outlookCategories.Add(outlookCategory);
								}
							}
						} 
					}
					else
					{
						// When CheckForExceptionsAsync returns without throwing, the empty list is
						// still returned.
						await CheckForExceptionsAsync(response, path).ConfigureAwait(false);
					}
				}					
			}

			return outlookCategories;
		}

		/// <summary>
		/// Returns null when the body parses to null, or when CheckForExceptionsAsync returns
		/// without throwing.
		/// </summary>
		private async Task<OutlookCategory> GetOutlookCategoryInternal(string id, UserId userId)
		{
			if (id == null)
			{
				throw new ArgumentNullException(nameof(id));
			}

			string path = OutlookCategories(userId);

			// The id is joined as is, without escaping, so a '/' in it changes the path.
			path += "/" + id;

			OutlookCategory outlookCategory = null;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, path))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream inputStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject json = null;

							json = (JsonObject)new JsonParser(new StreamReader(inputStream)).Parse();

							if (json != null)
							{
								outlookCategory = new OutlookCategory(json);
							}
						}
					}
					else
					{
						await CheckForExceptionsAsync(response, path).ConfigureAwait(false);
					}
				}					
			}

			return outlookCategory;
		}

		public async Task<OutlookCategory> GetOutlookCategory(string id)
		{
			// Passes a default UserId rather than null, so this overload always goes through the
			// UserId path.
			return await GetOutlookCategory(id, new UserId()).ConfigureAwait(false);
		}

		public async Task<OutlookCategory> GetOutlookCategory(string id, string userId)
		{
			return await GetOutlookCategory(id, new UserId(userId)).ConfigureAwait(false);
		}

		public async Task<OutlookCategory> GetOutlookCategory(string id, UserId userId)
		{
			return await GetOutlookCategoryInternal(id, userId).ConfigureAwait(false);
		}

#if REPEAT  // repeat of the copy in GraphClient.GetDriveItems.cs, which is built
		public async Task<IList<DriveItem>> GetDriveItems()
		{
			return await GetDriveItemsInternal().ConfigureAwait(false);
		}
#endif
	}
}
