/*
 * Builds Exchange SOAP requests as strings, sends them, and turns the replies into response
 * objects or exceptions, for reading one persona and for searching people and folders. Each
 * request starts with GetRequestString, has the operation element and its children appended, and
 * ends with CreateFooter. The finished string goes to GetHttpResponse and the reply stream is
 * parsed. A WebException is converted through CreateException, and a parsed ResponseClass of Error
 * becomes a ServiceRequestException that carries the request string. The public FindPeople and
 * FindFolder overloads fill in defaults (null, a new AllProperties FolderShape, or Shallow
 * traversal) and forward until a full signature is reached, which for FindPeople is
 * SendFindPeople.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;

namespace Independentsoft.Exchange
{
	public partial class Service
	{
        /// <summary>
        /// Gets the persona
        /// </summary>
        /// <param name="personaId">The persona id</param>
        /// <returns>A persona object</returns>
        private Persona getPersona(ItemId personaId)
        {
            // These locals are filled only on the error path below, where they become the
            // arguments of the ServiceRequestException.
            string messageText = null;
            string xmlMessageText = null;
            ServiceRequestException exception = null;
            ServerVersionInfo serverVersionInfo = null;

            // Rejects a null id before any request text is built, so no HTTP call is made for it.
            if (personaId == null)
            {
                throw new ArgumentNullException("personId");
            }

            // The GetPersona element opens right after the text from GetRequestString, and the
            // persona id becomes its only child.
            string requestString = GetRequestString() + "<m:GetPersona>";

            // The element name is passed to ToXml, so the same ItemId type is written here under
            // the PersonaId tag.
            requestString = requestString + personaId.ToXml("m:PersonaId");

            // The footer has to follow the operation's closing tag, because it closes what
            // GetRequestString opened.
            requestString += "</m:GetPersona>" + CreateFooter();

            PersonaInfoResponse response = null;

            try
            {
                // Both the HTTP response and its stream are disposed when these using blocks end,
                // so parsing has to finish reading the stream inside them.
                using (HttpWebResponse httpResponse = GetHttpResponse(requestString))
                {
                    using (Stream responseStream = httpResponse.GetResponseStream())
                    {
                        response = ParseGetPersonaType(responseStream, "Persona");
                    }
                }
            }
            catch (WebException ex)
            {
                // A transport failure is replaced by the exception that CreateException builds,
                // which also receives the request text.
                Exception wex = CreateException(ex, requestString);
                throw wex;
            }
            catch (Exception)
            {
                // Any other exception is rethrown with a bare throw, which keeps its original
                // stack trace.
                throw;
            }

            // Only the Error class throws. Any other response class falls through, and the persona
            // is returned as a normal result.
            switch (response.ResponseClass)
            {
                case ResponseClass.Error:
                    {
                        // The parsed response code is turned back into text for the exception,
                        // while the message, the XML message and the server version are copied
                        // straight from the response.
                        string responseCode = EnumParser.ParseResponseCode(response.ResponseCode);

                        messageText = response.Message;
                        xmlMessageText = response.XmlMessage;
                        serverVersionInfo = response.ServerVersionInfo;
                        // The exception carries the full request string, so a caller who catches
                        // it can inspect the exact XML that was sent.
                        exception = new ServiceRequestException(responseCode, messageText, xmlMessageText, requestString, serverVersionInfo);
                        throw exception;
                    }
            }

            // Returns only the persona held by the response, not the response wrapper itself.
            return response.Persona;
        }


        /// <summary>
        /// In the StandardFolder overloads, every argument that is not taken is passed on as null.
        /// Some overloads wrap the folder in a StandardFolderId themselves. The others forward to
        /// the seven-argument StandardFolder overload, which does the wrapping. Here only the
        /// shape, the sort order and the view are kept, and both restrictions and the query are
        /// null.
        /// </summary>
        public FindPeopleResponse FindPeople(StandardFolder standardFolder, PersonaShape shape, IList<PropertyOrder> propertyOrder, IndexedPageView view)
        {
            return FindPeople(standardFolder, shape, null, null, propertyOrder, view, null);
        }

        public FindPeopleResponse FindPeople(StandardFolder standardFolder, PersonaShape shape, IList<PropertyOrder> propertyOrder, IndexedPageView view, string query)
        {
            return FindPeople(standardFolder, shape, null, null, propertyOrder, view, query);
        }

        public FindPeopleResponse FindPeople(StandardFolder standardFolder, PersonaShape shape, IndexedPageView view)
        {
            return FindPeople(standardFolder, shape, null, null, null, view, null);
        }

        public FindPeopleResponse FindPeople(StandardFolder standardFolder, PersonaShape shape, IndexedPageView view, string query)
        {
            return FindPeople(standardFolder, shape, null, null, null, view, query);
        }

        public FindPeopleResponse FindPeople(StandardFolder standardFolder, PersonaShape shape, IList<PropertyOrder> propertyOrder)
        {
            return FindPeople(standardFolder, shape, null, null, propertyOrder, null, null);
        }

        public FindPeopleResponse FindPeople(StandardFolder standardFolder, PersonaShape shape, IList<PropertyOrder> propertyOrder, string query)
        {
            return FindPeople(standardFolder, shape, null, null, propertyOrder, null, query);
        }

        /// <summary>
        /// Wraps the folder straight into a StandardFolderId and calls the FolderId overload. This
        /// skips the seven-argument StandardFolder overload but gives the same request.
        /// </summary>
        public FindPeopleResponse FindPeople(StandardFolder standardFolder, string query)
        {
            return FindPeople(new StandardFolderId(standardFolder), null, null, null, null, null, query);
        }

        public FindPeopleResponse FindPeople(StandardFolder standardFolder, IndexedPageView view)
        {
            // Trace: the shape, both restrictions, the sort order and the query are null. The
            // seven-argument StandardFolder overload wraps the folder, and SendFindPeople then
            // writes only the given view and the parent folder element.
            return FindPeople(standardFolder, null, null, null, null, view, null);
        }

        public FindPeopleResponse FindPeople(StandardFolder standardFolder, IndexedPageView view, string query)
        {
            return FindPeople(new StandardFolderId(standardFolder), null, null, null, null, view, query);
        }

        public FindPeopleResponse FindPeople(StandardFolder standardFolder, IList<PropertyOrder> propertyOrder)
        {
            return FindPeople(standardFolder, null, null, null, propertyOrder, null, null);
        }

        public FindPeopleResponse FindPeople(StandardFolder standardFolder, IList<PropertyOrder> propertyOrder, IndexedPageView view)
        {
            return FindPeople(standardFolder, null, null, null, propertyOrder, view, null);
        }

        public FindPeopleResponse FindPeople(StandardFolder standardFolder, IList<PropertyOrder> propertyOrder, IndexedPageView view, string query)
        {
            return FindPeople(new StandardFolderId(standardFolder), null, null, null, propertyOrder, view, query);
        }

        /// <summary>
        /// The first Restriction goes in the restriction slot. The aggregation restriction stays
        /// null, so no AggregationRestriction element is written.
        /// </summary>
        public FindPeopleResponse FindPeople(StandardFolder standardFolder, Restriction restriction)
        {
            return FindPeople(standardFolder, null, restriction, null, null, null, null);
        }

        /// <summary>
        /// A second Restriction argument becomes the aggregation restriction, which SendFindPeople
        /// writes in its own element after the ordinary restriction.
        /// </summary>
        public FindPeopleResponse FindPeople(StandardFolder standardFolder, Restriction restriction, Restriction aggregationRestriction)
        {
            return FindPeople(standardFolder, null, restriction, aggregationRestriction, null, null, null);
        }

        public FindPeopleResponse FindPeople(StandardFolder standardFolder, Restriction restriction, Restriction aggregationRestriction, IList<PropertyOrder> propertyOrder)
        {
            return FindPeople(standardFolder, null, restriction, aggregationRestriction, propertyOrder, null, null);
        }

        public FindPeopleResponse FindPeople(StandardFolder standardFolder, Restriction restriction, Restriction aggregationRestriction, IList<PropertyOrder> propertyOrder, IndexedPageView view)
        {
            return FindPeople(standardFolder, null, restriction, aggregationRestriction, propertyOrder, view, null);
        }

        public FindPeopleResponse FindPeople(StandardFolder standardFolder, Restriction restriction, Restriction aggregationRestriction, IList<PropertyOrder> propertyOrder, IndexedPageView view, string query)
        {
            return FindPeople(new StandardFolderId(standardFolder), null, restriction, aggregationRestriction, propertyOrder, view, query);
        }

        /// <summary>
        /// With only a folder, every option is null. SendFindPeople then supplies its default page
        /// view.
        /// </summary>
        public FindPeopleResponse FindPeople(StandardFolder standardFolder)
        {
            return FindPeople(standardFolder, null, null, null, null, null, null);
        }

        public FindPeopleResponse FindPeople(StandardFolder standardFolder, PersonaShape shape)
        {
            return FindPeople(standardFolder, shape, null, null, null, null, null);
        }

        public FindPeopleResponse FindPeople(StandardFolder standardFolder, PersonaShape shape, Restriction restriction)
        {
            return FindPeople(standardFolder, shape, restriction, null, null, null, null);
        }

        public FindPeopleResponse FindPeople(StandardFolder standardFolder, PersonaShape shape, Restriction restriction, Restriction aggregationRestriction)
        {
            return FindPeople(standardFolder, shape, restriction, aggregationRestriction, null, null, null);
        }

        public FindPeopleResponse FindPeople(StandardFolder standardFolder, PersonaShape shape, Restriction restriction, Restriction aggregationRestriction, IList<PropertyOrder> propertyOrder)
        {
            return FindPeople(standardFolder, shape, restriction, aggregationRestriction, propertyOrder, null, null);
        }

        public FindPeopleResponse FindPeople(StandardFolder standardFolder, PersonaShape shape, Restriction restriction, Restriction aggregationRestriction, IList<PropertyOrder> propertyOrder, IndexedPageView view)
        {
            return FindPeople(standardFolder, shape, restriction, aggregationRestriction, propertyOrder, view, null);
        }

        /// <summary>
        /// For the StandardFolder overloads that do not wrap the folder themselves, the conversion
        /// to a StandardFolderId happens here.
        /// </summary>
        public FindPeopleResponse FindPeople(StandardFolder standardFolder, PersonaShape shape, Restriction restriction, Restriction aggregationRestriction, IList<PropertyOrder> propertyOrder, IndexedPageView view, string query)
        {
            return FindPeople(new StandardFolderId(standardFolder), shape, restriction, aggregationRestriction, propertyOrder, view, query);
        }

        /// <summary>
        /// The FolderId overloads mirror the StandardFolder set, except that the id is passed on
        /// unchanged, with null for every option not taken.
        /// </summary>
        public FindPeopleResponse FindPeople(FolderId parentFolderId, PersonaShape shape, IList<PropertyOrder> propertyOrder, IndexedPageView view)
        {
            return FindPeople(parentFolderId, shape, null, null, propertyOrder, view, null);
        }

        public FindPeopleResponse FindPeople(FolderId parentFolderId, PersonaShape shape, IList<PropertyOrder> propertyOrder, IndexedPageView view, string query)
        {
            return FindPeople(parentFolderId, shape, null, null, propertyOrder, view, query);
        }

        public FindPeopleResponse FindPeople(FolderId parentFolderId, PersonaShape shape, IndexedPageView view)
        {
            return FindPeople(parentFolderId, shape, null, null, null, view, null);
        }

        public FindPeopleResponse FindPeople(FolderId parentFolderId, PersonaShape shape, IndexedPageView view, string query)
        {
            return FindPeople(parentFolderId, shape, null, null, null, view, query);
        }

        public FindPeopleResponse FindPeople(FolderId parentFolderId, PersonaShape shape, IList<PropertyOrder> propertyOrder)
        {
            return FindPeople(parentFolderId, shape, null, null, propertyOrder, null, null);
        }

        public FindPeopleResponse FindPeople(FolderId parentFolderId, PersonaShape shape, IList<PropertyOrder> propertyOrder, string query)
        {
            return FindPeople(parentFolderId, shape, null, null, propertyOrder, null, query);
        }

        /// <summary>
        /// Only the query is kept. SendFindPeople adds a default page view and writes the query as
        /// a QueryString element.
        /// </summary>
        public FindPeopleResponse FindPeople(FolderId parentFolderId, string query)
        {
            return FindPeople(parentFolderId, null, null, null, null, null, query);
        }

        public FindPeopleResponse FindPeople(FolderId parentFolderId, IndexedPageView view)
        {
            return FindPeople(parentFolderId, null, null, null, null, view, null);
        }

        public FindPeopleResponse FindPeople(FolderId parentFolderId, IndexedPageView view, string query)
        {
            return FindPeople(parentFolderId, null, null, null, null, view, query);
        }

        public FindPeopleResponse FindPeople(FolderId parentFolderId, IList<PropertyOrder> propertyOrder)
        {
            return FindPeople(parentFolderId, null, null, null, propertyOrder, null, null);
        }

        public FindPeopleResponse FindPeople(FolderId parentFolderId, IList<PropertyOrder> propertyOrder, IndexedPageView view)
        {
            return FindPeople(parentFolderId, null, null, null, propertyOrder, view, null);
        }

        public FindPeopleResponse FindPeople(FolderId parentFolderId, IList<PropertyOrder> propertyOrder, IndexedPageView view, string query)
        {
            return FindPeople(parentFolderId, null, null, null, propertyOrder, view, query);
        }

        /// <summary>
        /// Restriction only. With no shape, sort order or query, the request holds just the view,
        /// the restriction and the parent folder.
        /// </summary>
        public FindPeopleResponse FindPeople(FolderId parentFolderId, Restriction restriction)
        {
            return FindPeople(parentFolderId, null, restriction, null, null, null, null);
        }

        public FindPeopleResponse FindPeople(FolderId parentFolderId, Restriction restriction, Restriction aggregationRestriction)
        {
            return FindPeople(parentFolderId, null, restriction, aggregationRestriction, null, null, null);
        }

        public FindPeopleResponse FindPeople(FolderId parentFolderId, Restriction restriction, Restriction aggregationRestriction, IList<PropertyOrder> propertyOrder)
        {
            return FindPeople(parentFolderId, null, restriction, aggregationRestriction, propertyOrder, null, null);
        }

        public FindPeopleResponse FindPeople(FolderId parentFolderId, Restriction restriction, Restriction aggregationRestriction, IList<PropertyOrder> propertyOrder, IndexedPageView view)
        {
            return FindPeople(parentFolderId, null, restriction, aggregationRestriction, propertyOrder, view, null);
        }

        public FindPeopleResponse FindPeople(FolderId parentFolderId, Restriction restriction, Restriction aggregationRestriction, IList<PropertyOrder> propertyOrder, IndexedPageView view, string query)
        {
            return FindPeople(parentFolderId, null, restriction, aggregationRestriction, propertyOrder, view, query);
        }

        /// <summary>
        /// With every option null, the request has only the default view and the parent folder
        /// element.
        /// </summary>
        public FindPeopleResponse FindPeople(FolderId parentFolderId)
        {
            return FindPeople(parentFolderId, null, null, null, null, null, null);
        }

        public FindPeopleResponse FindPeople(FolderId parentFolderId, PersonaShape shape)
        {
            return FindPeople(parentFolderId, shape, null, null, null, null, null);
        }

        public FindPeopleResponse FindPeople(FolderId parentFolderId, PersonaShape shape, Restriction restriction)
        {
            return FindPeople(parentFolderId, shape, restriction, null, null, null, null);
        }

        public FindPeopleResponse FindPeople(FolderId parentFolderId, PersonaShape shape, Restriction restriction, Restriction aggregationRestriction)
        {
            return FindPeople(parentFolderId, shape, restriction, aggregationRestriction, null, null, null);
        }

        public FindPeopleResponse FindPeople(FolderId parentFolderId, PersonaShape shape, Restriction restriction, Restriction aggregationRestriction, IList<PropertyOrder> propertyOrder)
        {
            return FindPeople(parentFolderId, shape, restriction, aggregationRestriction, propertyOrder, null, null);
        }

        public FindPeopleResponse FindPeople(FolderId parentFolderId, PersonaShape shape, Restriction restriction, Restriction aggregationRestriction, IList<PropertyOrder> propertyOrder, IndexedPageView view)
        {
            return FindPeople(parentFolderId, shape, restriction, aggregationRestriction, propertyOrder, view, null);
        }

        /// <summary>
        /// The full FolderId signature does no checks of its own. Validation and defaults all
        /// happen in SendFindPeople.
        /// </summary>
        public FindPeopleResponse FindPeople(FolderId parentFolderId, PersonaShape shape, Restriction restriction, Restriction aggregationRestriction, IList<PropertyOrder> propertyOrder, IndexedPageView view, string query)
        {
            return SendFindPeople(parentFolderId, shape, restriction, aggregationRestriction, propertyOrder, view, query);
        }

        /// <summary>
        /// Appends the FindPeople children in a fixed sequence: shape, IndexedPageView,
        /// Restriction, AggregationRestriction, SortOrder, ParentFolderId, QueryString. It sends
        /// the request and throws on a transport failure or on an Error response class. Otherwise
        /// it returns the parsed response.
        /// </summary>
        private FindPeopleResponse SendFindPeople(FolderId parentFolderId, PersonaShape shape, Restriction restriction, Restriction aggregationRestriction, IList<PropertyOrder> propertyOrder, IndexedPageView view, string query)
        {
            // A null folder id is rejected before any request text is built.
            if (parentFolderId == null)
            {
                throw new ArgumentNullException("parentFolderId");
            }

            // The view element is always written, so a null view is replaced. For example,
            // FindPeople(folderId) arrives here with a null view and sends IndexedPageView(0,
            // IndexBasePoint.Beginning, 100).
            if (view == null)
            {
                view = new IndexedPageView(0, IndexBasePoint.Beginning, 100);
            }

            string requestString = GetRequestString();

            requestString += "<m:FindPeople>";

            // The shape's ToString output is appended with no wrapper element, unlike the
            // restrictions below. It must therefore produce its own enclosing tag.
            if (shape != null)
            {
                requestString += shape.ToString();
            }

            // The view is the one child that is always present, because of the default set above.
            requestString += view.ToXml("m:IndexedPageView");

            if (restriction != null)
            {
                // Restriction.ToString supplies only the inner content, and the Restriction
                // wrapper element is added here.
                requestString = requestString + "<m:Restriction>" + restriction.ToString() + "</m:Restriction>";
            }

            if (aggregationRestriction != null)
            {
                requestString = requestString + "<m:AggregationRestriction>" + aggregationRestriction.ToString() + "</m:AggregationRestriction>";
            }

            // A null list and an empty list both leave out the SortOrder element, so an empty
            // SortOrder is never sent.
            if (propertyOrder != null && (propertyOrder).Count > 0)
            {
                requestString += "<m:SortOrder>";

                // Each order's ToString is appended in list order. For example, two orders give
                // the opening tag, the first order's text, the second order's text and then the
                // closing tag, so the list order decides the sort priority in the request.
                for (int i = 0; i <= (propertyOrder).Count - 1; i++)
                {
                    requestString += (propertyOrder)[i].ToString();
                }

                requestString += "</m:SortOrder>";
            }

            if (parentFolderId != null)
            {
                // The folder id is written as a self-closing element whose content comes entirely
                // from GetXmlAttributes.
                requestString = requestString + "<m:ParentFolderId " + parentFolderId.GetXmlAttributes() + " />";
            }

            // Only null leaves the query out. An empty string still produces an empty QueryString
            // element. The text goes through Util.HtmlEncode before being embedded in the XML.
            if (query != null)
            {
                requestString = requestString + "<m:QueryString>" + Util.HtmlEncode(query) + "</m:QueryString>";
            }

            // The operation element is closed before the footer, matching the nesting opened by
            // GetRequestString.
            requestString += "</m:FindPeople>";

            requestString += CreateFooter();

            // The exception is declared as Exception so that this one variable can hold both the
            // CreateException result and the ServiceRequestException.
            Exception exception = null;
            string messageText = null;
            string xmlMessageText = null;
            ServerVersionInfo serverVersionInfo = null;

            FindPeopleResponse response;

            try
            {
                // Same transport pattern as getPersona: the reply is parsed inside the using
                // blocks, before the response and its stream are disposed.
                using (System.Net.HttpWebResponse httpResponse = GetHttpResponse(requestString))
                {
                    using (System.IO.Stream responseStream = httpResponse.GetResponseStream())
                    {
                        response = ParseFindPeople(responseStream);
                    }
                }
            }
            catch (System.Net.WebException we)
            {
                // A transport failure becomes the exception that CreateException builds from the
                // WebException and the request text.
                exception = CreateException(we, requestString);
                throw exception;
            }
            catch (Exception)
            {
                // Any other exception propagates unchanged, with its original stack trace.
                throw;
            }

            // Only the Error class throws. Any other response class is returned to the caller as
            // it was parsed.
            switch (response.ResponseClass)
            {
                case ResponseClass.Error:
                    {
                        string responseCode = EnumParser.ParseResponseCode(response.ResponseCode);

                        messageText = response.Message;
                        xmlMessageText = response.XmlMessage;
                        serverVersionInfo = response.ServerVersionInfo;
                        // The request string is attached so that the rejected XML can be inspected
                        // from the exception.
                        exception = new ServiceRequestException(responseCode, messageText, xmlMessageText, requestString, serverVersionInfo);
                        throw exception;
                    }
            }

            // The whole response object is returned, unlike getPersona, which returns only one
            // member of its response.
            return response;
        }

        /// <summary>
        /// These StandardFolder overloads take explicit property paths instead of a FolderShape.
        /// Missing arguments default to a null restriction, a null view and Shallow traversal, and
        /// they forward to the five-argument property path overload.
        /// </summary>
        public FindFolderResponse FindFolder(StandardFolder standardFolder, IList<PropertyPath> propertyPaths)
        {
            return FindFolder(standardFolder, propertyPaths, null, null, FolderQueryTraversal.Shallow);
        }

        public FindFolderResponse FindFolder(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, Restriction restriction)
        {
            return FindFolder(standardFolder, propertyPaths, restriction, null, FolderQueryTraversal.Shallow);
        }

        public FindFolderResponse FindFolder(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, PageView view)
        {
            return FindFolder(standardFolder, propertyPaths, null, view, FolderQueryTraversal.Shallow);
        }

        /// <summary>
        /// Only the traversal is given, so the restriction and the view stay null.
        /// </summary>
        public FindFolderResponse FindFolder(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, FolderQueryTraversal traversal)
        {
            return FindFolder(standardFolder, propertyPaths, null, null, traversal);
        }

        public FindFolderResponse FindFolder(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, Restriction restriction, PageView view)
        {
            return FindFolder(standardFolder, propertyPaths, restriction, view, FolderQueryTraversal.Shallow);
        }

        public FindFolderResponse FindFolder(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, Restriction restriction, FolderQueryTraversal traversal)
        {
            return FindFolder(standardFolder, propertyPaths, restriction, null, traversal);
        }

        public FindFolderResponse FindFolder(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, PageView view, FolderQueryTraversal traversal)
        {
            return FindFolder(standardFolder, propertyPaths, null, view, traversal);
        }

        /// <summary>
        /// Wraps the folder in a StandardFolderId and forwards all five values to the FolderId
        /// overload that takes property paths.
        /// </summary>
        public FindFolderResponse FindFolder(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, Restriction restriction, PageView view, FolderQueryTraversal traversal)
        {
            return FindFolder(new StandardFolderId(standardFolder), propertyPaths, restriction, view, traversal);
        }

        /// <summary>
        /// Without a shape or paths, each call builds a new FolderShape with
        /// ShapeType.AllProperties. Traversal defaults to Shallow, and the call goes to the
        /// five-argument FolderShape overload for StandardFolder.
        /// </summary>
        public FindFolderResponse FindFolder(StandardFolder standardFolder)
        {
            FolderShape folderShape = new FolderShape(ShapeType.AllProperties);
            return FindFolder(standardFolder, folderShape, null, null, FolderQueryTraversal.Shallow);
        }

        public FindFolderResponse FindFolder(StandardFolder standardFolder, Restriction restriction)
        {
            FolderShape folderShape = new FolderShape(ShapeType.AllProperties);
            return FindFolder(standardFolder, folderShape, restriction, null, FolderQueryTraversal.Shallow);
        }

        public FindFolderResponse FindFolder(StandardFolder standardFolder, PageView view)
        {
            FolderShape folderShape = new FolderShape(ShapeType.AllProperties);
            return FindFolder(standardFolder, folderShape, null, view, FolderQueryTraversal.Shallow);
        }

        /// <summary>
        /// Caller-chosen traversal with the AllProperties shape, and no restriction or view.
        /// </summary>
        public FindFolderResponse FindFolder(StandardFolder standardFolder, FolderQueryTraversal traversal)
        {
            FolderShape folderShape = new FolderShape(ShapeType.AllProperties);
            return FindFolder(standardFolder, folderShape, null, null, traversal);
        }

        public FindFolderResponse FindFolder(StandardFolder standardFolder, Restriction restriction, PageView view)
        {
            FolderShape folderShape = new FolderShape(ShapeType.AllProperties);
            return FindFolder(standardFolder, folderShape, restriction, view, FolderQueryTraversal.Shallow);
        }

        public FindFolderResponse FindFolder(StandardFolder standardFolder, Restriction restriction, FolderQueryTraversal traversal)
        {
            FolderShape folderShape = new FolderShape(ShapeType.AllProperties);
            return FindFolder(standardFolder, folderShape, restriction, null, traversal);
        }

        public FindFolderResponse FindFolder(StandardFolder standardFolder, PageView view, FolderQueryTraversal traversal)
        {
            FolderShape folderShape = new FolderShape(ShapeType.AllProperties);
            return FindFolder(standardFolder, folderShape, null, view, traversal);
        }

        /// <summary>
        /// Unlike its neighbours, this overload wraps the folder itself and goes straight to the
        /// FolderId overload that takes a FolderShape.
        /// </summary>
        public FindFolderResponse FindFolder(StandardFolder standardFolder, Restriction restriction, PageView view, FolderQueryTraversal traversal)
        {
            FolderShape folderShape = new FolderShape(ShapeType.AllProperties);
            return FindFolder(new StandardFolderId(standardFolder), folderShape, restriction, view, traversal);
        }

        /// <summary>
        /// With a caller-supplied FolderShape, the same defaults apply: a null restriction, a null
        /// view and Shallow traversal.
        /// </summary>
        public FindFolderResponse FindFolder(StandardFolder standardFolder, FolderShape folderShape)
        {
            return FindFolder(standardFolder, folderShape, null, null, FolderQueryTraversal.Shallow);
        }

        public FindFolderResponse FindFolder(StandardFolder standardFolder, FolderShape folderShape, Restriction restriction)
        {
            return FindFolder(standardFolder, folderShape, restriction, null, FolderQueryTraversal.Shallow);
        }

        public FindFolderResponse FindFolder(StandardFolder standardFolder, FolderShape folderShape, PageView view)
        {
            return FindFolder(standardFolder, folderShape, null, view, FolderQueryTraversal.Shallow);
        }

        public FindFolderResponse FindFolder(StandardFolder standardFolder, FolderShape folderShape, FolderQueryTraversal traversal)
        {
            return FindFolder(standardFolder, folderShape, null, null, traversal);
        }

        public FindFolderResponse FindFolder(StandardFolder standardFolder, FolderShape folderShape, Restriction restriction, PageView view)
        {
            return FindFolder(standardFolder, folderShape, restriction, view, FolderQueryTraversal.Shallow);
        }

        public FindFolderResponse FindFolder(StandardFolder standardFolder, FolderShape folderShape, Restriction restriction, FolderQueryTraversal traversal)
        {
            return FindFolder(standardFolder, folderShape, restriction, null, traversal);
        }

        public FindFolderResponse FindFolder(StandardFolder standardFolder, FolderShape folderShape, PageView view, FolderQueryTraversal traversal)
        {
            return FindFolder(standardFolder, folderShape, null, view, traversal);
        }

        /// <summary>
        /// Wraps the folder in a StandardFolderId and forwards the shape, restriction, view and
        /// traversal unchanged to the FolderId overload that takes a FolderShape.
        /// </summary>
        public FindFolderResponse FindFolder(StandardFolder standardFolder, FolderShape folderShape, Restriction restriction, PageView view, FolderQueryTraversal traversal)
        {
            return FindFolder(new StandardFolderId(standardFolder), folderShape, restriction, view, traversal);
        }

        /// <summary>
        /// The FolderId overloads with property paths pass the id on unchanged. A missing
        /// restriction or view becomes null, and a missing traversal becomes Shallow.
        /// </summary>
        public FindFolderResponse FindFolder(FolderId parentFolderId, IList<PropertyPath> propertyPaths)
        {
            return FindFolder(parentFolderId, propertyPaths, null, null, FolderQueryTraversal.Shallow);
        }

        public FindFolderResponse FindFolder(FolderId parentFolderId, IList<PropertyPath> propertyPaths, Restriction restriction)
        {
            return FindFolder(parentFolderId, propertyPaths, restriction, null, FolderQueryTraversal.Shallow);
        }

        public FindFolderResponse FindFolder(FolderId parentFolderId, IList<PropertyPath> propertyPaths, PageView view)
        {
            return FindFolder(parentFolderId, propertyPaths, null, view, FolderQueryTraversal.Shallow);
        }

        /// <summary>
        /// Only the traversal is given here, so the restriction and the view are passed as null.
        /// </summary>
        public FindFolderResponse FindFolder(FolderId parentFolderId, IList<PropertyPath> propertyPaths, FolderQueryTraversal traversal)
        {
            return FindFolder(parentFolderId, propertyPaths, null, null, traversal);
        }

        /// <summary>
        /// The restriction and the view are kept, and traversal defaults to Shallow as in the other
        /// overloads that leave it out.
        /// </summary>
        public FindFolderResponse FindFolder(FolderId parentFolderId, IList<PropertyPath> propertyPaths, Restriction restriction, PageView view)
        {
            return FindFolder(parentFolderId, propertyPaths, restriction, view, FolderQueryTraversal.Shallow);
        }
    }
}
