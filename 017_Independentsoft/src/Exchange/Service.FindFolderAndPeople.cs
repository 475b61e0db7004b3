/*
 * Builds Exchange Web Services request bodies for GetPersona, FindPeople and FindFolder as XML
 * strings with the m: prefix, sends them through Invoke and turns each reply into a typed
 * response. The public FindPeople overloads fill missing arguments with null and all end in the
 * seven-argument FolderId overload, which calls FindPeopleInternal; StandardFolder variants wrap
 * the folder in a StandardFolderId on the way. FindFolder overloads default traversal to Shallow
 * and, where no shape or property paths are given, use an AllProperties FolderShape. Both private
 * request methods share one pattern: transport errors go through ParseWebException, and a reply
 * whose class is Error becomes a ServiceRequestException.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Webdav;
using System.IO;
using System.Net;
using System.Net.Cache;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents an Exchange Web services methods.
	/// </summary>
	public partial class Service
	{
		/// <summary>
		/// Fetches a single persona by id with a GetPersona request and returns only its Persona,
		/// not the surrounding response. A null id fails before any request is built, and a server
		/// reply whose class is Error throws ServiceRequestException instead of returning.
		/// </summary>
		private Persona GetPersonaInternal(ItemId personaId)
		{
			if(personaId == null)
			{
				throw new ArgumentNullException("persona");
			}
			
			// The body holds only the inner operation element. Invoke receives it as a string, and
			// the same string is passed to both error paths so that a failure carries the exact
			// request that was sent.
			string bodyValue = "<m:GetPersona>";
			
			// GetItemString renders the id under the element name m:PersonaId, so the body becomes
			// the opening GetPersona tag, that element, then the closing tag.
			bodyValue += personaId.GetItemString("m:PersonaId");
			
			bodyValue += "</m:GetPersona>";
			
			PersonaInfoResponse response = null;
			
			try
			{				
				// The using blocks dispose both the HTTP response and its stream even when parsing
				// throws, so both are closed before either catch block runs.
				using(HttpWebResponse responseInfo = Invoke(bodyValue))
				{
					using(Stream stream = responseInfo.GetResponseStream())
					{
						// The second argument names the expected response element, and the result
						// is stored as a PersonaInfoResponse.
						response = ParseResponse(stream, "GetPersonaResponse");
					}
				}
			}
			catch(WebException webException)
			{
				// A WebException raised while sending or reading is not rethrown as is; it is
				// replaced by whatever ParseWebException builds from it and the request body.
				throw ParseWebException(webException, bodyValue);
			}
			catch(Exception)
			{
				// Any other exception propagates unchanged, and the bare throw keeps its original
				// stack trace.
				throw;
			}
			
			// A reply that parsed but reports ResponseClass.Error becomes an exception.
			// ResponseCodeMessages turns the response code into text, which is combined with the
			// server message, the raw message XML, the request body and the server version.
			if(response.ResponseClass == ResponseClass.Error)
			{
				string code = ResponseCodeMessages.GetErrorMessage(response.ResponseCode);
				string message = response.Message;
				string messageXml = response.XmlMessage;
				ServerVersionInfo serverVersion = response.ServerVersionInfo;
				
				throw new ServiceRequestException(code, message, messageXml, bodyValue, serverVersion);
			}
			else
			{
				// Only the persona object is returned; the other response fields are dropped here.
				return response.Persona;
			}
		}
		/// <summary>
		/// The FindPeople overloads from here on only supply null for each omitted part. A null
		/// shape, restriction, aggregation restriction, sort list or query leaves that element out
		/// of the request, and a null view is replaced by a default inside FindPeopleInternal.
		/// </summary>
		public FindPeopleResponse FindPeople(StandardFolder standardFolder, PersonaShape shape, IList<PropertyOrder> propertyOrder, IndexedPageView view)
		{
			// With a StandardFolder first argument and seven arguments, this resolves to the
			// seven-argument StandardFolder overload, which wraps the folder in a
			// StandardFolderId.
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
		public FindPeopleResponse FindPeople(StandardFolder standardFolder, string query)
		{
			// Wraps the folder here and goes straight to the FolderId overload, skipping the
			// seven-argument StandardFolder form; the request that results is the same.
			return FindPeople(new StandardFolderId(standardFolder), null, null, null, null, null, query);
		}
		public FindPeopleResponse FindPeople(StandardFolder standardFolder, IndexedPageView view)
		{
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
		/// Restriction-only overloads pass shape as null, so no PersonaShape element is written
		/// into the body.
		/// </summary>
		public FindPeopleResponse FindPeople(StandardFolder standardFolder, Restriction restriction)
		{
			return FindPeople(standardFolder, null, restriction, null, null, null, null);
		}
		/// <summary>
		/// The aggregation restriction is written as its own element after the main restriction,
		/// and either one can be null without affecting the other.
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
		/// This overload and the few that wrap the folder themselves turn the enum value into a
		/// StandardFolderId, so the FolderId overloads and FindPeopleInternal only ever deal with a
		/// FolderId.
		/// </summary>
		public FindPeopleResponse FindPeople(StandardFolder standardFolder, PersonaShape shape, Restriction restriction, Restriction aggregationRestriction, IList<PropertyOrder> propertyOrder, IndexedPageView view, string query)
		{
			return FindPeople(new StandardFolderId(standardFolder), shape, restriction, aggregationRestriction, propertyOrder, view, query);
		}
		/// <summary>
		/// The FolderId overloads mirror the StandardFolder overloads above and pass the id through
		/// unchanged.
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
		/// A query alone is enough: the view is filled in later, so this sends a default
		/// IndexedPageView, the ParentFolderId and the escaped QueryString.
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
		/// With only a folder, the request holds just the default IndexedPageView and the
		/// ParentFolderId element.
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
		/// The only entry into FindPeopleInternal. It adds nothing beyond forwarding, so validation
		/// and defaults are all applied there.
		/// </summary>
		public FindPeopleResponse FindPeople(FolderId parentFolderId, PersonaShape shape, Restriction restriction, Restriction aggregationRestriction, IList<PropertyOrder> propertyOrder, IndexedPageView view, string query)
		{
			return FindPeopleInternal(parentFolderId, shape, restriction, aggregationRestriction, propertyOrder, view, query);
		}
		/// <summary>
		/// Assembles the FindPeople body element by element, sends it and returns the whole
		/// FindPeopleResponse. Elements are appended in a fixed order: shape, IndexedPageView,
		/// Restriction, AggregationRestriction, SortOrder, ParentFolderId, QueryString; keep that
		/// order when adding one.
		/// </summary>
		private FindPeopleResponse FindPeopleInternal(FolderId parentFolderId, PersonaShape shape, Restriction restriction, Restriction aggregationRestriction, IList<PropertyOrder> propertyOrder, IndexedPageView view, string query)
		{
			// The parent folder is required. The overloads pass it through without checking, so a
			// null FolderId is first caught here, before any XML is built.
			if(parentFolderId == null)
			{
				throw new ArgumentNullException("parentFolderId");
			}
			
			// An IndexedPageView element is always written, so a missing view is replaced by one
			// built from 0, IndexBasePoint.Beginning and 100 before anything is appended.
			if(view == null)
			{
				view = new IndexedPageView(0, IndexBasePoint.Beginning, 100);
			}
			
			string bodyValue = "<m:FindPeople>";
			
			// No wrapper element is added around the shape, so its ToString output is placed into
			// the body exactly as produced.
			if(shape != null)
			{
				bodyValue += shape.ToString();				
			}
			
			// The element name m:IndexedPageView is passed in by the caller rather than taken from
			// the view itself.
			bodyValue += view.ToXml("m:IndexedPageView");
			
			// Each restriction is wrapped in its own element here, with the restriction's ToString
			// giving the inner content. A null restriction leaves its element out entirely.
			if(restriction != null)
			{
				bodyValue += "<m:Restriction>" + restriction.ToString() + "</m:Restriction>";
			}
			
			if(aggregationRestriction != null)
			{
				bodyValue += "<m:AggregationRestriction>" + aggregationRestriction.ToString() + "</m:AggregationRestriction>";
			}
			
			// An empty list is treated like null, so no empty SortOrder element is sent. With two
			// orders A and B, the output is the opening SortOrder tag, A's XML, B's XML, then the
			// closing tag, keeping list order.
			if(propertyOrder != null && propertyOrder.Count > 0)
			{
				bodyValue += "<m:SortOrder>";
				
				for(int i = 0; i < propertyOrder.Count; i++)
				{
					bodyValue += propertyOrder[i].ToString();
				}				
				
				bodyValue += "</m:SortOrder>";
			}
			
			if(parentFolderId != null)
			{
				// ToXml gives the id's XML, which is wrapped in a ParentFolderId element here.
				bodyValue += "<m:ParentFolderId>" + parentFolderId.ToXml() + "</m:ParentFolderId>";
			}
			
			// The query is caller text, so EscapeXml is applied before it goes inside QueryString.
			// An empty string still produces an empty QueryString element; only null omits it.
			if(query != null)
			{
				bodyValue += "<m:QueryString>" + Util.EscapeXml(query) + "</m:QueryString>";
			}
			
			bodyValue += "</m:FindPeople>";
			
			FindPeopleResponse response = null;
			
			try
			{				
				using(HttpWebResponse responseInfo = Invoke(bodyValue))
				{
					using(Stream stream = responseInfo.GetResponseStream())
					{
						// This ParseResponse form takes only the stream, unlike the GetPersona
						// call that also names the response element, and its result is stored as a
						// FindPeopleResponse.
						response = ParseResponse(stream);
					}
				}
			}
			catch(WebException webException)
			{
				throw ParseWebException(webException, bodyValue);
			}
			catch(Exception)
			{
				throw;
			}
			
			// Same error mapping as the GetPersona path. On success the whole parsed response is
			// returned to the caller.
			if(response.ResponseClass == ResponseClass.Error)
			{
				string code = ResponseCodeMessages.GetErrorMessage(response.ResponseCode);
				string message = response.Message;
				string messageXml = response.XmlMessage;
				ServerVersionInfo serverVersion = response.ServerVersionInfo;
				
				throw new ServiceRequestException(code, message, messageXml, bodyValue, serverVersion);
			}
			else
			{
				return response;
			}
		}
		
		/// <summary>
		/// FindFolder overloads that take property paths send those paths instead of a FolderShape.
		/// An omitted restriction or view passes as null, and traversal defaults to
		/// FolderQueryTraversal.Shallow.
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
		/// The StandardFolder forms with property paths end here. This one wraps the enum in a
		/// StandardFolderId and hands off to the FolderId overload with the same remaining
		/// arguments.
		/// </summary>
		public FindFolderResponse FindFolder(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, Restriction restriction, PageView view, FolderQueryTraversal traversal)
		{
			return FindFolder(new StandardFolderId(standardFolder), propertyPaths, restriction, view, traversal);
		}
		/// <summary>
		/// With neither a shape nor paths given, a new FolderShape of ShapeType.AllProperties is
		/// created on each call and passed on, so these overloads ask for all folder properties.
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
		/// Unlike its siblings, this overload wraps the folder itself and goes directly to the
		/// FolderId form; the result matches going through the StandardFolder overload.
		/// </summary>
		public FindFolderResponse FindFolder(StandardFolder standardFolder, Restriction restriction, PageView view, FolderQueryTraversal traversal)
		{
			FolderShape folderShape = new FolderShape(ShapeType.AllProperties);

			return FindFolder(new StandardFolderId(standardFolder), folderShape, restriction, view, traversal);
		}
		/// <summary>
		/// A FolderShape supplied by the caller is passed on as is; only traversal and the missing
		/// restriction or view get defaults.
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
		/// The FolderShape-based StandardFolder calls converge here, including the AllProperties
		/// defaults above, except the one that wraps the folder itself.
		/// </summary>
		public FindFolderResponse FindFolder(StandardFolder standardFolder, FolderShape folderShape, Restriction restriction, PageView view, FolderQueryTraversal traversal)
		{
			return FindFolder(new StandardFolderId(standardFolder), folderShape, restriction, view, traversal);
		}
		/// <summary>
		/// The FolderId forms with property paths follow the same defaults: Shallow traversal and
		/// null for a missing restriction or view.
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
		/// In this group of overloads, passing a traversal explicitly is the only way to search
		/// with anything other than Shallow.
		/// </summary>
		public FindFolderResponse FindFolder(FolderId parentFolderId, IList<PropertyPath> propertyPaths, FolderQueryTraversal traversal)
		{
			return FindFolder(parentFolderId, propertyPaths, null, null, traversal);
		}
		/// <summary>
		/// Restriction and view together still get Shallow traversal; a different traversal needs
		/// the five-argument form.
		/// </summary>
		public FindFolderResponse FindFolder(FolderId parentFolderId, IList<PropertyPath> propertyPaths, Restriction restriction, PageView view)
		{
			return FindFolder(parentFolderId, propertyPaths, restriction, view, FolderQueryTraversal.Shallow);
		}
	}
}
