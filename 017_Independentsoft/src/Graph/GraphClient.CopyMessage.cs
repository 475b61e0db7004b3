using System;
using System.Net.Http;
using System.Threading.Tasks;
namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		/// <summary>
		/// Copies into parentReference without a resource ID; the Location URI is returned for
		/// tracking the copy.
		/// </summary>
		public async Task<string> CopyDriveItem(string driveId, string id, Independentsoft.Graph.Files.ItemReference parentReference)
		{
			return await CopyDriveItem(driveId, id, parentReference, (ResourceId)null).ConfigureAwait(continueOnCapturedContext: false);
		}
		public async Task<string> CopyDriveItem(string driveId, string id, ResourceId resourceId)
		{
			return await CopyDriveItem(driveId, id, (Independentsoft.Graph.Files.ItemReference)null, resourceId).ConfigureAwait(continueOnCapturedContext: false);
		}
		/// <summary>
		/// Asynchronously create a copy of a DriveItem.
		/// </summary>
		/// <param name="id">The ID of the DriveItem to be copied.</param>
		public async Task<string> CopyDriveItem(string driveId, string id, Independentsoft.Graph.Files.ItemReference parentReference, ResourceId resourceId)
		{
			return await CopyDriveItemInternal(driveId, id, parentReference, resourceId).ConfigureAwait(continueOnCapturedContext: false);
		}
		private async Task<string> CopyDriveItemInternal(string driveId, string id, Independentsoft.Graph.Files.ItemReference parentReference, ResourceId resourceId)
		{
			// Only the item ID is required; driveId, parentReference and resourceId may each be
			// null.
			if (id == null)
			{
				throw new ArgumentNullException(aip.stc(62880));
			}
			string path = GetDriveItemPath(resourceId, id) + aip.stc(62849);
			string text = aip.stc(706);
			// Each optional field is appended only when given; leaving both null sends a body with
			// neither field.
			if (parentReference != null)
			{
				text += JsonPair.CreateString(aip.stc(62859), parentReference.ToJson());
			}
			if (driveId != null)
			{
				text += JsonPair.CreateString(aip.stc(37158), driveId);
			}
			// Trims a trailing comma left by the last appended field, so the body stays well
			// formed whether none, one or both optional fields were added.
			text = text.TrimEnd(',');
			text += aip.stc(708);
			using HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, path);
			httpRequestMessage.Content = new StringContent(text, RequestEncoding, aip.stc(62243));
			using HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(continueOnCapturedContext: false);
			if (httpResponseMessage.IsSuccessStatusCode)
			{
				if (httpResponseMessage.Headers.Location != null && httpResponseMessage.Headers.Location.AbsoluteUri != null)
				{
					// The copy is tracked through the Location header; the part from the first
					// match of the marker onward is cut off. An index of zero or below (not found,
					// or at the very start) keeps the whole URI.
					int num = httpResponseMessage.Headers.Location.AbsoluteUri.IndexOf(aip.stc(722), StringComparison.Ordinal);
					return (num <= 0) ? httpResponseMessage.Headers.Location.AbsoluteUri : httpResponseMessage.Headers.Location.AbsoluteUri.Substring(0, num);
				}
			}
			else
			{
				// Error responses raise an exception built from the status, path and request body,
				// so a null return never means failure.
				await CreateAndThrowExceptionAsync(httpResponseMessage, path, text).ConfigureAwait(continueOnCapturedContext: false);
			}
			// Also reached when the request succeeds but no Location header is present, so callers
			// must handle a null result.
			return null;
		}
		/// <summary>
		/// Asynchronously copy a message to another folder within the current user's mailbox,
		/// based on a known folder name.
		/// </summary>
		/// <param name="id">The ID of the message to be copied.</param>
		/// <param name="destinationId">The destination folder.</param>
		public async Task<Independentsoft.Graph.Mails.Message> CopyMessage(string id, StandardMailboxFolder destinationId)
		{
			// A UserId built with no argument targets the current user's mailbox.
			return await CopyMessage(id, destinationId, new Independentsoft.Graph.Users.UserId()).ConfigureAwait(continueOnCapturedContext: false);
		}
		public async Task<Independentsoft.Graph.Mails.Message> CopyMessage(string id, StandardMailboxFolder destinationId, string userId)
		{
			return await CopyMessage(id, destinationId, new Independentsoft.Graph.Users.UserId(userId)).ConfigureAwait(continueOnCapturedContext: false);
		}
		/// <summary>
		/// Asynchronously copy a message to another folder within the user's mailbox,
		/// based on a known folder name.
		/// </summary>
		/// <param name="id">The ID of the message to be copied.</param>
		/// <param name="destinationId">The destination folder.</param>
		/// <param name="userId">The user id.</param>
		public async Task<Independentsoft.Graph.Mails.Message> CopyMessage(string id, StandardMailboxFolder destinationId, Independentsoft.Graph.Users.UserId userId)
		{
			// The standard folder is converted to a folder identifier string and sent through the
			// string-destination overload.
			return await CopyMessage(id, StandardMailboxFolderConverter.ToFolderId(destinationId), userId).ConfigureAwait(continueOnCapturedContext: false);
		}
		/// <summary>
		/// Asynchronously copy a message to another folder within the current user's mailbox.
		/// </summary>
		/// <param name="id">The ID of the message to be copied.</param>
		/// <param name="destination">The destination folder.</param>
		public async Task<Independentsoft.Graph.Mails.Message> CopyMessage(string id, string destination)
		{
			return await CopyMessage(id, destination, new Independentsoft.Graph.Users.UserId()).ConfigureAwait(continueOnCapturedContext: false);
		}
		public async Task<Independentsoft.Graph.Mails.Message> CopyMessage(string id, string destination, string userId)
		{
			return await CopyMessage(id, destination, new Independentsoft.Graph.Users.UserId(userId)).ConfigureAwait(continueOnCapturedContext: false);
		}
		/// <summary>
		/// Asynchronously copy a message to another folder within the user's mailbox.
		/// </summary>
		/// <param name="id">The ID of the message to be copied.</param>
		/// <param name="destination">The destination folder.</param>
		/// <param name="userId">The user id.</param>
		public async Task<Independentsoft.Graph.Mails.Message> CopyMessage(string id, string destination, Independentsoft.Graph.Users.UserId userId)
		{
			return await CopyMessageInternal(id, destination, userId).ConfigureAwait(continueOnCapturedContext: false);
		}
	}
}
