using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Workbooks;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		/// <summary>Gets a list of comments.</summary>
		/// <param name="parentId">The parent ID.</param>
		/// <returns>A list of comments.</returns>
		public virtual async Task<IList<Comment>> GetWorkbookComments(string parentId)
		{
			// Passing a null resourceId lets GetUri choose its default address prefix.
			return await GetWorkbookComments(parentId, null).ConfigureAwait(false);
		}

		/// <summary>Gets a list of comments.</summary>
		/// <param name="parentId">The parent ID.</param>
		/// <param name="resourceId">The resource ID.</param>
		/// <returns>A list of comments.</returns>
		public virtual async Task<IList<Comment>> GetWorkbookComments(string parentId, ResourceId resourceId)
		{
			return await GetWorkbookCommentsInternal(parentId, resourceId).ConfigureAwait(false);
		}

		private async Task<IList<Comment>> GetWorkbookCommentsInternal(string parentId, ResourceId resourceId)
		{
			if (parentId == null)
			{
				throw new ArgumentNullException("parentId");
			}

			// Only parentId is checked here; a null resourceId is still passed on to GetUri, which
			// decides the address prefix. Example: prefix "X" becomes "X/comments".
			string uri = GetUri(resourceId, parentId) + "/comments";
			
			// This list stays empty unless a successful response with a "value" array fills it, so
			// callers never receive null.
			IList<Comment> comments = new List<Comment>();

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri))
			using (HttpResponseMessage response = await SendRequest(request).ConfigureAwait(false))
			{
				if (response.IsSuccessStatusCode)
				{
					using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
					{
						// The cast assumes the top level of the body is a JSON object. The items
						// are read from its "value" array.
						JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

						// A null parse result yields an empty list rather than an error.
						if (jsonObject != null)
						{
							foreach (JsonObject item in jsonObject.GetArrayValues("value"))
							{
								Comment comment = new Comment(item);
								comments.Add(comment);
							}
						}
					}
				}
				else
				{
					// A failed status is reported through ThrowGraphException. If that call
					// returns without throwing, the caller gets the empty list.
					await ThrowGraphException(response, uri, null).ConfigureAwait(false);
				}
			}

			return comments;
		}

		/// <summary>Gets a list of comment replies.</summary>
		/// <param name="parentId">The parent ID.</param>
		/// <param name="commentId">The comment ID.</param>
		/// <param name="resourceId">The resource ID.</param>
		/// <returns>A list of comment replies.</returns>
		public virtual async Task<IList<CommentReply>> GetWorkbookCommentReplies(string parentId, string commentId, ResourceId resourceId)
		{
			return await GetWorkbookCommentRepliesInternal(parentId, commentId, resourceId).ConfigureAwait(false);
		}

		private async Task<IList<CommentReply>> GetWorkbookCommentRepliesInternal(string parentId, string commentId, ResourceId resourceId)
		{
			if (parentId == null)
			{
				throw new ArgumentNullException("parentId");
			}

			// Both ids must be non-null before the address is built, because each one is a path
			// segment.
			if (commentId == null)
			{
				throw new ArgumentNullException("commentId");
			}

			// commentId is joined into the path as given, without encoding. Example: "X" and "7"
			// give "X/comments/7/replies".
			string uri = GetUri(resourceId, parentId) + "/comments/" + commentId + "/replies";

			IList<CommentReply> comments = new List<CommentReply>();

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri))
			using (HttpResponseMessage response = await SendRequest(request).ConfigureAwait(false))
			{
				if (response.IsSuccessStatusCode)
				{
					using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
					{
						JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

						if (jsonObject != null)
						{
							foreach (JsonObject item in jsonObject.GetArrayValues("value"))
							{
								CommentReply comment = new CommentReply(item);
								comments.Add(comment);
							}
						}
					}
				}
				else
				{
					await ThrowGraphException(response, uri, null).ConfigureAwait(false);
				}
			}

			return comments;
		}

		/// <summary>Gets a list of named items.</summary>
		/// <param name="workbookId">The workbook ID.</param>
		/// <returns>A list of named items.</returns>
		public virtual async Task<IList<NamedItem>> GetWorkbookNamedItems(string workbookId)
		{
			// Null resource and query are passed to the three-argument overload, which does the
			// request.
			return await GetWorkbookNamedItems(workbookId, null, null).ConfigureAwait(false);
		}

		/// <summary>Gets a list of named items.</summary>
		/// <param name="workbookId">The workbook ID.</param>
		/// <param name="query">The query options.</param>
		/// <returns>A list of named items.</returns>
		public virtual async Task<IList<NamedItem>> GetWorkbookNamedItems(string workbookId, Query query)
		{
			return await GetWorkbookNamedItems(workbookId, null, query).ConfigureAwait(false);
		}
	}
}
