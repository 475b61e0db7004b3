using System;
using System.Collections;
using System.IO;
using System.Net;
using Independentsoft.Webdav.Exchange.ContentClass;
using Independentsoft.Webdav.Exchange.Methods;
using de;

namespace Independentsoft.Webdav.Exchange
{
    /// <summary>
    /// Added for the WebDAV client: the members of Resource that its other parts call and that no
    /// part defines (search, delete, property update, property names by depth, item properties).
    /// </summary>
    public partial class Resource
    {
        /// <summary>
        /// Sends the search to the mailbox's address; the query's FROM names the folder.
        /// </summary>
        public MultiStatus Search(Mailbox mailbox, Sql.SqlQuery sqlQuery)
        {
            return Search(mailbox.Address, sqlQuery);
        }

        public MultiStatus Search(string address, Sql.SqlQuery sqlQuery)
        {
            return Search(address, sqlQuery.ToSql());
        }

        /// <summary>
        /// Sends the query as a SEARCH request to the folder and returns the parsed multistatus,
        /// one response per matching item.
        /// </summary>
        public MultiStatus Search(string address, string sqlQuery)
        {
            if (address == null)
            {
                throw new ArgumentNullException("address");
            }

            if (sqlQuery == null)
            {
                throw new ArgumentNullException("sqlQuery");
            }

            HttpWebRequest request = CreateWebRequest(SearchMethod.MethodName, WebdavUtil.EscapeAddress(address));
            return SendForMultiStatus(request, new SearchMethod().GenerateRequestBody(sqlQuery));
        }

        /// <summary>
        /// Deletes the resource; true when the server answers 200, 204 or 207 (a 404 and the other
        /// error statuses throw WebException).
        /// </summary>
        public bool Delete(string address)
        {
            if (address == null)
            {
                throw new ArgumentNullException("address");
            }

            HttpWebRequest request = CreateWebRequest(DeleteMethod.MethodName, WebdavUtil.EscapeAddress(address));

            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                responseHeaders = response.Headers;
                int status = (int)response.StatusCode;

                return status == 200 || status == 204 || status == 207;
            }
        }

        public MultiStatus SetProperty(string address, Property property)
        {
            return SetProperty(address, new Property[] { property });
        }

        /// <summary>
        /// Sets the properties with one PROPPATCH request.
        /// </summary>
        public MultiStatus SetProperty(string address, Property[] property)
        {
            if (address == null)
            {
                throw new ArgumentNullException("address");
            }

            if (property == null)
            {
                throw new ArgumentNullException("property");
            }

            PropPatchMethod method = new PropPatchMethod();

            for (int i = 0; i < property.Length; i++)
            {
                method.AddPropertyToSet(property[i]);
            }

            HttpWebRequest request = CreateWebRequest(PropPatchMethod.MethodName, WebdavUtil.EscapeAddress(address));
            return SendForMultiStatus(request, method.GenerateRequestBody());
        }

        private MultiStatus GetPropertyNamesResponse(string address, Depth depth)
        {
            if (address == null)
            {
                throw new ArgumentNullException("address");
            }

            HttpWebRequest request = CreateWebRequest(PropFindMethod.MethodName, address);
            request.Headers.Add("Depth", EnumParser.ToDepth(depth));

            return SendForMultiStatus(request, new PropFindMethod().GenerateRequestBodyAllNames());
        }

        /// <summary>
        /// Keeps the properties that carry a value; a property without one has nothing to write.
        /// </summary>
        private Property[] GetParserProperty(Property[] property)
        {
            ArrayList list = new ArrayList();

            for (int i = 0; i < property.Length; i++)
            {
                if (property[i] != null && (property[i].Value != null || property[i].OuterXml != null))
                {
                    list.Add(property[i]);
                }
            }

            return (Property[])list.ToArray(typeof(Property));
        }

        /// <summary>
        /// The values the server holds now for the properties the item would write.
        /// </summary>
        private Property[] GetItemProperties(Item item)
        {
            Property[] itemProperty = item.GetAllProperties();
            PropertyName[] names = new PropertyName[itemProperty.Length];

            for (int i = 0; i < itemProperty.Length; i++)
            {
                names[i] = new PropertyName(itemProperty[i].Name, itemProperty[i].Namespace);
            }

            return names.Length == 0 ? new Property[0] : GetProperties(item.Address, names);
        }

        private MultiStatus SendForMultiStatus(HttpWebRequest request, string body)
        {
            MultiStatus multiStatus = null;
            request.ContentType = WebdavMethod.ContentType;

            if (setContentLength)
            {
                request.ContentLength = encoding.GetByteCount(body);
            }

            using (StreamWriter writer = new StreamWriter(request.GetRequestStream()))
            {
                writer.Write(body);
            }

            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (Stream responseStream = response.GetResponseStream())
            {
                responseHeaders = response.Headers;

                using (Stream stream = GetResponseStream(responseStream))
                {
                    multiStatus = GetMultiStatus(stream);
                }
            }

            HandleMultiStatus(ref multiStatus);
            return multiStatus;
        }
    }
}
