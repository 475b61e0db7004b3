/*
 * Fetches contact folders and single contacts with HTTP GET through SendAsync and turns the JSON
 * body into ContactFolder and Contact objects. The public GetContactFolders overloads call one
 * another, wrapping string user ids in UserId and passing null for a missing group or query, and
 * all of them end in GetContactFoldersInternal. Both request paths follow the same steps: build a
 * URL, send it, parse the body on success, and otherwise pass the response to HandleErrorResponse.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.Teams;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Passes a null groupId, so the URL is built from the user alone.
        /// </summary>
        public async Task<IList<ContactFolder>> GetContactFolders(UserId userId, QueryOptions.Query query)
        {
            return await GetContactFolders(null, userId, query).ConfigureAwait(false);
        }

        /// <summary>
        /// Wraps the string id in a UserId and adds no query.
        /// </summary>
        public async Task<IList<ContactFolder>> GetContactFolders(string groupId, string userId)
        {
            return await GetContactFolders(groupId, new UserId(userId)).ConfigureAwait(false);
        }

        public async Task<IList<ContactFolder>> GetContactFolders(string groupId, string userId, QueryOptions.Query query)
        {
            return await GetContactFolders(groupId, new UserId(userId), query).ConfigureAwait(false);
        }

        public async Task<IList<ContactFolder>> GetContactFolders(string groupId, UserId userId)
        {
            // A null query leaves the URL without a query string in the internal method.
            return await GetContactFolders(groupId, userId, null).ConfigureAwait(false);
        }

        public async Task<IList<ContactFolder>> GetContactFolders(string groupId, UserId userId, QueryOptions.Query query)
        {
            return await GetContactFoldersInternal(groupId, userId, query).ConfigureAwait(false);
        }

        private async Task<IList<ContactFolder>> GetContactFoldersInternal(string groupId, UserId userId, QueryOptions.Query query)
        {
            // The URL is built by GetContactFoldersUrl from the user and group. A null groupId
            // comes from the overloads that take no group.
            string url = GetContactFoldersUrl(userId, groupId);

            // The query's ToString output is appended unchanged, so it must carry its own leading
            // separator.
            if (query != null)
            {
                url += query.ToString();
            }

            // The list stays empty if a successful body parses to null, or if HandleErrorResponse
            // returns instead of throwing.
            IList<ContactFolder> folders = new List<ContactFolder>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The cast assumes the top-level JSON value is an object; an array or
                            // scalar body throws InvalidCastException here.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // Each element of the array under one key becomes a folder, in
                                // response order; an element that is not an object makes the cast
                                // throw.
                                foreach (JsonValue item in jsonObject.GetArrayValues(aip.stc(34628)))
                                {
                                    ContactFolder folder = new ContactFolder((JsonObject)item);
                                    folders.Add(folder);
                                }
                            }
                        }
                    }
                    else
                    {
                        await HandleErrorResponse(response, url, null).ConfigureAwait(false);
                    }
                }
            }

            return folders;
        }

        public async Task<Contact> GetContact(string contactId, UserId userId)
        {
            // Only contactId is checked here; userId goes to GetPersonalContactUrl unchecked.
            if (contactId == null)
            {
                throw new ArgumentNullException(aip.stc(64461));
            }

            // The contact id is appended after a fixed separator without any escaping, so
            // characters that are special in URLs pass through as they are.
            string url = GetPersonalContactUrl(userId) + aip.stc(10998) + contactId;

            // Stays null if the body parses to null, or if HandleErrorResponse returns without
            // throwing.
            Contact contact = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                contact = new Contact(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await HandleErrorResponse(response, url, null).ConfigureAwait(false);
                    }
                }
            }

            return contact;
        }
    }
}
