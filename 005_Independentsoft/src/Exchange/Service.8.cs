/*
 * Provides the convenience overloads of Service.FindItem: each fills in defaults and funnels the
 * call into a few fully specified forms. Single-folder calls without an ItemShape build an
 * AllProperties shape, either directly or through one extra overload. They then reach the
 * seven-argument single-folder form, which wraps the folder in a one-element list, calls the
 * list-based form and returns element 0 of its result. Calls that take a list of PropertyPath
 * values build an ItemShape from those paths, while folder-list calls without paths or a shape use
 * AllProperties. An omitted restriction, grouping, ordering or view is passed as null, an omitted
 * traversal becomes ItemQueryTraversal.Shallow, and every call builds its own ItemShape, so these
 * methods share no state.
 */
using System.Collections.Generic;
using Independentsoft.Exchange;

namespace Independentsoft.Exchange
{
	public partial class Service
	{
        /// <summary>
        /// Single-folder shorthand that asks for all properties of items directly in the folder,
        /// sorted by one key, with no restriction, grouping or view. For example, FindItem(folder,
        /// order) becomes FindItem(folder, AllProperties shape, null, null, order, null, Shallow).
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, PropertyOrder propertyOrder)
        {
            // A fresh shape is created on every call, so a caller never sees a shape altered by an
            // earlier request made through these shorthands.
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return this.FindItem(parentFolderId, itemShape, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Same defaults as the single-key form, but propertyOrder's static type is
        /// IList&lt;PropertyOrder&gt;, so the compiler binds the list-based core overload and
        /// several sort keys can be sent at once.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, IList<PropertyOrder> propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return this.FindItem(parentFolderId, itemShape, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Only a view is given; restriction, grouping and sort order stay null and the traversal
        /// is Shallow.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            // The null sort order is cast because a bare null would fit both the PropertyOrder and
            // the IList<PropertyOrder> seven-argument overloads, and the call would not compile as
            // ambiguous. Every null-order call below uses the same cast.
            return this.FindItem(parentFolderId, itemShape, null, null, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// The only overload here for a single folder with no shape that changes the traversal
        /// alone: the caller's value replaces Shallow, and every other option is null apart from
        /// the AllProperties shape.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemQueryTraversal traversal)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return this.FindItem(parentFolderId, itemShape, null, null, (IList<PropertyOrder>)null, null, traversal);
        }

        /// <summary>
        /// Filters and groups the items of one folder but leaves ordering and view unset, so the
        /// order of the results is whatever the lower layers produce.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, Restriction restriction, IGroupBy groupBy)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return this.FindItem(parentFolderId, itemShape, restriction, groupBy, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Restriction plus a single sort key; grouping and view stay null.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, Restriction restriction, PropertyOrder propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return this.FindItem(parentFolderId, itemShape, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Restriction, one sort key and a view, with a Shallow traversal and no grouping.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, Restriction restriction, PropertyOrder propertyOrder, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return this.FindItem(parentFolderId, itemShape, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Restriction with several sort keys passed as a list; the list type picks the list-based
        /// core overload.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, Restriction restriction, IList<PropertyOrder> propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return this.FindItem(parentFolderId, itemShape, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Restriction, a list of sort keys and a view; grouping stays null.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, Restriction restriction, IList<PropertyOrder> propertyOrder, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return this.FindItem(parentFolderId, itemShape, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Restriction and view without any ordering; the null order is cast to the list type to
        /// keep overload resolution unambiguous.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, Restriction restriction, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return this.FindItem(parentFolderId, itemShape, restriction, null, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Grouping with one sort key and no restriction, so every item directly in the folder is
        /// considered.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return this.FindItem(parentFolderId, itemShape, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Grouping with a list of sort keys and no restriction or view.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, IGroupBy groupBy, IList<PropertyOrder> propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return this.FindItem(parentFolderId, itemShape, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Grouping with a view but no ordering or restriction.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, IGroupBy groupBy, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return this.FindItem(parentFolderId, itemShape, null, groupBy, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Grouping, one sort key and a view, searched Shallow with no restriction.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return this.FindItem(parentFolderId, itemShape, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Grouping, a list of sort keys and a view; only restriction and traversal take defaults.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, IGroupBy groupBy, IList<PropertyOrder> propertyOrder, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return this.FindItem(parentFolderId, itemShape, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// One sort key and a view, without restriction or grouping.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, PropertyOrder propertyOrder, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return this.FindItem(parentFolderId, itemShape, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// A list of sort keys and a view, without restriction or grouping.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, IList<PropertyOrder> propertyOrder, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return this.FindItem(parentFolderId, itemShape, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Restriction, grouping and one sort key; view stays null.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return this.FindItem(parentFolderId, itemShape, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Restriction, grouping and a list of sort keys; view stays null.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return this.FindItem(parentFolderId, itemShape, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Builds no shape itself. It adds Shallow and forwards to the overload that takes an
        /// explicit traversal, which creates the AllProperties shape. Trace: FindItem(f, r, g, o,
        /// v) becomes FindItem(f, r, g, o, v, Shallow), then FindItem(f, AllProperties, r, g, o, v,
        /// Shallow), then a one-folder list, and element 0 is returned.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            // Because propertyOrder is typed PropertyOrder, this binds the single-key six-argument
            // overload rather than the list one.
            return this.FindItem(parentFolderId, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Same two-hop route as the single-key version, but the list-typed propertyOrder binds the
        /// list-based six-argument overload.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrder, View view)
        {
            return this.FindItem(parentFolderId, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// The fullest single-folder form that lacks a shape. It supplies AllProperties and passes
        /// every other argument through unchanged, including the caller's traversal.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view, ItemQueryTraversal traversal)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return this.FindItem(parentFolderId, itemShape, restriction, groupBy, propertyOrder, view, traversal);
        }

        /// <summary>
        /// List-of-sort-keys twin of the overload above; it also creates AllProperties and passes
        /// the traversal through.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrder, View view, ItemQueryTraversal traversal)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return this.FindItem(parentFolderId, itemShape, restriction, groupBy, propertyOrder, view, traversal);
        }

        /// <summary>
        /// Overloads from here to the seven-argument forms take the caller's ItemShape, which is
        /// passed on as given; these methods neither copy nor replace it, and a null shape is
        /// forwarded unchanged.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape)
        {
            // Only the shape is specified; everything else is null or Shallow.
            return this.FindItem(parentFolderId, itemShape, null, null, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Caller-chosen shape with a restriction; no grouping, ordering or view.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, Restriction restriction)
        {
            return this.FindItem(parentFolderId, itemShape, restriction, null, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Caller-chosen shape with grouping only.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, IGroupBy groupBy)
        {
            return this.FindItem(parentFolderId, itemShape, null, groupBy, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Caller-chosen shape with one sort key.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, PropertyOrder propertyOrder)
        {
            return this.FindItem(parentFolderId, itemShape, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Caller-chosen shape with a list of sort keys.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, IList<PropertyOrder> propertyOrder)
        {
            return this.FindItem(parentFolderId, itemShape, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Caller-chosen shape with a view; the null order is cast to the list type for unambiguous
        /// binding.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, View view)
        {
            return this.FindItem(parentFolderId, itemShape, null, null, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Caller-chosen shape with a caller-chosen traversal, the only option besides the shape
        /// that is not defaulted here.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, ItemQueryTraversal traversal)
        {
            return this.FindItem(parentFolderId, itemShape, null, null, (IList<PropertyOrder>)null, null, traversal);
        }

        /// <summary>
        /// Shape, restriction and grouping; ordering and view stay null.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, Restriction restriction, IGroupBy groupBy)
        {
            return this.FindItem(parentFolderId, itemShape, restriction, groupBy, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Shape, restriction and one sort key.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, Restriction restriction, PropertyOrder propertyOrder)
        {
            return this.FindItem(parentFolderId, itemShape, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Shape, restriction, one sort key and a view; grouping stays null.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, Restriction restriction, PropertyOrder propertyOrder, View view)
        {
            return this.FindItem(parentFolderId, itemShape, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Shape, restriction and a list of sort keys.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, Restriction restriction, IList<PropertyOrder> propertyOrder)
        {
            return this.FindItem(parentFolderId, itemShape, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Shape, restriction, a list of sort keys and a view.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, Restriction restriction, IList<PropertyOrder> propertyOrder, View view)
        {
            return this.FindItem(parentFolderId, itemShape, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Shape, restriction and a view with no ordering.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, Restriction restriction, View view)
        {
            return this.FindItem(parentFolderId, itemShape, restriction, null, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Shape, grouping and one sort key.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            return this.FindItem(parentFolderId, itemShape, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Shape, grouping and a list of sort keys.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, IGroupBy groupBy, IList<PropertyOrder> propertyOrder)
        {
            return this.FindItem(parentFolderId, itemShape, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Shape, grouping and a view with no ordering.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, IGroupBy groupBy, View view)
        {
            return this.FindItem(parentFolderId, itemShape, null, groupBy, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Shape, grouping, one sort key and a view; only restriction and traversal are defaulted.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            return this.FindItem(parentFolderId, itemShape, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Shape, grouping, a list of sort keys and a view.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, IGroupBy groupBy, IList<PropertyOrder> propertyOrder, View view)
        {
            return this.FindItem(parentFolderId, itemShape, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Shape, one sort key and a view.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, PropertyOrder propertyOrder, View view)
        {
            return this.FindItem(parentFolderId, itemShape, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Shape, a list of sort keys and a view.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, IList<PropertyOrder> propertyOrder, View view)
        {
            return this.FindItem(parentFolderId, itemShape, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Everything except view and traversal; view is null and traversal is Shallow.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            return this.FindItem(parentFolderId, itemShape, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// List-of-sort-keys twin of the overload above.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrder)
        {
            return this.FindItem(parentFolderId, itemShape, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// All options but traversal, which is fixed to Shallow.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            return this.FindItem(parentFolderId, itemShape, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// All options including a list of sort keys; traversal is fixed to Shallow.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrder, View view)
        {
            return this.FindItem(parentFolderId, itemShape, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Every single-folder overload with one sort key ends here. The folder is wrapped in a
        /// one-element list so that single-folder and multi-folder searches share the same
        /// list-based request path.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view, ItemQueryTraversal traversal)
        {
            IList<FindItemResponse> responses = new List<FindItemResponse>();
            IList<FolderId> parentFolders = new List<FolderId>();
            parentFolders.Add(parentFolderId);
            // The initial empty list is replaced by whatever the list-based overload returns.
            responses = FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrder, view, traversal);
            // Only element 0 is returned and any further entries are dropped. If the returned list
            // were empty, indexing it would throw instead of yielding null.
            return responses[0];
        }

        /// <summary>
        /// Every single-folder overload with a list of sort keys ends here; otherwise it matches
        /// the single-key version above step for step.
        /// </summary>
        public FindItemResponse FindItem(FolderId parentFolderId, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrder, View view, ItemQueryTraversal traversal)
        {
            IList<FindItemResponse> responses = new List<FindItemResponse>();
            IList<FolderId> parentFolders = new List<FolderId>();
            parentFolders.Add(parentFolderId);
            responses = FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrder, view, traversal);
            // As above, the caller gets element 0 only, and an empty result would throw on this
            // index.
            return responses[0];
        }

        /// <summary>
        /// Multi-folder overloads that take PropertyPath values. The paths choose which properties
        /// come back instead of AllProperties, and the shape is built only in the two
        /// seven-argument forms further down.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths)
        {
            // Only folders and paths are given; restriction, grouping, ordering and view are null
            // and the traversal is Shallow.
            return this.FindItem(parentFolders, propertyPaths, null, null, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Folders, paths and a restriction.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, Restriction restriction)
        {
            return this.FindItem(parentFolders, propertyPaths, restriction, null, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Folders, paths and grouping.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, IGroupBy groupBy)
        {
            return this.FindItem(parentFolders, propertyPaths, null, groupBy, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Folders, paths and one sort key.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, PropertyOrder propertyOrder)
        {
            return this.FindItem(parentFolders, propertyPaths, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Folders, paths and a list of sort keys.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, IList<PropertyOrder> propertyOrder)
        {
            return this.FindItem(parentFolders, propertyPaths, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Folders, paths and a view; the null order is cast to the list type to pick one overload.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, View view)
        {
            return this.FindItem(parentFolders, propertyPaths, null, null, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Folders, paths and a caller-chosen traversal with all other options null.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, ItemQueryTraversal traversal)
        {
            return this.FindItem(parentFolders, propertyPaths, null, null, (IList<PropertyOrder>)null, null, traversal);
        }

        /// <summary>
        /// Folders, paths, restriction and grouping.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy)
        {
            return this.FindItem(parentFolders, propertyPaths, restriction, groupBy, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Folders, paths, restriction and one sort key.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, Restriction restriction, PropertyOrder propertyOrder)
        {
            return this.FindItem(parentFolders, propertyPaths, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Folders, paths, restriction, one sort key and a view.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, Restriction restriction, PropertyOrder propertyOrder, View view)
        {
            return this.FindItem(parentFolders, propertyPaths, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Folders, paths, restriction and a list of sort keys.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, Restriction restriction, IList<PropertyOrder> propertyOrder)
        {
            return this.FindItem(parentFolders, propertyPaths, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Folders, paths, restriction, a list of sort keys and a view.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, Restriction restriction, IList<PropertyOrder> propertyOrder, View view)
        {
            return this.FindItem(parentFolders, propertyPaths, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Folders, paths, restriction and a view, without ordering.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, Restriction restriction, View view)
        {
            return this.FindItem(parentFolders, propertyPaths, restriction, null, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Folders, paths, grouping and one sort key.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            return this.FindItem(parentFolders, propertyPaths, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Folders, paths, grouping and a list of sort keys.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, IGroupBy groupBy, IList<PropertyOrder> propertyOrder)
        {
            return this.FindItem(parentFolders, propertyPaths, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Folders, paths, grouping and a view.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, IGroupBy groupBy, View view)
        {
            return this.FindItem(parentFolders, propertyPaths, null, groupBy, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Folders, paths, grouping, one sort key and a view.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            return this.FindItem(parentFolders, propertyPaths, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Folders, paths, grouping, a list of sort keys and a view.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, IGroupBy groupBy, IList<PropertyOrder> propertyOrder, View view)
        {
            return this.FindItem(parentFolders, propertyPaths, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Folders, paths, one sort key and a view.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, PropertyOrder propertyOrder, View view)
        {
            return this.FindItem(parentFolders, propertyPaths, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Folders, paths, a list of sort keys and a view.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, IList<PropertyOrder> propertyOrder, View view)
        {
            return this.FindItem(parentFolders, propertyPaths, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Folders, paths, restriction, grouping and one sort key; view is null.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            return this.FindItem(parentFolders, propertyPaths, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Folders, paths, restriction, grouping and a list of sort keys; view is null.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrder)
        {
            return this.FindItem(parentFolders, propertyPaths, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// All path-based options except traversal, which becomes Shallow.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            return this.FindItem(parentFolders, propertyPaths, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// List-of-sort-keys twin of the overload above, also Shallow.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrder, View view)
        {
            return this.FindItem(parentFolders, propertyPaths, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Converts the paths into an ItemShape and forwards to the list-and-shape form. Unlike the
        /// single-folder path, the whole response list is returned and not reduced to one entry.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view, ItemQueryTraversal traversal)
        {
            // Only these two path-based forms build a shape, so any change to how paths become a
            // shape is made here and in the twin below.
            ItemShape itemShape = new ItemShape(propertyPaths);
            return this.FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrder, view, traversal);
        }

        /// <summary>
        /// List-of-sort-keys twin of the path-to-shape conversion above, forwarding to the
        /// list-based core with the caller's traversal.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IList<PropertyPath> propertyPaths, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrder, View view, ItemQueryTraversal traversal)
        {
            ItemShape itemShape = new ItemShape(propertyPaths);
            return this.FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrder, view, traversal);
        }

        /// <summary>
        /// Folder-list overloads without paths or a shape fall back to AllProperties, as the
        /// single-folder shorthands do, but return the full list of responses.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return this.FindItem(parentFolders, itemShape, null, null, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Folder list with a restriction only.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, Restriction restriction)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return this.FindItem(parentFolders, itemShape, restriction, null, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Folder list with grouping only.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IGroupBy groupBy)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return this.FindItem(parentFolders, itemShape, null, groupBy, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Folder list with one sort key.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, PropertyOrder propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return this.FindItem(parentFolders, itemShape, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Folder list with a list of sort keys.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IList<PropertyOrder> propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return this.FindItem(parentFolders, itemShape, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Folder list with a view; ordering is a cast null.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return this.FindItem(parentFolders, itemShape, null, null, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Folder list with a caller-chosen traversal; this is the only option these folder-list
        /// shorthands let the caller change from Shallow.
        /// </summary>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemQueryTraversal traversal)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return this.FindItem(parentFolders, itemShape, null, null, (IList<PropertyOrder>)null, null, traversal);
        }
    }
}
