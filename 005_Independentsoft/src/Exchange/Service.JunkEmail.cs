/*
 * Marks Exchange items as junk or not junk by sending a SOAP MarkAsJunk request. Every public
 * overload ends in one private method. That method builds the request XML by string concatenation,
 * sends it through GetResponse and parses the reply with GetMarkAsJunkResponses. The single-item
 * overloads wrap the id in a one-element list and return only the first parsed response.
 */
using System.IO;
using System.Net;
using Independentsoft.Exchange.Autodiscover;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    public partial class Service
    {
        public MarkAsJunkResponse MarkAsJunk(ItemId itemId)
        {
            return MarkAsJunk(itemId, true);
        }

        public MarkAsJunkResponse MarkAsJunk(ItemId itemId, bool isJunk)
        {
            // The move flag takes the value of isJunk. For example, MarkAsJunk(id, false) sends
            // IsJunk="false" MoveItem="false", and MarkAsJunk(id) sends both as "true".
            return MarkAsJunk(itemId, isJunk, isJunk);
        }

        public MarkAsJunkResponse MarkAsJunk(ItemId itemId, bool isJunk, bool moveItem)
        {
            IList<ItemId> itemIds = new List<ItemId>();
            itemIds.Add(itemId);

            IList<MarkAsJunkResponse> responses = MarkAsJunk(itemIds, isJunk, moveItem);
            // A lone error response has already been thrown as an exception inside
            // MarkAsJunkInternal. So this only takes the first entry of a list that came back
            // without that error.
            return responses[0];
        }

        public IList<MarkAsJunkResponse> MarkAsJunk(IList<ItemId> itemIds)
        {
            return MarkAsJunk(itemIds, true);
        }

        public IList<MarkAsJunkResponse> MarkAsJunk(IList<ItemId> itemIds, bool isJunk)
        {
            return MarkAsJunk(itemIds, isJunk, isJunk);
        }

        public IList<MarkAsJunkResponse> MarkAsJunk(IList<ItemId> itemIds, bool isJunk, bool moveItem)
        {
            return MarkAsJunkInternal(itemIds, isJunk, moveItem);
        }

        /// <summary>
        /// The ItemIds element sits directly inside the m:MarkAsJunk element, which carries the
        /// IsJunk and MoveItem attributes.
        /// </summary>
        private IList<MarkAsJunkResponse> MarkAsJunkInternal(IList<ItemId> itemIds, bool isJunk, bool moveItem)
        {
            // Holds both attributes that end the m:MarkAsJunk opening tag, e.g. isJunk=false and
            // moveItem=true give  IsJunk="false" MoveItem="true">.
            string moveOrCopyEvent = "";

            if (isJunk)
            {
                moveOrCopyEvent += " IsJunk=\"true\"";
            }
            else
            {
                moveOrCopyEvent += " IsJunk=\"false\"";
            }

            if (moveItem)
            {
                moveOrCopyEvent += " MoveItem=\"true\">";
            }
            else
            {
                moveOrCopyEvent += " MoveItem=\"false\">";
            }

            string xml = "<m:MarkAsJunk xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\"" +
                        moveOrCopyEvent;

            // When itemIds is null or empty, the ItemIds element is left out altogether and the
            // request is still sent.
            if (itemIds != null && itemIds.Count > 0)
            {
                xml += "<m:ItemIds>";

                for (int i = 0; i < itemIds.Count; i++)
                {
                    xml += itemIds[i].ToXml();
                }

                xml += "</m:ItemIds>";
            }

            xml += "</m:MarkAsJunk>";

            try
            {
                using (HttpWebResponse response = GetResponse(xml))
                using (Stream stream = response.GetResponseStream())
                {
                    IList<MarkAsJunkResponse> responses = GetMarkAsJunkResponses(stream);

                    // Only a reply holding exactly one error response becomes an exception. With
                    // several items, any per-item errors stay in the returned list for the caller
                    // to check.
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
                // The network failure is turned into a ServiceRequestException, with the request
                // XML passed along.
                ServiceRequestException exception = GetWebException(wex, xml);
                throw exception;
            }
            catch
            {
                // Every other exception is rethrown unchanged, including the
                // ServiceRequestException built above.
                throw;
            }
        }

    }
}
