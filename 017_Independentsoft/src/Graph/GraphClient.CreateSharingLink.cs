/*
 * Adds GraphClient methods that POST to Graph endpoints to create a reply draft for a mail message
 * and a sharing link for a drive item, plus a site-page overload. Each public overload forwards to
 * a private Internal method. That method builds the URL and JSON body, sends the request through
 * SendAsync and parses a successful response into the model type. A failed status goes to
 * ThrowResponseExceptionAsync; a success whose body parses to null yields null.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using Independentsoft.Graph.Users;
using System.Threading.Tasks;
using Independentsoft.Json;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Files;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{		
        public async Task<Message> CreateReplyToMessage(string messageId, Message replyMessage, UserId userId)
        {
            // Passes a null comment, so the request body carries only the message property.
            return await CreateReplyToMessage(messageId, null, replyMessage, userId).ConfigureAwait(false);
        }

        public async Task<Message> CreateReplyToMessage(string messageId, string comment, Message replyMessage, UserId userId)
		{
            return await CreateReplyToMessageInternal(messageId, comment, replyMessage, userId).ConfigureAwait(false);
        }

        private async Task<Message> CreateReplyToMessageInternal(string messageId, string comment, Message replyMessage, UserId userId)
        {
            if (messageId == null)
            {
                throw new ArgumentNullException("messageId");
            }

            // The URL is the user's address from AdressMe followed by the message's createReply
            // segment; messageId is inserted as given.
            var link = AdressMe(userId) + "/messages/" + messageId + "/createReply";

            // The body is assembled by hand; each optional property is appended only when its
            // argument is non-null.
            string body = "{";

            if (replyMessage != null)
            {
                body += JsonUtil.ToMessageProperty("message", replyMessage);
            }

            if (comment != null)
            {
                body += JsonUtil.ToStringProperty("comment", comment);
            }

            // Strips any trailing commas left after the last property before closing the object.
            // If both replyMessage and comment are null, the body becomes "{}".
            body = body.TrimEnd(new char[] { ',' });
            body += "}";

            using (var httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, link))
            {
                // The request body, and the body passed on for error reporting, are the same
                // string.
                httpRequestMessage.Content = new StringContent(body, RequestEncoding, JSON);

                using (var httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false))
                {
                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The parsed root is cast to JsonObject; a null parse result skips
                            // construction and falls through to return null.
                            JsonObject? obj = (JsonObject?)new JsonParser(new StreamReader(stream)).Parse();
                            if (obj is not null)
                            {
                                return new Message(obj);
                            }
                        }
                    }
                    else
                    {
                        // The method only reaches the final return if this call returns instead of
                        // throwing.
                        await ThrowResponseExceptionAsync(httpResponseMessage, link, body).ConfigureAwait(false);
                    }
                }
            }
            return null;
        }

        public async Task<SharingPermission> CreateSharingLink(SharingLink sharingLink, string itemId)
        {
            // Passes a null driveId, which AdressMeDriveItem receives unchanged.
            return await CreateSharingLink(sharingLink, itemId, null).ConfigureAwait(false);
        }

        public async Task<SharingPermission> CreateSharingLink(SharingLink sharingLink, string itemId, ResourceId driveId = null)
        {
            return await CreateSharingLinkInternal(sharingLink, itemId, driveId).ConfigureAwait(false);
        }

        private async Task<SharingPermission> CreateSharingLinkInternal(SharingLink sharingLink, string itemId, ResourceId driveId)
		{
			// itemId is checked before sharingLink, so when both are null the exception names
			// itemId.
			if (itemId == null)
			{
				throw new ArgumentNullException($"{nameof(itemId)}");
            }

            if (sharingLink == null)
            {
                throw new ArgumentNullException($"{nameof(sharingLink)}");
            }

            string link = AdressMeDriveItem(driveId, itemId) + "/createLink";

			// The JSON body comes entirely from the SharingLink object's own ToCreateJson.
			string body = sharingLink.ToCreateJson();

            using (var httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, link))
            {
                httpRequestMessage.Content = new StringContent(body, RequestEncoding, JSON);

                using (var httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false))
                {
                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject? obj = (JsonObject?)new JsonParser(new StreamReader(stream)).Parse();
                            if (obj is not null)
                            {
                                return new SharingPermission(obj);
                            }
                        }

                    }
                    else
                    {
                        await ThrowResponseExceptionAsync(httpResponseMessage, link, body).ConfigureAwait(false);
                    }
                }
            }
            // Reached when the success body parses to null, or when the error handler returns
            // without throwing.
            return null;
		}

        public async Task<SitePage> CreateSitePage(SitePage sitePage, string siteId)
        {
            // Forwards with null as the third argument.
            return await CreateSitePage(sitePage, siteId, null).ConfigureAwait(false);
        }
    }
}
