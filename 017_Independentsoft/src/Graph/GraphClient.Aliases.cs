// GraphClient members that 017's GraphClient.N.cs files call and that no file of the repo holds. The files call one
// sender, one error check and the URL builders of GraphClient.Urls.cs under many names; here each name goes to the one
// that does the work. The service and sign-in addresses come from settings (see GraphSettings).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Workbooks;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		// The workbook session that GraphClient.Urls.cs's WorkbookSessionId sets.
		private string currentWorkbookSessionId;

		// GraphClient.CancelEvent.cs declares the client IDisposable. The HttpClient is shared by every instance (a static
		// field), so an instance holds nothing of its own to release.
		public void Dispose()
		{
		}

		#region Sending

		// Puts the bearer token on the shared client's default headers (so the requests that some files send on
		// httpClient directly carry it too) and adds the caller's headers.
		private Task PrepareRequestHeaders(HttpRequestMessage request)
		{
			if (OAuthToken != null && OAuthToken.AccessToken != null && (httpClient.DefaultRequestHeaders.Authorization == null || httpClient.DefaultRequestHeaders.Authorization.Parameter != OAuthToken.AccessToken))
			{
				httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", OAuthToken.AccessToken);
			}

			foreach (HttpHeader header in RequestHttpHeaders)
			{
				request.Headers.TryAddWithoutValidation(header.Name, header.Value);
			}

			return Task.FromResult(0);
		}

		private void SetResponseHeaders(HttpResponseMessage response)
		{
			ResponseHttpHeaders.Clear();

			foreach (KeyValuePair<string, IEnumerable<string>> header in response.Headers)
			{
				ResponseHttpHeaders.Add(new HttpHeader(header.Key, string.Join(", ", header.Value)));
			}
		}

		private Task<HttpResponseMessage> GetHttpResponseMessage(HttpRequestMessage request) { return SendAsync(request); }
		private Task<HttpResponseMessage> GetHttpResponseMessageAsync(HttpRequestMessage request) { return SendAsync(request); }
		private Task<HttpResponseMessage> GetResponseAsync(HttpRequestMessage request) { return SendAsync(request); }
		private Task<HttpResponseMessage> GetResponse(HttpRequestMessage request) { return SendAsync(request); }
		private Task<HttpResponseMessage> GetResponse(HttpRequestMessage request, bool completionOptionResponseContentRead) { return SendAsync(request, completionOptionResponseContentRead); }
		private Task<HttpResponseMessage> SendRequest(HttpRequestMessage request) { return SendAsync(request); }
		private Task<HttpResponseMessage> SendRequestAsync(HttpRequestMessage request) { return SendAsync(request); }
		private Task<HttpResponseMessage> Send(HttpRequestMessage request) { return SendAsync(request); }
		private Task<HttpResponseMessage> SendHttpRequestAsync(HttpRequestMessage request) { return SendAsync(request); }
		private Task<HttpResponseMessage> ExecuteReaderAsync(HttpRequestMessage request) { return SendAsync(request); }
		private Task<HttpResponseMessage> SendHttpRequestMessage(HttpRequestMessage request) { return SendAsync(request); }
		private Task<HttpResponseMessage> ExecuteAsync(HttpRequestMessage request) { return SendAsync(request); }
		private Task<HttpResponseMessage> SendHttpMessage(HttpRequestMessage request) { return SendAsync(request); }

		// GraphClient.DeleteMessage.cs sends through a field called client.
		private RequestSender client
		{
			get { return new RequestSender(this); }
		}

		private class RequestSender
		{
			private readonly GraphClient owner;

			internal RequestSender(GraphClient owner)
			{
				this.owner = owner;
			}

			internal Task<HttpResponseMessage> SendAsync(HttpRequestMessage request)
			{
				return owner.SendAsync(request);
			}
		}

		#endregion

		#region Errors

		// The error check of GraphClient.TentativelyAcceptEvent.cs, under the names the files call it.
		private Task GetErrorAsync(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task CheckError(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task CheckErrorAsync(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task CreateExceptionAndThrow(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task HandleError(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task HandleErrorResponse(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task HandleErrorResponseAsync(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task HandleException(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task HandleFailedResponse(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task HandleUnsuccessfulRequestMessage(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task ProcessErrorAsync(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task ProcessErrorResponse(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task ProcessHttpResponseError(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task ThrowAsync(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task ThrowExceptionAsync(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task ThrowGraphException(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task Validate(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task ValidateResponse(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task GetJsonObjectAsync(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task CheckException(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task UpdateUrlFromResponse(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task CheckErrors(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task CheckForErrorAsync(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task ThrowCalendarException(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task ThrowException(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task HandleResponseAsync(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task ParseAndThrowExpection(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task ProcessError(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task ReadResponseAndThrowExAsync(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task CreateAndThrowExceptionAsync(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task GetExceptionAsync(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task ProcessErrorResult(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task EnsureSuccess(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task GetAndThrowGraphException(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task HandleErrorAsync(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task HandleExceptions(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task ProcessException(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task CheckResponseStatus(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task GetGraphExceptionAndThrow(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }
		private Task OnFailedResponse(HttpResponseMessage response, string uri, string body = null) { return ThrowResponseError(response, uri, body); }

		#endregion

		#region Addresses

		private string GetTokenBaseUrl() { return GraphSettings.SignInUrl; }
		private string GetAuthorizationBaseUrl() { return GraphSettings.SignInUrl; }
		private string GetDeviceCodeBaseUrl() { return GraphSettings.SignInUrl; }
		private string GetAuthorityUrl(string tenant) { return GraphSettings.SignInUrl.TrimEnd('/'); }

		private string GetUserResource(UserId userId) { return GetUserUrl(userId); }
		private string GetUsersResource() { return GetUsersUrl(); }
		private string UsersUrl(UserId userId) { return GetUserUrl(userId ?? new UserId()); }
		private string GetUrl(UserId userId) { return GetUserUrl(userId ?? new UserId()); }
		private string GetUserResourceUri(UserId userId) { return GetUserUrl(userId ?? new UserId()); }
		private string GetUsersRequestUri(UserId userId) { return GetUserUrl(userId ?? new UserId()); }
		// The messages of the mailbox, as GraphClient.GetMessageMimeContent.cs and the message list address them.
		private string GetMessagesUri(UserId userId) { return GetMailFolderMessageUrl(userId, null); }
		private string GetMessagesUrl(UserId userId) { return GetMailFolderMessageUrl(userId, null); }
		private string GetMessagesUrl(UserId userId, string bodyContentType) { return GetMailFolderMessageUrl(userId, null); }
		private string GetMailFolderMessagesUrl(UserId userId, string folderId) { return GetMailFolderMessageUrl(userId, folderId); }
		private string GetMessageRulesUri(UserId userId) { return GetUserUrl(userId ?? new UserId()) + "/mailFolders/msgfolderroot/messageRules"; }
		private string GetMessageRulesUrl(UserId userId) { return GetMessageRulesUri(userId); }
		private string GetMailFoldersEndpoint(UserId userId) { return GetMailFolderUrl(userId ?? new UserId()); }
		private string GetMailboxSettingsEndpoint(UserId userId) { return GetUserSettingsUrl(userId ?? new UserId()); }
		private string GetEventsUri(UserId userId) { return GetUserEventsUrl(userId ?? new UserId()); }
		private string GetEventUrl(UserId userId, CalendarGroupId calendarGroupId, CalendarId calendarId) { return GetUserCalendarEventsUrl(userId, calendarGroupId, calendarId); }
		private string GetRoot(UserId userId, CalendarGroupId calendarGroupId, CalendarId calendarId) { return GetUserCalendarEventsUrl(userId, calendarGroupId, calendarId); }
		private string GetRoot(string groupId) { return GetGroupsUrl() + "/" + groupId; }
		private string GetContactsUri(UserId userId) { return GetUserContactsUrl(userId ?? new UserId()); }
		private string GetPersonalContactUrl(UserId userId) { return GetUserContactsUrl(userId ?? new UserId()); }
		private string GetContactUrl(UserId userId, string contactFolderId) { return contactFolderId == null ? GetUserContactsUrl(userId ?? new UserId()) : GetUserContactFoldersUrl(userId ?? new UserId()) + "/" + contactFolderId + "/contacts"; }
		private string GetContactFoldersUrl(UserId userId, string groupId) { return groupId == null ? GetUserContactFoldersUrl(userId ?? new UserId()) : GetUserContactFoldersUrl(userId ?? new UserId()) + "/" + groupId + "/childFolders"; }
		private string GetGroupsUri() { return GetGroupsUrl(); }
		private string GetTeamUrl(string teamId) { return GetBaseUrl() + "/teams/" + teamId; }
		private string GetChannelsUrl(string teamId) { return GetTeamUrl(teamId) + "/channels"; }
		private string GetChatMessagesUrl(string chatId) { return GetBaseUrl() + "/chats/" + chatId + "/messages"; }
		private string GetSiteUrl(ResourceId id, string siteName) { return GetSiteUrl(siteName ?? (id != null ? id.Id : null)); }
		private string GetItemRequestUri(ResourceId id, string siteName) { return GetSiteUrl(id, siteName) + "/"; }
		private string GetRoot() { return GetBaseUrl(); }
		private string GetDriveItemPath(ResourceId resourceId, string itemId) { return GetDriveItemUrl(resourceId, itemId); }
		private string GetFindUrl(UserId userId, string pageToken) { return GetUserUrl(userId ?? new UserId()) + "/findRooms" + (pageToken != null ? "?$skipToken=" + Uri.EscapeDataString(pageToken) : ""); }
		private string GetChatMessagesUrl(string userIdOrName, string chatId) { return GetChatMessagesUrl(userIdOrName != null ? new UserId(userIdOrName) : null, chatId); }
		private static string StartJson() { return "{"; }
		private static string EndJson() { return "}"; }
		private const string ApplicationJson = MimeType.Json;
		private string GetSitePagesUrl(ResourceId resourceId, string siteId) { return GetSitePageUrl(resourceId, siteId); }
		private string GetOutlookCategoriesUri(UserId userId) { return GetCategoriesPath(userId); }
		private string GetCalendarsRequestUri(UserId userId, CalendarGroupId groupId, CalendarId calendarId) { return GetCalendarsUrl(userId, groupId, calendarId); }
		private string GetChannelMessageRepliesRequestUri(string teamId, string channelId, string messageId) { return GetChannelMessagesUrl(teamId, channelId) + "/" + messageId + "/replies"; }
		private string GetChannelMessageReplyRequestUri(string teamId, string channelId, string messageId) { return GetChannelMessagesUrl(teamId, channelId) + "/" + messageId; }
		private string BuildListsUrl(ResourceId resourceId, string siteId) { return GetSiteUrl(resourceId, siteId) + "/lists"; }
		private string GetSitesListUrl(ResourceId path, string siteId) { return GetSiteUrl(path, siteId) + "/lists"; }
		private string GetEntityUrl(UserId userId, string teamId, string channelId, string messageId) { return GetChannelMessagesUrl(teamId, channelId) + "/" + messageId; }
		private string GetContactPath(UserId userId, string contactFolderId) { return GetContactUrl(userId, contactFolderId); }
		private string GetContactFoldersPath(UserId userId, string parentContactFolderId) { return GetContactFoldersUrl(userId, parentContactFolderId); }
		private string GetDriveUrl(ResourceId user, string select) { return GetBaseUrl() + (user != null ? user.Path : new UserId().Path) + "/drive" + (select != null ? "?$select=" + select : ""); }
		private string GetDirectoryObjectUrl(UserId user) { return GraphSettings.BaseAddress + GetBaseUrl() + "/directoryObjects/" + user.Id; }
		private string GetRequestUri(string userId) { return (userId != null ? GetUserUrl(new UserId(userId)) : GetBaseUrl()) + "/findRooms"; }
		private string GetSitesRequestUri() { return GetSitesUrl(); }
		private string GetCalendarGroupsUrl(UserId userId) { return GetUserCalendarGroupsUrl(userId ?? new UserId()); }
		private string GetCalendarsUrl(UserId userId, CalendarGroupId calendarGroupId, CalendarId calendarId) { return GetBaseUrl() + (userId ?? new UserId()).Path + (calendarGroupId != null ? calendarGroupId.Path : "") + "/calendars" + (calendarId != null ? "/" + calendarId.Id : ""); }
		private string GetChatsUrl() { return GetBaseUrl() + "/chats"; }
		private static string GetCalculationTypeName(CalculationType calculationType) { return EnumText.Format(calculationType); }
		private string GetUsersUrl(UserId userId) { return GetUserUrl(userId ?? new UserId()); }
		private string GetUserPath(UserId userId) { return GetUserUrl(userId ?? new UserId()); }
		private string GetUserOrMeUri(UserId userId) { return GetUserUrl(userId ?? new UserId()) + "/"; }
		private string GetPathById(UserId userId) { return GetMailFolderMessageUrl(userId, null); }
		private string GetCategoriesPath(UserId userId) { return GetUserUrl(userId ?? new UserId()) + "/outlook/masterCategories"; }
		private string GetCalendarsUri(UserId userId) { return GetUserCalendarsUrl(userId ?? new UserId()); }
		private string GetCalendarGroupsUri(UserId userId) { return GetUserCalendarGroupsUrl(userId ?? new UserId()); }
		private string GetForwardUrl(UserId userId, string eventId) { return GetUserEventsUrl(userId ?? new UserId()) + "/" + eventId + "/forward"; }
		private string GetFindMeetingTimesUri(UserId userId) { return GetUserUrl(userId ?? new UserId()) + "/findMeetingTimes"; }
		private string GetFindRoomListsUri(UserId userId) { return GetUserUrl(userId ?? new UserId()) + "/findRoomLists"; }
		private string GetMailFoldersRequestUri(UserId userId) { return GetMailFolderUrl(userId ?? new UserId()); }
		private string GetGroupUrl(string groupId) { return GetGroupsUrl() + "/" + groupId; }
		private string TeamUri(string teamId) { return GetTeamUrl(teamId); }
		private string JoinedTeamsUri(UserId userId) { return GetUserUrl(userId ?? new UserId()) + "/joinedTeams"; }
		private string GetChatMessagesUrl(UserId userId, string chatId) { return (userId != null ? GetUserUrl(userId) : GetBaseUrl()) + "/chats/" + chatId + "/messages"; }
		private string GetChatMessageUrl(UserId userId, string chatId, string messageId) { return GetChatMessagesUrl(userId, chatId) + "/" + messageId; }
		private string GetChannelMessagesUrl(string teamId, string channelId) { return GetChannelsUrl(teamId) + "/" + channelId + "/messages"; }
		private string GetEntityUri(ResourceId resourceId, string itemId) { return GetDriveItemUrl(resourceId, itemId); }
		private string GetFileUrl(ResourceId resourceId, string driveId) { return GetDriveItemUrl(resourceId, driveId); }
		private string GetItemUrl(ResourceId resourceId, string itemId) { return GetDriveItemUrl(resourceId, itemId) + "/"; }
		private string GetUri(UserId delegateUserId) { return (delegateUserId != null ? GetUserUrl(delegateUserId) : GetBaseUrl()) + "/"; }
		private string GetUri(UserId delegateUserId, OutlookResourceId id) { return GetUri(delegateUserId) + (id != null ? id.Path.TrimStart('/') + "/" : ""); }
		private string GetGraphUrl() { return GetBaseUrl() + "/me/drive/special/"; }
		private string GetGraphUrlForSitesSearch(ResourceId at, string search) { return (at != null ? GetBaseUrl() + at.Path + "/sites" : GetSitesUrl()) + (search != null ? "?search=" + Uri.EscapeDataString(search) : ""); }
		private string GetSitePermissionUrl(ResourceId id, string siteId) { return GetSiteUrl(siteId) + "/permissions" + (id != null ? "/" + id.Id : ""); }
		private string GetSitePageUrl(ResourceId pageId, string siteId) { return GetSiteUrl(siteId) + "/pages" + (pageId != null ? "/" + pageId.Id : ""); }
		private string GetDriveItemUri(ResourceId resourceId, string itemPath) { return GetDriveItemPathUrl(resourceId, itemPath); }
		private string GetDriveRootItemRequestUri(ResourceId resourceId, string itemId) { return GetDriveItemUrl(resourceId, itemId); }
		private string GetDriveItemRequestString(ResourceId resourceId, string itemId) { return GetDriveItemUrl(resourceId, itemId); }
		private string GetMySiteUrl(ResourceId resourceId, string pathOrItemId) { return GetDriveItemUrl(resourceId, pathOrItemId); }
		private string GetResourceForRequest(ResourceId resourceId, string itemId) { return GetDriveItemUrl(resourceId, itemId) + "/workbook"; }
		private string ResourceIdToUri(ResourceId resourceId, string workbookId) { return GetResourceForRequest(resourceId, workbookId); }
		private string GetDriveItemChildrenUrl(ResourceId resourceId, string path, string query) { return GetDriveItemPathUrl(resourceId, path, "children") + query; }

		#endregion

		#region Requests the files call by name only

		// Reads a collection answer: the items sit in its "value" array.
		private async Task<IList<T>> GetCollection<T>(string url, Func<JsonObject, T> create)
		{
			IList<T> items = new List<T>();

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (!response.IsSuccessStatusCode)
					{
						await ThrowResponseError(response, url, null).ConfigureAwait(false);
					}

					JsonObject root = new JsonParser(new StringReader(await response.Content.ReadAsStringAsync().ConfigureAwait(false))).Parse() as JsonObject;

					if (root != null)
					{
						foreach (JsonValue value in root.GetArrayValues(GraphResource.ValueName))
						{
							items.Add(create((JsonObject)value));
						}
					}
				}
			}

			return items;
		}

		private async Task<JsonObject> SendJson(HttpMethod method, string url, string json)
		{
			using (HttpRequestMessage request = new HttpRequestMessage(method, url))
			{
				if (json != null)
				{
					request.Content = new StringContent(json, RequestEncoding, "application/json");
				}

				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (!response.IsSuccessStatusCode)
					{
						await ThrowResponseError(response, url, json).ConfigureAwait(false);
					}

					string content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
					return content.Length > 0 ? new JsonParser(new StringReader(content)).Parse() as JsonObject : null;
				}
			}
		}

		private Task<IList<Message>> GetFolderMessages(string folder, UserId userId, Query query)
		{
			return GetCollection(GetMailFolderMessageUrl(userId, folder) + (query != null ? query.ToString() : ""), item => new Message(item));
		}

		private Task<IList<Contact>> GetFolderContacts(string folderId, UserId userId, Query query)
		{
			return GetCollection(GetContactUrl(userId, folderId) + (query != null ? query.ToString() : ""), item => new Contact(item));
		}

		private Task<IList<DriveItem>> GetSpecialFolderDriveItems(StandardDriveFolder folder)
		{
			return GetCollection(GetBaseUrl() + "/me/drive/special/" + EnumText.Format(folder) + "/children", item => new DriveItem(item));
		}

		private Task<IList<Event>> GetEventsInternal(CalendarId calendarId, CalendarGroupId calendarGroupId, UserId userId, Query query)
		{
			return GetCollection(GetUserCalendarEventsUrl(userId, calendarGroupId, calendarId) + (query != null ? query.ToString() : ""), item => new Event(item));
		}

		// GraphClient.GetGroup.cs lists groups through this overload (the file that held it, GraphClient.2.cs, is another design and stays out); GraphClient.GetList.cs does the work.
		public Task<IList<Groups.Group>> GetGroups(Query query)
		{
			return GetGroupsAsync(query);
		}

		private Task<IList<List>> GetListsInternal(string siteName, ResourceId id, Query query)
		{
			return GetCollection(GetItemRequestUri(id, siteName) + "lists" + (query != null ? query.ToString() : ""), item => new List(item));
		}

		private async Task<Range> GetWorksheetUsedRangeInternal(string workbookId, string worksheetId, bool valuesOnly, ResourceId resourceId)
		{
			string url = ResourceIdToUri(resourceId, workbookId) + "/worksheets/" + worksheetId + "/usedRange" + (valuesOnly ? "(valuesOnly=true)" : "");
			JsonObject root = await SendJson(HttpMethod.Get, url, null).ConfigureAwait(false);
			return root != null ? new Range(root) : null;
		}

		private async Task<T> SendAndRead<T>(HttpMethod method, string url, string json, Func<JsonObject, T> create) where T : class
		{
			JsonObject root = await SendJson(method, url, json).ConfigureAwait(false);
			return root != null ? create(root) : null;
		}

		private Task<IList<Teams.ChatMessage>> GetChatMessageRepliesImplementation(UserId userId, string chatId, string messageId, Query query)
		{
			return GetCollection(GetChatMessageUrl(userId, chatId, messageId) + "/replies" + (query != null ? query.ToString() : ""), item => new Teams.ChatMessage(item));
		}

		private Task<IList<Teams.ChatMessage>> GetChatMessageRepliesInternalAsync(UserId userId, string chatId, string messageId, Query query)
		{
			return GetChatMessageRepliesImplementation(userId, chatId, messageId, query);
		}

		private Task<Teams.ChatMessage> GetChatMessageReplyImplementation(UserId userId, string chatId, string messageId, string replyId)
		{
			return SendAndRead(HttpMethod.Get, GetChatMessageUrl(userId, chatId, messageId) + "/replies/" + replyId, null, item => new Teams.ChatMessage(item));
		}

		private Task<Teams.ChatMessage> SendChannelMessageImplementation(string teamId, string channelId, Teams.ChatMessage message)
		{
			return SendAndRead(HttpMethod.Post, GetChannelMessagesUrl(teamId, channelId), message.ToCreateJson(), item => new Teams.ChatMessage(item));
		}

		private Task<Teams.ChatMessage> SendChannelMessageReplyImplementation(string teamId, string channelId, string messageId, Teams.ChatMessage reply)
		{
			return SendAndRead(HttpMethod.Post, GetChannelMessagesUrl(teamId, channelId) + "/" + messageId + "/replies", reply.ToCreateJson(), item => new Teams.ChatMessage(item));
		}

		private Task<Teams.Chat> CreateChatImplementation(Teams.Chat chat)
		{
			return SendAndRead(HttpMethod.Post, GetBaseUrl() + "/chats", chat.ToCreateJson(), item => new Teams.Chat(item));
		}

		// GraphClient.SnoozeReminder.cs calls the tentative acceptance under the public name; GraphClient.TentativelyAcceptEvent.cs holds it under the Async one.
		private Task TentativelyAcceptEvent(string eventId, bool sendResponse, string comment, TimeSlot proposedNewTime) { return SendTentativeAcceptance(eventId, sendResponse, comment, proposedNewTime, new UserId()); }
		private Task TentativelyAcceptEvent(string eventId, bool sendResponse, UserId userId) { return SendTentativeAcceptance(eventId, sendResponse, null, null, userId); }
		private Task TentativelyAcceptEvent(string eventId, bool sendResponse, string comment, TimeSlot proposedNewTime, UserId userId) { return SendTentativeAcceptance(eventId, sendResponse, comment, proposedNewTime, userId); }

		private Task<Message> CopyMessageInternal(string messageId, string destinationId, UserId userId)
		{
			return SendAndRead(HttpMethod.Post, GetMessagesUrl(userId) + "/" + messageId + "/copy", "{\"destinationId\":" + JsonString.Quote(destinationId) + "}", item => new Message(item));
		}

		private Task<Message> CreateMessageAction(string messageId, string comment, string action, UserId userId, Message message)
		{
			string json = "{" + (comment != null ? "\"comment\":" + JsonString.Quote(comment) + "," : "") + (message != null ? "\"message\":" + message.ToCreateJson() : "").TrimEnd(',') + "}";
			return SendAndRead(HttpMethod.Post, GetMessagesUrl(userId) + "/" + messageId + "/" + action, json.Replace(",}", "}"), item => new Message(item));
		}

		private Task<IList<Teams.ChatMessage>> GetChatMessagesInternal(UserId userId, string chatId, Query query)
		{
			return GetCollection(GetChatMessagesUrl(userId, chatId) + (query != null ? query.ToString() : ""), item => new Teams.ChatMessage(item));
		}

		private Task CalculateWorkbookApplicationInternal(string itemId, CalculationType calculationType, ResourceId resourceId)
		{
			return RecalculateWorkbookFunctions(itemId, null, resourceId, calculationType);
		}

		private async Task CloseWorkbookSessionCore(string itemId, string sessionId, ResourceId resourceId)
		{
			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, GetResourceForRequest(resourceId, itemId) + "/closeSession"))
			{
				if (sessionId != null)
				{
					request.Headers.Add("workbook-session-id", sessionId);
				}

				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (!response.IsSuccessStatusCode)
					{
						await ThrowResponseError(response, request.RequestUri.ToString(), null).ConfigureAwait(false);
					}
				}
			}
		}

		// The free/busy of the given mailboxes, in slots of the given minutes.
		public Task<IList<ScheduleInformation>> GetSchedule(IList<string> schedules, DateTimeTimeZone startTime, DateTimeTimeZone endTime, int availabilityViewInterval)
		{
			string json = "{\"schedules\":" + JsonText.Value(schedules, false) + ",\"startTime\":" + startTime.ToCreateJson() + ",\"endTime\":" + endTime.ToCreateJson() + ",\"availabilityViewInterval\":" + availabilityViewInterval + "}";
			return PostCollection(GetUserUrl(new UserId()) + "/calendar/getSchedule", json, item => new ScheduleInformation(item));
		}

		private async Task<IList<T>> PostCollection<T>(string url, string json, Func<JsonObject, T> create)
		{
			IList<T> items = new List<T>();
			JsonObject root = await SendJson(HttpMethod.Post, url, json).ConfigureAwait(false);

			if (root != null)
			{
				foreach (JsonValue value in root.GetArrayValues(GraphResource.ValueName))
				{
					items.Add(create((JsonObject)value));
				}
			}

			return items;
		}

		private async Task DeleteDriveRootItemCore(string path)
		{
			await SendJson(HttpMethod.Delete, GetDeleteDriveItemUrl(null, path), null).ConfigureAwait(false);
		}

		private async Task SendExistingMessage(string messageId, UserId userId)
		{
			await SendJson(HttpMethod.Post, GetMessagesUrl(userId) + "/" + messageId + "/send", null).ConfigureAwait(false);
		}

		private async Task SendMailMessage(Message message, bool saveToSentItems, UserId userId)
		{
			string json = "{\"message\":" + message.ToCreateJson() + ",\"saveToSentItems\":" + (saveToSentItems ? "true" : "false") + "}";
			await SendJson(HttpMethod.Post, GetUrl(userId) + "/sendMail", json).ConfigureAwait(false);
		}

		private async Task<Message> SendMoveMessageRequestAsync(string messageId, string destinationId, UserId userId)
		{
			JsonObject root = await SendJson(HttpMethod.Post, GetMessagesUrl(userId) + "/" + messageId + "/move", "{\"destinationId\":" + JsonString.Quote(destinationId) + "}").ConfigureAwait(false);
			return root != null ? new Message(root) : null;
		}

		private async Task RefreshWorkbookSession(string fileId, string userId, ResourceId drive)
		{
			await SendJson(HttpMethod.Post, GetResourceForRequest(drive ?? (userId != null ? new UserId(userId) : null), fileId) + "/refreshSession", "{}").ConfigureAwait(false);
		}

		#endregion
	}

	internal static partial class EnumExtensions
	{
		internal static string ToFolderString(this StandardMailboxFolder folder) { return EnumText.Format(folder); }
	}

	internal static class WebdavMethod
	{
		internal const string Patch = "PATCH";
	}

	internal static class Keyword
	{
		internal const string Value = GraphResource.ValueName;
	}

	internal static class MimeType
	{
		internal const string Json = "application/json";
	}

	internal static class Constants
	{
		internal const string value = GraphResource.ValueName;
		internal const string JsonContentType = MimeType.Json;
		// GraphClient.teams.cs names a channel's messages, their replies and the collection member with these.
		internal const string MessagesEntityName = "messages";
		internal const string RepliesEntityName = "replies";
		internal const string ValueMemberName = GraphResource.ValueName;
	}

	internal static class DefaultClient
	{
		internal static Task DefaultErrorHandler(HttpResponseMessage response, string uri)
		{
			return GraphClient.ThrowResponseError(response, uri, null);
		}
	}

	internal static class StandardMailboxFolderConverter
	{
		internal static string ToFolderId(StandardMailboxFolder folder) { return EnumText.Format(folder); }
	}

	internal static class ScopeHelper
	{
		internal static string ScopeToString(IList<string> scope) { return Utility.GetScopeString(scope); }
	}

	internal static class Utils
	{
		internal static string EncodeUrl(string value) { return Uri.EscapeDataString(value); }
		internal static string ToJson(string name, object value) { return JsonText.Pair(name, value, false); }
	}

	// GraphClientMethods.cs builds its request body from these.
	internal static partial class JsonSerializer
	{
		internal static string Serialize(string name, object value) { return JsonText.Pair(name, value, false); }
	}
}
