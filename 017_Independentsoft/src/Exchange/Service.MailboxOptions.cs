using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents the service entry point for performing Exchange web service operations.
    /// </summary>
    public partial class Service
    {
        /// <summary>
        /// Searches the server store for conversations in the specified folder. This method performs conversation based searches as opposed to item based searches.
        /// </summary>
        /// <param name="parentFolderId">Identifies the folder to search.</param>
        /// <param name="view">The view of the results.</param>
        /// <returns>The response to the operation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, View view)
        {
            return FindConversation(parentFolderId, null, ConversationQueryTraversal.Shallow, view, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Searches the server store for conversations in the specified folder. This method performs conversation based searches as opposed to item based searches.
        /// </summary>
        /// <param name="parentFolderId">Identifies the folder to search.</param>
        /// <param name="view">The view of the results.</param>
        /// <param name="viewFilter">The type of the items to search.</param>
        /// <returns>The response to the operation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, View view, ViewFilter viewFilter)
        {
            return FindConversation(parentFolderId, null, ConversationQueryTraversal.Shallow, view, viewFilter, null, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Searches the server store for conversations in the specified folder. This method performs conversation based searches as opposed to item based searches.
        /// </summary>
        /// <param name="parentFolderId">Identifies the folder to search.</param>
        /// <param name="view">The view of the results.</param>
        /// <param name="viewFilter">The type of the items to search.</param>
        /// <param name="propertyOrder">A list that specifies how to order the returned search results.</param>
        /// <returns>The response to the operation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder)
        {
            return FindConversation(parentFolderId, null, ConversationQueryTraversal.Shallow, view, viewFilter, propertyOrder, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Searches the server store for conversations in the specified folder. This method performs conversation based searches as opposed to item based searches.
        /// </summary>
        /// <param name="parentFolderId">Identifies the folder to search.</param>
        /// <param name="view">The view of the results.</param>
        /// <param name="viewFilter">The type of the items to search.</param>
        /// <param name="propertyOrder">A list that specifies how to order the returned search results.</param>
        /// <param name="mailboxSearchLocation">Specifies where optional in-place archive and personal archive folders should be searched.</param>
        /// <returns>The response to the operation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation)
        {
            return FindConversation(parentFolderId, null, ConversationQueryTraversal.Shallow, view, viewFilter, propertyOrder, mailboxSearchLocation, null);
        }

        /// <summary>
        /// Searches the server store for conversations in the specified folder. This method performs conversation based searches as opposed to item based searches.
        /// </summary>
        /// <param name="parentFolderId">Identifies the folder to search.</param>
        /// <param name="view">The view of the results.</param>
        /// <param name="viewFilter">The type of the items to search.</param>
        /// <param name="propertyOrder">A list that specifies how to order the returned search results.</param>
        /// <param name="mailboxSearchLocation">Specifies where optional in-place archive and personal archive folders should be searched.</param>
        /// <param name="queryString">Specifies the query filter value.</param>
        /// <returns>The response to the operation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation, QueryString queryString)
        {
            return FindConversation(parentFolderId, null, ConversationQueryTraversal.Shallow, view, viewFilter, propertyOrder, mailboxSearchLocation, queryString);
        }

        /// <summary>
        /// Searches the server store for conversations in the specified folder. This method performs conversation based searches as opposed to item based searches.
        /// </summary>
        /// <param name="parentFolderId">Identifies the folder to search.</param>
        /// <param name="traversal">Specifies the traversal of the search.</param>
        /// <returns>The response to the operation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationQueryTraversal traversal)
        {
            return FindConversation(parentFolderId, null, traversal, null, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Searches the server store for conversations in the specified folder. This method performs conversation based searches as opposed to item based searches.
        /// </summary>
        /// <param name="parentFolderId">Identifies the folder to search.</param>
        /// <param name="traversal">Specifies the traversal of the search.</param>
        /// <param name="view">The view of the results.</param>
        /// <returns>The response to the operation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationQueryTraversal traversal, View view)
        {
            return FindConversation(parentFolderId, null, traversal, view, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Searches the server store for conversations in the specified folder. This method performs conversation based searches as opposed to item based searches.
        /// </summary>
        /// <param name="parentFolderId">Identifies the folder to search.</param>
        /// <param name="traversal">Specifies the traversal of the search.</param>
        /// <param name="view">The view of the results.</param>
        /// <param name="viewFilter">The type of the items to search.</param>
        /// <returns>The response to the operation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationQueryTraversal traversal, View view, ViewFilter viewFilter)
        {
            return FindConversation(parentFolderId, null, traversal, view, viewFilter, null, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Searches the server store for conversations in the specified folder. This method performs conversation based searches as opposed to item based searches.
        /// </summary>
        /// <param name="parentFolderId">Identifies the folder to search.</param>
        /// <param name="traversal">Specifies the traversal of the search.</param>
        /// <param name="view">The view of the results.</param>
        /// <param name="viewFilter">The type of the items to search.</param>
        /// <param name="propertyOrder">A list that specifies how to order the returned search results.</param>
        /// <returns>The response to the operation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationQueryTraversal traversal, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder)
        {
            return FindConversation(parentFolderId, null, traversal, view, viewFilter, propertyOrder, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Searches the server store for conversations in the specified folder. This method performs conversation based searches as opposed to item based searches.
        /// </summary>
        /// <param name="parentFolderId">Identifies the folder to search.</param>
        /// <param name="traversal">Specifies the traversal of the search.</param>
        /// <param name="view">The view of the results.</param>
        /// <param name="viewFilter">The type of the items to search.</param>
        /// <param name="propertyOrder">A list that specifies how to order the returned search results.</param>
        /// <param name="mailboxSearchLocation">Specifies where optional in-place archive and personal archive folders should be searched.</param>
        /// <returns>The response to the operation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationQueryTraversal traversal, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation)
        {
            return FindConversation(parentFolderId, null, traversal, view, viewFilter, propertyOrder, mailboxSearchLocation, null);
        }

        /// <summary>
        /// Searches the server store for conversations in the specified folder. This method performs conversation based searches as opposed to item based searches.
        /// </summary>
        /// <param name="parentFolderId">Identifies the folder to search.</param>
        /// <param name="traversal">pecifies the traversal of the search.</param>
        /// <param name="view">The view of the results.</param>
        /// <param name="viewFilter">The type of the items to search.</param>
        /// <param name="propertyOrder">Alist that specifies how to order the returned search results.</param>
        /// <param name="mailboxSearchLocation">Specifies where optional in-place archive and personal archive folders should be searched.</param>
        /// <param name="queryString">Specifies the query filter value.</param>
        /// <returns>The response to the operation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationQueryTraversal traversal, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation, QueryString queryString)
        {
            return FindConversation(parentFolderId, null, traversal, view, viewFilter, propertyOrder, mailboxSearchLocation, queryString);
        }

        /// <summary>
        /// Searches the server store for conversations in the specified folder. This method performs conversation based searches as opposed to item based searches.
        /// </summary>
        /// <param name="parentFolderId">Identifies the folder to search.</param>
        /// <returns>The response to the operation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId)
        {
            return FindConversation(parentFolderId, null, ConversationQueryTraversal.Shallow, null, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Searches the server store for conversations in the specified folder. This method performs conversation based searches as opposed to item based searches.
        /// </summary>
        /// <param name="parentFolderId">Identifies the folder to search.</param>
        /// <param name="shape">Specifies the set of conversation properties that can be returned in a response to the request.</param>
        /// <returns>The response to the operation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape)
        {
            return FindConversation(parentFolderId, shape, ConversationQueryTraversal.Shallow, null, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Searches the server store for conversations in the specified folder. This method performs conversation based searches as opposed to item based searches.
        /// </summary>
        /// <param name="parentFolderId">Identifies the folder to search.</param>
        /// <param name="shape">Specifies the set of conversation properties that can be returned in a response to the request.</param>
        /// <param name="traversal">Specifies the traversal of the search.</param>
        /// <returns>The response to the operation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape, ConversationQueryTraversal traversal)
        {
            return FindConversation(parentFolderId, shape, traversal, null, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Searches the server store for conversations in the specified folder. This method performs conversation based searches as opposed to item based searches.
        /// </summary>
        /// <param name="parentFolderId">Identifies the folder to search.</param>
        /// <param name="shape">Specifies the set of conversation properties that can be returned in a response to the request.</param>
        /// <param name="traversal">Specifies the traversal of the search.</param>
        /// <param name="view">The view of the results.</param>
        /// <returns>The response to the operation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape, ConversationQueryTraversal traversal, View view)
        {
            return FindConversation(parentFolderId, shape, traversal, view, ViewFilter.None, null, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Searches the server store for conversations in the specified folder. This method performs conversation based searches as opposed to item based searches.
        /// </summary>
        /// <param name="parentFolderId">Identifies the folder to search.</param>
        /// <param name="shape">Specifies the set of conversation properties that can be returned in a response to the request.</param>
        /// <param name="traversal">Specifies the traversal of the search.</param>
        /// <param name="view">The view of the results.</param>
        /// <param name="viewFilter">The type of the items to search.</param>
        /// <returns>The response to the operation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape, ConversationQueryTraversal traversal, View view, ViewFilter viewFilter)
        {
            return FindConversation(parentFolderId, shape, traversal, view, viewFilter, null, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Searches the server store for conversations in the specified folder. This method performs conversation based searches as opposed to item based searches.
        /// </summary>
        /// <param name="parentFolderId">Identifies the folder to search.</param>
        /// <param name="shape">Specifies the set of conversation properties that can be returned in a response to the request.</param>
        /// <param name="traversal">Specifies the traversal of the search.</param>
        /// <param name="view">The view of the results.</param>
        /// <param name="viewFilter">The type of the items to search.</param>
        /// <param name="propertyOrder">A list that specifies how to order the returned search results.</param>
        /// <returns>The response to the operation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape, ConversationQueryTraversal traversal, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder)
        {
            return FindConversation(parentFolderId, shape, traversal, view, viewFilter, propertyOrder, MailboxSearchLocation.None, null);
        }

        /// <summary>
        /// Searches the server store for conversations in the specified folder. This method performs conversation based searches as opposed to item based searches.
        /// </summary>
        /// <param name="parentFolderId">Identifies the folder to search.</param>
        /// <param name="shape">Specifies the set of conversation properties that can be returned in a response to the request.</param>
        /// <param name="traversal">Specifies the traversal of the search.</param>
        /// <param name="view">The view of the results.</param>
        /// <param name="viewFilter">The type of the items to search.</param>
        /// <param name="propertyOrder">Alist that specifies how to order the returned search results.</param>
        /// <param name="mailboxSearchLocation">Specifies where optional in-place archive and personal archive folders should be searched.</param>
        /// <returns>The response to the operation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape, ConversationQueryTraversal traversal, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation)
        {
            return FindConversation(parentFolderId, shape, traversal, view, viewFilter, propertyOrder, mailboxSearchLocation, null);
        }

        /// <summary>
        /// Searches the server store for conversations in the specified folder. This method performs conversation based searches as opposed to item based searches.
        /// </summary>
        /// <param name="parentFolderId">Identifies the folder to search.</param>
        /// <param name="shape">Specifies the set of conversation properties that can be returned in a response to the request.</param>
        /// <param name="traversal">Specifies the traversal of the search.</param>
        /// <param name="view">The view of the results.</param>
        /// <param name="viewFilter">The type of the items to search.</param>
        /// <param name="propertyOrder">A list that specifies how to order the returned search results.</param>
        /// <param name="mailboxSearchLocation">Specifies where optional in-place archive and personal archive folders should be searched.</param>
        /// <param name="queryString">Specifies the query filter value.</param>
        /// <returns>The response to the operation.</returns>
        public FindConversationResponse FindConversation(FolderId parentFolderId, ConversationShape shape, ConversationQueryTraversal traversal, View view, ViewFilter viewFilter, IList<PropertyOrder> propertyOrder, MailboxSearchLocation mailboxSearchLocation, QueryString queryString)
        {
            // Checked before any request text is built, so a null folder fails here and never
            // reaches the server. The null check on the same argument further down can therefore
            // never be false.
            if (parentFolderId == null)
            {
                throw new ArgumentNullException("parentFolderId");
            }

            // A null shape becomes an all-properties shape. The shape is written only for Exchange
            // 2013, 2013 SP1 and 2016, so for other versions this default has no effect on the
            // request.
            if (shape == null)
            {
                shape = new ConversationShape(ShapeType.AllProperties);
            }

            // A null view becomes an indexed page view starting at offset 0 from the beginning and
            // returning at most 100 conversations. With this default, a folder with 250
            // conversations returns the first 100, and the caller must pass an explicit view to
            // reach the rest.
            if (view == null)
            {
                view = new IndexedPageView(0, IndexBasePoint.Beginning, 100);
            }

            // Holds the traversal and view filter elements. They are placed between the envelope
            // start and the FindConversation element, not inside it, so they travel outside the
            // operation body.
            string content = "";

            // Traversal and view filter are written only for these three server versions. For any
            // other value of requestServerVersion, the traversal and viewFilter arguments are silently ignored.
            if (requestServerVersion == RequestServerVersion.Exchange2013 ||
                requestServerVersion == RequestServerVersion.Exchange2013SP1 ||
                requestServerVersion == RequestServerVersion.Exchange2016)
            {
                // The traversal is always written for these versions, including the Shallow
                // default used by the shorter overloads.
                content += "<ConversationQueryTraversal xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">" + EnumUtil.ToString(traversal) + "</ConversationQueryTraversal>";

                // ViewFilter.None is the "not set" marker. It writes no element, so the server
                // applies its own default rather than an explicit "none" filter.
                if (viewFilter != ViewFilter.None)
                {
                    content += "<ViewFilter xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">" + EnumUtil.ToString(viewFilter) + "</ViewFilter>";
                }
            }

            // Request text is built by string concatenation in a fixed order: view, sort order,
            // parent folder, search locations, query string, shape. Moving an append changes the
            // element order sent to the server.
            string request = content + "<FindConversation xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">";

            // After the defaulting above, view is never null here, so only the type checks below
            // decide the outcome.
            if (view != null)
            {
                // Only these two view types are accepted, and both are written with the "m"
                // prefix. Any other View subclass throws ArgumentException before anything is
                // sent.
                if (view is IndexedPageView)
                {
                    request += view.ToXml("m");
                }
                else if (view is SeekToConditionPageItemView)
                {
                    request += view.ToXml("m");
                }
                else
                {
                    throw new ArgumentException("unknown view type: " + view.ToString());
                }
            }

            // A null list and an empty list both omit SortOrder entirely, so the server applies
            // its default ordering. An empty SortOrder element is never sent.
            if (propertyOrder != null)
            {
                if (propertyOrder.Count > 0)
                {
                    request += "<SortOrder>";

                    // Entries are written in list order, so the first entry is the primary sort
                    // key.
                    for (int i = 0; i < propertyOrder.Count; i++)
                    {
                        // Each entry's ToString output is appended as its XML fragment, so that
                        // method must return markup and not a display string.
                        request += propertyOrder[i].ToString();
                    }

                    request += "</SortOrder>";
                }
            }

            if (parentFolderId != null)
            {
                request += "<ParentFolderId>" + parentFolderId.ToXml() + "</ParentFolderId>";
            }

            // Search locations, query string and shape are version-gated the same way as
            // traversal. For other versions they are dropped without any error.
            if (requestServerVersion == RequestServerVersion.Exchange2013 ||
                requestServerVersion == RequestServerVersion.Exchange2013SP1 ||
                requestServerVersion == RequestServerVersion.Exchange2016)
            {
                // Search locations are written only when a query string is also given. Passing
                // mailboxSearchLocation without queryString has no effect.
                if (queryString != null)
                {
                    // MailboxSearchLocation.None acts as "not set" and writes no element.
                    if (mailboxSearchLocation != MailboxSearchLocation.None)
                    {
                        request += "<MailboxSearchLocations xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">" + global::EnumUtil.MailboxSearchLocationToString(mailboxSearchLocation) + "</MailboxSearchLocations>";
                    }

                    request += queryString.BuildRequestParameters();
                }

                // After the defaulting above, shape is never null, so for these versions a shape
                // is always sent.
                if (shape != null)
                {
                    // Validates the shape's property paths before they are appended. If validation
                    // throws, no request is sent.
                    RemovePropertyPaths(shape.PropertyPaths);
                    request += shape.ToString();
                }
            }

            // Closes the operation element (Invoke writes the envelope around the body). It must
            // stay last, after every optional element.
            request += "</FindConversation>";

            try
            {
                // Both the response and its stream are disposed on every path, including when an
                // error response is turned into an exception below.
                using (HttpWebResponse webResponse = Invoke(request))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        // The whole response body is parsed here, before the stream is disposed.
                        // The returned object therefore must not depend on the stream staying
                        // open.
                        FindConversationResponse response = new FindConversationResponse(stream);

                        // A server-side error that arrives with a normal HTTP response is raised
                        // as ServiceRequestException. A returned response therefore never has
                        // ResponseClass.Error.
                        if (response.ResponseClass == ResponseClass.Error)
                        {
                            string responseMessage = ResponseCodeMessages.GetErrorMessage(response.ResponseCode);

                            string message = response.Message;
                            string innerXml = response.XmlMessage;
                            ServerVersionInfo serverVersionInfo = response.ServerVersionInfo;

                            // The exception carries the full request text, so the request sent can
                            // be inspected from the exception.
                            throw new ServiceRequestException(responseMessage, message, innerXml, request, serverVersionInfo);
                        }

                        return response;
                    }
                }
            }
            catch (WebException e)
            {
                throw ParseWebException(e, request);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the number of mailbox items matching search criteria that is specified by using keywords.
        /// </summary>
        /// <param name="mailboxStatisticsByKeywords">Specifies the Exchange mailboxes to search for items matching the specified keywords and the status of the search operation.</param>
        /// <returns>The response to the operation.</returns>
        public FindMailboxStatisticsByKeywordsResponse FindMailboxStatisticsByKeywords(MailboxStatisticsByKeywords mailboxStatisticsByKeywords)
        {
            // This operation has no version-dependent elements and nothing placed before the
            // operation element, unlike FindConversation.
            string request = "<FindMailboxStatisticsByKeywords xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">";

            if (mailboxStatisticsByKeywords != null)
            {
                // The argument's ToXml output is inserted as raw markup inside the operation
                // element.
                request = request + mailboxStatisticsByKeywords.ToXml();
            }

            request += "</FindMailboxStatisticsByKeywords>";

            try
            {
                using (HttpWebResponse webResponse = Invoke(request))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        FindMailboxStatisticsByKeywordsResponse response = new FindMailboxStatisticsByKeywordsResponse(stream);

                        // Error handling matches FindConversation: error responses throw
                        // ServiceRequestException with the request attached, and WebException is
                        // converted.
                        if (response.ResponseClass == ResponseClass.Error)
                        {
                            string responseMessage = ResponseCodeMessages.GetErrorMessage(response.ResponseCode);

                            string message = response.Message;
                            string innerXml = response.XmlMessage;
                            ServerVersionInfo serverVersionInfo = response.ServerVersionInfo;

                            throw new ServiceRequestException(responseMessage, message, innerXml, request, serverVersionInfo);
                        }

                        return response;
                    }
                }
            }
            catch (WebException e)
            {
                throw ParseWebException(e, request);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Creates the retention settings for Inbox folder of current mailbox.
        /// </summary>
        /// <param name="retentionSettings">The retention settings to create.</param>
        /// <returns>The response to the operation.</returns>
        public Response CreateRetentionSettings(RetentionSettings retentionSettings)
        {
            return CreateRetentionSettings(retentionSettings, StandardFolder.Inbox);
        }

        /// <summary>
        /// Creates the retention settings for specific standard folder of current mailbox.
        /// </summary>
        /// <param name="retentionSettings">The retention settings to create.</param>
        /// <param name="standardFolder">The standard folder that stores retention settings.</param>
        /// <returns>The response to the operation.</returns>
        public Response CreateRetentionSettings(RetentionSettings retentionSettings, StandardFolder standardFolder)
        {
            return CreateRetentionSettings(retentionSettings, new StandardFolderId(standardFolder));
        }

        /// <summary>
        /// Creates the retention settings for specific folder of current mailbox.
        /// </summary>
        /// <param name="retentionSettings">The retention settings to create.</param>
        /// <param name="folderId">Specifies the folder for which to create retention settings.</param>
        /// <returns>The response to the operation.</returns>
        public Response CreateRetentionSettings(RetentionSettings retentionSettings, FolderId folderId)
        {
            // Retention settings are stored as the user configuration named
            // "OWA.RetentionSettings" on the given folder. Create, update, get and delete must all
            // use this same name and folder to reach the same object.
            UserConfigurationName userConfigurationName = new UserConfigurationName("OWA.RetentionSettings", folderId);
            UserConfiguration userConfiguration = new UserConfiguration(userConfigurationName);

            // The settings XML is encoded as UTF-8 and then Base64, and this text is stored as
            // XmlData. For example, an XML string of 30 ASCII characters gives 30 bytes, which
            // becomes 40 Base64 characters. GetRetentionSettings reverses both steps, so changing
            // the encoding here also requires changing it there.
            byte[] buffer = Encoding.UTF8.GetBytes(retentionSettings.ToXml());
            string xmlData = Convert.ToBase64String(buffer);

            userConfiguration.XmlData = xmlData;
            // Whether creating a configuration that already exists fails is decided by the server
            // and reported through CreateUserConfiguration.
            return CreateUserConfiguration(userConfiguration);
        }

        /// <summary>
        /// Updates the retention settings for Inbox folder of current mailbox.
        /// </summary>
        /// <param name="retentionSettings">The retention settings to update.</param>
        /// <returns>The response to the operation.</returns>
        public Response UpdateRetentionSettings(RetentionSettings retentionSettings)
        {
            return UpdateRetentionSettings(retentionSettings, StandardFolder.Inbox);
        }

        /// <summary>
        /// Updates the retention settings for specific standard folder of current mailbox.
        /// </summary>
        /// <param name="retentionSettings">The retention settings to update.</param>
        /// <param name="standardFolder">The standard folder that stores retention settings.</param>
        /// <returns>The response to the operation.</returns>
        public Response UpdateRetentionSettings(RetentionSettings retentionSettings, StandardFolder standardFolder)
        {
            return UpdateRetentionSettings(retentionSettings, new StandardFolderId(standardFolder));
        }

        /// <summary>
        /// Updates the retention settings for specific folder of current mailbox.
        /// </summary>
        /// <param name="retentionSettings">The retention settings to update.</param>
        /// <param name="folderId">Specifies the folder for which to update retention settings.</param>
        /// <returns>The response to the operation.</returns>
        public Response UpdateRetentionSettings(RetentionSettings retentionSettings, FolderId folderId)
        {
            UserConfigurationName userConfigurationName = new UserConfigurationName("OWA.RetentionSettings", folderId);
            UserConfiguration userConfiguration = new UserConfiguration(userConfigurationName);

            // Encoding matches CreateRetentionSettings: UTF-8 bytes, then Base64. The stored data
            // is replaced by a full new XML document, not merged with what was there.
            byte[] buffer = Encoding.UTF8.GetBytes(retentionSettings.ToXml());
            string xmlData = Convert.ToBase64String(buffer);

            userConfiguration.XmlData = xmlData;
            return UpdateUserConfiguration(userConfiguration);
        }

        /// <summary>
        /// Gets the retention settings for the Inbox folder in the current mailbox.
        /// </summary>
        /// <returns>The retention settings for the specified folder.</returns>
        public RetentionSettings GetRetentionSettings()
        {
            return GetRetentionSettings(StandardFolder.Inbox);
        }

        /// <summary>
        /// Gets the retention settings for specific folder of current mailbox.
        /// </summary>
        /// <param name="standardFolder">The standard folder that stores retention settings.</param>
        /// <returns>The retention settings for the specified folder.</returns>
        public RetentionSettings GetRetentionSettings(StandardFolder standardFolder)
        {
            return GetRetentionSettings(new StandardFolderId(standardFolder));
        }

        /// <summary>
        /// Gets the retention settings for specific folder of current mailbox.
        /// </summary>
        /// <param name="folderId">Specifies the folder for which to get retention settings.</param>
        /// <returns>The retention settings for the specified folder.</returns>
        public RetentionSettings GetRetentionSettings(FolderId folderId)
        {
            UserConfigurationName userConfigurationName = new UserConfigurationName("OWA.RetentionSettings", folderId);
            // Only the XmlData property is requested, because retention settings are stored as
            // encoded XML and not as dictionary entries.
            GetUserConfigurationResponse response = GetUserConfiguration(userConfigurationName, UserConfigurationProperty.XmlData);

            // Stays null when the configuration has no XmlData, when XmlData is empty, or when the
            // decoded XML has no RetentionSettings element. Callers must handle a null result.
            RetentionSettings retentionSettings = null;

            if (response.UserConfiguration != null && response.UserConfiguration.XmlData != null)
            {
                // Invalid Base64 in XmlData throws FormatException here. Nothing in this method
                // catches it.
                byte[] buffer = Convert.FromBase64String(response.UserConfiguration.XmlData);

                if (response.UserConfiguration.XmlData.Length > 0 && buffer != null)
                {
                    MemoryStream stream = new MemoryStream(buffer);
                    XmlTextReader reader = new XmlTextReader(stream);
                    // Setting the resolver to null stops the reader from fetching any external DTD
                    // or entity the stored XML refers to.
                    reader.XmlResolver = null;

                    // The whole document is read. If more than one RetentionSettings element
                    // appears, the last one parsed is the one returned.
                    while (reader.Read())
                    {
                        if (reader.IsStartElement())
                        {
                            if (reader.LocalName == "RetentionSettings")
                            {
                                // The RetentionSettings constructor reads from the shared reader,
                                // so the outer loop continues from wherever that constructor
                                // leaves it.
                                retentionSettings = new RetentionSettings(reader);
                            }
                        }
                    }
                }
            }

            return retentionSettings;
        }

        /// <summary>
        /// Deletes the retention settings for Inbox folder of current mailbox.
        /// </summary>
        /// <returns>The response to the operation.</returns>
        public Response DeleteRetentionSettings()
        {
            return DeleteRetentionSettings(StandardFolder.Inbox);
        }

        /// <summary>
        /// Deletes the retention settings for specific standard folder of current mailbox.
        /// </summary>
        /// <param name="standardFolder">The standard folder that stores retention settings.</param>
        /// <returns>The response to the operation.</returns>
        public Response DeleteRetentionSettings(StandardFolder standardFolder)
        {
            return DeleteRetentionSettings(new StandardFolderId(standardFolder));
        }

        /// <summary>
        /// Deletes the retention settings for specific folder of current mailbox.
        /// </summary>
        /// <param name="folderId">Specifies the folder for which to delete retention settings.</param>
        /// <returns>The response to the operation.</returns>
        public Response DeleteRetentionSettings(FolderId folderId)
        {
            UserConfigurationName userConfigurationName = new UserConfigurationName("OWA.RetentionSettings", folderId);
            // Removes the whole "OWA.RetentionSettings" configuration on the folder, not only some
            // of its settings.
            return DeleteUserConfiguration(userConfigurationName);
        }

        /// <summary>
        /// Gets the OWA options for Root folder of current mailbox.
        /// </summary>
        /// <returns>The OWA options for the folder.</returns>
        public OwaOptions GetOwaOptions()
        {
            return GetOwaOptions(StandardFolder.Root);
        }

        /// <summary>
        /// Gets the OWA options for specific folder of current mailbox.
        /// </summary>
        /// <param name="standardFolder">The standard folder that stores OWA options.</param>
        public OwaOptions GetOwaOptions(StandardFolder standardFolder)
        {
            return GetOwaOptions(new StandardFolderId(standardFolder));
        }

        /// <summary>
        /// Gets the OWA options for specific folder of current mailbox.
        /// </summary>
        /// <param name="folderId">Specifies the folder for which to get OWA options.</param>
        public OwaOptions GetOwaOptions(FolderId folderId)
        {
            // Web-mail options are stored under "OWA.UserOptions" as dictionary entries, not as
            // XML data, so only the Dictionary property is requested.
            UserConfigurationName userConfigurationName = new UserConfigurationName("OWA.UserOptions", folderId);
            GetUserConfigurationResponse response = GetUserConfiguration(userConfigurationName, UserConfigurationProperty.Dictionary);

            OwaOptions owaOptions = null;

            // Returns null when the response has no configuration. Whether a missing configuration
            // throws first is decided inside GetUserConfiguration.
            if (response.UserConfiguration != null)
            {
                owaOptions = new OwaOptions(response.UserConfiguration);
            }

            return owaOptions;
        }

        /// <summary>
        /// Creates the OWA options for Calendar folder of current mailbox.
        /// </summary>
        /// <param name="owaOptions">The OWA options to create.</param>
        /// <returns>The response to the operation.</returns>
        public Response CreateOwaOptions(OwaOptions owaOptions)
        {
            return CreateOwaOptions(owaOptions, StandardFolder.Calendar);
        }

        /// <summary>
        /// Creates the OWA options for specific folder of current mailbox.
        /// </summary>
        /// <param name="owaOptions">The OWA options to create.</param>
        /// <param name="standardFolder">The standard folder that stores OWA options.</param>
        /// <returns>The response to the operation.</returns>
        public Response CreateOwaOptions(OwaOptions owaOptions, StandardFolder standardFolder)
        {
            return CreateOwaOptions(owaOptions, new StandardFolderId(standardFolder));
        }

        /// <summary>
        /// Creates the OWA options for specific folder of current mailbox.
        /// </summary>
        /// <param name="owaOptions">The OWA options to create.</param>
        /// <param name="folderId">Specifies the folder on which to create OWA options.</param>
        /// <returns>The response to the operation.</returns>
        public Response CreateOwaOptions(OwaOptions owaOptions, FolderId folderId)
        {
            UserConfiguration userConfiguration = new UserConfiguration();
            // The name must match the one used in GetOwaOptions and DeleteOwaOptions, or those
            // calls will not find this configuration.
            userConfiguration.Name = new UserConfigurationName("OWA.UserOptions", folderId);

            // Every entry from the options object is copied in the order it is returned. A null
            // owaOptions throws NullReferenceException here, before any request is sent.
            foreach (UserConfigurationDictionaryEntry entry in owaOptions.GetXmlPropertiesDictionaryEntry())
            {
                userConfiguration.Entries.Add(entry);
            }

            return CreateUserConfiguration(userConfiguration);
        }

        /// <summary>
        /// Updates the OWA options for Root folder of current mailbox.
        /// </summary>
        /// <param name="owaOptions">The OWA options to update.</param>
        /// <returns>The response to the operation.</returns>
        public Response UpdateOwaOptions(OwaOptions owaOptions)
        {
            return UpdateOwaOptions(owaOptions, StandardFolder.Root);
        }

        /// <summary>
        /// Updates the OWA options for specific folder of current mailbox.
        /// </summary>
        /// <param name="owaOptions">The OWA options to update.</param>
        /// <param name="standardFolder">The standard folder that stores OWA options.</param>
        /// <returns>The response to the operation.</returns>
        public Response UpdateOwaOptions(OwaOptions owaOptions, StandardFolder standardFolder)
        {
            return UpdateOwaOptions(owaOptions, new StandardFolderId(standardFolder));
        }

        /// <summary>
        /// Updates the OWA options for specific folder of current mailbox.
        /// </summary>
        /// <param name="owaOptions">The OWA options to update.</param>
        /// <param name="folderId">Specifies the folder on which to update OWA options.</param>
        /// <returns>The response to the operation.</returns>
        public Response UpdateOwaOptions(OwaOptions owaOptions, FolderId folderId)
        {
            // A new configuration is built holding only the current entries. Which stored entries
            // are removed or kept on update is decided by the server.
            UserConfiguration userConfiguration = new UserConfiguration();
            userConfiguration.Name = new UserConfigurationName("OWA.UserOptions", folderId);

            foreach (UserConfigurationDictionaryEntry entry in owaOptions.GetXmlPropertiesDictionaryEntry())
            {
                userConfiguration.Entries.Add(entry);
            }

            return UpdateUserConfiguration(userConfiguration);
        }

        /// <summary>
        /// Deletes the OWA options for Calendar folder of current mailbox.
        /// </summary>
        public Response DeleteOwaOptions()
        {
            return DeleteOwaOptions(StandardFolder.Calendar);
        }

        /// <summary>
        /// Deletes the OWA options for specific folder of current mailbox.
        /// </summary>
        /// <param name="standardFolder">The standard folder that stores OWA options.</param>
        public Response DeleteOwaOptions(StandardFolder standardFolder)
        {
            return DeleteOwaOptions(new StandardFolderId(standardFolder));
        }

        /// <summary>
        /// Deletes the OWA options for specific folder of current mailbox.
        /// </summary>
        /// <param name="folderId">Specifies the folder on which to delete OWA options.</param>
        public Response DeleteOwaOptions(FolderId folderId)
        {
            UserConfigurationName userConfigurationName = new UserConfigurationName("OWA.UserOptions", folderId);
            // Removes the whole "OWA.UserOptions" configuration on the folder.
            return DeleteUserConfiguration(userConfigurationName);
        }

        /// <summary>
        /// Creates the user options for specific folder of current mailbox.
        /// </summary>
        /// <param name="calendarOptions">The calendar options to create.</param>
        /// <returns>The response to the operation.</returns>
        public Response CreateCalendarOptions(CalendarOptions calendarOptions)
        {
            return CreateCalendarOptions(calendarOptions, StandardFolder.Calendar);
        }

        /// <summary>
        /// Creates the user options for specific folder of current mailbox.
        /// </summary>
        /// <param name="calendarOptions">The calendar options to create.</param>
        /// <param name="standardFolder">The standard folder that stores calendar options.</param>
        /// <returns>The response to the operation.</returns>
        public Response CreateCalendarOptions(CalendarOptions calendarOptions, StandardFolder standardFolder)
        {
            return CreateCalendarOptions(calendarOptions, new StandardFolderId(standardFolder));
        }

        /// <summary>
        /// Creates the user options for specific folder of current mailbox.
        /// </summary>
        /// <param name="calendarOptions">The calendar options to create.</param>
        /// <param name="folderId">Specifies the folder on which to create calendar options.</param>
        /// <returns>The response to the operation.</returns>
        public Response CreateCalendarOptions(CalendarOptions calendarOptions, FolderId folderId)
        {
            // Unlike the retention and web-mail options, creation is handed to
            // CreateCalendarOptionsCore. The name and format of the stored configuration are
            // decided there.
            return CreateCalendarOptionsImpl(calendarOptions, folderId);
        }
    }
}
