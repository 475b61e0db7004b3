/*
 * Turns Exchange Web Services response streams into typed response objects, and builds the XML
 * fragments that go into request bodies. Each parser reads the stream forward only, remembers the
 * latest ServerVersionInfo element in the message namespace, and stamps that value on each
 * response element it then builds. The collection parsers keep every matching element in document
 * order. The single-response parsers keep only the last match. The builders join an opening
 * constant, the XML of each entry and a closing constant.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents Exchange service class.
	/// </summary>
	public partial class Service
	{
		/// <summary>
		/// Returns one CreateAttachmentResponse for each matching element. The version info is
		/// attached only if its element comes earlier in the stream; a response read before it gets
		/// null. A stream with no matching elements gives an empty list, not null.
		/// </summary>
		private static IList<CreateAttachmentResponse> ParseCreateAttachmentResponseCollection(Stream stream)
		{
			ServerVersionInfo serverVersion = null;
			XmlTextReader reader = new XmlTextReader(stream);
			// With DTD processing prohibited, the reader throws an XmlException when the document
			// contains a DTD, so no inline entity definitions are expanded.
			reader.DtdProcessing = DtdProcessing.Prohibit;
            IList<CreateAttachmentResponse> responses = new List<CreateAttachmentResponse>();
			CreateAttachmentResponse response = null;

			while (reader.Read())
			{
				if (reader.IsStartElement())
				{
					// The name and the namespace must both match, so an element with the same
					// local name in another namespace is skipped.
					if (reader.LocalName == EwsXmlReader.ServerVersionInfoName && reader.NamespaceURI == Namespace.MessageNamespace)
					{
						// Kept across loop iterations and shared by every response built after
						// this point, until a later version element replaces it.
						serverVersion = new ServerVersionInfo(reader);
					}
					else if (reader.IsStartElement() && reader.LocalName == "CreateAttachmentResponse" && reader.NamespaceURI == Namespace.MessageNamespace)
					{
						// Built while the reader sits on the start tag of the response element,
						// which is where the constructor starts reading.
						response = new CreateAttachmentResponse(reader);
						response.ServerVersionInfo = serverVersion;
                        responses.Add(response);
					}
				}
			}

			return responses;
		}

		/// <summary>
		/// Same pattern as the attachment parser, but it collects ConvertIdResponse elements.
		/// </summary>
		private static IList<ConvertIdResponse> ParseConvertIdResponseCollection(Stream stream)
		{
			ServerVersionInfo serverVersion = null;
			XmlTextReader reader = new XmlTextReader(stream);
			reader.DtdProcessing = DtdProcessing.Prohibit;
            IList<ConvertIdResponse> responses = new List<ConvertIdResponse>();
			ConvertIdResponse response = null;

			while (reader.Read())
			{
				if (reader.IsStartElement())
				{
					if (reader.LocalName == EwsXmlReader.ServerVersionInfoName && reader.NamespaceURI == Namespace.MessageNamespace)
					{
						serverVersion = new ServerVersionInfo(reader);
					}
					else if (reader.IsStartElement() && reader.LocalName == "ConvertIdResponse" && reader.NamespaceURI == Namespace.MessageNamespace)
					{
						response = new ConvertIdResponse(reader);
						response.ServerVersionInfo = serverVersion;
						responses.Add(response);
					}
				}
			}

			return responses;
		}

		/// <summary>
		/// The element name comes from the caller, so one method serves any operation whose result
		/// is a plain Response. The same name is passed on to the Response constructor. Version
		/// info goes into the field directly, not through a property.
		/// </summary>
		private static IList<Response> ParseGetClientAccessTokenResponseCollection(Stream stream, string localName)
		{
			ServerVersionInfo serverVersion = null;
			XmlTextReader reader = new XmlTextReader(stream);
			reader.DtdProcessing = DtdProcessing.Prohibit;
            IList<Response> responses = new List<Response>();
			Response response = null;

			while (reader.Read())
			{
				if (reader.IsStartElement())
				{
					if (reader.LocalName == EwsXmlReader.ServerVersionInfoName && reader.NamespaceURI == Namespace.MessageNamespace)
					{
						serverVersion = new ServerVersionInfo(reader);
					}
					else if (reader.IsStartElement() && reader.LocalName == localName && reader.NamespaceURI == Namespace.MessageNamespace)
					{
						response = new Response(reader, localName);
						response.serverVersionInfo = serverVersion;
						responses.Add(response);
					}
				}
			}

			return responses;
		}

		
		/// <summary>
		/// An empty list gives only the opening and closing constants. With two ids the result is
		/// the start constant, then id1.ToXml(), then id2.ToXml(), then the close constant. The XML
		/// of each id is added exactly as ToXml returns it.
		/// </summary>
		private static string BuildSharedFolders(IList<FolderId> folderIds)
		{
			string items = EwsXmlRequest.ShareFolderIds;
			for (int i = 0; i < folderIds.Count; i++)
			{
				items += folderIds[i].ToXml();
			}

			items += EwsXmlRequest.CloseShareFolderIds;
			return items;
		}

		/// <summary>
		/// Same joining scheme as BuildSharedFolders, but it wraps the ids in the public-folder
		/// start and close constants.
		/// </summary>
		private static string BuildPublicFolders(IList<FolderId> folderIds)
		{
			string items = EwsXmlRequest.PublicFolderIdsStart;
			for (int i = 0; i < folderIds.Count; i++)
			{
				items += folderIds[i].ToXml();
			}

			items += EwsXmlRequest.PublicFolderIdsClose;
            return items;
		}

        /// <summary>
        /// Wraps the serialized XML of each folder in the folder-array constants, in list order.
        /// </summary>
        private static string BuildFolders(IList<Folder> folders)
		{
			string items = EwsXmlRequest.FolderArrayStart;
			for (int i = 0; i < folders.Count; i++)
			{
				items += folders[i].ToXml();
			}

			items += EwsXmlRequest.FolderArrayClose;
			return items;
        }

		private static string BuildStrings(IList<string> strings)
		{
			string items = EwsXmlRequest.StringArrayStart;
            for (int i = 0; i < strings.Count; i++)
			{
                // Each value is XML-encoded before it is wrapped. For example, ["x","y"] becomes
                // <t:String>x</t:String><t:String>y</t:String> between the array constants.
                items += "<t:String>" + XmlEncoder.Encode(strings[i]) + "</t:String>";
			}

			items += EwsXmlRequest.StringArrayClose;
			return items;
		}

		/// <summary>
		/// Collects every FindItemResponse element in the message namespace, each stamped with the
		/// version info read before it.
		/// </summary>
		private static IList<FindItemResponse> ParseFindItemResponseCollection(Stream stream)
		{
			ServerVersionInfo serverVersion = null;
			XmlTextReader reader = new XmlTextReader(stream);
			reader.DtdProcessing = DtdProcessing.Prohibit;
			IList<FindItemResponse> responses = new List<FindItemResponse>();
			FindItemResponse response = null;

			while (reader.Read())
			{
				if (reader.IsStartElement())
				{
					if (reader.LocalName == EwsXmlReader.ServerVersionInfoName && reader.NamespaceURI == Namespace.MessageNamespace)
					{
						serverVersion = new ServerVersionInfo(reader);
					}
					else if (reader.IsStartElement() && reader.LocalName == "FindItemResponse" && reader.NamespaceURI == Namespace.MessageNamespace)
					{
						response = new FindItemResponse(reader);
						response.ServerVersionInfo = serverVersion;
						responses.Add(response);
					}
				}
			}

			return responses;
		}

		/// <summary>
		/// Unlike the collection parsers, this returns a single object. If several matching
		/// elements appear, each one replaces the last, so the final one wins. If none appears, the
		/// method returns null.
		/// </summary>
		private static PersonaInfoResponse PersonaInfoResponseResponse(Stream stream, string localName)
		{
			ServerVersionInfo serverVersion = null;
			XmlTextReader reader = new XmlTextReader(stream);
			reader.DtdProcessing = DtdProcessing.Prohibit;
			PersonaInfoResponse response = null;

			while (reader.Read())
			{
				if (reader.IsStartElement())
				{
					if (reader.LocalName == EwsXmlReader.ServerVersionInfoName && reader.NamespaceURI == Namespace.MessageNamespace)
					{
						serverVersion = new ServerVersionInfo(reader);
					}
					else if (reader.IsStartElement() && reader.LocalName == localName && reader.NamespaceURI == Namespace.MessageNamespace)
					{
						response = new PersonaInfoResponse(reader, localName);
						response.ServerVersionInfo = serverVersion;
					}
				}
			}

			return response;
		}

		/// <summary>
		/// Returns the last FindPeopleResponse element in the stream, or null if there is none.
		/// </summary>
		private static FindPeopleResponse ParseFindPeopleResponse(Stream stream)
		{
			ServerVersionInfo serverVersion = null;
			XmlTextReader reader = new XmlTextReader(stream);
			reader.DtdProcessing = DtdProcessing.Prohibit;
			FindPeopleResponse response = null;

			while (reader.Read())
			{
				if (reader.IsStartElement())
				{
					if (reader.LocalName == EwsXmlReader.ServerVersionInfoName && reader.NamespaceURI == Namespace.MessageNamespace)
					{
						serverVersion = new ServerVersionInfo(reader);
					}
					else if (reader.IsStartElement() && reader.LocalName == "FindPeopleResponse" && reader.NamespaceURI == Namespace.MessageNamespace)
					{
						response = new FindPeopleResponse(reader);
						response.ServerVersionInfo = serverVersion;
					}
				}
			}

			return response;
		}

		/// <summary>
		/// Returns the last GetImItemListResponse element found, or null if the stream contains
		/// none.
		/// </summary>
		private static GetImItemListResponse ParseGetImItemListResponse(Stream stream)
		{
			ServerVersionInfo serverVersion = null;
			XmlTextReader reader = new XmlTextReader(stream);
			reader.DtdProcessing = DtdProcessing.Prohibit;
			GetImItemListResponse response = null;

			while (reader.Read())
			{
				if (reader.IsStartElement())
				{
					if (reader.LocalName == EwsXmlReader.ServerVersionInfoName && reader.NamespaceURI == Namespace.MessageNamespace)
					{
						serverVersion = new ServerVersionInfo(reader);
					}
					else if (reader.IsStartElement() && reader.LocalName == "GetImItemListResponse" && reader.NamespaceURI == Namespace.MessageNamespace)
					{
						response = new GetImItemListResponse(reader);
						response.ServerVersionInfo = serverVersion;
					}
				}
			}

			return response;
		}

		/// <summary>
		/// Returns the last GetImItemsResponse element found, or null if there is none. Like every
		/// parser here, it reads to the end of the stream before returning.
		/// </summary>
		private static GetImItemsResponse ParseGetImItemsResponse(Stream stream)
		{
			ServerVersionInfo serverVersion = null;
			XmlTextReader reader = new XmlTextReader(stream);
			reader.DtdProcessing = DtdProcessing.Prohibit;
			GetImItemsResponse response = null;

			while (reader.Read())
			{
				if (reader.IsStartElement())
				{
					if (reader.LocalName == EwsXmlReader.ServerVersionInfoName && reader.NamespaceURI == Namespace.MessageNamespace)
					{
						serverVersion = new ServerVersionInfo(reader);
					}
					else if (reader.IsStartElement() && reader.LocalName == "GetImItemsResponse" && reader.NamespaceURI == Namespace.MessageNamespace)
					{
						response = new GetImItemsResponse(reader);
						response.ServerVersionInfo = serverVersion;
					}
				}
			}

			return response;
		}
	}
}
