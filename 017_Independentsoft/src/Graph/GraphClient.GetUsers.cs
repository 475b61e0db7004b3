using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Workbooks;

namespace Independentsoft.Graph
{
	/// <summary>
	/// The GraphClient class is the main entry point for Microsoft Graph API
	/// </summary>
	public partial class GraphClient
	{
		/// <summary>
		/// Retrieve the properties and relationships of a user object.
		/// </summary>
		/// <param name="id">The user identifier</param>
		/// <returns>A User object is returned if found otherwise null is returned</returns>
		public async Task<User> GetUser(string id)
		{
			return await GetUser(new UserId(id)).ConfigureAwait(false);
		}

		/// <summary>
		/// Get the properties and relationships of a user object.
		/// </summary>
		/// <param name="id">The user identifier</param>
		/// <returns>A User object is returned if found otherwise null is returned</returns>
		public async Task<User> GetUser(UserId id)
		{
			return await GetUserInternal(id).ConfigureAwait(false);
		}

		private async Task<User> GetUserInternal(UserId id)
		{
			string resource = GetUserResource(id);
			// Stays null unless a successful response parses to a non-null object, so callers must
			// handle null for both failures and empty bodies.
			User user = null;

			using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, resource))
			{
				using (HttpResponseMessage httpResponseMessage = await GetHttpResponseMessage(httpRequestMessage).ConfigureAwait(false))
				{
					if (httpResponseMessage.IsSuccessStatusCode)
					{
						using (System.IO.Stream inputStream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							// The response body is parsed as one JSON object; the cast throws if
							// the top-level value is an array or other type rather than yielding
							// null.
							JsonObject jsonResponse = (JsonObject)new JsonParser(new System.IO.StreamReader(inputStream)).Parse();

							if (jsonResponse != null)
							{
								user = new User(jsonResponse);
							}
						}
					}
					else
					{
						// The error handler receives the request path so a failure can be reported
						// against it; if it returns instead of throwing, the method falls through
						// and returns null.
						await GetErrorAsync(httpResponseMessage, resource, null).ConfigureAwait(false);
					}
				}
			}

			return user;
		}

		/// <summary>
		/// Get a list of user objects.
		/// </summary>
		/// <returns>A list of users is returned</returns>
		public async Task<IList<User>> GetUsers()
		{
			// The cast picks the Query overload explicitly, since a bare null would be ambiguous
			// between overloads.
			return await GetUsers((Query)null).ConfigureAwait(false);
		}

		/// <summary>
		/// Get a list of user objects.
		/// </summary>
		/// <param name="options">The query options</param>
		/// <returns>A list of users is returned</returns>
		public async Task<IList<User>> GetUsers(Query options)
		{
			return await GetUsersInternal(options).ConfigureAwait(false);
		}

		private async Task<IList<User>> GetUsersInternal(Query options)
		{
			string resource = GetUsersResource();

			if (options != null)
			{
				// The query options are appended to the path as text, so their string form must
				// begin with its own separator for the URL to stay valid.
				resource += options.ToString();
			}

			// Created before the request so that a handled error or a null parse still returns an
			// empty list, never null.
			IList<User> items = new List<User>();

			using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, resource))
			{
				using (HttpResponseMessage httpResponseMessage = await GetHttpResponseMessage(httpRequestMessage).ConfigureAwait(false))
				{
					if (httpResponseMessage.IsSuccessStatusCode)
					{
						using (System.IO.Stream inputStream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jsonResponse = (JsonObject)new JsonParser(new System.IO.StreamReader(inputStream)).Parse();

							if (jsonResponse != null)
							{
								// Users are read from the array under the shared value name; an
								// empty array yields an empty list rather than null.
								foreach (var jsonValue in jsonResponse.GetArrayValues(GraphResource.ValueName))
								{
									items.Add(new User((JsonObject)jsonValue));
								}
							}
						}
					}
					else
					{
						await GetErrorAsync(httpResponseMessage, resource, null).ConfigureAwait(false);
					}
				}
			}

			return items;
		}

		/// <summary>
		/// Get the workbook application of a workbook item.
		/// </summary>
		/// <param name="itemId">The workbook item identifier</param>
		/// <returns>A WorkbookApplication object is returned</returns>
		public async Task<WorkbookApplication> GetWorkbookApplication(string itemId)
		{
			// The cast selects the two-argument overload; a null resource identifier is passed
			// through as the default.
			return await GetWorkbookApplication(itemId, (ResourceId)null).ConfigureAwait(false);
		}

#if REPEAT  // repeat of the copy in GraphClient.GetWorkbookChart.cs, which is built
		/// <summary>
		/// Get the workbook application of a workbook item.
		/// </summary>
		/// <param name="itemId">The workbook item identifier</param>
		/// <param name="resourceId">The resource identifier</param>
		/// <returns>A WorkbookApplication object is returned</returns>
		public async Task<WorkbookApplication> GetWorkbookApplication(string itemId, ResourceId resourceId)
		{
			return await GetWorkbookApplicationInternal(itemId, resourceId).ConfigureAwait(false);
		}
#endif
	}
}
