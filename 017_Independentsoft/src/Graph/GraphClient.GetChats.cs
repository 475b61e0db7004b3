using Independentsoft.Graph.Files;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
#if REPEAT  // repeats of the copies in GraphClient.GetListItems.cs and GraphClient.GetSitePages.cs, which are built
        /// <summary>
        /// Each method here returns the task from its Async counterpart without awaiting it, so no
        /// work runs after the request in this method and the caller still has to await the result.
        /// </summary>
        public Task<IList<Permission>> GetSitePermissions(string siteId, ResourceId resourceId)
        {
            return GetSitePermissionsAsync(siteId, resourceId);
        }

        public Task<IList<List>> GetLists(string siteId)
        {
            return GetListsAsync(siteId);
        }

        public Task<IList<List>> GetLists(string siteId, Query query)
        {
            return GetListsAsync(siteId, query);
        }

        public Task<IList<List>> GetLists(string siteId, ResourceId resourceId)
        {
            return GetListsAsync(siteId, resourceId);
        }

        public Task<IList<List>> GetLists(string siteId, ResourceId resourceId, Query query)
        {
            return GetListsAsync(siteId, resourceId, query);
        }
#endif

        /// <summary>
        /// This returns a list of sites, while GetSite with no arguments returns a single site.
        /// </summary>
        public Task<IList<Site>> GetRootSites()
        {
            return GetRootSitesAsync();
        }

#if REPEAT  // repeats of the copies in GraphClient.GetSite.cs, GraphClient.GetTeam.cs and GraphClient.GetTeams.cs, which are built
        public Task<Site> GetSite()
        {
            return GetSiteAsync();
        }

        public Task<Site> GetSite(ResourceId resourceId)
        {
            return GetSiteAsync(resourceId);
        }

        public Task<Site> GetSite(string siteId)
        {
            return GetSiteAsync(siteId);
        }

        public Task<Site> GetSite(string siteId, ResourceId resourceId)
        {
            return GetSiteAsync(siteId, resourceId);
        }

        public Task<IList<Team>> GetTeams()
        {
            return GetTeamsAsync();
        }

        public Task<IList<Team>> GetTeams(UserId userId)
        {
            return GetTeamsAsync(userId);
        }

        public Task<Team> GetTeam(string teamId)
        {
            return GetTeamAsync(teamId);
        }

        public Task<IList<ConversationMember>> GetTeamMembers(string teamId)
        {
            return GetTeamMembersAsync(teamId);
        }

        public Task<IList<ConversationMember>> GetTeamMembers(string teamId, Query query)
        {
            return GetTeamMembersAsync(teamId, query);
        }

        public Task<IList<Channel>> GetTeamChannels(string teamId)
        {
            return GetTeamChannelsAsync(teamId);
        }

        public Task<IList<Channel>> GetTeamChannels(string teamId, Query query)
        {
            return GetTeamChannelsAsync(teamId, query);
        }
#endif

        public Task<IList<Chat>> GetChats()
        {
            return GetChatsAsync();
        }

        public Task<IList<Chat>> GetChats(Query query)
        {
            return GetChatsAsync(query);
        }

        /// <summary>
        /// Unlike GetTeams, which takes a UserId, this overload takes the user as a plain string.
        /// </summary>
        public Task<IList<Chat>> GetChats(string userId)
        {
            return GetChatsAsync(userId);
        }

        public Task<IList<Chat>> GetChats(string userId, Query query)
        {
            return GetChatsAsync(userId, query);
        }
    }
}
