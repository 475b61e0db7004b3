/*
 * Asks the server to create a reply-all draft of an existing message and returns that draft as a
 * Mails.Message. Each shorter overload fills its missing arguments with defaults: a null comment,
 * a null attachment message, or a default-constructed UserId. Each then forwards to the
 * four-argument overload. That overload passes everything to CreateMessageAction together with the
 * action name "createReplyAll".
 */
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<Mails.Message> CreateReplyToAllMessage(string id)
        {
            // Both the comment and the attachment message are null, so only the id selects what is
            // replied to.
            return await CreateReplyToAllMessage(id, null, null, new Users.UserId()).ConfigureAwait(false);
        }

        public async Task<Mails.Message> CreateReplyToAllMessage(string id, string comment)
        {
            return await CreateReplyToAllMessage(id, comment, null, new Users.UserId()).ConfigureAwait(false);
        }

        public async Task<Mails.Message> CreateReplyToAllMessage(string id, Mails.Message attachmentMessage)
        {
            // This call goes through the three-argument overload, which then adds the default
            // UserId.
            return await CreateReplyToAllMessage(id, (string)null, attachmentMessage).ConfigureAwait(false);
        }

        public async Task<Mails.Message> CreateReplyToAllMessage(string id, string comment, Mails.Message attachmentMessage)
        {
            return await CreateReplyToAllMessage(id, comment, attachmentMessage, new Users.UserId()).ConfigureAwait(false);
        }

        public async Task<Mails.Message> CreateReplyToAllMessage(string id, Users.UserId mailFolder)
        {
            return await CreateReplyToAllMessage(id, null, null, mailFolder).ConfigureAwait(false);
        }

        public async Task<Mails.Message> CreateReplyToAllMessage(string id, string comment, Users.UserId mailFolder)
        {
            return await CreateReplyToAllMessage(id, comment, null, mailFolder).ConfigureAwait(false);
        }

        public async Task<Mails.Message> CreateReplyToAllMessage(string id, string comment, Mails.Message attachmentMessage, Users.UserId mailFolder)
        {
            // Only the action name marks this as reply-all. The request itself is built and sent
            // by CreateMessageAction.
            return await CreateMessageAction(id, comment, "createReplyAll", mailFolder, attachmentMessage).ConfigureAwait(false);
        }
    }
}
