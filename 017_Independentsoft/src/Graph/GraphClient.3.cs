using System;
using System.Net.Http;
using Newtonsoft.Json;
using Independentsoft.Graph.QueryOptions;
using System.Threading.Tasks;
using Independentsoft.Graph.Users;
using System.Collections.Generic;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Calendars;

namespace Independentsoft.Graph
{
    /// <summary>
    /// Provides methods that can access mailbox, send mail, access calendar and events, get and send instant messages and more. 
    /// </summary>
    public partial class GraphClient
    {
		/// <summary>
        /// Gets drive items in the root folder.
        /// </summary>
        /// <returns>List of drive items.</returns>
        public async Task<IList<DriveItem>> GetDriveItems()
        { 
            // The root folder is addressed by passing a null itemId; ResourceId.Id has no effect
            // here.
            return await LoadDriveItems(null, null, ResourceId.Id);
        }

        /// <summary>
        /// Gets drive items in the specific folder.
        /// </summary>
        /// <param name="itemId">The folder item identifier.</param>
        /// <returns>List of drive items.</returns>
        public async Task<IList<DriveItem>> GetDriveItems(string itemId)
        {
            // Treats itemId as an item identifier, not a path.
            return await GetDriveItems(itemId, ResourceId.Id);
        }


        /// <summary>
        /// Gets drive items in the specific folder.
        /// </summary>
        /// <param name="itemId">The folder item identifier.</param>
        /// <param name="pathToFolder">The path to folder to retrieve items from.</param>
        /// <returns>List of drive items.</returns>
        public async Task<IList<DriveItem>> GetDriveItems(string itemId, string pathToFolder)
        {
            return await GetDriveItems(itemId, pathToFolder, ResourceId.Id);
        }

        /// <summary>
        /// Gets drive items in the specific folder.
        /// </summary>
        /// <param name="itemId">The folder item identifier.</param>
        /// <param name="resourceId">The type of value of the itemId parameter.</param>
        /// <returns>List of drive items.</returns>
        public async Task<IList<DriveItem>> GetDriveItems(string itemId, ResourceId resourceId)
        {
            return await LoadDriveItems(itemId, null, resourceId);
        }

        /// <summary>
        /// Gets drive items in the specific folder.
        /// </summary>
        /// <param name="itemId">The folder item identifier.</param>
        /// <param name="pathToFolder">The path to folder to retrieve items from.</param>
        /// <param name="resourceId">The type of value of the itemId parameter.</param>
        /// <returns>List of drive items.</returns>
        public async Task<IList<DriveItem>> GetDriveItems(string itemId, string pathToFolder, ResourceId resourceId)
		{
			return await LoadDriveItems(itemId, pathToFolder, resourceId);
		}

        /// <summary>
        /// Builds the children URI for a folder and loads every page of it. A null itemId always
        /// selects the root folder, and then pathToFolder and resourceId are ignored.
        /// </summary>
        private async Task<IList<DriveItem>> LoadDriveItems(string itemId, string pathToFolder, ResourceId resourceId)
        {
			string uri = GetDriveRootItemsUri();

            if (itemId != null)
            {
                // With ResourceId.Path, itemId is a path, addressed as ":/path:". For example,
                // "Documents" gives GetDriveItemsUri() + ":/Documents:/children".
                if (resourceId == ResourceId.Path)
                {
                    if (pathToFolder != null)
                    {
                        // pathToFolder is appended after itemId inside the same colon-delimited
                        // path segment, and each part is escaped on its own.
                        uri = GetDriveItemsUri() + @":/" + Uri.EscapeDataString(itemId) + "/" + Uri.EscapeDataString(pathToFolder) + ":/children";
                    }
                    else
                    {
                        uri = GetDriveItemsUri() + @":/" + Uri.EscapeDataString(itemId) + ":/children";
                    }
                }
                else
                {
                    // Any resourceId other than Path treats itemId as an item identifier.
                    if (pathToFolder != null)
                    {
                        // pathToFolder is relative to the item named by itemId. For example, id
                        // "A1" and path "Reports" give "/A1:/Reports:/children".
                        uri = GetDriveItemsUri() + @"/" + Uri.EscapeDataString(itemId) + @":/" + Uri.EscapeDataString(pathToFolder)+ ":/children";
                    }
                    else
                    {
                        uri = GetDriveItemsUri() + @"/" + Uri.EscapeDataString(itemId) + "/children";
                    }
                }
            }

			return await LoadDriveItemsFromUri(uri);
        }

