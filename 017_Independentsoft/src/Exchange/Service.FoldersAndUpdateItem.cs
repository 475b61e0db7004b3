/*
 * Builds XML request text for fetching folders, updating folders, updating items and sending a
 * folder list with a destination folder id, sends it through Invoke, and parses the HTTP response
 * stream into FolderInfoResponse lists. The public overloads fill in a default shape or wrap a
 * single id or change into a one-element list, then hand off to three private senders. All three
 * senders follow one pattern: concatenate string-table fragments around serialized ids or changes,
 * invoke, parse, and turn a lone error response into a ServiceRequestException. Requests with
 * several entries return one result per entry, errors included, without throwing. Item updates
 * forward to overloads that take conflict, disposition and meeting options, and defaults are
 * filled in where a caller leaves them out.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using Independentsoft.Exchange.Autodiscover;

namespace Independentsoft.Exchange
{
    public partial class Service
    {
        #region TransferFolders

        /// <summary>
        /// Sends one request that carries a destination folder id and a list of folder ids, and
        /// returns the parsed per-folder responses. The request text is built in a fixed order:
        /// opening fragment, the wrapped destination id, the folder ids, then the closing fragment.
        /// Any reordering changes the XML sent.
        /// </summary>
        private IList<FolderInfoResponse> TransferFolders(IList<FolderId> folders, FolderId toFolderId)
        {
            // These locals are only filled on the single-error path below, where they feed the
            // ServiceRequestException.
            string responseMessage = null;
            string responseCode = null;
            string xmlResponseMessage = null;
            ServerVersionInfo serverVersionInfo = null;
            ServiceRequestException exception = null;

            // Serializes every folder id in the list into one XML string. It is appended after the
            // destination id, so it is built here but used later.
            string folderIds = ParseFolderPathXml(folders);

            string requestXml = StringTable.Get(67574);

            // The destination id's own XML sits between two fixed fragments. A null toFolderId
            // throws NullReferenceException at this call, before any network traffic.
            requestXml = requestXml + StringTable.Get(68468) + toFolderId.ToXml() + StringTable.Get(68473);

            requestXml += folderIds;

            requestXml += StringTable.Get(67437);

            IList<FolderInfoResponse> folderInfoResponses = null;

            try
            {
                // Both using blocks dispose the response and its stream once parsing ends,
                // including when the parser throws.
                using (HttpWebResponse response = Invoke(requestXml))
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        // The second argument is a string-table value specific to this operation.
                        // Each sender in this file passes a different one to the shared parser.
                        folderInfoResponses = FolderInfoResponse(stream, StringTable.Get(67411));
                    }
                }
            }
            catch (WebException e)
            {
                // Network-level failures are converted by ParseWebException, which also receives
                // the request text, and the converted exception is thrown in place of the
                // WebException.
                throw ParseWebException(e, requestXml);
            }
            catch (Exception)
            {
                throw;
            }

            // Only a response list of exactly one Error entry is thrown. For example, a request
            // for one folder that fails throws here, but a request for three folders with one
            // failure returns all three entries and leaves the caller to check each ResponseClass.
            if (folderInfoResponses.Count == 1 && folderInfoResponses[0].ResponseClass == ResponseClass.Error)
            {
                // The raw response code is mapped to readable text, and the exception also carries
                // the server XML, the message, the sent request and the server version for
                // diagnosis.
                responseCode = ResponseCodeMessages.GetErrorMessage(folderInfoResponses[0].ResponseCode);
                xmlResponseMessage = folderInfoResponses[0].XmlMessage;
                responseMessage = folderInfoResponses[0].Message;
                serverVersionInfo = folderInfoResponses[0].ServerVersionInfo;
                exception = new ServiceRequestException(responseCode, responseMessage, xmlResponseMessage, requestXml, serverVersionInfo);
                throw exception;
            }

            return folderInfoResponses;
        }

        #endregion

        #region GetFolder

        /// <summary>
        /// Fetches one folder by its id string with every property path in
        /// FolderPropertyPath.AllPropertyPaths. A new shape is created on each call, so callers
        /// never share a shape instance.
        /// </summary>
        public Folder GetFolder(string folderId)
        {
            return GetFolder(folderId, new FolderShape(FolderPropertyPath.AllPropertyPaths));
        }

        /// <summary>
        /// The ShapeType is wrapped in a FolderShape. All string-id overloads end in the
        /// FolderShape overload below.
        /// </summary>
        public Folder GetFolder(string folderId, ShapeType shapeType)
        {
            return GetFolder(folderId, new FolderShape(shapeType));
        }

        public Folder GetFolder(string folderId, IList<PropertyPath> propertyPaths)
        {
            return GetFolder(folderId, new FolderShape(propertyPaths));
        }

        public Folder GetFolder(string folderId, FolderShape folderShape)
        {
            // The raw string becomes a FolderId, so the string path and the FolderId path send
            // identical requests.
            FolderId id = new FolderId(folderId);
            return GetFolder(id, folderShape);
        }

        /// <summary>
        /// A well-known folder is requested with the full property set, the same default that the
        /// id-based overloads use.
        /// </summary>
        public Folder GetFolder(StandardFolder standardFolder)
        {
            return GetFolder(standardFolder, new FolderShape(FolderPropertyPath.AllPropertyPaths));
        }

        public Folder GetFolder(StandardFolder standardFolder, ShapeType shapeType)
        {
            return GetFolder(standardFolder, new FolderShape(shapeType));
        }

        public Folder GetFolder(StandardFolder standardFolder, IList<PropertyPath> propertyPaths)
        {
            return GetFolder(standardFolder, new FolderShape(propertyPaths));
        }

        public Folder GetFolder(StandardFolder standardFolder, FolderShape folderShape)
        {
            // The standard folder is wrapped in a StandardFolderId and routed through the FolderId
            // overload. Its serialized form therefore comes from StandardFolderId.
            return GetFolder(new StandardFolderId(standardFolder), folderShape);
        }

        /// <summary>
        /// This is the default-shape entry point for a FolderId, and it matches
        /// GetFolders(IList&lt;FolderId&gt;) in the properties it asks for.
        /// </summary>
        public Folder GetFolder(FolderId folderId)
        {
            return GetFolder(folderId, new FolderShape(FolderPropertyPath.AllPropertyPaths));
        }

        public Folder GetFolder(FolderId folderId, ShapeType shapeType)
        {
            return GetFolder(folderId, new FolderShape(shapeType));
        }

        public Folder GetFolder(FolderId folderId, IList<PropertyPath> propertyPaths)
        {
            return GetFolder(folderId, new FolderShape(propertyPaths));
        }

        /// <summary>
        /// Single-folder fetch built on the batch path: the id is put in a one-element list and the
        /// first folder of the first response is returned.
        /// </summary>
        public Folder GetFolder(FolderId folderId, FolderShape folderShape)
        {
            IList<FolderInfoResponse> folderResponses = null;

            IList<FolderId> folders = new List<FolderId>();
            folders.Add(folderId);

            // With exactly one id, an error reply is thrown inside RequestFolders, so execution
            // only continues here when that one response was not an error.
            folderResponses = GetFolders(folders, folderShape);

            // Assumes the response list and its Folders list each hold at least one entry. If
            // either is empty, the indexer throws ArgumentOutOfRangeException.
            return folderResponses[0].Folders[0];
        }

        /// <summary>
        /// Batch fetch with every property path. The result holds one FolderInfoResponse per entry
        /// the server returns, and per-entry errors are not thrown when more than one id is sent.
        /// </summary>
        public IList<FolderInfoResponse> GetFolders(IList<FolderId> folders)
        {
            return GetFolders(folders, new FolderShape(FolderPropertyPath.AllPropertyPaths));
        }

        public IList<FolderInfoResponse> GetFolders(IList<FolderId> folders, ShapeType shapeType)
        {
            return GetFolders(folders, new FolderShape(shapeType));
        }

        public IList<FolderInfoResponse> GetFolders(IList<FolderId> folders, IList<PropertyPath> propertyPaths)
        {
            return GetFolders(folders, new FolderShape(propertyPaths));
        }

        /// <summary>
        /// Every GetFolder and GetFolders overload reaches the server through this call.
        /// </summary>
        public IList<FolderInfoResponse> GetFolders(IList<FolderId> folders, FolderShape folderShape)
        {
            return RequestFolders(folders, folderShape);
        }

        /// <summary>
        /// Validates the id list, defaults the shape, builds the request as opening fragment,
        /// shape, ids and closing fragment, then sends and parses it with the shared error rule.
        /// </summary>
        private IList<FolderInfoResponse> RequestFolders(IList<FolderId> folders, FolderShape folderShape)
        {
            string responseMessage = null;
            string responseCode = null;
            string xmlResponseMessage = null;
            ServerVersionInfo serverVersionInfo = null;
            ServiceRequestException exception = null;

            // A null list fails fast with ArgumentNullException, and an empty list fails with
            // ArgumentException, so no request is ever sent without at least one id.
            if (folders == null)
            {
                throw new System.ArgumentNullException(StringTable.Get(67381));
            }

            if (folders.Count <= 0)
            {
                throw new System.ArgumentException(StringTable.Get(67389));
            }

            // A null shape is replaced by the full property set, so passing null behaves like the
            // one-argument GetFolders.
            if (folderShape == null)
            {
                folderShape = new FolderShape(FolderPropertyPath.AllPropertyPaths);
            }

            string requestXml = StringTable.Get(67344);

            if (folderShape != null)
            {
                // RemoveFolderPropertyPaths runs on the shape before it is serialized, so any
                // change it makes is reflected in the text appended next. Because it receives the
                // caller's shape object, any change it makes is also visible to the caller
                // afterwards.
                RemoveFolderPropertyPaths(folderShape);
                requestXml += folderShape.ToString();
            }

            // The ids follow the shape in the request, in the order of the caller's list.
            string folderIds = ParseFolderPathXml(folders);
            requestXml += folderIds;

            requestXml += StringTable.Get(71822);

            IList<FolderInfoResponse> folderInfoResponses = null;

            try
            {
                using (HttpWebResponse response = Invoke(requestXml))
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        // The parser receives this operation's own string-table value. Everything
                        // else about response handling matches TransferFolders.
                        folderInfoResponses = FolderInfoResponse(stream, StringTable.Get(71795));
                    }
                }
            }
            catch (WebException e)
            {
                throw ParseWebException(e, requestXml);
            }
            catch (Exception)
            {
                throw;
            }

            // As in the other senders, only a single Error response is thrown. Multi-folder
            // requests return partial failures inside the list.
            if (folderInfoResponses.Count == 1 && folderInfoResponses[0].ResponseClass == ResponseClass.Error)
            {
                responseCode = ResponseCodeMessages.GetErrorMessage(folderInfoResponses[0].ResponseCode);
                xmlResponseMessage = folderInfoResponses[0].XmlMessage;
                responseMessage = folderInfoResponses[0].Message;
                serverVersionInfo = folderInfoResponses[0].ServerVersionInfo;
                exception = new ServiceRequestException(responseCode, responseMessage, xmlResponseMessage, requestXml, serverVersionInfo);
                throw exception;
            }

            return folderInfoResponses;
        }

        #endregion

        #region UpdateFolder

        /// <summary>
        /// Sets one property on one folder by building a FolderChange and sending it as a
        /// one-change batch. Returns the folder id from the response.
        /// </summary>
        public FolderId UpdateFolder(FolderId folderId, Property propertyToSet)
        {
            FolderChange folderChange = new FolderChange(folderId, propertyToSet);

            return UpdateFolder(folderChange);
        }

        /// <summary>
        /// Same as the set overload, but the change deletes the given property path.
        /// </summary>
        public FolderId UpdateFolder(FolderId folderId, PropertyPath propertyToDelete)
        {
            FolderChange folderChange = new FolderChange(folderId, propertyToDelete);

            return UpdateFolder(folderChange);
        }

        /// <summary>
        /// One FolderChange can carry both a property to set and a path to delete, so both go out
        /// in a single request.
        /// </summary>
        public FolderId UpdateFolder(FolderId folderId, Property propertyToSet, PropertyPath propertyToDelete)
        {
            FolderChange folderChange = new FolderChange(folderId, propertyToSet, propertyToDelete);

            return UpdateFolder(folderChange);
        }

        public FolderId UpdateFolder(FolderId folderId, IList<Property> propertiesToSet)
        {
            // An empty delete list is passed instead of null, so the list overload always hands
            // FolderChange two non-null lists.
            return UpdateFolder(folderId, propertiesToSet, new List<PropertyPath>());
        }

        public FolderId UpdateFolder(FolderId folderId, IList<PropertyPath> propertiesToDelete)
        {
            // Mirror of the set-only list overload: the set list is empty and only deletions are
            // sent.
            return UpdateFolder(folderId, new List<Property>(), propertiesToDelete);
        }

        public FolderId UpdateFolder(FolderId folderId, IList<Property> propertiesToSet, IList<PropertyPath> propertiesToDelete)
        {
            FolderChange folderChange = new FolderChange(folderId, propertiesToSet, propertiesToDelete);

            return UpdateFolder(folderChange);
        }

        /// <summary>
        /// Wraps one change in a list, sends it, and returns the FolderId of the first folder in
        /// the first response.
        /// </summary>
        public FolderId UpdateFolder(FolderChange folderChange)
        {
            IList<FolderInfoResponse> folderResponses = null;

            IList<FolderChange> folders = new List<FolderChange>();
            folders.Add(folderChange);

            // With one change, a single Error response has already been thrown inside
            // UpdateFolders. Reaching the next line means the server reported a non-error result.
            folderResponses = UpdateFolder(folders);

            // Expects at least one response holding at least one folder. An empty list at either
            // level throws ArgumentOutOfRangeException.
            return folderResponses[0].Folders[0].FolderId;
        }

        /// <summary>
        /// Public batch entry point. It returns all per-change responses and throws only when the
        /// reply is a single error entry.
        /// </summary>
        public IList<FolderInfoResponse> UpdateFolder(IList<FolderChange> folderChanges)
        {
            return UpdateFolders(folderChanges);
        }

        /// <summary>
        /// Builds the update request from the change list: opening fragment, optionally a wrapped
        /// run of serialized changes, then the closing fragment. It then sends the request and
        /// applies the shared error rule.
        /// </summary>
        private IList<FolderInfoResponse> UpdateFolders(IList<FolderChange> folderChanges)
        {
            string responseMessage = null;
            string responseCode = null;
            string xmlResponseMessage = null;
            ServerVersionInfo serverVersionInfo = null;
            ServiceRequestException exception = null;

            // Null is rejected, but an empty list is accepted and produces a request with no
            // change block.
            if (folderChanges == null)
            {
                throw new System.ArgumentNullException(StringTable.Get(71764));
            }

            string requestXml = StringTable.Get(71770);

            // The wrapping fragments are added only when there is at least one change. For
            // example, two changes give opening, block start, change 1, change 2, block end and
            // closing, while zero changes give only opening and closing.
            if (folderChanges.Count > 0)
            {
                requestXml += StringTable.Get(72115);

                // Changes are serialized with their own ToString and concatenated in list order.
                // Response entries are indexed against that order.
                for (int i = 0; i < folderChanges.Count; i++)
                {
                    requestXml += folderChanges[i].ToString();
                }

                requestXml += StringTable.Get(72099);
            }

            requestXml += StringTable.Get(72092);

            IList<FolderInfoResponse> folderInfoResponses = null;

            try
            {
                using (HttpWebResponse response = Invoke(requestXml))
                {
                    using (Stream stream = response.GetResponseStream())
                    {
                        // Parsed with this operation's own string-table value. The network-error
                        // handling is the same as in the other senders.
                        folderInfoResponses = FolderInfoResponse(stream, StringTable.Get(72076));
                    }
                }
            }
            catch (WebException e)
            {
                throw ParseWebException(e, requestXml);
            }
            catch (Exception)
            {
                throw;
            }

            // A single Error response becomes a ServiceRequestException that carries the request
            // text. With several changes, failures stay in the returned list.
            if (folderInfoResponses.Count == 1 && folderInfoResponses[0].ResponseClass == ResponseClass.Error)
            {
                responseCode = ResponseCodeMessages.GetErrorMessage(folderInfoResponses[0].ResponseCode);
                xmlResponseMessage = folderInfoResponses[0].XmlMessage;
                responseMessage = folderInfoResponses[0].Message;
                serverVersionInfo = folderInfoResponses[0].ServerVersionInfo;
                exception = new ServiceRequestException(responseCode, responseMessage, xmlResponseMessage, requestXml, serverVersionInfo);
                throw exception;
            }

            return folderInfoResponses;
        }

        #endregion

        #region UpdateItem

        /// <summary>
        /// Sets one property on an item with the default options supplied by
        /// UpdateItem(ItemChange): AutoResolve, SaveOnly, SendToNone and a null sent-items folder.
        /// </summary>
        public ItemId UpdateItem(ItemId itemId, Property propertyToSet)
        {
            ItemChange itemChange = new ItemChange(itemId, propertyToSet);
            return UpdateItem(itemChange);
        }

        /// <summary>
        /// Only the conflict resolution is chosen here. The ItemChange overload it calls keeps
        /// SaveOnly and SendToNone for the rest.
        /// </summary>
        public ItemId UpdateItem(ItemId itemId, Property propertyToSet, ConflictResolution conflictResolution)
        {
            ItemChange itemChange = new ItemChange(itemId, propertyToSet);
            return UpdateItem(itemChange, conflictResolution);
        }

        /// <summary>
        /// Only the message disposition is given, so the ItemChange overload fills in AutoResolve
        /// and SendToNone.
        /// </summary>
        public ItemId UpdateItem(ItemId itemId, Property propertyToSet, MessageDisposition messageDisposition)
        {
            ItemChange itemChange = new ItemChange(itemId, propertyToSet);
            return UpdateItem(itemChange, messageDisposition);
        }

        public ItemId UpdateItem(ItemId itemId, Property propertyToSet, SendMeetingOption sendMeetingOption)
        {
            ItemChange itemChange = new ItemChange(itemId, propertyToSet);
            return UpdateItem(itemChange, sendMeetingOption);
        }

        /// <summary>
        /// The sent-items folder id is passed together with the message disposition. Every overload
        /// that takes it forwards it unchanged.
        /// </summary>
        public ItemId UpdateItem(ItemId itemId, Property propertyToSet, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
        {
            ItemChange itemChange = new ItemChange(itemId, propertyToSet);
            return UpdateItem(itemChange, messageDisposition, sentItemsFolderId);
        }

        public ItemId UpdateItem(ItemId itemId, Property propertyToSet, SendMeetingOption sendMeetingOption, FolderId sentItemsFolderId)
        {
            ItemChange itemChange = new ItemChange(itemId, propertyToSet);
            return UpdateItem(itemChange, sendMeetingOption, sentItemsFolderId);
        }

        public ItemId UpdateItem(ItemId itemId, Property propertyToSet, ConflictResolution conflictResolution, MessageDisposition messageDisposition)
        {
            ItemChange itemChange = new ItemChange(itemId, propertyToSet);
            return UpdateItem(itemChange, conflictResolution, messageDisposition);
        }

        public ItemId UpdateItem(ItemId itemId, Property propertyToSet, ConflictResolution conflictResolution, SendMeetingOption sendMeetingOption)
        {
            ItemChange itemChange = new ItemChange(itemId, propertyToSet);
            return UpdateItem(itemChange, conflictResolution, sendMeetingOption);
        }

        public ItemId UpdateItem(ItemId itemId, Property propertyToSet, ConflictResolution conflictResolution, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
        {
            ItemChange itemChange = new ItemChange(itemId, propertyToSet);
            return UpdateItem(itemChange, conflictResolution, messageDisposition, sentItemsFolderId);
        }

        public ItemId UpdateItem(ItemId itemId, Property propertyToSet, ConflictResolution conflictResolution, SendMeetingOption sendMeetingOption, FolderId sentItemsFolderId)
        {
            ItemChange itemChange = new ItemChange(itemId, propertyToSet);
            return UpdateItem(itemChange, conflictResolution, sendMeetingOption, sentItemsFolderId);
        }

        /// <summary>
        /// Deletes one property path from the item. Like the set overloads, it builds an ItemChange
        /// first and forwards the options as given.
        /// </summary>
        public ItemId UpdateItem(ItemId itemId, PropertyPath propertyToDelete)
        {
            ItemChange itemChange = new ItemChange(itemId, propertyToDelete);
            return UpdateItem(itemChange);
        }

        public ItemId UpdateItem(ItemId itemId, PropertyPath propertyToDelete, ConflictResolution conflictResolution)
        {
            ItemChange itemChange = new ItemChange(itemId, propertyToDelete);
            return UpdateItem(itemChange, conflictResolution);
        }

        public ItemId UpdateItem(ItemId itemId, PropertyPath propertyToDelete, MessageDisposition messageDisposition)
        {
            ItemChange itemChange = new ItemChange(itemId, propertyToDelete);
            return UpdateItem(itemChange, messageDisposition);
        }

        public ItemId UpdateItem(ItemId itemId, PropertyPath propertyToDelete, SendMeetingOption sendMeetingOption)
        {
            ItemChange itemChange = new ItemChange(itemId, propertyToDelete);
            return UpdateItem(itemChange, sendMeetingOption);
        }

        /// <summary>
        /// Same forwarding as the set variant with disposition and sent-items folder, but the
        /// change holds a delete instead of a set.
        /// </summary>
        public ItemId UpdateItem(ItemId itemId, PropertyPath propertyToDelete, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
        {
            ItemChange itemChange = new ItemChange(itemId, propertyToDelete);
            return UpdateItem(itemChange, messageDisposition, sentItemsFolderId);
        }

        public ItemId UpdateItem(ItemId itemId, PropertyPath propertyToDelete, SendMeetingOption sendMeetingOption, FolderId sentItemsFolderId)
        {
            ItemChange itemChange = new ItemChange(itemId, propertyToDelete);
            return UpdateItem(itemChange, sendMeetingOption, sentItemsFolderId);
        }

        public ItemId UpdateItem(ItemId itemId, PropertyPath propertyToDelete, ConflictResolution conflictResolution, MessageDisposition messageDisposition)
        {
            ItemChange itemChange = new ItemChange(itemId, propertyToDelete);
            return UpdateItem(itemChange, conflictResolution, messageDisposition);
        }

        public ItemId UpdateItem(ItemId itemId, PropertyPath propertyToDelete, ConflictResolution conflictResolution, SendMeetingOption sendMeetingOption)
        {
            ItemChange itemChange = new ItemChange(itemId, propertyToDelete);
            return UpdateItem(itemChange, conflictResolution, sendMeetingOption);
        }

        public ItemId UpdateItem(ItemId itemId, PropertyPath propertyToDelete, ConflictResolution conflictResolution, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
        {
            ItemChange itemChange = new ItemChange(itemId, propertyToDelete);
            return UpdateItem(itemChange, conflictResolution, messageDisposition, sentItemsFolderId);
        }

        public ItemId UpdateItem(ItemId itemId, PropertyPath propertyToDelete, ConflictResolution conflictResolution, SendMeetingOption sendMeetingOption, FolderId sentItemsFolderId)
        {
            ItemChange itemChange = new ItemChange(itemId, propertyToDelete);
            return UpdateItem(itemChange, conflictResolution, sendMeetingOption, sentItemsFolderId);
        }

        /// <summary>
        /// Deletes several property paths in one change. This family of overloads follows the same
        /// option pattern as the single-path ones.
        /// </summary>
        public ItemId UpdateItem(ItemId itemId, IList<PropertyPath> propertiesToDelete)
        {
            ItemChange itemChange = new ItemChange(itemId, propertiesToDelete);
            return UpdateItem(itemChange);
        }

        public ItemId UpdateItem(ItemId itemId, IList<PropertyPath> propertiesToDelete, ConflictResolution conflictResolution)
        {
            ItemChange itemChange = new ItemChange(itemId, propertiesToDelete);
            return UpdateItem(itemChange, conflictResolution);
        }

        public ItemId UpdateItem(ItemId itemId, IList<PropertyPath> propertiesToDelete, MessageDisposition messageDisposition)
        {
            ItemChange itemChange = new ItemChange(itemId, propertiesToDelete);
            return UpdateItem(itemChange, messageDisposition);
        }

        public ItemId UpdateItem(ItemId itemId, IList<PropertyPath> propertiesToDelete, SendMeetingOption sendMeetingOption)
        {
            ItemChange itemChange = new ItemChange(itemId, propertiesToDelete);
            return UpdateItem(itemChange, sendMeetingOption);
        }

        public ItemId UpdateItem(ItemId itemId, IList<PropertyPath> propertiesToDelete, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
        {
            ItemChange itemChange = new ItemChange(itemId, propertiesToDelete);
            return UpdateItem(itemChange, messageDisposition, sentItemsFolderId);
        }

        /// <summary>
        /// The meeting option and sent-items folder are forwarded unchanged to the matching
        /// ItemChange overload.
        /// </summary>
        public ItemId UpdateItem(ItemId itemId, IList<PropertyPath> propertiesToDelete, SendMeetingOption sendMeetingOption, FolderId sentItemsFolderId)
        {
            ItemChange itemChange = new ItemChange(itemId, propertiesToDelete);
            return UpdateItem(itemChange, sendMeetingOption, sentItemsFolderId);
        }

        public ItemId UpdateItem(ItemId itemId, IList<PropertyPath> propertiesToDelete, ConflictResolution conflictResolution, MessageDisposition messageDisposition)
        {
            ItemChange itemChange = new ItemChange(itemId, propertiesToDelete);
            return UpdateItem(itemChange, conflictResolution, messageDisposition);
        }

        public ItemId UpdateItem(ItemId itemId, IList<PropertyPath> propertiesToDelete, ConflictResolution conflictResolution, SendMeetingOption sendMeetingOption)
        {
            ItemChange itemChange = new ItemChange(itemId, propertiesToDelete);
            return UpdateItem(itemChange, conflictResolution, sendMeetingOption);
        }

        public ItemId UpdateItem(ItemId itemId, IList<PropertyPath> propertiesToDelete, ConflictResolution conflictResolution, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
        {
            ItemChange itemChange = new ItemChange(itemId, propertiesToDelete);
            return UpdateItem(itemChange, conflictResolution, messageDisposition, sentItemsFolderId);
        }

        public ItemId UpdateItem(ItemId itemId, IList<PropertyPath> propertiesToDelete, ConflictResolution conflictResolution, SendMeetingOption sendMeetingOption, FolderId sentItemsFolderId)
        {
            ItemChange itemChange = new ItemChange(itemId, propertiesToDelete);
            return UpdateItem(itemChange, conflictResolution, sendMeetingOption, sentItemsFolderId);
        }

        /// <summary>
        /// Sets several properties in one ItemChange with the default options from
        /// UpdateItem(ItemChange).
        /// </summary>
        public ItemId UpdateItem(ItemId itemId, IList<Property> propertiesToSet)
        {
            ItemChange itemChange = new ItemChange(itemId, propertiesToSet);
            return UpdateItem(itemChange);
        }

        public ItemId UpdateItem(ItemId itemId, IList<Property> propertiesToSet, ConflictResolution conflictResolution)
        {
            ItemChange itemChange = new ItemChange(itemId, propertiesToSet);
            return UpdateItem(itemChange, conflictResolution);
        }

        public ItemId UpdateItem(ItemId itemId, IList<Property> propertiesToSet, MessageDisposition messageDisposition)
        {
            ItemChange itemChange = new ItemChange(itemId, propertiesToSet);
            return UpdateItem(itemChange, messageDisposition);
        }

        public ItemId UpdateItem(ItemId itemId, IList<Property> propertiesToSet, SendMeetingOption sendMeetingOption)
        {
            ItemChange itemChange = new ItemChange(itemId, propertiesToSet);
            return UpdateItem(itemChange, sendMeetingOption);
        }

        public ItemId UpdateItem(ItemId itemId, IList<Property> propertiesToSet, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
        {
            ItemChange itemChange = new ItemChange(itemId, propertiesToSet);
            return UpdateItem(itemChange, messageDisposition, sentItemsFolderId);
        }

        public ItemId UpdateItem(ItemId itemId, IList<Property> propertiesToSet, SendMeetingOption sendMeetingOption, FolderId sentItemsFolderId)
        {
            ItemChange itemChange = new ItemChange(itemId, propertiesToSet);
            return UpdateItem(itemChange, sendMeetingOption, sentItemsFolderId);
        }

        /// <summary>
        /// Conflict resolution and message disposition are both given, and the ItemChange overload
        /// supplies the remaining defaults.
        /// </summary>
        public ItemId UpdateItem(ItemId itemId, IList<Property> propertiesToSet, ConflictResolution conflictResolution, MessageDisposition messageDisposition)
        {
            ItemChange itemChange = new ItemChange(itemId, propertiesToSet);
            return UpdateItem(itemChange, conflictResolution, messageDisposition);
        }

        public ItemId UpdateItem(ItemId itemId, IList<Property> propertiesToSet, ConflictResolution conflictResolution, SendMeetingOption sendMeetingOption)
        {
            ItemChange itemChange = new ItemChange(itemId, propertiesToSet);
            return UpdateItem(itemChange, conflictResolution, sendMeetingOption);
        }

        public ItemId UpdateItem(ItemId itemId, IList<Property> propertiesToSet, ConflictResolution conflictResolution, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
        {
            ItemChange itemChange = new ItemChange(itemId, propertiesToSet);
            return UpdateItem(itemChange, conflictResolution, messageDisposition, sentItemsFolderId);
        }

        public ItemId UpdateItem(ItemId itemId, IList<Property> propertiesToSet, ConflictResolution conflictResolution, SendMeetingOption sendMeetingOption, FolderId sentItemsFolderId)
        {
            ItemChange itemChange = new ItemChange(itemId, propertiesToSet);
            return UpdateItem(itemChange, conflictResolution, sendMeetingOption, sentItemsFolderId);
        }

        /// <summary>
        /// The most general id-based form: one ItemChange holds set, delete and append lists, and
        /// all four options are passed to the five-argument ItemChange overload.
        /// </summary>
        public ItemId UpdateItem(ItemId itemId, IList<Property> propertiesToSet, IList<PropertyPath> propertiesToDelete, IList<Property> propertiesToAppend, ConflictResolution conflictResolution, MessageDisposition messageDisposition, SendMeetingOption sendMeetingOption, FolderId sentItemsFolderId)
        {
            ItemChange itemChange = new ItemChange(itemId, propertiesToSet, propertiesToDelete, propertiesToAppend);
            return UpdateItem(itemChange, conflictResolution, messageDisposition, sendMeetingOption, sentItemsFolderId);
        }

        /// <summary>
        /// Every default lives here: AutoResolve conflict handling, SaveOnly disposition,
        /// SendToNone meeting option and a null sent-items folder id. Changing them changes every
        /// overload that omits those options.
        /// </summary>
        public ItemId UpdateItem(ItemChange itemChange)
        {
            return UpdateItem(itemChange, ConflictResolution.AutoResolve, MessageDisposition.SaveOnly, SendMeetingOption.SendToNone, null);
        }

        /// <summary>
        /// Keeps the default disposition and meeting option and replaces only the conflict
        /// resolution.
        /// </summary>
        public ItemId UpdateItem(ItemChange itemChange, ConflictResolution conflictResolution)
        {
            return UpdateItem(itemChange, conflictResolution, MessageDisposition.SaveOnly, SendMeetingOption.SendToNone, null);
        }

        /// <summary>
        /// Replaces only the disposition. Conflict handling stays AutoResolve and no sent-items
        /// folder is passed.
        /// </summary>
        public ItemId UpdateItem(ItemChange itemChange, MessageDisposition messageDisposition)
        {
            return UpdateItem(itemChange, ConflictResolution.AutoResolve, messageDisposition, SendMeetingOption.SendToNone, null);
        }

        /// <summary>
        /// Replaces only the meeting option. Conflict handling stays AutoResolve and the
        /// disposition stays SaveOnly.
        /// </summary>
        public ItemId UpdateItem(ItemChange itemChange, SendMeetingOption sendMeetingOption)
        {
            return UpdateItem(itemChange, ConflictResolution.AutoResolve, MessageDisposition.SaveOnly, sendMeetingOption, null);
        }

        #endregion
    }
}
