using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Independentsoft.Exchange
{		
	public partial class Service
	{ 		
		/// <summary>
		/// Unlike the create, update and delete calls, this parses the whole body straight into a
		/// GetUserConfigurationResponse instead of taking the first item of a response collection.
		/// </summary>
		private GetUserConfigurationResponse GetUserConfiguration(UserConfigurationName name, UserConfigurationProperty properties)
		{				
			string       requestXml    = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\" xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\"  xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><soap:Body><GetUserConfiguration xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\">";

			// With a null name, no name element is sent and the request goes out anyway; any
			// complaint about it comes from the server, not this method.
			if(name != null)
			{
				requestXml += name.GetXml("");
			}

			// The properties value is always written, so the caller's choice of which
			// configuration parts to fetch is sent even when name is null.
			requestXml += "<UserConfigurationProperties>" + EnumUtil.GetXmlValue(properties) + "</UserConfigurationProperties>";
		
			requestXml += "</GetUserConfiguration></soap:Body></soap:Envelope>";

			HttpWebResponse response = null;
			
			try
			{
				response = MakeXmlRequest(requestXml);

				// Both the response and its stream are disposed on every path, including when an
				// error response is turned into an exception inside the block.
				using(response)
				using(Stream responseStream = response.GetResponseStream())
				{										
					GetUserConfigurationResponse getUserConfigurationResponse = new GetUserConfigurationResponse(responseStream); 
									
					// A well-formed SOAP reply that reports an error is turned into a
					// ServiceRequestException that carries the request XML and server version for
					// diagnosis.
					if(getUserConfigurationResponse.ResponseClass == ResponseClass.Error)
					{
						string errorMessage = EnumUtil.GetErrorMessage(getUserConfigurationResponse.ResponseCode);
						
						throw new ServiceRequestException(errorMessage, getUserConfigurationResponse.Message, getUserConfigurationResponse.XmlMessage, requestXml, getUserConfigurationResponse.ServerVersionInfo);
					}
						
					return getUserConfigurationResponse;
				}							
			}
			catch(WebException ex)
			{
				throw GetException(ex, requestXml);
			}
			catch(Exception)
			{                
				throw;
			}
		}

        /// <summary>
        /// Creates the user configuration.
        /// </summary>
        /// <param name="userConfiguration">The user configuration.</param>
        /// <returns>A Response object that contains the server's response to the request, plus any error or informational messages returned by the server.</returns>
        public Response CreateUserConfiguration(UserConfiguration userConfiguration)
        {
            return CreateUserConfigurationPrivate(userConfiguration);
        }

        /// <summary>
        /// Creates the user configuration.
        /// </summary>
        /// <param name="userConfiguration">The user configuration.</param>
        /// <returns>A Response object that contains the server's response to the request, plus any error or informational messages returned by the server.</returns>
        private Response CreateUserConfigurationPrivate(UserConfiguration userConfiguration)
        {
            string requestXml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\" xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\"  xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><soap:Body><CreateUserConfiguration xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\">";

            // A null configuration sends an empty CreateUserConfiguration element; any rejection
            // is left to the server.
            if (userConfiguration != null)
            {
                requestXml += userConfiguration.ToXml();
            }

            requestXml += "</CreateUserConfiguration></soap:Body></soap:Envelope>";

            HttpWebResponse response = null;

            try
            {
                response = MakeXmlRequest(requestXml);

                using (response)
                using (Stream responseStream = response.GetResponseStream())
                {
                    IList<Response> createUserConfigurationResponseCollection = GetResponseCollection(responseStream, "CreateUserConfigurationResponse");

                    // Only the first response in the collection is inspected and returned; a
                    // request carries at most one configuration, so one response element is
                    // expected. If the collection is empty, the indexer throws, and the catch-all
                    // rethrows that unchanged.
                    Response createUserConfigurationResponse = createUserConfigurationResponseCollection[0];

                    if (createUserConfigurationResponse.ResponseClass == ResponseClass.Error)
                    {
                        string errorMessage = EnumUtil.GetErrorMessage(createUserConfigurationResponse.ResponseCode);

                        throw new ServiceRequestException(errorMessage, createUserConfigurationResponse.Message, createUserConfigurationResponse.XmlMessage, requestXml, createUserConfigurationResponse.ServerVersionInfo);
                    }

                    return createUserConfigurationResponse;
                }
            }
            catch (WebException ex)
            {
                throw GetException(ex, requestXml);
            }
            catch (Exception)
            {
                throw;
            }
        }		

        /// <summary>
        /// Updates the user configuration.
        /// </summary>
        /// <param name="userConfiguration">The user configuration.</param>
        /// <returns>A Response object that contains the server's response to the request, plus any error or informational messages returned by the server.</returns>
        public Response UpdateUserConfiguration(UserConfiguration userConfiguration)
        {
            return UpdateUserConfigurationPrivate(userConfiguration);
        }

        /// <summary>
        /// Updates the user configuration.
        /// </summary>
        /// <param name="userConfiguration">The user configuration.</param>
        /// <returns>A Response object that contains the server's response to the request, plus any error or informational messages returned by the server.</returns>
        private Response UpdateUserConfigurationPrivate(UserConfiguration userConfiguration)
        {
            string requestXml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\" xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\"  xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><soap:Body><UpdateUserConfiguration xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\">";

            // A null configuration sends an empty UpdateUserConfiguration element; any rejection
            // is left to the server.
            if (userConfiguration != null)
            {
                requestXml += userConfiguration.ToXml();
            }

            requestXml += "</UpdateUserConfiguration></soap:Body></soap:Envelope>";

            HttpWebResponse response = null;

            try
            {
                response = MakeXmlRequest(requestXml);

                using (response)
                using (Stream responseStream = response.GetResponseStream())
                {
                    IList<Response> updateUserConfigurationResponseCollection = GetResponseCollection(responseStream, "UpdateUserConfigurationResponse");

                    // Only the first response is inspected and returned, as the request carries at
                    // most one configuration; an empty collection makes the indexer throw.
                    Response updateUserConfigurationResponse = updateUserConfigurationResponseCollection[0];

                    if (updateUserConfigurationResponse.ResponseClass == ResponseClass.Error)
                    {
                        string errorMessage = EnumUtil.GetErrorMessage(updateUserConfigurationResponse.ResponseCode);

                        throw new ServiceRequestException(errorMessage, updateUserConfigurationResponse.Message, updateUserConfigurationResponse.XmlMessage, requestXml, updateUserConfigurationResponse.ServerVersionInfo);
                    }

                    return updateUserConfigurationResponse;
                }
            }
            catch (WebException ex)
            {
                throw GetException(ex, requestXml);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes the user configuration.
        /// </summary>
        /// <param name="name">The name of the user configuration.</param>
        /// <returns>A Response object that contains the server's response to the request, plus any error or informational messages returned by the server.</returns>
        public Response DeleteUserConfiguration(UserConfigurationName name)
        {
            return DeleteUserConfigurationPrivate(name);
        }

        /// <summary>
        /// Deletes the user configuration.
        /// </summary>
        /// <param name="name">The name of the user configuration.</param>
        /// <returns>A Response object that contains the server's response to the request, plus any error or informational messages returned by the server.</returns>
        private Response DeleteUserConfigurationPrivate(UserConfigurationName name)
        {
            string requestXml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\" xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\"  xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><soap:Body><DeleteUserConfiguration xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\">";

            // A null name sends an empty DeleteUserConfiguration element; any rejection is left to
            // the server.
            if (name != null)
            {
                requestXml += name.GetXml("");
            }

            requestXml += "</DeleteUserConfiguration></soap:Body></soap:Envelope>";

            HttpWebResponse response = null;

            try
            {
                response = MakeXmlRequest(requestXml);

                using (response)
                using (Stream responseStream = response.GetResponseStream())
                {
                    IList<Response> deleteUserConfigurationResponseCollection = GetResponseCollection(responseStream, "DeleteUserConfigurationResponse");

                    // Only the first response is inspected and returned, as the request names at
                    // most one configuration; an empty collection makes the indexer throw.
                    Response deleteUserConfigurationResponse = deleteUserConfigurationResponseCollection[0];

                    if (deleteUserConfigurationResponse.ResponseClass == ResponseClass.Error)
                    {
                        string errorMessage = EnumUtil.GetErrorMessage(deleteUserConfigurationResponse.ResponseCode);

                        throw new ServiceRequestException(errorMessage, deleteUserConfigurationResponse.Message, deleteUserConfigurationResponse.XmlMessage, requestXml, deleteUserConfigurationResponse.ServerVersionInfo);
                    }

                    return deleteUserConfigurationResponse;
                }
            }
            catch (WebException ex)
            {
                throw GetException(ex, requestXml);
            }
            catch (Exception)
            {
                throw;
            }
        }
		
		public ConvertIdResponse ConvertId(SourceId sourceId, IdFormat destinationFormat)
		{			
			IList<SourceId> sourceIds = new List<SourceId>();
			// The ID is added without a null check, so a null sourceId reaches GetOwaXmlRequest in
			// the loop and fails there rather than with an ArgumentNullException.
			sourceIds.Add(sourceId);
			
			IList<ConvertIdResponse> convertIdResponseCollection = ConvertId(sourceIds, destinationFormat);
			
			// Only the first entry is returned, which lines up with the single source ID sent; an
			// error for that ID has already been thrown by the list overload.
			return convertIdResponseCollection[0];
		}
		
		public IList<ConvertIdResponse> ConvertId(IList<SourceId> sourceIds, IdFormat destinationFormat)
		{                         
            return ConvertIdPrivate(sourceIds, destinationFormat);
		}

        /// <summary>
        /// Converts item and folder IDs from one format to another.
        /// </summary>
        /// <param name="sourceIds">The source IDs to convert.</param>
        /// <param name="destinationFormat">An IdFormat enumeration value that represents the ID format that the converted ID should use.</param>
        /// <returns>A collection of alternate IDs.</returns>
        private IList<ConvertIdResponse> ConvertIdPrivate(IList<SourceId> sourceIds, IdFormat destinationFormat)
        {                
            // Only the list itself is checked; a null element inside it fails when its XML is
            // requested. An empty list still sends a request, with an empty SourceIds element.
            if (sourceIds == null)
            {
                throw new ArgumentNullException("sourceIds");
            }

            string sourceIdsXml = "";
            // The destination format goes in as an attribute on the ConvertId element, so it
            // applies to every source ID in this one request.
            string requestXml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\" xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\"  xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><soap:Body><ConvertId xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\" DestinationFormat=\"" + EnumUtil.GetXmlValue(destinationFormat) + "\">";
            for (int i = 0; i < sourceIds.Count; i++)
            {
                // Each ID is written through GetOwaXmlRequest, and the IDs are sent in list order,
                // which is the order the caller will look for matching entries in the result.
                sourceIdsXml += sourceIds[i].GetOwaXmlRequest();
            }
            requestXml += "<SourceIds>" + sourceIdsXml + "</SourceIds>";
            requestXml += "</ConvertId></soap:Body></soap:Envelope>";

            HttpWebResponse response = null;

            try
            {
               response = MakeXmlRequest(requestXml);

                using (response)
                using (Stream responseStream = response.GetResponseStream())
                {
                    IList<ConvertIdResponse> convertIdResponseCollection = GetConvertIdResponseCollection(responseStream);

                    // A single Error entry is treated as a failure of the whole request and
                    // thrown; with two or more IDs, per-ID errors are returned in the list for the
                    // caller to inspect, so callers must check each entry's ResponseClass.
                    if (convertIdResponseCollection.Count == 1 && convertIdResponseCollection[0].ResponseClass == ResponseClass.Error)
                    {
                        string errorMessage = EnumUtil.GetErrorMessage(convertIdResponseCollection[0].ResponseCode);

						throw new ServiceRequestException(errorMessage, convertIdResponseCollection[0].Message, convertIdResponseCollection[0].XmlMessage, requestXml, convertIdResponseCollection[0].ServerVersionInfo);
                    }                      

                    return convertIdResponseCollection;                         
                }
            }
            catch (WebException ex)
            {
                throw GetException(ex, requestXml);
            }
            catch (Exception)
            {
                throw;
            }            
        }

        /// <summary>
        /// Resolves a name against the address book and contacts on the server.
        /// </summary>
        /// <param name="name">The name to resolve.</param>
        /// <returns>A ResolveNamesResponse object that contains the server's response to a ResolveNames XML request.</returns>
        public ResolveNamesResponse ResolveNames(string name)
        {
          return ResolveNames(name, null);
        }

        /// <summary>
        /// Resolves a name against the address book and contacts on the server.
        /// </summary>
        /// <param name="name">The name to resolve.</param>
        /// <param name="parentFolderId">Specifies the folder ID of the parent folder that contains the contacts that you want to search.</param>
        /// <returns>A ResolveNamesResponse object that contains the server's response to a ResolveNames XML request.</returns>
        public ResolveNamesResponse ResolveNames(string name, FolderId parentFolderId)
        {
            return ResolveNames(name, parentFolderId, false);
        }
        
        /// <summary>
        /// Resolves a name against the address book and contacts on the server.
        /// </summary>
        /// <param name="name">The name to resolve.</param>
        /// <param name="returnFullContactData">Whether to return all contact information in the response.</param>
        /// <returns>A ResolveNamesResponse object that contains the server's response to a ResolveNames XML request.</returns>
        public ResolveNamesResponse ResolveNames(string name, bool returnFullContactData)
        {
            // A null parent folder and a scope of None leave both out of the request, so the
            // server applies its own defaults.
            return ResolveNames(name, null, returnFullContactData, ResolveNamesSearchScope.None);
        }
        
        /// <summary>
        /// Resolves a name against the address book and contacts on the server.
        /// </summary>
        /// <param name="name">The name to resolve.</param>
        /// <param name="searchScope">Specifies which data stores to search.</param>
        /// <returns>A ResolveNamesResponse object that contains the server's response to a ResolveNames XML request.</returns>
        public ResolveNamesResponse ResolveNames(string name, ResolveNamesSearchScope searchScope)
        {
            return ResolveNames(name, null, false, searchScope);
        }
        
        /// <summary>
        /// Resolves a name against the address book and contacts on the server.
        /// </summary>
        /// <param name="name">The name to resolve.</param>
        /// <param name="parentFolderId">Specifies the folder ID of the parent folder that contains the contacts that you want to search.</param>
        /// <param name="returnFullContactData">Whether to return all contact information in the response.</param>
        /// <returns>A ResolveNamesResponse object that contains the server's response to a ResolveNames XML request.</returns>
        public ResolveNamesResponse ResolveNames(string name, FolderId parentFolderId, bool returnFullContactData)
        {
            return ResolveNames(name, parentFolderId, returnFullContactData, ResolveNamesSearchScope.None);
        }

        /// <summary>
        /// Resolves a name against the address book and contacts on the server.
        /// </summary>
        /// <param name="name">The name to resolve.</param>
        /// <param name="parentFolderId">Specifies the folder ID of the parent folder that contains the contacts that you want to search.</param>
        /// <param name="searchScope">Specifies which data stores to search.</param>
        /// <returns>A ResolveNamesResponse object that contains the server's response to a ResolveNames XML request.</returns>
        public ResolveNamesResponse ResolveNames(string name, FolderId parentFolderId, ResolveNamesSearchScope searchScope)
        {
            return ResolveNames(name, parentFolderId, false, searchScope);
        }

        /// <summary>
        /// Resolves a name against the address book and contacts on the server.
        /// </summary>
        /// <param name="name">The name to resolve.</param>
        /// <param name="returnFullContactData">Whether to return all contact information in the response.</param>
        /// <param name="searchScope">Specifies which data stores to search.</param>
        /// <returns>A ResolveNamesResponse object that contains the server's response to a ResolveNames XML request.</returns>
        public ResolveNamesResponse ResolveNames(string name, bool returnFullContactData, ResolveNamesSearchScope searchScope)
        {
            return ResolveNames(name, null, returnFullContactData, searchScope, ContactDataShapeType.None);
        }

        /// <summary>
        /// Resolves a name against the address book and contacts on the server.
        /// </summary>
        /// <param name="name">The name to resolve.</param>
        /// <param name="returnFullContactData">Whether to return all contact information in the response.</param>
        /// <param name="searchScope">Specifies which data stores to search.</param>
        /// <param name="contactDataShape">Specifies the properties to return in the contact data.</param>
        /// <returns>A ResolveNamesResponse object that contains the server's response to a ResolveNames XML request.</returns>
        public ResolveNamesResponse ResolveNames(string name, bool returnFullContactData, ResolveNamesSearchScope searchScope, ContactDataShapeType contactDataShape)
        {
            return ResolveNames(name, null, returnFullContactData, searchScope, contactDataShape);
        }

        /// <summary>
        /// Resolves a name against the address book and contacts on the server.
        /// </summary>
        /// <param name="name">The name to resolve.</param>
        /// <param name="parentFolderId">Specifies the folder ID of the parent folder that contains the contacts that you want to search.</param>
        /// <param name="returnFullContactData">Whether to return all contact information in the response.</param>
        /// <param name="searchScope">Specifies which data stores to search.</param>
        /// <returns>A ResolveNamesResponse object that contains the server's response to a ResolveNames XML request.</returns>
        public ResolveNamesResponse ResolveNames(string name, FolderId parentFolderId, bool returnFullContactData, ResolveNamesSearchScope searchScope)
        {
            // ContactDataShapeType.None keeps the ContactDataShape attribute out of the request.
            return ResolveNamesPrivate(name, parentFolderId, returnFullContactData, searchScope, ContactDataShapeType.None);
        }

        /// <summary>
        /// Resolves a name against the address book and contacts on the server.
        /// </summary>
        /// <param name="name">The name to resolve.</param>
        /// <param name="parentFolderId">Specifies the folder ID of the parent folder that contains the contacts that you want to search.</param>
        /// <param name="returnFullContactData">Whether to return all contact information in the response.</param>
        /// <param name="searchScope">Specifies which data stores to search.</param>
        /// <param name="contactDataShape">Specifies the properties to return in the contact data.</param>
        /// <returns>A ResolveNamesResponse object that contains the server's response to a ResolveNames XML request.</returns>
        public ResolveNamesResponse ResolveNames(string name, FolderId parentFolderId, bool returnFullContactData, ResolveNamesSearchScope searchScope, ContactDataShapeType contactDataShape)
        {
            return ResolveNamesPrivate(name, parentFolderId, returnFullContactData, searchScope, contactDataShape);
        }

        /// <summary>
        /// Builds and sends the ResolveNames request.
        /// </summary>
        /// <param name="name">The name to resolve.</param>
        /// <param name="parentFolderId">Specifies the folder ID of the parent folder that contains the contacts that you want to search.</param>
        /// <param name="returnFullContactData">Whether to return all contact information in the response.</param>
        /// <param name="searchScope">Specifies which data stores to search.</param>
        /// <param name="contactDataShape">Specifies the properties to return in the contact data.</param>
        /// <returns>A ResolveNamesResponse object that contains the server's response to a ResolveNames XML request.</returns>
        private ResolveNamesResponse ResolveNamesPrivate(string name, FolderId parentFolderId, bool returnFullContactData, ResolveNamesSearchScope searchScope, ContactDataShapeType contactDataShape)
        {            
            string parameterXml = "";
                
            if(returnFullContactData)
            {
                // The attribute is always written, as true or false, so the server never falls
                // back on its own default for full contact data.
                parameterXml = "ReturnFullContactData=\"true\" ";
            }
            else
            {
                parameterXml = "ReturnFullContactData=\"false\" ";
            }
              
            // None means the attribute is left out and the server's default scope applies. For
            // example, passing None with returnFullContactData false yields only
            // ReturnFullContactData="false" on the element.
            if (searchScope != ResolveNamesSearchScope.None)
            {
                // SearchScope is written with EnumUtil.GetValue, while ContactDataShape below uses
                // GetXmlValue; the two helpers are not interchangeable when changing either line.
                parameterXml += "SearchScope=\"" + EnumUtil.GetValue(searchScope) + "\" ";                
            }
            
            if (contactDataShape != ContactDataShapeType.None)
            {
                parameterXml += "ContactDataShape=\"" + EnumUtil.GetXmlValue(contactDataShape) + "\" ";
            }
            
            // parameterXml ends in a trailing space, so the attributes sit directly before the
            // closing bracket of the opening tag without further spacing.
            string requestXml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\" xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\"  xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"><soap:Body><ResolveNames xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\" " + parameterXml + ">";
			
			// A parent folder narrows the contact search to that one folder; with null, the
			// ParentFolderIds element is omitted altogether rather than sent empty.
			if(parentFolderId != null)
			{											
				requestXml += "<ParentFolderIds>";
				requestXml += parentFolderId.GetXml("");
				requestXml += "</ParentFolderIds>";				
			}
			              
            // The name is escaped because it is user text placed inside element content; unescaped
            // markup characters would break the envelope. The entry is always written, even when
            // name is null, so what Util.Escape does with null decides the request.
            requestXml += "<UnresolvedEntry>" + Util.Escape(name) + "</UnresolvedEntry>";
            requestXml += "</ResolveNames></soap:Body></soap:Envelope>";

            HttpWebResponse response = null;

            try
            {
                response = MakeXmlRequest(requestXml);

                using (response)
                using (Stream responseStream = response.GetResponseStream())
                {
                    ResolveNamesResponse resolveNamesResponse = new ResolveNamesResponse(responseStream);

                    if (resolveNamesResponse.ResponseClass == ResponseClass.Error)
                    {
                        string errorMessage = EnumUtil.GetErrorMessage(resolveNamesResponse.ResponseCode);
                        
                        throw new ServiceRequestException(errorMessage, resolveNamesResponse.Message, resolveNamesResponse.XmlMessage, requestXml, resolveNamesResponse.ServerVersionInfo);
                    }

                    return resolveNamesResponse;

                }
            }
            catch (WebException ex)
            {
                throw GetException(ex, requestXml);
            }
            catch (Exception)
            {
                throw;
            }            
        }

        /// <summary>
        /// Finds items in a standard folder.
        /// </summary>
        /// <param name="standardFolder">The folder to search.</param>      
        /// <param name="propertyPaths">Indicates the requested fields be returned.</param>
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths)
        {
            // The cast picks the list-of-orders overload; a bare null would be ambiguous between
            // the PropertyOrder and IList<PropertyOrder> overloads. The traversal defaults to
            // Shallow.
            return FindItem(standardFolder, propertyPaths, null, null, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard folder.
        /// </summary>
        /// <param name="standardFolder">The folder to search.</param>       
        /// <param name="propertyPaths">Indicates the requested fields be returned.</param>
        /// <param name="restriction">Indicates the filtering data.</param>
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, Restriction restriction)
        {
            return FindItem(standardFolder, propertyPaths, restriction, null, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard folder.
        /// </summary>
        /// <param name="standardFolder">The folder to search.</param>       
        /// <param name="propertyPaths">Indicates the requested fields be returned.</param>
        /// <param name="groupBy">Indicates the grouping options to the server.</param>
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, IGroupBy groupBy)
        {
            return FindItem(standardFolder, propertyPaths, null, groupBy, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard folder.
        /// </summary>
        /// <param name="standardFolder">The folder to search.</param>       
        /// <param name="propertyPaths">Indicates the requested fields be returned.</param>
        /// <param name="propertyOrder">Indicates the requested order of the results.</param>
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, PropertyOrder propertyOrder)
        {
            // A single PropertyOrder resolves to an overload taking one order, which is a
            // different overload from the list form used by most of the others.
            return FindItem(standardFolder, propertyPaths, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard folder.
        /// </summary>
        /// <param name="standardFolder">The folder to search.</param>       
        /// <param name="propertyPaths">Indicates the requested fields be returned.</param>
        /// <param name="propertyOrder">Indicates the requested order of the results.</param>
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, IList<PropertyOrder> propertyOrder)
        {
            return FindItem(standardFolder, propertyPaths, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard folder.
        /// </summary>
        /// <param name="standardFolder">The folder to search.</param>       
        /// <param name="propertyPaths">Indicates the requested fields be returned.</param>
        /// <param name="view">Indicates the paging information.</param>
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, View view)
        {
            return FindItem(standardFolder, propertyPaths, null, null, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard folder.
        /// </summary>
        /// <param name="standardFolder">The folder to search.</param>       
        /// <param name="propertyPaths">Indicates the requested fields be returned.</param>
        /// <param name="traversal">Indicates the traversal.</param>
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, ItemQueryTraversal traversal)
        {
            // Only the traversal is set; restriction, grouping, ordering and paging are all left
            // null.
            return FindItem(standardFolder, propertyPaths, null, null, (IList<PropertyOrder>)null, null, traversal);
        }

        /// <summary>
        /// Finds items in a standard folder.
        /// </summary>
        /// <param name="standardFolder">The folder to search.</param>       
        /// <param name="propertyPaths">Indicates the requested fields be returned.</param>
        /// <param name="restriction">Indicates the filtering data.</param>
        /// <param name="groupBy">Indicates the grouping options to the server.</param>
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy)
        {
            return FindItem(standardFolder, propertyPaths, restriction, groupBy, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard folder.
        /// </summary>
        /// <param name="standardFolder">The folder to search.</param>       
        /// <param name="propertyPaths">Indicates the requested fields be returned.</param>
        /// <param name="restriction">Indicates the filtering data.</param>
        /// <param name="propertyOrder">Indicates the requested order of the results.</param>
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, Restriction restriction, PropertyOrder propertyOrder)
        {
            return FindItem(standardFolder, propertyPaths, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard folder.
        /// </summary>
        /// <param name="standardFolder">The folder to search.</param>       
        /// <param name="propertyPaths">Indicates the requested fields be returned.</param>
        /// <param name="restriction">Indicates the filtering data.</param>
        /// <param name="propertyOrder">Indicates the requested order of the results.</param>
        /// <param name="view">Indicates the paging information.</param>
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, Restriction restriction, PropertyOrder propertyOrder, View view)
        {
            return FindItem(standardFolder, propertyPaths, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard folder.
        /// </summary>
        /// <param name="standardFolder">The folder to search.</param>       
        /// <param name="propertyPaths">Indicates the requested fields be returned.</param>
        /// <param name="restriction">Indicates the filtering data.</param>
        /// <param name="propertyOrder">Indicates the requested order of the results.</param>
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, Restriction restriction, IList<PropertyOrder> propertyOrder)
        {
            return FindItem(standardFolder, propertyPaths, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard folder.
        /// </summary>
        /// <param name="standardFolder">The folder to search.</param>
        /// <param name="propertyPaths">Indicates the requested fields be returned.</param>
        /// <param name="restriction">Indicates the filtering data.</param>
        /// <param name="propertyOrder">Indicates the requested order of the results.</param>
        /// <param name="view">Indicates the paging information.</param>
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, Restriction restriction, IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(standardFolder, propertyPaths, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard folder.
        /// </summary>
        /// <param name="standardFolder">The folder to search.</param>       
        /// <param name="propertyPaths">Indicates the requested fields be returned.</param>
        /// <param name="restriction">Indicates the filtering data.</param>
        /// <param name="view">Indicates the paging information.</param>
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, Restriction restriction, View view)
        {
            return FindItem(standardFolder, propertyPaths, restriction, null, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard folder.
        /// </summary>
        /// <param name="standardFolder">The folder to search.</param>       
        /// <param name="propertyPaths">Indicates the requested fields be returned.</param>
        /// <param name="groupBy">Indicates the grouping options to the server.</param>
        /// <param name="propertyOrder">Indicates the requested order of the results.</param>
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            return FindItem(standardFolder, propertyPaths, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard folder.
        /// </summary>
        /// <param name="standardFolder">The folder to search.</param>       
        /// <param name="propertyPaths">Indicates the requested fields be returned.</param>
        /// <param name="groupBy">Indicates the grouping options to the server.</param>
        /// <param name="propertyOrder">Indicates the requested order of the results.</param>
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, IGroupBy groupBy, IList<PropertyOrder> propertyOrder)
        {
            return FindItem(standardFolder, propertyPaths, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard folder.
        /// </summary>
        /// <param name="standardFolder">The folder to search.</param>       
        /// <param name="propertyPaths">Indicates the requested fields be returned.</param>
        /// <param name="groupBy">Indicates the grouping options to the server.</param>
        /// <param name="view">Indicates the paging information.</param>
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, IGroupBy groupBy, View view)
        {
            return FindItem(standardFolder, propertyPaths, null, groupBy, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }
	}
}
