using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    /// <summary>
    /// Microsoft Graph client.
    /// </summary>
    public partial class GraphClient
    {
#if REPEAT  // repeat of the copy in GraphClient.cs, which is built
        /// <summary>
        /// Gets device code for user authorization.
        /// </summary>
        /// <returns>Device authorization code for user authorization.</returns>
        public async Task<DeviceAuthorizationCode> GetDeviceAuthorizationCode()
        {
            string url = GetAuthorityUrl() + "/oauth2/v2.0/devicecode";
            string content = "";
            content += "client_id=" + ClientId;
            // Scope entries are joined with "+", which form-urlencoded bodies decode as spaces, so
            // the server receives a space-separated scope list; entries are not URL-encoded here.
            content += "&scope=" + string.Join("+", Scope);

            DeviceAuthorizationCode authorizationCode = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
            {
                request.Content = new StringContent(content, RequestEncoding, @"application/x-www-form-urlencoded");

                // The extra true argument sets this call apart from the drive calls, which pass
                // only the request.
                using (HttpResponseMessage response = await ExecuteAsync(request, true).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await (response.Content.ReadAsStreamAsync().ConfigureAwait(false)))
                        {
                            Json.Parser.JsonObject jsonObject = (Json.Parser.JsonObject)new Json.Parser.JsonParser(new StreamReader(stream)).Parse();

                            // The parse result is cast to JsonObject before this check, so a JSON
                            // value of another kind fails at the cast rather than here.
                            if (jsonObject != null)
                            {
                                authorizationCode = new DeviceAuthorizationCode(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // The form body is passed along with the URL so a failed device-code
                        // request can be reported with what was sent; drive requests pass null
                        // because they have no body.
                        await ProcessException(response, url, content).ConfigureAwait(false);
                    }
                }
            }

            // Null when the body parsed to no object; a failed status is handed to
            // ProcessException, so null here does not by itself mean an error status.
            return authorizationCode;
        }
#endif

        /// <summary>
        /// Gets default drive from a drive resource.
        /// </summary>
        /// <returns>Drive resource.</returns>
        public async Task<Files.Drive> GetDrive()
        {
            // The casts pick the (ResourceId, string) overload; a bare null would match more than
            // one overload.
            return await GetDrive((ResourceId)null, (string)null).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets default drive from a drive resource.
        /// </summary>
        /// <param name="select">Select properties to be returned.</param>
        /// <returns>Drive resource.</returns>
        public async Task<Files.Drive> GetDrive(string select)
        {
            return await GetDrive((ResourceId)null, select).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the drive of the specified user.
        /// </summary>
        /// <param name="user">User id or user principal name.</param>
        /// <returns>Drive resource.</returns>
        public async Task<Files.Drive> GetDrive(ResourceId user)
        {
            // A null user selects the signed-in user's default drive, as the parameterless
            // overload does.
            return await GetDrive(user, (string)null).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the drive of the specified user.
        /// </summary>
        /// <param name="user">User id or user principal name.</param>
        /// <param name="select">Select properties to be returned.</param>
        /// <returns>Drive resource.</returns>
        public async Task<Files.Drive> GetDrive(ResourceId user, string select)
        {
            return await GetDriveInternal(user, select).ConfigureAwait(false);
        }

        private async Task<Files.Drive> GetDriveInternal(ResourceId user, string select)
        {
            string url = GetDriveUrl(user, select);

            Files.Drive drive = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await ExecuteAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await (response.Content.ReadAsStreamAsync().ConfigureAwait(false)))
                        {
                            Json.Parser.JsonObject jsonObject = (Json.Parser.JsonObject)new Json.Parser.JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                drive = new Files.Drive(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await ProcessException(response, url, null).ConfigureAwait(false);
                    }
                }
            }

            // Null when a successful response held no JSON object.
            return drive;
        }

#if REPEAT  // repeat of the copy in GraphClient.GetDriveItem.cs, which is built
        /// <summary>
        /// Gets a driveItem using its item path in OneDrive.
        /// </summary>
        /// <param name="filePath">Relative path of the item in the drive account, excluding the leading and trailing slash characters.</param>
        /// <returns></returns>
        public async Task<Files.DriveItem> GetDriveItem(string filePath)
        {
            // The cast picks the user overload, so the item is looked up in the signed-in user's
            // drive.
            return await GetDriveItem(filePath, (ResourceId)null).ConfigureAwait(false);
        }
#endif

#if REPEAT  // repeat of the copy in GraphClient.GetDriveItem.cs, which is built
        /// <summary>
        /// Gets a driveItem using its item path in OneDrive.
        /// </summary>
        /// <param name="filePath">Relative path of the item in the drive account, excluding the leading and trailing slash characters.</param>
        /// <param name="user">User id or user principal name.</param>
        /// <returns></returns>
        public async Task<Files.DriveItem> GetDriveItem(string filePath, ResourceId user)
        {
            // filePath is expected without leading or trailing slashes; none are trimmed here.
            return await GetDriveItemInternal(filePath, user).ConfigureAwait(false);
        }
#endif
    }
}
