/*
 * Removes a sharing permission from a drive item by sending an HTTP DELETE to that item's
 * permissions path. The two-argument overload forwards with a null resource id, and any
 * non-success status goes to HandleErrorResponse along with the URL.
 */
using System;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        //Permission

        public async Task DeleteSharingPermission(string driveId, string permissionId)
        {
            await DeleteSharingPermission(driveId, permissionId, null).ConfigureAwait(false);
        }

        public async Task DeleteSharingPermission(string driveId, string permissionId, ResourceId resourceId)
        {
            if (driveId == null)
            {
                throw new ArgumentNullException("driveId");
            }

            if (permissionId == null)
            {
                throw new ArgumentNullException("permissionId");
            }

            // Both ids have already been checked for null. The permission id is appended as a raw
            // path segment after the URL that GetFileUrl builds from resourceId and driveId.
            string url = GetFileUrl(resourceId, driveId) + "/permissions/" + permissionId;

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
