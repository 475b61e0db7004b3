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
        /// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarClient"]/CreateCalendar/*' />
        public async Task<Calendar> CreateCalendar(Calendar calendar, UserId owner)
        {	
			if(calendar == null)
			{
				throw new ArgumentException("Calendar cannot be null");
			}
			
			// The owner path comes from GetOwnerUri, which is not the helper the other calendar
			// methods use.
			string uri = BaseAddress + GetOwnerUri(owner) + "/calendars";

			HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Post, uri);

			Stream bodyStream = new MemoryStream();
			await JsonSerializer.SerializeAsync(bodyStream, calendar).ConfigureAwait(false);
			
			bodyStream.Seek(0, SeekOrigin.Begin);

			message.Content = new StreamContent(bodyStream);
			message.Content.Headers.Add("Content-Type", "application/json");

			HttpResponseMessage response = await HttpClient.SendAsync(message).ConfigureAwait(false);
			
			if(response.IsSuccessStatusCode)
			{  
				Stream responseContentStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
				return (Calendar)await JsonSerializer.DeserializeAsync(responseContentStream, typeof(Calendar)).ConfigureAwait(false);
			} 

			ThrowException("Cannot create calendar", response.StatusCode);
			
			return null;
		}
		
#if REPEAT  // repeat of the copy in GraphClient.CreateAttachment.cs, which is built
		/// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarClient"]/CreateCalendar1/*' />
        public Task<Calendar> CreateCalendar(Calendar calendar)
		{
			return CreateCalendar(calendar, new UserId());
		}
#endif
		
		/// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarClient"]/DeleteCalendar/*' />
        public async Task DeleteCalendar(UserId me, string calendarId)
        {	
			// The (UserId, string) order uses GetMeUri, and the (string, UserId) overload below
			// uses GetUserUri; argument order picks the path helper.
			string uri = BaseAddress + GetMeUri(me) + "/calendars/" + calendarId;
			  
			HttpResponseMessage response = await HttpClient.DeleteAsync(uri).ConfigureAwait(false);
			
			if(!response.IsSuccessStatusCode)
			{
				ThrowException("Cannot delete calendar " + calendarId, response.StatusCode);
			}
		}
		
#if REPEAT  // repeat of the copy in GraphClient.DeleteCalendarAndContact.cs, which is built
		/// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarClient"]/DeleteCalendar1/*' />
        public async Task DeleteCalendar(string calendarId, UserId user)
        {	
			string uri = BaseAddress + GetUserUri(user) + "/calendars/" + calendarId;
			
			HttpResponseMessage response = await HttpClient.DeleteAsync(uri).ConfigureAwait(false);
			
			if(!response.IsSuccessStatusCode)
			{
				ThrowException("Cannot delete calendar " + calendarId, response.StatusCode);
			}
		}
		
		/// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarClient"]/DeleteCalendar2/*' />
        public Task DeleteCalendar(string calendarId)
		{
			// The UserId is passed first so that this call goes to the GetMeUri overload.
			return this.DeleteCalendar(new UserId(), calendarId);
		}
