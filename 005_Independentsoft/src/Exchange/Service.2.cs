namespace Independentsoft.Exchange {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Net;
    
    /// <summary>
    ///Exchange Web Services service
    ///</summary>
    public partial class Service {
        /// <summary>
        /// Sends a Subscribe request and returns the parsed reply. A transport failure is rethrown
        /// as a ServiceRequestException carrying the request text, and a reply whose ResponseClass
        /// is Error is also thrown, so a returned response is never an error.
        /// </summary>
        private SubscribeResponse SubscribeImpl(Subscription subscription) {
            string              messageText     = null;
            string              xmlString       = null;
            ServerVersionInfo   serverVersionInfo       = null;
            ServiceRequestException exception;

            // Checked before any request text is built, so a null subscription never reaches the
            // server.
            if (subscription == null) {
                throw new ArgumentNullException("subscription");
            }

            string             header          = "<m:Subscribe>";

            // The subscription writes its own child elements; this method only adds the wrapping
            // Subscribe element.
            header += subscription.ToXml();
            header += "</m:Subscribe>";
            
            SubscribeResponse response;
            try
            {
                using (HttpWebResponse httpResponse = CreateWebResponse(header))
                {
                    using (Stream stream = httpResponse.GetResponseStream())
                    {
                        response = new SubscribeResponse(stream);
                    }
                }
            }
            catch (WebException webException)
            {
                // The request text is passed along so the exception can show what was sent.
                exception = GetWebException(webException, header);
                throw exception;
            }
            catch(Exception)
            {
                throw;
            }

            // The server can answer with HTTP success but an Error response class; this turns that
            // case into an exception as well.
            if (response.ResponseClass == ResponseClass.Error)
            {
                string code = ServiceRequestException.EnumToString(response.ResponseCode);
                
                xmlString = response.XmlMessage;
                messageText = response.Message;
                serverVersionInfo = response.ServerVersionInfo;

                exception = new ServiceRequestException(code, messageText, xmlString, header, serverVersionInfo);
                throw exception;
            }
            
            return response;
        }

        /// <summary>
        /// Constructs an HTTP response string that contains a SendNotificationResult message.
        /// </summary>
        /// <param name="status">Specifies the type of response that the client application will send to the server (optional - status cannot be null).</param>
        /// <returns>Returns a string that contains the constructed HTTP response.</returns>
        public string SendNotificationResult(SubscriptionStatus status) {
            return SendNotificationResultImpl(status);
        }
        /// <summary>
        /// Builds the SOAP envelope and headers for the reply to a pushed notification. Only the
        /// status element varies between calls; the rest of the text is fixed.
        /// </summary>
        private string SendNotificationResultImpl(SubscriptionStatus status)
        {           
            int     byteCount;
            string  xmlns = "http://schemas.microsoft.com/exchange/services/2006/messages";
            string  content = "<?xml version=\"1.0\" encoding=\"utf-8\"?>";

            content += "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">";
            content += "<soap:Body>";
            content += "<m:SendNotificationResult xmlns:m=\"" + xmlns + "\">";
            // The status enum is written as the text form EnumUtil gives, so every
            // SubscriptionStatus value must have a mapping there.
            content += "<m:SubscriptionStatus>" + EnumUtil.ParseSubscriptionStatus(status) + "</m:SubscriptionStatus>";
            content += "</m:SendNotificationResult>";
            content += "</soap:Body>";
            content += "</soap:Envelope>";

            // Content-Length must count the encoded bytes of the body, not its characters, so the
            // count is taken from the finished envelope; any text appended to content after this
            // line would make the header disagree with the body.
            byteCount = cpd.GetByteCount(content);

            DateTime now         = DateTime.Now;
            // Convert before formatting; formatting DateTime.Now directly would label local time
            // as UTC.
            DateTime universalNow = now.ToUniversalTime();

            // The round-trip "s" pattern has no offset, so "Z" is appended by hand; this is only
            // correct because the value was converted to UTC first, e.g. 2:30 local at UTC+2
            // becomes "...T00:30:00Z".
            string date = universalNow.ToString("s", CultureInfo.InvariantCulture) + "Z";

            // Builds a complete raw HTTP reply, status line included, for the caller to write back
            // on the connection that delivered the pushed notification; it is not sent through
            // CreateWebResponse.
            string header = "HTTP/1.1 200 OK";
            header = header + "\r\nDate: " + date + "\r\n";
            header += "Content-Type: text/xml; charset=utf-8\r\n";
            // Each header line ends in CRLF as HTTP requires; a bare "\n" would break strict
            // parsers.
            header += "Connection: close\r\n";

            object[] param = new object[4];
            param[0] = header;
            param[1] = "Content-Length: ";
            param[2] = byteCount;
            param[3] = "\r\n";

            // Gives e.g. "...Connection: close\r\nContent-Length: 342\r\n" for a 342-byte body;
            // the int is formatted by string.Concat.
            header = string.Concat(param);
            // The blank line ends the HTTP headers; the body must follow directly after it, with
            // no extra line break.
            header += "\r\n";
            header += content;

            return header;
        }



        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="standardFolder">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="propertyPaths">Represents a heterogeneous list of properties to serialize.</param>
        
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(StandardFolder standardFolder, IList<PropertyPath> propertyPaths) {
            return SyncItems(standardFolder, propertyPaths, null);
        }

        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="standardFolder">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="propertyPaths">Represents a heterogeneous list of properties to serialize.</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, string state) {
            return SyncItems(standardFolder, propertyPaths, state, null);
        }

        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="standardFolder">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="propertyPaths">Represents a heterogeneous list of properties to serialize.</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <param name="ignoreItems">Specifies the list of item identifiers that will not be returned in the synchronization results.</param>
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, string state, IList<ItemId> ignoreItems)
        {
            // 512 is the largest limit the implementation accepts, so this default asks for as
            // many changes as one call allows.
            return SyncItems(standardFolder, propertyPaths, state, ignoreItems, 512);
        }
        
        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="standardFolder">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="propertyPaths">Represents a heterogeneous list of properties to serialize.</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <param name="maxChangesReturned">Indicates that the number of changes that the client receives in this response can be limited (optional - default value is 512, maxChangesReturned cannot be greater than 512).</param>
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, string state, int maxChangesReturned)
        {
            return SyncItems(standardFolder, propertyPaths, state, null, maxChangesReturned);
        }
        
        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="standardFolder">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="propertyPaths">Represents a heterogeneous list of properties to serialize.</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <param name="ignoreItems">Specifies the list of item identifiers that will not be returned in the synchronization results.</param>
        /// <param name="maxChangesReturned">Indicates that the number of changes that the client receives in this response can be limited (optional - default value is 512, maxChangesReturned cannot be greater than 512).</param>
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, string state, IList<ItemId> ignoreItems, int maxChangesReturned) {
            return SyncItems(new StandardFolderId(standardFolder), propertyPaths, state, ignoreItems, maxChangesReturned);
        }

        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="folderId">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="propertyPaths">Represents a heterogeneous list of properties to serialize.</param>
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(FolderId folderId, IList<PropertyPath> propertyPaths) {
            return SyncItems(folderId, propertyPaths, null);
        }

        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="folderId">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="propertyPaths">Represents a heterogeneous list of properties to serialize.</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(FolderId folderId, IList<PropertyPath> propertyPaths, string state) {
            return SyncItems(folderId, propertyPaths, state, null);
        }

        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="folderId">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="propertyPaths">Represents a heterogeneous list of properties to serialize.</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <param name="ignoreItems">Specifies the list of item identifiers that will not be returned in the synchronization results.</param>
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(FolderId folderId, IList<PropertyPath> propertyPaths, string state, IList<ItemId> ignoreItems)
        {
            return SyncItems(folderId, propertyPaths, state, ignoreItems, 512);
        }

        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="folderId">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="propertyPaths">Represents a heterogeneous list of properties to serialize.</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <param name="maxChangesReturned">Indicates that the number of changes that the client receives in this response can be limited (optional - default value is 512, maxChangesReturned cannot be greater than 512).</param>
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(FolderId folderId, IList<PropertyPath> propertyPaths, string state, int maxChangesReturned)
        {
            return SyncItems(folderId, propertyPaths, state, null, maxChangesReturned);
        }
        
        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="folderId">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="propertyPaths">Represents a heterogeneous list of properties to serialize.</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <param name="ignoreItems">Specifies the list of item identifiers that will not be returned in the synchronization results.</param>
        /// <param name="maxChangesReturned">Indicates that the number of changes that the client receives in this response can be limited (optional - default value is 512, maxChangesReturned cannot be greater than 512).</param>
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(FolderId folderId, IList<PropertyPath> propertyPaths, string state, IList<ItemId> ignoreItems, int maxChangesReturned) {
            // The property list becomes an item shape; the other overloads with no shape use all
            // properties instead.
            ItemShape itemShape = new ItemShape(propertyPaths);
            return SyncItems(folderId, itemShape, state, ignoreItems, maxChangesReturned);
        }

        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="standardFolder">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(StandardFolder standardFolder) {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return SyncItems(standardFolder, itemShape);
        }

        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="standardFolder">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(StandardFolder standardFolder, string state) {
            return SyncItems(standardFolder, state, null);
        }

        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="standardFolder">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <param name="ignoreItems">Specifies the list of item identifiers that will not be returned in the synchronization results.</param>
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(StandardFolder standardFolder, string state, IList<ItemId> ignoreItems) {
            return SyncItems(standardFolder, state, ignoreItems, 512);
        }

        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="standardFolder">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <param name="maxChangesReturned">Indicates that the number of changes that the client receives in this response can be limited (optional - default value is 512, maxChangesReturned cannot be greater than 512).</param>
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(StandardFolder standardFolder, string state, int maxChangesReturned) {
            return SyncItems(standardFolder, state, null, maxChangesReturned);
        }

        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="standardFolder">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <param name="ignoreItems">Specifies the list of item identifiers that will not be returned in the synchronization results.</param>
        /// <param name="maxChangesReturned">Indicates that the number of changes that the client receives in this response can be limited (optional - default value is 512, maxChangesReturned cannot be greater than 512).</param>
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(StandardFolder standardFolder, string state, IList<ItemId> ignoreItems, int maxChangesReturned) {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return SyncItems(standardFolder, itemShape, state, ignoreItems, maxChangesReturned);
        }

        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="standardFolder">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="itemShape">Specifies a shape that defines the information to return in a response for each item (optional - folderShape cannot be null).</param>
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(StandardFolder standardFolder, ItemShape itemShape) {
            return SyncItems(standardFolder, itemShape, null);
        }

        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="standardFolder">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="itemShape">Specifies a shape that defines the information to return in a response for each item (optional - folderShape cannot be null).</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(StandardFolder standardFolder, ItemShape itemShape, string state) {
            return SyncItems(standardFolder, itemShape, state, null);
        }

        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="standardFolder">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="itemShape">Specifies a shape that defines the information to return in a response for each item (optional - folderShape cannot be null).</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <param name="ignoreItems">Specifies the list of item identifiers that will not be returned in the synchronization results.</param>
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(StandardFolder standardFolder, ItemShape itemShape, string state, IList<ItemId> ignoreItems)
        {
            return SyncItems(standardFolder, itemShape, state, ignoreItems, 512);
        }
        
        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="standardFolder">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="itemShape">Specifies a shape that defines the information to return in a response for each item (optional - folderShape cannot be null).</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <param name="maxChangesReturned">Indicates that the number of changes that the client receives in this response can be limited (optional - default value is 512, maxChangesReturned cannot be greater than 512).</param>
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(StandardFolder standardFolder, ItemShape itemShape, string state, int maxChangesReturned)
        {
            return SyncItems(standardFolder, itemShape, state, null, maxChangesReturned);
        }
        
        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="standardFolder">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="itemShape">Specifies a shape that defines the information to return in a response for each item (optional - folderShape cannot be null).</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <param name="ignoreItems">Specifies the list of item identifiers that will not be returned in the synchronization results.</param>
        /// <param name="maxChangesReturned">Indicates that the number of changes that the client receives in this response can be limited (optional - default value is 512, maxChangesReturned cannot be greater than 512).</param>
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(StandardFolder standardFolder, ItemShape itemShape, string state, IList<ItemId> ignoreItems, int maxChangesReturned) {
            return SyncItems(new StandardFolderId(standardFolder), itemShape, state, ignoreItems, maxChangesReturned);
        }

        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="folderId">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        
        
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(FolderId folderId) {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return SyncItems(folderId, itemShape);
        }

        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="folderId">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(FolderId folderId, string state) {
            return SyncItems(folderId, state, null);
        }

        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="folderId">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <param name="ignoreItems">Specifies the list of item identifiers that will not be returned in the synchronization results.</param>
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(FolderId folderId, string state, IList<ItemId> ignoreItems)
        {
            return SyncItems(folderId, state, ignoreItems, 512);
        }

        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="folderId">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <param name="maxChangesReturned">Indicates that the number of changes that the client receives in this response can be limited (optional - default value is 512, maxChangesReturned cannot be greater than 512).</param>
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(FolderId folderId, string state, int maxChangesReturned)
        {
            return SyncItems(folderId, state, null, maxChangesReturned);
        }
        
        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="folderId">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <param name="ignoreItems">Specifies the list of item identifiers that will not be returned in the synchronization results.</param>
        /// <param name="maxChangesReturned">Indicates that the number of changes that the client receives in this response can be limited (optional - default value is 512, maxChangesReturned cannot be greater than 512).</param>
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(FolderId folderId, string state, IList<ItemId> ignoreItems, int maxChangesReturned) {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return SyncItems(folderId, itemShape, state, ignoreItems, maxChangesReturned);
        }

        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="folderId">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="itemShape">Specifies a shape that defines the information to return in a response for each item (optional - folderShape cannot be null).</param>
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(FolderId folderId, ItemShape itemShape) {
            return SyncItems(folderId, itemShape, null);
        }

        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="folderId">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="itemShape">Specifies a shape that defines the information to return in a response for each item (optional - folderShape cannot be null).</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(FolderId folderId, ItemShape itemShape, string state) {
            return SyncItems(folderId, itemShape, state, null);
        }

        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="folderId">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="itemShape">Specifies a shape that defines the information to return in a response for each item (optional - folderShape cannot be null).</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <param name="ignoreItems">Specifies the list of item identifiers that will not be returned in the synchronization results.</param>
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(FolderId folderId, ItemShape itemShape, string state, IList<ItemId> ignoreItems)
        {
            return SyncItems(folderId, itemShape, state, ignoreItems, 512);
        }
        
        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="folderId">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="itemShape">Specifies a shape that defines the information to return in a response for each item (optional - folderShape cannot be null).</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <param name="maxChangesReturned">Indicates that the number of changes that the client receives in this response can be limited (optional - default value is 512, maxChangesReturned cannot be greater than 512).</param>
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(FolderId folderId, ItemShape itemShape, string state, int maxChangesReturned)
        {
            return SyncItems(folderId, itemShape, state, null, maxChangesReturned);
        }
        
        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="folderId">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="itemShape">Specifies a shape that defines the information to return in a response for each item (optional - folderShape cannot be null).</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <param name="ignoreItems">Specifies the list of item identifiers that will not be returned in the synchronization results.</param>
        /// <param name="maxChangesReturned">Indicates that the number of changes that the client receives in this response can be limited (optional - default value is 512, maxChangesReturned cannot be greater than 512).</param>
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(FolderId folderId, ItemShape itemShape, string state, IList<ItemId> ignoreItems, int maxChangesReturned) {
            // The overloads without a scope pass None, which leaves the SyncScope element out of
            // the request.
            return SyncItemsImpl(folderId, itemShape, state, ignoreItems, maxChangesReturned, SyncItemsScope.None);
        }

        /// <summary>
	    /// Provides a mechanism for synchronizing items in a Folder between a client application and a server. 
	    /// Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="folderId">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="itemShape">Specifies a shape that defines the information to return in a response for each item (optional - folderShape cannot be null).</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <param name="ignoreItems">Specifies the list of item identifiers that will not be returned in the synchronization results.</param>
        /// <param name="maxChangesReturned">Indicates that the number of changes that the client receives in this response can be limited (optional - default value is 512, maxChangesReturned cannot be greater than 512).</param>
        /// <param name="scope">Specifies the scope of the synchronization (optional - default is SyncItemScope.None).</param>
        /// <returns>Returns the response to a SyncFolderItems request.</returns>
        public SyncItemsResponse SyncItems(FolderId folderId, ItemShape itemShape, string state, IList<ItemId> ignoreItems, int maxChangesReturned, SyncItemsScope scope)
        {
            return SyncItemsImpl(folderId, itemShape, state, ignoreItems, maxChangesReturned, scope);
        }

        /// <summary>
        /// Builds and sends one SyncFolderItems request. The element order here (shape, folder,
        /// state, ignore list, change limit, scope) follows the request schema, so new elements
        /// must go in their schema position, not simply at the end.
        /// </summary>
        private SyncItemsResponse SyncItemsImpl(FolderId folderId, ItemShape itemShape, string state, IList<ItemId> ignoreItems, int maxChangesReturned, SyncItemsScope scope)
        {

            // Only the folder is required; a null shape, state or ignore list falls back to a
            // default or is left out.
            if (folderId == null)
            {
                throw new ArgumentNullException("folderId");
            }


            // A null shape means all properties, the same default the shorter overloads use.
            if (itemShape == null)
            {
                itemShape = new ItemShape(ShapeType.AllProperties);
            }
      
            string soapString = "<m:SyncFolderItems>";

            if (itemShape != null)
            {
                // Property paths are adjusted before serialising; this must run before ToString or
                // the adjustment is lost.
                PatchPropertyPaths(itemShape.PropertyPaths);
                soapString += itemShape.ToString();
            }

            soapString += "<m:SyncFolderId>" + folderId.ToXml() + "</m:SyncFolderId>";

            // With no state the element is left out, which asks the server for a full sync from
            // the start; a null state is never sent as an empty element.
            if(state != null)
            {
                // The state is passed on as given apart from quote encoding; it must be the value
                // returned by an earlier sync of the same folder.
                soapString += "<m:SyncState>" + XmlUtil.EncodeQuotes(state) + "</m:SyncState>";
            }

            // An empty list is treated like null, so no empty Ignore element is ever sent.
            if(ignoreItems != null && ignoreItems.Count > 0)
            {
                soapString += "<m:Ignore>";
                for (int i = 0; i < ignoreItems.Count; i++)
                {
                    soapString += ignoreItems[i].ToXml();
                }
                soapString += "</m:Ignore>";
            }

            //value maximum must be less to 512, otherwise we get an error
            if (maxChangesReturned < 1 || maxChangesReturned > 512)
            {
                maxChangesReturned = 512;
            }
            object[]      param = new object[4];
            param[0] = soapString;
            param[1] = "<m:MaxChangesReturned>";
            param[2] = maxChangesReturned;
            param[3] = "</m:MaxChangesReturned>";

            soapString = string.Concat(param);

            // None means the element is left out and the server applies its own default scope.
            if (scope != SyncItemsScope.None)
            {
                soapString += "<m:SyncScope>" + EnumUtil.ParseSyncItemsScope(scope) + "</m:SyncScope>";
            }

            soapString += "</m:SyncFolderItems>";
            SyncItemsResponse response;
            try
            {
                using (HttpWebResponse httpResponse = CreateWebResponse(soapString))
                {
                    using (Stream stream = httpResponse.GetResponseStream())
                    {
                        response = new SyncItemsResponse(stream);
                    }
                }
            }
            catch (WebException webException)
            {
                ServiceRequestException exception = GetWebException(webException, soapString);
                throw exception;
            }
            catch(Exception)
            {
                throw;
            }
            
            // An Error response class is thrown with the request text attached, so callers only
            // ever get a non-error response back.
            if (response.ResponseClass == ResponseClass.Error)
            {
                string                 code                = ServiceRequestException.EnumToString(response.ResponseCode);
                string                   messageText         = response.Message;
                string                   xmlString           = response.XmlMessage;
                ServerVersionInfo   serverVersionInfo   = response.ServerVersionInfo;

                ServiceRequestException exception = new ServiceRequestException(code, messageText, xmlString, soapString, serverVersionInfo);
                throw exception;
            }

            return response;
        }

        /// <summary>
        /// Provides a mechanism for synchronizing the hierarchy of subfolders in a Folder between a client application and a server. Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="standardFolder">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="propertyPaths">Specifies the folder properties to be returned in the response (optional - default is AdditionalPropertyUri.FolderDisplayName and AdditionalPropertyUri.FolderChildCount).</param>
        /// <returns>Returns the response to a SyncFolderHierarchy request.</returns>
	    public SyncFoldersResponse SyncFolders(StandardFolder standardFolder, IList<PropertyPath> propertyPaths)
        {
            return SyncFolders(standardFolder, propertyPaths, null);
        }

        /// <summary>
        /// Provides a mechanism for synchronizing the hierarchy of subfolders in a Folder between a client application and a server. Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="standardFolder">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="propertyPaths">Represents a heterogeneous list of properties to serialize.</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <returns>Returns the response to a SyncFolderHierarchy request.</returns>
        public SyncFoldersResponse SyncFolders(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, string state)
        {
            // A StandardFolder is wrapped in a StandardFolderId so every path ends in the same
            // FolderId-based implementation.
            return SyncFolders(new StandardFolderId(standardFolder), propertyPaths, state);
        }

        /// <summary>
        /// Provides a mechanism for synchronizing Root folder between a client application and a server. Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="propertyPaths">Specifies the folder properties to be returned in the response (optional - default is AdditionalPropertyUri.FolderDisplayName and AdditionalPropertyUri.FolderChildCount).</param>
        /// <returns>Returns the response to a SyncFolderHierarchy request.</returns>
        public SyncFoldersResponse SyncFolders(IList<PropertyPath> propertyPaths)
        {
            return SyncFolders(propertyPaths, null);
        }

        /// <summary>
        /// Provides a mechanism for synchronizing Root folder between a client application and a server. Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="propertyPaths">Represents a heterogeneous list of properties to serialize.</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <returns>Returns the response to a SyncFolderHierarchy request.</returns>
        public SyncFoldersResponse SyncFolders(IList<PropertyPath> propertyPaths, string state)
        {
            // The cast picks the FolderId overload; a null folder here means the root hierarchy.
            return SyncFolders((FolderId)null, propertyPaths, state);
        }

        /// <summary>
        /// Provides a mechanism for synchronizing the hierarchy of subfolders in a Folder between a client application and a server. Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="folderId">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="propertyPaths">Specifies the folder properties to be returned in the response (optional - default is AdditionalPropertyUri.FolderDisplayName and AdditionalPropertyUri.FolderChildCount).</param>
        /// <returns>Returns the response to a SyncFolderHierarchy request.</returns>
        public SyncFoldersResponse SyncFolders(FolderId folderId, IList<PropertyPath> propertyPaths)
        {
            return SyncFolders(folderId, propertyPaths, null);
        }

        /// <summary>
        /// Provides a mechanism for synchronizing the hierarchy of subfolders in a Folder between a client application and a server. Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="folderId">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="propertyPaths">Represents a heterogeneous list of properties to serialize.</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <returns>Returns the response to a SyncFolderHierarchy request.</returns>
        public SyncFoldersResponse SyncFolders(FolderId folderId, IList<PropertyPath> propertyPaths, string state)
        {
            // The property list becomes a folder shape; the overloads without one use all
            // properties.
            FolderShape folderShape = new FolderShape(propertyPaths);
            return SyncFolders(folderId, folderShape, state);
        }

        /// <summary>
        /// Provides a mechanism for synchronizing the hierarchy of subfolders in a Folder between a client application and a server. Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="standardFolder">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <returns>Returns the response to a SyncFolderHierarchy request.</returns>
        public SyncFoldersResponse SyncFolders(StandardFolder standardFolder)
        {
            FolderShape folderShape = new FolderShape(ShapeType.AllProperties);
            return SyncFolders(standardFolder, folderShape, null);
        }

        /// <summary>
        /// Provides a mechanism for synchronizing the hierarchy of subfolders in a Folder between a client application and a server. Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="standardFolder">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <returns>Returns the response to a SyncFolderHierarchy request.</returns>
        public SyncFoldersResponse SyncFolders(StandardFolder standardFolder, string state)
        {
            FolderShape folderShape = new FolderShape(ShapeType.AllProperties);
            return SyncFolders(new StandardFolderId(standardFolder), folderShape, state);
        }

        /// <summary>
        /// Provides a mechanism for synchronizing the hierarchy of subfolders in a Folder between a client application and a server. Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="standardFolder">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="folderShape">Specifies a shape that defines the information to return in a response for each folder (optional - folderShape cannot be null).</param>
        /// <returns>Returns the response to a SyncFolderHierarchy request.</returns>
        public SyncFoldersResponse SyncFolders(StandardFolder standardFolder, FolderShape folderShape)
        {
            return SyncFolders(standardFolder, folderShape, null);
        }

        /// <summary>
        /// Provides a mechanism for synchronizing the hierarchy of subfolders in a Folder between a client application and a server. Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="standardFolder">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="folderShape">Specifies a shape that defines the information to return in a response for each folder (optional - folderShape cannot be null).</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <returns>Returns the response to a SyncFolderHierarchy request.</returns>
        public SyncFoldersResponse SyncFolders(StandardFolder standardFolder, FolderShape folderShape, string state)
        {
            return SyncFolders(new StandardFolderId(standardFolder), folderShape, state);
        }

        /// <summary>
        /// Provides a mechanism for synchronizing the Root folder between a client application and a server. Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <returns>Returns the response to a SyncFolderHierarchy request.</returns>
        public SyncFoldersResponse SyncFolders()
        {
            FolderShape folderShape = new FolderShape(ShapeType.AllProperties);
            // The cast is needed because a bare null would match more than one overload.
            return SyncFolders((FolderId)null, folderShape);
        }
        
        /// <summary>
        /// Provides a mechanism for synchronizing the Root folder between a client application and a server. Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <returns>Returns the response to a SyncFolderHierarchy request.</returns>
        public SyncFoldersResponse SyncFolders(string state)
        {
            FolderShape folderShape = new FolderShape(ShapeType.AllProperties);
            return SyncFolders((FolderId)null, folderShape, state);
        }
        
        /// <summary>
        /// Provides a mechanism for synchronizing the hierarchy of subfolders in a Folder between a client application and a server. Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="folderId">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <returns>Returns the response to a SyncFolderHierarchy request.</returns>
        public SyncFoldersResponse SyncFolders(FolderId folderId)
        {
            FolderShape folderShape = new FolderShape(ShapeType.AllProperties);
            return SyncFolders(folderId, folderShape);
        }

        /// <summary>
        /// Provides a mechanism for synchronizing the hierarchy of subfolders in a Folder between a client application and a server. Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="folderId">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <returns>Returns the response to a SyncFolderHierarchy request.</returns>
        public SyncFoldersResponse SyncFolders(FolderId folderId, string state)
        {
            FolderShape folderShape = new FolderShape(ShapeType.AllProperties);
            return SyncFolders(folderId, folderShape, state);
        }
        
        /// <summary>
        /// Provides a mechanism for synchronizing the Root folder between a client application and a server. Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="folderShape">Specifies a shape that defines the information to return in a response for each folder (optional - folderShape cannot be null).</param>
        /// <returns>Returns the response to a SyncFolderHierarchy request.</returns>
        public SyncFoldersResponse SyncFolders(FolderShape folderShape)
        {
            return SyncFolders((FolderId)null, folderShape);
        }
        
        /// <summary>
        /// Provides a mechanism for synchronizing the Root folder between a client application and a server. Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="folderShape">Specifies a shape that defines the information to return in a response for each folder (optional - folderShape cannot be null).</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <returns>Returns the response to a SyncFolderHierarchy request.</returns>
        public SyncFoldersResponse SyncFolders(FolderShape folderShape, string state)
        {
            return SyncFolders((FolderId)null, folderShape, state);
        }
        
        /// <summary>
        /// Provides a mechanism for synchronizing the hierarchy of subfolders in a Folder between a client application and a server. Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="folderId">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="folderShape">Specifies a shape that defines the information to return in a response for each folder (optional - folderShape cannot be null).</param>
        /// <returns>Returns the response to a SyncFolderHierarchy request.</returns>
        public SyncFoldersResponse SyncFolders(FolderId folderId, FolderShape folderShape)
        {
            return SyncFolders(folderId, folderShape, null);
        }

        /// <summary>
        /// Provides a mechanism for synchronizing the hierarchy of subfolders in a Folder between a client application and a server. Exchange clients such as Microsoft Outlook and Microsoft Outlook Web App use this operation to provide most of their folder synchronization functionality.
        /// </summary>
        /// <param name="folderId">Specifies the folder to be to synchronize (optional - folderId cannot be null).</param>
        /// <param name="folderShape">Specifies a shape that defines the information to return in a response for each folder (optional - folderShape cannot be null).</param>
        /// <param name="state">Specifies a mechanism for maintaining synchronization state (optional - syncState cannot be null and must be a valid <see cref="SyncFoldersResponse.SyncState"/></param>
        /// <returns>Returns the response to a SyncFolderHierarchy request.</returns>
        public SyncFoldersResponse SyncFolders(FolderId folderId, FolderShape folderShape, string state)
        {
            return SyncFoldersImpl(folderId, folderShape, state);
        }

        /// <summary>
        /// Builds and sends one SyncFolderHierarchy request. Unlike item sync, a null folderId is
        /// allowed and leaves out SyncFolderId, which is how the overloads without a folder sync
        /// from the root.
        /// </summary>
        private SyncFoldersResponse SyncFoldersImpl(FolderId folderId, FolderShape folderShape, string state)
        {           
            // A null shape means all properties, matching the overloads that take no shape.
            if (folderShape == null)
            {
                folderShape = new FolderShape(ShapeType.AllProperties);
            }
            
            string soapString             = "<m:SyncFolderHierarchy>";

            if (folderShape != null)
            {
                // Both adjustments change the shape itself and must run before it is serialised
                // below.
                PatchAdditionalProperties(folderShape);
                PatchSummaryProperties(folderShape);                
                soapString += folderShape.ToString();
            }

            // Left out for null so the server uses its default root for the hierarchy.
            if(folderId != null)
            {
                soapString += "<m:SyncFolderId>" + folderId.ToXml() + "</m:SyncFolderId>";
            }

            // Without state the server returns the whole hierarchy; with state only the changes
            // since that state.
            if(state != null)
            {
                soapString += "<m:SyncState>" + XmlUtil.EncodeQuotes(state) + "</m:SyncState>";
            }

            soapString                      += "</m:SyncFolderHierarchy>";

            SyncFoldersResponse response;
            try
            {
                using (HttpWebResponse httpResponse = CreateWebResponse(soapString))
                {
                    using (Stream stream = httpResponse.GetResponseStream())
                    {
                        response = new SyncFoldersResponse(stream);
                    }
                }
            }
            catch (WebException webException)
            {
                ServiceRequestException exception = GetWebException(webException, soapString);
                throw exception;
            }
            catch(Exception)
            {
                throw;
            }

            // An Error response class is turned into a ServiceRequestException holding the server
            // message, its raw XML and the request sent.
            if (response.ResponseClass == ResponseClass.Error)
            {
                string                 code           = ServiceRequestException.EnumToString(response.ResponseCode);		
                string                 messageText    = response.Message;
                string                 xmlString      = response.XmlMessage;
                ServerVersionInfo serverVersionInfo = response.ServerVersionInfo;

                ServiceRequestException exception = new ServiceRequestException(code, messageText, xmlString, soapString, serverVersionInfo);
                throw exception;
            }

            return response;
        }

        /// <summary>
        /// Provides a name resolution operation for distribution list member display. Only Client Access Server object and Mailbox server role arrays and distribution lists are returned in the response.
        /// </summary>
        /// <param name="itemId">Specifies the distribution list object ID to be expanded.</param>
        /// <returns>Returns the response to a ExpandDistributionList request.</returns>
        public ExpandDistributionListResponse ExpandDistributionList(ItemId itemId)
        {
            // Both forms of ExpandDistributionList are reduced to a Mailbox, so the request is
            // built in one place.
            Mailbox mailbox = new Mailbox(itemId);

            return ExpandDistributionList(mailbox);
        }

        /// <summary>
        /// Provides a name resolution operation for distribution list member display. Only Client Access Server object and Mailbox server role arrays and distribution lists are returned in the response.
        /// </summary>
        /// <param name="emailAddress">Specifies the distribution list email address to be expanded.</param>
        /// <returns>Returns the response to a ExpandDistributionList request.</returns>
        public ExpandDistributionListResponse ExpandDistributionList(string emailAddress)
        {
            Mailbox mailbox = new Mailbox(emailAddress);

            return ExpandDistributionList(mailbox);
        }

        /// <summary>
        /// Provides a name resolution operation for distribution list member display. Only Client Access Server object and Mailbox server role arrays and distribution lists are returned in the response.
        /// </summary>
        /// <param name="mailbox">Specifies the distribution list mailbox to be expanded.</param>
        /// <returns>Returns the response to a ExpandDistributionList request.</returns>
        public ExpandDistributionListResponse ExpandDistributionList(Mailbox mailbox)
        {
            return ExpandDistributionListImpl(mailbox);
        }
    }
}
