namespace Independentsoft.Exchange
{
    public partial class Service
    {
        public FindItemResponse FindItem(StandardFolder standardFolder, System.Collections.Generic.IList<PropertyPath> propertyPaths, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            return FindItem(standardFolder, propertyPaths, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param> <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, System.Collections.Generic.IList<PropertyPath> propertyPaths, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(standardFolder, propertyPaths, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param> <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, System.Collections.Generic.IList<PropertyPath> propertyPaths, PropertyOrder propertyOrder, View view)
        {
            return FindItem(standardFolder, propertyPaths, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param> <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, System.Collections.Generic.IList<PropertyPath> propertyPaths, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(standardFolder, propertyPaths, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param> <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            return FindItem(standardFolder, propertyPaths, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param> <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder)
        {
            return FindItem(standardFolder, propertyPaths, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param> <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            return FindItem(standardFolder, propertyPaths, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param> <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(standardFolder, propertyPaths, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }
        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param> <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        /// <param name="traversal"><para>Search scope</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view, ItemQueryTraversal traversal)
        {
            return FindItem(new StandardFolderId(standardFolder), propertyPaths, restriction, groupBy, propertyOrder, view, traversal);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param> <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        /// <param name="traversal"><para>Search scope</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view, ItemQueryTraversal traversal)
        {
            return FindItem(new StandardFolderId(standardFolder), propertyPaths, restriction, groupBy, propertyOrder, view, traversal);
        }
        /// <summary>
        /// Returns all of the items in a specified folder.  
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        public FindItemResponse FindItem(StandardFolder standardFolder)
        {
            ItemShape defaultItemShape = new ItemShape(ShapeType.AllProperties);
            
            return FindItem(standardFolder, defaultItemShape, null, null, (System.Collections.Generic.IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder.  
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="restriction"><para>Search criteria</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, Restriction restriction)
        {
            ItemShape defaultItemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(standardFolder, defaultItemShape, restriction, null, (System.Collections.Generic.IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, IGroupBy groupBy)
        {
            ItemShape defaultItemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(standardFolder, defaultItemShape, null, groupBy, (System.Collections.Generic.IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, PropertyOrder propertyOrder)
        {
            ItemShape defaultItemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(standardFolder, defaultItemShape, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, System.Collections.Generic.IList<PropertyOrder> propertyOrder)
        {
            ItemShape defaultItemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(standardFolder, defaultItemShape, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, View view)
        {
            ItemShape defaultItemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(standardFolder, defaultItemShape, null, null, (System.Collections.Generic.IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="traversal"><para>Search scope</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemQueryTraversal traversal)
        {
            ItemShape defaultItemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(standardFolder, defaultItemShape, null, null, (System.Collections.Generic.IList<PropertyOrder>)null, null, traversal);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, Restriction restriction, IGroupBy groupBy)
        {
            ItemShape defaultItemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(standardFolder, defaultItemShape, restriction, groupBy, (System.Collections.Generic.IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, Restriction restriction, PropertyOrder propertyOrder)
        {
            ItemShape defaultItemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(standardFolder, defaultItemShape, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, Restriction restriction, PropertyOrder propertyOrder, View view)
        {
            ItemShape defaultItemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(standardFolder, defaultItemShape, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, Restriction restriction, System.Collections.Generic.IList<PropertyOrder> propertyOrder)
        {
            ItemShape defaultItemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(standardFolder, defaultItemShape, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, Restriction restriction, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view)
        {
            ItemShape defaultItemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(standardFolder, defaultItemShape, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, Restriction restriction, View view)
        {
            ItemShape defaultItemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(standardFolder, defaultItemShape, restriction, null, (System.Collections.Generic.IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            ItemShape defaultItemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(standardFolder, defaultItemShape, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder)
        {
            ItemShape defaultItemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(standardFolder, defaultItemShape, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, IGroupBy groupBy, View view)
        {
            ItemShape defaultItemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(standardFolder, defaultItemShape, null, groupBy, (System.Collections.Generic.IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            ItemShape defaultItemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(standardFolder, defaultItemShape, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view)
        {
            ItemShape defaultItemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(standardFolder, defaultItemShape, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, PropertyOrder propertyOrder, View view)
        {
            ItemShape defaultItemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(standardFolder, defaultItemShape, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view)
        {
            ItemShape defaultItemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(standardFolder, defaultItemShape, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            ItemShape defaultItemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(standardFolder, defaultItemShape, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, Restriction restriction, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder)
        {
            ItemShape defaultItemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(standardFolder, defaultItemShape, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            ItemShape defaultItemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(standardFolder, defaultItemShape, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, Restriction restriction, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view)
        {
            ItemShape defaultItemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(standardFolder, defaultItemShape, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        /// <param name="traversal"><para>Search scope</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view, ItemQueryTraversal traversal)
        {
            ItemShape defaultItemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(new StandardFolderId(standardFolder), defaultItemShape, restriction, groupBy, propertyOrder, view, traversal);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        /// <param name="traversal"><para>Search scope</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, Restriction restriction, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view, ItemQueryTraversal traversal)
        {
            ItemShape defaultItemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(new StandardFolderId(standardFolder), defaultItemShape, restriction, groupBy, propertyOrder, view, traversal);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="itemShape"><para>Set of properties that should be returned for each item.</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape)
        {
            return FindItem(standardFolder, itemShape, null, null, (System.Collections.Generic.IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="itemShape"><para>Set of properties that should be returned for each item.</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, Restriction restriction)
        {
            return FindItem(standardFolder, itemShape, restriction, null, (System.Collections.Generic.IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="itemShape"><para>Set of properties that should be returned for each item.</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, IGroupBy groupBy)
        {
            return FindItem(standardFolder, itemShape, null, groupBy, (System.Collections.Generic.IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="itemShape"><para>Set of properties that should be returned for each item.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, PropertyOrder propertyOrder)
        {
            return FindItem(standardFolder, itemShape, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="itemShape"><para>Set of properties that should be returned for each item.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, System.Collections.Generic.IList<PropertyOrder> propertyOrder)
        {
            return FindItem(standardFolder, itemShape, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="itemShape"><para>Set of properties that should be returned for each item.</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, View view)
        {
            return FindItem(standardFolder, itemShape, null, null, (System.Collections.Generic.IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="itemShape"><para>Set of properties that should be returned for each item.</para></param>
        /// <param name="traversal"><para>Search scope</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, ItemQueryTraversal traversal)
        {
            return FindItem(standardFolder, itemShape, null, null, (System.Collections.Generic.IList<PropertyOrder>)null, null, traversal);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="itemShape"><para>Set of properties that should be returned for each item.</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, Restriction restriction, IGroupBy groupBy)
        {
            return FindItem(standardFolder, itemShape, restriction, groupBy, (System.Collections.Generic.IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="itemShape"><para>Set of properties that should be returned for each item.</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, Restriction restriction, PropertyOrder propertyOrder)
        {
            return FindItem(standardFolder, itemShape, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="itemShape"><para>Set of properties that should be returned for each item.</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, Restriction restriction, PropertyOrder propertyOrder, View view)
        {
            return FindItem(standardFolder, itemShape, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="itemShape"><para>Set of properties that should be returned for each item.</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, Restriction restriction, System.Collections.Generic.IList<PropertyOrder> propertyOrder)
        {
            return FindItem(standardFolder, itemShape, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="itemShape"><para>Set of properties that should be returned for each item.</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, Restriction restriction, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(standardFolder, itemShape, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="itemShape"><para>Set of properties that should be returned for each item.</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, Restriction restriction, View view)
        {
            return FindItem(standardFolder, itemShape, restriction, null, (System.Collections.Generic.IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="itemShape"><para>Set of properties that should be returned for each item.</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            return FindItem(standardFolder, itemShape, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="itemShape"><para>Set of properties that should be returned for each item.</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder)
        {
            return FindItem(standardFolder, itemShape, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="itemShape"><para>Set of properties that should be returned for each item.</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, IGroupBy groupBy, View view)
        {
            return FindItem(standardFolder, itemShape, null, groupBy, (System.Collections.Generic.IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="itemShape"><para>Set of properties that should be returned for each item.</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            return FindItem(standardFolder, itemShape, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="itemShape"><para>Set of properties that should be returned for each item.</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(standardFolder, itemShape, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="itemShape"><para>Set of properties that should be returned for each item.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, PropertyOrder propertyOrder, View view)
        {
            return FindItem(standardFolder, itemShape, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="itemShape"><para>Set of properties that should be returned for each item.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(standardFolder, itemShape, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="itemShape"><para>Set of properties that should be returned for each item.</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            return FindItem(standardFolder, itemShape, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="itemShape"><para>Set of properties that should be returned for each item.</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder)
        {
            return FindItem(standardFolder, itemShape, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="itemShape"><para>Set of properties that should be returned for each item.</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            return FindItem(standardFolder, itemShape, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="itemShape"><para>Set of properties that should be returned for each item.</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(standardFolder, itemShape, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="itemShape"><para>Set of properties that should be returned for each item.</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        /// <param name="traversal"><para>Search scope</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view, ItemQueryTraversal traversal)
        {
            return FindItem(new StandardFolderId(standardFolder), itemShape, restriction, groupBy, propertyOrder, view, traversal);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="standardFolder">Folder name</param>
        /// <param name="itemShape"><para>Set of properties that should be returned for each item.</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        /// <param name="traversal"><para>Search scope</para></param>
        public FindItemResponse FindItem(StandardFolder standardFolder, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view, ItemQueryTraversal traversal)
        {
            return FindItem(new StandardFolderId(standardFolder), itemShape, restriction, groupBy, propertyOrder, view, traversal);
        }

       
        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="parentFolderId">Folder ID</param>
        /// <param name="propertyPaths"><para>Property paths</para></param>
        public FindItemResponse FindItem(FolderId parentFolderId, System.Collections.Generic.IList<PropertyPath> propertyPaths)
        {
            return FindItem(parentFolderId, propertyPaths, null, null, (System.Collections.Generic.IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="parentFolderId">Folder ID</param>
        /// <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        public FindItemResponse FindItem(FolderId parentFolderId, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction)
        {
            return FindItem(parentFolderId, propertyPaths, restriction, null, (System.Collections.Generic.IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="parentFolderId">Folder ID</param>
        /// <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        public FindItemResponse FindItem(FolderId parentFolderId, System.Collections.Generic.IList<PropertyPath> propertyPaths, IGroupBy groupBy)
        {
            return FindItem(parentFolderId, propertyPaths, null, groupBy, (System.Collections.Generic.IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="parentFolderId">Folder ID</param>
        /// <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        public FindItemResponse FindItem(FolderId parentFolderId, System.Collections.Generic.IList<PropertyPath> propertyPaths, PropertyOrder propertyOrder)
        {
            return FindItem(parentFolderId, propertyPaths, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="parentFolderId">Folder ID</param>
        /// <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        public FindItemResponse FindItem(FolderId parentFolderId, System.Collections.Generic.IList<PropertyPath> propertyPaths, System.Collections.Generic.IList<PropertyOrder> propertyOrder)
        {
            return FindItem(parentFolderId, propertyPaths, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="parentFolderId">Folder ID</param>
        /// <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(FolderId parentFolderId, System.Collections.Generic.IList<PropertyPath> propertyPaths, View view)
        {
            return FindItem(parentFolderId, propertyPaths, null, null, (System.Collections.Generic.IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="parentFolderId">Folder ID</param>
        /// <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="traversal"><para>Search scope</para></param>
        public FindItemResponse FindItem(FolderId parentFolderId, System.Collections.Generic.IList<PropertyPath> propertyPaths, ItemQueryTraversal traversal)
        {
            return FindItem(parentFolderId, propertyPaths, null, null, (System.Collections.Generic.IList<PropertyOrder>)null, null, traversal);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="parentFolderId">Folder ID</param>
        /// <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        public FindItemResponse FindItem(FolderId parentFolderId, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy)
        {
            return FindItem(parentFolderId, propertyPaths, restriction, groupBy, (System.Collections.Generic.IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="parentFolderId">Folder ID</param>
        /// <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        public FindItemResponse FindItem(FolderId parentFolderId, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, PropertyOrder propertyOrder)
        {
            return FindItem(parentFolderId, propertyPaths, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="parentFolderId">Folder ID</param>
        /// <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(FolderId parentFolderId, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, PropertyOrder propertyOrder, View view)
        {
            return FindItem(parentFolderId, propertyPaths, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="parentFolderId">Folder ID</param>
        /// <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        public FindItemResponse FindItem(FolderId parentFolderId, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, System.Collections.Generic.IList<PropertyOrder> propertyOrder)
        {
            return FindItem(parentFolderId, propertyPaths, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="parentFolderId">Folder ID</param>
        /// <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(FolderId parentFolderId, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(parentFolderId, propertyPaths, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="parentFolderId">Folder ID</param>
        /// <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(FolderId parentFolderId, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, View view)
        {
            return FindItem(parentFolderId, propertyPaths, restriction, null, (System.Collections.Generic.IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="parentFolderId">Folder ID</param>
        /// <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        public FindItemResponse FindItem(FolderId parentFolderId, System.Collections.Generic.IList<PropertyPath> propertyPaths, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            return FindItem(parentFolderId, propertyPaths, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="parentFolderId">Folder ID</param>
        /// <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        public FindItemResponse FindItem(FolderId parentFolderId, System.Collections.Generic.IList<PropertyPath> propertyPaths, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder)
        {
            return FindItem(parentFolderId, propertyPaths, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="parentFolderId">Folder ID</param>
        /// <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(FolderId parentFolderId, System.Collections.Generic.IList<PropertyPath> propertyPaths, IGroupBy groupBy, View view)
        {
            return FindItem(parentFolderId, propertyPaths, null, groupBy, (System.Collections.Generic.IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="parentFolderId">Folder ID</param>
        /// <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(FolderId parentFolderId, System.Collections.Generic.IList<PropertyPath> propertyPaths, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            return FindItem(parentFolderId, propertyPaths, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="parentFolderId">Folder ID</param>
        /// <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(FolderId parentFolderId, System.Collections.Generic.IList<PropertyPath> propertyPaths, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(parentFolderId, propertyPaths, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }
        
        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="parentFolderId">Folder ID</param>
        /// <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(FolderId parentFolderId, System.Collections.Generic.IList<PropertyPath> propertyPaths, PropertyOrder propertyOrder, View view)
        {
            return FindItem(parentFolderId, propertyPaths, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="parentFolderId">Folder ID</param>
        /// <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(FolderId parentFolderId, System.Collections.Generic.IList<PropertyPath> propertyPaths, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(parentFolderId, propertyPaths, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="parentFolderId">Folder ID</param>
        /// <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        public FindItemResponse FindItem(FolderId parentFolderId, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            return FindItem(parentFolderId, propertyPaths, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="parentFolderId">Folder ID</param>
        /// <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        public FindItemResponse FindItem(FolderId parentFolderId, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder)
        {
            return FindItem(parentFolderId, propertyPaths, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="parentFolderId">Folder ID</param>
        /// <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(FolderId parentFolderId, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            return FindItem(parentFolderId, propertyPaths, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="parentFolderId">Folder ID</param>
        /// <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        public FindItemResponse FindItem(FolderId parentFolderId, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(parentFolderId, propertyPaths, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }
        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="parentFolderId">Folder ID</param>
        /// <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        /// <param name="traversal"><para>Search scope</para></param>
        public FindItemResponse FindItem(FolderId parentFolderId, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view, ItemQueryTraversal traversal)
        {
            ItemShape itemShape = new ItemShape(propertyPaths);
            return FindItem(parentFolderId, itemShape, restriction, groupBy, propertyOrder, view, traversal);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="parentFolderId">Folder ID</param>
        /// <param name="propertyPaths"><para>Property paths</para></param>
        /// <param name="restriction"><para>Search criteria</para></param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        /// <param name="propertyOrder"><para>Sort order properties</para></param>
        /// <param name="view"><para>Maximum number of items to return in the search results and the offset for the search results</para></param>
        /// <param name="traversal"><para>Search scope</para></param>
        public FindItemResponse FindItem(FolderId parentFolderId, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view, ItemQueryTraversal traversal)
        {
            ItemShape itemShape = new ItemShape(propertyPaths);
            return FindItem(parentFolderId, itemShape, restriction, groupBy, propertyOrder, view, traversal);
        }
        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="parentFolderId">Folder ID</param>
        public FindItemResponse FindItem(FolderId parentFolderId)
        {
            ItemShape defaultItemShape = new ItemShape(ShapeType.AllProperties);
        
            return FindItem(parentFolderId, defaultItemShape, null, null, (System.Collections.Generic.IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder.  
        /// </summary>
        /// <param name="parentFolderId">Folder ID</param>
        /// <param name="restriction"><para>Search criteria</para></param>
        public FindItemResponse FindItem(FolderId parentFolderId, Restriction restriction)
        {
            ItemShape defaultItemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(parentFolderId, defaultItemShape, restriction, null, (System.Collections.Generic.IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Returns all of the items in a specified folder. 
        /// </summary>
        /// <param name="parentFolderId">Folder ID</param>
        /// <param name="groupBy"><para>Grouping criteria.</para></param>
        public FindItemResponse FindItem(FolderId parentFolderId, IGroupBy groupBy)
        {
            ItemShape defaultItemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(parentFolderId, defaultItemShape, null, groupBy, (System.Collections.Generic.IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }
    }
}
