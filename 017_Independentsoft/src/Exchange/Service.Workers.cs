// Missing in every copy: the request workers that public Service methods call under names no copy
// holds (ArchiveItem, SendItem, UpdateItem) and the UpdateItem(ItemChange, ...) overloads the UpdateItem
// overloads of Service.FoldersAndUpdateItem.cs call; written from those callers, on the model of ProcessCreateItem
// and UpdateFolders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Independentsoft.Exchange
{
    public partial class Service
    {
        /// <summary>
        /// ArchiveItem; ArchiveItem(IList&lt;ItemId&gt;, FolderId) ends here.
        /// </summary>
        private IList<ItemInfoResponse> ExecuteArchiveItem(IList<ItemId> items, FolderId targetFolderId)
        {
            string request = "<m:ArchiveItem><m:ArchiveSourceFolderId>" + targetFolderId.ToXml() + "</m:ArchiveSourceFolderId><m:ItemIds>";

            for (int i = 0; i < items.Count; i++)
            {
                request += items[i].GetItemString();
            }

            request += "</m:ItemIds></m:ArchiveItem>";

            try
            {
                using (HttpWebResponse webResponse = Invoke(request))
                using (Stream stream = webResponse.GetResponseStream())
                {
                    return ItemInfoResponse(stream, "ArchiveItemResponseMessage");
                }
            }
            catch (WebException e)
            {
                throw ParseWebException(e, request);
            }
        }

        /// <summary>
        /// Sends stored items (SendItem); Send(IList&lt;ItemId&gt;, bool, FolderId) ends here.
        /// </summary>
        private IList<ItemInfoResponse> SendItem(IList<ItemId> messages, bool saveToFolder, FolderId sentItemsFolderId)
        {
            string request = "<m:SendItem SaveItemToFolder=\"" + (saveToFolder ? "true" : "false") + "\">";
            request += "<m:ItemIds>";

            for (int i = 0; i < messages.Count; i++)
            {
                request += messages[i].GetItemString();
            }

            request += "</m:ItemIds>";

            if (saveToFolder && sentItemsFolderId != null)
            {
                request += "<m:SavedItemFolderId>" + sentItemsFolderId.ToXml() + "</m:SavedItemFolderId>";
            }

            request += "</m:SendItem>";

            try
            {
                using (HttpWebResponse webResponse = Invoke(request))
                using (Stream stream = webResponse.GetResponseStream())
                {
                    IList<ItemInfoResponse> list = ItemInfoResponse(stream, "SendItemResponseMessage");

                    if (list.Count == 1 && list[0].ResponseClass == ResponseClass.Error)
                    {
                        throw new ServiceRequestException(ResponseCodeMessages.GetErrorMessage(list[0].ResponseCode), list[0].Message, list[0].XmlMessage, request, list[0].ServerVersionInfo);
                    }

                    return list;
                }
            }
            catch (WebException e)
            {
                throw ParseWebException(e, request);
            }
        }

        public ItemId UpdateItem(ItemChange itemChange, ConflictResolution conflictResolution, MessageDisposition messageDisposition)
        {
            return UpdateItem(itemChange, conflictResolution, messageDisposition, SendMeetingOption.SendToNone, null);
        }

        public ItemId UpdateItem(ItemChange itemChange, ConflictResolution conflictResolution, SendMeetingOption sendMeetingOption)
        {
            return UpdateItem(itemChange, conflictResolution, MessageDisposition.SaveOnly, sendMeetingOption, null);
        }

        public ItemId UpdateItem(ItemChange itemChange, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
        {
            return UpdateItem(itemChange, ConflictResolution.AutoResolve, messageDisposition, SendMeetingOption.SendToNone, sentItemsFolderId);
        }

        public ItemId UpdateItem(ItemChange itemChange, SendMeetingOption sendMeetingOption, FolderId sentItemsFolderId)
        {
            return UpdateItem(itemChange, ConflictResolution.AutoResolve, MessageDisposition.SaveOnly, sendMeetingOption, sentItemsFolderId);
        }

        public ItemId UpdateItem(ItemChange itemChange, ConflictResolution conflictResolution, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
        {
            return UpdateItem(itemChange, conflictResolution, messageDisposition, SendMeetingOption.SendToNone, sentItemsFolderId);
        }

        public ItemId UpdateItem(ItemChange itemChange, ConflictResolution conflictResolution, SendMeetingOption sendMeetingOption, FolderId sentItemsFolderId)
        {
            return UpdateItem(itemChange, conflictResolution, MessageDisposition.SaveOnly, sendMeetingOption, sentItemsFolderId);
        }

        /// <summary>
        /// Sends one ItemChange and returns the item's new id (with its new change key).
        /// </summary>
        public ItemId UpdateItem(ItemChange itemChange, ConflictResolution conflictResolution, MessageDisposition messageDisposition, SendMeetingOption sendMeetingOption, FolderId sentItemsFolderId)
        {
            if (itemChange == null)
            {
                throw new ArgumentNullException("itemChange");
            }

            string request = "<m:UpdateItem ConflictResolution=\"" + EnumUtil.ToString(conflictResolution) + "\" MessageDisposition=\"" + EnumUtil.ToString(messageDisposition) + "\" SendMeetingInvitationsOrCancellations=\"" + EnumUtil.ToString(sendMeetingOption) + "\">";

            if (sentItemsFolderId != null)
            {
                request += "<m:SavedItemFolderId>" + sentItemsFolderId.ToXml() + "</m:SavedItemFolderId>";
            }

            request += "<m:ItemChanges>" + itemChange.ToString() + "</m:ItemChanges>";
            request += "</m:UpdateItem>";

            try
            {
                using (HttpWebResponse webResponse = Invoke(request))
                using (Stream stream = webResponse.GetResponseStream())
                {
                    IList<ItemInfoResponse> list = ItemInfoResponse(stream, "UpdateItemResponseMessage");

                    if (list.Count == 1 && list[0].ResponseClass == ResponseClass.Error)
                    {
                        throw new ServiceRequestException(ResponseCodeMessages.GetErrorMessage(list[0].ResponseCode), list[0].Message, list[0].XmlMessage, request, list[0].ServerVersionInfo);
                    }

                    if (list.Count > 0 && list[0].Items.Count > 0)
                    {
                        return list[0].Items[0].ItemId;
                    }

                    return null;
                }
            }
            catch (WebException e)
            {
                throw ParseWebException(e, request);
            }
        }
    }
}
