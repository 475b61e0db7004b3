/*
 * Partial GraphClient members that list, fetch and create mail folders over HTTP, either for the
 * signed-in mailbox under /me or for another user under /users. Each public overload only
 * normalises its arguments and hands off to one private Internal method per operation. That method
 * builds the request Uri from endpointUrl, gets a message from CreateHttpRequestMessage, sends it
 * through the shared httpClient and passes the response to HandleErrors. Only after that does it
 * read the body and turn it into MailFolder objects through JsonModel. Create calls differ only in
 * using POST and attaching a JSON body.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;
using Independentsoft.Webdav;
using Independentsoft.Webdav.Extensions;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public Task<IList<MailFolder>> GetMailFolders(Query query)
        {
            // With no user, the request targets the /me mailbox.
            return GetMailFoldersInternal(null, query);
        }

        public Task<IList<MailFolder>> GetMailFolders(string userId, Query query)
        {
            // A string user id is wrapped in UserId only when it is non-null and does not parse as
            // an int. For example, "42" or null both fall through to the /me path, while "abc"
            // becomes a /users request.
            if (userId != null && int.TryParse(userId, out int temp) == false)
            {
                return GetMailFoldersInternal(new UserId(userId), query);
            }
            else
            {
                return GetMailFoldersInternal(null, query);
            }
        }

        public Task<IList<MailFolder>> GetMailFolders(UserId userId, Query query)
        {
            return GetMailFoldersInternal(userId, query);
        }

        /// <summary>
        /// A null userId selects /me, a non-null one selects /users. A non-null query is added to
        /// the end of the Uri.
        /// </summary>
        private async Task<IList<MailFolder>> GetMailFoldersInternal(UserId userId, Query query)
        {
            Uri requestUri;

            if (userId != null)
            {
                if (query != null)
                {
                    // query.ToString() is appended right after the path with no separator added
                    // here, so its text is placed in the Uri exactly as it is returned.
                    requestUri = new Uri(endpointUrl + "/users" + userId + "/mailFolders" + query.ToString());
                }
                else
                {
                    requestUri = new Uri(endpointUrl + "/users" + userId + "/mailFolders");
                }
            }
            else
            {
                if (query != null)
                {
                    requestUri = new Uri(endpointUrl + "/me/mailFolders" + query.ToString());
                }
                else
                {
                    requestUri = new Uri(endpointUrl + "/me/mailFolders");
                }
            }

            // All four Uri branches share the same send, check and parse sequence below.
            HttpRequestMessage requestMessage = CreateHttpRequestMessage(requestUri, HttpMethod.Get);

            // ConfigureAwait(false) lets the continuation run without returning to the caller's
            // synchronization context. No step after it depends on that context.
            HttpResponseMessage responseMessage = await httpClient.SendAsync(requestMessage).ConfigureAwait(false);
            // HandleErrors sees the response before the body is read, so any error handling
            // happens before JsonModel parses the content.
            HandleErrors(responseMessage);

            string content = await responseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);

            // The whole response body is loaded as one JSON document and read back as a list of
            // folders.
            JsonModel model = JsonModel.Load(content);
            return model.GetMailFolders();
        }

        /// <summary>
        /// Overloads without a userId or query pass null for each, which yields the /me path with
        /// no query text.
        /// </summary>
        public Task<IList<MailFolder>> GetChildMailFolders(string parentFolderId)
        {
            return GetChildMailFoldersInternal(parentFolderId, null, null);
        }

        /// <summary>
        /// Uses the same int test as GetMailFolders: numeric or null ids go to /me, others go to
        /// /users.
        /// </summary>
        public Task<IList<MailFolder>> GetChildMailFolders(string parentFolderId, string userId)
        {
            if (userId != null && int.TryParse(userId, out int temp) == false)
            {
                return GetChildMailFoldersInternal(parentFolderId, new UserId(userId), null);
            }
            else
            {
                return GetChildMailFoldersInternal(parentFolderId, null, null);
            }
        }

        public Task<IList<MailFolder>> GetChildMailFolders(string parentFolderId, UserId userId)
        {
            return GetChildMailFoldersInternal(parentFolderId, userId, null);
        }

        public Task<IList<MailFolder>> GetChildMailFolders(string parentFolderId, Query query)
        {
            return GetChildMailFoldersInternal(parentFolderId, null, query);
        }

        public Task<IList<MailFolder>> GetChildMailFolders(string parentFolderId, string userId, Query query)
        {
            if (userId != null && int.TryParse(userId, out int temp) == false)
            {
                return GetChildMailFoldersInternal(parentFolderId, new UserId(userId), query);
            }
            else
            {
                return GetChildMailFoldersInternal(parentFolderId, null, query);
            }
        }

        public Task<IList<MailFolder>> GetChildMailFolders(string parentFolderId, UserId userId, Query query)
        {
            return GetChildMailFoldersInternal(parentFolderId, userId, query);
        }

        /// <summary>
        /// Builds the childFolders Uri under the given parent id. parentFolderId is inserted into
        /// the path as given, with no escaping done here.
        /// </summary>
        private async Task<IList<MailFolder>> GetChildMailFoldersInternal(string parentFolderId, UserId userId, Query query)
        {
            Uri requestUri;

            if (userId != null)
            {
                if(query != null)
                {
                    requestUri = new Uri(endpointUrl + "/users" + userId + "/mailFolders/" + parentFolderId + "/childFolders" + query.ToString());
                }
                else
                {
                    requestUri = new Uri(endpointUrl + "/users" + userId + "/mailFolders/" + parentFolderId + "/childFolders");
                }
            }
            else
            {
                if (query != null)
                {
                    requestUri = new Uri(endpointUrl + "/me/mailFolders/" + parentFolderId + "/childFolders" + query.ToString());
                }
                else
                {
                    requestUri = new Uri(endpointUrl + "/me/mailFolders/" + parentFolderId + "/childFolders");
                }
            }

            HttpRequestMessage requestMessage = CreateHttpRequestMessage(requestUri, HttpMethod.Get);

            HttpResponseMessage responseMessage = await httpClient.SendAsync(requestMessage).ConfigureAwait(false);
            HandleErrors(responseMessage);

            string content = await responseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);

            // Child folders come back in the same list shape, so the same GetMailFolders reader is
            // reused.
            JsonModel model = JsonModel.Load(content);
            return model.GetMailFolders();
        }

        public Task<MailFolder> GetMailFolder(StandardMailboxFolder standardMailboxFolder)
        {
            // The enum member's name is lower-cased with the invariant culture and used as the
            // folder id path segment. A member named Abc, for example, would be requested as abc.
            return GetMailFolderInternal(standardMailboxFolder.ToString().ToLowerInvariant(), null);
        }

        public Task<MailFolder> GetMailFolder(StandardMailboxFolder standardMailboxFolder, string userId)
        {
            if (userId != null && int.TryParse(userId, out int temp) == false)
            {
                // Goes through the UserId overload rather than straight to the Internal method.
                // The final call is the same.
                return GetMailFolder(standardMailboxFolder, new UserId(userId));
            }
            else
            {
                // A null or numeric user id falls back to the /me mailbox.
                return GetMailFolderInternal(standardMailboxFolder.ToString().ToLowerInvariant(), null);
            }
        }

        public Task<MailFolder> GetMailFolder(StandardMailboxFolder standardMailboxFolder, UserId userId)
        {
            return GetMailFolderInternal(standardMailboxFolder.ToString().ToLowerInvariant(), userId);
        }

        public Task<MailFolder> GetMailFolder(string mailFolderId)
        {
            return GetMailFolderInternal(mailFolderId, null);
        }

        public Task<MailFolder> GetMailFolder(string mailFolderId, string userId)
        {
            if (userId != null && int.TryParse(userId, out int temp) == false)
            {
                return GetMailFolder(mailFolderId, new UserId(userId));
            }
            else
            {
                return GetMailFolderInternal(mailFolderId, null);
            }
        }

        public Task<MailFolder> GetMailFolder(string mailFolderId, UserId userId)
        {
            return GetMailFolderInternal(mailFolderId, userId);
        }

        /// <summary>
        /// Fetches a single folder by id or well-known name. Unlike the list methods, it takes no
        /// query.
        /// </summary>
        private async Task<MailFolder> GetMailFolderInternal(string mailFolderId, UserId userId)
        {
            Uri requestUri;

            if (userId != null)
            {
                requestUri = new Uri(endpointUrl + "/users" + userId + "/mailFolders/" + mailFolderId);
            }
            else
            {
                requestUri = new Uri(endpointUrl + "/me/mailFolders/" + mailFolderId);
            }

            HttpRequestMessage requestMessage = CreateHttpRequestMessage(requestUri, HttpMethod.Get);
           
            HttpResponseMessage responseMessage = await httpClient.SendAsync(requestMessage).ConfigureAwait(false);
            HandleErrors(responseMessage);

            string content = await responseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);

            JsonModel model = JsonModel.Load(content);
            // The response holds one folder object, so GetMailFolder is read instead of the list
            // form.
            return model.GetMailFolder();
        }

        public Task<MailFolder> CreateMailFolder(string displayName)
        {
            // The (UserId) cast picks the UserId overload, since a bare null would match both the
            // string and the UserId overloads.
            return CreateMailFolder(displayName, (UserId)null);
        }

        public Task<MailFolder> CreateMailFolder(string displayName, string userId)
        {
            // The display name is wrapped in a new MailFolder so that every create path serializes
            // the body the same way.
            MailFolder mailFolder = new MailFolder();
            mailFolder.DisplayName = displayName;

            // The same int test applies: a numeric or null id creates the folder in the /me
            // mailbox.
            if (userId != null && int.TryParse(userId, out int temp) == false)
            {
                return CreateMailFolderInternal(mailFolder, new UserId(userId));
            }
            else
            {
                return CreateMailFolderInternal(mailFolder, null);
            }
        }

        public Task<MailFolder> CreateMailFolder(string displayName, UserId userId)
        {
            MailFolder mailFolder = new MailFolder();
            mailFolder.DisplayName = displayName;

            return CreateMailFolderInternal(mailFolder, userId);
        }

        /// <summary>
        /// The fully qualified type name resolves to the same MailFolder used in the return type.
        /// </summary>
        public Task<MailFolder> CreateMailFolder(Independentsoft.Graph.Mails.MailFolder mailFolder)
        {
            return CreateMailFolderInternal(mailFolder, null);
        }

        public Task<MailFolder> CreateMailFolder(Independentsoft.Graph.Mails.MailFolder mailFolder, string userId)
        {
            if (userId != null && int.TryParse(userId, out int temp) == false)
            {
                return CreateMailFolderInternal(mailFolder, new UserId(userId));
            }
            else
            {
                return CreateMailFolderInternal(mailFolder, null);
            }
        }

        public Task<MailFolder> CreateMailFolder(Independentsoft.Graph.Mails.MailFolder mailFolder, UserId userId)
        {
            return CreateMailFolderInternal(mailFolder, userId);
        }

        /// <summary>
        /// Posts to the mailFolders collection of the chosen mailbox and returns the folder parsed
        /// from the response.
        /// </summary>
        private async Task<MailFolder> CreateMailFolderInternal(Independentsoft.Graph.Mails.MailFolder mailFolder, UserId userId)
        {
            Uri requestUri;

            if (userId != null)
            {
                requestUri = new Uri(endpointUrl + "/users" + userId + "/mailFolders");
            }
            else
            {
                requestUri = new Uri(endpointUrl + "/me/mailFolders");
            }

            HttpRequestMessage requestMessage = CreateHttpRequestMessage(requestUri, HttpMethod.Post);

            // If mailFolder is null, or ToJsonString returns null, the POST is sent with no body.
            if (mailFolder != null)
            {
                string json = mailFolder.ToJsonString();

                if (json != null)
                {
                    // StringContent with UTF8 would otherwise carry a text/plain content type. The
                    // next line replaces it so the body is labelled application/json.
                    requestMessage.Content = new StringContent(json, Encoding.UTF8);
                    requestMessage.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
                }
            }

            HttpResponseMessage responseMessage = await httpClient.SendAsync(requestMessage).ConfigureAwait(false);
            HandleErrors(responseMessage);

            string content = await responseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);

            // The created folder is parsed from the response body, which is why the body is read
            // only after HandleErrors.
            JsonModel model = JsonModel.Load(content);
            return model.GetMailFolder();
        }

        public Task<MailFolder> CreateChildlMailFolder(string displayName, string parentFolderId)
        {
            // The (string) cast selects the string userId overload. A bare null would be ambiguous
            // between overloads.
            return CreateChildlMailFolder(displayName, parentFolderId, (string)null);
        }

        public Task<MailFolder> CreateChildlMailFolder(string displayName, string parentFolderId, string userId)
        {
            // As in CreateMailFolder, the display name is wrapped in a new MailFolder before the
            // call is passed on with the user id and parent folder id.
            MailFolder mailFolder = new MailFolder();
            mailFolder.DisplayName = displayName;
            return CreateChildlMailFolder(mailFolder, userId, parentFolderId); 
        }
    }
}
