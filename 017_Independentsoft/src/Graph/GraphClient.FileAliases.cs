// GraphClient members that the GraphClient.N.cs files brought into the build in a second step call, and that no file of
// the repo holds: each goes to the address builders and the one sender and error check that the built files use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		// GraphClient.GetEvent.cs: the signed-in token (type and value), the service address it builds absolute addresses on,
		// and the proxy it sends through (none: no file sets one).
		private AccessTokenValue accessToken
		{
			get { return OAuthToken != null && OAuthToken.AccessToken != null ? new AccessTokenValue(OAuthToken.Type ?? "Bearer", OAuthToken.AccessToken) : null; }
		}

		private string BaseUrl
		{
			get { return new Uri(GraphSettings.BaseAddress, GetBaseUrl() + "/").AbsoluteUri; }
		}

		private string proxyUri;

		private sealed class AccessTokenValue
		{
			internal readonly string Type;
			internal readonly string Value;

			internal AccessTokenValue(string type, string value)
			{
				Type = type;
				Value = value;
			}
		}

		// GraphClient.GetDrives.cs: the drives of a user, group or site (the signed-in user's when none is given).
		private string BuildPath(ResourceId resourceId) { return GetBaseUrl() + (resourceId ?? new UserId()).Path + "/drives"; }
		private Task ManageError(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }

		// GraphClient.GetOutlookCategory.cs: the user's Outlook categories.
		private string OutlookCategories(UserId userId) { return GetCategoriesPath(userId); }
		private Task CheckForExceptionsAsync(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }

		// GraphClient.GetDeletedGroups.cs: the user's contacts with the chosen properties, and the deleted groups.
		private string GetContacsUri(UserId userId, string select) { return GetUserContactsUrl(userId ?? new UserId()) + (select != null ? "?$select=" + select : ""); }
		private string GetDeletedGroupsUri() { return GetBaseUrl() + "/directory/deletedItems/microsoft.graph.group"; }
		private Task ThrowGraphExceptionAsync(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }

		// GraphClient.DismissReminder.cs: dismisses the reminder of an event of the user.
		public async Task DismissReminder(string reminderId, UserId userId)
		{
			await SendJson(HttpMethod.Post, GetUserEventsUrl(userId ?? new UserId()) + "/" + reminderId + "/dismissReminder", null).ConfigureAwait(false);
		}

		// GraphClient.teams.cs: a channel's entity (its messages), then the ids and names below it.
		private string GetRequestUrl(string entityName, string teamId, string channelId, params string[] path)
		{
			return GetChannelsUrl(teamId) + "/" + channelId + "/" + entityName + (path.Length > 0 ? "/" + string.Join("/", path) : "");
		}

		// GraphClient.GetList.cs: a site, as the list address starts from it.
		private string GetResourceUrl(ResourceId driveId, string siteId) { return GetSiteUrl(driveId, siteId); }

		// GraphClient.GetAllMessagesFromAllChats.cs and GraphClient.ForwardMessage.cs: the messages of all the chats of a user.
		public Task<IList<Teams.ChatMessage>> GetAllMessagesFromAllChats(UserId userId, QueryOptions.Query query)
		{
			return GetCollection(GetUserUrl(userId ?? new UserId()) + "/chats/getAllMessages" + (query != null ? query.ToString() : ""), item => new Teams.ChatMessage(item));
		}

		// GraphClient.CreateChildMailFolder.cs: the child folders of a mail folder.
		private string GetChildMailFoldersUrl(UserId userId, string parentFolderId) { return GetMailFolderUrl(userId ?? new UserId(), parentFolderId) + "/childFolders"; }

		// GraphClient.CreateSharingLink.cs: the user's address, a drive item's address, the JSON media type and the error check.
		private string AdressMe(UserId userId) { return GetUserUrl(userId ?? new UserId()); }
		private string AdressMeDriveItem(ResourceId driveId, string itemId) { return GetDriveItemUrl(driveId, itemId); }
		private const string JSON = MimeType.Json;
		private Task ThrowResponseExceptionAsync(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }

		// GraphClient.GetMailFolders.cs: a mail folder of the user, by id or well-known name.
		private string GetRequestUrl(UserId userId, string mailFolderIdOrDisplayName) { return GetMailFolderUrl(userId ?? new UserId(), mailFolderIdOrDisplayName); }

		// GraphClient.GetOccurrences.cs: the occurrences of a recurring event of a user or group between two times.
		private Task<IList<Event>> GetOccurrencesHelper(string eventId, DateTime startDateTime, DateTime endDateTime, ResourceId owner, QueryOptions.Query query)
		{
			string url = GetBaseUrl() + (owner != null && owner.Path.Length > 0 ? owner.Path : "/me") + "/events/" + Uri.EscapeDataString(eventId) + "/instances?startDateTime=" +
				Uri.EscapeDataString(startDateTime.ToString("yyyy-MM-ddTHH:mm:ss")) + "&endDateTime=" + Uri.EscapeDataString(endDateTime.ToString("yyyy-MM-ddTHH:mm:ss"));
			string options = query != null ? query.ToString() : "";
			return GetCollection(url + (options.StartsWith("?") ? "&" + options.Substring(1) : options), item => new Event(item));
		}

		// GraphClient.CreateAttachment.cs: creates a calendar of the user, in a calendar group when one is given.
		public Task<Calendar> CreateCalendar(Calendar calendar, CalendarId calendarId, CalendarGroupId calendarGroupId, UserId userId)
		{
			return SendAndRead(HttpMethod.Post, GetCalendarsUrl(userId, calendarGroupId, calendarId), calendar.ToCreateJson(), item => new Calendar(item));
		}

		// GraphClient.CreateAttachment.cs: the user's address, the attachments of an item (GraphClient.Urls.cs builds it; nothing else
		// calls that builder), and the error check of its answers.
		private string Url(UserId userId) { return GetUserUrl(userId ?? new UserId()); }
		private string UrlForCreateAttachment(UserId userId, OutlookResourceId id) { return GetUserOutlookItemUrl(userId, id); }
		private Task UpdateTokens(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }

		// GraphClient.GetWorkbookChart.cs: a workbook's file (the workbook's address goes on after it).
		private string GetUrl(ResourceId resourceId, string fileId) { return GetItemUrl(resourceId, fileId); }

		// GraphClient.UpdateContact.cs: the calendars of the user.
		private string GetCalendarsUrl(UserId userId) { return GetCalendarsUrl(userId, null, null); }

		// GraphClient.GetContact.cs: the mail folders of the user, or a collection under them (a folder's "childFolders").
		private string GetMailFoldersUrl(UserId userId, string foldersCollection) { return GetMailFolderUrl(userId ?? new UserId()) + (foldersCollection != null ? "/" + foldersCollection : ""); }
		private Task GetError(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }

		// GraphClient_Rooms.cs: the service (the token goes in the request's header) and a place by its e-mail address.
		private string GetServiceUriWithAccessToken() { return GetBaseUrl(); }
		private string GetPlaceUri(string emailAddress) { return GetBaseUrl() + "/places/" + Uri.EscapeDataString(emailAddress); }

		// GraphClient.GetChats.cs: the chats of the signed-in user or of a user, and the sites at the root of their site collections.
		private Task<IList<Teams.Chat>> GetChatsAsync() { return GetChatsAsync((string)null, null); }
		private Task<IList<Teams.Chat>> GetChatsAsync(QueryOptions.Query query) { return GetChatsAsync((string)null, query); }
		private Task<IList<Teams.Chat>> GetChatsAsync(string userId) { return GetChatsAsync(userId, null); }

		private Task<IList<Teams.Chat>> GetChatsAsync(string userId, QueryOptions.Query query)
		{
			return GetCollection(GetUserUrl(userId != null ? new UserId(userId) : new UserId()) + "/chats" + (query != null ? query.ToString() : ""), item => new Teams.Chat(item));
		}

		private Task<IList<Sites.Site>> GetRootSitesAsync()
		{
			return GetCollection(GetSitesUrl() + "?$filter=" + Uri.EscapeDataString("root ne null"), item => new Sites.Site(item));
		}

		// GraphClient.GetSharingPermission.cs: the permissions of a drive item, and the signed-in user.
		private string GetSharingPermissionUrl(ResourceId resourceId, string driveFileId) { return GetDriveItemUrl(resourceId, driveFileId) + "/permissions"; }
		private string GetMeUrl() { return GetUserUrl(new UserId()); }
		private Task TryHandleErrorResponseAsync(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }

		// GraphClient.CalendarsWithOptions.cs and GraphClient.CalendarGroupsWithOptions.cs (the option-based files): the service address, the owner's path
		// (the signed-in user's when none is given), the shared HTTP client, and the error of a failed answer.
		private string BaseAddress
		{
			get { return GetBaseUrl(); }
		}

		private HttpClient HttpClient
		{
			get { return httpClient; }
		}

		private string GetMeUri(UserId me) { return me != null && me.Path.Length > 0 ? me.Path : "/me"; }
		private string GetUserUri(UserId user) { return GetMeUri(user); }
		private string GetOwnerUri(UserId owner) { return GetMeUri(owner); }

		private void ThrowException(string message, System.Net.HttpStatusCode statusCode)
		{
			throw new GraphException(message + ": " + (int)statusCode + " " + statusCode);
		}

		// GraphClient.Chart.cs and GraphClient.GetWorkbookComments.cs: a drive (its items follow), a workbook, the named items of a
		// workbook, and the error of a failed answer.
		private string GetResourceUri(ResourceId resourceId, string driveId) { return GetBaseUrl() + (resourceId != null ? resourceId.Path : "") + "/drives/" + driveId + "/"; }
		private string GetUri(ResourceId resourceId, string workbookId) { return GetResourceForRequest(resourceId, workbookId); }
		private Task ParseUnsuccessfulResponse(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }

		public Task<IList<Workbooks.NamedItem>> GetWorkbookNamedItems(string workbookId, ResourceId resourceId, QueryOptions.Query query)
		{
			return GetCollection(GetResourceForRequest(resourceId, workbookId) + "/names" + (query != null ? query.ToString() : ""), item => new Workbooks.NamedItem(item));
		}

		// GraphClient.SetMailboxSettings.cs: the mailbox settings of the user.
		private string GetAddress(UserId id) { return GetMailboxSettingsEndpoint(id); }
		private Task HandleApiError(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }

		// GraphClient.GetTokenAsync.cs: the sign-in service (its token address follows) and the sender of the token requests.
		private string GetAuthorizationUrl() { return GraphSettings.SignInUrl.TrimEnd('/'); }
		private Task<HttpResponseMessage> SendMessageAsync(HttpRequestMessage request, bool completionOptionResponseContentRead) { return SendAsync(request, completionOptionResponseContentRead); }

		// GraphClient.CalendarGroup.cs and GraphClient.Room.cs: the service address before the API version
		// ("Endpoint + "v1.0/" + ..."), and requests that read their answer into the type asked for: an object from the
		// answer itself, a List<T> from its "value" array.
		private string Endpoint
		{
			get { return GetBaseUrl().Substring(0, GetBaseUrl().Length - version.Length); }
		}

		private async Task<T> GetRequest<T>(string address)
		{
			return (T)ReadAnswer(typeof(T), await SendJson(HttpMethod.Get, address, null).ConfigureAwait(false));
		}

		private async Task<T> PostObjectRequest<T>(ICreatable item, string address)
		{
			return (T)ReadAnswer(typeof(T), await SendJson(HttpMethod.Post, address, item.ToCreateJson()).ConfigureAwait(false));
		}

		private static object ReadAnswer(Type type, JsonObject answer)
		{
			if (answer == null)
			{
				return null;
			}

			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(type);

				foreach (JsonValue value in answer.GetArrayValues(GraphResource.ValueName))
				{
					list.Add(ReadAnswer(type.GetGenericArguments()[0], (JsonObject)value));
				}

				return list;
			}

			return JsonSerializer.Create(type, answer);
		}
	}

	// GraphClient.GetEvent.cs encodes ids for a request path with these; it and GraphClient.CalendarGroup.cs take a user's path
	// segment ("users/{id}" or "me") from GetPath and GetAddress.
	internal static class GraphUtil
	{
		internal static string UrlPathEncode(string value) { return Uri.EscapeDataString(value); }
		internal static string UrlPathEncode(EventMessageId id) { return Uri.EscapeDataString(id.Id); }
		internal static string GetPath(this ResourceId id) { return id.Path.Length > 0 ? id.Path.TrimStart('/') : "me"; }
		internal static string GetAddress(this ResourceId id) { return GetPath(id); }
	}

	// GraphClient.ForwardMessage.cs builds the body of a forward from these; each member ends with a comma.
	internal static class ODataHelper
	{
		internal static string GetJsonString(string name, ICreatable value) { return JsonString.Quote(name) + ":" + value.ToCreateJson() + ","; }
		internal static string GetJsonValue(string name, string value) { return JsonString.Quote(name) + ":" + JsonString.Quote(value) + ","; }

		internal static string GetJsonArray(string name, string itemName, IList<EmailAddress> values)
		{
			List<string> items = new List<string>();

			foreach (EmailAddress value in values)
			{
				items.Add("{" + JsonString.Quote(itemName) + ":" + value.ToCreateJson() + "}");
			}

			return JsonString.Quote(name) + ":[" + string.Join(",", items) + "],";
		}
	}

	// GraphClient.CreateAttachment.cs writes one member of its request body with this (the caller adds the braces, no comma).
	internal static class StringValue
	{
		internal static string ToJsonProperty(string name, string value) { return JsonString.Quote(name) + ":" + JsonString.Quote(value); }
	}

	// GraphClient.Chart.cs escapes a worksheet's name for the address with this.
	internal static class UriUtil
	{
		internal static string EncodeString(string value) { return Uri.EscapeDataString(value); }
	}

	// GraphClient.GetList.cs reads a collection's items from this member.
	internal static class ApiUrl
	{
		internal static class Constants
		{
			internal const string Value = GraphResource.ValueName;
		}
	}
}
