using System;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Workbooks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
		public async Task AddGroupOwner(string groupId) 
		{
			// A UserId built with no argument is passed on, leaving the choice of user to UserId.
			await AddGroupOwner(groupId, new UserId()).ConfigureAwait(false);
		}
		
		public async Task AddGroupOwner(string groupId, string userId) 
		{
			await AddGroupOwner(groupId, new UserId(userId)).ConfigureAwait(false);
		}
		
		public async Task AddGroupOwner(string groupId, UserId user) 
		{
			await AddGroupOwnerInternal(groupId, user).ConfigureAwait(false);
		}
		
		private async Task AddGroupOwnerInternal(string groupId, UserId user) 
		{
			if (groupId == null)
			{
				// The message argument here is the parameter name, so this is reported as
				// ParamName.
				throw new ArgumentNullException($"{nameof(groupId)}");
			}
			
			if (user == null)
			{
				throw new ArgumentNullException($"{nameof(user)}");
			}
			
			string requestUri = GetGroupUrl(groupId) + "/owners/$ref";
			// The body is a JSON reference whose @odata.id is the directory-object URL of the
			// user; the owners/$ref endpoint links an existing object rather than creating one.
			string content = "{\"@odata.id\":\"" + GetDirectoryObjectUrl(user) + "\"}";
			using(HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, requestUri))
			{
				request.Content = new StringContent(content, RequestEncoding, "application/json");
				
				using(HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					// Only failed responses reach CheckResponseStatus, which receives the URI and
					// body so the failure can be reported with the request details.
					if (!response.IsSuccessStatusCode)
					{
						await CheckResponseStatus(response, requestUri, content).ConfigureAwait(false);
					}
						
				} 				
			}
		}
		
		public async Task AddGroupToFavorites(string groupId)
		{
			await AddGroupToFavoritesInternal(groupId).ConfigureAwait(false);
		}
		
		private async Task AddGroupToFavoritesInternal(string groupId) 
		{
			if (groupId == null)
			{
				throw new ArgumentNullException($"{nameof(groupId)}");
			}
			
			string requestUri = GetGroupUrl(groupId) + "/addFavorite";
			
			using(HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, requestUri))
			{
				using(HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (!response.IsSuccessStatusCode)
					{
						// No body was sent, so null is passed as the request content.
						await CheckResponseStatus(response, requestUri, null).ConfigureAwait(false);
					}
						
				} 				
			}
		}
		
		public async Task CalculateWorkbookApplication(string calculationOwner)
		{
			// The cast picks the ResourceId overload, which defaults the type to Recalculate.
			await CalculateWorkbookApplication(calculationOwner, (ResourceId)null).ConfigureAwait(false);
		}

		public async Task CalculateWorkbookApplication(string calculationOwner, CalculationType calculationType)
		{
			// A null resource is passed, so no target resource is chosen.
			await CalculateWorkbookApplication(calculationOwner, calculationType, null).ConfigureAwait(false);
		}
		
		public async Task CalculateWorkbookApplication(string calculationOwner, ResourceId resourceId)
		{
			await CalculateWorkbookApplicationInternal(calculationOwner, CalculationType.Recalculate, resourceId).ConfigureAwait(false);
		}
		
		public async Task CalculateWorkbookApplication(string calculationOwner, CalculationType calculationType, ResourceId resourceId)
		{
			await CalculateWorkbookApplicationInternal(calculationOwner, calculationType, resourceId).ConfigureAwait(false);
		}
    }
}
