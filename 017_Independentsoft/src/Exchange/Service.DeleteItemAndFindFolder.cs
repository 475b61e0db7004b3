/*
 * Exposes folder search, item deletion and item archiving on the Service class through layers of
 * overloads that fill in defaults and funnel into one list-based worker per operation. The
 * FindFolder and DeleteItem workers build an XML request string from a command template plus the
 * caller's arguments, send it through Invoke, parse the HTTP response stream into response
 * objects, and turn a lone error response into a ServiceRequestException. Single-item overloads
 * wrap their argument in a one-element list, call the list worker and return its first entry.
 * Unless the caller gives them, FindFolder uses an all-properties shape, shallow traversal and no
 * restriction or paging, and DeleteItem uses HardDelete, SendToAllAndSaveCopy and AllOccurrences.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Independentsoft.Exchange
{
    public partial class Service
    {
		public FindFolderResponse FindFolder(FolderId parentFolderId, IList<PropertyPath> propertyPaths, Restriction restriction, FolderQueryTraversal traversal)
		{
			// The cast gives the null an explicit PageView type, so the call goes to the
			// five-argument property-path overload with no paging view.
			return FindFolder(parentFolderId, propertyPaths, restriction, (PageView)null, traversal);
		}

		public FindFolderResponse FindFolder(FolderId parentFolderId, IList<PropertyPath> propertyPaths, PageView view, FolderQueryTraversal traversal)
		{
			// Passes a null restriction, so the request gets no Restriction element but keeps the
			// given paging view and traversal.
			return FindFolder(parentFolderId, propertyPaths, null, view, traversal);
		}

		public FindFolderResponse FindFolder(FolderId parentFolderId, IList<PropertyPath> propertyPaths, Restriction restriction, PageView view, FolderQueryTraversal traversal)
		{
			// The requested property paths become the shape of the returned folders, in place of
			// the all-properties shape the other overloads use.
			FolderShape folderShape = new FolderShape(propertyPaths);

			return FindFolder(parentFolderId, folderShape, restriction, view, traversal);
		}

		public FindFolderResponse FindFolder(FolderId parentFolderId)
		{
			// With only a parent given, the search returns every property of the folders directly
			// under it, with no filter and no paging.
			FolderShape folderShape = new FolderShape(ShapeType.AllProperties);

			return FindFolder(parentFolderId, folderShape, null, null, FolderQueryTraversal.Shallow);
		}

		public FindFolderResponse FindFolder(FolderId parentFolderId, Restriction restriction)
		{
			FolderShape folderShape = new FolderShape(ShapeType.AllProperties);

			// Same defaults as the parent-only overload, but the restriction filters which child
			// folders come back.
			return FindFolder(parentFolderId, folderShape, restriction, null, FolderQueryTraversal.Shallow);
		}

		public FindFolderResponse FindFolder(FolderId parentFolderId, PageView view)
		{
			FolderShape folderShape = new FolderShape(ShapeType.AllProperties);

			return FindFolder(parentFolderId, folderShape, null, view, FolderQueryTraversal.Shallow);
		}

		public FindFolderResponse FindFolder(FolderId parentFolderId, FolderQueryTraversal traversal)
		{
			FolderShape folderShape = new FolderShape(ShapeType.AllProperties);

			// Traversal is the caller's choice here; shape, restriction and view keep their
			// defaults.
			return FindFolder(parentFolderId, folderShape, null, null, traversal);
		}

		public FindFolderResponse FindFolder(FolderId parentFolderId, Restriction restriction, PageView view)
		{
			FolderShape folderShape = new FolderShape(ShapeType.AllProperties);

			return FindFolder(parentFolderId, folderShape, restriction, view, FolderQueryTraversal.Shallow);
		}

		public FindFolderResponse FindFolder(FolderId parentFolderId, Restriction restriction, FolderQueryTraversal traversal)
		{
			FolderShape folderShape = new FolderShape(ShapeType.AllProperties);

			return FindFolder(parentFolderId, folderShape, restriction, null, traversal);
		}

		public FindFolderResponse FindFolder(FolderId parentFolderId, PageView view, FolderQueryTraversal traversal)
		{
			FolderShape folderShape = new FolderShape(ShapeType.AllProperties);

			return FindFolder(parentFolderId, folderShape, null, view, traversal);
		}

		public FindFolderResponse FindFolder(FolderId parentFolderId, Restriction restriction, PageView view, FolderQueryTraversal traversal)
		{
			FolderShape folderShape = new FolderShape(ShapeType.AllProperties);

			// Every argument but the shape comes from the caller; the shape is fixed to all
			// properties.
			return FindFolder(parentFolderId, folderShape, restriction, view, traversal);
		}

		public FindFolderResponse FindFolder(FolderId parentFolderId, FolderShape folderShape)
		{
			// The caller's shape is used as given; restriction and view stay null and traversal is
			// shallow.
			return FindFolder(parentFolderId, folderShape, null, null, FolderQueryTraversal.Shallow);
		}

		public FindFolderResponse FindFolder(FolderId parentFolderId, FolderShape folderShape, Restriction restriction)
		{
			return FindFolder(parentFolderId, folderShape, restriction, null, FolderQueryTraversal.Shallow);
		}

		public FindFolderResponse FindFolder(FolderId parentFolderId, FolderShape folderShape, PageView view)
		{
			return FindFolder(parentFolderId, folderShape, null, view, FolderQueryTraversal.Shallow);
		}

		public FindFolderResponse FindFolder(FolderId parentFolderId, FolderShape folderShape, FolderQueryTraversal traversal)
		{
			return FindFolder(parentFolderId, folderShape, null, null, traversal);
		}

		public FindFolderResponse FindFolder(FolderId parentFolderId, FolderShape folderShape, Restriction restriction, PageView view)
		{
			return FindFolder(parentFolderId, folderShape, restriction, view, FolderQueryTraversal.Shallow);
		}

		public FindFolderResponse FindFolder(FolderId parentFolderId, FolderShape folderShape, Restriction restriction, FolderQueryTraversal traversal)
		{
			return FindFolder(parentFolderId, folderShape, restriction, null, traversal);
		}

		public FindFolderResponse FindFolder(FolderId parentFolderId, FolderShape folderShape, PageView view, FolderQueryTraversal traversal)
		{
			return FindFolder(parentFolderId, folderShape, null, view, traversal);
		}

		public FindFolderResponse FindFolder(FolderId parentFolderId, FolderShape folderShape, Restriction restriction, PageView view, FolderQueryTraversal traversal)
		{
			// Wraps the single parent in a one-element list so that the list worker does all
			// request building and error handling.
			IList<FolderId> parentFolders = new List<FolderId>();
			parentFolders.Add(parentFolderId);

			IList<FindFolderResponse> responseList = FindFolder(parentFolders, folderShape, restriction, view, traversal);
			// A single parent yields at most one response, and a lone error response has already
			// been thrown as an exception, so entry 0 is the successful result for this parent.
			return responseList[0];
		}

		public IList<FindFolderResponse> FindFolder(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths)
		{
			return FindFolder(parentFolders, propertyPaths, null, null, FolderQueryTraversal.Shallow);
		}

		public IList<FindFolderResponse> FindFolder(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, Restriction restriction)
		{
			return FindFolder(parentFolders, propertyPaths, restriction, null, FolderQueryTraversal.Shallow);
		}

		public IList<FindFolderResponse> FindFolder(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, PageView view)
		{
			// Goes through the four-argument property-path overload, which supplies the shallow
			// traversal before reaching the five-argument one.
			return FindFolder(parentFolders, propertyPaths, null, view);
		}

		public IList<FindFolderResponse> FindFolder(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, FolderQueryTraversal traversal)
		{
			return FindFolder(parentFolders, propertyPaths, null, null, traversal);
		}

		public IList<FindFolderResponse> FindFolder(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, Restriction restriction, PageView view)
		{
			return FindFolder(parentFolders, propertyPaths, restriction, view, FolderQueryTraversal.Shallow);
		}

		public IList<FindFolderResponse> FindFolder(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, Restriction restriction, FolderQueryTraversal traversal)
		{
			return FindFolder(parentFolders, propertyPaths, restriction, null, traversal);
		}

		public IList<FindFolderResponse> FindFolder(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, PageView view, FolderQueryTraversal traversal)
		{
			return FindFolder(parentFolders, propertyPaths, null, view, traversal);
		}

		public IList<FindFolderResponse> FindFolder(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, Restriction restriction, PageView view, FolderQueryTraversal traversal)
		{
			// Converts the property paths into a FolderShape so that the shape-based list worker
			// can serialize them.
			FolderShape folderShape = new FolderShape(propertyPaths);

			return FindFolder(parentFolders, folderShape, restriction, view, traversal);
		}

		public IList<FindFolderResponse> FindFolder(IList<FolderId> parentFolders)
		{
			// Default list search: all properties, shallow, no restriction, no paging, applied to
			// each parent in the list.
			FolderShape folderShape = new FolderShape(ShapeType.AllProperties);

			return FindFolder(parentFolders, folderShape, null, null, FolderQueryTraversal.Shallow);
		}

		public IList<FindFolderResponse> FindFolder(IList<FolderId> parentFolders, Restriction restriction)
		{
			FolderShape folderShape = new FolderShape(ShapeType.AllProperties);

			return FindFolder(parentFolders, folderShape, restriction, null, FolderQueryTraversal.Shallow);
		}


		public IList<FindFolderResponse> FindFolder(IList<FolderId> parentFolders, PageView view)
		{
			FolderShape folderShape = new FolderShape(ShapeType.AllProperties);

			return FindFolder(parentFolders, folderShape, null, view, FolderQueryTraversal.Shallow);
		}

		public IList<FindFolderResponse> FindFolder(IList<FolderId> parentFolders, FolderQueryTraversal traversal)
		{
			FolderShape folderShape = new FolderShape(ShapeType.AllProperties);

			return FindFolder(parentFolders, folderShape, null, null, traversal);
		}

		public IList<FindFolderResponse> FindFolder(IList<FolderId> parentFolders, Restriction restriction, PageView view)
		{
			FolderShape folderShape = new FolderShape(ShapeType.AllProperties);

			return FindFolder(parentFolders, folderShape, restriction, view, FolderQueryTraversal.Shallow);
		}

		public IList<FindFolderResponse> FindFolder(IList<FolderId> parentFolders, Restriction restriction, FolderQueryTraversal traversal)
		{
			FolderShape folderShape = new FolderShape(ShapeType.AllProperties);

			return FindFolder(parentFolders, folderShape, restriction, null, traversal);
		}

		public IList<FindFolderResponse> FindFolder(IList<FolderId> parentFolders, PageView view, FolderQueryTraversal traversal)
		{
			FolderShape folderShape = new FolderShape(ShapeType.AllProperties);

			return FindFolder(parentFolders, folderShape, null, view, traversal);
		}

		public IList<FindFolderResponse> FindFolder(IList<FolderId> parentFolders, Restriction restriction, PageView view, FolderQueryTraversal traversal)
		{
			FolderShape folderShape = new FolderShape(ShapeType.AllProperties);

			return FindFolder(parentFolders, folderShape, restriction, view, traversal);
		}

		public IList<FindFolderResponse> FindFolder(IList<FolderId> parentFolders, FolderShape folderShape)
		{
			// Restriction and view stay null and traversal is shallow; only the shape comes from
			// the caller.
			return FindFolder(parentFolders, folderShape, null, null, FolderQueryTraversal.Shallow);
		}

		public IList<FindFolderResponse> FindFolder(IList<FolderId> parentFolders, FolderShape folderShape, Restriction restriction)
		{
			return FindFolder(parentFolders, folderShape, restriction, null, FolderQueryTraversal.Shallow);
		}

		public IList<FindFolderResponse> FindFolder(IList<FolderId> parentFolders, FolderShape folderShape, PageView view)
		{
			return FindFolder(parentFolders, folderShape, null, view, FolderQueryTraversal.Shallow);
		}

		public IList<FindFolderResponse> FindFolder(IList<FolderId> parentFolders, FolderShape folderShape, FolderQueryTraversal traversal)
		{
			return FindFolder(parentFolders, folderShape, null, null, traversal);
		}

		public IList<FindFolderResponse> FindFolder(IList<FolderId> parentFolders, FolderShape folderShape, Restriction restriction, PageView view)
		{
			return FindFolder(parentFolders, folderShape, restriction, view, FolderQueryTraversal.Shallow);
		}

		public IList<FindFolderResponse> FindFolder(IList<FolderId> parentFolders, FolderShape folderShape, Restriction restriction, FolderQueryTraversal traversal)
		{
			return FindFolder(parentFolders, folderShape, restriction, null, traversal);
		}

		public IList<FindFolderResponse> FindFolder(IList<FolderId> parentFolders, FolderShape folderShape, PageView view, FolderQueryTraversal traversal)
		{
			return FindFolder(parentFolders, folderShape, null, view, traversal);
		}

		public IList<FindFolderResponse> FindFolder(IList<FolderId> parentFolders, FolderShape folderShape, Restriction restriction, PageView view, FolderQueryTraversal traversal)
		{
			// A null list or an empty list is rejected before any request text is built, so no
			// call reaches the server without a parent folder.
			if (parentFolders == null)
			{
				throw new ArgumentNullException("parentFolders");
			}

			if (parentFolders.Count <= 0)
			{
				throw new ArgumentException("parentFolders must have minimum one element.");
			}

			// A null shape is replaced by the all-properties shape, so the shape step below always
			// has an object to serialize.
			if (folderShape == null)
			{
				folderShape = new FolderShape(ShapeType.AllProperties);
			}

			//prepare request string
			string requestString = "<m:ParentFolderIds>" + ParseFolderPathXml(parentFolders) + "</m:ParentFolderIds>";
			// The command template carries a {traversal} placeholder that is swapped for the text
			// form EnumUtil gives the traversal value.
			string cmd = Constants.FindFolderCmd.Replace("{traversal}", EnumUtil.ToString(traversal));
			
			if (folderShape != null)
			{
				//Add property first definitions
				RemoveFolderPropertyPaths(folderShape);

				//Add additional properties
				RemoveManagedFolderPropertyPaths(folderShape);

				// The shape is serialized only after the two calls above have run on it, so the
				// XML reflects the shape as it stands once they return.
				cmd += folderShape.ToString();
			}

			if (view != null)
			{
				// The element name depends on the view's runtime type: IndexedPageView gives
				// IndexedPageFolderView and FractionalPageView gives FractionalPageFolderView; any
				// other PageView subtype adds nothing to the request.
				if (view is IndexedPageView)
				{
					cmd += view.ToXml("IndexedPageFolderView");
				}
				else if (view is FractionalPageView)
				{
					cmd += view.ToXml("FractionalPageFolderView");
				}
			}

			if (restriction != null)
			{
				// The restriction's own XML is wrapped in an m:Restriction element and placed
				// after the shape and view.
				cmd += "<m:Restriction>" + restriction.ToString() + "</m:Restriction>";
			}

			// The parent folder ids go last, after shape, view and restriction, and the closing
			// template text ends the command; moving any append changes the order of elements in
			// the XML sent.
			cmd += requestString;
			cmd += Constants.FindFolderCmdEnd;

			IList<FindFolderResponse> responseList;
			
			try
			{
				// Invoke sends the command; both using blocks dispose the HTTP response and its
				// stream once parsing ends, even if parsing throws.
				using (HttpWebResponse webResponse = Invoke(cmd))
				using (Stream stream = webResponse.GetResponseStream())
				{
					// The stream is parsed while it is still open, into a list of
					// FindFolderResponse objects.
					responseList = FindFolderResponse(stream);
				}
			}
			catch (WebException e)
			{
				// Network and HTTP failures are converted by ParseWebException, which is given the
				// sent command along with the exception.
				throw ParseWebException(e, cmd);
			}
			catch (Exception)
			{
				// Any other exception is rethrown unchanged with its original stack trace.
				throw;
			}

			// Only a list of exactly one entry that is an error throws; with two parents where one
			// fails, the list of two is returned and the caller must check each entry's
			// ResponseClass.
			if (responseList.Count == 1 && responseList[0].ResponseClass == ResponseClass.Error)
			{
				// The raw response code is mapped to readable text for the exception, while the
				// server's message, XML and version info are passed through as they are.
				string responseCode = ResponseCodeMessages.GetErrorMessage(responseList[0].ResponseCode);
				string message = responseList[0].Message;
				string xmlMessage = responseList[0].XmlMessage;
				ServerVersionInfo serverVersioninfo = responseList[0].ServerVersionInfo;

				// The exception carries the command that was sent, so the caller can see which
				// request failed.
				throw new ServiceRequestException(responseCode, message, xmlMessage, cmd, serverVersioninfo);
			}

			return responseList;
		}

		public Response DeleteItem(ItemId itemId)
		{
			// Deletion defaults to HardDelete when no delete type is given.
			return DeleteItem(itemId, DeleteType.HardDelete);
		}

		public Response DeleteItem(ItemId itemId, DeleteType deleteType)
		{
			// Without an explicit choice, meeting cancellations are sent to all attendees with a
			// copy saved.
			return DeleteItem(itemId, deleteType, SendMeetingInvitations.SendToAllAndSaveCopy);
		}

		public Response DeleteItem(ItemId itemId, SendMeetingInvitations sendMeetingInvitations)
		{
			return DeleteItem(itemId, DeleteType.HardDelete, sendMeetingInvitations);
		}

		public Response DeleteItem(ItemId itemId, DeleteType deleteType, SendMeetingInvitations sendMeetingInvitations)
		{
			// Task occurrences default to AllOccurrences, which completes the full set of
			// arguments for the single-item worker.
			return DeleteItem(itemId, deleteType, sendMeetingInvitations, AffectedTaskOccurrences.AllOccurrences);
		}

		public Response DeleteItem(ItemId itemId, AffectedTaskOccurrences affectedTaskOccurrences)
		{
			return DeleteItem(itemId, DeleteType.HardDelete, SendMeetingInvitations.SendToAllAndSaveCopy, affectedTaskOccurrences);
		}

		public Response DeleteItem(ItemId itemId, DeleteType deleteType, AffectedTaskOccurrences affectedTaskOccurrences)
		{
			return  DeleteItem(itemId, deleteType, SendMeetingInvitations.SendToAllAndSaveCopy, affectedTaskOccurrences);
		}

		public Response DeleteItem(ItemId itemId, DeleteType deleteType, SendMeetingInvitations sendMeetingInvitations, AffectedTaskOccurrences affectedTaskOccurrences)
		{
			IList<ItemId> itemIds = new List<ItemId>();
			itemIds.Add(itemId);
			// The single id is sent as a one-element list; entry 0 is returned unless a lone error
			// was already thrown as an exception.
			IList<Response> responses = DeleteItem(itemIds, deleteType, sendMeetingInvitations, affectedTaskOccurrences);
			return responses[0];
		}

		public IList<Response> DeleteItem(IList<ItemId> items)
		{
			return DeleteItem(items, DeleteType.HardDelete);
		}

		public IList<Response> DeleteItem(IList<ItemId> items, DeleteType deleteType)
		{
			return DeleteItem(items, deleteType, SendMeetingInvitations.SendToAllAndSaveCopy);
		}

		public IList<Response> DeleteItem(IList<ItemId> items, SendMeetingInvitations sendMeetingInvitations)
		{
			// Hard delete and all task occurrences are filled in, with the caller's meeting
			// setting kept.
			return DeleteItem(items, DeleteType.HardDelete, sendMeetingInvitations, AffectedTaskOccurrences.AllOccurrences);
		}

		public IList<Response> DeleteItem(IList<ItemId> items, DeleteType deleteType, SendMeetingInvitations sendMeetingInvitations)
		{
			return DeleteItem(items, deleteType, sendMeetingInvitations, AffectedTaskOccurrences.AllOccurrences);
		}

		public IList<Response> DeleteItem(IList<ItemId> items, AffectedTaskOccurrences affectedTaskOccurrences)
		{
			return DeleteItem(items, DeleteType.HardDelete, SendMeetingInvitations.SendToAllAndSaveCopy, affectedTaskOccurrences);
		}

		public IList<Response> DeleteItem(IList<ItemId> items, DeleteType deleteType, AffectedTaskOccurrences affectedTaskOccurrences)
		{
			return  DeleteItem(items, deleteType, SendMeetingInvitations.SendToAllAndSaveCopy, affectedTaskOccurrences);
		}

		/// <summary>
		/// Unlike FindFolder, nothing here checks the id list; an empty list produces a request
		/// with an empty ItemIds element and the result depends on what comes back.
		/// </summary>
		public IList<Response> DeleteItem(IList<ItemId> items, DeleteType deleteType, SendMeetingInvitations sendMeetingInvitations, AffectedTaskOccurrences affectedTaskOccurrences)
		{
			string requestString = "";

			// Three placeholders in the command template are filled in: the delete type uses its
			// enum name directly, while the meeting and task settings go through EnumConverter's
			// formatting.
			requestString += Constants.DeleteItemCmd.Replace("{deletetype}", deleteType.ToString()).Replace("{sendmeetinginvitations}", EnumConverter.FormatSendMeetingInvitations(sendMeetingInvitations)).Replace("{affectedtaskoccurrences}", EnumConverter.FormatAffectedTaskOccurrences(affectedTaskOccurrences));

			requestString += "<m:ItemIds>";
			// Ids are appended in list order, each as the XML its GetItemString produces.
			for (int i = 0; i < items.Count; i++)
			{
				requestString += items[i].GetItemString();
			}
			requestString += "</m:ItemIds>";

			// The closing template text must follow the ItemIds element to complete the request.
			requestString += Constants.DeleteItemCmdEnd;

			IList<Response> responseList;
			
			try
			{
				// The same send-and-dispose pattern as FindFolder: the response and its stream are
				// released after parsing.
				using (HttpWebResponse webResponse = Invoke(requestString))
				using (Stream stream = webResponse.GetResponseStream())
				{
					// Responses are read from elements named DeleteItemResponseMessage in the
					// returned stream.
					responseList = ParseResponses(stream, "DeleteItemResponseMessage");
				}
			}
			catch (WebException e)
			{
				// The request string goes to ParseWebException together with the WebException, as
				// in FindFolder.
				throw ParseWebException(e, requestString);
			}
			catch (Exception)
			{
				throw;
			}

			// As in FindFolder, only a single error response throws; when several items are
			// deleted, failures stay in the returned list for the caller to inspect.
			if (responseList.Count == 1 && responseList[0].ResponseClass == ResponseClass.Error)
			{
				string responseCode = ResponseCodeMessages.GetErrorMessage(responseList[0].ResponseCode);
				string message = responseList[0].Message;
				string xmlMessage = responseList[0].XmlMessage;
				ServerVersionInfo serverVersioninfo = responseList[0].ServerVersionInfo;

				throw new ServiceRequestException(responseCode, message, xmlMessage, requestString, serverVersioninfo);
			}

			return responseList;
		}

		public ItemInfoResponse ArchiveItem(ItemId itemId, StandardFolder standardFolder)
		{
			// The well-known folder value is wrapped in a StandardFolderId so that the FolderId
			// overload can take it.
			return ArchiveItem(itemId, new StandardFolderId(standardFolder));
		}

		public ItemInfoResponse ArchiveItem(ItemId itemId, FolderId targetFolderId)
		{
			// Wraps the single id in a list, archives it through the list overload and returns the
			// first response.
			IList<ItemId> itemIds = new List<ItemId>();
			itemIds.Add(itemId);
			IList<ItemInfoResponse> responses = ArchiveItem(itemIds, targetFolderId);
			return responses[0];
		}

		public IList<ItemInfoResponse> ArchiveItem(IList<ItemId> items, StandardFolder standardFolder)
		{
			// Same wrapping for a list of items, leading to the same FolderId-based path.
			return ArchiveItem(items, new StandardFolderId(standardFolder));
		}

		public IList<ItemInfoResponse> ArchiveItem(IList<ItemId> items, FolderId targetFolderId)
		{
			// All archive overloads end in ExecuteArchiveItem with a list of ids and a target
			// folder id.
			return ExecuteArchiveItem(items, targetFolderId);
		}
    }
}
