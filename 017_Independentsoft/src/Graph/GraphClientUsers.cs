/*
 * Deletes a user by sending an HTTP DELETE to the URL that GetUserUrl builds for the given UserId.
 * The string overload wraps the id first, and a failed status is handed to HandleErrorResponse.
 */
using System;
using System.Threading.Tasks;
using System.Net.Http;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task DeleteUser(string userId)
        {
            await DeleteUser(new UserId(userId)).ConfigureAwait(false);
        }

        public async Task DeleteUser(UserId userId)
        {
            // A null string passed to the other overload still yields a UserId object, so it gets
            // past this check.
            if (userId == null)
            {
                throw new ArgumentNullException("userId");
            }

            string url = GetUserUrl(userId);

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        await HandleErrorResponse(response, url).ConfigureAwait(false);
                    }
                }
            }
        }
    }
}