        private async Task<IList<DriveItem>> LoadDriveItemsFromUri(string requestUri)
        {          
            // This goes into the client's default headers, so it is sent with this request and
            // with every later request made through httpClient.
            EnsureDriveFilesPreferHeader();

            List<DriveItem> itemList = new List<DriveItem>();

            HttpResponseMessage response = await httpClient.GetAsync(requestUri);

            try
            {
                // Only the first response's status is checked here; a failed first request throws
                // before any parsing.
                response.EnsureSuccessStatusCode();

                var jsonString = await response.Content.ReadAsStringAsync();

                var jsonResult = JsonConvert.DeserializeObject<dynamic>(jsonString);

                do
                {
                    foreach(var jsonValue in jsonResult.value)
                    {
                        var item = DriveItem.Load(jsonValue);
                        itemList.Add(item);
                    }

                    // A missing "@odata.nextLink" marks the last page and ends the loop.
                    if (jsonResult["@odata.nextLink"] != null)
                    {
                        string nextLink = Convert.ToString(jsonResult["@odata.nextLink"]);
                        // A link that is present but null or empty is also treated as the last
                        // page.
                        if (String.IsNullOrEmpty(nextLink))
                        {
                            break;
                        }

                        // The previous page's response is released before the next request, so
                        // only one response is held at a time.
                        response.Dispose();

                        response = await httpClient.GetAsync(nextLink);

                        var nextPageJsonString = await response.Content.ReadAsStringAsync();

                        jsonResult = JsonConvert.DeserializeObject<dynamic>(nextPageJsonString);
 
                    }
                    else
                    {
                        break;
                    }

                } while (true);
            }
            finally
            {
                // Disposes whichever response is current: the first one, or the last page fetched,
                // including when parsing or a request throws.
                response.Dispose();
            }

            return itemList;
        }

        private static readonly object driveFilesPreferHeaderLock = new object();

        private void EnsureDriveFilesPreferHeader()
        {
            lock (driveFilesPreferHeaderLock)
            {
                if (!httpClient.DefaultRequestHeaders.Contains("Prefer"))
                {
                    httpClient.DefaultRequestHeaders.Add("Prefer", "outlook.body-content-type=\"Text\"");
                }
            }
        }

        /// <summary>
        /// Gets a drive folder by well-known folder.
        /// </summary>
        /// <param name="standardDriveFolder">Well-known folder name.</param>
        /// <returns>Requested drive folder.</returns>
        public async Task<DriveItem> GetStandardDriveFolder(StandardDriveFolder standardDriveFolder)
		{
			return await LoadStandardDriveFolder(standardDriveFolder);
		}

		private async Task<DriveItem> LoadStandardDriveFolder(StandardDriveFolder standardDriveFolder)
		{			
			// The enum member's name becomes the URI segment, so renaming a StandardDriveFolder
			// member changes the folder that is requested.
			string uri = GetStandardUri(standardDriveFolder.ToString());

			EnsureDriveFilesPreferHeader();

			using (HttpResponseMessage response = await httpClient.GetAsync(uri))
			{
				response.EnsureSuccessStatusCode();

				var jsonString = await response.Content.ReadAsStringAsync();

				var jsonResult = JsonConvert.DeserializeObject<dynamic>(jsonString);

				// The response is a single item object, not a collection, so it is loaded directly
				// without paging.
				return DriveItem.Load(jsonResult);
			}
		}


		/// <summary>
		/// Gets drive items <see cref="Independentsoft.Graph.Files.StandardDriveFolder"/>.
		/// </summary>
		/// <param name="standardDriveFolder">Well-known folder (<see cref="Independentsoft.Graph.Files.StandardDriveFolder"/>)</param>
		/// <returns>List of Drive items</returns>
		public async Task<IList<DriveItem>> GetDriveItems(StandardDriveFolder standardDriveFolder)
		{
			return await LoadDriveItems(standardDriveFolder);
		}

		private async Task<IList<DriveItem>> LoadDriveItems(StandardDriveFolder standardDriveFolder)
		{
			// Lists the children of the well-known folder through the same paging loader as
			// ordinary folders.
			string uri = GetStandardUri(standardDriveFolder.ToString()) + "/children";
			return await LoadDriveItemsFromUri(uri);
		}

        /// <summary>
        /// Gets drive items followed by the current user.
        /// </summary>
        /// <returns>List of drive items followed by the current user.</returns>
        public async Task<IList<DriveItem>> GetFollowedDriveItems()
        {
            return await LoadFollowedDriveItems();
        }

        private async Task<IList<DriveItem>> LoadFollowedDriveItems()
        {
            string uri = GetFollowedUri();
            return await LoadDriveItemsFromUri(uri);
        }

        /// <summary>
        /// Gets drive items that have been shared with the current user.
        /// </summary>
        /// <returns>List of drive items that have been shared with the current user.</returns>
        public async Task<IList<DriveItem>> GetSharedDriveItems()
        {
            return await LoadSharedDriveItems();
        }

