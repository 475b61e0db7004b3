using System;
using System.Threading.Tasks;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Creates a new contact for the user.
        /// </summary>
        /// <param name="contact">A Contact object to create.</param>
        /// <param name="contactFolderId">Specifies the id of a parent folder that will store the contact.</param>
        /// <param name="userId">Specifies the id of the user.</param>
        /// <returns>Returns a created Contact object.</returns>
        public async Task<Contact> CreateContact(Contact contact, string contactFolderId, string userId)
        {
            // Converts the string id to a UserId and forwards; how an empty or null string is read
            // is left to UserId and the path builder.
            return await CreateContact(contact, contactFolderId, new UserId(userId)).ConfigureAwait(false);
        }

        /// <summary>
        /// Creates a new contact for the user.
        /// </summary>
        /// <param name="contact">A Contact object to create.</param>
        /// <param name="contactFolderId">Specifies the id of a parent folder that will store the contact.</param>
        /// <param name="userId">Specifies the id of the user.</param>
        /// <returns>Returns a created Contact object.</returns>
        public async Task<Contact> CreateContact(Contact contact, string contactFolderId, UserId userId)
        {
            // All contact overloads end here, so request building and error handling live only in
            // CreateContactInternal.
            return await CreateContactInternal(contact, contactFolderId, userId).ConfigureAwait(false);
        }

        /// <summary>
        /// Creates a new contact folder.
        /// </summary>
        /// <param name="displayName">Specifies contact folder's display name.</param>
        /// <returns>Returns a created ContactFolder object.</returns>
        public async Task<ContactFolder> CreateContactFolder(string displayName)
        {
            // A default UserId stands for the signed-in user, and passing it on keeps the folder
            // at the top level because that overload sends a null parent.
            return await CreateContactFolder(displayName, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Create a new contact folder below a contact folder using a contact folder identifier.
        /// </summary>
        /// <param name="displayName">Specifies contact folder's display name.</param>
        /// <param name="parentContactFolderId">Specifies the id of the contact folder that is going to be used as parent.</param>
        /// <returns>Returns a created ContactFolder object.</returns>
        public async Task<ContactFolder> CreateContactFolder(string displayName, string parentContactFolderId)
        {
            // Parent-folder overload for the signed-in user; the default UserId is passed so the
            // three-argument UserId overload does the work.
            return await CreateContactFolder(displayName, parentContactFolderId, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Creates a new contact folder.
        /// </summary>
        /// <param name="displayName">Specifies contact folder's display name.</param>
        /// <param name="userId">Specifies the id of the user.</param>
        /// <returns>Returns a created ContactFolder object.</returns>
        public async Task<ContactFolder> CreateContactFolder(string displayName, UserId userId)
        {
            // A null parent id is what selects the top-level folders path in
            // CreateContactFolderInternal.
            return await CreateContactFolderInternal(displayName, null, userId).ConfigureAwait(false);
        }

        /// <summary>
        /// Create a new contact folder below a contact folder using a contact folder identifier.
        /// </summary>
        /// <param name="displayName">Specifies contact folder's display name.</param>
        /// <param name="parentContactFolderId">Specifies the id of the contact folder that is going to be used as parent.</param>
        /// <param name="userId">Specifies the id of the user.</param>
        /// <returns>Returns a created ContactFolder object.</returns>
        public async Task<ContactFolder> CreateContactFolder(string displayName, string parentContactFolderId, string userId)
        {
            // Same as the UserId overload after wrapping the string id; the parent id is passed
            // through unchanged.
            return await CreateContactFolder(displayName, parentContactFolderId, new UserId(userId)).ConfigureAwait(false);
        }

        /// <summary>
        /// Create a new contact folder below a contact folder using a contact folder identifier.
        /// </summary>
        /// <param name="displayName">Specifies contact folder's display name.</param>
        /// <param name="parentContactFolderId">Specifies the id of the contact folder that is going to be used as parent.</param>
        /// <param name="userId">Specifies the id of the user.</param>
        /// <returns>Returns a created ContactFolder object.</returns>
        public async Task<ContactFolder> CreateContactFolder(string displayName, string parentContactFolderId, UserId userId)
        {
            // Unlike the top-level overloads, the caller's parent id is forwarded, so a null here
            // also creates a top-level folder.
            return await CreateContactFolderInternal(displayName, parentContactFolderId, userId).ConfigureAwait(false);
        }
    }
}