#endif
		
		/// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarClient"]/GetDefaultCalendar/*' />
        public async Task<Calendar> GetDefaultCalendar(CalendarGetOptions options, UserId me)
        {	
			if(options == null)
			{
				options = new CalendarGetOptions();
			}
			
			// The singular "/calendar" names the default calendar, and "/calendars/{id}" names a
			// given calendar.
			string uri = BaseAddress + GetMeUri(me) + "/calendar?$top=" + options.Top + "&$skip=" + options.Skip;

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
                return (Calendar)await JsonSerializer.DeserializeAsync(responseContentStream, typeof(Calendar)).ConfigureAwait(false);
			} 
			
			ThrowException("Cannot get default calendar", response.StatusCode);
			
			return null;
		}
		
		/// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarClient"]/GetDefaultCalendar1/*' />
        public Task<Calendar> GetDefaultCalendar(CalendarGetOptions options)
		{
			return GetDefaultCalendar(options, new UserId());
		}
		
		/// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarClient"]/GetDefaultCalendar2/*' />
        public Task<Calendar> GetDefaultCalendar(UserId me)
		{
			return GetDefaultCalendar(null, me);
		}
		
		/// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarClient"]/GetDefaultCalendar3/*' />
        public Task<Calendar> GetDefaultCalendar()
		{
			return GetDefaultCalendar(null, new UserId());
		}
		
		/// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarClient"]/GetCalendar/*' />
        public async Task<Calendar> GetCalendar(UserId me, string calendarId, CalendarGetOptions options)
        {	
			if(options == null) 
			{
				options = new CalendarGetOptions();
			}
			
			// GetMeUri builds this path, while the (calendarId, user, options) overload uses
			// GetUserUri.
			string uri = BaseAddress + GetMeUri(me) + "/calendars/" + calendarId + "?$top=" + options.Top + "&$skip=" + options.Skip;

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
                return (Calendar)await JsonSerializer.DeserializeAsync(stream, typeof(Calendar)).ConfigureAwait(false);
			}
			
			ThrowException("Cannot get calendar " + calendarId, response.StatusCode);
			
			return null;
		}
		
#if REPEAT  // repeat of the copy in GraphClient.GetCalendarGroups.cs, which is built
		/// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarClient"]/GetCalendar1/*' />
        public Task<Calendar> GetCalendar(UserId me, string calendarId)
		{
			return GetCalendar(me, calendarId, null);
		}
#endif
		
		/// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarClient"]/GetCalendar2/*' />
        public async Task<Calendar> GetCalendar(string calendarId, UserId user, CalendarGetOptions options)
        {	
			if(options == null) 
			{
				options = new CalendarGetOptions();
			}
			
			string uri = BaseAddress + GetUserUri(user) + "/calendars/" + calendarId + "?$top=" + options.Top + "&$skip=" + options.Skip;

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
                return (Calendar)await JsonSerializer.DeserializeAsync(stream, typeof(Calendar)).ConfigureAwait(false);
			}
			
			ThrowException("Cannot get calendar " + calendarId, response.StatusCode);
			
			return null;
		}
		
#if REPEAT  // repeat of the copy in GraphClient.calendar.cs, which is built
		/// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarClient"]/GetCalendar3/*' />
        public Task<Calendar> GetCalendar(string calendarId, UserId user)
		{
			return GetCalendar(calendarId, user, null);
		}

        /// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarClient"]/GetCalendar4/*' />
        public Task<Calendar> GetCalendar(string calendarId)
        {
            // With no user given, this resolves through the GetMeUri overload with a new UserId.
            return GetCalendar(new UserId(), calendarId, null);
        }
#endif

        /// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarClient"]/GetCalendars/*' />
        public async Task<Response<Calendar>> GetCalendars(CalendarGetOptions options, UserId me)
        {
            if (options == null) 
			{
				options = new CalendarGetOptions();
			}
			
			string uri = BaseAddress + GetMeUri(me) + "/calendars?$top=" + options.Top + "&$skip=" + options.Skip;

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
                return (Response<Calendar>)await JsonSerializer.DeserializeAsync(stream, typeof(Response<Calendar>)).ConfigureAwait(false);
			}
			
			ThrowException("Cannot get calendars", response.StatusCode);
			
			return null;
		}
		
		/// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarClient"]/GetCalendars1/*' />
        public Task<Response<Calendar>> GetCalendars(CalendarGetOptions options)
		{
			return GetCalendars(options, new UserId());
		}
		
#if REPEAT  // repeat of the copy in GraphClient.GetChannelMessageReplies.cs, which is built
		/// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarClient"]/GetCalendars2/*' />
        public Task<Response<Calendar>> GetCalendars(UserId me)
		{
			return GetCalendars(null, me);
		}
