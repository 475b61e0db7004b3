/*
 * Adds item operations to Service that move, copy, decline, tentatively accept and cancel items.
 * Move and copy build a MoveItem or CopyItem XML body by string concatenation, send it through
 * Send, and parse the reply with ReadItemInfoResponse. Meeting responses copy their items into an
 * Item list and pass it to CreateResponseItems with SendMeetingInvitations.SendToNone. In each
 * family, the single-item and default-argument overloads end in one list overload that does the
 * work. Where no disposition is given, SendAndSaveCopy is used, and where no sent-items folder is
 * given, null is passed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Independentsoft.Exchange
{
public partial class Service
{
/// <summary>
/// Wraps the enum value in a StandardFolderId, so well-known folders go through the same FolderId
/// path as explicit folder ids.
/// </summary>
public ItemInfoResponse MoveItem(ItemId itemId, StandardFolder standardFolder)
{
return MoveItem(itemId, new StandardFolderId(standardFolder));
}
/// <summary>
/// Sends a one-element batch and returns its first response; this relies on the parsed reply
/// holding at least one entry, because index 0 is read without a count check.
/// </summary>
public ItemInfoResponse MoveItem(ItemId itemId, FolderId targetFolderId)
{
IList<ItemId> items = new List<ItemId>();
items.Add(itemId);
IList<ItemInfoResponse> itemInfoResponseCollection = MoveItem(items, targetFolderId);
return itemInfoResponseCollection[0];
}
public IList<ItemInfoResponse> MoveItem(IList<ItemId> items, StandardFolder standardFolder)
{
return MoveItem(items, new StandardFolderId(standardFolder));
}
public IList<ItemInfoResponse> MoveItem(IList<ItemId> items, FolderId targetFolderId)
{
return MoveItemInternal(items, targetFolderId);
}
/// <summary>
/// Builds the body as ToFolderId followed by ItemIds, with one fragment per item in list order. For
/// two items the body is
/// &lt;m:MoveItem&gt;&lt;m:ToFolderId&gt;F&lt;/m:ToFolderId&gt;&lt;m:ItemIds&gt;AB&lt;/m:ItemIds&gt;&lt;/m:MoveItem&gt;,
/// where F, A and B are the fragments returned by GetXmlForRequest.
/// </summary>
private IList<ItemInfoResponse> MoveItemInternal(IList<ItemId> items, FolderId targetFolderId)
{
string xml = "<m:MoveItem>";
xml += "<m:ToFolderId>";
// A null targetFolderId throws here, before anything is sent.
xml += targetFolderId.GetXmlForRequest();
xml += "</m:ToFolderId>";
xml += "<m:ItemIds>";
// An empty items list still sends an empty ItemIds element; nothing on this path rejects it.
for(int i = 0; i < items.Count; i++)
{
xml = xml + items[i].GetXmlForRequest();
}
xml += "</m:ItemIds>";
xml += "</m:MoveItem>";
try
{
// The response and its stream are both disposed by using blocks, so they are released whether
// parsing returns or throws.
using(HttpWebResponse response = Send(xml))
{
using(Stream responseStream = response.GetResponseStream())
{
// The second argument names the response element the parser reads; the copy path passes
// CopyItemResponse instead.
IList<ItemInfoResponse> itemInfoResponseCollection = ReadItemInfoResponse(responseStream, "MoveItemResponse");
// Only a single-entry reply is turned into an exception; with several items, per-item errors stay
// in the returned list and the caller must check each ResponseClass.
if(itemInfoResponseCollection.Count == 1)
{
if(itemInfoResponseCollection[0].ResponseClass == ResponseClass.Error)
{
// Gathers the error details, leaving null for any the response lacks.
string code = EnumUtil.ParseResponseCode(itemInfoResponseCollection[0].ResponseCode);
string message = null;
string xmlMessage = null;
ServerVersionInfo serverVersionInfo = null;
if(itemInfoResponseCollection[0].Message != null)
{
message = itemInfoResponseCollection[0].Message;
}
if(itemInfoResponseCollection[0].XmlMessage != null)
{
xmlMessage = itemInfoResponseCollection[0].XmlMessage;
}
if(itemInfoResponseCollection[0].ServerVersionInfo != null)
{
serverVersionInfo = itemInfoResponseCollection[0].ServerVersionInfo;
}
// The request XML goes into the exception as well, so the caller can see exactly what was sent.
ServiceRequestException exception = new ServiceRequestException(code, message, xmlMessage, xml, serverVersionInfo);
throw exception;
}
}
return itemInfoResponseCollection;
}
}
}
catch(WebException e)
{
// Transport failures are converted by WrapWebException, which also receives the request body.
Exception exception = WrapWebException(e, xml);
throw exception;
}
catch(Exception)
{
throw;
}
}
/// <summary>
/// The copy overloads mirror the move overloads, ending in CopyItemInternal instead.
/// </summary>
public ItemInfoResponse CopyItem(ItemId itemId, StandardFolder standardFolder)
{
return CopyItem(itemId, new StandardFolderId(standardFolder));
}
/// <summary>
/// Returns only the first response of a one-element batch, with the same reliance on a non-empty
/// reply as the single-item move.
/// </summary>
public ItemInfoResponse CopyItem(ItemId itemId, FolderId targetFolderId)
{
IList<ItemId> items = new List<ItemId>();
items.Add(itemId);
IList<ItemInfoResponse> itemInfoResponseCollection = CopyItem(items, targetFolderId);
return itemInfoResponseCollection[0];
}
public IList<ItemInfoResponse> CopyItem(IList<ItemId> items, StandardFolder standardFolder)
{
return CopyItem(items, new StandardFolderId(standardFolder));
}
public IList<ItemInfoResponse> CopyItem(IList<ItemId> items, FolderId targetFolderId)
{
return CopyItemInternal(items, targetFolderId);
}
/// <summary>
/// Built the same way as MoveItemInternal but with CopyItem as the root element; a change to the
/// request format must be made in both.
/// </summary>
private IList<ItemInfoResponse> CopyItemInternal(IList<ItemId> items, FolderId targetFolderId)
{
string xml = "<m:CopyItem>";
xml += "<m:ToFolderId>";
xml += targetFolderId.GetXmlForRequest();
xml += "</m:ToFolderId>";
xml += "<m:ItemIds>";
for(var i = 0; i < items.Count; i++)
{
xml = xml + items[i].GetXmlForRequest();
}
xml += "</m:ItemIds>";
xml += "</m:CopyItem>";
try
{
using(HttpWebResponse response = Send(xml))
{
using(Stream responseStream = response.GetResponseStream())
{
IList<ItemInfoResponse> itemInfoResponseCollection = ReadItemInfoResponse(responseStream, "CopyItemResponse");
// The same rule applies as for moves: an error becomes an exception only when the reply has
// exactly one entry.
if(itemInfoResponseCollection.Count == 1)
{
if(itemInfoResponseCollection[0].ResponseClass == ResponseClass.Error)
{
string code = EnumUtil.ParseResponseCode(itemInfoResponseCollection[0].ResponseCode);
string message = null;
string xmlMessage = null;
ServerVersionInfo serverVersionInfo = null;
if(itemInfoResponseCollection[0].Message != null)
{
message = itemInfoResponseCollection[0].Message;
}
if(itemInfoResponseCollection[0].XmlMessage != null)
{
xmlMessage = itemInfoResponseCollection[0].XmlMessage;
}
if(itemInfoResponseCollection[0].ServerVersionInfo != null)
{
serverVersionInfo = itemInfoResponseCollection[0].ServerVersionInfo;
}
ServiceRequestException exception = new ServiceRequestException(code, message, xmlMessage, xml, serverVersionInfo);
throw exception;
}
}
return itemInfoResponseCollection;
}
}
}
catch(WebException e)
{
Exception exception = WrapWebException(e, xml);
throw exception;
}
catch(Exception)
{
throw;
}
}
/// <summary>
/// Defaults to SendAndSaveCopy and to no explicit sent-items folder.
/// </summary>
public ItemInfoResponse DeclineMeetingRequest(DeclineItem declineItem)
{
return DeclineMeetingRequest(declineItem, MessageDisposition.SendAndSaveCopy);
}
public ItemInfoResponse DeclineMeetingRequest(DeclineItem declineItem, FolderId sentItemsFolderId)
{
return DeclineMeetingRequest(declineItem, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
}
public ItemInfoResponse DeclineMeetingRequest(DeclineItem declineItem, MessageDisposition messageDisposition)
{
// The cast pins the null to the FolderId parameter of the three-argument overload.
return DeclineMeetingRequest(declineItem, messageDisposition, (FolderId)null);
}
public ItemInfoResponse DeclineMeetingRequest(DeclineItem declineItem, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
{
IList<DeclineItem> items = new List<DeclineItem>();
items.Add(declineItem);
IList<ItemInfoResponse> itemInfoResponseCollection = DeclineMeetingRequest(items, messageDisposition, sentItemsFolderId);
// Only the first response is returned, so this overload suits exactly one decline.
return itemInfoResponseCollection[0];
}
public IList<ItemInfoResponse> DeclineMeetingRequest(IList<DeclineItem> declineItems)
{
return DeclineMeetingRequest(declineItems, MessageDisposition.SendAndSaveCopy);
}
public IList<ItemInfoResponse> DeclineMeetingRequest(IList<DeclineItem> declineItems, FolderId sentItemsFolderId)
{
return DeclineMeetingRequest(declineItems, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
}
public IList<ItemInfoResponse> DeclineMeetingRequest(IList<DeclineItem> declineItems, MessageDisposition messageDisposition)
{
return DeclineMeetingRequest(declineItems, messageDisposition, (FolderId)null);
}
public IList<ItemInfoResponse> DeclineMeetingRequest(IList<DeclineItem> declineItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
{
return DeclineMeetingRequestInternal(declineItems, messageDisposition, sentItemsFolderId);
}
private IList<ItemInfoResponse> DeclineMeetingRequestInternal(IList<DeclineItem> declineItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
{
// The items are copied into a new list because IList<DeclineItem> cannot be passed where
// IList<Item> is expected; IList<T> is not covariant.
IList<Item> items = new List<Item>();
for(int i = 0; i < declineItems.Count; i++)
{
items.Add(declineItems[i]);
}
// Declines go out with SendToNone; the disposition and the sent-items folder pass through
// unchanged, including a null folder.
return CreateResponseItems(items, sentItemsFolderId, messageDisposition, SendMeetingInvitations.SendToNone);
}
/// <summary>
/// Follows the same default chain as the decline overloads: SendAndSaveCopy first, then a null
/// sent-items folder.
/// </summary>
public ItemInfoResponse TentativelyAcceptMeetingRequest(TentativelyAcceptItem tentativelyAcceptItem)
{
return TentativelyAcceptMeetingRequest(tentativelyAcceptItem, MessageDisposition.SendAndSaveCopy);
}
public ItemInfoResponse TentativelyAcceptMeetingRequest(TentativelyAcceptItem tentativelyAcceptItem, FolderId sentItemsFolderId)
{
return TentativelyAcceptMeetingRequest(tentativelyAcceptItem, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
}
public ItemInfoResponse TentativelyAcceptMeetingRequest(TentativelyAcceptItem tentativelyAcceptItem, MessageDisposition messageDisposition)
{
return TentativelyAcceptMeetingRequest(tentativelyAcceptItem, messageDisposition, (FolderId)null);
}
public ItemInfoResponse TentativelyAcceptMeetingRequest(TentativelyAcceptItem tentativelyAcceptItem, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
{
IList<TentativelyAcceptItem> items = new List<TentativelyAcceptItem>();
items.Add(tentativelyAcceptItem);
IList<ItemInfoResponse> itemInfoResponseCollection = TentativelyAcceptMeetingRequest(items, messageDisposition, sentItemsFolderId);
// Returns the first response of the one-element batch.
return itemInfoResponseCollection[0];
}
public IList<ItemInfoResponse> TentativelyAcceptMeetingRequest(IList<TentativelyAcceptItem> tentativelyAcceptItems)
{
return TentativelyAcceptMeetingRequest(tentativelyAcceptItems, MessageDisposition.SendAndSaveCopy);
}
public IList<ItemInfoResponse> TentativelyAcceptMeetingRequest(IList<TentativelyAcceptItem> tentativelyAcceptItems, FolderId sentItemsFolderId)
{
return TentativelyAcceptMeetingRequest(tentativelyAcceptItems, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
}
public IList<ItemInfoResponse> TentativelyAcceptMeetingRequest(IList<TentativelyAcceptItem> tentativelyAcceptItems, MessageDisposition messageDisposition)
{
return TentativelyAcceptMeetingRequest(tentativelyAcceptItems, messageDisposition, (FolderId)null);
}
public IList<ItemInfoResponse> TentativelyAcceptMeetingRequest(IList<TentativelyAcceptItem> tentativelyAcceptItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
{
return TentativelyAcceptMeetingRequestInternal(tentativelyAcceptItems, messageDisposition, sentItemsFolderId);
}
private IList<ItemInfoResponse> TentativelyAcceptMeetingRequestInternal(IList<TentativelyAcceptItem> tentativelyAcceptItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
{
// The same covariance copy as for declines turns the typed list into an Item list.
IList<Item> items = new List<Item>();
for(int i = 0; i < tentativelyAcceptItems.Count; i++)
{
items.Add(tentativelyAcceptItems[i]);
}
// Tentative accepts also use SendToNone, so they differ from declines only in the item type placed
// in the list.
return CreateResponseItems(items, sentItemsFolderId, messageDisposition, SendMeetingInvitations.SendToNone);
}
/// <summary>
/// The RemoveItem overloads share the CancelMeetingRequest name with the CancelItem overloads
/// below; the argument type alone picks the path.
/// </summary>
public ItemInfoResponse CancelMeetingRequest(RemoveItem removeItem)
{
return CancelMeetingRequest(removeItem, MessageDisposition.SendAndSaveCopy);
}
public ItemInfoResponse CancelMeetingRequest(RemoveItem removeItem, FolderId sentItemsFolderId)
{
return CancelMeetingRequest(removeItem, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
}
public ItemInfoResponse CancelMeetingRequest(RemoveItem removeItem, MessageDisposition messageDisposition)
{
return CancelMeetingRequest(removeItem, messageDisposition, (FolderId)null);
}
public ItemInfoResponse CancelMeetingRequest(RemoveItem removeItem, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
{
IList<RemoveItem> items = new List<RemoveItem>();
items.Add(removeItem);
IList<ItemInfoResponse> itemInfoResponseCollection = CancelMeetingRequest(items, messageDisposition, sentItemsFolderId);
// Reads index 0 of the batch result, so the reply must hold at least one entry.
return itemInfoResponseCollection[0];
}
public IList<ItemInfoResponse> CancelMeetingRequest(IList<RemoveItem> removeItems)
{
return CancelMeetingRequest(removeItems, MessageDisposition.SendAndSaveCopy);
}
public IList<ItemInfoResponse> CancelMeetingRequest(IList<RemoveItem> removeItems, FolderId sentItemsFolderId)
{
return CancelMeetingRequest(removeItems, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
}
public IList<ItemInfoResponse> CancelMeetingRequest(IList<RemoveItem> removeItems, MessageDisposition messageDisposition)
{
return CancelMeetingRequest(removeItems, messageDisposition, (FolderId)null);
}
public IList<ItemInfoResponse> CancelMeetingRequest(IList<RemoveItem> removeItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
{
return SendRemoveItems(removeItems, messageDisposition, sentItemsFolderId);
}
/// <summary>
/// Copies the RemoveItem list into an Item list and sends it through CreateResponseItems with
/// SendToNone, the same route as declines and tentative accepts.
/// </summary>
private IList<ItemInfoResponse> SendRemoveItems(IList<RemoveItem> removeItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
{
IList<Item> items = new List<Item>();
for(int i = 0; i < removeItems.Count; i++)
{
items.Add(removeItems[i]);
}
return CreateResponseItems(items, sentItemsFolderId, messageDisposition, SendMeetingInvitations.SendToNone);
}
/// <summary>
/// The CancelItem overloads follow the same default chain but end in SendCancelItems rather than
/// SendRemoveItems.
/// </summary>
public ItemInfoResponse CancelMeetingRequest(CancelItem cancelItem)
{
return CancelMeetingRequest(cancelItem, MessageDisposition.SendAndSaveCopy);
}
public ItemInfoResponse CancelMeetingRequest(CancelItem cancelItem, FolderId sentItemsFolderId)
{
return CancelMeetingRequest(cancelItem, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
}
public ItemInfoResponse CancelMeetingRequest(CancelItem cancelItem, MessageDisposition messageDisposition)
{
return CancelMeetingRequest(cancelItem, messageDisposition, (FolderId)null);
}
public ItemInfoResponse CancelMeetingRequest(CancelItem cancelItem, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
{
IList<CancelItem> items = new List<CancelItem>();
items.Add(cancelItem);
IList<ItemInfoResponse> itemInfoResponseCollection = CancelMeetingRequest(items, messageDisposition, sentItemsFolderId);
// Returns the first entry of the result for the single cancel item.
return itemInfoResponseCollection[0];
}
public IList<ItemInfoResponse> CancelMeetingRequest(IList<CancelItem> cancelItems)
{
return CancelMeetingRequest(cancelItems, MessageDisposition.SendAndSaveCopy);
}
public IList<ItemInfoResponse> CancelMeetingRequest(IList<CancelItem> cancelItems, FolderId sentItemsFolderId)
{
return CancelMeetingRequest(cancelItems, MessageDisposition.SendAndSaveCopy, sentItemsFolderId);
}
public IList<ItemInfoResponse> CancelMeetingRequest(IList<CancelItem> cancelItems, MessageDisposition messageDisposition)
{
return CancelMeetingRequest(cancelItems, messageDisposition, (FolderId)null);
}
public IList<ItemInfoResponse> CancelMeetingRequest(IList<CancelItem> cancelItems, MessageDisposition messageDisposition, FolderId sentItemsFolderId)
{
// Every CancelItem overload reaches this call with a disposition and a folder that may be null.
return SendCancelItems(cancelItems, messageDisposition, sentItemsFolderId);
}
}
}
