/*
 * Reads room lists and rooms from the Graph places endpoint for this partial GraphClient. Each
 * method builds a request URI and sends a GET through GetHttpResponseMessageAsync. On a success
 * status it parses the body with JsonParser and builds RoomList or Room objects from the JSON. On
 * any other status it passes the response and URI to ThrowExceptionAsync. The parameterless
 * GetRoomsAsync overload hands all its work to GetRooms.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Graph.Calendars;
using System.Threading.Tasks;
using System.IO;
using System.Net.Http;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Gets a list of room lists in the tenancy.
        /// </summary>
        public async Task<IList<RoomList>> GetRoomListsAsync()
        {
            // The list is created before the request, so a successful response whose body is not a
            // JSON object yields an empty list rather than null.
            List<RoomList> items = new List<RoomList>();

            // The service URI from GetServiceUriWithAccessToken is joined to a fixed path that
            // selects the roomList type cast under places.
            string requestUri = GetServiceUriWithAccessToken() + "/myorganization/places/microsoft.graph.roomList";

            using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Get, requestUri))
            {
                using (HttpResponseMessage httpResponse = await GetHttpResponseMessageAsync(httpRequest).ConfigureAwait(false))
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // Using `as` means a top-level array or scalar parses to null and is
                            // skipped, where a direct cast would throw.
                            JsonObject jsonObject = new JsonParser(new StreamReader(stream)).Parse() as JsonObject;

                            if (jsonObject != null)
                            {
                                // Each entry of the response's "value" array becomes one RoomList,
                                // added in the order the array lists them.
                                foreach (JsonObject itemJsonObject in jsonObject.GetArrayValues("value"))
                                {
                                    RoomList roomlist = new RoomList(itemJsonObject);
                                    items.Add(roomlist);
                                }
                            }
                        }
                    }
                    else
                    {
                        // If ThrowExceptionAsync returns instead of throwing, control falls
                        // through and the method returns the list, which is still empty at this
                        // point.
                        await ThrowExceptionAsync(httpResponse, requestUri, null).ConfigureAwait(false);
                    }
                }
            }

            return items;
        }

        /// <summary>
        /// Gets the specified room list.
        /// </summary>
        /// <param name="emailAddress">Email address of the room list.</param>
        public async Task<RoomList> GetRoomsAsync(string emailAddress)
        {
            // Stays null unless the success branch parses a JSON object, so callers must handle a
            // null result.
            RoomList roomList = null;

            // This is the same GetPlaceUri call that GetRoomAsync makes. Here the parsed object is
            // read as a RoomList rather than a Room.
            string requestUri = GetPlaceUri(emailAddress);

            using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Get, requestUri))
            {
                using (HttpResponseMessage httpResponse = await GetHttpResponseMessageAsync(httpRequest).ConfigureAwait(false))
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = new JsonParser(new StreamReader(stream)).Parse() as JsonObject;

                            if (jsonObject != null)
                            {
                                roomList = new RoomList(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await ThrowExceptionAsync(httpResponse, requestUri, null).ConfigureAwait(false);
                    }
                }
            }

            return roomList;
        }

        /// <summary>
        /// Gets a list of rooms in the tenancy.
        /// </summary>
        public async Task<IList<Room>> GetRoomsAsync()
        {
            // Both arguments to GetRooms are null, and awaiting here unwraps its result into this
            // method's task.
            return await GetRooms(null, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets properties and relationships of the specified room object.
        /// </summary>
        /// <param name="emailAddress">Email address of the room.</param>
        public async Task<Room> GetRoomAsync(string emailAddress)
        {
            // The null check runs before GetPlaceUri or any HTTP call, so a null address fails at
            // once with the parameter name.
            if (emailAddress == null)
            {
                throw new ArgumentNullException("emailAddress");
            }

            string requestUri = GetPlaceUri(emailAddress);

            Room room = null;

            using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Get, requestUri))
            {
                using (HttpResponseMessage httpResponse = await GetHttpResponseMessageAsync(httpRequest).ConfigureAwait(false))
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = new JsonParser(new StreamReader(stream)).Parse() as JsonObject;

                            if (jsonObject != null)
                            {
                                // A non-object body leaves room null, and that null is what the
                                // method returns.
                                room = new Room(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await ThrowExceptionAsync(httpResponse, requestUri, null).ConfigureAwait(false);
                    }
                }
            }

            return room;
        }
    }
}
