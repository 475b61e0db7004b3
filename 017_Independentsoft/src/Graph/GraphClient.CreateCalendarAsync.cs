/*
 * Creates calendar groups, calendars and Teams chats, and child mail folders through a further
 * overload, by sending POST requests. Each create method first rejects a null model with
 * ArgumentNullException. It then builds the target URL with a Get…Url helper, serializes the model
 * with ToCreateJson, and posts that JSON through SendRequestAsync. A success status has its body
 * parsed by JsonParser into a JsonObject and wrapped by the model's JsonObject constructor. Any
 * other status goes to ThrowExceptionAsync.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    /// <summary>
    /// An OData client.
    /// </summary>
    public partial class GraphClient
    {
        /// <summary>
        /// Creates a new calendar group.
        /// </summary>
        /// <param name="calendarGroup">The calendar group to create.</param>
        /// <param name="userId">The user that owns the calendar group.</param>
        /// <returns>Newly created calendar group</returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="GraphException"></exception>
        /// <exception cref="IOException"></exception>
        public async Task<CalendarGroup?> CreateCalendarGroupAsync(CalendarGroup? calendarGroup, UserId userId)
        {
            // Thin public entry point that awaits the private core method; ConfigureAwait(false)
            // keeps the continuation off any captured synchronization context, so library callers
            // blocking on the task do not deadlock.
            return await CreateCalendarGroupCoreAsync(calendarGroup, userId).ConfigureAwait(false);
        }

        private async Task<CalendarGroup?> CreateCalendarGroupCoreAsync(CalendarGroup? calendarGroup, UserId userId)
        {
            // The null check runs before the URL is built or any network call is made, so a null
            // group never reaches the server.
            if (calendarGroup == null)
            {
                throw new ArgumentNullException(StringTable.Get(62819));
            }

            // The endpoint depends only on the owning user, so no group or calendar identifiers
            // are needed to create a group.
            string requestUrl = GetCalendarGroupsUrl(userId);
            // The model serializes itself in its creation form, and that string becomes the POST
            // body below.
            string json = calendarGroup.ToCreateJson();
            // Stays null unless a success response parses to a non-null object, so null is the
            // result when nothing usable comes back.
            CalendarGroup? createdCalendarGroup = null;

            // The using block disposes the request and its content once the response has been
            // handled.
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, requestUrl))
            {
                // The body uses the client's RequestEncoding and a media type read from
                // StringTable.
                request.Content = new StringContent(json, RequestEncoding, StringTable.Get(62243));

                // The response stays alive only while its stream is read; disposing it afterwards
                // releases the underlying connection.
                using (HttpResponseMessage response = await SendRequestAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // If Parse returns null, the cast yields null and the result stays
                            // null; a non-null top-level value that is not a JsonObject makes the
                            // explicit cast throw InvalidCastException.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                createdCalendarGroup = new CalendarGroup(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // A non-success status is handed to ThrowExceptionAsync together with the
                        // request URL.
                        await ThrowExceptionAsync(response, requestUrl, null).ConfigureAwait(false);
                    }
                }
            }

            return createdCalendarGroup;
        }

        /// <summary>
        /// Creates a new calendar within the specified calendar group.
        /// </summary>
        /// <param name="calendar">The calendar to create.</param>
        /// <param name="userId">The user that owns the calendar.</param>
        /// <param name="calendarGroupId">The calendar group that holds the calendar.</param>
        /// <param name="calendarId">The calendar identifier.</param>
        /// <returns>Newly created calendar</returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="GraphException"></exception>
        /// <exception cref="IOException"></exception>
        public async Task<Calendar?> CreateCalendarAsync(Calendar? calendar, UserId userId, CalendarGroupId calendarGroupId, CalendarId calendarId)
        {
            // Unlike the group and chat methods, there is no private core method here; the null
            // check and request logic sit directly in the public method.
            if (calendar == null)
            {
                throw new ArgumentNullException(StringTable.Get(9282));
            }

            // The URL combines the user, the containing calendar group and the calendar
            // identifier, so all three locate where the new calendar is created.
            string requestUrl = GetCalendarsUrl(userId, calendarGroupId, calendarId);
            string json = calendar.ToCreateJson();
            Calendar? createdCalendar = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, requestUrl))
            {
                request.Content = new StringContent(json, RequestEncoding, StringTable.Get(62243));

                using (HttpResponseMessage response = await SendRequestAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                createdCalendar = new Calendar(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // For failures the serialized request body is passed along with the URL to
                        // ThrowExceptionAsync.
                        await ThrowExceptionAsync(response, requestUrl, json).ConfigureAwait(false);
                    }
                }
            }

            return createdCalendar;
        }

        /// <summary>
        /// Creates a new Teams chat.
        /// </summary>
        /// <param name="chat">The chat to create.</param>
        /// <returns>Newly created chat</returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="GraphException"></exception>
        /// <exception cref="IOException"></exception>
        public async Task<Chat?> CreateChatAsync(Chat? chat)
        {
            return await CreateChatCoreAsync(chat).ConfigureAwait(false);
        }

        private async Task<Chat?> CreateChatCoreAsync(Chat? chat)
        {
            if (chat == null)
            {
                // The exception message is another entry from StringTable, looked up only when
                // chat is null.
                throw new ArgumentNullException(StringTable.Get(62829));
            }

            // The chats endpoint takes no user identifier, so the chat is created at a location
            // independent of any UserId.
            string requestUrl = GetChatsUrl();
            string json = chat.ToCreateJson();
            Chat? createdChat = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, requestUrl))
            {
                request.Content = new StringContent(json, RequestEncoding, StringTable.Get(62243));

                using (HttpResponseMessage response = await SendRequestAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                createdChat = new Chat(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // Failures pass both the URL and the JSON that was sent to
                        // ThrowExceptionAsync.
                        await ThrowExceptionAsync(response, requestUrl, json).ConfigureAwait(false);
                    }
                }
            }

            return createdChat;
        }

        /// <summary>
        /// Create a new childl mail folder.
        /// </summary>
        /// <param name="parentMailFolderId">The unique identifier of the parent mail folder.</param>
        /// <param name="displayName">The display name of the childl mail folder.</param>
        /// <returns>Created mail folder</returns>
        public async Task<MailFolder?> CreateChildlMailFolder(string? parentMailFolderId, string? displayName)
        {
            // Forwards to the three-argument overload with a newly constructed UserId, passing
            // displayName first and parentMailFolderId second.
            return await CreateChildlMailFolder(displayName, parentMailFolderId, new UserId()).ConfigureAwait(false);
        }
    }
}
