using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;
using System.IO;
using System.Runtime.CompilerServices;

using Independentsoft.Graph.Files;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Options;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
#if REPEAT  // repeat of the copy in GraphClient.CalendarGroup.cs, which is built
		/// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarGroupClient"]/CreateCalendarGroup/*' />
        public async Task<CalendarGroup> CreateCalendarGroup(CalendarGroup calendarGroup, UserId me)
        {	
			if(calendarGroup == null)
			{
				throw new ArgumentException("Calendar group cannot be null");
			}
			
			// Calendar groups are built only from GetMeUri here, with no owner variant as
			// CreateCalendar has.
			string uri = BaseAddress + GetMeUri(me) + "/calendarGroups";

			HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Post, uri);

			Stream bodyStream = new MemoryStream();
			await JsonSerializer.SerializeAsync(bodyStream, calendarGroup).ConfigureAwait(false);
			
			bodyStream.Seek(0, SeekOrigin.Begin);

			message.Content = new StreamContent(bodyStream);
			message.Content.Headers.Add("Content-Type", "application/json");

			HttpResponseMessage response = await HttpClient.SendAsync(message).ConfigureAwait(false);
			
			if(response.IsSuccessStatusCode)
			{  
				Stream responseContentStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
				return (CalendarGroup)await JsonSerializer.DeserializeAsync(responseContentStream, typeof(CalendarGroup)).ConfigureAwait(false);
			} 

			ThrowException("Cannot create calendar group", response.StatusCode);
			
			return null;
		}
		
		/// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarGroupClient"]/CreateCalendarGroup1/*' />
        public Task<CalendarGroup> CreateCalendarGroup(CalendarGroup calendarGroup)
		{
			return CreateCalendarGroup(calendarGroup, new UserId());
		}
#endif
		
		/// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarGroupClient"]/DeleteCalendarGroup/*' />
        public async Task DeleteCalendarGroup(UserId me, string calendarGroupId)
        {	
			string uri = BaseAddress + GetMeUri(me) + "/calendarGroups/" + calendarGroupId;
			
			HttpResponseMessage response = await HttpClient.DeleteAsync(uri).ConfigureAwait(false);
			
			if(!response.IsSuccessStatusCode)
			{
				ThrowException("Cannot delete calendar group " + calendarGroupId, response.StatusCode);
			}
		}
		
#if REPEAT  // repeat of the copy in GraphClient.DeleteCalendarAndContact.cs, which is built
		/// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarGroupClient"]/DeleteCalendarGroup1/*' />
        public Task DeleteCalendarGroup(string calendarGroupId)
		{
			return DeleteCalendarGroup(new UserId(), calendarGroupId);
		}
#endif
		
		/// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarGroupClient"]/GetCalendarGroup/*' />
        public async Task<CalendarGroup> GetCalendarGroup(UserId me, string calendarGroupId, CalendarGroupGetOptions options)
        {	
			if(options == null)
			{
				options = new CalendarGroupGetOptions();
			}
			
			// Top and Skip are sent even for a single group, so later options are added with "&".
			string uri = BaseAddress + GetMeUri(me) + "/calendarGroups/" + calendarGroupId + "?$top=" + options.Top + "&$skip=" + options.Skip;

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
				Stream responseContentStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
                return (CalendarGroup)await JsonSerializer.DeserializeAsync(responseContentStream, typeof(CalendarGroup)).ConfigureAwait(false);
			}
			
			ThrowException("Cannot get calendar group " + calendarGroupId, response.StatusCode);
			
			return null;
		}
		
#if REPEAT  // repeat of the copy in GraphClient.GetCalendarGroups.cs, which is built
		/// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarGroupClient"]/GetCalendarGroup1/*' />
        public Task<CalendarGroup> GetCalendarGroup(UserId me, string calendarGroupId)
		{
			return GetCalendarGroup(me, calendarGroupId, null);
		}
#endif
		
		/// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarGroupClient"]/GetCalendarGroup2/*' />
        public async Task<CalendarGroup> GetCalendarGroup(string calendarGroupId, UserId user, CalendarGroupGetOptions options)
        {	
			if(options == null)
			{
				options = new CalendarGroupGetOptions();
			}
			
			// This overload uses GetUserUri, and its (me, id, options) twin uses GetMeUri.
			string uri = BaseAddress + GetUserUri(user) + "/calendarGroups/" + calendarGroupId + "?$top=" + options.Top + "&$skip=" + options.Skip;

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
				Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
                return (CalendarGroup)await JsonSerializer.DeserializeAsync(stream, typeof(CalendarGroup)).ConfigureAwait(false);
			}
			
			ThrowException("Cannot get calendar group " + calendarGroupId, response.StatusCode);
			
			return null;
		}
		
#if REPEAT  // repeat of the copy in GraphClient.GetCalendarGroup.cs, which is built
		/// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarGroupClient"]/GetCalendarGroup3/*' />
        public Task<CalendarGroup> GetCalendarGroup(string calendarGroupId, UserId user)
		{
			return GetCalendarGroup(calendarGroupId, user, null);
		}

        /// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarGroupClient"]/GetCalendarGroup4/*' />
        public Task<CalendarGroup> GetCalendarGroup(string calendarGroupId)
        {
            // A new UserId with the string-first order goes through GetUserUri.
            return GetCalendarGroup(calendarGroupId, new UserId(), null);
        }
