/*
 * Sends HTTP DELETE requests that remove Graph resources: event subscriptions, drive items,
 * calendar events and drive root items. Public overloads fill in default drive or user identifiers
 * and pass to a private core method. Each core method rejects a null id, builds the request URI
 * from a shared URI helper plus the id, and sends it through SendRequestAsync. Any non-success
 * status is handed to CheckErrorAsync along with the URI. A successful response returns no data.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Security.Cryptography;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public async Task UnsubscribeEventAsync(string subscriptionId, Users.UserId userId)
		{
			if (subscriptionId == null)
			{
				throw new ArgumentNullException("subscriptionId");
			}
			
			// The subscription path sits under the same user-scoped prefix as other user requests,
			// with the id appended unchanged.
			string requestUri = GetUsersRequestUri(userId) + "/subscriptions/" + subscriptionId;
			using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Delete, requestUri))
			using (HttpResponseMessage httpResponse = await SendRequestAsync(httpRequest).ConfigureAwait(false))
			{
				// Both the request and the response are disposed when the using blocks end,
				// whether or not CheckErrorAsync returns.
				if (!httpResponse.IsSuccessStatusCode)
				{
					await CheckErrorAsync(httpResponse, requestUri, null).ConfigureAwait(false);
				}
			}
		}
		
		public async Task DeleteDriveItem(string itemId)
		{
			// Passes a null drive id, so GetDriveRootItemRequestUri picks the drive.
			await DeleteDriveItem(itemId, null).ConfigureAwait(false);
		}
		
		public async Task DeleteDriveItem(string itemId, ResourceId driveId)
		{
			await DeleteDriveItemCore(itemId, driveId).ConfigureAwait(false);
		}
		
		private async Task DeleteDriveItemCore(string itemId, ResourceId driveId)
		{
			if (itemId == null)
			{
				throw new ArgumentNullException("itemId");
			}
			
			string requestUri = GetDriveRootItemRequestUri(driveId, itemId);
			using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Delete, requestUri))
			using (HttpResponseMessage httpResponse = await SendRequestAsync(httpRequest).ConfigureAwait(false))
			{
				if (!httpResponse.IsSuccessStatusCode)
				{
					await CheckErrorAsync(httpResponse, requestUri, null).ConfigureAwait(false);
				}
			}
		}
		
		public async Task DeleteEvent(string eventId)
		{
			// A default-constructed UserId goes to GetEventsUri in place of a named user.
			await DeleteEvent(eventId, new Users.UserId()).ConfigureAwait(false);
		}
		
		public async Task DeleteEvent(string eventId, string userId)
		{
			await DeleteEvent(eventId, new Users.UserId(userId)).ConfigureAwait(false);
		}
		
		public async Task DeleteEvent(string eventId, Users.UserId userId)
		{
			await DeleteEventCore(eventId, userId).ConfigureAwait(false);
		}
		
		private async Task DeleteEventCore(string eventId, Users.UserId userId)
		{
			if (eventId == null)
			{
				throw new ArgumentNullException("eventId");
			}
			
			// For example, eventId "abc" yields the events URI followed by "/abc".
			string requestUri = GetEventsUri(userId) + "/" + eventId;
			using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Delete, requestUri))
			using (HttpResponseMessage httpResponse = await SendRequestAsync(httpRequest).ConfigureAwait(false))
			{
				if (!httpResponse.IsSuccessStatusCode)
				{
					await CheckErrorAsync(httpResponse, requestUri, null).ConfigureAwait(false);
				}
			}
		}
		
		public async Task DeleteDriveRootItemAsync(string path)
		{
			// Unlike the other deletes, the item is named by path, not id.
			await DeleteDriveRootItemCore(path).ConfigureAwait(false);
		}
	}
}
