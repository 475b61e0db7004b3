/*
 * Retrieves contacts through a chain of GetContacts overloads that fill in whatever the caller
 * omits and forward to one another until the full (folderId, UserId, Query) overload is reached.
 * Defaults are a parameterless UserId for the user, a null Query and a null folder id. For
 * example, GetContacts("f1") becomes GetContacts("f1", new UserId()), then GetContacts("f1", that
 * UserId, null), and finally GetFolderContacts("f1", that UserId, null).
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<IList<Independentsoft.Graph.Contacts.Contact>> GetContacts()
        {
            // No user is given, so a UserId built with no arguments stands in as the default user.
            return await GetContacts(new Independentsoft.Graph.Users.UserId()).ConfigureAwait(false);
        }

        public async Task<IList<Independentsoft.Graph.Contacts.Contact>> GetContacts(string folderId)
        {
            return await GetContacts(folderId, new Independentsoft.Graph.Users.UserId()).ConfigureAwait(false);
        }

        public async Task<IList<Independentsoft.Graph.Contacts.Contact>> GetContacts(Independentsoft.Graph.QueryOptions.Query query)
        {
            return await GetContacts(new Independentsoft.Graph.Users.UserId(), query).ConfigureAwait(false);
        }

        public async Task<IList<Independentsoft.Graph.Contacts.Contact>> GetContacts(string folderId, Independentsoft.Graph.QueryOptions.Query query)
        {
            return await GetContacts(folderId, new Independentsoft.Graph.Users.UserId(), query).ConfigureAwait(false);
        }

        public async Task<IList<Independentsoft.Graph.Contacts.Contact>> GetContacts(Independentsoft.Graph.Users.UserId userId)
        {
            // The cast types the null as a Query, so the call binds to the (UserId, Query)
            // overload.
            return await GetContacts(userId, (Independentsoft.Graph.QueryOptions.Query)null).ConfigureAwait(false);
        }

        public async Task<IList<Independentsoft.Graph.Contacts.Contact>> GetContacts(string folderId, string userId)
        {
            // A plain string user id is wrapped in a UserId before forwarding.
            return await GetContacts(folderId, new Independentsoft.Graph.Users.UserId(userId)).ConfigureAwait(false);
        }

        public async Task<IList<Independentsoft.Graph.Contacts.Contact>> GetContacts(string folderId, Independentsoft.Graph.Users.UserId userId)
        {
            return await GetContacts(folderId, userId, (Independentsoft.Graph.QueryOptions.Query)null).ConfigureAwait(false);
        }

        public async Task<IList<Independentsoft.Graph.Contacts.Contact>> GetContacts(Independentsoft.Graph.Users.UserId userId, Independentsoft.Graph.QueryOptions.Query query)
        {
            // No folder is given, so a null string folder id is passed down unchanged.
            return await GetContacts((string)null, userId, query).ConfigureAwait(false);
        }

        public async Task<IList<Independentsoft.Graph.Contacts.Contact>> GetContacts(string folderId, string userId, Independentsoft.Graph.QueryOptions.Query query)
        {
            return await GetContacts(folderId, new Independentsoft.Graph.Users.UserId(userId), query).ConfigureAwait(false);
        }

        public async Task<IList<Independentsoft.Graph.Contacts.Contact>> GetContacts(string folderId, Independentsoft.Graph.Users.UserId userId, Independentsoft.Graph.QueryOptions.Query query)
        {
            // Every overload ends here, and this is the only call to GetFolderContacts;
            // ConfigureAwait(false) means the continuation does not need the caller's
            // synchronization context.
            return await GetFolderContacts(folderId, userId, query).ConfigureAwait(false);
        }
    }
}
