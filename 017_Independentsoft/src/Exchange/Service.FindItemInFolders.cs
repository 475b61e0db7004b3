using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Xml.Serialization;

namespace Independentsoft.Exchange
{
	public partial class Service
	{                
		/// <summary>
        /// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
        /// </summary>
        /// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
        /// <param name="restriction">Restriction that defines search criteria.</param>
		/// <param name="groupBy">Specifies how the search results are to be grouped.</param>
        /// <returns>A collection of matching items.</returns>
        /// <exception cref="ArgumentNullException">If folder id is null.</exception>
        /// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
        /// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
        /// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, Restriction restriction, IGroupBy groupBy)
		{
			// Overloads without a shape ask for all properties and use shallow traversal. Any
			// parameter not given is passed as null, which leaves its element out of the request.
			ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
			
			return FindItem(parentFolders, itemShape, restriction, groupBy, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
		}

	   /// <summary>
	   /// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
	   /// </summary>
	   /// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
	   /// <param name="restriction">Restriction that defines search criteria.</param>
	   /// <param name="propertyOrder">Defines the order in which search results are returned.</param>
	   /// <returns>A collection of matching items.</returns>
	   /// <exception cref="ArgumentNullException">If folder id is null.</exception>
	   /// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
	   /// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
	   /// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, Restriction restriction, PropertyOrder propertyOrder)
		{
			ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
			
			return FindItem(parentFolders, itemShape, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
		}

       /// <summary>
       /// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
       /// </summary>
       /// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
       /// <param name="restriction">Restriction that defines search criteria.</param>
	   /// <param name="propertyOrder">Defines the order in which search results are returned.</param>
       /// <param name="view">Defines the maximum number of folders and child folders returned and indicates whether the total number of matching items in the database is returned in the response. It may also specify an offset for where the search operation should start in the search folder.</param>
	   /// <returns>A collection of matching items.</returns>
	   /// <exception cref="ArgumentNullException">If folder id is null.</exception>
	   /// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
	   /// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
	   /// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, Restriction restriction, PropertyOrder propertyOrder, View view)
		{
			ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
			
			return FindItem(parentFolders, itemShape, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="restriction">Restriction that defines search criteria.</param>
		/// <param name="propertyOrders">Defines the order in which search results are returned.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, Restriction restriction, IList<PropertyOrder> propertyOrders)
		{
			ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
			
			return FindItem(parentFolders, itemShape, restriction, null, propertyOrders, null, ItemQueryTraversal.Shallow);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="restriction">Restriction that defines search criteria.</param>
		/// <param name="propertyOrders">Defines the order in which search results are returned.</param>
		/// <param name="view">Defines the maximum number of folders and child folders returned and indicates whether the total number of matching items in the database is returned in the response. It may also specify an offset for where the search operation should start in the search folder.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, Restriction restriction, IList<PropertyOrder> propertyOrders, View view)
		{
			ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
			
			return FindItem(parentFolders, itemShape, restriction, null, propertyOrders, view, ItemQueryTraversal.Shallow);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="restriction">Restriction that defines search criteria.</param>
		/// <param name="view">Defines the maximum number of folders and child folders returned and indicates whether the total number of matching items in the database is returned in the response. It may also specify an offset for where the search operation should start in the search folder.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, Restriction restriction, View view)
		{
			ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
			
			return FindItem(parentFolders, itemShape, restriction, null, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
		}

	   /// <summary>
	   /// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
	   /// </summary>
	   /// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
	   /// <param name="groupBy">Specifies how the search results are to be grouped.</param>
	   /// <param name="propertyOrder">Defines the order in which search results are returned.</param>
	   /// <returns>A collection of matching items.</returns>
	   /// <exception cref="ArgumentNullException">If folder id is null.</exception>
	   /// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
	   /// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
	   /// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IGroupBy groupBy, PropertyOrder propertyOrder)
		{
			ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
			
			return FindItem(parentFolders, itemShape, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="groupBy">Specifies how the search results are to be grouped.</param>
		/// <param name="propertyOrders">Defines the order in which search results are returned.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IGroupBy groupBy, IList<PropertyOrder> propertyOrders)
		{
			ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
			
			return FindItem(parentFolders, itemShape, null, groupBy, propertyOrders, null, ItemQueryTraversal.Shallow);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="groupBy">Specifies how the search results are to be grouped.</param>
		/// <param name="view">Defines the maximum number of folders and child folders returned and indicates whether the total number of matching items in the database is returned in the response. It may also specify an offset for where the search operation should start in the search folder.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IGroupBy groupBy, View view)
		{
			ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
			
			return FindItem(parentFolders, itemShape, null, groupBy, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="groupBy">Specifies how the search results are to be grouped.</param>
		/// <param name="propertyOrder">Defines the order in which search results are returned.</param>
		/// <param name="view">Defines the maximum number of folders and child folders returned and indicates whether the total number of matching items in the database is returned in the response. It may also specify an offset for where the search operation should start in the search folder.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
		{
			ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
			
			return FindItem(parentFolders, itemShape, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="groupBy">Specifies how the search results are to be grouped.</param>
		/// <param name="propertyOrders">Defines the order in which search results are returned.</param>
		/// <param name="view">Defines the maximum number of folders and child folders returned and indicates whether the total number of matching items in the database is returned in the response. It may also specify an offset for where the search operation should start in the search folder.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IGroupBy groupBy, IList<PropertyOrder> propertyOrders, View view)
		{
			ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
			
			return FindItem(parentFolders, itemShape, null, groupBy, propertyOrders, view, ItemQueryTraversal.Shallow);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="propertyOrder">Defines the order in which search results are returned.</param>
		/// <param name="view">Defines the maximum number of folders and child folders returned and indicates whether the total number of matching items in the database is returned in the response. It may also specify an offset for where the search operation should start in the search folder.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, PropertyOrder propertyOrder, View view)
		{
			ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
			return FindItem(parentFolders, itemShape, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="propertyOrders">Defines the order in which search results are returned.</param>
		/// <param name="view">Defines the maximum number of folders and child folders returned and indicates whether the total number of matching items in the database is returned in the response. It may also specify an offset for where the search operation should start in the search folder.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IList<PropertyOrder> propertyOrders, View view)
		{
			ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
			
			return FindItem(parentFolders, itemShape, null, null, propertyOrders, view, ItemQueryTraversal.Shallow);
		}

       /// <summary>
       /// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
       /// </summary>
       /// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
       /// <param name="restriction">Restriction that defines search criteria.</param>
	   /// <param name="groupBy">Specifies how the search results are to be grouped.</param>
	   /// <param name="propertyOrder">Defines the order in which search results are returned.</param>
	   /// <returns>A collection of matching items.</returns>
	   /// <exception cref="ArgumentNullException">If folder id is null.</exception>
	   /// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
	   /// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
	   /// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder)
		{
			ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
			
			return FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="restriction">Restriction that defines search criteria.</param>
		/// <param name="groupBy">Specifies how the search results are to be grouped.</param>
		/// <param name="propertyOrders">Defines the order in which search results are returned.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrders)
		{
			ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
			
			return FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrders, null, ItemQueryTraversal.Shallow);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="restriction">Restriction that defines search criteria.</param>
		/// <param name="groupBy">Specifies how the search results are to be grouped.</param>
		/// <param name="propertyOrder">Defines the order in which search results are returned.</param>
		/// <param name="view">Defines the maximum number of folders and child folders returned and indicates whether the total number of matching items in the database is returned in the response. It may also specify an offset for where the search operation should start in the search folder.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
		{
			ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
			
			return FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="restriction">Restriction that defines search criteria.</param>
		/// <param name="groupBy">Specifies how the search results are to be grouped.</param>
		/// <param name="propertyOrders">Defines the order in which search results are returned.</param>
		/// <param name="view">Defines the maximum number of folders and child folders returned and indicates whether the total number of matching items in the database is returned in the response. It may also specify an offset for where the search operation should start in the search folder.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrders, View view)
		{
			ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
			
			return FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrders, view, ItemQueryTraversal.Shallow);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="restriction">Restriction that defines search criteria.</param>
		/// <param name="groupBy">Specifies how the search results are to be grouped.</param>
		/// <param name="propertyOrder">Defines the order in which search results are returned.</param>
		/// <param name="view">Defines the maximum number of folders and child folders returned and indicates whether the total number of matching items in the database is returned in the response. It may also specify an offset for where the search operation should start in the search folder.</param>
		/// <param name="traversal">The traversal type of the search, either shallow or deep.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view, ItemQueryTraversal traversal)
		{
			ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
			
			return FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrder, view, traversal);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="restriction">Restriction that defines search criteria.</param>
		/// <param name="groupBy">Specifies how the search results are to be grouped.</param>
		/// <param name="propertyOrders">Defines the order in which search results are returned.</param>
		/// <param name="view">Defines the maximum number of folders and child folders returned and indicates whether the total number of matching items in the database is returned in the response. It may also specify an offset for where the search operation should start in the search folder.</param>
		/// <param name="traversal">The traversal type of the search, either shallow or deep.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrders, View view, ItemQueryTraversal traversal)
		{
			ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
			
			return FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrders, view, traversal);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="itemShape">A description of the set of item properties returned in each item in the search response.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape)
		{
			// Overloads that take a shape pass it through unchanged. A null shape still becomes
			// all properties in the final overload.
			return FindItem(parentFolders, itemShape, null, null, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
		}

       /// <summary>
       /// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
       /// </summary>
       /// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
       /// <param name="itemShape">A description of the set of item properties returned in each item in the search response.</param>
       /// <param name="restriction">Restriction that defines search criteria.</param>
       /// <returns>A collection of matching items.</returns>
       /// <exception cref="ArgumentNullException">If folder id is null.</exception>
       /// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
       /// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
       /// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
       public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, Restriction restriction)
		{
			return FindItem(parentFolders, itemShape, restriction, null, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="itemShape">A description of the set of item properties returned in each item in the search response.</param>
		/// <param name="groupBy">Specifies how the search results are to be grouped.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, IGroupBy groupBy)
		{
			return FindItem(parentFolders, itemShape, null, groupBy, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
		}

       /// <summary>
       /// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
       /// </summary>
       /// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
       /// <param name="itemShape">A description of the set of item properties returned in each item in the search response.</param>
	   /// <param name="propertyOrder">Defines the order in which search results are returned.</param>
       /// <returns>A collection of matching items.</returns>
       /// <exception cref="ArgumentNullException">If folder id is null.</exception>
       /// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
       /// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
       /// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
       public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, PropertyOrder propertyOrder)
		{
			return FindItem(parentFolders, itemShape, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="itemShape">A description of the set of item properties returned in each item in the search response.</param>
		/// <param name="propertyOrders">Defines the order in which search results are returned.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, IList<PropertyOrder> propertyOrders)
		{
			return FindItem(parentFolders, itemShape, null, null, propertyOrders, null, ItemQueryTraversal.Shallow);
		}

       /// <summary>
       /// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
       /// </summary>
       /// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
       /// <param name="itemShape">A description of the set of item properties returned in each item in the search response.</param>
       /// <param name="view">Defines the maximum number of folders and child folders returned and indicates whether the total number of matching items in the database is returned in the response. It may also specify an offset for where the search operation should start in the search folder.</param>
       /// <returns>A collection of matching items.</returns>
       /// <exception cref="ArgumentNullException">If folder id is null.</exception>
       /// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
       /// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
       /// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
       public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, View view)
		{
			return FindItem(parentFolders, itemShape, null, null, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="itemShape">A description of the set of item properties returned in each item in the search response.</param>
		/// <param name="traversal">The traversal type of the search, either shallow or deep.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, ItemQueryTraversal traversal)
		{
			// Only this family of overloads lets the caller choose the traversal. The others are
			// always shallow.
			return FindItem(parentFolders, itemShape, null, null, (IList<PropertyOrder>)null, null, traversal);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="itemShape">A description of the set of item properties returned in each item in the search response.</param>
		/// <param name="restriction">Restriction that defines search criteria.</param>
		/// <param name="groupBy">Specifies how the search results are to be grouped.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, Restriction restriction, IGroupBy groupBy)
		{
			return FindItem(parentFolders, itemShape, restriction, groupBy, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
		}

       /// <summary>
       /// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
       /// </summary>
       /// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
       /// <param name="itemShape">A description of the set of item properties returned in each item in the search response.</param>
       /// <param name="restriction">Restriction that defines search criteria.</param>
	   /// <param name="propertyOrder">Defines the order in which search results are returned.</param>
	   /// <returns>A collection of matching items.</returns>
	   /// <exception cref="ArgumentNullException">If folder id is null.</exception>
	   /// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
	   /// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
	   /// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, Restriction restriction, PropertyOrder propertyOrder)
		{
			return FindItem(parentFolders, itemShape, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="itemShape">A description of the set of item properties returned in each item in the search response.</param>
		/// <param name="restriction">Restriction that defines search criteria.</param>
		/// <param name="propertyOrder">Defines the order in which search results are returned.</param>
		/// <param name="view">Defines the maximum number of folders and child folders returned and indicates whether the total number of matching items in the database is returned in the response. It may also specify an offset for where the search operation should start in the search folder.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, Restriction restriction, PropertyOrder propertyOrder, View view)
		{
			return FindItem(parentFolders, itemShape, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="itemShape">A description of the set of item properties returned in each item in the search response.</param>
		/// <param name="restriction">Restriction that defines search criteria.</param>
		/// <param name="propertyOrders">Defines the order in which search results are returned.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, Restriction restriction, IList<PropertyOrder> propertyOrders)
		{
			return FindItem(parentFolders, itemShape, restriction, null, propertyOrders, null, ItemQueryTraversal.Shallow);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="itemShape">A description of the set of item properties returned in each item in the search response.</param>
		/// <param name="restriction">Restriction that defines search criteria.</param>
		/// <param name="propertyOrders">Defines the order in which search results are returned.</param>
		/// <param name="view">Defines the maximum number of folders and child folders returned and indicates whether the total number of matching items in the database is returned in the response. It may also specify an offset for where the search operation should start in the search folder.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, Restriction restriction, IList<PropertyOrder> propertyOrders, View view)
		{
			return FindItem(parentFolders, itemShape, restriction, null, propertyOrders, view, ItemQueryTraversal.Shallow);
		}

       /// <summary>
       /// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
       /// </summary>
       /// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
       /// <param name="itemShape">A description of the set of item properties returned in each item in the search response.</param>
       /// <param name="restriction">Restriction that defines search criteria.</param>
       /// <param name="view">Defines the maximum number of folders and child folders returned and indicates whether the total number of matching items in the database is returned in the response. It may also specify an offset for where the search operation should start in the search folder.</param>
       /// <returns>A collection of matching items.</returns>
       /// <exception cref="ArgumentNullException">If folder id is null.</exception>
       /// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
       /// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
       /// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
       public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, Restriction restriction, View view)
		{
			return FindItem(parentFolders, itemShape, restriction, null, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
		}

	   /// <summary>
	   /// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
	   /// </summary>
	   /// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
	   /// <param name="itemShape">A description of the set of item properties returned in each item in the search response.</param>
       /// <param name="groupBy">Specifies how the search results are to be grouped.</param>
	   /// <param name="propertyOrder">Defines the order in which search results are returned.</param>
	   /// <returns>A collection of matching items.</returns>
	   /// <exception cref="ArgumentNullException">If folder id is null.</exception>
	   /// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
	   /// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
	   /// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, IGroupBy groupBy, PropertyOrder propertyOrder)
		{
			return FindItem(parentFolders, itemShape, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
		}
		
		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="itemShape">A description of the set of item properties returned in each item in the search response.</param>
		/// <param name="groupBy">Specifies how the search results are to be grouped.</param>
		/// <param name="propertyOrders">Defines the order in which search results are returned.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, IGroupBy groupBy, IList<PropertyOrder> propertyOrders)
		{
			return FindItem(parentFolders, itemShape, null, groupBy, propertyOrders, null, ItemQueryTraversal.Shallow);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="itemShape">A description of the set of item properties returned in each item in the search response.</param>
		/// <param name="groupBy">Specifies how the search results are to be grouped.</param>
		/// <param name="view">Defines the maximum number of folders and child folders returned and indicates whether the total number of matching items in the database is returned in the response. It may also specify an offset for where the search operation should start in the search folder.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, IGroupBy groupBy, View view)
		{
			return FindItem(parentFolders, itemShape, null, groupBy, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="itemShape">A description of the set of item properties returned in each item in the search response.</param>
		/// <param name="groupBy">Specifies how the search results are to be grouped.</param>
		/// <param name="propertyOrder">Defines the order in which search results are returned.</param>
		/// <param name="view">Defines the maximum number of folders and child folders returned and indicates whether the total number of matching items in the database is returned in the response. It may also specify an offset for where the search operation should start in the search folder.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
		{
			return FindItem(parentFolders, itemShape, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="itemShape">A description of the set of item properties returned in each item in the search response.</param>
		/// <param name="groupBy">Specifies how the search results are to be grouped.</param>
		/// <param name="propertyOrders">Defines the order in which search results are returned.</param>
		/// <param name="view">Defines the maximum number of folders and child folders returned and indicates whether the total number of matching items in the database is returned in the response. It may also specify an offset for where the search operation should start in the search folder.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, IGroupBy groupBy, IList<PropertyOrder> propertyOrders, View view)
		{
			return FindItem(parentFolders, itemShape, null, groupBy, propertyOrders, view, ItemQueryTraversal.Shallow);
		}

       /// <summary>
       /// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
       /// </summary>
       /// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
       /// <param name="itemShape">A description of the set of item properties returned in each item in the search response.</param>
	   /// <param name="propertyOrder">Defines the order in which search results are returned.</param>
       /// <param name="view">Defines the maximum number of folders and child folders returned and indicates whether the total number of matching items in the database is returned in the response. It may also specify an offset for where the search operation should start in the search folder.</param>
       /// <returns>A collection of matching items.</returns>
       /// <exception cref="ArgumentNullException">If folder id is null.</exception>
       /// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
       /// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
       /// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
       public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, PropertyOrder propertyOrder, View view)
		{
			return FindItem(parentFolders, itemShape, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="itemShape">A description of the set of item properties returned in each item in the search response.</param>
		/// <param name="propertyOrders">Defines the order in which search results are returned.</param>
		/// <param name="view">Defines the maximum number of folders and child folders returned and indicates whether the total number of matching items in the database is returned in the response. It may also specify an offset for where the search operation should start in the search folder.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, IList<PropertyOrder> propertyOrders, View view)
		{
			return FindItem(parentFolders, itemShape, null, null, propertyOrders, view, ItemQueryTraversal.Shallow);
		}

       /// <summary>
       /// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
       /// </summary>
       /// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
       /// <param name="itemShape">A description of the set of item properties returned in each item in the search response.</param>
       /// <param name="restriction">Restriction that defines search criteria.</param>
       /// <param name="groupBy">Specifies how the search results are to be grouped.</param>
	   /// <param name="propertyOrder">Defines the order in which search results are returned.</param>
	   /// <returns>A collection of matching items.</returns>
	   /// <exception cref="ArgumentNullException">If folder id is null.</exception>
	   /// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
	   /// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
	   /// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder)
		{
			return FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="itemShape">A description of the set of item properties returned in each item in the search response.</param>
		/// <param name="restriction">Restriction that defines search criteria.</param>
		/// <param name="groupBy">Specifies how the search results are to be grouped.</param>
		/// <param name="propertyOrders">Defines the order in which search results are returned.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrders)
		{
			return FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrders, null, ItemQueryTraversal.Shallow);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="itemShape">A description of the set of item properties returned in each item in the search response.</param>
		/// <param name="restriction">Restriction that defines search criteria.</param>
		/// <param name="groupBy">Specifies how the search results are to be grouped.</param>
		/// <param name="propertyOrder">Defines the order in which search results are returned.</param>
		/// <param name="view">Defines the maximum number of folders and child folders returned and indicates whether the total number of matching items in the database is returned in the response. It may also specify an offset for where the search operation should start in the search folder.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
		{
			return FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="itemShape">A description of the set of item properties returned in each item in the search response.</param>
		/// <param name="restriction">Restriction that defines search criteria.</param>
		/// <param name="groupBy">Specifies how the search results are to be grouped.</param>
		/// <param name="propertyOrders">Defines the order in which search results are returned.</param>
		/// <param name="view">Defines the maximum number of folders and child folders returned and indicates whether the total number of matching items in the database is returned in the response. It may also specify an offset for where the search operation should start in the search folder.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrders, View view)
		{
			return FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrders, view, ItemQueryTraversal.Shallow);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="itemShape">A description of the set of item properties returned in each item in the search response.</param>
		/// <param name="restriction">Restriction that defines search criteria.</param>
		/// <param name="groupBy">Specifies how the search results are to be grouped.</param>
		/// <param name="propertyOrder">Defines the order in which search results are returned.</param>
		/// <param name="view">Defines the maximum number of folders and child folders returned and indicates whether the total number of matching items in the database is returned in the response. It may also specify an offset for where the search operation should start in the search folder.</param>
		/// <param name="traversal">The traversal type of the search, either shallow or deep.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view, ItemQueryTraversal traversal)
		{
			// A single sort key is wrapped in a list so every overload reaches the same list-based
			// builder. A null key gives an empty list, which later writes no SortOrder element,
			// the same as passing null.
			IList<PropertyOrder> propertyOrders = new List<PropertyOrder>();

			if(propertyOrder != null)
			{
				propertyOrders.Add(propertyOrder);
			}
			return FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrders, view, traversal);
		}

		/// <summary>
		/// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
		/// </summary>
		/// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
		/// <param name="itemShape">A description of the set of item properties returned in each item in the search response.</param>
		/// <param name="restriction">Restriction that defines search criteria.</param>
		/// <param name="groupBy">Specifies how the search results are to be grouped.</param>
		/// <param name="propertyOrders">Defines the order in which search results are returned.</param>
		/// <param name="view">Defines the maximum number of folders and child folders returned and indicates whether the total number of matching items in the database is returned in the response. It may also specify an offset for where the search operation should start in the search folder.</param>
		/// <param name="traversal">The traversal type of the search, either shallow or deep.</param>
		/// <returns>A collection of matching items.</returns>
		/// <exception cref="ArgumentNullException">If folder id is null.</exception>
		/// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrders, View view, ItemQueryTraversal traversal)
		{
            // Without a query string, the body carries no content-index query, so matching depends
            // only on the restriction.
            return FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrders, view, traversal, null);
		}

        /// <summary>
        /// Finds items. Items can be matched based on the criteria specified in the query string. Item properties that will be returned in the search response are defined by the item shape.
        /// </summary>
        /// <param name="parentFolders">Folders that will be searched for items. If more than one folder is specified only hard deleted items are returned.</param>
        /// <param name="itemShape">A description of the set of item properties returned in each item in the search response.</param>
        /// <param name="restriction">Restriction that defines search criteria.</param>
        /// <param name="groupBy">Specifies how the search results are to be grouped.</param>
        /// <param name="propertyOrders">Defines the order in which search results are returned.</param>
        /// <param name="view">Defines the maximum number of folders and child folders returned and indicates whether the total number of matching items in the database is returned in the response. It may also specify an offset for where the search operation should start in the search folder.</param>
        /// <param name="traversal">The traversal type of the search, either shallow or deep.</param>
        /// <param name="queryString">A query that performs a content query against the search index; can also include advanced query syntax.</param>
        /// <returns>A collection of matching items.</returns>
        /// <exception cref="ArgumentNullException">If folder id is null.</exception>
        /// <exception cref="ArgumentException">If folder id collection contains no folders.</exception>
        /// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
        /// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrders, View view, ItemQueryTraversal traversal, QueryString queryString)
        {
            // Both checks run before any XML is built, so a bad folder list fails locally and
            // never reaches the server.
            if (parentFolders == null)
            {
                throw new ArgumentNullException("parentFolders");
            }
            if (parentFolders.Count == 0)
            {
                throw new ArgumentException("parentFolders");
            }
            // A null shape falls back to all properties, matching the convenience overloads that
            // build the same shape.
            if (itemShape == null)
            {
                itemShape = new ItemShape(ShapeType.AllProperties);
            }

            // The parent folder XML is built here but appended after the sort order. The pieces go
            // into the request in a fixed order: shape, view, grouping, restriction, sort order,
            // folders, then query string. Moving an append moves its element in the request.
            string searchFoldersXml = "<m:ParentFolderIds>" + ParseFolderPathXml(parentFolders) + "</m:ParentFolderIds>";                
                

            // The traversal attribute is the enum member name as written, so renaming an
            // ItemQueryTraversal member changes the value sent to the server.
            string searchFolder = "<m:FindItem Traversal=\"" + Enum.GetName(typeof(ItemQueryTraversal), traversal) + "\">";
                        
            if (itemShape != null)
            {
                // Duplicate property paths are checked before the shape is serialized, so a
                // duplicate is caught before the request is sent.
                RemovePropertyPaths(itemShape.PropertyPaths);
                searchFolder += itemShape.ToString();
            }
            
            if (view != null)
            {
                // The paging element prefix is picked from the view's runtime type. A view of any
                // type not listed here adds nothing to the request.
                if (view is IndexedPageView)
                {
                    searchFolder += view.ToXml(Globals.IndexedPageViewPrefix);
                }
                else if (view is FractionalPageView)
                {
                    searchFolder += view.ToXml(Globals.FractionalPageViewPrefix);
                }
                else if (view is CalendarView)
                {
                    searchFolder += view.ToXml(Globals.CalendarViewPrefix);
                }
                else if (view is ContactsView)
                {
                    searchFolder += view.ToXml(Globals.ContactsViewPrefix);
                }
                else if (view is SeekToConditionPageItemView)
                {
                    searchFolder += view.ToXml(Globals.SeekToConditionPageItemViewPrefix);
                }
            }
            
            if (groupBy != null)
            {
                searchFolder += groupBy.ToString();
            }

            // The restriction's XML is wrapped in a Restriction element here, so
            // Restriction.ToString() must return only the inner condition.
            if (restriction != null)
            {
                searchFolder += "<m:Restriction>";
                searchFolder += restriction.ToString();
                searchFolder += "</m:Restriction>";
            }            

            // An empty list is handled like null: no SortOrder element is written. Keys are
            // written in list order, so the first key is the primary sort.
            if (propertyOrders != null && propertyOrders.Count > 0)
            {
                searchFolder += "<m:SortOrder>";
                foreach (PropertyOrder item in propertyOrders)
                {
                    searchFolder += item.ToString();
                }
                searchFolder += "</m:SortOrder>";
            }
            
            string body = searchFolder + searchFoldersXml;

            // The query string is appended last, after the folder list and before the closing
            // tags.
            if (queryString != null)
            {
                body += queryString.BuildRequestParameters();
            }

            // This closes the request, so nothing can be appended to the body after this line.
            body += "</m:FindItem>";

            try
            {
                // Both the response and its stream are disposed on every path, including when a
                // ServiceRequestException is thrown from inside.
                using (HttpWebResponse webResponse = Invoke(body))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        IList<FindItemResponse> findItemResponses = ParseFindItemResponses(stream);
                        // The method throws only when the server returns exactly one response and
                        // that response is an error. With several folders, each response comes
                        // back as is, errors included, and the caller must check each
                        // ResponseClass.
                        if (findItemResponses.Count == 1 && findItemResponses[0].ResponseClass == ResponseClass.Error)
                        {
                            string responseCode = ResponseCodeMessages.GetErrorMessage(findItemResponses[0].ResponseCode);
                            string message = findItemResponses[0].Message;
                            string xmlMessage = findItemResponses[0].XmlMessage;
                            ServerVersionInfo serverVersionInfo = findItemResponses[0].ServerVersionInfo;

                            // The request body goes into the exception so the failing XML can be
                            // inspected.
                            throw new ServiceRequestException(responseCode, message, xmlMessage, body, serverVersionInfo);
                        }
                        return findItemResponses;
                    }

                }
            }
            catch (WebException webException)
            {
                // Transport errors are turned into the library's own exception, with the request
                // body attached.
                throw ParseWebException(webException, body);
            }
            catch (Exception)
            {
                // A bare throw rethrows other exceptions with their original stack trace.
                throw;
            }
        }

		/// <summary>
		/// Standard folder overload. It wraps the enum in a StandardFolderId and shares the builder
		/// below.
		/// </summary>
		public IList<FolderInfoResponse> CreateFolderPath(IList<Folder> folders, StandardFolder standardFolder)
        {
            return CreateFolderPath(folders, new StandardFolderId(standardFolder));
        }

        /// <summary>
        /// Creates a chain of folders under the parent. Folders are written in list order, so the
        /// list order is the path order. A null parent id or a null list fails with a
        /// NullReferenceException while the body is built, before any request is sent.
        /// </summary>
        public IList<FolderInfoResponse> CreateFolderPath(IList<Folder> folders, FolderId parentFolderId)
        {                        
            string body = "<t:CreateFolderPath><m:ParentFolderId>" + parentFolderId.ToXml() + "</m:ParentFolderId>";
            body += "<m:RelativeFolderPath><t:Folders>";

            foreach (Folder item in folders)
            {
                body += item.ToXml();
            }

            body += "</t:Folders></m:RelativeFolderPath></t:CreateFolderPath>";

            try
            {
                using (HttpWebResponse webResponse = Invoke(body))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        // The response element name tells the shared reader which message type to
                        // parse for this operation.
                        IList<FolderInfoResponse> folderInfoResponses = FolderInfoResponse(stream, "CreateFolderPathResponseMessage");
                        // As with FindItem, only a single error response is thrown. With several
                        // responses, per-folder errors are returned to the caller.
                        if (folderInfoResponses.Count == 1 && folderInfoResponses[0].ResponseClass == ResponseClass.Error)
                        {
                            string responseCode = ResponseCodeMessages.GetErrorMessage(folderInfoResponses[0].ResponseCode);
                            string message = folderInfoResponses[0].Message;
                            string xmlMessage = folderInfoResponses[0].XmlMessage;
                            ServerVersionInfo serverVersionInfo = folderInfoResponses[0].ServerVersionInfo;
                            throw new ServiceRequestException(responseCode, message, xmlMessage, body, serverVersionInfo);
                        }
                        return folderInfoResponses;
                    }

                }
            }
            catch (WebException webException)
            {
                throw ParseWebException(webException, body);
            }
            catch (Exception)
            {
                throw;
            }
        }

		/// <summary>
		/// Gets the persona of the intended contact.
		/// </summary>
		/// <param name="personaId">Persona of the contact being retrieved.</param>
		/// <returns>Persona of the intended contact.</returns>
		/// <exception cref="ArgumentNullException">If persona id is null.</exception>
		/// <exception cref="ServiceRequestException">A ServiceRequestException represents a server-side error that occurred during a service request.</exception>
		/// <exception cref="WebException">If a server-side error occurred. The WebException.Status property contains an error code that specifies the error.</exception>
		public Persona GetPersona(ItemId personaId)
		{
			// All work, including the null check, happens in the shared operation method.
			return GetPersonaInternal(personaId);
		}
	}
}
