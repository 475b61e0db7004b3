// Missing in every copy: the response readers that Service's item and folder operations call
// (written from their callers, on the model of ParseResponses in Service_Exchange_Obscure.cs).
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Xml;

namespace Independentsoft.Exchange
{
    public partial class Service
    {
        /// <summary>
        /// Wraps a failed OAuth token request: the server's error text (if any) becomes the
        /// message; status and response are kept.
        /// </summary>
        private static WebException GetWebException(WebException e, string request)
        {
            string text = null;
            HttpWebResponse response = e.Response as HttpWebResponse;

            if (response != null)
            {
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    text = reader.ReadToEnd();
                }
            }

            return new WebException(text != null && text.Length > 0 ? text : e.Message, e, e.Status, e.Response);
        }

        /// <summary>
        /// Reads every response message of an item operation (CreateItem, GetItem, MoveItem, ...).
        /// The callers name the operation in several forms ("CreateItem", "MoveItemResult",
        /// "CreateItemResponseMessage"), so any element of the messages namespace whose name ends
        /// in ResponseMessage is taken as one response.
        /// </summary>
        private static IList<ItemInfoResponse> ParseItemInfoResponses(Stream stream, string operation)
        {
            ServerVersionInfo serverVersionInfo = null;
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;
            IList<ItemInfoResponse> list = new List<ItemInfoResponse>();

            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName.EndsWith("ResponseMessage") && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    ItemInfoResponse response = new ItemInfoResponse(reader, reader.LocalName);
                    response.ServerVersionInfo = serverVersionInfo;
                    list.Add(response);
                }
            }

            return list;
        }

        /// <summary>
        /// Reads every FindFolderResponseMessage of a FindFolder reply (FindFolder calls it under
        /// this name; modelled on ParseFindItemResponses).
        /// </summary>
        private static IList<FindFolderResponse> ParseFindFolderResponses(Stream stream)
        {
            ServerVersionInfo serverVersionInfo = null;
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;
            IList<FindFolderResponse> list = new List<FindFolderResponse>();

            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "FindFolderResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    FindFolderResponse response = new FindFolderResponse(reader);
                    response.ServerVersionInfo = serverVersionInfo;
                    list.Add(response);
                }
            }

            return list;
        }

        /// <summary>
        /// Reads every response message of a folder operation; see ParseItemInfoResponses.
        /// </summary>
        private static IList<FolderInfoResponse> ParseFolderInfoResponses(Stream stream, string operation)
        {
            ServerVersionInfo serverVersionInfo = null;
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;
            IList<FolderInfoResponse> list = new List<FolderInfoResponse>();

            while (reader.Read())
            {
                if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    serverVersionInfo = new ServerVersionInfo(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName.EndsWith("ResponseMessage") && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
                {
                    FolderInfoResponse response = new FolderInfoResponse(reader, reader.LocalName);
                    response.ServerVersionInfo = serverVersionInfo;
                    list.Add(response);
                }
            }

            return list;
        }
    }
}
