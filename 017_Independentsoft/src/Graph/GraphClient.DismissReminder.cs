using System;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Users;
using System.Net.Http.Headers;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Groups;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
#if REPEAT  // repeat of the copy in GraphClient.DeleteMessage.cs, which is built
        /// <summary>
        /// Deletes a mailbox category of the named user; the string id is wrapped in a UserId
        /// before the request is built.
        /// </summary>
        public async Task DeleteOutlookCategory(string categoryId, string userId)
        {
            await DeleteOutlookCategory(categoryId, new UserId(userId)).ConfigureAwait(false);
        }

        public async Task DeleteOutlookCategory(string categoryId, UserId userId)
        {
            // Only categoryId is checked here; userId goes straight into the URL builder.
            if (categoryId == null)
            {
                throw new ArgumentNullException("categoryId");
            }

            // The category id is appended as a raw path segment under the user's categories URL.
            string url = GetOutlookCategoriesUrl(userId) + "/" + categoryId;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        // Any non-success status is passed to HandleErrorResponse together with
                        // the URL; success returns with no result.
                        await HandleErrorResponse(response, url).ConfigureAwait(false);
                    }
                }
            }
        }
#endif

        //Reminders

        public async Task DismissReminder(string reminderId)
        {
            // A UserId built with no argument targets the signed-in account rather than a named
            // user.
            await DismissReminder(reminderId, new UserId()).ConfigureAwait(false);
        }

        public async Task DismissReminder(string reminderId, string userId)
        {
            await DismissReminder(reminderId, new UserId(userId)).ConfigureAwait(false);
        }
    }
}
