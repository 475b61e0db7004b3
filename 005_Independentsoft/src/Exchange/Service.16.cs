using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace Independentsoft.Exchange
{
	/// <summary>
	///             Represents an Exchange service.
	///             </summary>
	public partial class Service
	{
		/// <summary>
		/// Builds and sends one UpdateFolder request for all the changes and returns one
		/// FolderInfoResponse per change, in the order the server reports them. A null list throws.
		/// An empty list is not rejected: the request is still sent, with no FolderChanges element
		/// at all.
		/// </summary>
		private IList<FolderInfoResponse> UpdateFolderPrivate(IList<FolderChange> folderChanges)
		{
			if (folderChanges == null)
			{
				throw new ArgumentNullException("folderChanges");
			}

			// The namespace is put on the operation element so that every child element written
			// below resolves to the message namespace.
			string soapBody = "<UpdateFolder xmlns=\"" + Namespace.MessageNS + "\">";

			// FolderChanges is written only when there is at least one change, so an empty list
			// yields a bare UpdateFolder element.
			if (folderChanges.Count > 0)
			{
				soapBody += "<FolderChanges>";

				for (int i = 0; i < folderChanges.Count; i++)
				{
					// Each FolderChange renders its own XML. The changes are concatenated in list
					// order, which is also the order of the responses.
					soapBody += folderChanges[i].ToString();
				}

				soapBody += "</FolderChanges>";
			}

			soapBody += "</UpdateFolder>";

			// This starts as an empty list, but it is always replaced by the parsed result
			// whenever no exception is thrown.
			IList<FolderInfoResponse> responses = new List<FolderInfoResponse>();

			try
			{
				using(HttpWebResponse response = GetHttpWebResponse(soapBody))
				{
					using(Stream stream = response.GetResponseStream())
					{
						// The element name must match the request kind. UpdateFolder results are
						// read from UpdateFolderResult, and GetFolder results from
						// GetFolderResult.
						responses = ProcessFolderInfoResponseMessage(stream, "UpdateFolderResult");
					}
				}
			}
			catch (WebException we)
			{
				// Transport failures are rewrapped with the SOAP body that was sent, so the
				// resulting exception carries the exact request that failed.
				ServiceRequestException se = GetWebExceptionServiceRequestException(we, soapBody);
				throw se;
			}
			catch (Exception)
			{
				// Any other exception propagates unchanged with its original stack trace.
				throw;
			}

			// The response is turned into an exception only when it holds exactly one entry and
			// that entry is an error. With two or more changes, failed entries stay in the
			// returned list beside the successful ones, so callers passing several changes must
			// check each ResponseClass themselves.
			if (responses.Count == 1 && responses[0].ResponseClass == ResponseClass.Error)
			{
				string code = ServiceRequestExceptionCode.GetString(responses[0].ResponseCode);
				string message = responses[0].Message;
				string schemaMessage = responses[0].XmlMessage;
				ServerVersionInfo serverVersion = responses[0].ServerVersionInfo;

				// The exception carries the server's code, message, schema message and version
				// along with the request body, so a failure can be diagnosed without re-sending.
				ServiceRequestException exception = new ServiceRequestException(code, message, schemaMessage, soapBody, serverVersion);

				throw exception;
			}

			return responses;
		}

		/// <summary>
		/// Builds and sends one GetFolder request for every id in the list. Unlike
		/// UpdateFolderPrivate, an empty list is rejected here before any request is built. A null
		/// list also throws.
		/// </summary>
		private IList<FolderInfoResponse> GetFoldersPrivate(IList<FolderId> folders, FolderShape folderShape)
		{
			if (folders == null)
			{
				throw new ArgumentNullException("folders");
			}

			if (folders.Count == 0)
			{
				throw new ArgumentException("folders parameter is empty array.");
			}

			// A null shape falls back to all property paths, the same default the public overloads
			// use. Passing null therefore fetches the full property set rather than failing.
			if (folderShape == null)
			{
				folderShape = new FolderShape(FolderPropertyPath.AllPropertyPaths);
			}

			string soapBody = "<GetFolder xmlns=\"" + Namespace.MessageNS + "\">";

			if (folderShape != null)
			{
				// The shape is checked before it is written. An invalid shape stops the call
				// before any network traffic.
				ValidateFolderShape(folderShape);
				// The shape goes into the body before the folder ids. GetFolder expects
				// FolderShape ahead of FolderIds, so swapping these two appends would produce a
				// request the server rejects.
				soapBody += folderShape.ToString();
			}

			string folderIds = GetFolderIds(folders);
			soapBody += folderIds;

			soapBody += "</GetFolder>";

            IList<FolderInfoResponse> responses = new List<FolderInfoResponse>();

            try
			{
				using(HttpWebResponse response = GetHttpWebResponse(soapBody))
				{
					using(Stream stream = response.GetResponseStream())
					{
						// The result element name here pairs with the GetFolder request built
						// above.
						responses = ProcessFolderInfoResponseMessage(stream, "GetFolderResult");
					}
				}
			}
			catch (WebException we)
			{
				// As in UpdateFolderPrivate, the WebException is replaced by a
				// ServiceRequestException that includes the request body.
				ServiceRequestException se = GetWebExceptionServiceRequestException(we, soapBody);
				throw se;
			}
			catch (Exception)
			{
				throw;
			}

			// The error rule matches UpdateFolderPrivate. A single requested folder that fails
			// raises ServiceRequestException. With several folders, per-folder errors come back
			// inside the list and nothing is thrown.
			if (responses.Count == 1 && responses[0].ResponseClass == ResponseClass.Error)
			{
				string code = ServiceRequestExceptionCode.GetString(responses[0].ResponseCode);
				string message = responses[0].Message;
				string schemaMessage = responses[0].XmlMessage;
				ServerVersionInfo serverVersion = responses[0].ServerVersionInfo;

				ServiceRequestException exception = new ServiceRequestException(code, message, schemaMessage, soapBody, serverVersion);

				throw exception;
			}

			return responses;
		}

		/// <summary>
		///             Gets an Exchange folder.
		///             </summary>
		///             <param name="folderId">Folder identifier string</param>
		public Folder GetFolder(string folderId)
		{
			// Defaults to every folder property path. This is the heaviest shape, and it matches
			// the shape used when null is passed further down.
			return GetFolder(folderId, new FolderShape(FolderPropertyPath.AllPropertyPaths));
		}

		/// <summary>
		///             Gets an Exchange folder.
		///             </summary>
		///             <param name="folderId">Folder identifier string</param>
		///             <param name="shapeType">Identifier only, Default or AllProperties</param>
		public Folder GetFolder(string folderId, ShapeType shapeType)
		{
			return GetFolder(folderId, new FolderShape(shapeType));
		}

		/// <summary>
		///             Gets an Exchange folder.
		///             </summary>
		///             <param name="folderId">Folder identifier string</param>
		///             <param name="propertyPaths">Collection of property paths</param>
		public Folder GetFolder(string folderId, IList<PropertyPath> propertyPaths)
		{
			return GetFolder(folderId, new FolderShape(propertyPaths));
		}

		/// <summary>
		///             Gets an Exchange folder.
		///             </summary>
		///             <param name="folderId">Folder identifier string</param>
		///             <param name="folderShape">FolderShape object</param>
		public Folder GetFolder(string folderId, FolderShape folderShape)
		{
			// The string id is wrapped as a FolderId. Its validity is decided by FolderId and by
			// the server, not here.
			FolderId id = new FolderId(folderId);
			return GetFolder(id, folderShape);
		}

		/// <summary>
		///             Gets an Exchange folder.
		///             </summary>
		///             <param name="standardFolder">Standard folder enumaration</param>
		public Folder GetFolder(StandardFolder standardFolder)
		{
			return GetFolder(standardFolder, new FolderShape(FolderPropertyPath.AllPropertyPaths));
		}

		/// <summary>
		///             Gets an Exchange folder.
		///             </summary>
		///             <param name="standardFolder">Standard folder enumaration</param>
		///             <param name="shapeType">Identifier only, Default or AllProperties</param>
		public Folder GetFolder(StandardFolder standardFolder, ShapeType shapeType)
		{
			return GetFolder(standardFolder, new FolderShape(shapeType));
		}

		/// <summary>
		///             Gets an Exchange folder.
		///             </summary>
		///             <param name="standardFolder">Standard folder enumaration</param>
		///             <param name="propertyPaths">Collection of property paths</param>
		public Folder GetFolder(StandardFolder standardFolder, IList<PropertyPath> propertyPaths)
		{
			return GetFolder(standardFolder, new FolderShape(propertyPaths));
		}

		/// <summary>
		///             Gets an Exchange folder.
		///             </summary>
		///             <param name="standardFolder">Standard folder enumaration</param>
		///             <param name="folderShape">FolderShape object</param>
		public Folder GetFolder(StandardFolder standardFolder, FolderShape folderShape)
		{
			// A well-known folder is addressed through StandardFolderId, so it goes through the
			// same FolderId path as an explicit id.
			FolderId folderId = new StandardFolderId(standardFolder);
			return GetFolder(folderId, folderShape);
		}

		/// <summary>
		///             Gets an Exchange folder.
		///             </summary>
		///             <param name="folderId">Folder identifier object</param>
		public Folder GetFolder(FolderId folderId)
		{
			// Same all-properties default as the string and StandardFolder overloads.
			return GetFolder(folderId, new FolderShape(FolderPropertyPath.AllPropertyPaths));
		}

		/// <summary>
		///             Gets an Exchange folder.
		///             </summary>
		///             <param name="folderId">Folder identifier object</param>
		///             <param name="shapeType">Identifier only, Default or AllProperties</param>
		public Folder GetFolder(FolderId folderId, ShapeType shapeType)
		{
			return GetFolder(folderId, new FolderShape(shapeType));
		}

		/// <summary>
		///             Gets an Exchange folder.
		///             </summary>
		///             <param name="folderId">Folder identifier object</param>
		///             <param name="propertyPaths">Collection of property paths</param>
		public Folder GetFolder(FolderId folderId, IList<PropertyPath> propertyPaths)
		{
			return GetFolder(folderId, new FolderShape(propertyPaths));
		}

		/// <summary>
		///             Gets an Exchange folder.
		///             </summary>
		///             <param name="folderId">Folder identifier object</param>
		///             <param name="folderShape">FolderShape object</param>
		public Folder GetFolder(FolderId folderId, FolderShape folderShape)
		{
			// A single id is sent through the list-based path, so it follows the same validation
			// and error handling as a batch.
			IList<FolderId> folders = new List<FolderId>();
			folders.Add(folderId);

			IList<FolderInfoResponse> responses = GetFolders(folders, folderShape);

			// This is reached only on success, because a single failed response has already thrown
			// inside GetFoldersPrivate. The folder is taken from the first folder of the first
			// response. A successful response that holds no folders would throw an index exception
			// here.
			return responses[0].Folders[0];
		}

		/// <summary>
		///             Gets an Exchange folder.
		///             </summary>
		///             <param name="folders">Collection of folders as identifier objects</param>
		public IList<FolderInfoResponse> GetFolders(IList<FolderId> folders)
		{
			// The batch default is also the full property set. For large batches, a ShapeType or
			// explicit property paths keep the response smaller.
			return GetFolders(folders, new FolderShape(FolderPropertyPath.AllPropertyPaths));
		}

		/// <summary>
		///             Gets an Exchange folder.
		///             </summary>
		///             <param name="folders">Collection of folders as identifier objects</param>
		///             <param name="shapeType">Identifier only, Default or AllProperties</param>
		public IList<FolderInfoResponse> GetFolders(IList<FolderId> folders, ShapeType shapeType)
		{
			return GetFolders(folders, new FolderShape(shapeType));
		}

		/// <summary>
		///             Gets an Exchange folder.
		///             </summary>
		///             <param name="folders">Collection of folders as identifier objects</param>
		///             <param name="propertyPaths">Collection of property paths</param>
		public IList<FolderInfoResponse> GetFolders(IList<FolderId> folders, IList<PropertyPath> propertyPaths)
		{
			return GetFolders(folders, new FolderShape(propertyPaths));
		}

		/// <summary>
		///             Gets an Exchange folder.
		///             </summary>
		///             <param name="folders">Collection of folders as identifier objects</param>
		///             <param name="folderShape">FolderShape object</param>
		public IList<FolderInfoResponse> GetFolders(IList<FolderId> folders, FolderShape folderShape)
		{
			// All public GetFolders overloads end here, so the empty-list and null checks apply to
			// every one of them.
			return GetFoldersPrivate(folders, folderShape);
		}

		/// <summary>
		///             Updates the specified folder. The updated folder is returning in FolderId object.
		///             </summary>
		///             <param name="folderId">FolderId object as a target folder</param>
		///             <param name="propertyToSet">Property to add to the target folder, if the target folder already has the Property specified it is replaced with the new Property</param>
		public FolderId UpdateFolder(FolderId folderId, Property propertyToSet)
		{
			FolderChange folderChange = new FolderChange(folderId, propertyToSet);
			return UpdateFolder(folderChange);
		}

		/// <summary>
		///             Updates the specified folder. The updated folder is returning in FolderId object.
		///             </summary>
		///             <param name="folderId">FolderId object as a target folder</param>
		///             <param name="propertyToDelete">Property to delete from the target folder</param>
		public FolderId UpdateFolder(FolderId folderId, PropertyPath propertyToDelete)
		{
			FolderChange folderChange = new FolderChange(folderId, propertyToDelete);
			return UpdateFolder(folderChange);
		}

		/// <summary>
		///             Updates the specified folder. The updated folder is returning in FolderId object.
		///             </summary>
		///             <param name="folderId">FolderId object as a target folder</param>
		///             <param name="propertyToSet">Property to add to the target folder, if the target folder already has the Property specified it is replaced with the new Property</param>
		///             <param name="propertyToDelete">Property to delete from the target folder</param>
		public FolderId UpdateFolder(FolderId folderId, Property propertyToSet, PropertyPath propertyToDelete)
		{
			FolderChange folderChange = new FolderChange(folderId, propertyToSet, propertyToDelete);
			return UpdateFolder(folderChange);
		}

		/// <summary>
		///             Updates the specified folder. The updated folder is returning in FolderId object.
		///             </summary>
		///             <param name="folderId">FolderId object as a target folder</param>
		///             <param name="propertiesToSet">Collection of properties to add to the target folder, if the target folder already has the Property specified it is replaced with the new Property</param>
		public FolderId UpdateFolder(FolderId folderId, IList<Property> propertiesToSet)
		{
			// An empty delete list is passed rather than null, so FolderChange always receives
			// both collections.
			return UpdateFolder(folderId, propertiesToSet, new List<PropertyPath>());
		}

		/// <summary>
		///             Updates the specified folder. The updated folder is returning in FolderId object.
		///             </summary>
		///             <param name="folderId">FolderId object as a target folder</param>
		///             <param name="propertiesToDelete">Collection of properties to delete from the target folder</param>
		public FolderId UpdateFolder(FolderId folderId, IList<PropertyPath> propertiesToDelete)
		{
			// Likewise, an empty set list is passed rather than null, so only deletions are sent.
			return UpdateFolder(folderId, new List<Property>(), propertiesToDelete);
		}

		/// <summary>
		///             Updates the specified folder. The updated folder is returning in FolderId object.
		///             </summary>
		///             <param name="folderId">FolderId object as a target folder</param>
		///             <param name="propertiesToSet">Collection of properties to add to the target folder, if the target folder already has the Property specified it is replaced with the new Property</param>
		///             <param name="propertiesToDelete">Collection of properties to delete from the target folder</param>
		public FolderId UpdateFolder(FolderId folderId, IList<Property> propertiesToSet, IList<PropertyPath> propertiesToDelete)
		{
			FolderChange folderChange = new FolderChange(folderId, propertiesToSet, propertiesToDelete);
			return UpdateFolder(folderChange);
		}

		/// <summary>
		///             Updates the specified folder. The updated folder is returning in FolderId object.
		///             </summary>
		///             <param name="folderChange">FolderChange object</param>
		public FolderId UpdateFolder(FolderChange folderChange)
		{
			// A single change is wrapped in a list so that it shares the batch path. With one
			// change, a server error surfaces as an exception rather than as an error entry.
			IList<FolderChange> folderChanges = new List<FolderChange>();
			folderChanges.Add(folderChange);

			IList<FolderInfoResponse> responses = UpdateFolder(folderChanges);

			// Only the id of the updated folder is returned, taken from the first response.
			// Callers needing other folder properties must fetch the folder again.
			return responses[0].Folders[0].FolderId;
		}

		/// <summary>
		///             Updates the specified folder. The updated folder is returning in FolderInfoResponse object.
		///             </summary>
		///             <param name="folderChanges">Collection of folder changes</param>
		public IList<FolderInfoResponse> UpdateFolder(IList<FolderChange> folderChanges)
		{
			// All UpdateFolder overloads end here. This list form is the only one that can return
			// per-change errors instead of throwing.
			return UpdateFolderPrivate(folderChanges);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertyToSet">Property to add to the target item, if the target item already has the Property specified it is replaced with the new Property</param>
		public ItemId UpdateItem(ItemId itemId, Property propertyToSet)
		{
			// A single property to set becomes one ItemChange, and the defaults of
			// UpdateItem(ItemChange) apply.
			ItemChange itemChange = new ItemChange(itemId, propertyToSet);
			return UpdateItem(itemChange);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertyToSet">Property to add to the target item, if the target item already has the Property specified it is replaced with the new Property</param>
		///             <param name="conflictResolution">Exchange conflict resolution mode</param>
		public ItemId UpdateItem(ItemId itemId, Property propertyToSet, ConflictResolution conflictResolution)
		{
			// Only conflict resolution is chosen by the caller. Disposition and meeting options
			// take their defaults in the ItemChange overload.
			ItemChange itemChange = new ItemChange(itemId, propertyToSet);
			return UpdateItem(itemChange, conflictResolution);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertyToSet">Property to add to the target item, if the target item already has the Property specified it is replaced with the new Property</param>
		///             <param name="messageDisposition">Exchange message disposition</param>
		public ItemId UpdateItem(ItemId itemId, Property propertyToSet, MessageDisposition messageDisposition)
		{
			// Only the disposition is chosen. Conflicts auto-resolve and no meeting notices are
			// sent.
			ItemChange itemChange = new ItemChange(itemId, propertyToSet);
			return UpdateItem(itemChange, messageDisposition);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertyToSet">Property to add to the target item, if the target item already has the Property specified it is replaced with the new Property</param>
		///             <param name="sendMeetingOption">Exchange send meeting option</param>
		public ItemId UpdateItem(ItemId itemId, Property propertyToSet, SendMeetingOption sendMeetingOption)
		{
			// Only the meeting option is chosen. The other options fall to the defaults of the
			// ItemChange overload that receives them.
			ItemChange itemChange = new ItemChange(itemId, propertyToSet);
			return UpdateItem(itemChange, sendMeetingOption);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertyToSet">Property to add to the target item, if the target item already has the Property specified it is replaced with the new Property</param>
		///             <param name="messageDisposition">Exchange message disposition</param>
		///             <param name="sentItemsFolderId">Folder Id of the sent items folder</param>
		public ItemId UpdateItem(ItemId itemId, Property propertyToSet, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			// The sent-items folder is passed along with the disposition. It only matters when the
			// disposition sends the item.
			ItemChange itemChange = new ItemChange(itemId, propertyToSet);
			return UpdateItem(itemChange, messageDisposition, sentItemsFolderId);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertyToSet">Property to add to the target item, if the target item already has the Property specified it is replaced with the new Property</param>
		///             <param name="sendMeetingOption">Exchange send meeting option</param>
		///             <param name="sentItemsFolderId">Folder Id of the sent items folder</param>
		public ItemId UpdateItem(ItemId itemId, Property propertyToSet, SendMeetingOption sendMeetingOption, FolderId sentItemsFolderId)
		{
			// The sent-items folder is passed along with the meeting option. The other settings
			// come from the receiving ItemChange overload.
			ItemChange itemChange = new ItemChange(itemId, propertyToSet);
			return UpdateItem(itemChange, sendMeetingOption, sentItemsFolderId);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertyToSet">Property to add to the target item, if the target item already has the Property specified it is replaced with the new Property</param>
		///             <param name="conflictResolution">Exchange conflict resolution</param>
		///             <param name="messageDisposition">Exchange message disposition</param>
		public ItemId UpdateItem(ItemId itemId, Property propertyToSet, ConflictResolution conflictResolution, MessageDisposition messageDisposition)
		{
			ItemChange itemChange = new ItemChange(itemId, propertyToSet);
			return UpdateItem(itemChange, conflictResolution, messageDisposition);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertyToSet">Property to add to the target item, if the target item already has the Property specified it is replaced with the new Property</param>
		///             <param name="conflictResolution">Exchange conflict resolution</param>
		///             <param name="sendMeetingOption">Exchange send meeting option</param>
		public ItemId UpdateItem(ItemId itemId, Property propertyToSet, ConflictResolution conflictResolution, SendMeetingOption sendMeetingOption)
		{
			ItemChange itemChange = new ItemChange(itemId, propertyToSet);
			return UpdateItem(itemChange, conflictResolution, sendMeetingOption);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertyToSet">Property to add to the target item, if the target item already has the Property specified it is replaced with the new Property</param>
		///             <param name="conflictResolution">Exchange conflict resolution</param>
		///             <param name="messageDisposition">Exchange message disposition</param>
		///             <param name="sentItemsFolderId">Folder Id of the sent items folder</param>
		public ItemId UpdateItem(ItemId itemId, Property propertyToSet, ConflictResolution conflictResolution, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			ItemChange itemChange = new ItemChange(itemId, propertyToSet);
			// All five options except the meeting option are supplied here. The meeting option is
			// filled in by the receiving overload.
			return UpdateItem(itemChange, conflictResolution, messageDisposition, sentItemsFolderId);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertyToSet">Property to add to the target item, if the target item already has the Property specified it is replaced with the new Property</param>
		///             <param name="conflictResolution">Exchange conflict resolution</param>
		///             <param name="sendMeetingOption">Exchange send meeting option</param>
		///             <param name="sentItemsFolderId">Folder Id of the sent items folder</param>
		public ItemId UpdateItem(ItemId itemId, Property propertyToSet, ConflictResolution conflictResolution, SendMeetingOption sendMeetingOption, FolderId sentItemsFolderId)
		{
			ItemChange itemChange = new ItemChange(itemId, propertyToSet);
			// All five options except the disposition are supplied here. The disposition is filled
			// in by the receiving overload.
			return UpdateItem(itemChange, conflictResolution, sendMeetingOption, sentItemsFolderId);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertyToDelete">Property to delete from the target item</param>
		public ItemId UpdateItem(ItemId itemId, PropertyPath propertyToDelete)
		{
			// A single property path to delete becomes one ItemChange, with the same defaults as a
			// set.
			ItemChange itemChange = new ItemChange(itemId, propertyToDelete);
			return UpdateItem(itemChange);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertyToDelete">Property to delete from the target item</param>
		///             <param name="conflictResolution">Exchange conflict resolution mode</param>
		public ItemId UpdateItem(ItemId itemId, PropertyPath propertyToDelete, ConflictResolution conflictResolution)
		{
			ItemChange itemChange = new ItemChange(itemId, propertyToDelete);
			return UpdateItem(itemChange, conflictResolution);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertyToDelete">Property to delete from the target item</param>
		///             <param name="messageDisposition">Exchange message disposition</param>
		public ItemId UpdateItem(ItemId itemId, PropertyPath propertyToDelete, MessageDisposition messageDisposition)
		{
			ItemChange itemChange = new ItemChange(itemId, propertyToDelete);
			return UpdateItem(itemChange, messageDisposition);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertyToDelete">Property to delete from the target item</param>
		///             <param name="sendMeetingOption">Exchange send meeting option</param>
		public ItemId UpdateItem(ItemId itemId, PropertyPath propertyToDelete, SendMeetingOption sendMeetingOption)
		{
			ItemChange itemChange = new ItemChange(itemId, propertyToDelete);
			return UpdateItem(itemChange, sendMeetingOption);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertyToDelete">Property to delete from the target item</param>
		///             <param name="messageDisposition">Exchange message disposition</param>
		///             <param name="sentItemsFolderId">Folder Id of the sent items folder</param>
		public ItemId UpdateItem(ItemId itemId, PropertyPath propertyToDelete, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			ItemChange itemChange = new ItemChange(itemId, propertyToDelete);
			return UpdateItem(itemChange, messageDisposition, sentItemsFolderId);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertyToDelete">Property to delete from the target item</param>
		///             <param name="sendMeetingOption">Exchange send meeting option</param>
		///             <param name="sentItemsFolderId">Folder Id of the sent items folder</param>
		public ItemId UpdateItem(ItemId itemId, PropertyPath propertyToDelete, SendMeetingOption sendMeetingOption, FolderId sentItemsFolderId)
		{
			ItemChange itemChange = new ItemChange(itemId, propertyToDelete);
			return UpdateItem(itemChange, sendMeetingOption, sentItemsFolderId);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertyToDelete">Property to delete from the target item</param>
		///             <param name="conflictResolution">Exchange conflict resolution mode</param>
		///             <param name="messageDisposition">Exchange message disposition</param>
		public ItemId UpdateItem(ItemId itemId, PropertyPath propertyToDelete, ConflictResolution conflictResolution, MessageDisposition messageDisposition)
		{
			ItemChange itemChange = new ItemChange(itemId, propertyToDelete);
			return UpdateItem(itemChange, conflictResolution, messageDisposition);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertyToDelete">Property to delete from the target item</param>
		///             <param name="conflictResolution">Exchange conflict resolution mode</param>
		///             <param name="sendMeetingOption">Exchange send meeting option</param>
		public ItemId UpdateItem(ItemId itemId, PropertyPath propertyToDelete, ConflictResolution conflictResolution, SendMeetingOption sendMeetingOption)
		{
			ItemChange itemChange = new ItemChange(itemId, propertyToDelete);
			return UpdateItem(itemChange, conflictResolution, sendMeetingOption);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertyToDelete">Property to delete from the target item</param>
		///             <param name="conflictResolution">Exchange conflict resolution mode</param>
		///             <param name="messageDisposition">Exchange message disposition</param>
		///             <param name="sentItemsFolderId">Folder Id of the sent items folder</param>
		public ItemId UpdateItem(ItemId itemId, PropertyPath propertyToDelete, ConflictResolution conflictResolution, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			ItemChange itemChange = new ItemChange(itemId, propertyToDelete);
			return UpdateItem(itemChange, conflictResolution, messageDisposition, sentItemsFolderId);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertyToDelete">Property to delete from the target item</param>
		///             <param name="conflictResolution">Exchange conflict resolution mode</param>
		///             <param name="sendMeetingOption">Exchange send meeting option</param>
		///             <param name="sentItemsFolderId">Folder Id of the sent items folder</param>
		public ItemId UpdateItem(ItemId itemId, PropertyPath propertyToDelete, ConflictResolution conflictResolution, SendMeetingOption sendMeetingOption, FolderId sentItemsFolderId)
		{
			ItemChange itemChange = new ItemChange(itemId, propertyToDelete);
			return UpdateItem(itemChange, conflictResolution, sendMeetingOption, sentItemsFolderId);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertiesToDelete">Collection of properties to delete from the target item</param>
		public ItemId UpdateItem(ItemId itemId, IList<PropertyPath> propertiesToDelete)
		{
			// A list of paths to delete becomes one ItemChange. It is sent as a single update, not
			// as one request per path.
			ItemChange itemChange = new ItemChange(itemId, propertiesToDelete);
			return UpdateItem(itemChange);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertiesToDelete">Collection of properties to delete from the target item</param>
		///             <param name="conflictResolution">Exchange conflict resolution mode</param>
		public ItemId UpdateItem(ItemId itemId, IList<PropertyPath> propertiesToDelete, ConflictResolution conflictResolution)
		{
			ItemChange itemChange = new ItemChange(itemId, propertiesToDelete);
			return UpdateItem(itemChange, conflictResolution);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertiesToDelete">Collection of properties to delete from the target item</param>
		///             <param name="messageDisposition">Exchange message disposition</param>
		public ItemId UpdateItem(ItemId itemId, IList<PropertyPath> propertiesToDelete, MessageDisposition messageDisposition)
		{
			ItemChange itemChange = new ItemChange(itemId, propertiesToDelete);
			return UpdateItem(itemChange, messageDisposition);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertiesToDelete">Collection of properties to delete from the target item</param>
		///             <param name="sendMeetingOption">Exchange send meeting option</param>
		public ItemId UpdateItem(ItemId itemId, IList<PropertyPath> propertiesToDelete, SendMeetingOption sendMeetingOption)
		{
			ItemChange itemChange = new ItemChange(itemId, propertiesToDelete);
			return UpdateItem(itemChange, sendMeetingOption);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertiesToDelete">Collection of properties to delete from the target item</param>
		///             <param name="messageDisposition">Exchange message disposition</param>
		///             <param name="sentItemsFolderId">Folder Id of the sent items folder</param>
		public ItemId UpdateItem(ItemId itemId, IList<PropertyPath> propertiesToDelete, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			ItemChange itemChange = new ItemChange(itemId, propertiesToDelete);
			return UpdateItem(itemChange, messageDisposition, sentItemsFolderId);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertiesToDelete">Collection of properties to delete from the target item</param>
		///             <param name="sendMeetingOption">Exchange send meeting option</param>
		///             <param name="sentItemsFolderId">Folder Id of the sent items folder</param>
		public ItemId UpdateItem(ItemId itemId, IList<PropertyPath> propertiesToDelete, SendMeetingOption sendMeetingOption, FolderId sentItemsFolderId)
		{
			ItemChange itemChange = new ItemChange(itemId, propertiesToDelete);
			return UpdateItem(itemChange, sendMeetingOption, sentItemsFolderId);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertiesToDelete">Collection of properties to delete from the target item</param>
		///             <param name="conflictResolution">Exchange conflict resolution</param>
		///             <param name="messageDisposition">Exchange message disposition</param>
		public ItemId UpdateItem(ItemId itemId, IList<PropertyPath> propertiesToDelete, ConflictResolution conflictResolution, MessageDisposition messageDisposition)
		{
			ItemChange itemChange = new ItemChange(itemId, propertiesToDelete);
			return UpdateItem(itemChange, conflictResolution, messageDisposition);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertiesToDelete">Collection of properties to delete from the target item</param>
		///             <param name="conflictResolution">Exchange conflict resolution</param>
		///             <param name="sendMeetingOption">Exchange send meeting option</param>
		public ItemId UpdateItem(ItemId itemId, IList<PropertyPath> propertiesToDelete, ConflictResolution conflictResolution, SendMeetingOption sendMeetingOption)
		{
			ItemChange itemChange = new ItemChange(itemId, propertiesToDelete);
			return UpdateItem(itemChange, conflictResolution, sendMeetingOption);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertiesToDelete">Collection of properties to delete from the target item</param>
		///             <param name="conflictResolution">Exchange conflict resolution</param>
		///             <param name="messageDisposition">Exchange message disposition</param>
		///             <param name="sentItemsFolderId">Folder Id of the sent items folder</param>
		public ItemId UpdateItem(ItemId itemId, IList<PropertyPath> propertiesToDelete, ConflictResolution conflictResolution, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			ItemChange itemChange = new ItemChange(itemId, propertiesToDelete);
			return UpdateItem(itemChange, conflictResolution, messageDisposition, sentItemsFolderId);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertiesToDelete">Collection of properties to delete from the target item</param>
		///             <param name="conflictResolution">Exchange conflict resolution</param>
		///             <param name="sendMeetingOption">Exchange send meeting option</param>
		///             <param name="sentItemsFolderId">Folder Id of the sent items folder</param>
		public ItemId UpdateItem(ItemId itemId, IList<PropertyPath> propertiesToDelete, ConflictResolution conflictResolution, SendMeetingOption sendMeetingOption, FolderId sentItemsFolderId)
		{
			ItemChange itemChange = new ItemChange(itemId, propertiesToDelete);
			return UpdateItem(itemChange, conflictResolution, sendMeetingOption, sentItemsFolderId);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertiesToSet">Collection of properties to add to the target item, if the target item already has the Property specified it is replaced with the new Property</param>
		public ItemId UpdateItem(ItemId itemId, IList<Property> propertiesToSet)
		{
			// A list of properties to set becomes one ItemChange, sent as a single update.
			ItemChange itemChange = new ItemChange(itemId, propertiesToSet);
			return UpdateItem(itemChange);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertiesToSet">Collection of properties to add to the target item, if the target item already has the Property specified it is replaced with the new Property</param>
		///             <param name="conflictResolution">Exchange conflict resolution mode</param>
		public ItemId UpdateItem(ItemId itemId, IList<Property> propertiesToSet, ConflictResolution conflictResolution)
		{
			ItemChange itemChange = new ItemChange(itemId, propertiesToSet);
			return UpdateItem(itemChange, conflictResolution);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertiesToSet">Collection of properties to add to the target item, if the target item already has the Property specified it is replaced with the new Property</param>
		///             <param name="messageDisposition">Exchange message disposition</param>
		public ItemId UpdateItem(ItemId itemId, IList<Property> propertiesToSet, MessageDisposition messageDisposition)
		{
			ItemChange itemChange = new ItemChange(itemId, propertiesToSet);
			return UpdateItem(itemChange, messageDisposition);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertiesToSet">Collection of properties to add to the target item, if the target item already has the Property specified it is replaced with the new Property</param>
		///             <param name="sendMeetingOption">Exchange send meeting option</param>
		public ItemId UpdateItem(ItemId itemId, IList<Property> propertiesToSet, SendMeetingOption sendMeetingOption)
		{
			ItemChange itemChange = new ItemChange(itemId, propertiesToSet);
			return UpdateItem(itemChange, sendMeetingOption);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertiesToSet">Collection of properties to add to the target item, if the target item already has the Property specified it is replaced with the new Property</param>
		///             <param name="messageDisposition">Exchange message disposition</param>
		///             <param name="sentItemsFolderId">Folder Id of the sent items folder</param>
		public ItemId UpdateItem(ItemId itemId, IList<Property> propertiesToSet, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			ItemChange itemChange = new ItemChange(itemId, propertiesToSet);
			return UpdateItem(itemChange, messageDisposition, sentItemsFolderId);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertiesToSet">Collection of properties to add to the target item, if the target item already has the Property specified it is replaced with the new Property</param>
		///             <param name="sendMeetingOption">Exchange send meeting option</param>
		///             <param name="sentItemsFolderId">Folder Id of the sent items folder</param>
		public ItemId UpdateItem(ItemId itemId, IList<Property> propertiesToSet, SendMeetingOption sendMeetingOption, FolderId sentItemsFolderId)
		{
			ItemChange itemChange = new ItemChange(itemId, propertiesToSet);
			return UpdateItem(itemChange, sendMeetingOption, sentItemsFolderId);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertiesToSet">Collection of properties to add to the target item, if the target item already has the Property specified it is replaced with the new Property</param>
		///             <param name="conflictResolution">Exchange conflict resolution</param>
		///             <param name="messageDisposition">Exchange message disposition</param>
		public ItemId UpdateItem(ItemId itemId, IList<Property> propertiesToSet, ConflictResolution conflictResolution, MessageDisposition messageDisposition)
		{
			ItemChange itemChange = new ItemChange(itemId, propertiesToSet);
			return UpdateItem(itemChange, conflictResolution, messageDisposition);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertiesToSet">Collection of properties to add to the target item, if the target item already has the Property specified it is replaced with the new Property</param>
		///             <param name="conflictResolution">Exchange conflict resolution</param>
		///             <param name="sendMeetingOption">Exchange send meeting option</param>
		public ItemId UpdateItem(ItemId itemId, IList<Property> propertiesToSet, ConflictResolution conflictResolution, SendMeetingOption sendMeetingOption)
		{
			ItemChange itemChange = new ItemChange(itemId, propertiesToSet);
			return UpdateItem(itemChange, conflictResolution, sendMeetingOption);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertiesToSet">Collection of properties to add to the target item, if the target item already has the Property specified it is replaced with the new Property</param>
		///             <param name="conflictResolution">Exchange conflict resolution</param>
		///             <param name="messageDisposition">Exchange message disposition</param>
		///             <param name="sentItemsFolderId">Folder Id of the sent items folder</param>
		public ItemId UpdateItem(ItemId itemId, IList<Property> propertiesToSet, ConflictResolution conflictResolution, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
		{
			ItemChange itemChange = new ItemChange(itemId, propertiesToSet);
			return UpdateItem(itemChange, conflictResolution, messageDisposition, sentItemsFolderId);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertiesToSet">Collection of properties to add to the target item, if the target item already has the Property specified it is replaced with the new Property</param>
		///             <param name="conflictResolution">Exchange conflict resolution</param>
		///             <param name="sendMeetingOption">Exchange send meeting option</param>
		///             <param name="sentItemsFolderId">Folder Id of the sent items folder</param>
		public ItemId UpdateItem(ItemId itemId, IList<Property> propertiesToSet, ConflictResolution conflictResolution, SendMeetingOption sendMeetingOption, FolderId sentItemsFolderId)
		{
			ItemChange itemChange = new ItemChange(itemId, propertiesToSet);
			return UpdateItem(itemChange, conflictResolution, sendMeetingOption, sentItemsFolderId);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemId">Item Id of the target item</param>
		///             <param name="propertiesToSet">Collection of properties to add to the target item, if the target item already has the Property specified it is replaced with the new Property</param>
		///             <param name="propertiesToDelete">Collection of properties to delete from the target item</param>
		///             <param name="propertiesToAppend">Collection of properties to append to the target item, if the target item already has the Property specified it is replaced with the new Property</param>
		///             <param name="conflictResolution">Exchange conflict resolution</param>
		///             <param name="messageDisposition">Exchange message disposition</param>
		///             <param name="sendMeetingOption">Exchange send meeting option</param>
		///             <param name="sentItemsFolderId">Folder Id of the sent items folder</param>
		public ItemId UpdateItem(ItemId itemId, IList<Property> propertiesToSet, IList<PropertyPath> propertiesToDelete, IList<Property> propertiesToAppend, ConflictResolution conflictResolution, MessageDisposition messageDisposition, SendMeetingOption sendMeetingOption, FolderId sentItemsFolderId)
		{
			// This is the only overload that builds a change with set, delete and append lists
			// together. Every option is passed through explicitly, with no defaults applied.
			ItemChange itemChange = new ItemChange(itemId, propertiesToSet, propertiesToDelete, propertiesToAppend);
			return UpdateItem(itemChange, conflictResolution, messageDisposition, sendMeetingOption, sentItemsFolderId);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemChange">ItemChange object</param>
		public ItemId UpdateItem(ItemChange itemChange)
		{
			// The defaults for an ItemChange are automatic conflict resolution, save without
			// sending, no meeting notices and no sent-items folder. A plain property update
			// therefore never sends mail or notifies attendees.
			return UpdateItem(itemChange, ConflictResolution.AutoResolve, MessageDisposition.SaveOnly, SendMeetingOption.SendToNone, null);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemChange">ItemChange object</param>
		///             <param name="conflictResolution">Exchange conflict resolution</param>
		public ItemId UpdateItem(ItemChange itemChange, ConflictResolution conflictResolution)
		{
			// Only conflict handling changes here. The item is still saved without sending, and no
			// meeting notice goes out.
			return UpdateItem(itemChange, conflictResolution, MessageDisposition.SaveOnly, SendMeetingOption.SendToNone, null);
		}

		/// <summary>
		///             Updates the specified item. The updated item is returning in ItemId object.
		///             </summary>
		///             <param name="itemChange">ItemChange object</param>
		///             <param name="messageDisposition">Exchange message disposition</param>
		public ItemId UpdateItem(ItemChange itemChange, MessageDisposition messageDisposition)
		{
			// Only the disposition changes here. Conflicts auto-resolve and meeting notices stay
			// off. When the disposition sends, no sent-items folder is given, so the server's own
			// choice applies.
			return UpdateItem(itemChange, ConflictResolution.AutoResolve, messageDisposition, SendMeetingOption.SendToNone, null);
		}
	}
}
