/*
 * Fetches a single calendar event, either by plain event id under the events URL or by an
 * EventMessageId under the messages URL, for the default user or a delegate. The public overloads
 * only normalise the delegate to a UserId and pass the id through to one of two GetEventCore
 * methods. Each core method sends a GET through SendAsync and parses a successful body into an
 * Event. A failed status goes to ThrowErrorResponseExceptionAsync instead. A body that parses to
 * null gives a null result rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public async Task<Event> GetEvent(string id, string delegateFor)
		{
			return await GetEvent(id, new UserId(delegateFor))
				.ConfigureAwait(false);
		}

		public async Task<Event> GetEvent(string id, UserId delegateFor)
		{
			return await GetEventCore(id, delegateFor)
				.ConfigureAwait(false);
		}

		public async Task<Event> GetEvent(EventMessageId id)
		{
			return await GetEvent(id, new UserId())
				.ConfigureAwait(false);
		}

		public async Task<Event> GetEvent(EventMessageId id, string delegateFor)
		{
			return await GetEvent(id, new UserId(delegateFor))
				.ConfigureAwait(false);
		}

		public async Task<Event> GetEvent(EventMessageId id, UserId delegateFor)
		{
			return await GetEventCore(id, delegateFor)
				.ConfigureAwait(false);
		}

		private async Task<Event> GetEventCore(string id, UserId delegateFor)
		{
			if (id == null)
			{
				throw new ArgumentNullException(nameof(id));
			}

			// The id is joined to the delegate's events URL, so an events URL U and id "abc" give
			// U/abc.
			string requestUrl = GetEventsUrl(delegateFor) + "/" + id;

			Event ev = null;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUrl))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							var jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								ev = new Event(jsonObject);
							}
						}
					}
					else
					{
						// The request URL is passed along so the error helper can report it; ev is
						// never assigned on this path.
						await ThrowErrorResponseExceptionAsync(response, requestUrl, null)
							.ConfigureAwait(false);
					}
				}
			}

			return ev;
		}

		private async Task<Event> GetEventCore(EventMessageId id, UserId delegateFor)
		{
			if (id == null)
			{
				throw new ArgumentNullException(nameof(id));
			}

			// An EventMessageId is resolved through the messages URL, using its Id property rather
			// than the object itself.
			string requestUrl = GetMessagesUrl(delegateFor) + "/" + id.Id + "";

			Event ev = null;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUrl))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							var jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								// Here the event sits inside a nested "value" object, so a body
								// without it returns null.
								JsonObject value = jsonObject.GetObjectValue("value");
								if (value != null)
								{
									ev = new Event(value);
								}
							}
						}
					}
					else
					{
						await ThrowErrorResponseExceptionAsync(response, requestUrl, null)
							.ConfigureAwait(false);
					}
				}
			}

			return ev;
		}

		public async Task<IList<Event>> GetEvents()
		{
			return await GetEvents(new UserId())
				.ConfigureAwait(false);
		}
	}
}
