/*
 * Creates groups, site lists and mail folders through HTTP POST requests. The group and list
 * methods share one pattern: reject null arguments, build the target URL, serialize the object
 * with ToCreateJson, post it as JSON with RequestEncoding, and on a success status parse the
 * response body into a new object of the same type. On a failure status they pass the response,
 * URL and sent JSON to HandleExceptions. The mail folder overloads only build a UserId and a
 * MailFolder, then delegate to the overload that takes a MailFolder and a UserId.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http.Headers;
using System.Net.Http;
using System.Text.RegularExpressions;
using Group = Independentsoft.Graph.Groups.Group;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<Group> CreateGroupAsync(Group group)
        {
            return await CreateGroupInternal(group).ConfigureAwait(false);
        }

        private async Task<Group> CreateGroupInternal(Group group)
        {
            // The argument is checked before any URL is built or request sent, so a null group
            // never reaches the network.
            if(group == null)
            {
                throw new ArgumentNullException(nameof(group));
            }

            string url = GetGroupsUrl();

            var json = group.ToCreateJson();

            // Stays null unless a success response parses to a non-null object, so the method can
            // return null, including when HandleExceptions returns without throwing.
            Group value = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
            {
                request.Content = new StringContent(json, RequestEncoding, "application/json");

                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode == true)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The cast throws InvalidCastException if the parsed root is not a
                            // JSON object, such as an array.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if(jsonObject != null)
                            {
                                value = new Group(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // The URL and request JSON are passed along with the response so the error
                        // handling can see what was sent.
                        await HandleExceptions(response, url, json).ConfigureAwait(false);
                    }
                }
            }

            return value;
        }

        public async Task<List> CreateList(List list, string siteId)
        {
            // Passes a null path, so GetSitesListUrl builds the URL from siteId alone with no
            // ResourceId.
            return await CreateList(list, siteId, null).ConfigureAwait(false);
        }

        public async Task<List> CreateList(List list, string siteId, ResourceId path)
        {
            return await CreateListInternal(list, siteId, path).ConfigureAwait(false);
        }

        private async Task<List> CreateListInternal(List list, string siteId, ResourceId path)
        {
            // siteId is checked before list, so when both are null the exception names siteId.
            if(siteId == null)
            {
                throw new ArgumentNullException(nameof(siteId));
            }
            
            if(list == null)
            {
                throw new ArgumentNullException(nameof(list));
            }

            string url = GetSitesListUrl(path, siteId);

            var json = list.ToCreateJson();

            List value = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
            {
                request.Content = new StringContent(json, RequestEncoding, "application/json");

                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode == true)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // Same parse as for groups; the fully qualified names resolve to the
                            // same JsonObject and JsonParser types.
                            Json.Parser.JsonObject jsonObject = (Json.Parser.JsonObject)new Json.Parser.JsonParser(new StreamReader(stream)).Parse();

                            if(jsonObject != null)
                            {
                                value = new List(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await HandleExceptions(response, url, json).ConfigureAwait(false);
                    }
                }
            }

            return value;
        }

        public async Task<MailFolder> CreateMailFolder(string displayName)
        {
            // Uses the parameterless UserId, unlike the overload below that builds one from a user
            // principal name.
            UserId user = new UserId();
            return await CreateMailFolder(displayName, user).ConfigureAwait(false);
        }

        public async Task<MailFolder> CreateMailFolder(string displayName, string userPrincipalName)
        {
            UserId user = new UserId(userPrincipalName);
            return await CreateMailFolder(displayName, user).ConfigureAwait(false);
        }

        public async Task<MailFolder> CreateMailFolder(string displayName, UserId user)
        {
            // Only the display name is set on the new folder before it is handed to the overload
            // that posts it.
            MailFolder folder = new MailFolder(displayName);
            return await CreateMailFolder(folder, user).ConfigureAwait(false);
        }
    }
}
