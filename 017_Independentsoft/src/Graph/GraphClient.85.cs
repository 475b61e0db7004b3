/*
 * Wraps the drive endpoints of a REST service as async methods on the partial GraphClient: reading
 * the default drive, a drive by id, the list of drives, recent items and special items, and
 * patching a drive. Each full method builds a URL from BaseAddress, usually a user path from
 * GetMeUri, and for most reads an OData query string taken from an options object. The request
 * goes through the shared HttpClient, a success body is deserialized with JsonSerializer into the
 * return type, and a failure status goes to ThrowException with a message. The shorter overloads
 * only fill in null options, a null select list or a new UserId and then delegate, so each
 * endpoint's URL and response handling sit in one full method.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;
using System.IO;
using System.Runtime.CompilerServices;

using Independentsoft.Graph.Data;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.ConversationThread;
using Independentsoft.Graph.ItemAttachments;
using Independentsoft.Graph.Mail;
using Independentsoft.Graph.Options;
using Independentsoft.Graph.Drives.Item;
using Independentsoft.Graph.Drives;
using Independentsoft.Graph.Drives.Recents;
using Independentsoft.Graph.Drives.Special;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
		/// <include file='Documentation\DriveClient.xml' path='docs/class[@name="DriveClient"]/GetDefaultDrive/*' />
        public async Task<Drive> GetDefaultDrive(DriveGetOptions options, UserId me)
        {	
			// A null options object is swapped for a fresh DriveGetOptions, so the Top, Skip,
			// Select, Expand, OrderBy and Filter reads below never go through a null reference.
			if(options == null)
			{
				options = new DriveGetOptions();
			}
			
			// $top and $skip are always written first, which is why every later option is joined
			// with "&". For example, Top 10 and Skip 0 give ".../drive?$top=10&$skip=0".
			string uri = BaseAddress + GetMeUri(me) + "/drive?$top=" + options.Top + "&$skip=" + options.Skip;

			// An empty Select list adds nothing. Otherwise the entries are joined by commas, so
			// ["id","name"] appends "&$select=id,name".
			if(options.Select.Count > 0)
			{
				uri += "&$select=";
				
				for(int i = 0; i < options.Select.Count; i++)
				{
					uri += options.Select[i];
					
					// The comma is left out after index Count - 1, so there is never a trailing
					// comma, and a single entry "id" appends just "&$select=id".
					if(i < options.Select.Count - 1)
					{
						uri += ",";
					}
				}	
			}
			
			// Expand uses the same comma join as Select, under "&$expand=".
			if(options.Expand.Count > 0)
			{
				uri += "&$expand=";
				
				for(int i = 0; i < options.Expand.Count; i++)
				{
					uri += options.Expand[i];
					
					if(i < options.Expand.Count - 1)
					{
						uri += ",";
					}
				}	
			}
			
			// OrderBy and Filter are appended verbatim, with no encoding, and only when non-empty;
			// null and "" are both skipped.
			if(!string.IsNullOrEmpty(options.OrderBy))
			{
				uri = uri + "&$orderby=" + options.OrderBy;
			}
			
			if(!string.IsNullOrEmpty(options.Filter))
			{
				uri = uri + "&$filter=" + options.Filter;
			}
				
			// ConfigureAwait(false) lets the continuation resume without the caller's
			// synchronization context; every await in this file does the same.
			HttpResponseMessage response = await HttpClient.GetAsync(uri).ConfigureAwait(false);
			
			// Any 2xx status counts as success here.
			if(response.IsSuccessStatusCode)
			{
				Stream result = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
                // The response stream is deserialized straight into a Drive, and the cast assumes
                // DeserializeAsync produced that type.
                return (Drive)await JsonSerializer.DeserializeAsync(result, typeof(Drive)).ConfigureAwait(false);
			}
			
			// On failure, the message and status code go to ThrowException. The return null after
			// it is reached only if that call returns normally.
			ThrowException("Cannot get default drive", response.StatusCode);
			
			return null;
		}
		
		/// <include file='Documentation\DriveClient.xml' path='docs/class[@name="DriveClient"]/GetDefaultDrive1/*' />
        public Task<Drive> GetDefaultDrive(DriveGetOptions options)
		{
			// A new UserId is the default user handed to GetMeUri in the full overload.
			return GetDefaultDrive(options, new UserId());
		}
		
		/// <include file='Documentation\DriveClient.xml' path='docs/class[@name="DriveClient"]/GetDefaultDrive2/*' />
        public Task<Drive> GetDefaultDrive(UserId me)
		{
			// Passing null options makes the full method build default options.
			return GetDefaultDrive(null, me);
		}
		
		/// <include file='Documentation\DriveClient.xml' path='docs/class[@name="DriveClient"]/GetDefaultDrive3/*' />
        public Task<Drive> GetDefaultDrive()
		{
			return GetDefaultDrive(null, new UserId());
		}
		
		/// <include file='Documentation\DriveClient.xml' path='docs/class[@name="DriveClient"]/GetDrive/*' />
        public async Task<Drive> GetDrive(string driveId, DriveGetOptions options)
        {	
			if(options == null)
			{
				options = new DriveGetOptions();
			}
			
			// Unlike GetDefaultDrive, this path has no GetMeUri segment: the drive is addressed as
			// "/drives/{driveId}" directly under BaseAddress. driveId is concatenated unchecked,
			// so null gives "/drives/?$top=...".
			string uri = BaseAddress + "/drives/" + driveId + "?$top=" + options.Top + "&$skip=" + options.Skip;

			if(options.Select.Count > 0)
			{
				uri += "&$select=";
				
				for(int i = 0; i < options.Select.Count; i++)
				{
					uri += options.Select[i];
					
					if(i < options.Select.Count - 1)
					{
						uri += ",";
					}
				}	
			}
			
			if(options.Expand.Count > 0)
			{
				uri += "&$expand=";
				
				for(int i = 0; i < options.Expand.Count; i++)
				{
					uri += options.Expand[i];
					
					if(i < options.Expand.Count - 1)
					{
						uri += ",";
					}
				}	
			}
			
			if(!string.IsNullOrEmpty(options.OrderBy))
			{
				uri = uri + "&$orderby=" + options.OrderBy;
			}
			
			if(!string.IsNullOrEmpty(options.Filter))
			{
				uri = uri + "&$filter=" + options.Filter;
			}
				
			HttpResponseMessage response = await HttpClient.GetAsync(uri).ConfigureAwait(false);
			
			if(response.IsSuccessStatusCode)
			{
				Stream result = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
                return (Drive)await JsonSerializer.DeserializeAsync(result, typeof(Drive)).ConfigureAwait(false);
			}
			
			ThrowException("Cannot get drive", response.StatusCode);
			
			return null;
		}
		
		/// <include file='Documentation\DriveClient.xml' path='docs/class[@name="DriveClient"]/GetDrive1/*' />
        public Task<Drive> GetDrive(string driveId)
		{
			// Null options fall back to a new DriveGetOptions inside the full overload.
			return GetDrive(driveId, null);
		}
		
		
		/// <include file='Documentation\DriveClient.xml' path='docs/class[@name="DriveClient"]/GetDrives/*' />
        public async Task<Response<Drive>> GetDrives(DriveGetOptions options, UserId me)
        {	
			if(options == null)
			{
				options = new DriveGetOptions();
			}
			
			// The plural "/drives" under the user path lists drives, so the body is read as a
			// Response<Drive> wrapper rather than a single Drive.
			string uri = BaseAddress + GetMeUri(me) + "/drives?$top=" + options.Top + "&$skip=" + options.Skip;

			if(options.Select.Count > 0)
			{
				uri += "&$select=";
				
				for(int i = 0; i < options.Select.Count; i++)
				{
					uri += options.Select[i];
					
					if(i < options.Select.Count - 1)
					{
						uri += ",";
					}
				}	
			}
			
			if(options.Expand.Count > 0)
			{
				uri += "&$expand=";
				
				for(int i = 0; i < options.Expand.Count; i++)
				{
					uri += options.Expand[i];
					
					if(i < options.Expand.Count - 1)
					{
						uri += ",";
					}
				}	
			}
			
			if(!string.IsNullOrEmpty(options.OrderBy))
			{
				uri = uri + "&$orderby=" + options.OrderBy;
			}
			
			if(!string.IsNullOrEmpty(options.Filter))
			{
				uri = uri + "&$filter=" + options.Filter;
			}
				
			HttpResponseMessage response = await HttpClient.GetAsync(uri).ConfigureAwait(false);
			
			if(response.IsSuccessStatusCode)
			{
				Stream result = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
                return (Response<Drive>)await JsonSerializer.DeserializeAsync(result, typeof(Response<Drive>)).ConfigureAwait(false);
			}
			
			ThrowException("Cannot get drives", response.StatusCode);
			
			return null;
		}
		
		/// <include file='Documentation\DriveClient.xml' path='docs/class[@name="DriveClient"]/GetDrives1/*' />
        public Task<Response<Drive>> GetDrives(DriveGetOptions options)
		{
			// Lists the drives of the default user built from a new UserId.
			return GetDrives(options, new UserId());
		}
		
		/// <include file='Documentation\DriveClient.xml' path='docs/class[@name="DriveClient"]/GetDrives2/*' />
        public Task<Response<Drive>> GetDrives(UserId me)
		{
			return GetDrives(null, me);
		}
		
		/// <include file='Documentation\DriveClient.xml' path='docs/class[@name="DriveClient"]/GetDrives3/*' />
        public Task<Response<Drive>> GetDrives()
		{
			return GetDrives(null, new UserId());
		}
		
		/// <include file='Documentation\DriveClient.xml' path='docs/class[@name="DriveClient"]/GetRecentItems/*' />
        public async Task<Response<RecentItem>> GetRecentItems(string driveId, RecentItemGetOptions options, UserId me)
        {	
			if(options == null)
			{
				options = new RecentItemGetOptions();
			}
			
			// Here driveId sits below the user path, as "{user}/drives/{driveId}/recent".
			// GetDrive, by contrast, uses "/drives/{driveId}" with no user segment.
			string uri = BaseAddress + GetMeUri(me) + "/drives/" + driveId + "/recent?$top=" + options.Top + "&$skip=" + options.Skip;

			if(options.Select.Count > 0)
			{
				uri += "&$select=";
				
				for(int i = 0; i < options.Select.Count; i++)
				{
					uri += options.Select[i];
					
					if(i < options.Select.Count - 1)
					{
						uri += ",";
					}
				}	
			}
			
			if(options.Expand.Count > 0)
			{
				uri += "&$expand=";
				
				for(int i = 0; i < options.Expand.Count; i++)
				{
					uri += options.Expand[i];
					
					if(i < options.Expand.Count - 1)
					{
						uri += ",";
					}
				}	
			}
			
			if(!string.IsNullOrEmpty(options.OrderBy))
			{
				uri = uri + "&$orderby=" + options.OrderBy;
			}
			
			if(!string.IsNullOrEmpty(options.Filter))
			{
				uri = uri + "&$filter=" + options.Filter;
			}
				
			HttpResponseMessage response = await HttpClient.GetAsync(uri).ConfigureAwait(false);
			
			if(response.IsSuccessStatusCode)
			{
				Stream result = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
                // Recent items come back as a Response<RecentItem> collection wrapper.
                return (Response<RecentItem>)await JsonSerializer.DeserializeAsync(result, typeof(Response<RecentItem>)).ConfigureAwait(false);
			}
			
			ThrowException("Cannot get recent items", response.StatusCode);
			
			return null;
		}

        /// <include file='Documentation\DriveClient.xml' path='docs/class[@name="DriveClient"]/GetRecentItems1/*' />
        public Task<Response<RecentItem>> GetRecentItems(string driveId, RecentItemGetOptions options)
        {
            // Uses the default user for the given drive's recent items.
            return GetRecentItems(driveId, options, new UserId());
        }

        /// <include file='Documentation\DriveClient.xml' path='docs/class[@name="DriveClient"]/GetRecentItems2/*' />
        public Task<Response<RecentItem>> GetRecentItems(string driveId, UserId me)
        {
            // Null options become a new RecentItemGetOptions in the full overload.
            return GetRecentItems(driveId, null, me);
        }

        /// <include file='Documentation\DriveClient.xml' path='docs/class[@name="DriveClient"]/GetRecentItems3/*' />
        public Task<Response<RecentItem>> GetRecentItems(UserId me)
        {
            // No drive id is passed, so this call asks for "/drive/recent", the user's
            // default drive.
            return GetRecentItems((RecentItemGetOptions)null, me);
        }

        /// <include file='Documentation\DriveClient.xml' path='docs/class[@name="DriveClient"]/GetRecentItems/*' />
        public async Task<Response<RecentItem>> GetRecentItems(RecentItemGetOptions options, UserId me)
        {
            if (options == null)
            {
                options = new RecentItemGetOptions();
            }

            // With no drive id, the singular "/drive/recent" asks for the default drive's recent
            // items.
            string uri = BaseAddress + GetMeUri(me) + "/drive/recent?$top=" + options.Top + "&$skip=" + options.Skip;

            if (options.Select.Count > 0)
            {
                uri += "&$select=";

                for (int i = 0; i < options.Select.Count; i++)
                {
                    uri += options.Select[i];

                    if (i < options.Select.Count - 1)
                    {
                        uri += ",";
                    }
                }
            }

            if (options.Expand.Count > 0)
            {
                uri += "&$expand=";

                for (int i = 0; i < options.Expand.Count; i++)
                {
                    uri += options.Expand[i];

                    if (i < options.Expand.Count - 1)
                    {
                        uri += ",";
                    }
                }
            }

            if (!string.IsNullOrEmpty(options.OrderBy))
            {
                uri = uri + "&$orderby=" + options.OrderBy;
            }

            if (!string.IsNullOrEmpty(options.Filter))
            {
                uri = uri + "&$filter=" + options.Filter;
            }

            HttpResponseMessage response = await HttpClient.GetAsync(uri).ConfigureAwait(false);

            if (response.IsSuccessStatusCode)
            {
                Stream result = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
                return (Response<RecentItem>)await JsonSerializer.DeserializeAsync(result, typeof(Response<RecentItem>)).ConfigureAwait(false);
            }

            ThrowException("Cannot get recent items", response.StatusCode);

            // Reached only if ThrowException returns normally.
            return null;
        }

        /// <include file='Documentation\DriveClient.xml' path='docs/class[@name="DriveClient"]/GetRecentItems5/*' />
        public Task<Response<RecentItem>> GetRecentItems(RecentItemGetOptions options)
        {
            // Default user with the caller's options on the default drive.
            return GetRecentItems(options, new UserId());
        }

        /// <include file='Documentation\DriveClient.xml' path='docs/class[@name="DriveClient"]/GetRecentItems6/*' />
        public Task<Response<RecentItem>> GetRecentItems()
        {
            // The cast is required because a bare null would match both the (string, UserId) and
            // (RecentItemGetOptions, UserId) overloads, and the call would not compile. With the
            // cast, it goes to the default-drive "/drive/recent" form.
            return GetRecentItems((RecentItemGetOptions)null, new UserId());
        }
        
        /// <include file='Documentation\DriveClient.xml' path='docs/class[@name="DriveClient"]/UpdateDrive/*' />
        public async Task<Drive> UpdateDrive(Drive drive, IList<string> select, string driveId)
        {
			// A null drive is rejected before any request is built, with an ArgumentException
			// rather than ArgumentNullException.
			if(drive == null)
			{
				throw new ArgumentException("Drive cannot be null");
			}
			
			// No user path is used here, matching GetDrive, which this method later calls to read
			// the drive back.
			string uri = BaseAddress + "/drives/" + driveId;
			
			// select is optional: null or an empty list leaves the URL without a query string.
			// Because no $top precedes it, the query starts with "?", so ["name"] gives
			// "/drives/{driveId}?$select=name".
			if(select != null && select.Count > 0)
			{
				uri += "?$select=";
				
				for(int i = 0; i < select.Count; i++)
				{
					uri += select[i];
					
					if(i < select.Count - 1)
					{
						uri += ",";
					}
				}	
			}			

			// PATCH is built from a method-name string, giving a partial update of the drive.
			HttpRequestMessage message = new HttpRequestMessage(new HttpMethod("PATCH"), uri);

            // The drive is serialized to JSON into a memory buffer, which becomes the request
            // body.
            Stream bodyStream = new MemoryStream();
            await JsonSerializer.SerializeAsync(bodyStream, drive).ConfigureAwait(false);

            // Serializing leaves the position at the end. Without this rewind, StreamContent would
            // read from there and send an empty body.
            bodyStream.Seek(0, SeekOrigin.Begin);

            message.Content = new StreamContent(bodyStream);
            // The header is added to the content headers, where Content-Type belongs for
            // HttpClient.
            message.Content.Headers.Add("Content-Type", "application/json");

			HttpResponseMessage response = await HttpClient.SendAsync(message).ConfigureAwait(false);
			
			// A 204 reply has no body, so the drive is fetched again with GetDrive(driveId) and
			// default options. That costs a second request, and if it fails the error carries the
			// message "Cannot get drive", not the update message.
			if(response.StatusCode == System.Net.HttpStatusCode.NoContent)
			{
				return await GetDrive(driveId).ConfigureAwait(false);
			}
			else if(response.IsSuccessStatusCode)
			{
				// Any other 2xx reply, such as 200, carries the updated drive in its body.
				Stream resultStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
                return (Drive)await JsonSerializer.DeserializeAsync(resultStream, typeof(Drive)).ConfigureAwait(false);
			}
			
			ThrowException("Cannot update drive", response.StatusCode);
			
			return null;
		}
		
		/// <include file='Documentation\DriveClient.xml' path='docs/class[@name="DriveClient"]/UpdateDrive1/*' />
        public Task<Drive> UpdateDrive(Drive drive, string driveId)
		{
			// A null select means no $select query on the PATCH URL.
			return UpdateDrive(drive, null, driveId);
		}

        /// <include file='Documentation\DriveClient.xml' path='docs/class[@name="DriveClient"]/GetDriveSpecialItems/*' />
        public async Task<Response<SpecialDriveItem>> GetDriveSpecialItems(string driveId, UserId me)
        {	
			// Special items are listed under the user path for the given drive, with no options
			// and no query string.
			string uri = BaseAddress + GetMeUri(me) + "/drives/" + driveId + "/special";
				
			HttpResponseMessage response = await HttpClient.GetAsync(uri).ConfigureAwait(false);
			
			if(response.IsSuccessStatusCode)
			{
				Stream result = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
                // The body is read as a Response<SpecialDriveItem> collection.
                return (Response<SpecialDriveItem>)await JsonSerializer.DeserializeAsync(result, typeof(Response<SpecialDriveItem>)).ConfigureAwait(false);
			}
			
			ThrowException("Cannot get drive special items", response.StatusCode);
			
			return null;
		}

        /// <include file='Documentation\DriveClient.xml' path='docs/class[@name="DriveClient"]/GetDriveSpecialItems1/*' />
        public Task<Response<SpecialDriveItem>> GetDriveSpecialItems(string driveId)
        {
            // Uses the default user from a new UserId.
            return GetDriveSpecialItems(driveId, new UserId());
        }

        /// <include file='Documentation\DriveClient.xml' path='docs/class[@name="DriveClient"]/GetDefaultDriveSpecialItems/*' />
        public async Task<Response<SpecialDriveItem>> GetDefaultDriveSpecialItems(UserId me)
        {
            // The singular "/drive/special" targets the default drive, so no drive id is needed.
            string uri = BaseAddress + GetMeUri(me) + "/drive/special";

            HttpResponseMessage response = await HttpClient.GetAsync(uri).ConfigureAwait(false);

            if (response.IsSuccessStatusCode)
            {
                Stream result = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
                return (Response<SpecialDriveItem>)await JsonSerializer.DeserializeAsync(result, typeof(Response<SpecialDriveItem>)).ConfigureAwait(false);
            }

            ThrowException("Cannot get default drive special items", response.StatusCode);

            return null;
        }

        /// <include file='Documentation\DriveClient.xml' path='docs/class[@name="DriveClient"]/GetDefaultDriveSpecialItems1/*' />
        public Task<Response<SpecialDriveItem>> GetDefaultDriveSpecialItems()
        {
            // Default user, default drive.
            return GetDefaultDriveSpecialItems(new UserId());
        }
    }
}
