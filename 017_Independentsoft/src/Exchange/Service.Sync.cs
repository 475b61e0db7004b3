using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Net;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents Exchange Web Service.
	/// </summary>
	public partial class Service
	{      
        /// <summary>
        /// Sends a Subscribe request built from the subscription's own XML and returns the parsed
        /// reply; a null subscription is rejected before any request is made.
        /// </summary>
        private SubscribeResponse subscribe(Subscription subscription)
	    {
			if (subscription == null)
	        {
				throw new ArgumentNullException("subscription");
	        }

			string exceptionMessage =  "<m:Subscribe> ";

	        exceptionMessage = exceptionMessage + subscription.ToXml();
			
			exceptionMessage +=  "</m:Subscribe>";

			try 
			{			
				using(HttpWebResponse response = Invoke(exceptionMessage))
				{
					using(Stream responseStream = response.GetResponseStream())
					{
			            SubscribeResponse subscribeResponse = new SubscribeResponse(responseStream);

			            // An Error response class is raised as an exception, so a returned
			            // SubscribeResponse never carries that class.
			            if (subscribeResponse.ResponseClass == ResponseClass.Error)
			            {
			                string message = ResponseCodeMessages.GetErrorMessage(subscribeResponse.ResponseCode);

			                throw new ServiceRequestException(message, subscribeResponse.Message, subscribeResponse.XmlMessage, exceptionMessage, subscribeResponse.ServerVersionInfo);
			            }

			            return subscribeResponse;
					}
				}
			}
			catch (WebException e)
			{
				// A WebException is replaced by the exception getWebExceptionError builds from it
				// and the request text; anything else is rethrown as is.
				throw ParseWebException(e, exceptionMessage);
			}
			catch (Exception)
			{
				throw;
			}	
	    }
        
        /// <summary>
        /// Sends notification result (OK/ServerBusy) to the client.
        /// </summary>
        /// <param name="status">Status that should be send to the client.</param>
        /// <returns>Soap response string</returns>
        public string SendNotificationResult(SubscriptionStatus status)
        {
            return sendNotificationResult(status);
        }

        /// <summary>
        /// Builds the reply the client returns when the server pushes a notification to it, telling
        /// the server whether to keep sending (for example OK or ServerBusy).
        /// </summary>
        private string sendNotificationResult(SubscriptionStatus status)
        {
            string soap = "";

            soap = soap + "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n";
            soap += "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns=\"http://schemas.microsoft.com/exchange/2010/Autodiscover\">\r\n";
            soap += "<s:Header>" +		
		                "<Action xmlns=\"http://www.w3.org/2005/08/addressing\">http://schemas.microsoft.com/exchange/services/2010/Notifications/SendNotificationResult</Action>" +
                        "</s:Header>\r\n" +
                        "<s:Body> <SendNotificationResponse xmlns=\"http://schemas.microsoft.com/exchange/2010/Autodiscover\">" +
                        "<SendNotificationResult xmlns=\"http://schemas.microsoft.com/exchange/2010/Autodiscover\">";
            // The status is written by enum member name, so renaming a SubscriptionStatus member
            // changes the text the server receives.
            soap = soap + "<SubscriptionStatus>" + Enum.GetName(typeof(SubscriptionStatus), status) + "</SubscriptionStatus>";
            soap += "</SendNotificationResult>";
            soap += "</SendNotificationResponse></s:Body>\r\n";
            soap += "</s:Envelope>";

            // Content-Length counts the encoded bytes of the SOAP body, not its characters, so it
            // is measured with the same encoder used to write the reply; a string length would
            // undercount any non-ASCII character and the notifying server would read a truncated
            // or overlong body.
            int byteCount = encoding.GetByteCount(soap);

            DateTime now = DateTime.Now;
            DateTime timestampUtc = now.ToUniversalTime();

            // The timestamp is converted to UTC and formatted with the invariant culture so the
            // digits and separators stay fixed whatever the current thread culture is; the literal
            // "Z" marks the value as UTC, for example 2:05:09.123 PM local at UTC+2 becomes
            // "…T12:05:09.123Z".
            string timestampString = timestampUtc.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture) + "Z";

            // This status line ends in a bare "\n" while every later header line ends in "\r\n",
            // so the header block is not uniformly CRLF-terminated.
            string responseHeader = "HTTP/1.1 200 OK\n";
            responseHeader = responseHeader + "Content-Type: text/xml; charset=utf-8\r\nDate: " + timestampString + "\r\n";
            responseHeader += "Server: Microsoft-IIS/7.5\r\nX-AspNet-Version: 4.0.30319\r\n";
            responseHeader += "X-Powered-By: ASP.NET\r\nCache-Control: private\r\n";
            responseHeader = responseHeader + "Content-Length: " + byteCount + "\r\n";
            // The empty line ends the header block; everything after it is the body whose byte
            // length was declared in Content-Length.
            responseHeader += "\r\n";
            // The method returns the full raw HTTP response, headers and body together, so the
            // caller is expected to write this string directly to the connection rather than
            // through a framework that adds its own headers.
            responseHeader += soap;

            return responseHeader;
        }

        /// <summary>
	    /// Synchronizes all of the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="standardFolder">Identifies the folder to synchronize.</param>
	    /// <param name="propertyPaths">Specifies the additional properties to return in the response, in addition to any specified in the ItemShape element.</param>
	    public SyncItemsResponse SyncItems(StandardFolder standardFolder, IList<PropertyPath> propertyPaths)
	    {  
		    return SyncItems(standardFolder, propertyPaths, null);
	    }

        /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="standardFolder">Identifies the folder to synchronize.</param>
	    /// <param name="propertyPaths">Specifies the additional properties to return in the response, in addition to any specified in the ItemShape element.</param>
	    /// <param name="state">Defines the current state of a cached copy of the server folder you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    public SyncItemsResponse SyncItems(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, string state)
	    {
		    return SyncItems(standardFolder, propertyPaths, state, null);
	    }

        /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="standardFolder">Identifies the folder to synchronize.</param>
	    /// <param name="propertyPaths">Specifies the additional properties to return in the response, in addition to any specified in the ItemShape element.</param>
	    /// <param name="state">Defines the current state of a cached copy of the server folder you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    /// <param name="ignoreItems">Lists the items that are already in a cached copy of the folder or list which you are synchronizing with. The server does not return these items in the list of items to create.</param>
	    public SyncItemsResponse SyncItems(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, string state, IList<ItemId> ignoreItems)
	    {
		    return SyncItems(standardFolder, propertyPaths, state, ignoreItems, 512);
	    }

        /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="standardFolder">Identifies the folder to synchronize.</param>
	    /// <param name="propertyPaths">Specifies the additional properties to return in the response, in addition to any specified in the ItemShape element.</param>
	    /// <param name="state">Defines the current state of a cached copy of the server folder you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    /// <param name="maxChangesReturned">Is the maximum number of changes the server should return in the synchronization response.</param>
	    public SyncItemsResponse SyncItems(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, string state, int maxChangesReturned)
	    {	 
            return SyncItems(standardFolder, propertyPaths, state, null, maxChangesReturned);
	    }

	    /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="standardFolder">Identifies the folder to synchronize.</param>
	    /// <param name="propertyPaths">Specifies the additional properties to return in the response, in addition to any specified in the ItemShape element.</param>
	    /// <param name="state">Defines the current state of a cached copy of the server folder you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    /// <param name="ignoreItems">Lists the items that are already in a cached copy of the folder or list which you are synchronizing with. The server does not return these items in the list of items to create.</param>
	    /// <param name="maxChangesReturned">Is the maximum number of changes the server should return in the synchronization response.</param>
	    public SyncItemsResponse SyncItems(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, string state, IList<ItemId> ignoreItems, int maxChangesReturned)
	    {
		    return SyncItems(new StandardFolderId(standardFolder), propertyPaths, state, ignoreItems, maxChangesReturned);
	    }
	    
	    /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="folderId">Identifies the folder to synchronize.</param>
        /// <param name="propertyPaths">Specifies the additional properties to return in the response, in addition to any specified in the ItemShape element.</param>
	    public SyncItemsResponse SyncItems(FolderId folderId, IList<PropertyPath> propertyPaths)
	    {        
		    return SyncItems(folderId, propertyPaths, null);
	    }

	    /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="folderId">Identifies the folder to synchronize.</param>
	    /// <param name="propertyPaths">Specifies the additional properties to return in the response, in addition to any specified in the ItemShape element.</param>
	    /// <param name="state">Defines the current state of a cached copy of the server folder you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    public SyncItemsResponse SyncItems(FolderId folderId, IList<PropertyPath> propertyPaths, string state)
	    {
		    return SyncItems(folderId, propertyPaths, state, null);
	    }

	    /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="folderId">Identifies the folder to synchronize.</param>
	    /// <param name="propertyPaths">Specifies the additional properties to return in the response, in addition to any specified in the ItemShape element.</param>
	    /// <param name="state">Defines the current state of a cached copy of the server folder you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    /// <param name="ignoreItems">Lists the items that are already in a cached copy of the folder or list which you are synchronizing with. The server does not return these items in the list of items to create.</param>
	    public SyncItemsResponse SyncItems(FolderId folderId, IList<PropertyPath> propertyPaths, string state, IList<ItemId> ignoreItems)
	    {
		    return SyncItems(folderId, propertyPaths, state, ignoreItems, 512);
	    }

	    /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="folderId">Identifies the folder to synchronize.</param>
	    /// <param name="propertyPaths">Specifies the additional properties to return in the response, in addition to any specified in the ItemShape element.</param>
	    /// <param name="state">Defines the current state of a cached copy of the server folder you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    /// <param name="maxChangesReturned">Is the maximum number of changes the server should return in the synchronization response.</param>
	    public SyncItemsResponse SyncItems(FolderId folderId, IList<PropertyPath> propertyPaths, string state, int maxChangesReturned)
	    {
            return SyncItems(folderId, propertyPaths, state, null, maxChangesReturned);
	    }

	    /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="folderId">Identifies the folder to synchronize.</param>
	    /// <param name="propertyPaths">Specifies the additional properties to return in the response, in addition to any specified in the ItemShape element.</param>
	    /// <param name="state">Defines the current state of a cached copy of the server folder you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    /// <param name="ignoreItems">Lists the items that are already in a cached copy of the folder or list which you are synchronizing with. The server does not return these items in the list of items to create.</param>
	    /// <param name="maxChangesReturned">Is the maximum number of changes the server should return in the synchronization response.</param>
	    public SyncItemsResponse  SyncItems(FolderId folderId, IList<PropertyPath> propertyPaths, string state, IList<ItemId> ignoreItems, int maxChangesReturned)
	    {
		    // The property list becomes the item shape; overloads without one use all properties
		    // instead.
		    ItemShape itemShape = new ItemShape(propertyPaths);
		    return SyncItems(folderId, itemShape, state, ignoreItems, maxChangesReturned);
	    }
	    
	    /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="standardFolder">Identifies the folder to synchronize.</param>
	    public SyncItemsResponse SyncItems(StandardFolder standardFolder)
	    {
		    ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
		    return SyncItems(standardFolder, itemShape);
	    }

        /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="standardFolder">Identifies the folder to synchronize.</param>
	    /// <param name="state">Defines the current state of a cached copy of the server folder you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    public SyncItemsResponse SyncItems(StandardFolder standardFolder, string state)
	    {
		    return SyncItems(standardFolder, state, null);
	    }

	    /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="standardFolder">Identifies the folder to synchronize.</param>
	    /// <param name="state">Defines the current state of a cached copy of the server folder you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    /// <param name="ignoreItems">Lists the items that are already in a cached copy of the folder or list which you are synchronizing with. The server does not return these items in the list of items to create.</param>
	    public SyncItemsResponse SyncItems(StandardFolder standardFolder, string state, IList<ItemId> ignoreItems)
	    {
		    return SyncItems(standardFolder, state, ignoreItems, 512);
	    }

	    /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="standardFolder">Identifies the folder to synchronize.</param>
	    /// <param name="state">Defines the current state of a cached copy of the server folder you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    /// <param name="maxChangesReturned">Is the maximum number of changes the server should return in the synchronization response.</param>
	    public SyncItemsResponse SyncItems(StandardFolder standardFolder, string state, int maxChangesReturned)
	    {	
            return SyncItems(standardFolder, state, null, maxChangesReturned);
	    }

        /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="standardFolder">Identifies the folder to synchronize.</param>
	    /// <param name="state">Defines the current state of a cached copy of the server folder you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    /// <param name="ignoreItems">Lists the items that are already in a cached copy of the folder or list which you are synchronizing with. The server does not return these items in the list of items to create.</param>
	    /// <param name="maxChangesReturned">Is the maximum number of changes the server should return in the synchronization response.</param>
	    public SyncItemsResponse SyncItems(StandardFolder standardFolder, string state, IList<ItemId> ignoreItems, int maxChangesReturned)
	    {
		    ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
		    return SyncItems(standardFolder, itemShape, state, ignoreItems, maxChangesReturned);
	    }

	    /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="standardFolder">Identifies the folder to synchronize.</param>
	    /// <param name="itemShape">Contains information about the information that should be returned with each synchronized item, such as a body, body preview, MIME content, and additional properties. If AdditionalProperties is not required, the default value will be AllProperties.</param>
	    public SyncItemsResponse SyncItems(StandardFolder standardFolder, ItemShape itemShape)
	    {
		    return SyncItems(standardFolder, itemShape, null);
	    }

        /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="standardFolder">Identifies the folder to synchronize.</param>
	    /// <param name="itemShape">Contains information about the information that should be returned with each synchronized item, such as a body, body preview, MIME content, and additional properties. If AdditionalProperties is not required, the default value will be AllProperties.</param>
	    /// <param name="state">Defines the current state of a cached copy of the server folder you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    public SyncItemsResponse SyncItems(StandardFolder standardFolder, ItemShape itemShape, string state)
	    {
		    return SyncItems(standardFolder, itemShape, state, null);
	    }

	    /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="standardFolder">Identifies the folder to synchronize.</param>
	    /// <param name="itemShape">Contains information about the information that should be returned with each synchronized item, such as a body, body preview, MIME content, and additional properties. If AdditionalProperties is not required, the default value will be AllProperties.</param>
	    /// <param name="state">Defines the current state of a cached copy of the server folder you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    /// <param name="ignoreItems">Lists the items that are already in a cached copy of the folder or list which you are synchronizing with. The server does not return these items in the list of items to create.</param>
	    public SyncItemsResponse SyncItems(StandardFolder standardFolder, ItemShape itemShape, string state, IList<ItemId> ignoreItems)
	    {
		    return SyncItems(standardFolder, itemShape, state, ignoreItems, 512);
	    }

	    /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="standardFolder">Identifies the folder to synchronize.</param>
	    /// <param name="itemShape">Contains information about the information that should be returned with each synchronized item, such as a body, body preview, MIME content, and additional properties. If AdditionalProperties is not required, the default value will be AllProperties.</param>
	    /// <param name="state">Defines the current state of a cached copy of the server folder you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    /// <param name="maxChangesReturned">Is the maximum number of changes the server should return in the synchronization response.</param>
	    public SyncItemsResponse SyncItems(StandardFolder standardFolder, ItemShape itemShape, string state, int maxChangesReturned)
	    {
		    return SyncItems(standardFolder, itemShape, state, null, maxChangesReturned);
	    }

	    /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="standardFolder">Identifies the folder to synchronize.</param>
	    /// <param name="itemShape">Contains information about the information that should be returned with each synchronized item, such as a body, body preview, MIME content, and additional properties. If AdditionalProperties is not required, the default value will be AllProperties.</param>
	    /// <param name="state">Defines the current state of a cached copy of the server folder you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    /// <param name="ignoreItems">Lists the items that are already in a cached copy of the folder or list which you are synchronizing with. The server does not return these items in the list of items to create.</param>
	    /// <param name="maxChangesReturned">Is the maximum number of changes the server should return in the synchronization response.</param>
	    public SyncItemsResponse SyncItems(StandardFolder standardFolder, ItemShape itemShape, string state, IList<ItemId> ignoreItems, int maxChangesReturned)
	    {              
		    return SyncItems(new StandardFolderId(standardFolder), itemShape, state, ignoreItems, maxChangesReturned);
	    }
	    
	    /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="folderId">Identifies the folder to synchronize.</param>
	    public SyncItemsResponse SyncItems(FolderId folderId)
	    {
		    ItemShape itemShape = new ItemShape(ShapeType.AllProperties);            
		    return SyncItems(folderId, itemShape);
	    }

	    /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="folderId">Identifies the folder to synchronize.</param>
	    /// <param name="state">Defines the current state of a cached copy of the server folder you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    public SyncItemsResponse SyncItems(FolderId folderId, string state)
	    {
		    return SyncItems(folderId, state, null);
	    }

	    /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="folderId">Identifies the folder to synchronize.</param>
	    /// <param name="state">Defines the current state of a cached copy of the server folder you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    /// <param name="ignoreItems">Lists the items that are already in a cached copy of the folder or list which you are synchronizing with. The server does not return these items in the list of items to create.</param>
	    public SyncItemsResponse SyncItems(FolderId folderId, string state, IList<ItemId> ignoreItems)
	    {
		    return SyncItems(folderId, state, ignoreItems, 512);
	    }

	    /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="folderId">Identifies the folder to synchronize.</param>
	    /// <param name="state">Defines the current state of a cached copy of the server folder you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    /// <param name="maxChangesReturned">Is the maximum number of changes the server should return in the synchronization response.</param>
	    public SyncItemsResponse SyncItems(FolderId folderId, string state, int maxChangesReturned)
	    {
            return SyncItems(folderId, state, null, maxChangesReturned);
	    }
	    
	    /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="folderId">Identifies the folder to synchronize.</param>
	    /// <param name="state">Defines the current state of a cached copy of the server folder you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    /// <param name="ignoreItems">Lists the items that are already in a cached copy of the folder or list which you are synchronizing with. The server does not return these items in the list of items to create.</param>
	    /// <param name="maxChangesReturned">Is the maximum number of changes the server should return in the synchronization response.</param>
	    public SyncItemsResponse  SyncItems(FolderId folderId, string state, IList<ItemId> ignoreItems, int maxChangesReturned)
	    {
		    ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
		    return SyncItems(folderId, itemShape, state, ignoreItems, maxChangesReturned);
	    }

	    /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="folderId">Identifies the folder to synchronize.</param>
	    /// <param name="itemShape">Contains information about the information that should be returned with each synchronized item, such as a body, body preview, MIME content, and additional properties. If AdditionalProperties is not required, the default value will be AllProperties.</param>
	    public SyncItemsResponse SyncItems(FolderId folderId, ItemShape itemShape)
	    {
		    return SyncItems(folderId, itemShape, null);
	    }

	    /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="folderId">Identifies the folder to synchronize.</param>
	    /// <param name="itemShape">Contains information about the information that should be returned with each synchronized item, such as a body, body preview, MIME content, and additional properties. If AdditionalProperties is not required, the default value will be AllProperties.</param>
	    /// <param name="state">Defines the current state of a cached copy of the server folder you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    public SyncItemsResponse SyncItems(FolderId folderId, ItemShape itemShape, string state)
	    {
		    return SyncItems(folderId, itemShape, state, null);
	    }

        /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="folderId">Identifies the folder to synchronize.</param>
	    /// <param name="itemShape">Contains information about the information that should be returned with each synchronized item, such as a body, body preview, MIME content, and additional properties. If AdditionalProperties is not required, the default value will be AllProperties.</param>
	    /// <param name="state">Defines the current state of a cached copy of the server folder you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    /// <param name="ignoreItems">Lists the items that are already in a cached copy of the folder or list which you are synchronizing with. The server does not return these items in the list of items to create.</param>
	    public SyncItemsResponse SyncItems(FolderId folderId, ItemShape itemShape, string state, IList<ItemId> ignoreItems)
	    {
		    return SyncItems(folderId, itemShape, state, ignoreItems, 512);
	    }

        /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="folderId">Identifies the folder to synchronize.</param>
	    /// <param name="itemShape">Contains information about the information that should be returned with each synchronized item, such as a body, body preview, MIME content, and additional properties. If AdditionalProperties is not required, the default value will be AllProperties.</param>
	    /// <param name="state">Defines the current state of a cached copy of the server folder you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    /// <param name="maxChangesReturned">Is the maximum number of changes the server should return in the synchronization response.</param>
	    public SyncItemsResponse SyncItems(FolderId folderId, ItemShape itemShape, string state, int maxChangesReturned)
	    {
		    return SyncItems(folderId, itemShape, state, null, maxChangesReturned);
	    }

	    /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="folderId">Identifies the folder to synchronize.</param>
	    /// <param name="itemShape">Contains information about the information that should be returned with each synchronized item, such as a body, body preview, MIME content, and additional properties. If AdditionalProperties is not required, the default value will be AllProperties.</param>
	    /// <param name="state">Defines the current state of a cached copy of the server folder you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    /// <param name="ignoreItems">Lists the items that are already in a cached copy of the folder or list which you are synchronizing with. The server does not return these items in the list of items to create.</param>
	    /// <param name="maxChangesReturned">Is the maximum number of changes the server should return in the synchronization response.</param>
	    public SyncItemsResponse SyncItems(FolderId folderId, ItemShape itemShape, string state, IList<ItemId> ignoreItems, int maxChangesReturned)
	    {
            // Overloads without an explicit scope pass SyncItemsScope.None, which leaves SyncScope
            // out of the request.
            return syncItems(folderId, itemShape, state, ignoreItems, maxChangesReturned, SyncItemsScope.None);
	    }

	    /// <summary>
	    /// Synchronizes all the items in a folder. Only items in the specified folder are synchronized. Items in the subfolders of the specified folder are not synchronized.
	    /// </summary>
	    /// <param name="folderId">Identifies the folder to synchronize.</param>
	    /// <param name="itemShape">Contains information about the information that should be returned with each synchronized item, such as a body, body preview, MIME content, and additional properties. If AdditionalProperties is not required, the default value will be AllProperties.</param>
	    /// <param name="state">Defines the current state of a cached copy of the server folder you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    /// <param name="ignoreItems">Lists the items that are already in a cached copy of the folder or list which you are synchronizing with. The server does not return these items in the list of items to create.</param>
	    /// <param name="maxChangesReturned">Is the maximum number of changes the server should return in the synchronization response.</param>
        /// <param name="scope">Specifies whether to synchronize normal items and nonsearchable items (Normal, the default), nonsearchable items only (NormalItems), or associated items only (AssociatedItems).</param>
	    public SyncItemsResponse SyncItems(FolderId folderId, ItemShape itemShape, string state, IList<ItemId> ignoreItems, int maxChangesReturned, SyncItemsScope scope)
	    {
            return syncItems(folderId, itemShape, state, ignoreItems, maxChangesReturned, scope);
	    }

        /// <summary>
        /// All public SyncItems overloads end here; they differ only in which defaults fill in the
        /// shape, state, ignore list, change limit and scope.
        /// </summary>
        private SyncItemsResponse syncItems(FolderId folderId, ItemShape itemShape, string state, IList<ItemId> ignoreItems, int maxChangesReturned, SyncItemsScope scope)
        {
            // The folder is required here, unlike folder-hierarchy sync, which accepts a null
            // folder and then omits SyncFolderId.
            if (folderId == null)
            {
                throw new ArgumentNullException("folderId");
            }

            // A null shape falls back to all properties, so the check below is then always true.
            if (itemShape == null)
            {
                itemShape = new ItemShape(ShapeType.AllProperties);
            }
   
		    // The request body is built by string concatenation in the element order the server
		    // schema expects; reordering these appends changes the request the server sees.
		    string exceptionMessage = "<m:SyncFolderItems>";	

            if (itemShape != null)
            {
                // Requested property paths are checked before any XML is built, so an invalid path
                // fails here without a round trip to the server.
                RemovePropertyPaths(itemShape.PropertyPaths);
                exceptionMessage += itemShape.ToString();
            }

	        if (folderId != null)
	        {
	            exceptionMessage += "<m:SyncFolderId>" + folderId.ToXml() + "</m:SyncFolderId>";
	        }

	        if (state != null)
	        {
	            // The sync state is XML-encoded because it is opaque text from an earlier response
	            // and may hold characters that would otherwise break the request markup.
	            exceptionMessage += "<m:SyncState>" + Util.EscapeXml(state) + "</m:SyncState>";
	        }

	        // An empty ignore list is treated the same as null, so no empty Ignore element is
	        // sent.
	        if (ignoreItems != null && ignoreItems.Count > 0)
        	{
	            exceptionMessage += "<m:Ignore>";
		
				foreach(ItemId item in ignoreItems)
				{
		            exceptionMessage +=  item.GetItemString();
				}

	            exceptionMessage += "</m:Ignore>";
	        }

		    // Values outside 1 through 512 are silently replaced by 512 rather than rejected, so
		    // 0, negatives and 1000 all request 512 changes; every overload without an explicit
		    // limit also passes 512.
		    if (maxChangesReturned < 1 || maxChangesReturned > 512)
		    {
		        maxChangesReturned = 512;
		    }

	        // MaxChangesReturned is always emitted, even when the caller left the default, so the
	        // request always carries an explicit limit.
	        exceptionMessage +=  "<m:MaxChangesReturned>" + maxChangesReturned + "</m:MaxChangesReturned>";

            // SyncScope is only written for a scope other than None, so the None value leaves the
            // choice to the server's default instead of sending a literal "None".
            if (scope != SyncItemsScope.None)
            {
                exceptionMessage += "<m:SyncScope>" + Enum.GetName(typeof(SyncItemsScope), scope) + "</m:SyncScope>";
            }

	        exceptionMessage +=  "</m:SyncFolderItems>";
		
		    try 
		    {			
		        using(HttpWebResponse response = Invoke(exceptionMessage))
		        {
		            using(Stream responseStream = response.GetResponseStream())
		            {
			            // The response stream is parsed fully inside both using blocks, so the
			            // response object must not read from the stream after they close it.
			            SyncItemsResponse syncItemsResponse =  new SyncItemsResponse(responseStream); 
			
		                // A response that parsed but carries an Error class is turned into an
		                // exception that keeps the sent request text, so callers never receive a
		                // failed SyncItemsResponse.
		                if (syncItemsResponse.ResponseClass == ResponseClass.Error)
			            {
		                    string message = ResponseCodeMessages.GetErrorMessage(syncItemsResponse.ResponseCode);

					        throw new ServiceRequestException(message, syncItemsResponse.Message, syncItemsResponse.XmlMessage, exceptionMessage, syncItemsResponse.ServerVersionInfo);
			            }

			            return syncItemsResponse;
		            }
		        }
		    }
		    catch (WebException e)
		    {
		        // Network or HTTP-level failures are translated through getWebExceptionError
		        // together with the request text; other exceptions, including the
		        // ServiceRequestException thrown above, pass through unchanged.
		        throw ParseWebException(e, exceptionMessage);
		    }
		    catch (Exception)
		    {
		        throw;
		    }	
        }

	    /// <summary>
	    /// Synchronizes all of the folders in the folder hierarchy.
	    /// </summary>
	    public SyncFoldersResponse SyncFolders(StandardFolder standardFolder, IList<PropertyPath> propertyPaths)
	    {
		    return SyncFolders(standardFolder, propertyPaths, null);
	    }

	    /// <summary>
	    /// Synchronizes all of the folders in the folder hierarchy.
	    /// </summary>
	    /// <param name="standardFolder">Identifies the folder to synchronize.</param>
	    /// <param name="propertyPaths">Specifies the additional properties to return in the response, in addition to any specified in the ItemShape element.</param>
	    /// <param name="state">Defines the current state of a cached copy of the folder hierarchy you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    public SyncFoldersResponse SyncFolders(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, string state)
	    {
		    return SyncFolders(new StandardFolderId(standardFolder), propertyPaths, state);
	    }

	    /// <summary>
	    /// Synchronizes all of the folders in the folder hierarchy.
	    /// </summary>
	    /// <param name="propertyPaths">Specifies the additional properties to return in the response, in addition to any specified in the ItemShape element.</param>
	    public SyncFoldersResponse SyncFolders(IList<PropertyPath> propertyPaths)
	    {
		    return SyncFolders(propertyPaths, null);
	    }

	    /// <summary>
	    /// Synchronizes all of the folders in the folder hierarchy.
	    /// </summary>
	    /// <param name="propertyPaths">Specifies the additional properties to return in the response, in addition to any specified in the ItemShape element.</param>
	    /// <param name="state">Defines the current state of a cached copy of the folder hierarchy you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    public SyncFoldersResponse SyncFolders(IList<PropertyPath> propertyPaths, string state)
	    {
		    // The cast picks the FolderId overload; a bare null would be ambiguous with the
		    // StandardFolder overloads.
		    return SyncFolders((FolderId)null, propertyPaths, state);
	    }

	    /// <summary>
	    /// Synchronizes all of the folders in the folder hierarchy.
	    /// </summary>
	    /// <param name="folderId">Identifies the folder to synchronize.</param>
        /// <param name="propertyPaths">Specifies the additional properties to return in the response, in addition to any specified in the ItemShape element.</param>
	    public SyncFoldersResponse SyncFolders(FolderId folderId, IList<PropertyPath> propertyPaths)
	    {        
		    return SyncFolders(folderId, propertyPaths, null);
	    }

	    /// <summary>
	    /// Synchronizes all of the folders in the folder hierarchy.
	    /// </summary>
	    /// <param name="folderId">Identifies the folder to synchronize.</param>
	    /// <param name="propertyPaths">Specifies the additional properties to return in the response, in addition to any specified in the ItemShape element.</param>
	    /// <param name="state">Defines the current state of a cached copy of the folder hierarchy you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    public SyncFoldersResponse SyncFolders(FolderId folderId, IList<PropertyPath> propertyPaths, string state)
	    {
		    FolderShape folderShape = new FolderShape(propertyPaths);
		    return SyncFolders(folderId, folderShape, state);
	    }

	    /// <summary>
	    /// Synchronizes all of the folders in the folder hierarchy.
	    /// </summary>
	    /// <param name="standardFolder">Identifies the folder to synchronize.</param>
	    public SyncFoldersResponse SyncFolders(StandardFolder standardFolder)
	    {
		    FolderShape folderShape = new FolderShape(ShapeType.AllProperties);
		    return SyncFolders(standardFolder, folderShape, null);
	    }

	    /// <summary>
	    /// Synchronizes all of the folders in the folder hierarchy.
	    /// </summary>
	    /// <param name="standardFolder">Identifies the folder to synchronize.</param>
	    /// <param name="state">Defines the current state of a cached copy of the folder hierarchy you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    public SyncFoldersResponse SyncFolders(StandardFolder standardFolder, string state)
	    {
		    FolderShape folderShape = new FolderShape(ShapeType.AllProperties);
		    return SyncFolders(new StandardFolderId(standardFolder), folderShape, state);
	    }

	    /// <summary>
	    /// Synchronizes all of the folders in the folder hierarchy.
	    /// </summary>
	    /// <param name="standardFolder">Identifies the folder to synchronize.</param>
	    /// <param name="folderShape">Contains information about the information that should be returned with each folder. If AdditionalProperties is not required, the default value will be AllProperties.</param>
	    public SyncFoldersResponse SyncFolders(StandardFolder standardFolder, FolderShape folderShape)
	    {
		    return SyncFolders(standardFolder, folderShape, null);
	    }

	    /// <summary>
	    /// Synchronizes all of the folders in the folder hierarchy.
	    /// </summary>
	    /// <param name="standardFolder">Identifies the folder to synchronize.</param>
	    /// <param name="folderShape">Contains information about the information that should be returned with each folder. If AdditionalProperties is not required, the default value will be AllProperties.</param>
	    /// <param name="state">Defines the current state of a cached copy of the folder hierarchy you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    public SyncFoldersResponse SyncFolders(StandardFolder standardFolder, FolderShape folderShape, string state)
	    {
		    return SyncFolders(new StandardFolderId(standardFolder), folderShape, state);
	    }

	    /// <summary>
	    /// Synchronizes all of the folders in the folder hierarchy.
	    /// </summary>
	    public SyncFoldersResponse SyncFolders()
	    {
		    FolderShape folderShape = new FolderShape(ShapeType.AllProperties);
		    return SyncFolders(null, folderShape);
	    }

	    /// <summary>
	    /// Synchronizes all of the folders in the folder hierarchy.
	    /// </summary>
	    /// <param name="state">Defines the current state of a cached copy of the folder hierarchy you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    public SyncFoldersResponse SyncFolders (string state)
	    {
            FolderShape folderShape = new FolderShape(ShapeType.AllProperties);
            return SyncFolders(null, folderShape, state);
	    }

	    /// <summary>
	    /// Synchronizes all of the folders in the folder hierarchy.
	    /// </summary>
	    /// <param name="folderId">Identifies the folder to synchronize.</param>
	    public SyncFoldersResponse SyncFolders(FolderId folderId)
	    {
		    FolderShape folderShape = new FolderShape(ShapeType.AllProperties);
		    return SyncFolders(folderId, folderShape);
	    }

	    /// <summary>
	    /// Synchronizes all of the folders in the folder hierarchy.
	    /// </summary>
	    /// <param name="folderId">Identifies the folder to synchronize.</param>
	    /// <param name="state">Defines the current state of a cached copy of the folder hierarchy you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    public SyncFoldersResponse SyncFolders(FolderId folderId, string state)
	    {
		    FolderShape folderShape = new FolderShape(ShapeType.AllProperties);
		    return SyncFolders(folderId, folderShape, state);
	    }

	    /// <summary>
	    /// Synchronizes all of the folders in the folder hierarchy.
	    /// </summary>
	    /// <param name="folderShape">Contains information about the information that should be returned with each folder. If AdditionalProperties is not required, the default value will be AllProperties.</param>
	    public SyncFoldersResponse SyncFolders(FolderShape folderShape)
	    {
		    return SyncFolders(null, folderShape);
	    }

	    /// <summary>
	    /// Synchronizes all of the folders in the folder hierarchy.
	    /// </summary>
	    /// <param name="folderShape">Contains information about the information that should be returned with each folder. If AdditionalProperties is not required, the default value will be AllProperties.</param>
	    /// <param name="state">Defines the current state of a cached copy of the folder hierarchy you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    public SyncFoldersResponse SyncFolders(FolderShape folderShape, string state)
	    {
		    return SyncFolders(null, folderShape, state);
	    }

	    /// <summary>
	    /// Synchronizes all of the folders in the folder hierarchy.
	    /// </summary>
	    /// <param name="folderId">Identifies the folder to synchronize.</param>
	    /// <param name="folderShape">Contains information about the information that should be returned with each folder. If AdditionalProperties is not required, the default value will be AllProperties.</param>
	    public SyncFoldersResponse SyncFolders(FolderId folderId, FolderShape folderShape)
	    {
		    return SyncFolders(folderId, folderShape, null);
	    }

	    /// <summary>
	    /// Synchronizes all of the folders in the folder hierarchy.
	    /// </summary>
	    /// <param name="folderId">Identifies the folder to synchronize.</param>
	    /// <param name="folderShape">Contains information about the information that should be returned with each folder. If AdditionalProperties is not required, the default value will be AllProperties.</param>
	    /// <param name="state">Defines the current state of a cached copy of the folder hierarchy you want to synchronize with. The initial value specified in the State element must come from a previous response.</param>
	    public SyncFoldersResponse SyncFolders(FolderId folderId, FolderShape folderShape, string state)
	    {
		    return syncFolders(folderId, folderShape, state);
	    }

	    private SyncFoldersResponse syncFolders(FolderId folderId, FolderShape folderShape, string state)
	    {
	        // A null shape falls back to all properties, so the shape element is always written.
	        if (folderShape == null)
            {
                folderShape = new FolderShape(ShapeType.AllProperties);
            }
    	
		    string exceptionMessage = "<m:SyncFolderHierarchy>";

	        if (folderShape != null)
	        {  
                RemoveFolderPropertyPaths(folderShape);
                // The number of requested property paths is limited before serializing, so the
                // shape sent can differ from the one the caller built.
                RemoveManagedFolderPropertyPaths(folderShape);
                exceptionMessage += folderShape.ToString();
            }

	        // A null folder omits SyncFolderId; the parameterless overloads rely on this to
	        // synchronize the whole hierarchy.
	        if (folderId != null)
	        {
	            exceptionMessage += "<m:SyncFolderId>" + folderId.ToXml() + "</m:SyncFolderId>";
	        }

	        if (state != null)
	        {
	            exceptionMessage += "<m:SyncState>" + Util.EscapeXml(state) + "</m:SyncState>";
	        }

	        exceptionMessage += "</m:SyncFolderHierarchy>";

	        try 
		    {			
		        using(HttpWebResponse response = Invoke(exceptionMessage))
		        {
		            using(Stream responseStream = response.GetResponseStream())
		            {
			            SyncFoldersResponse syncFoldersResponse =  new SyncFoldersResponse(responseStream);
			
		                // As with item sync, an Error class becomes a ServiceRequestException
		                // carrying the request that produced it.
		                if (syncFoldersResponse.ResponseClass == ResponseClass.Error)
			            {
		                    string message = ResponseCodeMessages.GetErrorMessage(syncFoldersResponse.ResponseCode);

					        throw new ServiceRequestException(message, syncFoldersResponse.Message, syncFoldersResponse.XmlMessage, exceptionMessage, syncFoldersResponse.ServerVersionInfo);
			            }
			
			            return syncFoldersResponse;
		            }
		        }
		    }
		    catch (WebException e)
		    {
		        throw ParseWebException(e, exceptionMessage);
		    }
		    catch (Exception )
		    {
			    throw;
		    }	
        }

	    /// <summary>
	    /// Expands a distribution list.
	    /// </summary>
	    /// <param name="itemId">Specifies the distribution list to expand.</param>
	    public ExpandDistributionListResponse ExpandDistributionList(ItemId itemId)
	    {
	        // Both the item id and the address forms are wrapped in a Mailbox so all expansion
	        // requests go through one path.
	        Mailbox mailbox = new Mailbox(itemId);
		    return ExpandDistributionList(mailbox);
	    }

	    /// <summary>
	    /// Expands a distribution list.
	    /// </summary>
	    /// <param name="emailAddress">Specifies the distribution list to expand.</param>
	    public ExpandDistributionListResponse ExpandDistributionList(string emailAddress)
	    {
	        Mailbox mailbox = new Mailbox(emailAddress);
		    return ExpandDistributionList(mailbox);
	    }

	    /// <summary>
	    /// Expands a distribution list.
	    /// </summary>
	    /// <param name="mailbox">Specifies the distribution list to expand.</param>
	    public ExpandDistributionListResponse ExpandDistributionList(Mailbox mailbox)
	    {
		    return expandDistributionList(mailbox);
	    }
    }
}
