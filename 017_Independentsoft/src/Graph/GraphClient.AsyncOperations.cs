using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    /// <summary>
    /// Client object for Microsoft Graph.
    /// </summary>
	public partial class GraphClient
	{
        /// <summary>
        /// Starts an asynchronous operation to move a DriveItem.
        /// </summary>
        /// <param name="driveId">Drive id of the DriveItem being moved</param>
        /// <param name="driveItemId">Id of the DriveItem being moved.</param>
        /// <param name="destination">Reference to destination DriveItem.</param>
        /// <returns>If successful returns a DriveItem, else throws exception.</returns>
        public async Task<DriveItem> MoveDriveItem(string driveId, string driveItemId, ItemReference destination)
        {
            // Passing null for the id form means only the ItemReference can be written into the
            // move body.
            return await MoveDriveItem(driveId, driveItemId, destination, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Starts an asynchronous operation to move a DriveItem.
        /// </summary>
        /// <param name="driveId">Drive id of the DriveItem being moved</param>
        /// <param name="driveItemId">Id of the DriveItem being moved.</param>
        /// <param name="destinationId">Id of destination DriveItem.</param>
        /// <returns>If successful returns a DriveItem, else throws exception.</returns>
        public async Task<DriveItem> MoveDriveItem(string driveId, string driveItemId, ResourceId destinationId)
        {
            // Passing null for the reference form means only the destination id can be written
            // into the move body.
            return await MoveDriveItem(driveId, driveItemId, null, destinationId).ConfigureAwait(false);
        }

        /// <summary>
        /// Starts an asynchronous operation to move a DriveItem.
        /// </summary>
        /// <param name="driveId">Drive id of the DriveItem being moved</param>
        /// <param name="driveItemId">Id of the DriveItem being moved.</param>
        /// <param name="destination">Reference to destination DriveItem.</param>
        /// <param name="destinationId">Id of destination DriveItem.</param>
        /// <returns>If successful returns a DriveItem, else throws exception.</returns>
        public async Task<DriveItem> MoveDriveItem(string driveId, string driveItemId, ItemReference destination, ResourceId destinationId)
        {
            // All MoveDriveItem overloads funnel into this single request path.
            return await SendMoveDriveItemRequestAsync(driveId != null ? new DriveId(driveId) : null, driveItemId, destination, destinationId != null ? destinationId.Id : null).ConfigureAwait(false);
        }

        private async Task<DriveItem> SendMoveDriveItemRequestAsync(ResourceId driveId, string driveItemId, ItemReference destination, string destinationId)
        {
            // Only the item id is checked here. The drive id goes into the request string as
            // given.
            if (driveItemId == null)
            {
                throw new ArgumentNullException(EncodedStrings.Get(62880));
            }

            string requestString = GetDriveItemRequestString(driveId, driveItemId);

            string json = EncodedStrings.Get(706);

            // The destination and destinationId are independent, so both are written into the body
            // when both are supplied, and neither is written when both are null.
            if (destination != null)
            {
                json += JsonFormatter.FormatProperty(EncodedStrings.Get(62859), destination.ToJson());
            }

            if (destinationId != null)
            {
                json += JsonFormatter.FormatProperty(EncodedStrings.Get(37158), destinationId);
            }

            // Each appended property can leave a trailing comma, so commas are trimmed before the
            // closing text is added. If neither destination nor destinationId was given, the body
            // holds only the opening and closing text.
            json = json.TrimEnd(new char[] { ',' });
            json += EncodedStrings.Get(708);

            DriveItem driveItem = null;

            using (HttpRequestMessage httpRequest = new HttpRequestMessage(new HttpMethod(EncodedStrings.Get(50145)), requestString))
            {
                // The body is sent with this client's RequestEncoding, so the content matches
                // whatever encoding the client is configured for.
                httpRequest.Content = new StringContent(json, this.RequestEncoding, EncodedStrings.Get(62243));

                using (HttpResponseMessage httpResponse = await SendRequestAsync(httpRequest).ConfigureAwait(false))
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        System.IO.Stream responseStream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false);

                        // The response stream is read fully before the response is disposed by the
                        // outer using.
                        using (System.IO.Stream stream = responseStream)
                        {
                            // The reader is not disposed on its own, but the enclosing using
                            // disposes the underlying stream once parsing ends.
                            Independentsoft.Json.Parser.JsonObject responseJsonObject = (Independentsoft.Json.Parser.JsonObject)new Independentsoft.Json.Parser.JsonParser(new StreamReader(stream))
                                .Parse();

                            // If the parser yields no object, the method returns null instead of a
                            // DriveItem.
                            if (responseJsonObject != null)
                            {
                                driveItem = new DriveItem(responseJsonObject);
                            }
                        }
                    }
                    else
                    {
                        // On this path driveItem stays null. Whether the method returns null or
                        // throws depends on ProcessErrorAsync. The request string and body are
                        // passed along so the error can describe what was sent.
                        await ProcessErrorAsync(httpResponse, requestString, json).ConfigureAwait(false);
                    }
                }
            }

            return driveItem;
        }

        /// <summary>
        /// Starts an asynchronous operation to move a Message to another folder within the specified user's mailbox.
        /// </summary>
        /// <param name="messageId">Id of the Message being moved.</param>
        /// <param name="destination">The destination mail folder.</param>
        /// <returns>If successful returns a Message, else throws exception.</returns>
        public async Task<Message> MoveMessage(string messageId, StandardMailboxFolder destination)
        {
            // No user is named here, so a UserId built without arguments is passed.
            return await MoveMessage(messageId, destination, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Starts an asynchronous operation to move a Message to another folder within the specified user's mailbox.
        /// </summary>
        /// <param name="messageId">Id of the Message being moved.</param>
        /// <param name="destination">The destination mail folder.</param>
        /// <param name="userId">User's UPN or id available in the tenant.</param>
        /// <returns>If successful returns a Message, else throws exception.</returns>
        public async Task<Message> MoveMessage(string messageId, StandardMailboxFolder destination, string userId)
        {
            // The string is wrapped in a UserId so that every overload ends in the same
            // UserId-based call.
            return await MoveMessage(messageId, destination, new UserId(userId)).ConfigureAwait(false);
        }
       
        /// <summary>
        /// Starts an asynchronous operation to move a Message to another folder within the specified user's mailbox.
        /// </summary>
        /// <param name="messageId">Id of the Message being moved.</param>
        /// <param name="destination">The destination mail folder.</param>
        /// <param name="userId">User's UPN or id available in the tenant.</param>
        /// <returns>If successful returns a Message, else throws exception.</returns>
        public async Task<Message> MoveMessage(string messageId, StandardMailboxFolder destination, UserId userId)
        {
            // The standard folder is converted to a folder id so that standard and custom folders
            // share the same string-id overload and request path.
            return await MoveMessage(messageId, StandardMailboxFolderConverter.ToFolderId(destination), userId).ConfigureAwait(false);
        }

        /// <summary>
        /// Starts an asynchronous operation to move a Message to another folder within the specified user's mailbox.
        /// </summary>
        /// <param name="messageId">Id of the Message being moved.</param>
        /// <param name="destinationId">The destination mail folder's ID</param>
        /// <returns>If successful returns a Message, else throws exception.</returns>     
        public async Task<Message> MoveMessage(string messageId, string destinationId)
        {
            // No user is named here, so a UserId built without arguments is passed, as in the
            // standard-folder overload.
            return await MoveMessage(messageId, destinationId, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Starts an asynchronous operation to move a Message to another folder within the specified user's mailbox.
        /// </summary>
        /// <param name="messageId">Id of the Message being moved.</param>
        /// <param name="destinationId">The destination mail folder's ID.</param>
        /// <param name="userId">User's UPN or id available in the tenant.</param>
        /// <returns>If successful returns a Message, else throws exception.</returns>
        public async Task<Message> MoveMessage(string messageId, string destinationId, string userId)
        {
            // The string is wrapped in a UserId so that every overload ends in the same
            // UserId-based call.
            return await MoveMessage(messageId, destinationId, new UserId(userId)).ConfigureAwait(false);
        }

        /// <summary>
        /// Starts an asynchronous operation to move a Message to another folder within the specified user's mailbox.
        /// </summary>
        /// <param name="messageId">Id of the Message being moved.</param>
        /// <param name="destinationId">The destination mail folder's ID.</param>
        /// <param name="userId">User's UPN or id available in the tenant.</param>
        /// <returns>If successful returns a Message, else throws exception.</returns>
        public async Task<Message> MoveMessage(string messageId, string destinationId, UserId userId)
        {
            // Every MoveMessage overload ends here, so checks on messageId or destinationId belong
            // in SendMoveMessageRequestAsync.
            return await SendMoveMessageRequestAsync(messageId, destinationId, userId).ConfigureAwait(false);
        }
    }
}
