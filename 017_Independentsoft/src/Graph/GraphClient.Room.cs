using System.Collections.Generic;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.QueryOptions;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<Room> GetRoom(string roomId)
        {
            return await GetRoomRequest(roomId).ConfigureAwait(false);
        }

        private async Task<Room> GetRoomRequest(string id)
        {
            // The id is placed directly after the version segment, so it serves as the whole
            // relative path, not just a key.
            string address = Endpoint + "v1.0/" + id;
            return await GetRequest<Room>(address).ConfigureAwait(false);
        }

#if REPEAT  // GetRooms(): goes through GetRoomsRequest below; the rest repeat the copies in GraphClient.GetRooms.cs, which are built
        public async Task<IList<Room>> GetRooms()
        {
            return await GetRoomsRequest((string)null, (Query)null).ConfigureAwait(false);
        }

        public async Task<IList<Room>> GetRooms(string roomListEmailAddress)
        {
            return await GetRoomsRequest(roomListEmailAddress, (Query)null).ConfigureAwait(false);
        }

        public async Task<IList<Room>> GetRooms(Query query)
        {
            return await GetRoomsRequest(null, query).ConfigureAwait(false);
        }

        public async Task<IList<Room>> GetRooms(string roomListEmailAddress, Query query)
        {
            return await GetRoomsRequest(roomListEmailAddress, query).ConfigureAwait(false);
        }
#endif

#if REPEAT  // the helper of the GetRooms overloads above (built in GraphClient.GetRooms.cs); it sets Query.Filter as text, the built Query's Filter is an ICondition
        private async Task<IList<Room>> GetRoomsRequest(string roomListEmailAddress, Query query)
        {
            if (!string.IsNullOrEmpty(roomListEmailAddress))
            {
                // Single quotes are doubled so the address stays inside the quoted filter literal,
                // e.g. O'Neil becomes O''Neil.
                string escapedAddress = roomListEmailAddress.Replace("'", "''");

                if (query == null)
                {
                    query = new Query();
                    query.Filter = "emailAddress/address eq '" + escapedAddress + "'";
                }
                else
                {
                    // The caller's Query instance is modified in place. Any filter it already has
                    // is kept and joined with "and".
                    string filter = query.Filter;

                    if (string.IsNullOrEmpty(filter))
                    {
                        query.Filter = "emailAddress/address eq '" + escapedAddress + "'";
                    }
                    else
                    {
                        query.Filter = filter + " and emailAddress/address eq '" + escapedAddress + "'";
                    }
                }                
            }

            // The Query is joined to the address by string concatenation, so its text supplies the
            // query part. A null query adds nothing. This call uses the beta endpoint, unlike the
            // other calls here.
            string address = Endpoint + "beta/" + "me/findRooms" + query;
            
            return await GetRequest<List<Room>>(address).ConfigureAwait(false);
        }
#endif

        public async Task<IList<RoomList>> GetRoomLists()
        {
            return await GetRoomListsRequest().ConfigureAwait(false);
        }

        private async Task<IList<RoomList>> GetRoomListsRequest()
        {            
            string address = Endpoint + "v1.0/me/findRoomLists";
            return await GetRequest<List<RoomList>>(address).ConfigureAwait(false);
        }

        public async Task<RoomList> GetRoomList(string id)
        {
            return await GetRoomListRequest(id).ConfigureAwait(false);
        }

        private async Task<RoomList> GetRoomListRequest(string id)
        {
            string address = Endpoint + "v1.0/" + id;
            return await GetRequest<RoomList>(address).ConfigureAwait(false);
        }
    }
}
