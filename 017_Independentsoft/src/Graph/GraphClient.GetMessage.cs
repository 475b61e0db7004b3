using Independentsoft.Graph.Internal;
using Independentsoft.Graph.Mails;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    /// <summary>
    /// Graph client
    /// </summary>
    public partial class GraphClient
    {
        /// <summary>
        /// Gets a message
        /// </summary>
        /// <param name="messageId">Message id</param>
        /// <param name="user">User</param>
        /// <returns>Message</returns>
        public async Task<Mails.Message> GetMessage(string messageId, Users.UserId user)
        {
            return await GetMessage(messageId, user, null).ConfigureAwait(false);
        }

#if REPEAT  // repeat of the copy in GraphClient.GetMessageMimeContent.cs, which is built
        /// <summary>
        /// Gets a message
        /// </summary>
        /// <param name="messageId">Message id</param>
        /// <param name="user">User</param>
        /// <param name="queryOptions">Query options</param>
        /// <returns>Message</returns>
        public async Task<Mails.Message> GetMessage(string messageId, Users.UserId user, QueryOptions.Query queryOptions)
        {
            return await GetMessageInternal(messageId, user, queryOptions).ConfigureAwait(false);
        }
#endif

        /// <summary>
        /// Gets a message
        /// </summary>
        /// <param name="messageId">Message id</param>
        /// <param name="user">User</param>
        /// <param name="queryOptions">Query options</param>
        /// <returns>Message</returns>
        public async Task<Mails.Message> GetMessage(string messageId, string user, QueryOptions.Query queryOptions)
        {
            return await GetMessage(messageId, new Users.UserId(user), queryOptions).ConfigureAwait(false);
        }

#if MSG  // the .msg file members need Independentsoft.Msg from the mail assembly, which does not hold it yet
        /// <summary>
        /// Builds the message file: fetches the message and its attachments, fixes inline image
        /// references, wraps text bodies as HTML and picks the extended properties to carry over.
        /// </summary>
        private async Task<Msg.Message> GetMessageFileInternal(string messageId, Users.UserId user, IList<ExtendedPropertyId> extendedPropertyIds)
        {
            // Query options are always null here, so the whole message is fetched whatever the
            // caller asked for elsewhere.
            Mails.Message message = await GetMessage(messageId, user, null).ConfigureAwait(false);

            // A missing message is reported as a general exception rather than a null result.
            if (message == null)
            {
                throw new Exception("Message not found");
            }

            IList<Attachment> attachments = await GetAttachments(message.Id, user, null).ConfigureAwait(false);
            // The attachments are replaced with the freshly fetched list, so the message never
            // holds both copies. If the fetch returns null the message ends with no attachments.
            message.Attachments.Clear();

            bool hasAttachments = false;

            if (attachments != null)
            {
                foreach (Attachment attachment in attachments)
                {
                    message.Attachments.Add(attachment);
                }

                // Set only when the fetched list is not null, so an empty or null result skips the
                // inline image rewriting.
                hasAttachments = message.Attachments.Count > 0;
            }

            if (hasAttachments)
            {
                for (int j = 0; j < message.Attachments.Count; j++)
                {
                    if (message.Attachments[j] is FileAttachment 
                        && message.Attachments[j].IsInline
                        && !string.IsNullOrEmpty(message.Attachments[j].ContentId)
                        && message.Attachments[j].ContentId.StartsWith("cid:"))
                    {
                        // Rewrites each "cid:" reference in the body to "cid:" plus the attachment
                        // name, so the message file can resolve inline images by file name. Only
                        // file attachments that are inline and whose content id already starts
                        // with "cid:" are rewritten; a null body here would throw, as the body
                        // check comes later.
                        message.Body.Content = message.Body.Content.Replace(message.Attachments[j].ContentId, "cid:" + ((FileAttachment)message.Attachments[j]).Name);
                    }
                }
            }

            bool advancedRendering = false;

            if (message.Body != null && message.Body.Content != null)
            {
                // Text bodies are turned into HTML so the message file always carries an HTML body
                // when content is present. The text is HTML-encoded and then placed inside html and
                // body tags, so characters such as "<" in it stay as text.
                if (message.Body.ContentType == BodyContentType.Text)
                {
                    message.Body.ContentType = BodyContentType.Html;
                    message.Body.Content = "<html><body>" + System.Net.WebUtility.HtmlEncode(message.Body.Content) + "</body></html>";
                }
            }
            else
            {
                // With no body content, nothing is wrapped and the conversion is asked to use
                // advanced rendering instead.
                advancedRendering = true;
            }

            // A null or empty list both fall back to the same default set of eight common numeric
            // properties. A caller cannot ask for no extended properties at all.
            if (extendedPropertyIds == null || extendedPropertyIds.Count == 0)
            {
                extendedPropertyIds = new Collection<ExtendedPropertyId>();
                extendedPropertyIds.Add(new ExtendedPropertyNumericId(OutlookConstants.IconIndex, ExtendedPropertyType.Int, ExtendedPropertyNumericIdType.Common));
                extendedPropertyIds.Add(new ExtendedPropertyNumericId(OutlookConstants.AttributeHidden, ExtendedPropertyType.Int, ExtendedPropertyNumericIdType.Common));
                extendedPropertyIds.Add(new ExtendedPropertyNumericId(OutlookConstants.EntryId, ExtendedPropertyType.Int, ExtendedPropertyNumericIdType.Common));
                extendedPropertyIds.Add(new ExtendedPropertyNumericId(OutlookConstants.ResponseStatus, ExtendedPropertyType.Int, ExtendedPropertyNumericIdType.Common));
                extendedPropertyIds.Add(new ExtendedPropertyNumericId(OutlookConstants.RecipientReassignmentProhibited, ExtendedPropertyType.Bool, ExtendedPropertyNumericIdType.Common));
                extendedPropertyIds.Add(new ExtendedPropertyNumericId(OutlookConstants.OriginalSubmitTime, ExtendedPropertyType.SystemTime, ExtendedPropertyNumericIdType.Common));
                extendedPropertyIds.Add(new ExtendedPropertyNumericId(OutlookConstants.ReceivedRepresentingEmailAddress, ExtendedPropertyType.String, ExtendedPropertyNumericIdType.Common));
                extendedPropertyIds.Add(new ExtendedPropertyNumericId(OutlookConstants.RtfInSync, ExtendedPropertyType.Bool, ExtendedPropertyNumericIdType.Common));
            }

            // The fetched list, not the message's own collection, is passed on; both hold the same
            // attachments at this point.
            return message.ToMsgMessage(attachments, extendedPropertyIds, advancedRendering);
        }

        /// <summary>
        /// Gets a message as message file
        /// </summary>
        /// <param name="messageId">Message id</param>
        /// <returns>Message as message file</returns>
        public async Task<Msg.Message> GetMessageFile(string messageId)
        {
            // A default user id is used when no user is given.
            return await GetMessageFile(messageId, new Users.UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets a message as message file
        /// </summary>
        /// <param name="messageId">Message id</param>
        /// <param name="user">User</param>
        /// <returns>Message as message file</returns>
        public async Task<Msg.Message> GetMessageFile(string messageId, Users.UserId user)
        {
            return await GetMessageFile(messageId, user, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets a message as message file
        /// </summary>
        /// <param name="messageId">Message id</param>
        /// <param name="user">User</param>
        /// <param name="extendedPropertyId">Extended properties</param>
        /// <returns>Message as message file</returns>
        public async Task<Msg.Message> GetMessageFile(string messageId, Users.UserId user, IList<ExtendedPropertyId> extendedPropertyId)
        {
            return await GetMessageFileInternal(messageId, user, extendedPropertyId).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets a message as message file
        /// </summary>
        /// <param name="messageId">Message id</param>
        /// <param name="user">User</param>
        /// <returns>Message as message file</returns>
        public async Task<Msg.Message> GetMessageFile(string messageId, string user)
        {
            return await GetMessageFile(messageId, new Users.UserId(user)).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets a message as message file
        /// </summary>
        /// <param name="messageId">Message id</param>
        /// <param name="user">User</param>
        /// <param name="extendedPropertyId">Extended properties</param>
        /// <returns>Message as message file</returns>
        public async Task<Msg.Message> GetMessageFile(string messageId, string user, IList<ExtendedPropertyId> extendedPropertyId)
        {
            return await GetMessageFile(messageId, new Users.UserId(user), extendedPropertyId).ConfigureAwait(false);
        }
#endif
    }
}
