/*
 * Turns Exchange Web Services response streams into typed response objects, with one static parser
 * per operation that all follow the same forward-only scan. Each parser walks every node with an
 * XmlTextReader and records the latest ServerVersionInfo element found in the types namespace.
 * From each matching message element in the messages namespace it builds a response object and
 * stamps it with that version info. Most parsers collect every match into a list, while three
 * return a single object, keeping only the last match or null when none appears. Four parsers take
 * the message element name as a parameter, so one method serves several operations.
 */
using System.IO;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents Microsoft Exchange Server Web Service.
    /// </summary>
    public partial class Service
    {
        /// <summary>
        /// Returns one ExportItemsResponse per ExportItemsResponseMessage element, in document
        /// order, and an empty list, not null, when the stream holds none. For example, a stream
        /// with one ServerVersionInfo followed by two messages gives a list of two whose
        /// ServerVersionInfo properties refer to the same object.
        /// </summary>
        private static IList<ExportItemsResponse> ExportItemsResponse(Stream stream)
        {
            IList<ExportItemsResponse> responses = new List<ExportItemsResponse>();
            XmlTextReader reader = new XmlTextReader(stream);
            // Setting XmlResolver to null stops the reader from resolving external resources such
            // as DTDs or external entities referenced by the response text; every parser here does
            // the same.
            reader.XmlResolver = null;
            // Stays null until a ServerVersionInfo element is read, so a message element that
            // comes before it gets a null ServerVersionInfo.
            ServerVersionInfo serverVersionInfo = null;
            ExportItemsResponse response = null;

            // Read visits every node, not only elements, so the loop runs to the end of the
            // stream; malformed XML makes Read throw an XmlException, which is not caught here.
            while (reader.Read())
            {
                // IsStartElement first moves the reader past whitespace, comments and processing
                // instructions to the next content node, so the test itself can advance the
                // reader. Both local name and namespace must match, using ordinal, case-sensitive
                // comparison, so a same-named element in another namespace is skipped.
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == ConstantValue.MicrosoftExchangeTypesPath)
                {
                    // A later ServerVersionInfo replaces the earlier one, so each response takes
                    // the most recent version info read before it.
                    serverVersionInfo = new ServerVersionInfo(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "ExportItemsResponseMessage" && reader.NamespaceURI == ConstantValue.MicrosoftExchangeMessagesPath)
                {
                    // The constructor receives the reader positioned on the message start element,
                    // and the loop then resumes reading from wherever the constructor leaves it.
                    response = new ExportItemsResponse(reader);
                    // Assigned after construction, so the constructor itself cannot see the
                    // version info.
                    response.ServerVersionInfo = serverVersionInfo;
                    responses.Add(response);
                }
            }

            return responses;
        }

        /// <summary>
        /// Same scan as the export parser, matching UploadItemsResponseMessage; returns an empty
        /// list when no message is found.
        /// </summary>
        private static IList<UploadItemsResponse> UploadItemsResponse(Stream stream)
        {
            IList<UploadItemsResponse> responses = new List<UploadItemsResponse>();
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;
            ServerVersionInfo serverVersionInfo = null;
            UploadItemsResponse response = null;

            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == ConstantValue.MicrosoftExchangeTypesPath)
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "UploadItemsResponseMessage" && reader.NamespaceURI == ConstantValue.MicrosoftExchangeMessagesPath)
                {
                    response = new UploadItemsResponse(reader);
                    response.ServerVersionInfo = serverVersionInfo;
                    responses.Add(response);
                }
            }

            return responses;
        }

        /// <summary>
        /// Same scan, matching MarkAsJunkResponseMessage; each matched message becomes one list
        /// entry.
        /// </summary>
        private static IList<MarkAsJunkResponse> MarkAsJunkResponse(Stream stream)
        {
            IList<MarkAsJunkResponse> responses = new List<MarkAsJunkResponse>();
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;
            ServerVersionInfo serverVersionInfo = null;
            MarkAsJunkResponse response = null;

            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == ConstantValue.MicrosoftExchangeTypesPath)
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "MarkAsJunkResponseMessage" && reader.NamespaceURI == ConstantValue.MicrosoftExchangeMessagesPath)
                {
                    response = new MarkAsJunkResponse(reader);
                    response.ServerVersionInfo = serverVersionInfo;
                    responses.Add(response);
                }
            }

            return responses;
        }

        /// <summary>
        /// Shared by several operations: the caller supplies the message element name, which serves
        /// both as the match key and as an argument to the ItemInfoResponse constructor.
        /// </summary>
        private static IList<ItemInfoResponse> ItemInfoResponse(Stream stream, string localName)
        {
            IList<ItemInfoResponse> responses = new List<ItemInfoResponse>();
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;
            ServerVersionInfo serverVersionInfo = null;
            ItemInfoResponse response = null;

            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == ConstantValue.MicrosoftExchangeTypesPath)
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == localName && reader.NamespaceURI == ConstantValue.MicrosoftExchangeMessagesPath)
                {
                    response = new ItemInfoResponse(reader, localName);
                    response.ServerVersionInfo = serverVersionInfo;
                    responses.Add(response);
                }
            }

            return responses;
        }

        /// <summary>
        /// Returns a single object rather than a list. Each matching element overwrites the
        /// previous one, so with two matches only the second is returned, and null comes back when
        /// none matches. The element name is passed on to the constructor, as in the item parser.
        /// </summary>
        private static ImGroupInfoResponse ImGroupInfoResponse(Stream stream, string localName)
        {
            ImGroupInfoResponse response = null;
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;
            ServerVersionInfo serverVersionInfo = null;

            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == ConstantValue.MicrosoftExchangeTypesPath)
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == localName && reader.NamespaceURI == ConstantValue.MicrosoftExchangeMessagesPath)
                {
                    response = new ImGroupInfoResponse(reader, localName);
                    // Version info is stamped on every match, but only the last stamped object
                    // survives the loop.
                    response.ServerVersionInfo = serverVersionInfo;
                }
            }

            return response;
        }

        /// <summary>
        /// Works like the item parser but builds FolderInfoResponse objects; the element name
        /// decides which operation's messages are collected.
        /// </summary>
        private static IList<FolderInfoResponse> FolderInfoResponse(Stream stream, string localName)
        {
            IList<FolderInfoResponse> responses = new List<FolderInfoResponse>();
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;
            ServerVersionInfo serverVersionInfo = null;
            FolderInfoResponse response = null;

            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == ConstantValue.MicrosoftExchangeTypesPath)
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == localName && reader.NamespaceURI == ConstantValue.MicrosoftExchangeMessagesPath)
                {
                    response = new FolderInfoResponse(reader, localName);
                    response.ServerVersionInfo = serverVersionInfo;
                    responses.Add(response);
                }
            }

            return responses;
        }

        /// <summary>
        /// Matches on the caller's element name, but unlike the item and folder parsers it does not
        /// hand the name to the ConversationItemResponse constructor.
        /// </summary>
        private static IList<ConversationItemResponse> ConversationItemResponse(Stream stream, string localName)
        {
            IList<ConversationItemResponse> responses = new List<ConversationItemResponse>();
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;
            ServerVersionInfo serverVersionInfo = null;
            ConversationItemResponse response = null;

            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == ConstantValue.MicrosoftExchangeTypesPath)
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == localName && reader.NamespaceURI == ConstantValue.MicrosoftExchangeMessagesPath)
                {
                    response = new ConversationItemResponse(reader);
                    response.ServerVersionInfo = serverVersionInfo;
                    responses.Add(response);
                }
            }

            return responses;
        }

        /// <summary>
        /// Collects FindFolderResponseMessage elements; the element name is fixed here rather than
        /// passed in.
        /// </summary>
        private static IList<FindFolderResponse> FindFolderResponse(Stream stream)
        {
            IList<FindFolderResponse> responses = new List<FindFolderResponse>();
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;
            ServerVersionInfo serverVersionInfo = null;
            FindFolderResponse response = null;

            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == ConstantValue.MicrosoftExchangeTypesPath)
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "FindFolderResponseMessage" && reader.NamespaceURI == ConstantValue.MicrosoftExchangeMessagesPath)
                {
                    response = new FindFolderResponse(reader);
                    response.ServerVersionInfo = serverVersionInfo;
                    responses.Add(response);
                }
            }

            return responses;
        }

        /// <summary>
        /// Single-result parser for GetImItemsResponseMessage: returns the last match, or null if
        /// the stream has none, so callers must handle null.
        /// </summary>
        private static GetImItemsResponse GetImItemsResponse(Stream stream)
        {
            GetImItemsResponse response = null;
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;
            ServerVersionInfo serverVersionInfo = null;

            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == ConstantValue.MicrosoftExchangeTypesPath)
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "GetImItemsResponseMessage" && reader.NamespaceURI == ConstantValue.MicrosoftExchangeMessagesPath)
                {
                    response = new GetImItemsResponse(reader);
                    response.ServerVersionInfo = serverVersionInfo;
                }
            }

            return response;
        }

        /// <summary>
        /// Same single-result pattern for GetImItemListResponseMessage: earlier matches are
        /// discarded, and null is returned when nothing matches.
        /// </summary>
        private static GetImItemListResponse GetImItemListResponse(Stream stream)
        {
            GetImItemListResponse response = null;
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;
            ServerVersionInfo serverVersionInfo = null;

            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == ConstantValue.MicrosoftExchangeTypesPath)
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "GetImItemListResponseMessage" && reader.NamespaceURI == ConstantValue.MicrosoftExchangeMessagesPath)
                {
                    response = new GetImItemListResponse(reader);
                    response.ServerVersionInfo = serverVersionInfo;
                }
            }

            return response;
        }
    }
}
