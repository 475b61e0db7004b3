/*
 * Builds SOAP request strings for folder searches, item deletion and item archiving, posts them
 * through CreatePostResponse, and turns the parsed replies into response objects. The many
 * FindFolder and DeleteItem overloads only fill in defaults and wrap single ids into one-element
 * lists. Each family ends in one list-based overload that does the real work: it appends XML
 * fragments in a fixed order, sends the request, parses the stream, and raises a
 * ServiceRequestException when the reply is a single Error response. ArchiveItem overloads resolve
 * a standard folder to a folder id and then hand the list to ArchiveItemInternal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Independentsoft.Exchange
{
	public partial class Service
	{
        /// <summary>
        /// Property-path overloads turn the caller's list into a FolderShape and pass null for
        /// whichever of restriction or view they do not take.
        /// </summary>
        public FindFolderResponse FindFolder(FolderId parentFolderId, IList<PropertyPath> propertyPaths, Restriction restriction, FolderQueryTraversal traversal)
		{
			return FindFolder(parentFolderId, propertyPaths, restriction, null, traversal);
		}

		public FindFolderResponse FindFolder(FolderId parentFolderId, IList<PropertyPath> propertyPaths, PageView view, FolderQueryTraversal traversal)
		{
			return FindFolder(parentFolderId, propertyPaths, null, view, traversal);
		}

		/// <summary>
		/// The FolderShape is built from the caller's paths here, so the shape-based overloads
		/// below never see the raw path list.
		/// </summary>
		public FindFolderResponse FindFolder(FolderId parentFolderId, IList<PropertyPath> propertyPaths, Restriction restriction, PageView view, FolderQueryTraversal traversal)
		{
			FolderShape folderShape = new FolderShape(propertyPaths);

			return FindFolder(parentFolderId, folderShape, restriction, view, traversal);
		}

		/// <summary>
		/// From here on, overloads that take no shape use an AllProperties shape. Any omitted
		/// restriction or view is passed as null, and an omitted traversal becomes Shallow, which
		/// searches only the direct children of the parent folder.
		/// </summary>
		public FindFolderResponse FindFolder(FolderId parentFolderId)
		{
			FolderShape folderShape = new FolderShape(ShapeType.AllProperties);

			return FindFolder(parentFolderId, folderShape, null, null, FolderQueryTraversal.Shallow);
		}

		public FindFolderResponse FindFolder(FolderId parentFolderId, Restriction restriction)
		{
			FolderShape folderShape = new FolderShape(ShapeType.AllProperties);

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

			return FindFolder(parentFolderId, folderShape, restriction, view, traversal);
		}

		/// <summary>
		/// Shape-based overloads pass the caller's FolderShape through unchanged. A null shape is
		/// replaced with AllProperties only in the five-argument list overload.
		/// </summary>
		public FindFolderResponse FindFolder(FolderId parentFolderId, FolderShape folderShape)
		{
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

		/// <summary>
		/// The single folder is wrapped in a one-element list, and the first parsed response is
		/// returned. With only one folder, an Error reply never reaches the caller as a response,
		/// because the list overload throws ServiceRequestException for a lone Error.
		/// </summary>
		public FindFolderResponse FindFolder(FolderId parentFolderId, FolderShape folderShape, Restriction restriction, PageView view, FolderQueryTraversal traversal)
		{
			IList<FindFolderResponse> responses   = null;
			IList<FolderId>           parentFolders = new List<FolderId>();
			parentFolders.Add(parentFolderId);
			responses = FindFolder(parentFolders, folderShape, restriction, view, traversal);
			return responses[0];
		}

		/// <summary>
		/// The list overloads mirror the single-folder ones but return the whole parsed list, one
		/// entry per response message in the reply.
		/// </summary>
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
			return FindFolder(parentFolders, propertyPaths, null, view, FolderQueryTraversal.Shallow);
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

		/// <summary>
		/// Paths become a FolderShape here before control reaches the overload that builds the
		/// request.
		/// </summary>
		public IList<FindFolderResponse> FindFolder(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, Restriction restriction, PageView view, FolderQueryTraversal traversal)
		{
			FolderShape folderShape = new FolderShape(propertyPaths);

			return FindFolder(parentFolders, folderShape, restriction, view, traversal);
		}

		/// <summary>
		/// The defaults match the single-folder overloads: AllProperties, no restriction, no paging
		/// and Shallow traversal.
		/// </summary>
		public IList<FindFolderResponse> FindFolder(IList<FolderId> parentFolders)
		{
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

		/// <summary>
		/// Every FindFolder overload ends here, and this is the only place the request is built and
		/// sent.
		/// </summary>
		public IList<FindFolderResponse> FindFolder(IList<FolderId> parentFolders, FolderShape folderShape, Restriction restriction, PageView view, FolderQueryTraversal traversal)
        {
            // Both argument checks run before any XML is built, so a null or empty folder list
            // never produces a request.
            if (parentFolders == null)
            {
				throw new ArgumentNullException("parentFolders");
			}

            if (parentFolders.Count < 1)
			{
				throw new ArgumentException("parentFolders");
			}

            // A null shape falls back to all properties, so the request always carries a
            // serialized shape.
            if (folderShape == null)
            {
                folderShape = new FolderShape(ShapeType.AllProperties);
            }

            // The folder ids are rendered up front but appended last, after the shape, view and
            // restriction, so the request keeps that element order.
            string parentFolderIds = GetFolderIds(parentFolders);

            string soapMessage = Soap.Header + Soap.Body11Start;

            // traversal.ToString() writes the enum member name, so Shallow becomes
            // Traversal="Shallow". Messages are the default namespace and the types prefix is
            // bound to the types namespace.
            soapMessage += @"<FindFolder Traversal=""" + traversal.ToString() + @""" xmlns=""" + Soap.MessagesNamespace + @""" xmlns:" + Soap.TypesPrefix + @"=""" + Soap.TypesNamespace + @"""><FolderShape>";

            if (folderShape != null)
            {
				// Both adjustments run on the shape before ToString, so the serialized shape
				// reflects whatever they change.
				FixPropertyPaths(folderShape);
				FixFolderShape(folderShape);
				soapMessage += folderShape.ToString();
            }

            // Only the two recognised view types produce XML. Any other PageView subclass is
            // dropped without notice and the search is sent unpaged.
            if (view != null)
            {
                if (view is IndexedPageView)
                {
                    // The same view object serializes under the element name passed in, which here
                    // is the folder-specific name for indexed paging.
                    soapMessage = soapMessage + view.Xml("IndexedPageFolderView");
                }
                else if (view is FractionalPageView)
                {
                    soapMessage = soapMessage + view.Xml("FractionalPageFolderView");
                }
            }

            if (restriction != null)
            {
                // The restriction's own XML is wrapped in a Restriction element between the view
                // and the parent folder ids.
                soapMessage = soapMessage + "<Restriction>";
                soapMessage += restriction.ToString();
                soapMessage = soapMessage + "</Restriction>";
            }

            soapMessage += parentFolderIds;

            soapMessage = soapMessage + "</FindFolder>";
            // Body11End closes what Soap.Header and Body11Start opened, so the message is complete
            // only after this line.
            soapMessage = soapMessage + Soap.Body11End;

            IList<FindFolderResponse> findFolderResponses;

            try
            {
                // The nested using blocks dispose the stream and the HTTP response even when
                // parsing throws.
                using (HttpWebResponse response = CreatePostResponse(soapMessage))
                {
                    using (Stream stream = response.GetResponseStream())
                    {
						findFolderResponses = ParseFindFolderResponses(stream);
                    }

                }
            }
            catch (WebException webException)
            {
                // A transport failure becomes a library exception built from the WebException and
                // the request XML that was sent.
                Exception exception = CreateExceptionFromWebException(webException, soapMessage);

                throw exception;
            }
            catch (Exception)
            {
                // Other exceptions, including parse errors, are rethrown with throw; so their
                // original stack trace survives.
                throw;
            }

			// Only a reply with exactly one response of class Error is converted to an exception.
			// With two parent folders where one fails, both responses are returned and the caller
			// must check ResponseClass on each entry.
			if(findFolderResponses.Count == 1 && findFolderResponses[0].ResponseClass == ResponseClass.Error)
			{
				// Enum.GetName gives the ResponseCode member name as a string for the exception.
				string            responseCode  = Enum.GetName(typeof(ResponseCode), findFolderResponses[0].ResponseCode);
				string            message       = findFolderResponses[0].Message;
                string            xmlMessage    = findFolderResponses[0].XmlMessage;
                ServerVersionInfo serverVersion = findFolderResponses[0].ServerVersionInfo;
				// The exception bundles the code, server message, response XML, the request that
				// was sent and the server version.
				ServiceRequestException exception = new ServiceRequestException(responseCode, message, xmlMessage, soapMessage, serverVersion);
				throw exception;
			}
			else
			{
				return findFolderResponses;
			}
		}

		/// <summary>
		/// By default a delete is a HardDelete, meeting cancellations use SendToAllAndSaveCopy, and
		/// task deletes use AllOccurrences. Each overload below substitutes exactly those values
		/// for the arguments it omits.
		/// </summary>
		public Response DeleteItem(ItemId itemId)
		{
			return DeleteItem(itemId, DeleteType.HardDelete);
		}

		public Response DeleteItem(ItemId itemId, DeleteType deleteType)
		{
			return DeleteItem(itemId, deleteType, SendMeetingInvitations.SendToAllAndSaveCopy);
		}

		public Response DeleteItem(ItemId itemId, SendMeetingInvitations sendMeetingInvitations)
		{
			return DeleteItem(itemId, DeleteType.HardDelete, sendMeetingInvitations);
		}

		public Response DeleteItem(ItemId itemId, DeleteType deleteType, SendMeetingInvitations sendMeetingInvitations)
		{
			return DeleteItem(itemId, deleteType, sendMeetingInvitations, AffectedTaskOccurrences.AllOccurrences);
		}

		public Response DeleteItem(ItemId itemId, AffectedTaskOccurrences affectedTaskOccurrences)
		{
			return DeleteItem(itemId, DeleteType.HardDelete, SendMeetingInvitations.SendToAllAndSaveCopy, affectedTaskOccurrences);
		}

		public Response DeleteItem(ItemId itemId, DeleteType deleteType, AffectedTaskOccurrences affectedTaskOccurrences)
		{
			return DeleteItem(itemId, deleteType, SendMeetingInvitations.SendToAllAndSaveCopy, affectedTaskOccurrences);
		}

		/// <summary>
		/// The single id is wrapped in a one-element list and the first response is returned. A
		/// lone Error reply surfaces as a ServiceRequestException, not as a returned Response.
		/// </summary>
		public Response DeleteItem(ItemId itemId, DeleteType deleteType, SendMeetingInvitations sendMeetingInvitations, AffectedTaskOccurrences affectedTaskOccurrences)
		{
			IList<Response> responses   = null;
			IList<ItemId>   itemIds     = new List<ItemId>();
			itemIds.Add(itemId);
			responses = DeleteItem(itemIds, deleteType, sendMeetingInvitations, affectedTaskOccurrences);
			return responses[0];
		}

		/// <summary>
		/// The list overloads take the same defaults as the single-item ones.
		/// </summary>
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
			return DeleteItem(items, deleteType, SendMeetingInvitations.SendToAllAndSaveCopy, affectedTaskOccurrences);
		}

		/// <summary>
		/// Every DeleteItem overload ends here. An empty item list is not rejected and still sends
		/// a request with an empty ItemIds element.
		/// </summary>
		public IList<Response> DeleteItem(IList<ItemId> items, DeleteType deleteType, SendMeetingInvitations sendMeetingInvitations, AffectedTaskOccurrences affectedTaskOccurrences)
		{
            string soapMessage = Soap.Header + Soap.Body11Start;
			// The three options become attributes. DeleteType uses its enum member name, and the
			// other two go through their extension helpers. The SendMeetingInvitations value is
			// written to the SendMeetingCancellations attribute through its calendar-item mapping.
			soapMessage += @"<DeleteItem DeleteType=""" + Enum.GetName(typeof(DeleteType), deleteType) + @""" SendMeetingCancellations=""" + SendMeetingInvitationsExtension.GetCalendarItemXmlValue(sendMeetingInvitations) + @""" AffectedTaskOccurrences=""" + AffectedTaskOccurrencesExtension.GetXmlValue(affectedTaskOccurrences) + @""" xmlns=""" + Soap.MessagesNamespace + @"""  xmlns:" + Soap.TypesPrefix + @"=""" + Soap.TypesNamespace + @"""><ItemIds>";

			int length = items.Count;
			// Each id is serialized with ToXml and appended in list order inside ItemIds.
			for(int i = 0; i < length; i++)
			{
				soapMessage += items[i].ToXml();
			}

			soapMessage += @"</ItemIds>";
			soapMessage += @"</DeleteItem>";
			soapMessage += Soap.Body11End;

			IList<Response> responses;

			try
			{
				using (HttpWebResponse response = CreatePostResponse(soapMessage))
                {
					using (Stream stream = response.GetResponseStream())
					{
						// The element name tells ParseResponses which response message elements to
						// collect from the reply.
						responses = ParseResponses(stream, "DeleteItemResponseMessage");
					}

                }
			}
			catch (WebException webException)
			{
				// Transport failures are converted the same way as in FindFolder, with the request
				// XML passed along.
				Exception exception = CreateExceptionFromWebException(webException, soapMessage);

				throw exception;
			}
			catch (Exception)
			{
				throw;
			}

            // The same single-error rule applies here. A batch delete with several items returns
            // per-item responses, including errors, rather than throwing.
            if (responses.Count == 1 && responses[0].ResponseClass == ResponseClass.Error)
			{
				string            responseCode          = Enum.GetName(typeof(ResponseCode), responses[0].ResponseCode);
				string            message               = responses[0].Message;
                string            xmlMessage            = responses[0].XmlMessage;
                ServerVersionInfo serverVersion         = responses[0].ServerVersionInfo;
				ServiceRequestException exception = new ServiceRequestException(responseCode, message, xmlMessage, soapMessage, serverVersion);

				throw exception;
			}
			else
			{
				return responses;
			}
		}

        /// <summary>
        /// A StandardFolder value is wrapped in a StandardFolderId, so both target forms share the
        /// FolderId path.
        /// </summary>
        public ItemInfoResponse ArchiveItem(ItemId itemId, StandardFolder standardFolder)
        {
            return ArchiveItem(itemId, new StandardFolderId(standardFolder));
        }

        /// <summary>
        /// The single id goes into a one-element list, and the first ItemInfoResponse from the list
        /// overload is returned.
        /// </summary>
        public ItemInfoResponse ArchiveItem(ItemId itemId, FolderId targetFolderId)
        {
			IList<ItemInfoResponse> responses   = null;
			IList<ItemId>           itemIds     = new List<ItemId>();
			itemIds.Add(itemId);
			responses = ArchiveItem(itemIds, targetFolderId);
			return responses[0];
		}

        public IList<ItemInfoResponse> ArchiveItem(IList<ItemId> items, StandardFolder standardFolder)
        {
            return ArchiveItem(items, new StandardFolderId(standardFolder));
        }

        /// <summary>
        /// All ArchiveItem overloads end in ArchiveItemInternal, which receives the item list and
        /// target folder unchanged.
        /// </summary>
        public IList<ItemInfoResponse> ArchiveItem(IList<ItemId> items, FolderId targetFolderId)
        {
            return ArchiveItemInternal(items, targetFolderId);
        }
	}
}
