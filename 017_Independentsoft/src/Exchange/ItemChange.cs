using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represent a collection of changes to be applied to existing items.
	/// </summary>
	public class ItemChange
	{
        /// <summary>
        /// Null until set through a constructor or the ItemId property; ToString then writes no
        /// identifying element.
        /// </summary>
        private ItemId itemId;
        /// <summary>
        /// Each list starts empty so the single-value constructors can add to it, and ToString
        /// simply writes nothing for an empty list.
        /// </summary>
        private IList<Property> propertiesToSet = new List<Property>();
        private IList<PropertyPath> propertiesToDelete = new List<PropertyPath>();
        private IList<Property> propertiesToAppend = new List<Property>();

        /// <summary>
        /// Initializes a new instance of the ItemChange class.
        /// </summary>
        public ItemChange()
        {

        }

        /// <summary>
        /// Initializes a new instance of the ItemChange class.
        /// </summary>
        /// <param name="itemId">The item Id of the item to be changed.</param>
        public ItemChange(ItemId itemId)
        {
            // The three lists keep their empty defaults, so the change stays empty until the
            // caller adds to PropertiesToSet, PropertiesToDelete or PropertiesToAppend.
            this.itemId = itemId;
        }

        /// <summary>
        /// Initializes a new instance of the ItemChange class.
        /// </summary>
        /// <param name="itemId">The item Id of the item to be changed.</param>
        /// <param name="propertyToSet">The property to set.</param>
        public ItemChange(ItemId itemId, Property propertyToSet)
        {
            this.itemId = itemId;
            // A null propertyToSet is still added; ToString skips null entries, so it produces no
            // Set element.
            this.propertiesToSet.Add(propertyToSet);
        }

        /// <summary>
        /// Initializes a new instance of the ItemChange class.
        /// </summary>
        /// <param name="itemId">The item Id of the item to be changed.</param>
        /// <param name="propertyToDelete">The property path to delete.</param>
        public ItemChange(ItemId itemId, PropertyPath propertyToDelete)
        {
            this.itemId = itemId;
            // A null path is still added; ToString skips null entries when writing Delete
            // elements.
            this.propertiesToDelete.Add(propertyToDelete);
        }

        /// <summary>
        /// Initializes a new instance of the ItemChange class.
        /// </summary>
        /// <param name="itemId">The item Id of the item to be changed.</param>
        /// <param name="propertyToSet">The property to set.</param>
        /// <param name="propertyToDelete">The property path to delete.</param>
        public ItemChange(ItemId itemId, Property propertyToSet, PropertyPath propertyToDelete)
        {
            this.itemId = itemId;
            this.propertiesToSet.Add(propertyToSet);
            this.propertiesToDelete.Add(propertyToDelete);
        }

        /// <summary>
        /// Initializes a new instance of the ItemChange class.
        /// </summary>
        /// <param name="itemId">The item Id of the item to be changed.</param>
        /// <param name="propertyToSet">The property to set.</param>
        /// <param name="propertyToAppend">The property to append.</param>
        public ItemChange(ItemId itemId, Property propertyToSet, Property propertyToAppend)
        {
            this.itemId = itemId;
            this.propertiesToSet.Add(propertyToSet);
            this.propertiesToAppend.Add(propertyToAppend);
        }

        /// <summary>
        /// Initializes a new instance of the ItemChange class.
        /// </summary>
        /// <param name="itemId">The item Id of the item to be changed.</param>
        /// <param name="propertyToSet">The property to set.</param>
        /// <param name="propertyToDelete">The property path to delete.</param>
        /// <param name="propertyToAppend">The property to append.</param>
        public ItemChange(ItemId itemId, Property propertyToSet, PropertyPath propertyToDelete, Property propertyToAppend)
        {
            this.itemId = itemId;
            this.propertiesToSet.Add(propertyToSet);
            this.propertiesToDelete.Add(propertyToDelete);
            this.propertiesToAppend.Add(propertyToAppend);
        }

        /// <summary>
        /// Initializes a new instance of the ItemChange class.
        /// </summary>
        /// <param name="itemId">The item Id of the item to be changed.</param>
        /// <param name="propertiesToSet">The properties to set.</param>
        public ItemChange(ItemId itemId, IList<Property> propertiesToSet)
        {
            this.itemId = itemId;
            // Stores the caller's list itself, not a copy. Later changes to that list show up in
            // ToString, and a null argument leaves no list to set, which ToString treats like an
            // empty one.
            this.propertiesToSet = propertiesToSet;
        }

        /// <summary>
        /// Initializes a new instance of the ItemChange class.
        /// </summary>
        /// <param name="itemId">The item Id of the item to be changed.</param>
        /// <param name="propertiesToDelete">The properties path to delete.</param>
        public ItemChange(ItemId itemId, IList<PropertyPath> propertiesToDelete)
        {
            this.itemId = itemId;
            // Stores the caller's list by reference, as in the other list constructors. A null
            // argument means no Delete elements are written.
            this.propertiesToDelete = propertiesToDelete;
        }

        /// <summary>
        /// Initializes a new instance of the ItemChange class.
        /// </summary>
        /// <param name="itemId">The item Id of the item to be changed.</param>
        /// <param name="propertiesToSet">The properties to set.</param>
        /// <param name="propertiesToDelete">The properties path to delete.</param>
        public ItemChange(ItemId itemId, IList<Property> propertiesToSet, IList<PropertyPath> propertiesToDelete)
        {
            this.itemId = itemId;
            this.propertiesToSet = propertiesToSet;
            // Both lists are shared with the caller rather than copied.
            this.propertiesToDelete = propertiesToDelete;
        }

        /// <summary>
        /// Initializes a new instance of the ItemChange class.
        /// </summary>
        /// <param name="itemId">The item Id of the item to be changed.</param>
        /// <param name="propertiesToSet">The properties to set.</param>
        /// <param name="propertiesToAppend">The properties to append.</param>
        public ItemChange(ItemId itemId, IList<Property> propertiesToSet, IList<Property> propertiesToAppend)
        {
            this.itemId = itemId;
            this.propertiesToSet = propertiesToSet;
            // Both lists are shared with the caller rather than copied. The delete list keeps its
            // empty default.
            this.propertiesToAppend = propertiesToAppend;
        }

        /// <summary>
        /// Initializes a new instance of the ItemChange class.
        /// </summary>
        /// <param name="itemId">The item Id of the item to be changed.</param>
        /// <param name="propertiesToSet">The properties to set.</param>
        /// <param name="propertiesToDelete">The properties path to delete.</param>
        /// <param name="propertiesToAppend">The properties to append.</param>
        public ItemChange(ItemId itemId, IList<Property> propertiesToSet, IList<PropertyPath> propertiesToDelete, IList<Property> propertiesToAppend)
        {
            this.itemId = itemId;
            this.propertiesToSet = propertiesToSet;
            this.propertiesToDelete = propertiesToDelete;
            // All three lists are shared with the caller. Any of them may be null, and ToString
            // checks each one before use.
            this.propertiesToAppend = propertiesToAppend;
        }

        /// <summary>
        /// Return a string that represents the current item change.
        /// </summary>
        /// <returns>A string that represents the current item change.</returns>
        public override string ToString()
        {
            // Builds the markup by string concatenation in a fixed order: the id, then all Append
            // elements, then Set, then Delete. Reordering these blocks changes the emitted
            // sequence of operations.
            string itemChangeString = "<t:ItemChange>";
            if (this.itemId != null)
            {
                // Adds the item id element text here; nothing is added when the id is null.
                itemChangeString += this.itemId.GetItemString();
            }
            itemChangeString += "<t:Updates>";

            if (this.propertiesToAppend != null && this.propertiesToAppend.Count > 0)
            {
                for (int i = 0; i < this.propertiesToAppend.Count; i++)
                {
                    // An entry is written only when it has a PropertyPath and either a single
                    // Value or at least one entry in Values; other entries are dropped without
                    // notice.
                    if (this.propertiesToAppend[i] != null && this.propertiesToAppend[i].PropertyPath != null && (this.propertiesToAppend[i].Value != null || this.propertiesToAppend[i].Values.Count > 0))
                    {
                        itemChangeString += @"<t:AppendToItemField>";
                        itemChangeString += this.propertiesToAppend[i].ToUpdateXmlString();
                        itemChangeString += @"</t:AppendToItemField>";
                    }
                }
            }

            if (this.propertiesToSet != null && this.propertiesToSet.Count > 0)
            {
                for (int i = 0; i < this.propertiesToSet.Count; i++)
                {
                    // Same filter as for appends: a property without a path or without any value
                    // produces no Set element.
                    if (this.propertiesToSet[i] != null && this.propertiesToSet[i].PropertyPath != null && (this.propertiesToSet[i].Value != null || this.propertiesToSet[i].Values.Count > 0))
                    {
                        itemChangeString += @"<t:SetItemField>";
                        itemChangeString += this.propertiesToSet[i].ToUpdateXmlString();
                        itemChangeString += @"</t:SetItemField>";
                    }
                }
            }

            if (this.propertiesToDelete != null && this.propertiesToDelete.Count > 0)
            {
                for (int i = 0; i < this.propertiesToDelete.Count; i++)
                {
                    // Only null paths are skipped here; the path's own ToString supplies the
                    // element content.
                    if (this.propertiesToDelete[i] != null)
                    {
                        itemChangeString += @"<t:DeleteItemField>";
                        itemChangeString += this.propertiesToDelete[i].ToString();
                        itemChangeString += @"</t:DeleteItemField>";
                    }
                }
            }

            itemChangeString += @"</t:Updates>";
            itemChangeString += @"</t:ItemChange>";

            return itemChangeString;
        }

        /// <summary>
        /// Gets or sets the item ID of the item to be changed.
        /// </summary>
        public ItemId ItemId
        {
            get { return itemId; }
            set { itemId = value; }
        }

        /// <summary>
        /// Gets the properties to set.
        /// </summary>
        public IList<Property> PropertiesToSet
        {
            // Returns the live list, so adding to it changes the output of a later ToString. It is
            // null if a constructor was given null.
            get { return propertiesToSet; }
        }

        /// <summary>
        /// Gets the properties path to delete.
        /// </summary>
        public IList<PropertyPath> PropertiesToDelete
        {
            // Live list shared with this change. It may be null when a constructor received null.
            get { return propertiesToDelete; }
        }

        /// <summary>
        /// Gets the properties to append.
        /// </summary>
        public IList<Property> PropertiesToAppend
        {
            // Live list shared with this change. It may be null when a constructor received null.
            get { return propertiesToAppend; }
        }
	}
}