#endif
		
		/// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarClient"]/GetCalendars3/*' />
        public async Task<Response<Calendar>> GetCalendars(UserId user, CalendarGetOptions options)
        {	
			if(options == null) 
			{
				options = new CalendarGetOptions();
			}
			
			string uri = BaseAddress + GetUserUri(user) + "/calendars?$top=" + options.Top + "&$skip=" + options.Skip;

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
                return (Response<Calendar>)await JsonSerializer.DeserializeAsync(stream, typeof(Response<Calendar>)).ConfigureAwait(false);
			}
			
			ThrowException("Cannot get calendars", response.StatusCode);
			
			return null;
		}
		
#if REPEAT  // repeats of the copies in GraphClient.GetCalendarView.cs, GraphClient.GetChannelMessageReplies.cs and GraphClient.UpdateContact.cs, which are built
		/// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarClient"]/GetCalendars4/*' />
        public Task<Response<Calendar>> GetCalendars(UserId user)
		{
			return GetCalendars(user, null);
		}

        /// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarClient"]/GetCalendars5/*' />
        public Task<Response<Calendar>> GetCalendars()
        {
            // Null options with UserId second resolves to the GetMeUri overload, not
            // GetCalendars(UserId, CalendarGetOptions).
            return GetCalendars(null, new UserId());
        }

        /// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarClient"]/UpdateCalendar/*' />
        public async Task<Calendar> UpdateCalendar(Calendar calendar, IList<string> select, UserId me)
        {
            if (calendar == null)
            {
                throw new ArgumentException("Calendar cannot be null");
            }

            // The target id comes from calendar.Id; a null Id leaves the path ending in
            // "/calendars/".
            string uri = BaseAddress + GetMeUri(me) + "/calendars/" + calendar.Id;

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
			await JsonSerializer.SerializeAsync(bodyStream, calendar).ConfigureAwait(false);
			
			// The body stream must be rewound after serializing, or the request is sent with an
			// empty body.
			bodyStream.Seek(0, SeekOrigin.Begin);

			message.Content = new StreamContent(bodyStream);
			message.Content.Headers.Add("Content-Type", "application/json");            
            
            HttpResponseMessage response = await HttpClient.SendAsync(message).ConfigureAwait(false);
			
			// A 204 has no body, so the calendar is read again through the same GetMeUri path.
			if(response.StatusCode == System.Net.HttpStatusCode.NoContent)
			{
				return await GetCalendar(me, calendar.Id).ConfigureAwait(false);
			}
			else if (response.IsSuccessStatusCode)
            {
                Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
                return (Calendar)await JsonSerializer.DeserializeAsync(stream, typeof(Calendar)).ConfigureAwait(false);
            }

            ThrowException("Cannot update calendar " + calendar.Id, response.StatusCode);

            return null;
        }
#endif

        /// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarClient"]/UpdateCalendar2/*' />
        public Task<Calendar> UpdateCalendar(Calendar calendar, IList<string> select)
        {
            return UpdateCalendar(calendar, select, new UserId());
        }

        /// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarClient"]/UpdateCalendar3/*' />
        public Task<Calendar> UpdateCalendar(Calendar calendar, UserId me)
        {
            return UpdateCalendar(calendar, null, me);
        }

        /// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarClient"]/UpdateCalendar4/*' />
        public Task<Calendar> UpdateCalendar(Calendar calendar, string calendarId)
        {
            // The calendarId string is wrapped as a UserId, so it decides the user path and not
            // the calendar; the calendar is still found by calendar.Id.
            return UpdateCalendar(calendar, new UserId(calendarId));
        }

        /// <include file='Documentation\CalendarClient.xml' path='docs/class[@name="CalendarClient"]/UpdateCalendar5/*' />
        public Task<Calendar> UpdateCalendar(Calendar calendar)
        {
            return UpdateCalendar(calendar, null, new UserId());
        }
    }
}
