/*
 * Builds and sends an ExportItems request for a list of item identifiers and returns the parsed
 * per-item responses. Each identifier writes its own XML inside an ItemIds element, the request
 * goes out through GetResponse, and GetExportItemsResponses reads the reply. Errors are handled as
 * in the other request methods of Service.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using Independentsoft.Exchange.Autodiscover;

namespace Independentsoft.Exchange
{
    public partial class Service
    {
        private IList<ExportItemsResponse> ExportItemsInternal(IList<ItemId> itemIds)
        {
            string xml = "<m:ExportItems xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\">";

            // A null or empty list leaves out the ItemIds element entirely instead of throwing, so
            // the server receives a bare ExportItems element.
            if (itemIds != null && itemIds.Count > 0)
            {
                xml += "<m:ItemIds>";

                for (int i = 0; i < itemIds.Count; i++)
                {
                    xml += itemIds[i].ToXml();
                }

                xml += "</m:ItemIds>";
            }

            xml += "</m:ExportItems>";

            try
            {
                using (HttpWebResponse response = GetResponse(xml))
                using (Stream stream = response.GetResponseStream())
                {
                    IList<ExportItemsResponse> responses = GetExportItemsResponses(stream);

                    // A single error reply becomes a ServiceRequestException. With several
                    // identifiers, failed entries are returned in the list for the caller to
                    // check.
                    if (responses.Count == 1 && responses[0].ResponseClass == ResponseClass.Error)
                    {
                        ServiceRequestException exception = new ServiceRequestException(EnumUtil.ParseResponseCodeType(responses[0].ResponseCode), responses[0].Message, responses[0].XmlMessage, xml, responses[0].ServerVersionInfo);
                        throw exception;
                    }

                    return responses;
                }
            }
            catch (WebException wex)
            {
                ServiceRequestException exception = GetWebException(wex, xml);
                throw exception;
            }
            catch
            {
                throw;
            }
        }

    }
}