        private async Task<IList<DriveItem>> LoadSharedDriveItems()
        {
            string uri = GetSharedUri();
            return await LoadDriveItemsFromUri(uri);
        }

        /// <summary>
        /// Gets drive items that have been accessed by the current signed-in user (signed-in user is typically the same as the current user but may not be if
        /// a delegate is managing the current user's OneDrive data.).
        /// </summary>
        /// <returns>List of drive items that have been accessed by the current signed-in user.</returns>
        public async Task<IList<DriveItem>> GetRecentDriveItems()
        {
            return await LoadRecentDriveItems();
        }

        private async Task<IList<DriveItem>> LoadRecentDriveItems()
        {
            string uri = GetRecentUri();
            return await LoadDriveItemsFromUri(uri);
        }

        /// <summary>
        /// Gets a collection of drives available for a user. A drive resource represents a drive where files and folders are stored.
        /// </summary>
        /// <returns>List of drives (<see cref="Independentsoft.Graph.Files.Drive"/>)</returns>
        public async Task<IList<Drive>> GetDrives()
		{			
			// Defaults to the user resource kind with no query options.
			return await GetDrives(ResourceId.User, null);
		}

		/// <summary>
		/// Gets a collection of drives available for a user. A drive resource represents a drive where files and folders are stored.
		/// </summary>
		/// <param name="resourceId">The type of value of the userId parameter.</param>
		/// <returns>List of drives (<see cref="Independentsoft.Graph.Files.Drive"/>)</returns>
		public async Task<IList<Drive>> GetDrives(ResourceId resourceId)
		{
			return await GetDrives(resourceId, null);
		}

        /// <summary>
        /// Gets a collection of drives available for a user. A drive resource represents a drive where files and folders are stored.
        /// </summary>
        /// <param name="query">Query options, expand, select, filter, orderby </param>
        /// <returns>List of drives (<see cref="Independentsoft.Graph.Files.Drive"/>)</returns>
        public async Task<IList<Drive>> GetDrives(Query query)
		{
			return await GetDrives(ResourceId.User, query);
		}

		/// <summary>
		/// Gets a collection of drives available for a user. A drive resource represents a drive where files and folders are stored.
		/// </summary>
		/// <param name="resourceId">The type of value of the userId parameter.</param>
		/// <param name="query">Query options, expand, select, filter, orderby </param>
		/// <returns>List of drives (<see cref="Independentsoft.Graph.Files.Drive"/>)</returns>
		public async Task<IList<Drive>> GetDrives(ResourceId resourceId, Query query)
		{
			return await LoadDrives(resourceId, query);
		}

		/// <summary>
		/// Loads all drives for the given resource kind across every page. A null driveId is passed
		/// so the URI addresses the drive collection rather than one drive.
		/// </summary>
		private async Task<IList<Drive>> LoadDrives(ResourceId resourceId, Query query)
		{			
			String requestUri = GetDrivesUri(resourceId, null);

            if (query != null)
            {
                // The query's string form is appended as-is, so it must carry its own leading
                // separator.
                requestUri = requestUri + query.ToString();
            }            

            List<Drive> driveList = new List<Drive>();

            EnsureDriveFilesPreferHeader();

            HttpResponseMessage response = await httpClient.GetAsync(requestUri);

            try
            {
                response.EnsureSuccessStatusCode();

                var jsonString = await response.Content.ReadAsStringAsync();

                var jsonResult = JsonConvert.DeserializeObject<dynamic>(jsonString);

                // For groups, a response without a "value" array is loaded as a single drive and
                // added as one entry, so a group always yields at least one drive per page.
                if (resourceId == ResourceId.Group)
                {
                    if (jsonResult.value != null)
                    {
                        foreach(var jsonValue in jsonResult.value)
                        {
                            var drive = Drive.Load(jsonValue);
                            driveList.Add(drive);
                        }
                    }
                    else
                    {
                        var drive = Drive.Load(jsonResult);
                        driveList.Add(drive);
                    }
                }
                else
                {
                    // For users and the other kinds, every page must contain a "value" array.
                    foreach(var jsonValue in jsonResult.value)
                    {
                        var drive = Drive.Load(jsonValue);
                        driveList.Add(drive);
                    }
                }

                // The first page was already consumed above, so this loop only fetches and loads
                // the following pages.
                do
                {
                    if (jsonResult["@odata.nextLink"] != null)
                    {
                        string nextLink = Convert.ToString(jsonResult["@odata.nextLink"]);
                        if (String.IsNullOrEmpty(nextLink))
                        {
                            break;
                        }

                        response.Dispose();

                        response = await httpClient.GetAsync(nextLink);

                        response.EnsureSuccessStatusCode();

                        var nextPageJsonString = await response.Content.ReadAsStringAsync();

                        jsonResult = JsonConvert.DeserializeObject<dynamic>(nextPageJsonString);

                        // Each later page is handled with the same group and non-group rules as
                        // the first page.
                        if (resourceId == ResourceId.Group)
                        {
                            if (jsonResult.value != null)
                            {
                                foreach(var jsonValue in jsonResult.value)
                                {
                                    var drive = Drive.Load(jsonValue);
                                    driveList.Add(drive);
                                }
                            }
                            else
                            {
                                var drive = Drive.Load(jsonResult);
                                driveList.Add(drive);
                            }
                        }
                        else
                        {
                            foreach(var jsonValue in jsonResult.value)
                            {
                                var drive = Drive.Load(jsonValue);
                                driveList.Add(drive);
                            }
                        }
                    }
                    else
                    {
                        break;
                    }
                } while (true);
			}
            finally
            {
                response.Dispose();
            }

			return driveList;
		}

