/*
 * Fetches a user's mail folders and mailbox settings with HTTP GET requests and turns the JSON
 * replies into model objects. The GetMessage overloads here only supply default arguments to other
 * overloads. Each request builds its endpoint from a user id and sends it through SendAsync. A
 * successful body is parsed with JsonParser, and any other status is handed to CheckError.
 * Overloads without a user id pass a default-constructed UserId.
 */
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<IList<Mails.MailFolder>> GetMailFolders(Users.UserId userId, QueryOptions.Query query)
        {
            string endpoint = GetMailFoldersEndpoint(userId);

            if (query != null)
            {
                // The query text is appended unchanged, so whatever query.ToString() returns
                // becomes the end of the URL.
                endpoint += query.ToString();
            }

            // The list is created before the request, so the caller gets an empty list rather than
            // null when the body parses to null or CheckError returns after a failed status.
            IList<Mails.MailFolder> mailFolders = new List<Mails.MailFolder>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, endpoint))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream inputStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The cast requires the top-level JSON to be an object; any other JSON
                            // value throws InvalidCastException here.
                            JsonObject jsonResponse = (JsonObject)new JsonParser(new StreamReader(inputStream)).Parse();

                            if (jsonResponse != null)
                            {
                                // Each element of the "value" array becomes one MailFolder, added
                                // in the order the response lists them.
                                foreach (JsonValue item in jsonResponse.GetArrayValues("value"))
                                {
                                    Mails.MailFolder mailFolder = new Mails.MailFolder((JsonObject)item);
                                    mailFolders.Add(mailFolder);
                                }
                            }
                        }
                    }
                    else
                    {
                        await CheckError(response, endpoint, null).ConfigureAwait(false);
                    }
                }
            }

            return mailFolders;
        }

        public async Task<Users.MailboxSettings> GetMailboxSettings()
        {
            // A UserId built with no argument stands for the default user in both the endpoint and
            // the request.
            return await GetMailboxSettings(new Users.UserId()).ConfigureAwait(false);
        }

        public async Task<Users.MailboxSettings> GetMailboxSettings(string userId)
        {
            return await GetMailboxSettings(new Users.UserId(userId)).ConfigureAwait(false);
        }

        public async Task<Users.MailboxSettings> GetMailboxSettings(Users.UserId userId)
        {
            return await RequestMailboxSettings(userId).ConfigureAwait(false);
        }

        private async Task<Users.MailboxSettings> RequestMailboxSettings(Users.UserId userId)
        {
            string endpoint = GetMailboxSettingsEndpoint(userId);

            // This stays null unless a successful response parses to a non-null object, so callers
            // must handle a null result.
            Users.MailboxSettings mailboxSettings = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, endpoint))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream inputStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonResponse = (JsonObject)new JsonParser(new StreamReader(inputStream)).Parse();

                            if (jsonResponse != null)
                            {
                                mailboxSettings = new Users.MailboxSettings(jsonResponse);
                            }
                        }
                    }
                    else
                    {
                        await CheckError(response, endpoint, null).ConfigureAwait(false);
                    }
                }
            }

            return mailboxSettings;
        }

        public async Task<Mails.Message> GetMessage(string messageId)
        {
            // Each GetMessage overload forwards to a fuller overload, adding a default UserId when
            // the caller gives none.
            return await GetMessage(messageId, new Users.UserId()).ConfigureAwait(false);
        }
        public async Task<Mails.Message> GetMessage(string messageId, QueryOptions.Query query)
        {
            return await GetMessage(messageId, new Users.UserId(), query).ConfigureAwait(false);
        }

        public async Task<Mails.Message> GetMessage(string messageId, string userId)
        {
            // The string id is wrapped in a UserId so the UserId overload does the work.
            return await GetMessage(messageId, new Users.UserId(userId)).ConfigureAwait(false);
        }
    }
}
