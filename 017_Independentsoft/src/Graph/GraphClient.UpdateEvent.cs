using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		/// <summary>
		/// Updates the properties of a group.
		/// </summary>
		/// <param name="group">The group object contains new values of the group to update.</param>
		public async Task UpdateGroup(Group group)
		{
			await UpdateGroup(group, null).ConfigureAwait(false);
		}
		
		/// <summary>
		/// Updates the properties of a group.
		/// </summary>
		/// <param name="group">The group object contains new values of the group to update.</param>
		/// <param name="select">The list of properties to update.</param>
		public async Task UpdateGroup(Group group, IList<string> select)
		{
			if (group == null)
			{
				throw new ArgumentNullException("group");
			}

			// The id is checked after the null check on the group itself, since reading Id from a
			// null group would fail first; without it the URI would end in "/" and address the
			// collection instead of one group.
			if (group.Id == null)
			{
				throw new NullReferenceException("group id");
			}

			string uri = GetGroupsUri() + "/" + group.Id;
			string json = group.ToUpdateJson(select);

			{
				using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("PATCH"), uri))
				{
					// The body is the JSON built from the selected properties only; the PATCH
					// changes just the fields it names and leaves the rest of the group as it is.
					request.Content = new StringContent(json, this.RequestEncoding, "application/json");
					
					using (HttpResponseMessage response = await GetResponseAsync(request).ConfigureAwait(false))
					{
						if (response.IsSuccessStatusCode)
						{
							// A successful group update returns without reading the body, so this
							// overload yields no updated object, unlike the contact and event
							// updates.
							return;
						}

						{
							// Failure handling is left to the shared handler, which gets the URI
							// and the sent JSON so the error can show what was requested.
							await HandleUnsuccessfulRequestMessage(response, uri, json).ConfigureAwait(false);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Updates the properties of a contact.
		/// </summary>
		/// <param name="contact">The contact object contains new values of the contact to update.</param>
		/// <param name="user">The user principal name or object ID.</param>
		/// <returns>The updated contact.</returns>
		public async Task<Contact> UpdateContact(Contact contact, UserId user)
		{
			return await UpdateContact(contact, null, user).ConfigureAwait(false);
		}

		/// <summary>
		/// Updates the properties of a contact.
		/// </summary>
		/// <param name="contact">The contact object contains new values of the contact to update.</param>
		/// <param name="select">The list of properties to update.</param>
		/// <param name="user">The user principal name or object ID.</param>
		/// <returns>The updated contact.</returns>
		public async Task<Contact> UpdateContact(Contact contact, IList<string> select, UserId user)
		{
			if (contact == null)
			{
				throw new ArgumentNullException("contact");
			}

			if (contact.Id == null)
			{
				throw new NullReferenceException("contact id");
			}

			string uri = GetContactsUri(user) + "/" + contact.Id;
			string json = contact.ToUpdateJson(select);

			Contact result = null;
			using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("PATCH"), uri))
			{
				request.Content = new StringContent(json, this.RequestEncoding, "application/json");
				
				using (HttpResponseMessage response = await GetResponseAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							// The parser reads the whole response body; a null result leaves the
							// returned contact null, so callers must allow null even on success.
							JsonObject responseObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (responseObject != null)
							{
								result = new Contact(responseObject);
							}
						}
					}
					else
					{
						// If the handler returns without throwing, result stays null and the
						// method returns null.
						await HandleUnsuccessfulRequestMessage(response, uri, json).ConfigureAwait(false);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Updates the properties of an event.
		/// </summary>
		/// <param name="event">The event object contains new values of the event to update.</param>
		/// <returns>The updated event.</returns>
		public async Task<Event> UpdateEvent(Event @event)
		{
			// An empty UserId is passed when no user is given, leaving GetEventsUri to decide
			// which mailbox the events path refers to.
			return await UpdateEvent(@event, null, new UserId()).ConfigureAwait(false);
		}

		/// <summary>
		/// Updates the properties of an event.
		/// </summary>
		/// <param name="event">The event object contains new values of the event to update.</param>
		/// <param name="select">The list of properties to update.</param>
		/// <returns>The updated event.</returns>
		public async Task<Event> UpdateEvent(Event @event, IList<string> select)
		{
			return await UpdateEvent(@event, select, new UserId()).ConfigureAwait(false);
		}
		
		/// <summary>
		/// Updates the properties of an event.
		/// </summary>
		/// <param name="event">The event object contains new values of the event to update.</param>
		/// <param name="user">The user principal name or object ID.</param>
		/// <returns>The updated event.</returns>
		public async Task<Event> UpdateEvent(Event @event, UserId user)
		{
			return await UpdateEvent(@event, null, user).ConfigureAwait(false);
		}

		/// <summary>
		/// Updates the properties of an event.
		/// </summary>
		/// <param name="event">The event object contains new values of the event to update.</param>
		/// <param name="select">The list of properties to update.</param>
		/// <param name="user">The user principal name or object ID.</param>
		/// <returns>The updated event.</returns>
		public async Task<Event> UpdateEvent(Event @event, IList<string> select, UserId user)
		{
			return await UpdateEventInternal(@event, select, user).ConfigureAwait(false);
		}

		private async Task<Event> UpdateEventInternal(Event @event, IList<string> select, UserId user)
		{
			if (@event == null)
			{
				throw new ArgumentNullException("event");
			}

			// Unlike groups and contacts, the event id is not checked; a null id yields a URI
			// ending in "/".
			string uri = GetEventsUri(user) + "/" + @event.Id;
			string json = @event.ToUpdateJson(select);

			Event result = null;

			{
				using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("PATCH"), uri))
				{
					request.Content = new StringContent(json, this.RequestEncoding, "application/json");

					using (HttpResponseMessage response = await GetResponseAsync(request).ConfigureAwait(false))
					{
						if (response.IsSuccessStatusCode)
						{
							using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
							{
								// As with contacts, an empty or unparsable body gives a null event
								// rather than an exception here.
								JsonObject responseObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

								if (responseObject != null)
								{
									result = new Event(responseObject);
								}
							}
						}
						else
						{
							await HandleUnsuccessfulRequestMessage(response, uri, json).ConfigureAwait(false);
						}
					}
				}
			}

			return result;
		}
		
		/// <summary>
		/// Updates the properties of an event.
		/// </summary>
		/// <param name="event">The event object contains new values of the event to update.</param>
		/// <param name="user">The user principal name or object ID.</param>
		/// <returns>The updated event.</returns>
		public async Task<Event> UpdateEvent(Event @event, string user)
		{
			// The string is wrapped in a UserId and passed on with no property list, so the whole
			// event JSON is sent.
			return await UpdateEvent(@event, new UserId(user)).ConfigureAwait(false);
		}
	
	}
}
