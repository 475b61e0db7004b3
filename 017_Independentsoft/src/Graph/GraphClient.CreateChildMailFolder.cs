/*
 * Creates a mail folder beneath an existing parent folder by posting the new folder's JSON and
 * parsing the server's reply into a MailFolder. Every CreateChildlMailFolder overload fills in its
 * missing pieces: it builds a MailFolder from a display name, wraps a string user id in UserId, or
 * passes a UserId made with no argument. All of them end in SendCreateChildMailFolder, which does
 * the HTTP exchange. The CreateContact overloads likewise forward to the overload that takes a
 * folder id and a UserId. Awaits use ConfigureAwait(false), so continuations do not resume on the
 * caller's captured synchronization context.
 */
using System;
using System.Dynamic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;

#pragma warning disable 0618 

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        #region CreateChildlMailFolder
        public async Task<Independentsoft.Graph.Mails.MailFolder> CreateChildlMailFolder(string displayName, string parentFolderId, string userId)
        {
            return await CreateChildlMailFolder(displayName, parentFolderId, new Users.UserId(userId)).ConfigureAwait(false);
        }

        public async Task<Independentsoft.Graph.Mails.MailFolder> CreateChildlMailFolder(string displayName, string parentFolderId, Users.UserId userId)
        {
            // Only the display name is set here; ToCreateJson later decides which fields go into
            // the request body.
            Independentsoft.Graph.Mails.MailFolder folder = new Independentsoft.Graph.Mails.MailFolder(displayName);
            return await CreateChildlMailFolder(folder, parentFolderId, userId).ConfigureAwait(false);
        }

        public async Task<Independentsoft.Graph.Mails.MailFolder> CreateChildlMailFolder(Independentsoft.Graph.Mails.MailFolder folder, string parentFolderId)
        {
            return await CreateChildlMailFolder(folder, parentFolderId, new Users.UserId()).ConfigureAwait(false);
        }

        public async Task<Independentsoft.Graph.Mails.MailFolder> CreateChildlMailFolder(Independentsoft.Graph.Mails.MailFolder folder, string parentFolderId, string userId)
        {
            return await CreateChildlMailFolder(folder, parentFolderId, new Users.UserId(userId)).ConfigureAwait(false);
        }

        public async Task<Independentsoft.Graph.Mails.MailFolder> CreateChildlMailFolder(Independentsoft.Graph.Mails.MailFolder folder, string parentFolderId, Users.UserId userId)
        {
            return await SendCreateChildMailFolder(folder, parentFolderId, userId).ConfigureAwait(false);
        }
        #endregion

        #region CreateContact
        public async Task<Independentsoft.Graph.Contacts.Contact> CreateContact(Independentsoft.Graph.Contacts.Contact contact)
        {
            // The cast gives null a type, so overload resolution picks the overload whose second
            // parameter is a string folder id.
            return await CreateContact(contact, (string)null, new Users.UserId()).ConfigureAwait(false);
        }

        public async Task<Independentsoft.Graph.Contacts.Contact> CreateContact(Independentsoft.Graph.Contacts.Contact contact, string folderId)
        {
            return await CreateContact(contact, folderId, new Users.UserId()).ConfigureAwait(false);
        }

        public async Task<Independentsoft.Graph.Contacts.Contact> CreateContact(Independentsoft.Graph.Contacts.Contact contact, Users.UserId userId)
        {
            return await CreateContact(contact, (string)null, userId).ConfigureAwait(false);
        }
        #endregion

        #region CreateChildlMailFolder
        private async Task<Independentsoft.Graph.Mails.MailFolder> SendCreateChildMailFolder(Independentsoft.Graph.Mails.MailFolder folder, string parentFolderId, Users.UserId userId)
        {
            // Checked before any URL or JSON work, so a null folder fails fast without sending a
            // request.
            if (folder == null)
            {
                throw new ArgumentNullException(nameof(folder));
            }

            // The URL depends on both the user and the parent folder, so the same folder object
            // can be created under any parent.
            string baseURI = GetChildMailFoldersUrl(userId, parentFolderId);

            string json = folder.ToCreateJson();
            Independentsoft.Graph.Mails.MailFolder createdFolder = null;

            using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Post, baseURI))
            {
                // The body is encoded with the client's RequestEncoding and declared as
                // application/json.
                httpRequest.Content = new StringContent(json, this.RequestEncoding, "application/json");

                using (HttpResponseMessage httpResponse = await this.SendAsync(httpRequest).ConfigureAwait(false))
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The cast assumes the reply body is a JSON object; any other
                            // top-level JSON value makes the cast throw InvalidCastException.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            // A null parse result leaves createdFolder null, so the caller gets
                            // null instead of an exception.
                            if (jsonObject != null)
                            {
                                createdFolder = new Independentsoft.Graph.Mails.MailFolder(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // The response, the URL and the JSON that was sent are all passed on, so
                        // the error report can show the failed request.
                        await GraphClient.ThrowResponseError(httpResponse, baseURI, json).ConfigureAwait(false);
                    }
                }
            }

            return createdFolder;
        }
        #endregion

    }
}