#endif

        /// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarGroupClient"]/GetCalendarGroups/*' />
        public async Task<Response<CalendarGroup>> GetCalendarGroups(CalendarGroupGetOptions options, UserId me)
        {
            if (options == null) 
			{
				options = new CalendarGroupGetOptions();
			}
			
			string uri = BaseAddress + GetMeUri(me) + "/calendarGroups?$top=" + options.Top + "&$skip=" + options.Skip;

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
				Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
                return (Response<CalendarGroup>)await JsonSerializer.DeserializeAsync(stream, typeof(Response<CalendarGroup>)).ConfigureAwait(false);
			}
			
			ThrowException("Cannot get calendar groups", response.StatusCode);
			
			return null;
		}
		
		/// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarGroupClient"]/GetCalendarGroups1/*' />
        public Task<Response<CalendarGroup>> GetCalendarGroups(CalendarGroupGetOptions options)
		{
			return GetCalendarGroups(options, new UserId());
		}
		
#if REPEAT  // repeat of the copy in GraphClient.GetCalendarGroups.cs, which is built
		/// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarGroupClient"]/GetCalendarGroups2/*' />
        public Task<Response<CalendarGroup>> GetCalendarGroups(UserId me)
		{
			return GetCalendarGroups(null, me);
		}
#endif
		
		/// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarGroupClient"]/GetCalendarGroups3/*' />
        public async Task<Response<CalendarGroup>> GetCalendarGroups(UserId user, CalendarGroupGetOptions options)
        {	
			if(options == null) 
			{
				options = new CalendarGroupGetOptions();
			}
			
			string uri = BaseAddress + GetUserUri(user) + "/calendarGroups?$top=" + options.Top + "&$skip=" + options.Skip;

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
				Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
                return (Response<CalendarGroup>)await JsonSerializer.DeserializeAsync(stream, typeof(Response<CalendarGroup>)).ConfigureAwait(false);
			}
			
			ThrowException("Cannot get calendar groups", response.StatusCode);
			
			return null;
		}
		
#if REPEAT  // repeats of the copies in GraphClient.GetCalendarGroups.cs and GraphClient.CalendarGroup.cs, which are built
		/// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarGroupClient"]/GetCalendarGroups4/*' />
        public Task<Response<CalendarGroup>> GetCalendarGroups(UserId user)
		{
			return GetCalendarGroups(user, null);
		}

        /// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarGroupClient"]/GetCalendarGroups5/*' />
        public Task<Response<CalendarGroup>> GetCalendarGroups()
        {
            // Null options with UserId second picks the GetMeUri overload.
            return GetCalendarGroups(null, new UserId());
        }

        /// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarGroupClient"]/UpdateCalendarGroup/*' />
        public async Task<CalendarGroup> UpdateCalendarGroup(CalendarGroup calendarGroup, IList<string> select, UserId me)
        {
            if (calendarGroup == null)
            {
                // The message says "Calendar" even though this method checks a calendar group.
                throw new ArgumentException("Calendar cannot be null");
            }

            // The group id comes from calendarGroup.Id, not from any separate argument.
            string uri = BaseAddress + GetMeUri(me) + "/calendarGroups/" + calendarGroup.Id;
            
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
			
			HttpRequestMessage message = new HttpRequestMessage(new HttpMethod("PATCH"), uri);
            
			Stream bodyStream = new MemoryStream();
            await JsonSerializer.SerializeAsync(bodyStream, calendarGroup).ConfigureAwait(false);

            // Rewinding makes the serialized group body readable from byte zero when it is sent.
            bodyStream.Seek(0, SeekOrigin.Begin);

            message.Content = new StreamContent(bodyStream);
            message.Content.Headers.Add("Content-Type", "application/json");
    
            HttpResponseMessage response = await HttpClient.SendAsync(message).ConfigureAwait(false);

			// A 204 gives no body, so the group is fetched again by its Id through GetMeUri.
			if(response.StatusCode == System.Net.HttpStatusCode.NoContent)
			{
				return await GetCalendarGroup(me, calendarGroup.Id).ConfigureAwait(false);
			}
			else if (response.IsSuccessStatusCode)
            {
                Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
                return (CalendarGroup)await JsonSerializer.DeserializeAsync(stream, typeof(CalendarGroup)).ConfigureAwait(false);
            }

            ThrowException("Cannot update calendar group " + calendarGroup.Id, response.StatusCode);

            return null;
        }

        /// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarGroupClient"]/UpdateCalendarGroup2/*' />
        public Task<CalendarGroup> UpdateCalendarGroup(CalendarGroup calendarGroup, IList<string> select)
		{
			return UpdateCalendarGroup(calendarGroup, select, new UserId());
		}

        /// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarGroupClient"]/UpdateCalendarGroup3/*' />
        public Task<CalendarGroup> UpdateCalendarGroup(CalendarGroup calendarGroup, UserId me)
		{
			return UpdateCalendarGroup(calendarGroup, null, me);
		}

        /// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarGroupClient"]/UpdateCalendarGroup4/*' />
        public Task<CalendarGroup> UpdateCalendarGroup(CalendarGroup calendarGroup, string calendarGroupId)
		{
			// The calendarGroupId string becomes the UserId for the path; the group itself is
			// still found by calendarGroup.Id.
			return UpdateCalendarGroup(calendarGroup, new UserId(calendarGroupId));
		}

        /// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarGroupClient"]/UpdateCalendarGroup5/*' />
        public Task<CalendarGroup> UpdateCalendarGroup(CalendarGroup calendarGroup)
		{
			return UpdateCalendarGroup(calendarGroup, null, new UserId());
		}
#endif
	}
}
