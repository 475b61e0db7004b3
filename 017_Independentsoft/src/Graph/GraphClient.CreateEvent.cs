/*
 * Creates contacts and calendar events through POST requests. The entity is serialized to JSON and
 * posted to a URL built from the user, folder or calendar ids, and a successful response body is
 * parsed back into a new entity. Every CreateEvent overload ends in CreateEventPrivate, with
 * missing ids replaced by a default UserId or a null CalendarId. Error responses go to ThrowAsync.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public async Task<Contact> CreateContact(Contact instance, UserId id, string contactFolderId)
		{
			// The check runs before any URL or request is built, so a null contact sends nothing.
			if (instance == null)
			{
				throw new ArgumentNullException(nameof(instance), "No contact instance.");
			}

			string url = GetContactUrl(id, contactFolderId);
			// The serialized body is kept in a variable so ThrowAsync can report it with the URL
			// if the request fails.
			string requestText = instance.ToCreateJson();
			// This stays null if the parsed body is null, so a successful call can still return
			// null.
			Contact result = null;

			using HttpRequestMessage message = new HttpRequestMessage(System.Net.Http.HttpMethod.Post, url);

			message.Content = new StringContent(requestText, this.RequestEncoding, "application/json");

			using HttpResponseMessage response = await Send(message).ConfigureAwait(false);

			if (response.IsSuccessStatusCode)
			{
				using Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
				// The cast expects the top-level JSON value to be an object; a non-null value of
				// another type makes the cast throw.
				JsonObject json = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

				if (json != null)
				{
					result = new Contact(json);
				}
			}
			else
			{
				await ThrowAsync(response, url, requestText).ConfigureAwait(false);
			}

			return result;
		}

		public async Task<Event> CreateEvent(Event instance)
		{
			// This falls through to the UserId overload, which adds a null calendar.
			return await CreateEvent(instance, new UserId()).ConfigureAwait(false);
		}

		public async Task<Event> CreateEvent(Event instance, string calendarId)
		{
			return await CreateEvent(instance, new CalendarId(calendarId)).ConfigureAwait(false);
		}

		public async Task<Event> CreateEvent(Event instance, CalendarId calendar)
		{
			return await CreateEvent(instance, calendar, new UserId()).ConfigureAwait(false);
		}

		public async Task<Event> CreateEvent(Event instance, UserId user)
		{
			// The cast selects the overload that takes a CalendarId and a UserId.
			return await CreateEvent(instance, (CalendarId)null, user).ConfigureAwait(false);
		}
		
		public async Task<Event> CreateEvent(Event instance, string calendarId, string userId)
		{
			return await CreateEvent(instance, new CalendarId(calendarId), new UserId(userId)).ConfigureAwait(false);
		}

		public async Task<Event> CreateEvent(Event instance, CalendarId calendar, UserId user)
		{
			return await CreateEventPrivate(instance, calendar, user).ConfigureAwait(false);
		}

		private async Task<Event> CreateEventPrivate(Event instance, CalendarId calendar, UserId user)
		{
			if (instance == null)
			{
				throw new ArgumentNullException(nameof(instance), "No event instance.");
			}

			// The middle argument is always null here, because no CreateEvent overload supplies
			// it.
			string url = GetEventUrl(user, null, calendar);
			string requestText = instance.ToCreateJson();
			Event result = null;

			using HttpRequestMessage message = new HttpRequestMessage(System.Net.Http.HttpMethod.Post, url);

			message.Content = new StringContent(requestText, this.RequestEncoding, "application/json");

			using HttpResponseMessage response = await Send(message).ConfigureAwait(false);

			if (response.IsSuccessStatusCode)
			{
				using Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
				JsonObject json = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

				if (json != null)
				{
					result = new Event(json);
				}
			}
			else
			{
				await ThrowAsync(response, url, requestText).ConfigureAwait(false);
			}

			return result;
		}
	}
}
