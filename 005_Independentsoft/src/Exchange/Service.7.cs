using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;
using System.Resources;

namespace Independentsoft.Exchange
{
	public partial class Service
	{
		/// <summary>
		/// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
		/// </summary>
		/// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
		/// <param name="propertyPaths">The properties that should be returned with the results.</param>
		/// <param name="groupBy">Groups the search results.</param>
        /// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
		/// <returns>A FindItemResponse object.</returns>
		public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
		{
            // Shallow is used whenever the caller passes no traversal. The traversal notes say it
            // differs from Deep only on a conversation folder. Null stands in for the restriction
            // this overload does not take.
            return FindItem(standardFolder, propertyPaths, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
		}

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, IGroupBy groupBy, IList<PropertyOrder> propertyOrder, View view)
        {
            // Same defaults as the single-order form above. The typed IList<PropertyOrder> picks
            // the list overload, so no cast is needed.
            return FindItem(standardFolder, propertyPaths, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, PropertyOrder propertyOrder, View view)
        {
            // Both restriction and group-by are passed as null. Neither needs a cast, because only
            // one seven-argument overload with these leading types has each of those positions.
            return FindItem(standardFolder, propertyPaths, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, IList<PropertyOrder> propertyOrder, View view)
        {
            // This is the list-order version of the call above. The typed list decides the
            // overload.
            return FindItem(standardFolder, propertyPaths, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <param name="groupBy">Groups the search results.</param>
        /// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            // View is passed as null, so no result window is passed on, and the traversal defaults
            // to Shallow.
            return FindItem(standardFolder, propertyPaths, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <param name="groupBy">Groups the search results.</param>
        /// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrder)
        {
            // This is the list-order version of the call above, with view null and traversal
            // Shallow.
            return FindItem(standardFolder, propertyPaths, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
		/// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
		/// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
		/// <param name="propertyPaths">The properties that should be returned with the results.</param>
		/// <param name="restriction">The where clause of the query.</param>
		/// <param name="groupBy">Groups the search results.</param>
        /// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
		/// <returns>A FindItemResponse object.</returns>
		public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
		{
            // Only the traversal is defaulted here; everything else the caller passed goes through
            // unchanged.
            return FindItem(standardFolder, propertyPaths, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
		}
        
        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrder, View view)
        {
            // This is the list-order version of the call above; only the traversal is defaulted.
            return FindItem(standardFolder, propertyPaths, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <param name="traversal">Specifies whether the search query is to be run against a conversation folder and all its subfolders, or against the conversation folder. If the folder specified in the folderId property is not a conversation folder, then both Shallow and Deep have the same functionality. </param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view, ItemQueryTraversal traversal)
        {
            // The well-known name is wrapped in a StandardFolderId, so the call goes on through
            // the FolderId overload with the same parameters. Every StandardFolder overload that
            // takes property paths and a single order ends here.
            return FindItem(new StandardFolderId(standardFolder), propertyPaths, restriction, groupBy, propertyOrder, view, traversal);
		}

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <param name="traversal">Specifies whether the search query is to be run against a conversation folder and all its subfolders, or against the conversation folder. If the folder specified in the folderId property is not a conversation folder, then both Shallow and Deep have the same functionality. </param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrder, View view, ItemQueryTraversal traversal)
        {
            // This is the list-order twin of the conversion above. StandardFolder overloads that
            // take property paths and IList<PropertyOrder> all end here, so the two must stay
            // alike.
            return FindItem(new StandardFolderId(standardFolder), propertyPaths, restriction, groupBy, propertyOrder, view, traversal);
        }
        
		/// <summary>
		/// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
		/// </summary>
		/// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
		/// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder)
        {
            // When no property list or shape is given, the shape asks for all properties. The
            // overloads that take IList<PropertyPath> never get this default and return only the
            // paths passed.
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            // The cast is needed. The two seven-argument overloads that take a StandardFolder and
            // an ItemShape differ only in PropertyOrder versus IList<PropertyOrder>, so a bare
            // null would match both and the call would not compile. The cast picks the list form,
            // and every cast null in this file works the same way.
            return FindItem(standardFolder, itemShape, null, null, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

		/// <summary>
		/// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
		/// </summary>
		/// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="restriction">The where clause of the query.</param>
		/// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, Restriction restriction)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            // The filter is kept, and the rest falls back to all properties, no grouping, no
            // order, no view and Shallow traversal.
            return FindItem(standardFolder, itemShape, restriction, null, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="groupBy">Groups the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, IGroupBy groupBy)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            // Only grouping is kept; the order null is cast for the same reason as in the first
            // all-properties overload.
            return FindItem(standardFolder, itemShape, null, groupBy, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, PropertyOrder propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            // The typed PropertyOrder already selects the single-order overload, so no cast is
            // needed, unlike the overloads that pass no order.
            return FindItem(standardFolder, itemShape, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyOrder> propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            // The typed list selects the list overload; the default shape asks for all properties.
            return FindItem(standardFolder, itemShape, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            // Only the view is kept, and the null order is cast to the list form to avoid an
            // ambiguous call.
            return FindItem(standardFolder, itemShape, null, null, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="traversal">Specifies whether the search query is to be run against a conversation folder and all its subfolders, or against the conversation folder. If the folder specified in the folderId property is not a conversation folder, then both Shallow and Deep have the same functionality.  </param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemQueryTraversal traversal)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            // This is the only all-properties StandardFolder overload that passes the caller's
            // traversal instead of Shallow.
            return FindItem(standardFolder, itemShape, null, null, (IList<PropertyOrder>)null, null, traversal);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, Restriction restriction, IGroupBy groupBy)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            // Restriction and grouping are kept; the null order needs the list cast.
            return FindItem(standardFolder, itemShape, restriction, groupBy, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="restriction">The where clause of the query.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, Restriction restriction, PropertyOrder propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(standardFolder, itemShape, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="restriction">The where clause of the query.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, Restriction restriction, PropertyOrder propertyOrder, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(standardFolder, itemShape, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="restriction">The where clause of the query.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, Restriction restriction, IList<PropertyOrder> propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(standardFolder, itemShape, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="restriction">The where clause of the query.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, Restriction restriction, IList<PropertyOrder> propertyOrder, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(standardFolder, itemShape, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, Restriction restriction, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            // Restriction and view are kept; the null order is cast to the list form.
            return FindItem(standardFolder, itemShape, restriction, null, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(standardFolder, itemShape, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, IGroupBy groupBy, IList<PropertyOrder> propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(standardFolder, itemShape, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="groupBy">Groups the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, IGroupBy groupBy, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            // Grouping and view are kept; the null order is cast to the list form.
            return FindItem(standardFolder, itemShape, null, groupBy, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(standardFolder, itemShape, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, IGroupBy groupBy, IList<PropertyOrder> propertyOrder, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(standardFolder, itemShape, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, PropertyOrder propertyOrder, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(standardFolder, itemShape, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, IList<PropertyOrder> propertyOrder, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(standardFolder, itemShape, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(standardFolder, itemShape, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(standardFolder, itemShape, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            // Everything but the shape and traversal comes from the caller, and the shape always
            // asks for all properties.
            return FindItem(standardFolder, itemShape, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrder, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(standardFolder, itemShape, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <param name="traversal">Specifies whether the search query is to be run against a conversation folder and all its subfolders, or against the conversation folder. If the folder specified in the folderId property is not a conversation folder, then both Shallow and Deep have the same functionality.  </param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view, ItemQueryTraversal traversal)
        {
            // This overload converts to StandardFolderId itself instead of calling the
            // StandardFolder, ItemShape overload with seven parameters. Both routes reach the same
            // FolderId, ItemShape overload with the same arguments, so either path gives the same
            // request.
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(new StandardFolderId(standardFolder), itemShape, restriction, groupBy, propertyOrder, view, traversal);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <param name="traversal">Specifies whether the search query is to be run against a conversation folder and all its subfolders, or against the conversation folder. If the folder specified in the folderId property is not a conversation folder, then both Shallow and Deep have the same functionality.  </param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrder, View view, ItemQueryTraversal traversal)
        {
            // This is the list-order twin of the direct conversion above. It bypasses the
            // StandardFolder, ItemShape overload but lands on the same FolderId, ItemShape
            // overload.
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(new StandardFolderId(standardFolder), itemShape, restriction, groupBy, propertyOrder, view, traversal);
        }
        
        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="itemShape">Identifies the item shape query parameters.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape)
        {
            // The caller's shape is passed as given, with no AllProperties default, and the null
            // order is cast to the list form.
            return FindItem(standardFolder, itemShape, null, null, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="itemShape">Identifies the item shape query parameters.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, Restriction restriction)
        {
            return FindItem(standardFolder, itemShape, restriction, null, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="itemShape">Identifies the item shape query parameters.</param>
        /// <param name="groupBy">Groups the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, IGroupBy groupBy)
        {
            return FindItem(standardFolder, itemShape, null, groupBy, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="itemShape">Identifies the item shape query parameters.</param>
        /// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, PropertyOrder propertyOrder)
        {
            return FindItem(standardFolder, itemShape, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="itemShape">Identifies the item shape query parameters.</param>
        /// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, IList<PropertyOrder> propertyOrder)
        {
            return FindItem(standardFolder, itemShape, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="itemShape">Identifies the item shape query parameters.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, View view)
        {
            // The caller's shape and view are kept; the cast avoids the two-way match between
            // single and list order.
            return FindItem(standardFolder, itemShape, null, null, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="itemShape">Identifies the item shape query parameters.</param>
        /// <param name="traversal">Specifies whether the search query is to be run against a conversation folder and all its subfolders, or against the conversation folder. If the folder specified in the folderId property is not a conversation folder, then both Shallow and Deep have the same functionality.  </param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, ItemQueryTraversal traversal)
        {
            // The caller's traversal is passed through here; the other shape overloads that lack a
            // traversal parameter use Shallow.
            return FindItem(standardFolder, itemShape, null, null, (IList<PropertyOrder>)null, null, traversal);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="itemShape">Identifies the item shape query parameters.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <param name="groupBy">Groups the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, Restriction restriction, IGroupBy groupBy)
        {
            // Shape, restriction and grouping come from the caller; the order is a cast null.
            return FindItem(standardFolder, itemShape, restriction, groupBy, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="itemShape">Identifies the item shape query parameters.</param>
        /// <param name="restriction">The where clause of the query.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, Restriction restriction, PropertyOrder propertyOrder)
        {
            return FindItem(standardFolder, itemShape, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="itemShape">Identifies the item shape query parameters.</param>
        /// <param name="restriction">The where clause of the query.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, Restriction restriction, PropertyOrder propertyOrder, View view)
        {
            return FindItem(standardFolder, itemShape, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="itemShape">Identifies the item shape query parameters.</param>
        /// <param name="restriction">The where clause of the query.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, Restriction restriction, IList<PropertyOrder> propertyOrder)
        {
            return FindItem(standardFolder, itemShape, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="itemShape">Identifies the item shape query parameters.</param>
        /// <param name="restriction">The where clause of the query.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, Restriction restriction, IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(standardFolder, itemShape, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="itemShape">Identifies the item shape query parameters.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, Restriction restriction, View view)
        {
            // Shape, restriction and view come from the caller; the cast picks the list-order
            // overload.
            return FindItem(standardFolder, itemShape, restriction, null, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="itemShape">Identifies the item shape query parameters.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            return FindItem(standardFolder, itemShape, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="itemShape">Identifies the item shape query parameters.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, IGroupBy groupBy, IList<PropertyOrder> propertyOrder)
        {
            return FindItem(standardFolder, itemShape, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="itemShape">Identifies the item shape query parameters.</param>
        /// <param name="groupBy">Groups the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, IGroupBy groupBy, View view)
        {
            // Shape, grouping and view come from the caller; the cast picks the list-order
            // overload.
            return FindItem(standardFolder, itemShape, null, groupBy, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="itemShape">Identifies the item shape query parameters.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            return FindItem(standardFolder, itemShape, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="itemShape">Identifies the item shape query parameters.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, IGroupBy groupBy, IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(standardFolder, itemShape, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="itemShape">Identifies the item shape query parameters.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, PropertyOrder propertyOrder, View view)
        {
            return FindItem(standardFolder, itemShape, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="itemShape">Identifies the item shape query parameters.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(standardFolder, itemShape, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="itemShape">Identifies the item shape query parameters.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            return FindItem(standardFolder, itemShape, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="itemShape">Identifies the item shape query parameters.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrder)
        {
            return FindItem(standardFolder, itemShape, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="itemShape">Identifies the item shape query parameters.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            // Only the traversal is defaulted before the well-known name is converted in the
            // overload below.
            return FindItem(standardFolder, itemShape, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="itemShape">Identifies the item shape query parameters.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrder, View view)
        {
            // This is the list-order version of the call above; only the traversal is defaulted.
            return FindItem(standardFolder, itemShape, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="itemShape">Identifies the item shape query parameters.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <param name="traversal">Specifies whether the search query is to be run against a conversation folder and all its subfolders, or against the conversation folder. If the folder specified in the folderId property is not a conversation folder, then both Shallow and Deep have the same functionality.  </param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view, ItemQueryTraversal traversal)
        {
            // StandardFolder overloads that take an ItemShape and a single order end here, and so
            // do those that build an AllProperties shape and have not converted the folder
            // themselves. A change in how a well-known name becomes a folder id belongs here and
            // in its list twin below.
            return FindItem(new StandardFolderId(standardFolder), itemShape, restriction, groupBy, propertyOrder, view, traversal);
        }

        /// <summary>
        /// Finds items in a standard mailbox folder. This method finds only items that are items in the folder identified by the folder's well-known name. Any items that are folders are not returned. 
        /// </summary>
        /// <param name="standardFolder">A StandardFolder value that represents the standard folder in which to search for items.</param>
        /// <param name="itemShape">Identifies the item shape query parameters.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <param name="traversal">Specifies whether the search query is to be run against a conversation folder and all its subfolders, or against the conversation folder. If the folder specified in the folderId property is not a conversation folder, then both Shallow and Deep have the same functionality.  </param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrder, View view, ItemQueryTraversal traversal)
        {
            // This is the list-order twin of the conversion above, and the two must stay alike.
            // Every StandardFolder, ItemShape call with IList<PropertyOrder>, including the
            // cast-null ones, arrives here.
            return FindItem(new StandardFolderId(standardFolder), itemShape, restriction, groupBy, propertyOrder, view, traversal);
        }
        
        /// <summary>
		/// Finds items in an existing folder on the server. This method finds only items that are items in the folder identified by the specified folderId. Any items that are subfolders are not returned.
		/// </summary>
        /// <param name="parentFolderId">Identifies the parent folder to search for items. </param>
		/// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(FolderId parentFolderId, IList<PropertyPath> propertyPaths)
        {
            // The cast chooses between the FolderId, IList<PropertyPath> overloads that take one
            // PropertyOrder and those that take a list. Without it the null order fits both, and
            // the call fails to compile.
            return FindItem(parentFolderId, propertyPaths, null, null, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in an existing folder on the server. This method finds only items that are items in the folder identified by the specified folderId. Any items that are subfolders are not returned.
        /// </summary>
        /// <param name="parentFolderId">Identifies the parent folder to search for items. </param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(FolderId parentFolderId, IList<PropertyPath> propertyPaths, Restriction restriction)
        {
            // The filter is kept, and the property paths still become a shape in the
            // seven-argument overload. The null order is cast to the list form.
            return FindItem(parentFolderId, propertyPaths, restriction, null, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in an existing folder on the server. This method finds only items that are items in the folder identified by the specified folderId. Any items that are subfolders are not returned.
        /// </summary>
        /// <param name="parentFolderId">Identifies the parent folder to search for items. </param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="groupBy">Groups the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(FolderId parentFolderId, IList<PropertyPath> propertyPaths, IGroupBy groupBy)
        {
            // Grouping is kept, and the null order needs the list cast.
            return FindItem(parentFolderId, propertyPaths, null, groupBy, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in an existing folder on the server. This method finds only items that are items in the folder identified by the specified folderId. Any items that are subfolders are not returned.
        /// </summary>
        /// <param name="parentFolderId">Identifies the parent folder to search for items. </param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(FolderId parentFolderId, IList<PropertyPath> propertyPaths, PropertyOrder propertyOrder)
        {
            return FindItem(parentFolderId, propertyPaths, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in an existing folder on the server. This method finds only items that are items in the folder identified by the specified folderId. Any items that are subfolders are not returned.
        /// </summary>
        /// <param name="parentFolderId">Identifies the parent folder to search for items. </param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(FolderId parentFolderId, IList<PropertyPath> propertyPaths, IList<PropertyOrder> propertyOrder)
        {
            return FindItem(parentFolderId, propertyPaths, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in an existing folder on the server. This method finds only items that are items in the folder identified by the specified folderId. Any items that are subfolders are not returned.
        /// </summary>
        /// <param name="parentFolderId">Identifies the parent folder to search for items. </param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(FolderId parentFolderId, IList<PropertyPath> propertyPaths, View view)
        {
            // The view is kept, and the null order needs the list cast.
            return FindItem(parentFolderId, propertyPaths, null, null, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in an existing folder on the server. This method finds only items that are items in the folder identified by the specified folderId. Any items that are subfolders are not returned.
        /// </summary>
        /// <param name="parentFolderId">Identifies the parent folder to search for items. </param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="traversal">Specifies whether the search query is to be run against a conversation folder and all its subfolders, or against the conversation folder. If the folder specified in the folderId property is not a conversation folder, then both Shallow and Deep have the same functionality. </param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(FolderId parentFolderId, IList<PropertyPath> propertyPaths, ItemQueryTraversal traversal)
        {
            // This is the only FolderId, IList<PropertyPath> overload here that passes the
            // caller's traversal instead of Shallow.
            return FindItem(parentFolderId, propertyPaths, null, null, (IList<PropertyOrder>)null, null, traversal);
        }

        /// <summary>
        /// Finds items in an existing folder on the server. This method finds only items that are items in the folder identified by the specified folderId. Any items that are subfolders are not returned.
        /// </summary>
        /// <param name="parentFolderId">Identifies the parent folder to search for items. </param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <param name="groupBy">Groups the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(FolderId parentFolderId, IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy)
        {
            // Restriction and grouping are kept; the null order needs the list cast.
            return FindItem(parentFolderId, propertyPaths, restriction, groupBy, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in an existing folder on the server. This method finds only items that are items in the folder identified by the specified folderId. Any items that are subfolders are not returned.
        /// </summary>
        /// <param name="parentFolderId">Identifies the parent folder to search for items. </param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="restriction">The where clause of the query.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(FolderId parentFolderId, IList<PropertyPath> propertyPaths, Restriction restriction, PropertyOrder propertyOrder)
        {
            return FindItem(parentFolderId, propertyPaths, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in an existing folder on the server. This method finds only items that are items in the folder identified by the specified folderId. Any items that are subfolders are not returned.
        /// </summary>
        /// <param name="parentFolderId">Identifies the parent folder to search for items. </param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="restriction">The where clause of the query.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(FolderId parentFolderId, IList<PropertyPath> propertyPaths, Restriction restriction, PropertyOrder propertyOrder, View view)
        {
            return FindItem(parentFolderId, propertyPaths, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in an existing folder on the server. This method finds only items that are items in the folder identified by the specified folderId. Any items that are subfolders are not returned.
        /// </summary>
        /// <param name="parentFolderId">Identifies the parent folder to search for items. </param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="restriction">The where clause of the query.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(FolderId parentFolderId, IList<PropertyPath> propertyPaths, Restriction restriction, IList<PropertyOrder> propertyOrder)
        {
            return FindItem(parentFolderId, propertyPaths, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in an existing folder on the server. This method finds only items that are items in the folder identified by the specified folderId. Any items that are subfolders are not returned.
        /// </summary>
        /// <param name="parentFolderId">Identifies the parent folder to search for items. </param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="restriction">The where clause of the query.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(FolderId parentFolderId, IList<PropertyPath> propertyPaths, Restriction restriction, IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(parentFolderId, propertyPaths, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in an existing folder on the server. This method finds only items that are items in the folder identified by the specified folderId. Any items that are subfolders are not returned.
        /// </summary>
        /// <param name="parentFolderId">Identifies the parent folder to search for items. </param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(FolderId parentFolderId, IList<PropertyPath> propertyPaths, Restriction restriction, View view)
        {
            // Restriction and view are kept; the null order needs the list cast.
            return FindItem(parentFolderId, propertyPaths, restriction, null, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in an existing folder on the server. This method finds only items that are items in the folder identified by the specified folderId. Any items that are subfolders are not returned.
        /// </summary>
        /// <param name="parentFolderId">Identifies the parent folder to search for items. </param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(FolderId parentFolderId, IList<PropertyPath> propertyPaths, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            return FindItem(parentFolderId, propertyPaths, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in an existing folder on the server. This method finds only items that are items in the folder identified by the specified folderId. Any items that are subfolders are not returned.
        /// </summary>
        /// <param name="parentFolderId">Identifies the parent folder to search for items. </param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(FolderId parentFolderId, IList<PropertyPath> propertyPaths, IGroupBy groupBy, IList<PropertyOrder> propertyOrder)
        {
            return FindItem(parentFolderId, propertyPaths, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in an existing folder on the server. This method finds only items that are items in the folder identified by the specified folderId. Any items that are subfolders are not returned.
        /// </summary>
        /// <param name="parentFolderId">Identifies the parent folder to search for items. </param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="groupBy">Groups the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(FolderId parentFolderId, IList<PropertyPath> propertyPaths, IGroupBy groupBy, View view)
        {
            // Grouping and view are kept; the null order needs the list cast.
            return FindItem(parentFolderId, propertyPaths, null, groupBy, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in an existing folder on the server. This method finds only items that are items in the folder identified by the specified folderId. Any items that are subfolders are not returned.
        /// </summary>
        /// <param name="parentFolderId">Identifies the parent folder to search for items. </param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(FolderId parentFolderId, IList<PropertyPath> propertyPaths, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            return FindItem(parentFolderId, propertyPaths, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in an existing folder on the server. This method finds only items that are items in the folder identified by the specified folderId. Any items that are subfolders are not returned.
        /// </summary>
        /// <param name="parentFolderId">Identifies the parent folder to search for items. </param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(FolderId parentFolderId, IList<PropertyPath> propertyPaths, IGroupBy groupBy, IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(parentFolderId, propertyPaths, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in an existing folder on the server. This method finds only items that are items in the folder identified by the specified folderId. Any items that are subfolders are not returned.
        /// </summary>
        /// <param name="parentFolderId">Identifies the parent folder to search for items. </param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(FolderId parentFolderId, IList<PropertyPath> propertyPaths, PropertyOrder propertyOrder, View view)
        {
            return FindItem(parentFolderId, propertyPaths, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in an existing folder on the server. This method finds only items that are items in the folder identified by the specified folderId. Any items that are subfolders are not returned.
        /// </summary>
        /// <param name="parentFolderId">Identifies the parent folder to search for items. </param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(FolderId parentFolderId, IList<PropertyPath> propertyPaths, IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(parentFolderId, propertyPaths, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in an existing folder on the server. This method finds only items that are items in the folder identified by the specified folderId. Any items that are subfolders are not returned.
        /// </summary>
        /// <param name="parentFolderId">Identifies the parent folder to search for items. </param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(FolderId parentFolderId, IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            return FindItem(parentFolderId, propertyPaths, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in an existing folder on the server. This method finds only items that are items in the folder identified by the specified folderId. Any items that are subfolders are not returned.
        /// </summary>
        /// <param name="parentFolderId">Identifies the parent folder to search for items. </param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(FolderId parentFolderId, IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrder)
        {
            return FindItem(parentFolderId, propertyPaths, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in an existing folder on the server. This method finds only items that are items in the folder identified by the specified folderId. Any items that are subfolders are not returned.
        /// </summary>
        /// <param name="parentFolderId">Identifies the parent folder to search for items. </param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(FolderId parentFolderId, IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            // Only the traversal is defaulted before the paths are turned into a shape.
            return FindItem(parentFolderId, propertyPaths, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in an existing folder on the server. This method finds only items that are items in the folder identified by the specified folderId. Any items that are subfolders are not returned.
        /// </summary>
        /// <param name="parentFolderId">Identifies the parent folder to search for items. </param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(FolderId parentFolderId, IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrder, View view)
        {
            // This is the list-order version of the call above; only the traversal is defaulted.
            return FindItem(parentFolderId, propertyPaths, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in an existing folder on the server. This method finds only items that are items in the folder identified by the specified folderId. Any items that are subfolders are not returned.
        /// </summary>
        /// <param name="parentFolderId">Identifies the parent folder to search for items. </param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <param name="traversal">Specifies whether the search query is to be run against a conversation folder and all its subfolders, or against the conversation folder. If the folder specified in the folderId property is not a conversation folder, then both Shallow and Deep have the same functionality.  </param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(FolderId parentFolderId, IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view, ItemQueryTraversal traversal)
        {
            // This is where every overload taking IList<PropertyPath> joins the ones taking an
            // ItemShape. The paths are the only property selection passed on, and no AllProperties
            // default is added, so changes to how paths become a shape affect all of the path
            // overloads together.
            ItemShape itemShape = new ItemShape(propertyPaths);
            return FindItem(parentFolderId, itemShape, restriction, groupBy, propertyOrder, view, traversal);                                                                                                          
        }

        /// <summary>
        /// Finds items in an existing folder on the server. This method finds only items that are items in the folder identified by the specified folderId. Any items that are subfolders are not returned.
        /// </summary>
        /// <param name="parentFolderId">Identifies the parent folder to search for items. </param>
        /// <param name="propertyPaths">The properties that should be returned with the results.</param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <param name="groupBy">Groups the search results.</param>
		/// <param name="propertyOrder">Specifies the order in which items are returned in the search results.</param>
        /// <param name="view">The scope of the items to return, as well as the order in which results are returned.</param>
        /// <param name="traversal">Specifies whether the search query is to be run against a conversation folder and all its subfolders, or against the conversation folder. If the folder specified in the folderId property is not a conversation folder, then both Shallow and Deep have the same functionality.  </param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(FolderId parentFolderId, IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrder, View view, ItemQueryTraversal traversal)
        {
            // The list-order counterpart of the shape built from paths just above. Keep the two in
            // step, or results would differ depending on whether one order or a list of orders was
            // passed.
            ItemShape itemShape = new ItemShape(propertyPaths);
            return FindItem(parentFolderId, itemShape, restriction, groupBy, propertyOrder, view, traversal);
        }
        
        /// <summary>
        /// Finds items in an existing folder on the server. This method finds only items that are items in the folder identified by the specified folderId. Any items that are subfolders are not returned. 
        /// </summary>
        /// <param name="parentFolderId">Identifies the parent folder to search for items. </param>
		/// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(FolderId parentFolderId)
        {
            // With no paths or shape given, all properties are requested, just as in the
            // StandardFolder overloads without a shape.
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            // The cast picks the IList<PropertyOrder> overload. The two calls that build an
            // ItemShape from property paths pass a single order and a list of orders, which shows
            // that both FolderId and ItemShape forms exist, so a bare null here would be
            // ambiguous.
            return FindItem(parentFolderId, itemShape, null, null, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Finds items in an existing folder on the server. This method finds only items that are items in the folder identified by the specified folderId. Any items that are subfolders are not returned. 
        /// </summary>
        /// <param name="parentFolderId">Identifies the parent folder to search for items. </param>
        /// <param name="restriction">The where clause of the query.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(FolderId parentFolderId, Restriction restriction)
        {
            // The filter is kept on an all-properties shape; the null order needs the list cast.
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(parentFolderId, itemShape, restriction, null, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

         /// <summary>
        /// Finds items in an existing folder on the server. This method finds only items that are items in the folder identified by the specified folderId. Any items that are subfolders are not returned. 
        /// </summary>
        /// <param name="parentFolderId">Identifies the parent folder to search for items. </param>
        /// <param name="groupBy">Groups the search results.</param>
        /// <returns>A FindItemResponse object.</returns>
        public FindItemResponse FindItem(FolderId parentFolderId, IGroupBy groupBy)
        {
            // Grouping is kept on an all-properties shape; the null order needs the list cast.
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(parentFolderId, itemShape, null, groupBy, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }
	}
}
