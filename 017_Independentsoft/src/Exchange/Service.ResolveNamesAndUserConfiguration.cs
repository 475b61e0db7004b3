/*
 * Builds Exchange Web Services SOAP envelopes as plain strings for calls that get, create, update
 * and delete user configurations, convert ids and resolve names. Each request is sent through
 * Invoke, and the HTTP response stream is parsed into a typed response. Every internal method
 * follows the same order: concatenate the envelope, post it, parse the stream inside nested using
 * blocks, then turn a response whose ResponseClass is Error into a ServiceRequestException.
 * Transport failures surface as WebException and are replaced by what ParseWebException builds.
 * The public overloads only fill in defaults and forward, and the FindItem overloads at the end
 * all collapse into one seven-argument FindItem call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace Independentsoft.Exchange
{
    public partial class Service
    {
        // User Configuration
        private GetUserConfigurationResponse GetUserConfigurationInternal(UserConfigurationName userConfigurationName, UserConfigurationProperty userConfigurationProperties)
        {
            // Fetches a user configuration. The response is parsed directly by the
            // GetUserConfigurationResponse constructor rather than through ParseResponses. These
            // four locals stay null on success and are filled only just before the error exception
            // is built.
            string xmlMessage = null;
            string message = null;
            ServerVersionInfo serverVersionInfo = null;
            ServiceRequestException serviceRequestException = null;

            string requestString = "<?xml version=\"1.0\" ?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">";

            requestString += "<soap:Body>";

            // A null name adds nothing to the body, and the request is still sent.
            if (userConfigurationName != null)
            {
                requestString = requestString + userConfigurationName.ToXml(" xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\"");
            }

            // UserConfigurationProperties is always written, even when the name was null. Its text
            // comes from EnumUtil.ToString applied to the caller's value.
            requestString = requestString + "<GetUserConfiguration xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">" + "<UserConfigurationProperties>" + EnumUtil.ToString(userConfigurationProperties) + "</UserConfigurationProperties>";

            requestString += "</GetUserConfiguration>";

            requestString += "</soap:Body>";
            requestString += "</soap:Envelope>";


            try
            {
                // Invoke posts the envelope and returns the HTTP response. The using blocks
                // dispose both the response and its stream, so parsing has to happen here, before
                // the response object leaves the method.
                using (HttpWebResponse httpWebResponse = Invoke(requestString))
                {
                    using (Stream stream = httpWebResponse.GetResponseStream())
                    {
                        GetUserConfigurationResponse response = new GetUserConfigurationResponse(stream);

                        // Only ResponseClass.Error raises; any other class value is handed back to
                        // the caller unchanged.
                        if (response.ResponseClass == ResponseClass.Error)
                        {
                            // The numeric response code is mapped to readable text for the
                            // exception. The exact requestString is attached too, so a failing
                            // call can be examined with precisely what was sent.
                            string code = ResponseCodeMessages.GetErrorMessage(response.ResponseCode);

                            message = response.Message;
                            xmlMessage = response.XmlMessage;
                            serverVersionInfo = response.ServerVersionInfo;

                            serviceRequestException = new ServiceRequestException(code, message, xmlMessage, requestString, serverVersionInfo);

                            throw serviceRequestException;
                        }

                        return response;
                    }
                }
            }
            catch (WebException webException)
            {
                // The HTTP failure is replaced by the exception ParseWebException builds from it
                // and the request text. The ServiceRequestException thrown above is not a
                // WebException, so it skips this clause.
                throw ParseWebException(webException, requestString);
            }
            catch (Exception)
            {
                // Every other exception, including the ServiceRequestException above, is rethrown
                // with a bare throw, which keeps its original stack trace.
                throw;
            }
        }

        public Response CreateUserConfiguration(UserConfiguration userConfiguration)
        {
            return CreateUserConfigurationInternal(userConfiguration);
        }

        private Response CreateUserConfigurationInternal(UserConfiguration userConfiguration)
        {
            // Creates a user configuration by posting the object's own XML and reading the first
            // CreateUserConfigurationResponseMessage. The error locals follow the same pattern as
            // the get call.
            string xmlMessage = null;
            string message = null;
            ServerVersionInfo serverVersionInfo = null;
            ServiceRequestException serviceRequestException = null;

            string requestString = "<?xml version=\"1.0\" ?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">";
            requestString += "<soap:Body>";

            // The whole operation element comes from UserConfiguration.ToXml, so that object alone
            // decides the request content. A null argument leaves an empty soap:Body, which is
            // still posted.
            if (userConfiguration != null)
            {
                requestString += userConfiguration.ToXml();
            }

            requestString += "</soap:Body>";
            requestString += "</soap:Envelope>";


            try
            {
                using (HttpWebResponse httpWebResponse = Invoke(requestString))
                {
                    using (Stream stream = httpWebResponse.GetResponseStream())
                    {
                        // The response is split into messages by element name. Only the first
                        // message is checked and returned; any later entries in the list are
                        // ignored.
                        IList<Response> responseList = ParseResponses(stream, "CreateUserConfigurationResponseMessage");
                        Response response = responseList[0];

                        if (response.ResponseClass == ResponseClass.Error)
                        {
                            string code = ResponseCodeMessages.GetErrorMessage(response.ResponseCode);

                            message = response.Message;
                            xmlMessage = response.XmlMessage;
                            serverVersionInfo = response.ServerVersionInfo;

                            serviceRequestException = new ServiceRequestException(code, message, xmlMessage, requestString, serverVersionInfo);

                            throw serviceRequestException;
                        }

                        return response;
                    }
                }
            }
            catch (WebException webException)
            {
                throw ParseWebException(webException, requestString);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public Response UpdateUserConfiguration(UserConfiguration userConfiguration)
        {
            return UpdateUserConfigurationInternal(userConfiguration);
        }

        private Response UpdateUserConfigurationInternal(UserConfiguration userConfiguration)
        {
            // Updates a stored configuration with the same flow as creation. It differs only in
            // the response element name that ParseResponses looks for.
            string xmlMessage = null;
            string message = null;
            ServerVersionInfo serverVersionInfo = null;
            ServiceRequestException serviceRequestException = null;

            string requestString = "<?xml version=\"1.0\" ?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">";
            requestString += "<soap:Body>";

            if (userConfiguration != null)
            {
                // As with creation, the body is whatever UserConfiguration.ToXml yields, and
                // nothing is added when the argument is null.
                requestString += userConfiguration.ToXml();
            }

            requestString += "</soap:Body>";
            requestString += "</soap:Envelope>";


            try
            {
                using (HttpWebResponse httpWebResponse = Invoke(requestString))
                {
                    using (Stream stream = httpWebResponse.GetResponseStream())
                    {
                        // Only element 0 of the parsed list is inspected, so the result reflects
                        // the first UpdateUserConfigurationResponseMessage found.
                        IList<Response> responseList = ParseResponses(stream, "UpdateUserConfigurationResponseMessage");
                        Response response = responseList[0];

                        if (response.ResponseClass == ResponseClass.Error)
                        {
                            string code = ResponseCodeMessages.GetErrorMessage(response.ResponseCode);

                            message = response.Message;
                            xmlMessage = response.XmlMessage;
                            serverVersionInfo = response.ServerVersionInfo;

                            serviceRequestException = new ServiceRequestException(code, message, xmlMessage, requestString, serverVersionInfo);

                            throw serviceRequestException;
                        }

                        return response;
                    }
                }
            }
            catch (WebException webException)
            {
                throw ParseWebException(webException, requestString);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public Response DeleteUserConfiguration(UserConfigurationName name)
        {
            return DeleteUserConfigurationInternal(name);
        }

        private Response DeleteUserConfigurationInternal(UserConfigurationName name)
        {
            // Deletes the configuration identified by name. The result is the first parsed
            // DeleteUserConfigurationResponseMessage, checked for Error like create and update.
            string xmlMessage = null;
            string message = null;
            ServerVersionInfo serverVersionInfo = null;
            ServiceRequestException serviceRequestException = null;

            string requestString = "<?xml version=\"1.0\" ?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">";
            requestString += "<soap:Body>";

            if (name != null)
            {
                requestString = requestString + name.ToXml(" xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\"");
            }

            requestString = requestString + "<DeleteUserConfiguration xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">";

            requestString += "</DeleteUserConfiguration>";

            requestString += "</soap:Body>";
            requestString += "</soap:Envelope>";


            try
            {
                using (HttpWebResponse httpWebResponse = Invoke(requestString))
                {
                    using (Stream stream = httpWebResponse.GetResponseStream())
                    {
                        // Like create and update, only the first parsed message is examined; an
                        // Error there becomes a ServiceRequestException carrying the request text.
                        IList<Response> responseList = ParseResponses(stream, "DeleteUserConfigurationResponseMessage");
                        Response response = responseList[0];

                        if (response.ResponseClass == ResponseClass.Error)
                        {
                            string code = ResponseCodeMessages.GetErrorMessage(response.ResponseCode);

                            message = response.Message;
                            xmlMessage = response.XmlMessage;
                            serverVersionInfo = response.ServerVersionInfo;

                            serviceRequestException = new ServiceRequestException(code, message, xmlMessage, requestString, serverVersionInfo);

                            throw serviceRequestException;
                        }

                        return response;
                    }
                }
            }
            catch (WebException webException)
            {
                throw ParseWebException(webException, requestString);
            }
            catch (Exception)
            {
                throw;
            }
        }

        // Convert Id
        public ConvertIdResponse ConvertId(SourceId sourceId, IdFormat destinationFormat)
        {
            // Wraps the single id in a one-element list so the batch path does all the work, then
            // returns element 0. Because exactly one id is sent, an Error reply for it has already
            // become a ServiceRequestException inside ConvertIdInternal before this line is
            // reached.
            IList<SourceId> sourceIds = new List<SourceId>();

            sourceIds.Add(sourceId);

            IList<ConvertIdResponse> responseList = ConvertId(sourceIds, destinationFormat);

            return responseList[0];
        }

        public IList<ConvertIdResponse> ConvertId(IList<SourceId> sourceIds, IdFormat destinationFormat)
        {
            return ConvertIdInternal(sourceIds, destinationFormat);
        }

        private IList<ConvertIdResponse> ConvertIdInternal(IList<SourceId> sourceIds, IdFormat destinationFormat)
        {
            // The check covers only the list itself. Each entry is dereferenced by ToXml in the
            // loop below.
            if (sourceIds == null)
            {
                throw new ArgumentNullException("sourceIds");
            }

            // The target format travels as an attribute on the ConvertId start tag, with its text
            // produced by EnumConverter.IdFormatToString.
            string destinationFormatAttribute = " DestinationFormat=\"" + EnumConverter.IdFormatToString(destinationFormat) + "\"";

            // This envelope also declares the xsd and xsi prefixes, which the other requests built
            // here do not.
            string requestString = "<?xml version=\"1.0\" ?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">";
            requestString += "<soap:Body>";
            requestString += "<ConvertId xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\"" + destinationFormatAttribute + ">";
            requestString += "<SourceIds>";

            // Ids are written in list order. An empty list yields an empty SourceIds element, and
            // the request is still posted.
            for (int i = 0; i < sourceIds.Count; i++)
            {
                requestString += sourceIds[i].ToXml();
            }

            requestString += "</SourceIds>";

            requestString += "</ConvertId>";

            requestString += "</soap:Body>";
            requestString += "</soap:Envelope>";

            string xmlMessage = null;
            string message = null;
            ServerVersionInfo serverVersionInfo = null;
            ServiceRequestException serviceRequestException = null;

            try
            {
                using (HttpWebResponse httpWebResponse = Invoke(requestString))
                {
                    using (Stream stream = httpWebResponse.GetResponseStream())
                    {
                        IList<ConvertIdResponse> responseList = ParseConvertIdResponses(stream);

                        // An exception is raised only when exactly one response came back and it
                        // is an error. With several ids, failures stay in the returned list. For
                        // example, two ids where the second fails give a two-entry list and no
                        // exception, so callers of the list overload must check each entry's
                        // ResponseClass.
                        if (responseList.Count == 1 && responseList[0].ResponseClass == ResponseClass.Error)
                        {
                            string code = ResponseCodeMessages.GetErrorMessage(responseList[0].ResponseCode);

                            message = responseList[0].Message;
                            xmlMessage = responseList[0].XmlMessage;
                            serverVersionInfo = responseList[0].ServerVersionInfo;

                            serviceRequestException = new ServiceRequestException(code, message, xmlMessage, requestString, serverVersionInfo);

                            throw serviceRequestException;
                        }

                        return responseList;
                    }
                }
            }
            catch (WebException webException)
            {
                throw ParseWebException(webException, requestString);
            }
            catch (Exception)
            {
                throw;
            }
        }

        // ResolveNames
        public ResolveNamesResponse ResolveNames(string name)
        {
            // Every ResolveNames overload supplies the same defaults for what it lacks and ends in
            // ResolveNamesInternal. The defaults are no parent folder, ReturnFullContactData
            // false, SearchScope None and ContactDataShape None.
            return ResolveNames(name, (FolderId)null);
        }

        public ResolveNamesResponse ResolveNames(string name, FolderId parentFolderId)
        {
            return ResolveNames(name, parentFolderId, false);
        }

        public ResolveNamesResponse ResolveNames(string name, bool returnFullContactData)
        {
            return ResolveNames(name, null, returnFullContactData, ResolveNamesSearchScope.None);
        }

        public ResolveNamesResponse ResolveNames(string name, ResolveNamesSearchScope searchScope)
        {
            return ResolveNames(name, null, false, searchScope);
        }

        public ResolveNamesResponse ResolveNames(string name, FolderId parentFolderId, bool returnFullContactData)
        {
            return ResolveNames(name, parentFolderId, returnFullContactData, ResolveNamesSearchScope.None);
        }

        public ResolveNamesResponse ResolveNames(string name, FolderId parentFolderId, ResolveNamesSearchScope searchScope)
        {
            return ResolveNames(name, parentFolderId, false, searchScope);
        }

        public ResolveNamesResponse ResolveNames(string name, bool returnFullContactData, ResolveNamesSearchScope searchScope)
        {
            return ResolveNames(name, null, returnFullContactData, searchScope, ContactDataShapeType.None);
        }

        public ResolveNamesResponse ResolveNames(string name, bool returnFullContactData, ResolveNamesSearchScope searchScope, ContactDataShapeType contactDataShape)
        {
            return ResolveNames(name, null, returnFullContactData, searchScope, contactDataShape);
        }

        public ResolveNamesResponse ResolveNames(string name, FolderId parentFolderId, bool returnFullContactData, ResolveNamesSearchScope searchScope)
        {
            return ResolveNamesInternal(name, parentFolderId, returnFullContactData, searchScope, ContactDataShapeType.None);
        }

        public ResolveNamesResponse ResolveNames(string name, FolderId parentFolderId, bool returnFullContactData, ResolveNamesSearchScope searchScope, ContactDataShapeType contactDataShape)
        {
            return ResolveNamesInternal(name, parentFolderId, returnFullContactData, searchScope, contactDataShape);
        }

        private ResolveNamesResponse ResolveNamesInternal(string name, FolderId parentFolderId, bool returnFullContactData, ResolveNamesSearchScope searchScope, ContactDataShapeType contactDataShape)
        {
            // Resolves one free-text entry, optionally limited to a parent folder. The attributes
            // are assembled first, then the body, and the reply is parsed by the
            // ResolveNamesResponse constructor.
            string xmlMessage = null;
            string message = null;
            ServerVersionInfo serverVersionInfo = null;
            ServiceRequestException serviceRequestException = null;

            // The attribute text built here is inserted into the ResolveNames start tag.
            // ReturnFullContactData is always written explicitly as true or false, while the other
            // two attributes appear only when their value is not None.
            string extraParameter = "";

            if (returnFullContactData == true)
            {
                extraParameter = "ReturnFullContactData=\"true\"";
            }
            else
            {
                extraParameter = "ReturnFullContactData=\"false\"";
            }

            // A scope of None omits the attribute entirely. For example, returnFullContactData
            // true with a scope set yields ReturnFullContactData="true", a space, then SearchScope
            // with the text from EnumConverter.FormatResolveNamesSearchScope.
            if (searchScope != ResolveNamesSearchScope.None)
            {
                extraParameter = extraParameter + " SearchScope=\"" + EnumConverter.FormatResolveNamesSearchScope(searchScope) + "\"";
            }

            // The contact shape follows the same rule: it is appended, with its own leading space,
            // only when not None, using the text from Enumeration.CreateContactDataShapeType.
            if (contactDataShape != ContactDataShapeType.None)
            {
                extraParameter = extraParameter + " ContactDataShape=\"" + Enumeration.CreateContactDataShapeType(contactDataShape) + "\"";
            }

            string requestString = "<?xml version=\"1.0\" ?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">";
            requestString += "<soap:Body>";
            // The literal space after the namespace declaration separates it from extraParameter.
            // extraParameter always starts with ReturnFullContactData, so the start tag never
            // lacks attributes.
            requestString = requestString + "<ResolveNames xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\" " + extraParameter + ">";

            // The folder id is wrapped in a ParentFolderId element. Its own XML is given the types
            // namespace, while the wrapper inherits the messages namespace from ResolveNames.
            if (parentFolderId != null)
            {
                requestString += "<ParentFolderId>";
                requestString += parentFolderId.ToXml(" xmlns=\"http://schemas.microsoft.com/exchange/services/2006/types\"");
                requestString += "</ParentFolderId>";
            }

            // The name is entity-encoded so that characters such as '<' or '&' in user input
            // cannot break the XML. For example, "A&B" is sent as "A&amp;B".
            requestString = requestString + "<UnresolvedEntry>" + Util.EscapeXml(name) + "</UnresolvedEntry>";

            requestString += "</ResolveNames>";

            requestString += "</soap:Body>";
            requestString += "</soap:Envelope>";


            try
            {
                using (HttpWebResponse httpWebResponse = Invoke(requestString))
                {
                    using (Stream stream = httpWebResponse.GetResponseStream())
                    {
                        // The whole reply becomes a single response object, not a list. Only an
                        // Error class below turns it into an exception, and the ambiguous-match or
                        // success cases are returned for the caller to read.
                        ResolveNamesResponse response = new ResolveNamesResponse(stream);

                        if (response.ResponseClass == ResponseClass.Error)
                        {
                            string code = ResponseCodeMessages.GetErrorMessage(response.ResponseCode);

                            message = response.Message;
                            xmlMessage = response.XmlMessage;
                            serverVersionInfo = response.ServerVersionInfo;

                            serviceRequestException = new ServiceRequestException(code, message, xmlMessage, requestString, serverVersionInfo);

                            throw serviceRequestException;
                        }

                        return response;
                    }
                }
            }
            catch (WebException webException)
            {
                throw ParseWebException(webException, requestString);
            }
            catch (Exception)
            {
                throw;
            }
        }

        // Search
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths)
        {
            // Each FindItem overload forwards to the seven-argument FindItem in the order folder,
            // property paths, restriction, grouping, ordering, view and traversal. It passes null
            // for whatever it lacks. The cast to IList<PropertyOrder> picks the list-taking
            // target, since an untyped null could match the overload taking a single PropertyOrder
            // as well.
            return FindItem(standardFolder, propertyPaths, null, null, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, Restriction restriction)
        {
            return FindItem(standardFolder, propertyPaths, restriction, null, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, IGroupBy groupBy)
        {
            return FindItem(standardFolder, propertyPaths, null, groupBy, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, PropertyOrder propertyOrder)
        {
            // A single PropertyOrder is passed on as is, so this call reaches the seven-argument
            // overload that takes one PropertyOrder rather than the list form.
            return FindItem(standardFolder, propertyPaths, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, IList<PropertyOrder> propertyOrder)
        {
            return FindItem(standardFolder, propertyPaths, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, View view)
        {
            return FindItem(standardFolder, propertyPaths, null, null, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Only this overload lets the caller choose the traversal; every other FindItem here fixes
        /// it at ItemQueryTraversal.Shallow.
        /// </summary>
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, ItemQueryTraversal traversal)
        {
            return FindItem(standardFolder, propertyPaths, null, null, (IList<PropertyOrder>)null, null, traversal);
        }

        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy)
        {
            // This is the only overload that sends both a restriction and a grouping. Ordering and
            // view stay null.
            return FindItem(standardFolder, propertyPaths, restriction, groupBy, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, Restriction restriction, PropertyOrder propertyOrder)
        {
            return FindItem(standardFolder, propertyPaths, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// A restriction, one sort order and a view can be combined here. Grouping is passed as
        /// null, as in every restriction overload except the one above.
        /// </summary>
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, Restriction restriction, PropertyOrder propertyOrder, View view)
        {
            return FindItem(standardFolder, propertyPaths, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, Restriction restriction, IList<PropertyOrder> propertyOrder)
        {
            return FindItem(standardFolder, propertyPaths, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, Restriction restriction, IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(standardFolder, propertyPaths, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, Restriction restriction, View view)
        {
            return FindItem(standardFolder, propertyPaths, restriction, null, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// These grouping overloads accept an order or a view but never a restriction, which is
        /// always passed as null.
        /// </summary>
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            return FindItem(standardFolder, propertyPaths, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, IGroupBy groupBy, IList<PropertyOrder> propertyOrder)
        {
            return FindItem(standardFolder, propertyPaths, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, IGroupBy groupBy, View view)
        {
            // A grouping plus a view ends the list. It uses the typed null ordering and Shallow
            // traversal, like the simpler overloads.
            return FindItem(standardFolder, propertyPaths, null, groupBy, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }
    }
}