        /// <summary>
        /// Gets driveregardless of it's type from a user's OneDrive. OneDrive is the default drive.
        /// </summary>
        /// <returns>Requested drive (<see cref="Independentsoft.Graph.Files.Drive"/>)</returns>
        public async Task<Drive> GetDrive()
		{			
			// A null driveId asks GetDrivesUri for the default drive of the resource.
			return await GetDrive(ResourceId.User, null);
		}

		/// <summary>
		/// Gets drive regardless of it's type from a user's OneDrive. OneDrive is the default drive.
		/// </summary>
		/// <param name="driveId">The drive item identifier.</param>
		/// <returns>Requested drive (<see cref="Independentsoft.Graph.Files.Drive"/>)</returns>
		public async Task<Drive> GetDrive(string driveId)
		{			
			return await GetDrive(ResourceId.User, driveId);
		}
		/// <summary>
		/// Gets drive regardless of it's type from a user's OneDrive. OneDrive is the default drive.
		/// </summary>
		/// <param name="resourceId">The type of value of the userId parameter.</param>
		/// <returns>Requested drive (<see cref="Independentsoft.Graph.Files.Drive"/>)</returns>
		public async Task<Drive> GetDrive(ResourceId resourceId)
		{			
			return await GetDrive(resourceId, null);
		}

		/// <summary>
		/// Gets driveregardless of it's type from a user's OneDrive. OneDrive is the default drive.
		/// </summary>
		/// <param name="resourceId">The type of value of the userId parameter.</param>
		/// <param name="driveId">The drive item identifier.</param>
		/// <returns>Requested drive (<see cref="Independentsoft.Graph.Files.Drive"/>)</returns>
		public async Task<Drive> GetDrive(ResourceId resourceId, string driveId)
		{
			return await LoadDrive(resourceId, driveId);
		}

		/// <summary>
		/// Fetches one drive object. With no paging involved, the response is disposed when the
		/// using block ends.
		/// </summary>
		private async Task<Drive> LoadDrive(ResourceId resourceId, string driveId)
		{
			String uri = GetDrivesUri(resourceId, driveId);

			EnsureDriveFilesPreferHeader();

			using (HttpResponseMessage response = await httpClient.GetAsync(uri))
			{
				response.EnsureSuccessStatusCode();

				var jsonString = await response.Content.ReadAsStringAsync();

				var jsonResult = JsonConvert.DeserializeObject<dynamic>(jsonString);

				return Drive.Load(jsonResult);
			}
		}

		/// <summary>
		/// Creates a calendar group.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <returns>Requested calendar group.</returns>
		public async Task<CalendarGroup> CreateCalendarGroup(string name)
		{
			// A null user identifier with ResourceId.User is passed on to the three-argument
			// overload.
			return await CreateCalendarGroup(name, ResourceId.User, null);
		}

		/// <summary>
		/// Creates a calendar group.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="userId">The user identifier.</param>
		/// <returns>Requested calendar group.</returns>
		public async Task<CalendarGroup> CreateCalendarGroup(string name, string userId)
		{
			return await CreateCalendarGroup(name, ResourceId.User, userId);
		}

		/// <summary>
		/// Creates a calendar group.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="userId">The type of value of the userId parameter.</param>
		/// <returns>Requested calendar group.</returns>
		public async Task<CalendarGroup> CreateCalendarGroup(string name, UserId userId)
		{
			// A UserId supplies both the resource kind and the identifier string, so one value
			// picks how the target is addressed.
			return await CreateCalendarGroup(name, userId.ToResourceId(), userId.ToString());
		}
	}
}
