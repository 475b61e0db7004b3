using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime;
using System.Threading.Tasks;
using Independentsoft.Graph.Files;
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    /// <summary>
    /// GraphClient class is the main class to access files and calendar information stored in Microsoft Graph Cloud.
    /// </summary>
    public partial class GraphClient
    {
        #region Drive
        /// <summary>
        /// Gets a list of permissions on a specific file, folder, music, photo or video item.
        /// </summary>
        /// <param name="driveFileId">DriveItem identifier.</param>
        /// <returns>IList of SharingPermission objects.</returns>
        public async Task<IList<SharingPermission>> GetSharingPermissions(string driveFileId)
        {
            return await GetSharingPermissions(driveFileId, null).ConfigureAwait(false);
        }

#if REPEAT  // repeat of the copy in GraphClient.GetSite.cs, which is built, and the helper only it calls
        /// <summary>
        /// Gets a list of permissions on a specific file, folder, music, photo or video item.
        /// </summary>
        /// <param name="driveFileId">DriveItem identifier.</param>
        /// <param name="resourceId">Resource identifier in the form of ro_01437b83dd354bd0bb2a66be60246d7. Resource ids can be found in metadata headers of Sharepoint Document Library items.</param>
        /// <returns>IList of SharingPermission objects.</returns>
        public async Task<IList<SharingPermission>> GetSharingPermissions(string driveFileId, ResourceId resourceId)
        {
            return await GetSharingPermissionsInternalAsync(driveFileId, resourceId).ConfigureAwait(false);
        }

        /// <summary>
        /// Shared by both public overloads, which reach it with ConfigureAwait(false) so no
        /// captured context is needed; resourceId is passed unchanged to GetDriveFileUrl, which
        /// builds the item path.
        /// </summary>
        private async Task<IList<SharingPermission>> GetSharingPermissionsInternalAsync(string driveFileId, ResourceId resourceId)
        {
            // A null identifier is rejected here, before any request is built or sent.
            if (driveFileId == null) throw new ArgumentNullException("driveFileId");

            // For example, if the item URL ends in "/items/abc", the request goes to
            // "/items/abc/permissions".
            string url = GetDriveFileUrl(resourceId, driveFileId) + "/permissions";

            // The caller always gets a list, never null; it stays empty when the body parses to
            // null or holds no entries.
            List<SharingPermission> permissions = new List<SharingPermission>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode == false)
                    {
                        // If this call returns instead of throwing, control falls through and the
                        // body below is still parsed as a permission list.
                        await TryHandleErrorResponseAsync(response, url, null).ConfigureAwait(false);
                    }

                    using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        // The direct cast throws InvalidCastException if the top-level JSON value
                        // is not an object.
                        JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                        if (jsonObject != null)
                        {
                            // The permissions are expected as an array under the "value" property
                            // of the response object.
                            IEnumerable<JsonValue> valueArray = jsonObject.GetArrayValues("value");

                            // A foreach with a typed loop variable casts each element, so an array
                            // element that is not a JSON object throws InvalidCastException.
                            foreach (JsonObject item in valueArray)
                            {
                                // Entries are added in the order the server returned them.
                                SharingPermission permission = new SharingPermission(item);
                                permissions.Add(permission);
                            }
                        }
                    }
                }
            }

            return permissions;
        }
#endif

        /// <summary>
        /// Gets a specific sharing permission on a specific file, folder, music, photo or video item.
        /// </summary>
        /// <param name="driveFileId">DriveItem identifier.</param>
        /// <param name="permissionId">Sharing permission identifier in the form of ro_01437b83dd354bd0bb2a66be60246d7. DriveItem permission ids can be found in the value field returned from the List permisions API. SharePoint document library item metadata ids can be found in the 'x-ntc-2013.documentversion.docid' property returned from the item metadata API.</param>
        /// <returns>SharingPermission object.</returns>
        public async Task<SharingPermission> GetSharingPermission(string driveFileId, string permissionId)
        {
            return await GetSharingPermission(driveFileId, permissionId, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets a specific sharing permission on a specific file, folder, music, photo or video item.
        /// </summary>
        /// <param name="driveFileId">DriveItem identifier.</param>
        /// <param name="permissionId">Sharing permission identifier in the form of ro_01437b83dd354bd0bb2a66be60246d7. DriveItem permission ids can be found in the value field returned from the List permisions API. SharePoint document library item metadata ids can be found in the 'x-ntc-2013.documentversion.docid' property returned from the item metadata API.</param>
        /// <param name="resourceId">Resource identifier in the form of ro_01437b83dd354bd0bb2a66be60246d7. Resource ids can be found in metadata headers of Sharepoint Document Library items.</param>
        /// <returns>SharingPermission object.</returns>
        public async Task<SharingPermission> GetSharingPermission(string driveFileId, string permissionId, ResourceId resourceId)
        {
            return await GetSharingPermissionInternalAsync(driveFileId, permissionId, resourceId).ConfigureAwait(false);
        }

        /// <summary>
        /// Both identifiers are required; passing null for either throws before the URL is built.
        /// </summary>
        private async Task<SharingPermission> GetSharingPermissionInternalAsync(string driveFileId, string permissionId, ResourceId resourceId)
        {
            if (driveFileId == null) throw new ArgumentNullException("driveFileId");
            if (permissionId == null) throw new ArgumentNullException("permissionId");

            string url = GetSharingPermissionUrl(resourceId, driveFileId) + "/" + permissionId;

            // The result stays null when the response is not a success and the error handler
            // returns, or when the body parses to null.
            SharingPermission permission = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    // Here the body is only read on success, so a failed response never reaches
                    // the parser.
                    if (response.IsSuccessStatusCode == false)
                    {
                        await TryHandleErrorResponseAsync(response, url, null).ConfigureAwait(false);
                    }
                    else
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // As above, a top-level value that is not a JSON object throws
                            // InvalidCastException here.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // The whole top-level object is the permission itself, not wrapped
                                // in a "value" array.
                                permission = new SharingPermission(jsonObject);
                            }
                        }
                    }
                }
            }

            return permission;
        }

        /// <summary>
        /// Gets the DriveItems shared with the current user.
        /// </summary>
        /// <returns>IList of DriveItem objects.</returns>
        public async Task<IList<DriveItem>> GetSharedWithMe()
        {
            // The path hangs off the signed-in user's URL, so the result depends on whose
            // credentials the client holds.
            string url = GetMeUrl() + "/drive/sharedWithMe";

            // Returned as an empty list, never null, when nothing is shared, the body parses to
            // null, or the error handler returns.
            List<DriveItem> items = new List<DriveItem>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode == false)
                    {
                        await TryHandleErrorResponseAsync(response, url, null).ConfigureAwait(false);
                    }
                    else
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // Each element of the "value" array must be a JSON object;
                                // anything else throws InvalidCastException from the loop's
                                // implicit cast.
                                foreach (JsonObject json in jsonObject.GetArrayValues("value"))
                                {
                                    DriveItem item = new DriveItem(json);
                                    items.Add(item);
                                }
                            }
                        }
                    }
                }
            }

            return items;
        }

        #endregion
    }
}
