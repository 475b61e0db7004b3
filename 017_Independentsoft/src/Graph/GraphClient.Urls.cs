/*
 * Builds the request address strings for GraphClient by plain string concatenation, and keeps the
 * workbook session header on the shared HttpClient in step with the WorkbookSessionId property.
 * Most builders start from GetBaseUrl, add an identity part taken from a UserId, ResourceId or
 * OutlookResourceId Path, then add caller ids or paths and fixed segments returned by aip.stc.
 * Short overloads pass null down to a fuller overload, so the null handling of that fuller
 * overload decides their result. Ids and paths are inserted exactly as given, except where
 * DriveItemPath.Escape is called. GetTenantRestUrl stands apart and uses neither GetBaseUrl nor
 * version.
 */
namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Places parentId and itemId between fixed segments with no user or resource part, so the
        /// address hangs directly off the base. Both ids go in unescaped, and a null id adds an
        /// empty string in C# string concatenation.
        /// </summary>
        private string GetItemUrl(string parentId, string itemId)
        {
            string url = GetBaseUrl();

            url = url + aip.stc(61955) + parentId + aip.stc(61963) + itemId + aip.stc(61973);

            return url;
        }

        /// <summary>
        /// With a null userId no identity part is added, so the first fixed segment follows the
        /// base directly. The argument is appended last, with no closing segment after it.
        /// </summary>
        private string GetUserItemUrl(Independentsoft.Graph.Users.UserId userId, string itemId, string segment, string argument)
        {
            string url = GetBaseUrl();

            if (userId != null)
            {
                url += userId.Path;
            }

            url = url + aip.stc(61997) + itemId + aip.stc(62064) + segment + aip.stc(62077) + argument;

            return url;
        }

        /// <summary>
        /// Same shape as the four-argument GetUserItemUrl, but it ends with its own closing segment
        /// instead of an argument.
        /// </summary>
        private string GetUserItemSegmentUrl(Independentsoft.Graph.Users.UserId userId, string itemId, string segment)
        {
            string url = GetBaseUrl();

            if (userId != null)
            {
                url += userId.Path;
            }

            url = url + aip.stc(61997) + itemId + aip.stc(62064) + segment + aip.stc(62059);

            return url;
        }

        /// <summary>
        /// Three-argument form that stops right after segment, with nothing appended behind it.
        /// </summary>
        private string GetUserItemUrl(Independentsoft.Graph.Users.UserId userId, string itemId, string segment)
        {
            string url = GetBaseUrl();

            if (userId != null)
            {
                url += userId.Path;
            }

            url = url + aip.stc(61997) + itemId + aip.stc(62064) + segment;

            return url;
        }

        /// <summary>
        /// Adds one fixed segment after the optional user path, so a null userId gives the base
        /// plus that segment alone.
        /// </summary>
        private string GetUserRestDefault(Independentsoft.Graph.Users.UserId userId)
        {
            string url = GetBaseUrl();

            if (userId != null)
            {
                url += userId.Path;
            }

            url += aip.stc(62034);

            return url;
        }

        /// <summary>
        /// Wraps query between the opening segment that the item builders above use and the closing
        /// segment that GetItemUrl(parentId, itemId) also ends with. query is not escaped.
        /// </summary>
        private string GetUserRestUrl(Independentsoft.Graph.Users.UserId userId, string query)
        {
            string url = GetBaseUrl();

            if (userId != null)
            {
                url += userId.Path;
            }

            url = url + aip.stc(61997) + query + aip.stc(61973);

            return url;
        }

        /// <summary>
        /// The variant without a query, which ends in a single fixed segment after the optional
        /// user path.
        /// </summary>
        private string GetUserRestUrl(Independentsoft.Graph.Users.UserId userId)
        {
            string url = GetBaseUrl();

            if (userId != null)
            {
                url += userId.Path;
            }

            url += aip.stc(61988);

            return url;
        }

        /// <summary>
        /// Uses the same opening segment as GetItemUrl(parentId, itemId). GetItemContentUrl and
        /// GetItemChildrenUrl build this same address and add one more fixed segment each.
        /// </summary>
        private string GetItemUrl(string itemId)
        {
            return GetBaseUrl() + aip.stc(61955) + itemId;
        }

        private string GetItemContentUrl(string itemId)
        {
            return GetBaseUrl() + aip.stc(61955) + itemId + aip.stc(62020);
        }

        private string GetItemChildrenUrl(string itemId)
        {
            return GetBaseUrl() + aip.stc(61955) + itemId + aip.stc(61874);
        }

        /// <summary>
        /// Unlike the builders above, a null userId is replaced by the Path of a newly constructed
        /// UserId, so an identity part is always present.
        /// </summary>
        private string GetUserCollectionUrl(Independentsoft.Graph.Users.UserId userId)
        {
            string url = GetBaseUrl();

            if (userId != null)
            {
                url += userId.Path;
            }
            else
            {
                url += new Independentsoft.Graph.Users.UserId().Path;
            }

            url += aip.stc(61881);

            return url;
        }

        /// <summary>
        /// GetDriveItemUrl, GetAddDriveItemUrl and GetUpdateDriveItemUrl build identical addresses
        /// up to their final fixed segment. Only that last segment tells them apart.
        /// </summary>
        private string GetDriveItemUrl(ResourceId resourceId, string path)
        {
            string url = GetBaseUrl();

            if (resourceId != null)
            {
                url += resourceId.Path;
            }

            // Null and empty paths both skip the path part, and a non-empty path is appended
            // unescaped after its fixed prefix segment.
            if (path != null && path.Length > 0)
            {
                url += aip.stc(61860) + path;
            }

            url += aip.stc(61868);

            return url;
        }

        /// <summary>
        /// Same steps as GetDriveItemUrl, with a different closing segment.
        /// </summary>
        private string GetAddDriveItemUrl(ResourceId resourceId, string path)
        {
            string url = GetBaseUrl();

            if (resourceId != null)
            {
                url += resourceId.Path;
            }

            if (path != null && path.Length > 0)
            {
                url += aip.stc(61860) + path;
            }

            url += aip.stc(61845);

            return url;
        }

        /// <summary>
        /// Same steps as GetDriveItemUrl, with a different closing segment.
        /// </summary>
        private string GetUpdateDriveItemUrl(ResourceId resourceId, string path)
        {
            string url = GetBaseUrl();

            if (resourceId != null)
            {
                url += resourceId.Path;
            }

            if (path != null && path.Length > 0)
            {
                url += aip.stc(61860) + path;
            }

            url += aip.stc(61854);

            return url;
        }

        /// <summary>
        /// The ending depends on the path. With a path, one fixed segment follows it; without one,
        /// a different fixed segment is used alone. A change to either branch therefore affects
        /// only one of the two cases.
        /// </summary>
        private string GetDeleteDriveItemUrl(ResourceId resourceId, string path)
        {
            string url = GetBaseUrl();

            if (resourceId != null)
            {
                url += resourceId.Path;
            }

            if (path != null && path.Length > 0)
            {
                url = url + aip.stc(61860) + path + aip.stc(61833);
            }
            else
            {
                url += aip.stc(61938);
            }

            return url;
        }

        /// <summary>
        /// With a path, nothing is appended after it. Without one, a fixed segment is added in its
        /// place.
        /// </summary>
        private string GetDriveRootItemUrl(ResourceId resourceId, string path)
        {
            string url = GetBaseUrl();

            if (resourceId != null)
            {
                url += resourceId.Path;
            }

            if (path != null && path.Length > 0)
            {
                url = url + aip.stc(61860) + path;
            }
            else
            {
                url += aip.stc(61919);
            }

            return url;
        }

        /// <summary>
        /// userId is dereferenced without a check, so a null userId throws NullReferenceException.
        /// </summary>
        private string GetUserDriveUrl(Independentsoft.Graph.Users.UserId userId)
        {
            return GetBaseUrl() + userId.Path + aip.stc(61899);
        }

        private string GetMailFolderMessageUrl(Independentsoft.Graph.Users.UserId userId)
        {
            // Passes a null folder id, which makes the two-argument overload skip the folder part.
            return GetMailFolderMessageUrl(userId, null);
        }

        /// <summary>
        /// A null userId falls back to a default UserId Path, and an empty folderId is treated like
        /// null. The closing segment is added in both cases.
        /// </summary>
        private string GetMailFolderMessageUrl(Independentsoft.Graph.Users.UserId userId, string folderId)
        {
            string url = GetBaseUrl();

            if (userId != null)
            {
                url += userId.Path;
            }
            else
            {
                url += new Independentsoft.Graph.Users.UserId().Path;
            }

            if (folderId != null && folderId.Length > 0)
            {
                url += aip.stc(61739) + folderId;
            }

            url += aip.stc(61973);

            return url;
        }

        /// <summary>
        /// itemId.Path follows the identity part. A null itemId leaves only the identity and the
        /// closing segment.
        /// </summary>
        private string GetUserOutlookItemUrl(Independentsoft.Graph.Users.UserId userId, OutlookResourceId itemId)
        {
            string url = GetBaseUrl();

            if (userId != null)
            {
                url += userId.Path;
            }
            else
            {
                url += new Independentsoft.Graph.Users.UserId().Path;
            }

            if (itemId != null)
            {
                url += itemId.Path;
            }

            url += aip.stc(61717);

            return url;
        }

        /// <summary>
        /// A null resourceId falls back to a default UserId Path rather than a ResourceId. The
        /// result then matches GetUserOutlookItemUrl called with a null userId and the same itemId.
        /// </summary>
        private string GetResourceOutlookItemUrl(ResourceId resourceId, OutlookResourceId itemId)
        {
            string url = GetBaseUrl();

            if (resourceId != null)
            {
                url += resourceId.Path;
            }
            else
            {
                url += new Independentsoft.Graph.Users.UserId().Path;
            }

            if (itemId != null)
            {
                url += itemId.Path;
            }

            url += aip.stc(61717);

            return url;
        }

        private string GetMailFolderUrl(Independentsoft.Graph.Users.UserId userId)
        {
            // userId is dereferenced without a check, so null throws NullReferenceException.
            return GetBaseUrl() + userId.Path + aip.stc(61696);
        }

        /// <summary>
        /// Requires a non-null userId. mailFolderId goes in raw, between the folder segment also
        /// used by GetMailFolderUrl(userId, id) and the child-folder segment also used by
        /// GetFolderChildFoldersUrl.
        /// </summary>
        private string GetChildFoldersUrl(Independentsoft.Graph.Users.UserId userId, string mailFolderId)
        {
            return GetBaseUrl() + userId.Path + aip.stc(61739) + mailFolderId + aip.stc(61811);
        }

        /// <summary>
        /// id is appended last and unescaped. A null id leaves the address ending in the folder
        /// segment.
        /// </summary>
        private string GetMailFolderUrl(Independentsoft.Graph.Users.UserId userId, string id)
        {
            string url = GetBaseUrl();

            if (userId != null)
            {
                url += userId.Path;
            }
            else
            {
                url += new Independentsoft.Graph.Users.UserId().Path;
            }

            url = url + aip.stc(61739) + id;

            return url;
        }

        private string GetFolderItemsUrl(Independentsoft.Graph.Users.UserId userId)
        {
            // Passes a null folder id, so the folder part is skipped.
            return GetFolderItemsUrl(userId, null);
        }

        /// <summary>
        /// The folder segment used here differs from the one used by GetMailFolderUrl. An empty
        /// folderId counts as absent, and the closing segment is appended either way.
        /// </summary>
        private string GetFolderItemsUrl(Independentsoft.Graph.Users.UserId userId, string folderId)
        {
            string url = GetBaseUrl();

            if (userId != null)
            {
                url += userId.Path;
            }
            else
            {
                url += new Independentsoft.Graph.Users.UserId().Path;
            }

            if (folderId != null && folderId.Length > 0)
            {
                url += aip.stc(61821) + folderId;
            }

            url += aip.stc(61804);

            return url;
        }

        /// <summary>
        /// With a folder, the result is the folder segment, the id and the child-folder segment.
        /// Without one, a single fixed segment replaces all three.
        /// </summary>
        private string GetFolderChildFoldersUrl(Independentsoft.Graph.Users.UserId userId, string folderId)
        {
            string url = GetBaseUrl();

            if (userId != null)
            {
                url += userId.Path;
            }
            else
            {
                url += new Independentsoft.Graph.Users.UserId().Path;
            }

            if (folderId != null && folderId.Length > 0)
            {
                url = url + aip.stc(61821) + folderId + aip.stc(61811);
            }
            else
            {
                url += aip.stc(61786);
            }

            return url;
        }

        /// <summary>
        /// Every URL in this class starts from a fixed prefix plus version. Changing either one changes
        /// every address built here.
        /// </summary>
        private string GetBaseUrl()
        {
            // version is read on every call, so any later change to it affects only the addresses
            // built after the change.
            return aip.stc(61770) + version;
        }

        private string GetResourceCalendarViewUrl(ResourceId resourceId)
        {
            // Passes null for both group and calendar, so the result is the identity part plus the
            // view segment.
            return GetResourceCalendarViewUrl(resourceId, null, null);
        }

        /// <summary>
        /// Appends in this order: identity, group Path, calendar Path, then the view segment. Each
        /// of the two ids is optional on its own. For example, resource R with a null group and
        /// calendar C gives base + R.Path + C.Path + the view segment.
        /// </summary>
        private string GetResourceCalendarViewUrl(ResourceId resourceId, Independentsoft.Graph.Calendars.CalendarGroupId calendarGroupId, Independentsoft.Graph.Calendars.CalendarId calendarId)
        {
            string url = GetBaseUrl();

            if (resourceId != null)
            {
                url += resourceId.Path;
            }
            else
            {
                url += new Independentsoft.Graph.Users.UserId().Path;
            }

            if (calendarGroupId != null)
            {
                url += calendarGroupId.Path;
            }

            if (calendarId != null)
            {
                url += calendarId.Path;
            }

            url += aip.stc(61605);
            return url;
        }

        private string GetUserCalendarViewUrl(Independentsoft.Graph.Users.UserId userId)
        {
            // Passes null for both group and calendar.
            return GetUserCalendarViewUrl(userId, null, null);
        }

        /// <summary>
        /// Same chain as GetResourceCalendarViewUrl, but it takes a UserId and ends with a
        /// different fixed view segment.
        /// </summary>
        private string GetUserCalendarViewUrl(Independentsoft.Graph.Users.UserId userId, Independentsoft.Graph.Calendars.CalendarGroupId calendarGroupId, Independentsoft.Graph.Calendars.CalendarId calendarId)
        {
            string url = GetBaseUrl();

            if (userId != null)
            {
                url += userId.Path;
            }
            else
            {
                url += new Independentsoft.Graph.Users.UserId().Path;
            }

            if (calendarGroupId != null)
            {
                url += calendarGroupId.Path;
            }

            if (calendarId != null)
            {
                url += calendarId.Path;
            }

            url += aip.stc(61613);
            return url;
        }

        /// <summary>
        /// Same identity, group and calendar chain, ending with an events segment.
        /// </summary>
        private string GetUserCalendarEventsUrl(Independentsoft.Graph.Users.UserId userId, Independentsoft.Graph.Calendars.CalendarGroupId calendarGroupId, Independentsoft.Graph.Calendars.CalendarId calendarId)
        {
            string url = GetBaseUrl();

            if (userId != null)
            {
                url += userId.Path;
            }
            else
            {
                url += new Independentsoft.Graph.Users.UserId().Path;
            }

            if (calendarGroupId != null)
            {
                url += calendarGroupId.Path;
            }

            if (calendarId != null)
            {
                url += calendarId.Path;
            }

            url += aip.stc(61594);
            return url;
        }

        private string GetUserCalendarGroupsUrl(Independentsoft.Graph.Users.UserId userId)
        {
            // userId is dereferenced without a check, so null throws NullReferenceException.
            return GetBaseUrl() + userId.Path + aip.stc(61572);
        }

        private string GetRootCollectionUrl()
        {
            // Collection address with no identity part. GetRootItemUrl and
            // GetRootCollectionQueryUrl build on related segments.
            return GetBaseUrl() + aip.stc(61666);
        }

        private string GetRootItemUrl(string id)
        {
            // id is appended raw after the root item segment.
            return GetBaseUrl() + aip.stc(61674) + id;
        }

        private string GetUserContactsUrl(Independentsoft.Graph.Users.UserId userId)
        {
            // Requires a non-null userId, as do the calendars, events and messages builders below.
            // Each appends one fixed segment after the user path.
            return GetBaseUrl() + userId.Path + aip.stc(61649);
        }

        private string GetUserContactFoldersUrl(Independentsoft.Graph.Users.UserId userId)
        {
            return GetBaseUrl() + userId.Path + aip.stc(61633);
        }

        private string GetUserCalendarsUrl(Independentsoft.Graph.Users.UserId userId)
        {
            return GetBaseUrl() + userId.Path + aip.stc(61491);
        }

        private string GetUserEventsUrl(Independentsoft.Graph.Users.UserId userId)
        {
            return GetBaseUrl() + userId.Path + aip.stc(61477);
        }

        private string GetUserMessagesUrl(Independentsoft.Graph.Users.UserId userId)
        {
            return GetBaseUrl() + userId.Path + aip.stc(61467);
        }

        private string GetUserQueryUrl(Independentsoft.Graph.Users.UserId userId, string filter)
        {
            // Requires a non-null userId.
            string url = GetBaseUrl() + userId.Path + aip.stc(61444);

            // Only null skips the filter. An empty filter still adds both wrapping segments with
            // nothing between them.
            if (filter != null)
            {
                url = url + aip.stc(61553) + filter + aip.stc(61565);
            }

            return url;
        }

        private string GetRootCollectionQueryUrl(string id)
        {
            // A null id gives the collection plus one fixed segment. Otherwise the id sits between
            // the separator segment (also used by GetSiteUrl and the drive path test) and a
            // closing segment.
            if (id == null)
            {
                return GetRootCollectionUrl() + aip.stc(61538);
            }

            return GetRootCollectionUrl() + aip.stc(10998) + id + aip.stc(61524);
        }

        private string GetResourceFolderUrl()
        {
            // Passes null down the chain, which ends in the three-argument overload with no
            // resource and no folder.
            return GetResourceFolderUrl(null);
        }

        private string GetResourceFolderUrl(ResourceId resourceId)
        {
            return GetResourceFolderUrl(resourceId, null);
        }

        /// <summary>
        /// A null resourceId falls back to a default UserId Path, and an empty folderId is treated
        /// like null. With a folder, the result is a segment plus the id; without one, a different
        /// fixed segment is used.
        /// </summary>
        private string GetResourceFolderUrl(ResourceId resourceId, string folderId)
        {
            string url = GetBaseUrl();

            if (resourceId != null)
            {
                url += resourceId.Path;
            }
            else
            {
                url += new Independentsoft.Graph.Users.UserId().Path;
            }

            if (folderId != null && folderId.Length > 0)
            {
                url = url + aip.stc(63412) + folderId;
            }
            else
            {
                url += aip.stc(63395);
            }

            return url;
        }

        /// <summary>
        /// Same identity fallback as GetResourceFolderUrl, followed by one fixed segment.
        /// </summary>
        private string GetResourceRootUrl(ResourceId resourceId)
        {
            string url = GetBaseUrl();

            if (resourceId != null)
            {
                url += resourceId.Path;
            }
            else
            {
                url += new Independentsoft.Graph.Users.UserId().Path;
            }

            url += aip.stc(63396);

            return url;
        }

        private string GetDriveItemPathUrl(ResourceId resourceId, string path, string subPath)
        {
            string url = GetBaseUrl();

            if (resourceId != null)
            {
                url += resourceId.Path;
            }
            else
            {
                // A null resourceId gets a fixed segment here, not a default UserId Path as in
                // most builders above.
                url += aip.stc(63404);
            }

            // A path starting with that separator is treated as a path relative to the drive root
            // and is escaped by DriveItemPath.Escape. Any other non-null value is appended unescaped as an item
            // segment.
            if (path != null && path.StartsWith(aip.stc(10998), System.StringComparison.Ordinal))
            {
                // subPath is ignored in this branch. The escaped path is closed by a separator
                // segment.
                url = url + aip.stc(63386) + DriveItemPath.Escape(path) + aip.stc(23864);
            }
            else if (path != null)
            {
                // The path goes in raw as an item segment. subPath is used only in this branch,
                // escaped and wrapped by separators on both sides.
                url = url + aip.stc(63363) + path;

                if (subPath != null && subPath.Length > 0)
                {
                    url = url + aip.stc(23864) + DriveItemPath.Escape(subPath) + aip.stc(23864);
                }
            }
            else
            {
                // A null path adds a fixed segment, and subPath is ignored.
                url += aip.stc(63371);
            }

            // Added in all three branches.
            url += aip.stc(63373);

            return url;
        }

        /// <summary>
        /// Unlike the three-argument overload, this one adds no trailing segment. A null path falls
        /// into the else branch, where C# concatenation adds nothing for it, so the address ends
        /// with the item segment.
        /// </summary>
        private string GetDriveItemPathUrl(ResourceId resourceId, string path)
        {
            string url = GetBaseUrl();

            if (resourceId != null)
            {
                url += resourceId.Path;
            }
            else
            {
                url += aip.stc(63404);
            }

            if (path != null && path.StartsWith(aip.stc(10998), System.StringComparison.Ordinal))
            {
                url = url + aip.stc(63386) + DriveItemPath.Escape(path);
            }
            else
            {
                url = url + aip.stc(63363) + path;
            }

            return url;
        }

        private string GetSiteUrl(string siteId)
        {
            string url = GetSitesUrl();

            // A null siteId returns the sites collection address. Otherwise the separator and the
            // raw id are appended.
            if (siteId != null)
            {
                url = url + aip.stc(10998) + siteId;
            }

            return url;
        }

        private string GetSitesUrl()
        {
            return GetBaseUrl() + aip.stc(63483);
        }

        private string GetGroupsUrl()
        {
            return GetBaseUrl() + aip.stc(63459);
        }

        private string GetUserUrl(Independentsoft.Graph.Users.UserId userId)
        {
            // userId is dereferenced without a check. The result is the base plus the identity
            // part only.
            return GetBaseUrl() + userId.Path;
        }

        private string GetUsersUrl()
        {
            return GetBaseUrl() + aip.stc(63451);
        }

        private string GetUserSettingsUrl(Independentsoft.Graph.Users.UserId userId)
        {
            // userId must not be null. One fixed segment follows the user path.
            return GetBaseUrl() + userId.Path + aip.stc(63452);
        }

        /// <summary>
        /// Stores the session id and mirrors it into httpClient's default headers. Every later
        /// request sent through that client then carries the header until it is reassigned.
        /// </summary>
        public string WorkbookSessionId
        {
            get { return currentWorkbookSessionId; }
            set
            {
                currentWorkbookSessionId = value;

                // Removing first makes an assignment replace the old value rather than add a
                // second value under the same header name. Remove returns false when the header is
                // absent, so the first assignment also works.
                httpClient.DefaultRequestHeaders.Remove(aip.stc(63283));

                // Assigning null leaves the header removed and adds nothing.
                if (value != null)
                {
                    httpClient.DefaultRequestHeaders.Add(aip.stc(63283), currentWorkbookSessionId);
                }
            }
        }

        private string GetTenantRestUrl()
        {
            // Passes the Tenant property to the static overload.
            return GetTenantRestUrl(Tenant);
        }

        /// <summary>
        /// Static, and uses neither GetBaseUrl nor version. Any non-null tenent, including an empty
        /// one, is wrapped between two fixed strings. A null tenent returns a different fixed
        /// string.
        /// </summary>
        private static string GetTenantRestUrl(string tenent)
        {
            if (tenent != null)
            {
                return aip.stc(63271) + (tenent) + aip.stc(63236);
            }
            else
            {
                return aip.stc(63351);
            }
        }
    }
}
