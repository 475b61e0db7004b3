using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        #region Drive

        /// <summary>
        /// The overloads all funnel into GetDrivesInternal, passing null for whichever of
        /// resourceId and query was omitted.
        /// </summary>
        public async Task<IList<Drive>> GetDrives()
        {
            return await GetDrives(null, null).ConfigureAwait(false);
        }

        public async Task<IList<Drive>> GetDrives(ResourceId resourceId)
        {
            return await GetDrives(resourceId, null).ConfigureAwait(false);
        }

        public async Task<IList<Drive>> GetDrives(QueryOptions.Query query)
        {
            return await GetDrives(null, query).ConfigureAwait(false);
        }

        public async Task<IList<Drive>> GetDrives(ResourceId resourceId, QueryOptions.Query query)
        {
            return await GetDrivesInternal(resourceId, query).ConfigureAwait(false);
        }

        private async Task<IList<Drive>> GetDrivesInternal(ResourceId resourceId, QueryOptions.Query query)
        {
            // Any query text is appended after the resource path, so the query's own string must
            // carry its leading separator.
            string path = BuildPath(resourceId);

            if (query != null)
            {
                path += query.ToString();
            }

            IList<Drive> items = new List<Drive>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, path))
            {
                using (HttpResponseMessage response = await GetResponse(request).ConfigureAwait(false))
                {
                    // On failure the shared error handler is awaited and, if it returns, the
                    // method still returns the empty list, so callers cannot tell "no drives" from
                    // a handled error by the result alone.
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The parser result is cast straight to JsonObject; a body whose top
                            // level is not an object fails the cast rather than reaching the null
                            // check.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // Only the "value" array of this response is read, so further
                                // pages the service may offer are not followed.
                                foreach (JsonValue value in jsonObject.GetArrayValues("value"))
                                {
                                    Drive drive = new Drive((JsonObject)value);

                                    items.Add(drive);
                                }
                            }
                        }
                    }
                    else
                    {
                        await ManageError(response, path, null).ConfigureAwait(false);
                    }
                }
            }

            return items;
        }
        #endregion

        #region DriveItem
#if REPEAT  // repeat of GetDriveItems(StandardDriveFolder) in GraphClient.GetDriveItems.cs, which is built
        /// <summary>
        /// Gets the items contained in a standard drive folder.
        /// </summary>
        /// <param name="standardDriveFolder">One of the standard folders provided by OneDrive.</param>
        public async Task<IList<DriveItem>> GetDriveItems(StandardDriveFolder standardDriveFolder)
        {
            // None is rejected before any request is built, so a missing folder choice fails
            // locally instead of producing a malformed special-folder path.
            if (standardDriveFolder == StandardDriveFolder.None)
            {
                throw new ArgumentNullException("standardDriveFolder");
            }

            string path = Endpoint + "/drive/special/" + Util.FormatStandardDriveFolder(standardDriveFolder) + "/children";

            IList<DriveItem> items = new List<DriveItem>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, path))
            {
                using (HttpResponseMessage response = await GetResponse(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                foreach (JsonValue value in jsonObject.GetArrayValues("value"))
                                {
                                    DriveItem driveItem = new DriveItem((JsonObject)value);

                                    items.Add(driveItem);
                                }
                            }
                        }
                    }
                    else
                    {
                        await ManageError(response, path, null).ConfigureAwait(false);
                    }
                }
            }

            return items;
        }
#endif
        #endregion

        #region Event
#if REPEAT  // repeat of GetEvent(string) in GraphClient.GetEvent.cs, which is built

        public async Task<Event> GetEvent(string eventId)
        {
            // A new UserId is passed, which the description ties to the current user.
            return await GetEvent(eventId, new UserId()).ConfigureAwait(false);
        }
#endif
        #endregion
    }
}
