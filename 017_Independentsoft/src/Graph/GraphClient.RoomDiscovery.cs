/*
 * Looks up rooms and room lists, each returned as a list of EmailAddress, for the signed-in user
 * or for a given user. Every FindRooms overload passes a room-list address and an optional UserId
 * to FindRoomsRequest. That method turns a non-empty address into a filter Query and picks the
 * path segment. The FindRoomLists overloads wrap a string in a UserId and resolve it to its
 * address text. They hand that text to FindRoomListsRequest, or null when no user is given.
 */
using Independentsoft.Graph.Users;
using System.Collections.Generic;
using System.Threading.Tasks;
using Independentsoft.Graph.Models;
using Independentsoft.Graph.QueryOptions;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<IList<EmailAddress>> FindRooms()
        {
            return await FindRoomsRequest((string)null, (UserId)null).ConfigureAwait(false);
        }

        public async Task<IList<EmailAddress>> FindRooms(string roomListEmailAddress)
        {
            return await FindRoomsRequest(roomListEmailAddress, (UserId)null).ConfigureAwait(false);
        }

        public async Task<IList<EmailAddress>> FindRooms(string roomListEmailAddress, string userId)
        {
            // A null string yields a null UserId, so the request falls back to the me path.
            UserId user = userId != null ? new UserId(userId) : null;
            return await FindRoomsRequest(roomListEmailAddress, user).ConfigureAwait(false);
        }

        public async Task<IList<EmailAddress>> FindRooms(string roomListEmailAddress, UserId userId)
        {
            return await FindRoomsRequest(roomListEmailAddress, userId).ConfigureAwait(continueOnCapturedContext: false);
        }

        private async Task<IList<EmailAddress>> FindRoomsRequest(string roomListEmailAddress, UserId userId)
        {
            Query query = null;

            // A null or empty address leaves query null, so no filter is applied.
            if (!string.IsNullOrEmpty(roomListEmailAddress))
            {
                query = new Query();
                // Here the filter compares emailAddress/address, as in GetRooms.
                // Quotes are doubled to keep the literal intact.
                query.Filter = "emailAddress/address eq '" + roomListEmailAddress.Replace("'", "''") + "'";
            }
            
            if (userId == null)
            {
                // Concatenating a null Query adds an empty string; otherwise the Query's text
                // supplies the query part of the address.
                string address = Endpoint + "v1.0/me/findRooms"+ query;
                return await GetRequest<List<EmailAddress>>(address).ConfigureAwait(false);
            }
            else
            {
                string address = Endpoint + "v1.0/" + userId.GetAddress() + "/findRooms" + query;
                return await GetRequest<List<EmailAddress>>(address).ConfigureAwait(false);
            }
        }

        public async Task<IList<EmailAddress>> FindRoomLists()
        {
            return await FindRoomListsRequest((string)null).ConfigureAwait(false);
        }

        public async Task<IList<EmailAddress>> FindRoomLists(string userId)
        {
            // The string is wrapped in a UserId and handled by the UserId overload, which
            // converts it with GetAddress.
            return await FindRoomLists(userId != null ? new UserId(userId) : null).ConfigureAwait(false);
        }

        public async Task<IList<EmailAddress>> FindRoomLists(UserId userId)
        {
            if (userId != null)
            {
                string p = userId.GetAddress();
                return await FindRoomListsRequest(p).ConfigureAwait(continueOnCapturedContext: false);
            }

            // With no user, the parameterless overload calls FindRoomListsRequest with null.
            return await FindRoomLists().ConfigureAwait(continueOnCapturedContext: false);
        }
    }
}
