/*
 * Builds and sends the GetImItems request, and parses several kinds of service replies from an XML
 * stream. GetImItems builds the request body by joining tag constants and serialized ids, posts it
 * through GetResponse, loads the reply and turns an Error response class into a
 * ServiceRequestException. The private static parsers all follow one pattern. Each reads the
 * stream forward with an XmlTextReader whose resolver is cleared and remembers the latest
 * ServerVersionInfo element from the types namespace. For each matching start element in the
 * messages namespace it builds a response object and gives it the version info seen so far, so a
 * response that comes before any version element in the stream gets null.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml;

namespace Independentsoft.Exchange
{
    public partial class Service
    {
        /// <summary>
        /// A null list and an empty list give the same request, because neither produces a wrapper
        /// element. The body always puts contact ids before group ids, whatever the parameter
        /// order.
        /// </summary>
        public GetImItemsResponse GetImItems(IList<ItemId> groupIds, IList<ItemId> contactIds, ExtendedPropertyList extendedProperties)
        {
            // Both start empty, so a section that is left out adds nothing when the request string
            // is joined.
            string groupIdsText = Constants.EmptyString;
            string contactIdsText = Constants.EmptyString;

            if (groupIds != null && groupIds.Count > 0)
            {
                // The opening tag is built from constants, the ToXml output of each id is appended
                // in list order, and the closing tag finishes the section.
                groupIdsText = Constants.LessThan + Constants.GroupIds + Constants.GreaterThan;

                for (int i = 0; i < groupIds.Count; i++)
                {
                    groupIdsText += groupIds[i].ToXml();
                }

                groupIdsText += Constants.LessThanSlash + Constants.GroupIds + Constants.GreaterThan;
            }

            if (contactIds != null && contactIds.Count > 0)
            {
                // Same wrapping as the group ids, under the ContactIds element name.
                contactIdsText = Constants.LessThan + Constants.ContactIds + Constants.GreaterThan;

                for (int i = 0; i < contactIds.Count; i++)
                {
                    contactIdsText += contactIds[i].ToXml();
                }

                contactIdsText += Constants.LessThanSlash + Constants.ContactIds + Constants.GreaterThan;
            }


            string extendedPropertiesText = Constants.EmptyString;

            // Extended properties get the same treatment, but each entry adds its ToString output
            // rather than ToXml.
            if (extendedProperties != null && extendedProperties.Count > 0)
            {
                extendedPropertiesText = Constants.LessThan + Constants.ExtendedProperties + Constants.GreaterThan;

                for (int i = 0; i < extendedProperties.Count; i++)
                {
                    extendedPropertiesText += extendedProperties[i].ToString();
                }

                extendedPropertiesText += Constants.LessThanSlash + Constants.ExtendedProperties + Constants.GreaterThan;
            }


            // Sections are joined as contacts, then groups, then extended properties. For example,
            // two contact ids, null groups and no properties give one ContactIds element with two
            // children and nothing else inside GetImItems.
            string request = @"<GetImItems xmlns=""http://schemas.microsoft.com/exchange/services/2006/messages"" xmlns:t=""http://schemas.microsoft.com/exchange/services/2006/types"">" +
                                                   contactIdsText +
                                                   groupIdsText +
                                                   extendedPropertiesText +
                             "</GetImItems>";

            // Stays null only if an exception leaves the try block, and in that case the method
            // throws before reading it.
            GetImItemsResponse response = null;

            try
            {
                // The using blocks dispose the stream and the web response even when Load throws.
                using (HttpWebResponse webResponse = GetResponse(request))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        response = GetImItemsResponse.Load(stream);
                    }
                }
            }
            catch (WebException e)
            {
                // A WebException is wrapped together with the request text that caused it. Any
                // other exception is rethrown with a bare throw, which keeps its original stack
                // trace.
                throw GenerateServiceRequestException(e, request);
            }
            catch (System.Exception )
            {
                throw;
            }

            // A response whose class is Error is never returned. Its code, message, raw XML and
            // server version are copied, together with the request, into the thrown exception.
            if (response.ResponseClass == ResponseClass.Error)
            {
                // The response code value is turned into its string code through Error.GetCode.
                string errorCode = Error.GetCode(response.ResponseCode);
                string messageText = response.Message;
                string xmlMessageText = response.XmlMessage;

                ServerVersionInfo serverVersionException = response.ServerVersionInfo;

                throw new ServiceRequestException(errorCode, messageText, xmlMessageText, request, serverVersionException);
            }

            return response;
        }

        /// <summary>
        /// Returns one UploadItemsResponse for each matching element, in stream order. If there is
        /// no match the list is empty, never null.
        /// </summary>
        private static IList<UploadItemsResponse> GetUploadItemsResponses(Stream stream)
        {
            IList<UploadItemsResponse> responses = new List<UploadItemsResponse>();

            ServerVersionInfo serverVersionInfo = null;
            XmlTextReader reader = new XmlTextReader(stream);
            // With no resolver, the reader does not fetch external resources such as DTDs that the
            // reply may reference.
            reader.XmlResolver = null;

            while (reader.Read())
            {
                // The constructor reads this element from the reader. The result is kept for every
                // response element that comes after it.
                if (reader.IsStartElement() && reader.LocalName == Constants.ServerVersionInfo && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                    // Skips the response check for this pass, because this element has already
                    // been handled as version info.
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == Constants.UploadItemsResponse && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    UploadItemsResponse response = new UploadItemsResponse(reader);
                    // The same ServerVersionInfo instance is shared by every response that follows
                    // it. It is not copied per response.
                    response.ServerVersionInfo = serverVersionInfo;
                    responses.Add(response);
                    continue;
                }
            }

            return responses;
        }
       
        /// <summary>
        /// Same scan as the upload parser, but it matches MarkAsJunkResponse elements and builds
        /// that type.
        /// </summary>
        private static IList<MarkAsJunkResponse> GetMarkAsJunkResponses(Stream stream)
        {
            IList<MarkAsJunkResponse> responses = new List<MarkAsJunkResponse>();

            ServerVersionInfo serverVersionInfo = null;
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;

            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == Constants.ServerVersionInfo && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == Constants.MarkAsJunkResponse && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    MarkAsJunkResponse response = new MarkAsJunkResponse(reader);
                    response.ServerVersionInfo = serverVersionInfo;
                    responses.Add(response);
                    continue;
                }
            }

            return responses;
        }
        
        /// <summary>
        /// Same scan pattern, collecting ExportItemsResponse elements.
        /// </summary>
        private static IList<ExportItemsResponse> GetExportItemsResponses(Stream stream)
        {
            IList<ExportItemsResponse> responses = new List<ExportItemsResponse>();

            ServerVersionInfo serverVersionInfo = null;
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;

            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == Constants.ServerVersionInfo && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == Constants.ExportItemsResponse && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    ExportItemsResponse response = new ExportItemsResponse(reader);
                    response.ServerVersionInfo = serverVersionInfo;
                    responses.Add(response);
                    continue;
                }
            }

            return responses;
        }

        /// <summary>
        /// Unlike the list parsers, this returns a single response. If several elements match, the
        /// last one overwrites the earlier ones, and if none match the result is null. The
        /// caller-supplied responseType is both the element name to match and the value passed to
        /// the constructor, so one class can serve several operations.
        /// </summary>
        private static ImGroupInfoResponse GetImGroupInfoResponse(Stream stream, string responseType)
        {
            ServerVersionInfo serverVersionInfo = null;
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;
            ImGroupInfoResponse response = null;

            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == Constants.ServerVersionInfo && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == responseType && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    // Each match replaces the previous response, so only the final matching
                    // element survives.
                    response = new ImGroupInfoResponse(reader, responseType);
                    response.ServerVersionInfo = serverVersionInfo;
                    continue;
                }
            }

            return response;
        }

        /// <summary>
        /// The element name comes from responseType and is also passed to each FolderInfoResponse,
        /// so one parser serves every operation whose reply has this shape. The result is empty,
        /// not null, when nothing matches.
        /// </summary>
        private static IList<FolderInfoResponse> GetFolderInfoResponses(Stream stream, string responseType)
        {
            IList<FolderInfoResponse> responses = new List<FolderInfoResponse>();

            ServerVersionInfo serverVersionInfo = null;
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;

            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == Constants.ServerVersionInfo && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == responseType && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    FolderInfoResponse response = new FolderInfoResponse(reader, responseType);
                    response.ServerVersionInfo = serverVersionInfo;
                    responses.Add(response);
                    continue;
                }
            }

            return responses;
        }

        /// <summary>
        /// Here responseType is used only to match elements. The ConversationItemResponse
        /// constructor takes just the reader.
        /// </summary>
        private static IList<ConversationItemResponse> GetConversationItemResponses(Stream stream, string responseType)
        {
            IList<ConversationItemResponse> responses = new List<ConversationItemResponse>();

            ServerVersionInfo serverVersionInfo = null;
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;

            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == Constants.ServerVersionInfo && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == responseType && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    ConversationItemResponse response = new ConversationItemResponse(reader);
                    response.ServerVersionInfo = serverVersionInfo;
                    responses.Add(response);
                    continue;
                }
            }

            return responses;
        }

        /// <summary>
        /// Matches elements named by responseType and builds an ItemInfoResponse with that name,
        /// one per element. The list is empty if there are no matches.
        /// </summary>
        private static IList<ItemInfoResponse> GetItemInfoResponses(Stream stream, string responseType)
        {
            IList<ItemInfoResponse> responses = new List<ItemInfoResponse>();

            ServerVersionInfo serverVersionInfo = null;
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;

            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == Constants.ServerVersionInfo && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == responseType && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    ItemInfoResponse response = new ItemInfoResponse(reader, responseType);
                    response.ServerVersionInfo = serverVersionInfo;
                    responses.Add(response);
                    continue;
                }
            }

            return responses;
        }
    
        /// <summary>
        /// The element name is fixed as FindFolderResponse. Every matching element adds one
        /// response, stamped with the latest version info.
        /// </summary>
        private static IList<FindFolderResponse> GetFindFolderResponses(Stream stream)
        {
            IList<FindFolderResponse> responses = new List<FindFolderResponse>();

            ServerVersionInfo serverVersionInfo = null;
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;

            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == Constants.ServerVersionInfo && reader.NamespaceURI == Constants.TypesNamespace)
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                    continue;
                }

                if (reader.IsStartElement() && reader.LocalName == Constants.FindFolderResponse && reader.NamespaceURI == Constants.MessagesNamespace)
                {
                    FindFolderResponse response = new FindFolderResponse(reader);
                    response.ServerVersionInfo = serverVersionInfo;
                    responses.Add(response);
                    continue;
                }
            }

            return responses;
        }
    }
}
