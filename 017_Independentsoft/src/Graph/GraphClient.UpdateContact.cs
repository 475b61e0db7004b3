using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Sends a PATCH carrying only the properties chosen by properties, then returns the
        /// calendar as the server reports it after the update. The result is null when the success
        /// response parses to a null object.
        /// </summary>
        public async Task<Calendar> UpdateCalendar(Calendar calendar, IList<string> properties = null, UserId userId = null)
        {
            if (calendar == null)
            {
                throw new ArgumentNullException("calendar");
            }

            // The id is the last segment of the request path, so a calendar without one is
            // rejected before any request is built.
            if (calendar.Id == null)
            {
                throw new NullReferenceException("calendar");
            }

            // The calendar id is appended to the user's calendars path, which userId selects; when
            // userId is null, GetCalendarsUrl receives null.
            string requestUri = GetCalendarsUrl(userId) + "/" + calendar.Id;
            // Serialized before the try block, so a serialization failure leaves no request to
            // dispose.
            string json = calendar.ToUpdateJson(properties);
            Calendar newCalendar = null;

            var request = new HttpRequestMessage(new HttpMethod("PATCH"), requestUri);

            try
            {
                request.Content = new StringContent(json, RequestEncoding, "application/json");
                // ConfigureAwait(false) lets the continuation run on any thread, so callers that
                // block on the task do not deadlock on a captured context.
                var httpResponse = await SendRequestAsync(request).ConfigureAwait(false);

                try
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        // read output stream
                        using (Stream stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The cast assumes the body is a JSON object; a body that parses to
                            // another JSON value throws InvalidCastException here.
                            JsonObject returnObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (returnObject != null)
                            {
                                newCalendar = new Calendar(returnObject);
                            }
                        }

                    }
                    else
                    {
                        // Both the URI and the sent JSON are handed on, so the raised error can
                        // describe the request that failed.
                        await ThrowGraphException(httpResponse, requestUri, json).ConfigureAwait(false);
                    }
                }
                finally
                {
                    // Disposed in finally so the response is released whether parsing succeeds,
                    // throws, or the error path raises.
                    if (httpResponse != null)
                    {
                        httpResponse.Dispose();
                    }
                }
            }
            finally
            {
                // The request and its content are disposed even when sending or error handling
                // throws.
                if (request != null)
                {
                    request.Dispose();
                }
            }

            return newCalendar;
        }

        /// <summary>
        /// Same flow as UpdateCalendar, except a group with a null id is not rejected; the request
        /// path then ends with a trailing slash.
        /// </summary>
        public async Task<CalendarGroup> UpdateCalendarGroup(CalendarGroup group, IList<string> properties = null, UserId userId = null)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }

            string requestUri = GetCalendarGroupsUrl(userId) + "/" + group.Id;
            string json = group.ToUpdateJson(properties);
            CalendarGroup newGroup = null;

            var request = new HttpRequestMessage(new HttpMethod("PATCH"), requestUri);

            try
            {
                request.Content = new StringContent(json, RequestEncoding, "application/json");
                var httpResponse = await SendRequestAsync(request).ConfigureAwait(false);

                try
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        // read output stream
                        using (Stream stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject returnObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (returnObject != null)
                            {
                                newGroup = new CalendarGroup(returnObject);
                            }
                        }

                    }
                    else
                    {
                        await ThrowGraphException(httpResponse, requestUri, json).ConfigureAwait(false);
                    }
                }
                finally
                {
                    if (httpResponse != null)
                    {
                        httpResponse.Dispose();
                    }
                }
            }
            finally
            {
                if (request != null)
                {
                    request.Dispose();
                }
            }

            return newGroup;
        }

        /// <summary>
        /// The overloads without a user pass new UserId() rather than null, so their URL is built
        /// from an empty UserId.
        /// </summary>
        public async Task<Contact> UpdateContact(Contact contact)
        {
            return await UpdateContact(contact, (IList<string>)null, new UserId()).ConfigureAwait(false);
        }

        public async Task<Contact> UpdateContact(Contact contact, IList<string> properties)
        {
            return await UpdateContact(contact, properties, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// A string id is wrapped in UserId; this path also sends every property that ToUpdateJson
        /// includes when properties is null.
        /// </summary>
        public async Task<Contact> UpdateContact(Contact contact, string userId)
        {
            return await UpdateContact(contact, new UserId(userId)).ConfigureAwait(false);
        }

#if REPEAT  // repeat of the copy in GraphClient.UpdateEvent.cs, which is built, and the helper only it calls
        public async Task<Contact> UpdateContact(Contact contact, UserId userId)
        {
            return await UpdateContact(contact, (IList<string>)null, userId).ConfigureAwait(false);
        }

        public async Task<Contact> UpdateContact(Contact contact, IList<string> properties, UserId userId)
        {
            return await UpdateContactInternal(contact, properties, userId).ConfigureAwait(false);
        }

        /// <summary>
        /// The public overloads all end here. Unlike UpdateCalendar, a contact with a null id is
        /// not rejected; the path then ends with a trailing slash.
        /// </summary>
        private async Task<Contact> UpdateContactInternal(Contact contact, IList<string> properties, UserId userId)
        {
            if (contact == null)
            {
                throw new ArgumentNullException("contact");
            }

            string requestUri = GetContactsUrl(userId) + "/" + contact.Id;
            string json = contact.ToUpdateJson(properties);
            Contact newContact = null;

            var request = new HttpRequestMessage(new HttpMethod("PATCH"), requestUri);

            try
            {
                request.Content = new StringContent(json, RequestEncoding, "application/json");

                var httpResponse = await SendRequestAsync(request).ConfigureAwait(false);

                try
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        // read output stream
                        using (Stream stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The cast assumes the body is a JSON object; a body that parses to
                            // another JSON value throws InvalidCastException here.
                            JsonObject returnObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (returnObject != null)
                            {
                                newContact = new Contact(returnObject);
                            }
                        }

                    }
                    else
                    {
                        // The JSON that was sent is included so the raised error can describe the
                        // failed update.
                        await ThrowGraphException(httpResponse, requestUri, json).ConfigureAwait(false);
                    }
                }
                finally
                {
                    if (httpResponse != null)
                    {
                        httpResponse.Dispose();
                    }
                }
            }
            finally
            {
                if (request != null)
                {
                    request.Dispose();
                }
            }

            return newContact;
        }
#endif
    }
}
