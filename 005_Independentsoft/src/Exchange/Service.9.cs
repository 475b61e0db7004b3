using System;
using System.IO;
using System.Collections.Generic;
using System.Net;

namespace Independentsoft.Exchange
{
	public partial class Service
	{
        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="restriction">The search conditions. Its possible to create different combinations using And, Or, Not operators</param>
        /// <param name="groupBy">A group by clause for grouping items. For example: to group by item type or by received month</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, Restriction restriction, IGroupBy groupBy)
        {
            // Overloads without a shape request all properties. Overloads without a traversal
            // search shallowly.
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            // The null sort order is cast to the list type because a bare null would match both
            // the single and the list sort overloads, and the call would not compile.
            return FindItem(parentFolders, itemShape, restriction, groupBy, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="restriction">The search conditions. Its possible to create different combinations using And, Or, Not operators</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, Restriction restriction, PropertyOrder propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(parentFolders, itemShape, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="restriction">The search conditions. Its possible to create different combinations using And, Or, Not operators</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <param name="view">Paged view option</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, Restriction restriction, PropertyOrder propertyOrder, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(parentFolders, itemShape, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="restriction">The search conditions. Its possible to create different combinations using And, Or, Not operators</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, Restriction restriction, IList<PropertyOrder> propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(parentFolders, itemShape, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="restriction">The search conditions. Its possible to create different combinations using And, Or, Not operators</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <param name="view">Paged view option</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, Restriction restriction, IList<PropertyOrder> propertyOrder, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(parentFolders, itemShape, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="restriction">The search conditions. Its possible to create different combinations using And, Or, Not operators</param>
        /// <param name="view">Paged view option</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, Restriction restriction, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(parentFolders, itemShape, restriction, null, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="groupBy">A group by clause for grouping items. For example: to group by item type or by received month</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(parentFolders, itemShape, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="groupBy">A group by clause for grouping items. For example: to group by item type or by received month</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IGroupBy groupBy, IList<PropertyOrder> propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(parentFolders, itemShape, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="groupBy">A group by clause for grouping items. For example: to group by item type or by received month</param>
        /// <param name="view">Paged view option</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IGroupBy groupBy, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(parentFolders, itemShape, null, groupBy, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="groupBy">A group by clause for grouping items. For example: to group by item type or by received month</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <param name="view">Paged view option</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(parentFolders, itemShape, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="groupBy">A group by clause for grouping items. For example: to group by item type or by received month</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <param name="view">Paged view option</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IGroupBy groupBy, IList<PropertyOrder> propertyOrder, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(parentFolders, itemShape, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <param name="view">Paged view option</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, PropertyOrder propertyOrder, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(parentFolders, itemShape, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <param name="view">Paged view option</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, IList<PropertyOrder> propertyOrder, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(parentFolders, itemShape, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="restriction">The search conditions. Its possible to create different combinations using And, Or, Not operators</param>
        /// <param name="groupBy">A group by clause for grouping items. For example: to group by item type or by received month</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="restriction">The search conditions. Its possible to create different combinations using And, Or, Not operators</param>
        /// <param name="groupBy">A group by clause for grouping items. For example: to group by item type or by received month</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrder)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="restriction">The search conditions. Its possible to create different combinations using And, Or, Not operators</param>
        /// <param name="groupBy">A group by clause for grouping items. For example: to group by item type or by received month</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <param name="view">Paged view option</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="restriction">The search conditions. Its possible to create different combinations using And, Or, Not operators</param>
        /// <param name="groupBy">A group by clause for grouping items. For example: to group by item type or by received month</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <param name="view">Paged view option</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrder, View view)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="restriction">The search conditions. Its possible to create different combinations using And, Or, Not operators</param>
        /// <param name="groupBy">A group by clause for grouping items. For example: to group by item type or by received month</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <param name="view">Paged view option</param>
        /// <param name="traversal">Specifies the type of the traversal allowed during a FindItem operation</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view, ItemQueryTraversal traversal)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            // Only the shape is defaulted here. The caller's traversal is passed through
            // unchanged.
            return FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrder, view, traversal);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="restriction">The search conditions. Its possible to create different combinations using And, Or, Not operators</param>
        /// <param name="groupBy">A group by clause for grouping items. For example: to group by item type or by received month</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <param name="view">Paged view option</param>
        /// <param name="traversal">Specifies the type of the traversal allowed during a FindItem operation</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrder, View view, ItemQueryTraversal traversal)
        {
            ItemShape itemShape = new ItemShape(ShapeType.AllProperties);
            return FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrder, view, traversal);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="itemShape">The information about an item that should be returned in a response to a request</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape)
        {
            // The cast to the list type picks the list overload. A bare null would be ambiguous
            // between the single and the list sort parameters.
            return FindItem(parentFolders, itemShape, null, null, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="itemShape">The information about an item that should be returned in a response to a request</param>
        /// <param name="restriction">The search conditions. Its possible to create different combinations using And, Or, Not operators</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, Restriction restriction)
        {
            return FindItem(parentFolders, itemShape, restriction, null, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="itemShape">The information about an item that should be returned in a response to a request</param>
        /// <param name="groupBy">A group by clause for grouping items. For example: to group by item type or by received month</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, IGroupBy groupBy)
        {
            return FindItem(parentFolders, itemShape, null, groupBy, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="itemShape">The information about an item that should be returned in a response to a request</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, PropertyOrder propertyOrder)
        {
            return FindItem(parentFolders, itemShape, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="itemShape">The information about an item that should be returned in a response to a request</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, IList<PropertyOrder> propertyOrder)
        {
            return FindItem(parentFolders, itemShape, null, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="itemShape">The information about an item that should be returned in a response to a request</param>
        /// <param name="view">Paged view option</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, View view)
        {
            return FindItem(parentFolders, itemShape, null, null, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="itemShape">The information about an item that should be returned in a response to a request</param>
        /// <param name="traversal">Specifies the type of the traversal allowed during a FindItem operation</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, ItemQueryTraversal traversal)
        {
            // The caller's traversal is used, with no filter, grouping, sorting or paging.
            return FindItem(parentFolders, itemShape, null, null, (IList<PropertyOrder>)null, null, traversal);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="itemShape">The information about an item that should be returned in a response to a request</param>
        /// <param name="restriction">The search conditions. Its possible to create different combinations using And, Or, Not operators</param>
        /// <param name="groupBy">A group by clause for grouping items. For example: to group by item type or by received month</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, Restriction restriction, IGroupBy groupBy)
        {
            return FindItem(parentFolders, itemShape, restriction, groupBy, (IList<PropertyOrder>)null, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="itemShape">The information about an item that should be returned in a response to a request</param>
        /// <param name="restriction">The search conditions. Its possible to create different combinations using And, Or, Not operators</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, Restriction restriction, PropertyOrder propertyOrder)
        {
            return FindItem(parentFolders, itemShape, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="itemShape">The information about an item that should be returned in a response to a request</param>
        /// <param name="restriction">The search conditions. Its possible to create different combinations using And, Or, Not operators</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <param name="view">Paged view option</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, Restriction restriction, PropertyOrder propertyOrder, View view)
        {
            return FindItem(parentFolders, itemShape, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="itemShape">The information about an item that should be returned in a response to a request</param>
        /// <param name="restriction">The search conditions. Its possible to create different combinations using And, Or, Not operators</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, Restriction restriction, IList<PropertyOrder> propertyOrder)
        {
            return FindItem(parentFolders, itemShape, restriction, null, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="itemShape">The information about an item that should be returned in a response to a request</param>
        /// <param name="restriction">The search conditions. Its possible to create different combinations using And, Or, Not operators</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <param name="view">Paged view option</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, Restriction restriction, IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(parentFolders, itemShape, restriction, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="itemShape">The information about an item that should be returned in a response to a request</param>
        /// <param name="restriction">The search conditions. Its possible to create different combinations using And, Or, Not operators</param>
        /// <param name="view">Paged view option</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, Restriction restriction, View view)
        {
            return FindItem(parentFolders, itemShape, restriction, null, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="itemShape">The information about an item that should be returned in a response to a request</param>
        /// <param name="groupBy">A group by clause for grouping items. For example: to group by item type or by received month</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            return FindItem(parentFolders, itemShape, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="itemShape">The information about an item that should be returned in a response to a request</param>
        /// <param name="groupBy">A group by clause for grouping items. For example: to group by item type or by received month</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, IGroupBy groupBy, IList<PropertyOrder> propertyOrder)
        {
            return FindItem(parentFolders, itemShape, null, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="itemShape">The information about an item that should be returned in a response to a request</param>
        /// <param name="groupBy">A group by clause for grouping items. For example: to group by item type or by received month</param>
        /// <param name="view">Paged view option</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, IGroupBy groupBy, View view)
        {
            return FindItem(parentFolders, itemShape, null, groupBy, (IList<PropertyOrder>)null, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="itemShape">The information about an item that should be returned in a response to a request</param>
        /// <param name="groupBy">A group by clause for grouping items. For example: to group by item type or by received month</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <param name="view">Paged view option</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            return FindItem(parentFolders, itemShape, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="itemShape">The information about an item that should be returned in a response to a request</param>
        /// <param name="groupBy">A group by clause for grouping items. For example: to group by item type or by received month</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <param name="view">Paged view option</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, IGroupBy groupBy, IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(parentFolders, itemShape, null, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="itemShape">The information about an item that should be returned in a response to a request</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <param name="view">Paged view option</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, PropertyOrder propertyOrder, View view)
        {
            return FindItem(parentFolders, itemShape, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="itemShape">The information about an item that should be returned in a response to a request</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <param name="view">Paged view option</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(parentFolders, itemShape, null, null, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="itemShape">The information about an item that should be returned in a response to a request</param>
        /// <param name="restriction">The search conditions. Its possible to create different combinations using And, Or, Not operators</param>
        /// <param name="groupBy">A group by clause for grouping items. For example: to group by item type or by received month</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder)
        {
            return FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="itemShape">The information about an item that should be returned in a response to a request</param>
        /// <param name="restriction">The search conditions. Its possible to create different combinations using And, Or, Not operators</param>
        /// <param name="groupBy">A group by clause for grouping items. For example: to group by item type or by received month</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrder)
        {
            return FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrder, null, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="itemShape">The information about an item that should be returned in a response to a request</param>
        /// <param name="restriction">The search conditions. Its possible to create different combinations using And, Or, Not operators</param>
        /// <param name="groupBy">A group by clause for grouping items. For example: to group by item type or by received month</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <param name="view">Paged view option</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view)
        {
            return FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="itemShape">The information about an item that should be returned in a response to a request</param>
        /// <param name="restriction">The search conditions. Its possible to create different combinations using And, Or, Not operators</param>
        /// <param name="groupBy">A group by clause for grouping items. For example: to group by item type or by received month</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <param name="view">Paged view option</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrder, View view)
        {
            return FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrder, view, ItemQueryTraversal.Shallow);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="itemShape">The information about an item that should be returned in a response to a request</param>
        /// <param name="restriction">The search conditions. Its possible to create different combinations using And, Or, Not operators</param>
        /// <param name="groupBy">A group by clause for grouping items. For example: to group by item type or by received month</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <param name="view">Paged view option</param>
        /// <param name="traversal">Specifies the type of the traversal allowed during a FindItem operation</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, PropertyOrder propertyOrder, View view, ItemQueryTraversal traversal)
        {
            // A single sort property is wrapped in a list so that both sort overload families end
            // in one request builder. A null order gives an empty list, not null, and the builder
            // then leaves out the SortOrder element entirely.
            IList<PropertyOrder> list = new List<PropertyOrder>();

            if (propertyOrder != null)
            {
                list.Add(propertyOrder);
            }

            // The list passed on here is never null. It holds zero or one entries.
            return FindItem(parentFolders, itemShape, restriction, groupBy, list, view, traversal);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="itemShape">The information about an item that should be returned in a response to a request</param>
        /// <param name="restriction">The search conditions. Its possible to create different combinations using And, Or, Not operators</param>
        /// <param name="groupBy">A group by clause for grouping items. For example: to group by item type or by received month</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <param name="view">Paged view option</param>
        /// <param name="traversal">Specifies the type of the traversal allowed during a FindItem operation</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrder, View view, ItemQueryTraversal traversal)
        {
            // A null query string means no QueryString element is written, so only the
            // restriction, if any, filters the items.
            return FindItem(parentFolders, itemShape, restriction, groupBy, propertyOrder, view, traversal, null);
        }

        /// <summary>
        /// Finds items in a Calendar, Contacts, Deleted Items, Drafts, Inbox, Journal, Junk Email, Notes, Outbox, Sent Items, and Tasks folders. This method returns all item types contained within these folders, including mail messages, calendar meetings and items, tasks, contacts, and others.
        /// </summary>
        /// <param name="parentFolders">The list of folders where the search is performed</param>
        /// <param name="itemShape">The information about an item that should be returned in a response to a request</param>
        /// <param name="restriction">The search conditions. Its possible to create different combinations using And, Or, Not operators</param>
        /// <param name="groupBy">A group by clause for grouping items. For example: to group by item type or by received month</param>
        /// <param name="propertyOrder">The sort order according to one or more properties</param>
        /// <param name="view">Paged view option</param>
        /// <param name="traversal">Specifies the type of the traversal allowed during a FindItem operation</param>
        /// <param name="queryString">A query string that filters the items</param>
        /// <returns>A list of FindItemResponse objects</returns>
        public IList<FindItemResponse> FindItem(IList<FolderId> parentFolders, ItemShape itemShape, Restriction restriction, IGroupBy groupBy, IList<PropertyOrder> propertyOrder, View view, ItemQueryTraversal traversal, QueryString queryString)
        {
            // A null folder list and an empty one are rejected with different exception types.
            // This lets callers tell a missing argument from an empty one. Both checks run before
            // any request is sent.
            if (parentFolders == null)
            {
                throw new ArgumentNullException("parentFolders");
            }
            else if (parentFolders.Count == 0)
            {
                throw new ArgumentException("parentFolders list is empty");
            }

            // A null shape is replaced with all properties, so every request always carries an
            // ItemShape element.
            if (itemShape == null)
            {
                itemShape = new ItemShape(ShapeType.AllProperties);
            }

            // The folder ids are rendered before the request text is built, but they are appended
            // near the end. This keeps ParentFolderIds after the shape, view, grouping,
            // restriction and sort elements.
            string folders = GetFolderIds(parentFolders);

            // The traversal enum is turned into the Traversal attribute on the root element. The
            // "t" namespace prefix declared here is the one the view, folder and item id fragments
            // are rendered with. Changing the prefix in one place but not the other would give
            // unbound prefixes.
            string soapRequest = headers + "<FindItem Traversal=\"" + Enumerator.ToItemQueryTraversalString(traversal) + "\" xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\">";

            if (itemShape != null)
            {
                // Property paths in the shape are validated before they are added to the request,
                // so a rejected path stops the call before any network traffic.
                ValidateProperties(itemShape.PropertyPaths);
                soapRequest += itemShape.ToString();
            }
            
            // The child elements are appended in the order the FindItem schema sequence expects:
            // ItemShape, paging view, grouping, Restriction, SortOrder, ParentFolderIds,
            // QueryString. Moving any of these blocks would produce a request the server rejects
            // as out of sequence.
            if (view != null)
            {
                // Only these five view types add anything to the request. A view of any other type
                // is silently left out, and the server then applies its default paging.
                if (view is IndexedPageView)
                {
                    soapRequest += view.ToString("t");
                }
                else if (view is FractionalPageView)
                {
                    soapRequest += view.ToString("t");
                }
                else if (view is CalendarView)
                {
                    soapRequest += view.ToString("t");
                }
                else if (view is ContactsView)
                {
                    soapRequest += view.ToString("t");
                }
                else if (view is SeekToConditionPageItemView)
                {
                    soapRequest += view.ToString("t");
                }
            }

            // The grouping clause renders its own element, unlike the restriction, which needs the
            // wrapper written here.
            if (groupBy != null)
            {
                soapRequest += groupBy.ToString();
            }

            // The restriction renders only its inner expression, so the Restriction wrapper
            // element is added around it here.
            if (restriction != null)
            {
                soapRequest += "<Restriction>";
                soapRequest += restriction.ToString();
                soapRequest += "</Restriction>";
            }

            // A null list and an empty list both leave out SortOrder. The list order is the sort
            // precedence: the first entry is the primary key, and each later one breaks ties in
            // the one before. For example, [received date, subject] sorts by date and then by
            // subject within the same date.
            if (propertyOrder != null && propertyOrder.Count > 0)
            {
                soapRequest += "<SortOrder>";

                for (int i = 0; i < propertyOrder.Count; i++)
                {
                    soapRequest += propertyOrder[i].ToString();
                }

                soapRequest += "</SortOrder>";
            }

            soapRequest += folders;

            // QueryString is the last child element in the sequence, after the folder ids.
            if (queryString != null)
            {
                soapRequest += queryString.ToString();
            }

            soapRequest += "</FindItem>";
            soapRequest += footers;

            try
            {
                // Both the response and its stream are disposed on every path, including when an
                // exception is thrown from inside the block.
                using (WebResponse webResponse = this.GetResponse(soapRequest))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        IList<FindItemResponse> response = ReadFindItem(stream);
                        // An error is turned into an exception only when the server returns
                        // exactly one response. With several responses, entries whose class is
                        // Error are returned in the list, so callers must check each entry's
                        // ResponseClass themselves.
                        if (response.Count == 1 && response[0].ResponseClass == ResponseClass.Error)
                        {
                            string errorCode = Enumerator.ToResponseCodeString(response[0].ResponseCode);
                            string errorMessage = response[0].Message;
                            string errorXmlMessage = response[0].XmlMessage;
                            ServerVersionInfo serverVersionInfo = response[0].ServerVersionInfo;

                            // The exception carries the full request text and the server version
                            // info, so a failure can be matched to the exact XML that caused it.
                            ServiceRequestException requestException = new ServiceRequestException(errorCode, errorMessage, errorXmlMessage, soapRequest, serverVersionInfo);
                            throw requestException;
                        }

                        return response;
                    }
                }
            }
            catch (WebException e)
            {
                // Transport failures are translated by GetWebException, which also receives the
                // request text. The translated exception is thrown in place of the original
                // WebException.
                Exception exception = GetWebException(e, soapRequest);
                throw exception;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Creates a folder path in a standard folder.
        /// </summary>
        /// <param name="folders">The list of folders that will be created</param>
        /// <param name="standardFolder">The standard folder where will be created the folders path</param>
        /// <returns>A list of FolderInfoResponse</returns>
        public IList<FolderInfoResponse> CreateFolderPath(IList<Folder> folders, StandardFolder standardFolder)
        {
            // The standard folder value is wrapped in a StandardFolderId and passed to the general
            // overload, so both paths build an identical request.
            return CreateFolderPath(folders, new StandardFolderId(standardFolder));
        }

        /// <summary>
        /// Creates a folder path in a parent folder.
        /// </summary>
        /// <param name="folders">The list of folders that will be created</param>
        /// <param name="parentFolderId">The folder where will be created the folders path</param>
        /// <returns>A list of FolderInfoResponse</returns>
        public IList<FolderInfoResponse> CreateFolderPath(IList<Folder> folders, FolderId parentFolderId)
        {
            // As in FindItem, this request is framed with the shared headers and footers
            // directly. The parent id is rendered in its distinguished or plain form through
            // GetDistinguishedUserId.
            string soapRequest = headers + "<CreateFolderPath xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\"><ParentFolderId>" + parentFolderId.GetDistinguishedUserId() + "</ParentFolderId><RelativeFolderPath>";

            // The folders are written in list order, and that order is the nesting order: the
            // first folder is created directly under the parent, and each next one is created
            // inside the one before it. For example, [A, B, C] yields parent/A/B/C. A null list
            // throws when Count is read. An empty list sends an empty RelativeFolderPath.
            for (int i = 0; i < folders.Count; i++)
            {
                soapRequest += folders[i].ToString("t");
            }

            soapRequest += "</RelativeFolderPath></CreateFolderPath>";
            soapRequest += footers;

            try
            {
                using (WebResponse webResponse = this.GetResponse(soapRequest))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        // The operation name is passed so the reader can find the matching
                        // response elements. The reader returns one entry per folder in the path.
                        IList<FolderInfoResponse> response = ReadCreateFolderPath(stream, "CreateFolderPath");
                        // As in FindItem, only a lone error response is thrown. When several
                        // folders are requested, failed entries come back in the list alongside
                        // the successful ones.
                        if (response.Count == 1 && response[0].ResponseClass == ResponseClass.Error)
                        {
                            string errorCode = Enumerator.ToResponseCodeString(response[0].ResponseCode);
                            string errorMessage = response[0].Message;
                            string errorXmlMessage = response[0].XmlMessage;
                            ServerVersionInfo serverVersionInfo = response[0].ServerVersionInfo;

                            ServiceRequestException requestException = new ServiceRequestException(errorCode, errorMessage, errorXmlMessage, soapRequest, serverVersionInfo);
                            throw requestException;
                        }

                        return response;
                    }
                }
            }
            catch (WebException e)
            {
                // Transport errors are rethrown through GetWebException with the request text
                // attached, the same way as in FindItem.
                Exception exception = GetWebException(e, soapRequest);
                throw exception;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Retrieves a persona using its PersonaId.
        /// </summary>
        /// <param name="personaId">The identifier of the persona to be retrieved</param>
        /// <returns>A persona object</returns>
        public Persona GetPersona(ItemId personaId)
        {
            string soapRequest = headers + "<GetPersona xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\">";
            // The persona id is rendered with the "t" prefix declared on the GetPersona element
            // above.
            soapRequest += personaId.ToString("t");
            soapRequest += "</GetPersona>";
            soapRequest += footers;

            try
            {
                using (WebResponse webResponse = this.GetResponse(soapRequest))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        // No ResponseClass check is made here, so how a server error surfaces
                        // depends entirely on ReadGetPersona.
                        return ReadGetPersona(stream);
                    }
                }
            }
            catch (WebException e)
            {
                // Only WebException is translated. Any other exception, including one raised while
                // parsing the response, propagates unchanged.
                Exception exception = GetWebException(e, soapRequest);
                throw exception;
            }
            catch (Exception)
            {
                throw;
            }
        }
	}
}
