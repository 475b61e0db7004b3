/*
 * Uploads one or more items and returns the parsed per-item responses. Each item writes its own
 * XML inside an Items element of an UploadItems request, the request is posted with GetResponse,
 * and GetUploadItemsResponses reads the reply. The single-item form wraps its argument in a list
 * and takes the same path.
 */
using System.IO;
using System.Net;
using System.Collections.Generic;
using Independentsoft.Exchange.Autodiscover;


namespace Independentsoft.Exchange
{
    public partial class Service
    {
        public UploadItemsResponse UploadItems(UploadItem item)
        {
            IList<UploadItem> items = new List<UploadItem>();
            items.Add(item);

            IList<UploadItemsResponse> responses = UploadItems(items);
            // Returns the first response; if the reply holds exactly one error entry, the internal
            // method throws before this line.
            return responses[0];
        }

        public IList<UploadItemsResponse> UploadItems(IList<UploadItem> items)
        {
            return UploadItemsInternal(items);
        }

        private IList<UploadItemsResponse> UploadItemsInternal(IList<UploadItem> items)
        {
            string xml = "<m:UploadItems xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\">";

            // A null or empty list leaves out the Items element entirely, so the request is sent
            // as a bare UploadItems element.
            if (items != null && items.Count > 0)
            {
                xml += "<m:Items>";

                for (int i = 0; i < items.Count; i++)
                {
                    xml += items[i].ToXml();
                }

                xml += "</m:Items>";
            }

            xml += "</m:UploadItems>";

            try
            {
                using (HttpWebResponse response = GetResponse(xml))
                using (Stream stream = response.GetResponseStream())
                {
                    IList<UploadItemsResponse> responses = GetUploadItemsResponses(stream);

                    // Only a one-entry error list becomes a ServiceRequestException. In a batch,
                    // the caller must check ResponseClass on each returned entry.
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
