using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Gets messages from sender folder.
        /// </summary>
        /// <param name="folder">Folder for retrieve message.</param>
        /// <param name="sender">Sender for whom folder to retrieve message.</param>
        /// <returns>Messages from folder.</returns>
        public async Task<IList<Message>> GetMessages(StandardMailboxFolder folder, string sender)
        {
            // The standard folder is turned into a folder string first, so every public overload
            // ends in the same private chain and then in GetFolderMessages.
            return await GetMessages(StandardMailboxFolderConverter.ToFolderId(folder), sender).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets messages from sender folder.
        /// </summary>
        /// <param name="folder">Folder for retrieve message.</param>
        /// <param name="userPrincipalName">User principal name.</param>
        /// <returns>Messages from folder.</returns>
        public async Task<IList<Message>> GetMessages(StandardMailboxFolder folder, UserId userPrincipalName)
        {
            return await GetMessages(StandardMailboxFolderConverter.ToFolderId(folder), userPrincipalName).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets messages of a user.
        /// </summary>
        /// <param name="userId">User whose messages to retrieve.</param>
        /// <returns>Messages of the user.</returns>
        public async Task<IList<Message>> GetMessages(UserId userId)
        {
            // The cast to Query? is needed because a bare null would leave the call ambiguous
            // between overloads taking UserId and Query? in second place.
            return await GetMessages(userId, (Query?)null).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets messages of a user.
        /// </summary>
        /// <param name="userId">User whose messages to retrieve.</param>
        /// <param name="query">Query options for list.</param>
        /// <returns>Messages of the user.</returns>
        public async Task<IList<Message>> GetMessages(UserId userId, Query? query)
        {
            // A null folder string with no folder passed means the user's messages are fetched
            // without naming a folder; the cast picks the (string?, UserId, Query?) overload over
            // the StandardMailboxFolder one.
            return await GetMessages((string?)null, userId, query).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets messages from sender folder.
        /// </summary>
        /// <param name="folder">Folder for retrieve message.</param>
        /// <param name="userPrincipalName">User principal name.</param>
        /// <param name="query">Query options for list.</param>
        /// <returns>Messages from folder.</returns>
        public async Task<IList<Message>> GetMessages(StandardMailboxFolder folder, UserId userPrincipalName, Query? query)
        {
            return await GetMessages(StandardMailboxFolderConverter.ToFolderId(folder), userPrincipalName, query).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets messages from sender folder.
        /// </summary>
        /// <param name="folder">Folder for retrieve message.</param>
        /// <param name="userPrincipalName">User principal name.</param>
        /// <param name="query">Query options for list.</param>
        /// <returns>Messages from folder.</returns>
        public async Task<IList<Message>> GetMessages(StandardMailboxFolder folder, string userPrincipalName, Query? query)
        {
            return await GetMessages(StandardMailboxFolderConverter.ToFolderId(folder), userPrincipalName, query).ConfigureAwait(false);
        }

#if REPEAT  // repeat of the copy in GraphClient.GetMessagesAndRules.cs, which is built
        private async Task<IList<Message>> GetMessages(string? folder, Query? query)
        {
            // A default UserId stands in for the mailbox when only a folder and query are given;
            // which mailbox that means is decided by UserId and GetFolderMessages.
            return await GetMessages(folder, new UserId(), query).ConfigureAwait(false);
        }
#endif

        private async Task<IList<Message>> GetMessages(string? folder, UserId userPrincipalName)
        {
            return await GetMessages(folder, userPrincipalName, (Query?)null).ConfigureAwait(false);
        }

        /// <summary>
        /// A plain string is taken as a user principal name and wrapped in a UserId, so string and
        /// UserId callers share one path.
        /// </summary>
        private async Task<IList<Message>> GetMessages(string? folder, string userPrincipalName)
        {
            return await GetMessages(folder, new UserId(userPrincipalName)).ConfigureAwait(false);
        }

        private async Task<IList<Message>> GetMessages(string? folder, string userPrincipalName, Query? query)
        {
            return await GetMessages(folder, new UserId(userPrincipalName), query).ConfigureAwait(false);
        }

        /// <summary>
        /// All overloads end here, and this is the only place that calls GetFolderMessages; a null query means no
        /// query options are sent.
        /// </summary>
        private async Task<IList<Message>> GetMessages(string? folder, UserId userId, Query? query)
        {
            return await GetFolderMessages(folder, userId, query).ConfigureAwait(false);
        }
    }
}
