/*
 * Lists and creates contact folders and forwards messages for the Graph client, each as a family
 * of overloads that fill missing arguments with null and pass them to one private worker.
 * GetContactFoldersInternal and CreateContactFolderInternal each build a ContactFolderRequest,
 * wrap it in a Request and send it through the shared httpClient. On success they parse the
 * response body; otherwise they throw a GraphException parsed from the response. Both log headers
 * through Log.Instance when Enabled is set, and bodies when Verbose is set. The forwarding
 * overloads hand their arguments on to ForwardMessageInternal or to a wider CreateForwardMessag
 * overload.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Independentsoft.Graph.AttachmentRequests;
using Independentsoft.Graph.BatchRequests;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.CalendarView;
using Independentsoft.Graph.CalendarViewRequests;
using Independentsoft.Graph.CalendarViews;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Events;
using Independentsoft.Graph.EventsRequests;
using Independentsoft.Graph.MailFolderRequests;
using Independentsoft.Graph.MailFolders;
using Independentsoft.Graph.MailRequests;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Me;
using Independentsoft.Graph.People;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Lists contact folders for the given user, with a null parent folder and no query
        /// options.
        /// </summary>
        public async Task<IList<ContactFolder>> GetContactFolders(UserId userId)
        {
            return await GetContactFolders(null, userId, null).ConfigureAwait(false);
        }

        public async Task<IList<ContactFolder>> GetContactFolders(UserId userId, QueryOptions.Query query)
        {
            return await GetContactFolders(null, userId, query).ConfigureAwait(false);
        }

        public async Task<IList<ContactFolder>> GetContactFolders(string parentFolderId, string userId)
        {
            return await GetContactFolders(parentFolderId, userId, null).ConfigureAwait(false);
        }

        /// <summary>
        /// A null or empty userId string leaves the UserId object null, so both cases build the
        /// request as if no user were given.
        /// </summary>
        public async Task<IList<ContactFolder>> GetContactFolders(string parentFolderId, string userId, QueryOptions.Query query)
        {
            UserId userIdOb = null;

            if (!string.IsNullOrEmpty(userId))
            {
                userIdOb = new UserId(userId);
            }

            return await GetContactFolders(parentFolderId, userIdOb, query).ConfigureAwait(false);
        }

        public async Task<IList<ContactFolder>> GetContactFolders(string parentFolderId, UserId userId)
        {
            return await GetContactFolders(parentFolderId, userId, null).ConfigureAwait(false);
        }

        /// <summary>
        /// All the listing overloads above end here, directly or through the string-userId
        /// overload.
        /// </summary>
        public async Task<IList<ContactFolder>> GetContactFolders(string parentFolderId, UserId userId, QueryOptions.Query query)
        {
            return await GetContactFoldersInternal(parentFolderId, userId, query).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends the listing request and returns the parsed folder list, and only a 200 status
        /// counts as success. Only GraphException is caught and logged here, so an IOException or
        /// WebException thrown while sending reaches the caller unwrapped.
        /// </summary>
        private async Task<IList<ContactFolder>> GetContactFoldersInternal(string parentFolderId, UserId userId, QueryOptions.Query query)
        {
            if (Log.Instance.Enabled)
            {
                Log.Instance.Debug("GetContactFolder(userId, query) method started.");
            }

            IList<ContactFolder> contactFolders = null;

            try
            {
                // The request carries the parent folder, user and query, and ContactFolderRequest
                // decides how they shape the call.
                ContactFolderRequest request = new ContactFolderRequest(parentFolderId, userId, query);
                Request httpRequest = new Request(request);

                if (Log.Instance.Enabled)
                {
                    Log.Instance.Debug("Http request:" + Environment.NewLine + httpRequest);
                }

                // Bodies are logged only under the Verbose flag, which is checked apart from the
                // Enabled flag used for headers.
                if (Log.Instance.Verbose)
                {
                    Log.Instance.Verbose("Http request content: " + Environment.NewLine + request.Content);
                }

                Response response = await httpClient.SendAsync(httpRequest).ConfigureAwait(false);

                if (Log.Instance.Enabled)
                {
                    Log.Instance.Debug("Http response:" + Environment.NewLine + response);
                }

                if (Log.Instance.Verbose)
                {
                    Log.Instance.Verbose("Http response content: " + Environment.NewLine + response.Content);
                }

                if (response.StatusCode == HttpStatusCode.OK)
                {
                    // The list is whatever the parser yields and may be empty.
                    contactFolders = ContactFolderResponse.Parse(response.Content).ContactFolders;
                }
                else
                {
                    // The exception is built from the failed response and caught just below, only
                    // to be logged and rethrown.
                    throw GraphException.Parse(response);
                }
            }
            catch (GraphException ex)
            {
                if (Log.Instance.Enabled)
                {
                    Log.Instance.Error(ex.Message);
                }

                throw ex;
            }

            if (Log.Instance.Enabled)
            {
                Log.Instance.Debug("GetContactFolder(userId, query) method ended.");
            }

            return contactFolders;
        }

        /// <summary>
        /// Passes a null parent folder and a null user to the worker.
        /// </summary>
        public async Task<ContactFolder> CreateContactFolder(string displayName)
        {
            return await CreateContactFolderInternal(displayName, null, null).ConfigureAwait(false);
        }

        public async Task<ContactFolder> CreateContactFolder(string displayName, string parentFolderId)
        {
            return await CreateContactFolderInternal(displayName, parentFolderId, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Because userId is typed UserId, this call resolves to the three-argument UserId overload
        /// with a null parent folder.
        /// </summary>
        public async Task<ContactFolder> CreateContactFolder(string displayName, UserId userId)
        {
            return await CreateContactFolder(displayName, null, userId).ConfigureAwait(false);
        }

        public async Task<ContactFolder> CreateContactFolder(string displayName, string parentFolderId, string userId)
        {
            UserId userIdOb = null;

            if (!string.IsNullOrEmpty(userId))
            {
                userIdOb = new UserId(userId);
            }

            return await CreateContactFolder(displayName, parentFolderId, userIdOb).ConfigureAwait(false);
        }

        public async Task<ContactFolder> CreateContactFolder(string displayName, string parentFolderId, UserId userId)
        {
            return await CreateContactFolderInternal(displayName, parentFolderId, userId).ConfigureAwait(false);
        }

        /// <summary>
        /// Creates one contact folder by POSTing a JSON object that holds only displayName, and
        /// returns the first folder parsed from the reply. IOException and WebException are logged
        /// and rethrown as GraphException, so callers see one exception type for stream and send
        /// failures.
        /// </summary>
        private async Task<ContactFolder> CreateContactFolderInternal(string displayName, string parentFolderId, UserId userId)
        {
            if (Log.Instance.Enabled)
            {
                Log.Instance.Debug("CreateContactFolder(displayName, parentFolderId, userId) method started.");
            }

            ContactFolder contactFolder = null;

            try
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    // The encoding writes no byte-order mark, so the decoded Content does not
                    // start with a U+FEFF character. It also throws on invalid characters, such as
                    // a lone surrogate in displayName, rather than replacing them.
                    using (StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false, true)))
                    {
                        using (JsonWriter jsonWriter = new JsonWriter(writer, true))
                        {
                            jsonWriter.WriteStartObject();

                            jsonWriter.WritePropertyName("displayName");
                            jsonWriter.WriteValue(displayName);

                            jsonWriter.WriteEndObject();
                        }
                    }

                    // The target is the base URI joined with the path GetUrlPath builds from the
                    // parent folder and user, sent with POST.
                    ContactFolderRequest request = new ContactFolderRequest(new Uri(graphApiBaseUri + GetUrlPath(null, parentFolderId, userId, null)), HttpMethod.POST);
					request.ContentType = "application/json; charset=utf-8";
					// The nested writers are already disposed here, which flushes the JSON into
					// the stream. MemoryStream.ToArray still returns the bytes even though
					// disposing the StreamWriter closed the stream.
					request.Content = Encoding.UTF8.GetString(stream.ToArray());

                    Request httpRequest = new Request(request);

                    if (Log.Instance.Enabled)
                    {
                        Log.Instance.Debug("Http request:" + Environment.NewLine + httpRequest);
                    }

                    if (Log.Instance.Verbose)
                    {
                        Log.Instance.Verbose("Http request content: " + Environment.NewLine + request.Content);
                    }

                    Response response = await httpClient.SendAsync(httpRequest).ConfigureAwait(false);

                    if (Log.Instance.Enabled)
                    {
                        Log.Instance.Debug("Http response:" + Environment.NewLine + response);
                    }

                    if (Log.Instance.Verbose)
                    {
                        Log.Instance.Verbose("Http response content: " + Environment.NewLine + response.Content);
                    }

                    // 200 and 201 are taken as success; any other status is treated as a failure
                    // and thrown.
                    if (response.StatusCode == HttpStatusCode.OK || response.StatusCode == HttpStatusCode.Created)
                    {
                        IList<ContactFolder> createdFolders = ContactFolderResponse.Parse(response.Content).ContactFolders;
                        // A null or empty parsed list gives a null result rather than an
                        // exception. For example, a 201 whose parsed list has zero items returns
                        // null to the caller.
                        contactFolder = createdFolders != null && createdFolders.Count > 0 ? createdFolders[0] : null;
                    }
                    else
                    {
                        throw GraphException.Parse(response);
                    }
                }
            }
            catch (IOException ex)
            {
                if (Log.Instance.Enabled)
                {
                    Log.Instance.Error(ex.Message);
                }

                // Wrapping here means a failed write or send reaches callers as a GraphException.
                throw GraphException.Parse(ex);
            }
            catch (WebException ex)
            {
                if (Log.Instance.Enabled)
                {
                    Log.Instance.Error(ex.Message);
                }

                throw GraphException.Parse(ex);
            }
            catch (GraphException ex)
            {
                if (Log.Instance.Enabled)
                {
                    Log.Instance.Error(ex.Message);
                }

                throw ex;
            }

            if (Log.Instance.Enabled)
            {
                Log.Instance.Debug("CreateContactFolder(displayName, parentFolderId, userId) method ended.");
            }

            return contactFolder;
        }

        /// <summary>
        /// Goes straight to ForwardMessageInternal with a null body, update message and user, so
        /// the start message logged by the five-argument overload is not written for this call.
        /// </summary>
        public async Task ForwardMessage(string messageId, IList<EmailAddress> toRecipients)
        {
            await ForwardMessageInternal(messageId, toRecipients, null, null, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Like the two-argument form, this calls ForwardMessageInternal directly and skips the
        /// start log.
        /// </summary>
        public async Task ForwardMessage(string messageId, IList<EmailAddress> toRecipients, string newBody)
        {
            await ForwardMessageInternal(messageId, toRecipients, newBody, null, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Supplies a null body and passes the update message on through the four-argument
        /// overload.
        /// </summary>
        public async Task ForwardMessage(string messageId, IList<EmailAddress> toRecipients, Message updateMessage)
        {
            await ForwardMessage(messageId, toRecipients, null, updateMessage).ConfigureAwait(false);
        }

        /// <summary>
        /// Adds a null user and continues into the five-argument overload.
        /// </summary>
        public async Task ForwardMessage(string messageId, IList<EmailAddress> toRecipients, string newBody, Message updateMessage)
        {
            await ForwardMessage(messageId, toRecipients, newBody, updateMessage, null).ConfigureAwait(false);
        }

        public async Task ForwardMessage(string messageId, IList<EmailAddress> toRecipients, Users.UserId userId)
        {
            await ForwardMessage(messageId, toRecipients, null, null, userId).ConfigureAwait(false);
        }

        public async Task ForwardMessage(string messageId, IList<EmailAddress> toRecipients, string newBody, Users.UserId userId)
        {
            await ForwardMessage(messageId, toRecipients, newBody, null, userId).ConfigureAwait(false);
        }

        public async Task ForwardMessage(string messageId, IList<EmailAddress> toRecipients, Message updateMessage, Users.UserId userId)
        {
            await ForwardMessage(messageId, toRecipients, null, updateMessage, userId).ConfigureAwait(false);
        }

        /// <summary>
        /// Every forwarding overload from here up, except the two shortest, ends in this one. It
        /// logs the start and then hands all five arguments to ForwardMessageInternal.
        /// </summary>
        public async Task ForwardMessage(string messageId, IList<EmailAddress> toRecipients, string newBody, Message updateMessage, Users.UserId userId)
        {
            if (Log.Instance.Enabled)
            {
                Log.Instance.Debug("ForwardMessage(messageId, toRecipients, newBody, updateMessage, userId) started.");
            }

            await ForwardMessageInternal(messageId, toRecipients, newBody, updateMessage, userId).ConfigureAwait(false);
        }

        /// <summary>
        /// Fills the body and update message with null and chains into the four-argument overload,
        /// which adds a null user.
        /// </summary>
        public async Task<Message> CreateForwardMessag(string messageId, IList<EmailAddress> toRecipients)
        {
            return await CreateForwardMessag(messageId, toRecipients, null, null).ConfigureAwait(false);
        }

        public async Task<Message> CreateForwardMessag(string messageId, IList<EmailAddress> toRecipients, string newBody)
        {
            return await CreateForwardMessag(messageId, toRecipients, newBody, null).ConfigureAwait(false);
        }

        public async Task<Message> CreateForwardMessag(string messageId, IList<EmailAddress> toRecipients, Message updateMessage)
        {
            return await CreateForwardMessag(messageId, toRecipients, null, updateMessage).ConfigureAwait(false);
        }

        public async Task<Message> CreateForwardMessag(string messageId, IList<EmailAddress> toRecipients, string newBody, Message updateMessage)
        {
            return await CreateForwardMessag(messageId, toRecipients, newBody, updateMessage, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Unlike the shorter overloads above, this one supplies a user and passes a null body and
        /// update message.
        /// </summary>
        public async Task<Message> CreateForwardMessag(string messageId, IList<EmailAddress> toRecipients, UserId userId)
        {
            return await CreateForwardMessag(messageId, toRecipients, null, null, userId).ConfigureAwait(false);
        }
    }
}
