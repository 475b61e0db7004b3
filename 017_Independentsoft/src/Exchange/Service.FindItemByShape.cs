/*
 * Convenience overloads of FindItem on the partial Service class fill in default arguments and
 * pass them down to a small set of full-signature methods. Overloads for one folder with no shape
 * given build an ItemShape with ShapeType.AllProperties and reach one of the two seven-argument
 * single-folder methods. Those methods wrap the folder in a one-element list, call the
 * multi-folder FindItem that takes an ItemShape, and return the first response. Multi-folder
 * overloads either build a shape from property paths or use AllProperties, and return the whole
 * response list. Options not supplied default to no restriction, no grouping, no sort order, no
 * view and ItemQueryTraversal.Shallow. No state is shared: each call makes its own ItemShape and
 * folder list.
 */
namespace Independentsoft.Exchange
{
    public partial class Service
    {
        /// <summary>
        /// Overloads in this group search one folder without an ItemShape parameter. Each builds a
        /// new ItemShape from ShapeType.AllProperties, so a shape object is never reused between
        /// calls. A caller that wants a narrower set of properties must use an overload that takes
        /// an ItemShape. This one takes only a single sort order and leaves restriction, grouping
        /// and view null.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, PropertyOrder propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);

            // propertyOrder has the static type PropertyOrder, so overload resolution picks the
            // seven-argument PropertyOrder method rather than the list form, although both end in
            // the same multi-folder call.
            return FindItem(parentFolderId, itemShape, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Takes several sort orders as a list. The list is passed through unchanged, so its
        /// element order is the order given to the full method, and a null list is handled like the
        /// no-sort overloads.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, System.Collections.Generic.IList<PropertyOrder> propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(parentFolderId, itemShape, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Takes only a View and sends null for restriction, grouping and sort order.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);

            // The cast on null is needed. A bare null converts to both PropertyOrder and
            // IList<PropertyOrder>, which would make the seven-argument call ambiguous and stop it
            // compiling. The cast routes it to the list form, and the overloads below rely on the
            // same cast.
            return FindItem(parentFolderId, itemShape, null, null, (System.Collections.Generic.IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Lets the caller choose the traversal and keeps every other option at its default. Most
        /// overloads in this file instead fix ItemQueryTraversal.Shallow.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemQueryTraversal traversal)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);

            // The traversal value is forwarded as given. Restriction, grouping, sort order and
            // view all stay null.
            return FindItem(parentFolderId, itemShape, null, null, (System.Collections.Generic.IList<PropertyOrder>)null, null, traversal);
        }

        /// <summary>
        /// Combines a restriction with grouping, with no sort order or view. Either argument may be
        /// null, which gives the same call as the overload that leaves it out.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, Restriction restriction, IGroupBy groupBy)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(parentFolderId, itemShape, restriction, groupBy, (System.Collections.Generic.IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Restriction with a single sort order. Passing null for the restriction produces exactly
        /// the arguments of the sort-only overload above.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, Restriction restriction, PropertyOrder propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(parentFolderId, itemShape, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Adds a View to the restriction and single sort order. Grouping is the only option forced
        /// to null here.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, Restriction restriction, PropertyOrder propertyOrder, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(parentFolderId, itemShape, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// List form of the restriction-plus-sort overload. Its call resolves to the
        /// IList&lt;PropertyOrder&gt; seven-argument method because of the parameter's static type.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, Restriction restriction, System.Collections.Generic.IList<PropertyOrder> propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(parentFolderId, itemShape, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Restriction, a list of sort orders and a view. Grouping stays null and traversal stays
        /// Shallow.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, Restriction restriction, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(parentFolderId, itemShape, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Restriction with a view and no sort order. The null sort order again needs the cast to
        /// pick one overload.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, Restriction restriction, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(parentFolderId, itemShape, restriction, null, (System.Collections.Generic.IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Grouping with a single sort order and no restriction. Together these two decide how
        /// results are grouped and ordered in the request built further down.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(parentFolderId, itemShape, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Same as the previous overload, but with the sort orders given as a list.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(parentFolderId, itemShape, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Grouping with a view and no sort order or restriction.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, IGroupBy groupBy, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(parentFolderId, itemShape, null, groupBy, (System.Collections.Generic.IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Grouping, a single sort order and a view. Restriction is the only option left null.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(parentFolderId, itemShape, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// List form of the grouping, sort and view overload.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(parentFolderId, itemShape, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// A single sort order with a view, with no restriction or grouping.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, PropertyOrder propertyOrder, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);

            // A View object is passed through as given. Whatever paging or limits it carries are
            // applied by the methods further down, not here.
            return FindItem(parentFolderId, itemShape, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// List form of the sort-plus-view overload.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(parentFolderId, itemShape, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Restriction, grouping and a single sort order. Only the view defaults to null.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(parentFolderId, itemShape, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// List form of the restriction, grouping and sort overload.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, Restriction restriction, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(parentFolderId, itemShape, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Unlike its neighbours, this overload builds no ItemShape itself. It forwards to the
        /// six-argument overload below with Shallow traversal, and that overload creates the
        /// AllProperties shape. The arguments that reach the seven-argument method are the same
        /// either way.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            return FindItem(parentFolderId, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// List-sort counterpart of the previous overload. It goes through the six-argument list
        /// overload, which builds the shape.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, Restriction restriction, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(parentFolderId, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Six-argument form that accepts every option except the shape, including the traversal.
        /// This is the last step before the seven-argument single-folder method, and here the
        /// default AllProperties shape is created.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view, ItemQueryTraversal traversal)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(parentFolderId, itemShape, restriction, groupBy, propertyOrder, view, traversal);
        }

        /// <summary>
        /// Same as the previous overload with a list of sort orders. The two forms stay separate
        /// down to the multi-folder call.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, Restriction restriction, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view, ItemQueryTraversal traversal)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(parentFolderId, itemShape, restriction, groupBy, propertyOrder, view, traversal);
        }

        /// <summary>
        /// From here on, single-folder overloads take an ItemShape built by the caller and pass it
        /// through unchanged. The shape therefore decides which properties are requested, and the
        /// other options default exactly as in the overloads above.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape)
        {
            return FindItem(parentFolderId, itemShape, null, null, (System.Collections.Generic.IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Caller's shape with a restriction and no other option.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, Restriction restriction)
        {
            return FindItem(parentFolderId, itemShape, restriction, null, (System.Collections.Generic.IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Caller's shape with grouping only.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, IGroupBy groupBy)
        {
            return FindItem(parentFolderId, itemShape, null, groupBy, (System.Collections.Generic.IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Caller's shape with one sort order. This resolves to the PropertyOrder seven-argument
        /// method.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, PropertyOrder propertyOrder)
        {
            return FindItem(parentFolderId, itemShape, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Caller's shape with a list of sort orders. This resolves to the list seven-argument
        /// method.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, System.Collections.Generic.IList<PropertyOrder> propertyOrder)
        {
            return FindItem(parentFolderId, itemShape, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Caller's shape with a view and no restriction, grouping or sort.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, View view)
        {
            return FindItem(parentFolderId, itemShape, null, null, (System.Collections.Generic.IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// The only caller-shape overload below seven arguments that lets the traversal be chosen.
        /// Every other option here is null.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, ItemQueryTraversal traversal)
        {
            return FindItem(parentFolderId, itemShape, null, null, (System.Collections.Generic.IList<PropertyOrder>)null, null, traversal);
        }

        /// <summary>
        /// Caller's shape, restriction and grouping.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, Restriction restriction, IGroupBy groupBy)
        {
            return FindItem(parentFolderId, itemShape, restriction, groupBy, (System.Collections.Generic.IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Caller's shape, restriction and a single sort order.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, Restriction restriction, PropertyOrder propertyOrder)
        {
            return FindItem(parentFolderId, itemShape, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Caller's shape, restriction, single sort order and view. Grouping is null.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, Restriction restriction, PropertyOrder propertyOrder, View view)
        {
            return FindItem(parentFolderId, itemShape, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Caller's shape, restriction and a list of sort orders.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, Restriction restriction, System.Collections.Generic.IList<PropertyOrder> propertyOrder)
        {
            return FindItem(parentFolderId, itemShape, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Caller's shape, restriction, a list of sort orders and a view.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, Restriction restriction, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(parentFolderId, itemShape, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Caller's shape, restriction and view with no sort order, so the null needs the cast.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, Restriction restriction, View view)
        {
            return FindItem(parentFolderId, itemShape, restriction, null, (System.Collections.Generic.IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Caller's shape, grouping and a single sort order.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            return FindItem(parentFolderId, itemShape, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Caller's shape, grouping and a list of sort orders.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder)
        {
            return FindItem(parentFolderId, itemShape, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Caller's shape, grouping and view with no sort order.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, IGroupBy groupBy, View view)
        {
            return FindItem(parentFolderId, itemShape, null, groupBy, (System.Collections.Generic.IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Caller's shape, grouping, single sort order and view. Restriction is null.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            return FindItem(parentFolderId, itemShape, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// List-sort form of the previous overload.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(parentFolderId, itemShape, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Caller's shape, one sort order and a view.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, PropertyOrder propertyOrder, View view)
        {
            return FindItem(parentFolderId, itemShape, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Caller's shape, a list of sort orders and a view.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(parentFolderId, itemShape, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Caller's shape with restriction, grouping and one sort order. Only view and traversal
        /// take defaults.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            return FindItem(parentFolderId, itemShape, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// List-sort form of the previous overload.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder)
        {
            return FindItem(parentFolderId, itemShape, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Every option except traversal, which is fixed to Shallow.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            return FindItem(parentFolderId, itemShape, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// List-sort form of the previous overload, again with Shallow traversal.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(parentFolderId, itemShape, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// The single-folder path ends here for a single sort order. The method turns a one-folder
        /// request into a multi-folder one by wrapping the folder in a list, calling the
        /// multi-folder FindItem with every other argument unchanged, and unwrapping the result.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view, ItemQueryTraversal traversal)
        {
            // Starts as null and is overwritten by the multi-folder call before it is read.
            System.Collections.Generic.IList<FindItemResponse> findItemResponses = null;
            // A new list is made on every call, so the folder list handed down is never shared
            // with another call.
            System.Collections.Generic.IList<FolderId> parentFolders = new System.Collections.Generic.List<FolderId>();
            // The list holds exactly one element, the caller's folder. The response index used
            // below depends on that.
            parentFolders.Add(parentFolderId);
            findItemResponses = FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrder, view, traversal);
            // Returns only the first response. With one folder sent, the first entry is taken as
            // that folder's result. This assumes the multi-folder call returns at least one entry;
            // a null list would throw here, and any further entries are dropped.
            return findItemResponses[0];
        }

        /// <summary>
        /// Twin of the method above, taking a list of sort orders. It wraps the folder the same way
        /// and returns element 0 under the same assumption.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view, ItemQueryTraversal traversal)
        {
            System.Collections.Generic.IList<FindItemResponse> findItemResponses = null;
            System.Collections.Generic.IList<FolderId> parentFolders = new System.Collections.Generic.List<FolderId>();
            parentFolders.Add(parentFolderId);
            findItemResponses = FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrder, view, traversal);
            // With one folder in the request, index 0 is read as that folder's response.
            return findItemResponses[0];
        }

        /// <summary>
        /// Multi-folder overloads that take property paths instead of a shape. Each fills defaults
        /// and calls one of the two seven-argument path methods further down, which turn the paths
        /// into an ItemShape. The result is the full response list and is not reduced to one entry.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, System.Collections.Generic.IList<PropertyPath> propertyPaths)
        {
            // The cast on null sends this to the path method with a list of sort orders. That
            // matters only for which of the two path methods runs.
            return FindItem(parentFolders, propertyPaths, null, null, (System.Collections.Generic.IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Paths with a restriction. Grouping, sort and view are null and traversal is Shallow.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction)
        {
            return FindItem(parentFolders, propertyPaths, restriction, null, (System.Collections.Generic.IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Paths with grouping only.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, System.Collections.Generic.IList<PropertyPath> propertyPaths, IGroupBy groupBy)
        {
            return FindItem(parentFolders, propertyPaths, null, groupBy, (System.Collections.Generic.IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Paths with a single sort order. This resolves to the PropertyOrder path method.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, System.Collections.Generic.IList<PropertyPath> propertyPaths, PropertyOrder propertyOrder)
        {
            return FindItem(parentFolders, propertyPaths, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Paths with a list of sort orders. This resolves to the list path method.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, System.Collections.Generic.IList<PropertyPath> propertyPaths, System.Collections.Generic.IList<PropertyOrder> propertyOrder)
        {
            return FindItem(parentFolders, propertyPaths, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Paths with a view and no other option.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, System.Collections.Generic.IList<PropertyPath> propertyPaths, View view)
        {
            return FindItem(parentFolders, propertyPaths, null, null, (System.Collections.Generic.IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Paths with a caller-chosen traversal. All other options are null.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, System.Collections.Generic.IList<PropertyPath> propertyPaths, ItemQueryTraversal traversal)
        {
            return FindItem(parentFolders, propertyPaths, null, null, (System.Collections.Generic.IList<PropertyOrder>)null, null, traversal);
        }

        /// <summary>
        /// Paths, restriction and grouping.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy)
        {
            return FindItem(parentFolders, propertyPaths, restriction, groupBy, (System.Collections.Generic.IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Paths, restriction and one sort order.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, PropertyOrder propertyOrder)
        {
            return FindItem(parentFolders, propertyPaths, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Paths, restriction, one sort order and a view.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, PropertyOrder propertyOrder, View view)
        {
            return FindItem(parentFolders, propertyPaths, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Paths, restriction and a list of sort orders.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, System.Collections.Generic.IList<PropertyOrder> propertyOrder)
        {
            return FindItem(parentFolders, propertyPaths, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Paths, restriction, a list of sort orders and a view.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(parentFolders, propertyPaths, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Paths, restriction and view with no sort order.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, View view)
        {
            return FindItem(parentFolders, propertyPaths, restriction, null, (System.Collections.Generic.IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Paths, grouping and one sort order.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, System.Collections.Generic.IList<PropertyPath> propertyPaths, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            return FindItem(parentFolders, propertyPaths, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Paths, grouping and a list of sort orders.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, System.Collections.Generic.IList<PropertyPath> propertyPaths, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder)
        {
            return FindItem(parentFolders, propertyPaths, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Paths, grouping and view.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, System.Collections.Generic.IList<PropertyPath> propertyPaths, IGroupBy groupBy, View view)
        {
            return FindItem(parentFolders, propertyPaths, null, groupBy, (System.Collections.Generic.IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Paths, grouping, one sort order and view.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, System.Collections.Generic.IList<PropertyPath> propertyPaths, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            return FindItem(parentFolders, propertyPaths, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// List-sort form of the previous overload.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, System.Collections.Generic.IList<PropertyPath> propertyPaths, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(parentFolders, propertyPaths, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Paths, one sort order and view.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, System.Collections.Generic.IList<PropertyPath> propertyPaths, PropertyOrder propertyOrder, View view)
        {
            return FindItem(parentFolders, propertyPaths, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Paths, a list of sort orders and view.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, System.Collections.Generic.IList<PropertyPath> propertyPaths, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(parentFolders, propertyPaths, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Paths with restriction, grouping and one sort order. View is null and traversal is
        /// Shallow.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            return FindItem(parentFolders, propertyPaths, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// List-sort form of the previous overload.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder)
        {
            return FindItem(parentFolders, propertyPaths, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Every path option except traversal, which is fixed to Shallow.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            return FindItem(parentFolders, propertyPaths, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// List-sort form of the previous overload.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(parentFolders, propertyPaths, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// The path family ends here for a single sort order. The ItemShape is built from the
        /// caller's property paths instead of ShapeType.AllProperties, then passed with every other
        /// argument to the multi-folder method that takes a shape.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view, ItemQueryTraversal traversal)
        {
            // The paths list is handed to the ItemShape constructor as given. How an empty or null
            // list is treated depends on that constructor.
            ItemShape itemShape = new ItemShape(propertyPaths);
            return FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrder, view, traversal);
        }

        /// <summary>
        /// Same as the method above, but with a list of sort orders.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, System.Collections.Generic.IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, System.Collections.Generic.IList<PropertyOrder> propertyOrder, View view, ItemQueryTraversal traversal)
        {
            ItemShape itemShape = new ItemShape(propertyPaths);

            return FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrder, view, traversal);
        }

        /// <summary>
        /// Multi-folder overloads with neither paths nor shape use ShapeType.AllProperties,
        /// matching the single-folder defaults, and return the whole response list. This one sets
        /// every other option to its default.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(parentFolders, itemShape, null, null, (System.Collections.Generic.IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Several folders with a restriction and no other option.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, Restriction restriction)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(parentFolders, itemShape, restriction, null, (System.Collections.Generic.IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Several folders with grouping only.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, IGroupBy groupBy)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(parentFolders, itemShape, null, groupBy, (System.Collections.Generic.IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Several folders with a single sort order. This resolves to the PropertyOrder
        /// multi-folder method.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, PropertyOrder propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(parentFolders, itemShape, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Several folders with a list of sort orders.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, System.Collections.Generic.IList<PropertyOrder> propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(parentFolders, itemShape, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Several folders with a view and no other option.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(parentFolders, itemShape, null, null, (System.Collections.Generic.IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Several folders with a caller-chosen traversal, the only non-default option in this
        /// overload.
        /// </summary>
        public System.Collections.Generic.IList<FindItemResponse> FindItem(System.Collections.Generic.IList<FolderId> parentFolders, ItemQueryTraversal traversal)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);

            return FindItem(parentFolders, itemShape, null, null, (System.Collections.Generic.IList<PropertyOrder>)null, null, traversal);
        }
    }
}
