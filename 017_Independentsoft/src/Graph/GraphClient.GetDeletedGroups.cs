using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Sites;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Returns the contacts of the given user, optionally limited to the fields in select and
        /// shaped by query options.
        /// </summary>
        public async Task<IList<Contact>> GetContacts(UserId userId, string select, Query query)
        {
            IList<Contact> contacts = new List<Contact>();

            string uri = GetContacsUri(userId, select);

            if (query != null)
            {
                // The query text is appended as-is after the select part, so it must carry its own
                // separator; a null query leaves the URI unchanged.
                uri += query.ToString();
            }

            using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                using (HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false))
                {
                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        using (Stream responseStream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // A body that does not parse to a JSON object yields an empty list
                            // rather than an error.
                            var jsonObject = new Json.Parser.JsonParser(new StreamReader(responseStream)).Parse() as Json.Parser.JsonObject;
                            if (jsonObject != null)
                            {
                                // Only the first page in "value" is read; any continuation link in
                                // the response is not followed.
                                foreach (var item in jsonObject.GetArrayValues("value"))
                                {
                                    // Each array entry is cast with "as", so an entry that is not
                                    // an object reaches the constructor as null.
                                    Contact contact = new Contact(item as Json.Parser.JsonObject);
                                    contacts.Add(contact);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A non-success status never returns normally; the shared error path
                        // raises the exception with the request URI for context.
                        await ThrowGraphExceptionAsync(httpResponseMessage, uri, null).ConfigureAwait(false);
                    }
                }
            }

            return contacts;
        }

        public async Task<IList<Group>> GetDeletedGroups()
        {
            // A null query requests the deleted groups with no extra options.
            return await GetDeletedGroups(null).ConfigureAwait(false);
        }

        public async Task<IList<Group>> GetDeletedGroups(Query query)
        {
            return await GetDeletedGroupList(query).ConfigureAwait(false);
        }

        private async Task<IList<Group>> GetDeletedGroupList(Query query)
        {
            IList<Group> groups = new List<Group>();

            string uri = GetDeletedGroupsUri();

            if (query != null)
            {
                // The query text is appended as-is, so it must carry its own separator; a null
                // query leaves the URI unchanged.
                uri += query.ToString();
            }

            using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                using (HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false))
                {
                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        using (Stream responseStream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // A body that does not parse to a JSON object yields an empty list
                            // rather than an error.
                            var jsonObject = new Json.Parser.JsonParser(new StreamReader(responseStream)).Parse() as Json.Parser.JsonObject;
                            if (jsonObject != null)
                            {
                                // Only the first page in "value" is read; any continuation link in
                                // the response is not followed.
                                foreach (var item in jsonObject.GetArrayValues("value"))
                                {
                                    Group group = new Group(item as Json.Parser.JsonObject);
                                    groups.Add(group);
                                }
                            }
                        }
                    }
                    else
                    {
                        await ThrowGraphExceptionAsync(httpResponseMessage, uri, null).ConfigureAwait(false);
                    }
                }
            }

            return groups;
        }

#if REPEAT  // repeat of the copy in GraphClient.cs, which is built
        /// <summary>
        /// Starts the device sign-in flow by asking the service for a code the user enters on
        /// another device.
        /// </summary>
        public async Task<DeviceAuthorizationCode> GetDeviceAuthorizationCode()
        {
            return await RequestDeviceAuthorizationCode().ConfigureAwait(false);
        }
#endif
    }
}
