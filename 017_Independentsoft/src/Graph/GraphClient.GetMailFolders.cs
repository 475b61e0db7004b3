using Independentsoft.Graph.Mails;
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
        /// Signed-in user: new UserId() with no name, and no query.
        /// </summary>
        public async Task<IList<MailFolder>> GetMailFolders()
        {
            return await GetMailFolders(new UserId()).ConfigureAwait(false);
        }

        public async Task<IList<MailFolder>> GetMailFolders(string userPrincipalName)
        {
            return await GetMailFolders(new UserId(userPrincipalName)).ConfigureAwait(false);
        }

        public async Task<IList<MailFolder>> GetMailFolders(UserId userId)
        {
            return await GetMailFolders(userId, null).ConfigureAwait(false);
        }

        public async Task<IList<MailFolder>> GetMailFolders(Independentsoft.Graph.QueryOptions.Query query)
        {
            return await GetMailFolders(new UserId(), query).ConfigureAwait(false);
        }

        public async Task<IList<MailFolder>> GetMailFolders(string userPrincipalName, Independentsoft.Graph.QueryOptions.Query query)
        {
            return await GetMailFolders(new UserId(userPrincipalName), query).ConfigureAwait(false);
        }

#if REPEAT  // repeat of the copy in GraphClient.GetMailboxSettings.cs, which is built, and the helper only it calls
        public async Task<IList<MailFolder>> GetMailFolders(UserId userId, Independentsoft.Graph.QueryOptions.Query query)
        {
            return await GetMailFoldersInternal(userId, query).ConfigureAwait(false);
        }

        /// <summary>
        /// All public overloads funnel here. A null query reaches GetRequestUrl unchanged, so it
        /// must accept null.
        /// </summary>
        private async Task<IList<MailFolder>> GetMailFoldersInternal(UserId userId, Independentsoft.Graph.QueryOptions.Query query)
        {
            string url = GetRequestUrl(userId, query);

            using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Get, url))
            {
                // The request and the response are disposed when their using blocks end, so the
                // stream must be fully parsed before returning.
                using (HttpResponseMessage httpResponse = await SendRequestAsync(httpRequest).ConfigureAwait(false))
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // Parse result is cast straight to JsonObject; a non-object top-level
                            // JSON value throws InvalidCastException here rather than returning
                            // null.
                            JsonObject outlookClient = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            IList<MailFolder> outlookClients = new List<MailFolder>();

                            if (outlookClient != null)
                            {
                                // Each array value of the top-level object is read, and its
                                // JsonObject items become folders. Other values are skipped, so an
                                // empty or null response gives an empty list, not null.
                                foreach (var jsonValue in outlookClient.Values)
                                {
                                    JsonArray items = jsonValue as JsonArray;

                                    if (items == null)
                                    {
                                        continue;
                                    }

                                    foreach (JsonValue item in items.Values)
                                    {
                                        JsonObject itemObject = item as JsonObject;

                                        if (itemObject != null)
                                        {
                                            outlookClients.Add(new MailFolder(itemObject));
                                        }
                                    }
                                }
                            }

                            return outlookClients;
                        }
                    }
                    else
                    {
                        await ThrowExceptionAsync(httpResponse, url, null).ConfigureAwait(false);
                    }
                }
            }

            // Reached only after ThrowExceptionAsync on a failed status; callers get null only if
            // that call returns without throwing.
            return null;
        }
#endif

        /// <summary>
        /// Fetches one folder; returns null when the response parses to null. GetRequestUrl is
        /// given the string second argument here, so the URL is built from the folder id or display
        /// name.
        /// </summary>
        public async Task<MailFolder> GetMailFolder(UserId userId, string mailFolderIdOrDisplayName)
        {
            string url = GetRequestUrl(userId, mailFolderIdOrDisplayName);

            MailFolder mailFolder = null;

            using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage httpResponse = await SendRequestAsync(httpRequest).ConfigureAwait(false))
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject outlookClient = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (outlookClient != null)
                            {
                                mailFolder = new MailFolder(outlookClient);
                            }
                        }
                    }
                    else
                    {
                        await ThrowExceptionAsync(httpResponse, url, null).ConfigureAwait(false);
                    }
                }
            }

            return mailFolder;
        }
    }
}
