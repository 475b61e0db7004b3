/*
 * Collects the field edits for one Exchange item and renders them as an ItemChange XML fragment.
 * Three lists hold the properties to append, set and delete. They are filled either by the
 * constructors or through the list-valued properties before ToString is called. ToString then
 * wraps the optional item id and one update element per usable entry.
 */
namespace Independentsoft.Exchange
{
	public class ItemChange
	{
	    private ItemId itemId;
        /// <summary>
        /// Each list starts empty, so the getters and ToString see a list unless a list-taking
        /// constructor stores null in its place.
        /// </summary>
        private System.Collections.Generic.IList<Property> propertiesToSet = new System.Collections.Generic.List<Property>();
	    private System.Collections.Generic.IList<PropertyPath> propertiesToDelete = new System.Collections.Generic.List<PropertyPath>();
        private System.Collections.Generic.IList<Property> propertiesToAppend = new System.Collections.Generic.List<Property>();

        public ItemChange()
        {
        }

        public ItemChange(ItemId itemId)
        {
            this.itemId = itemId;
        }

        /// <summary>
        /// Single-value constructors add to the default lists; a null argument is still added and
        /// is later skipped by ToString.
        /// </summary>
        public ItemChange(ItemId itemId, Property propertyToSet)
        {
            this.itemId = itemId;
            this.propertiesToSet.Add(propertyToSet);
        }

        public ItemChange(ItemId itemId, PropertyPath propertyToDelete)
        {
            this.itemId = itemId;
            this.propertiesToDelete.Add(propertyToDelete);
        }

        public ItemChange(ItemId itemId, Property propertyToSet, PropertyPath propertyToDelete)
        {
            this.itemId = itemId;
            this.propertiesToDelete.Add(propertyToDelete);
            this.propertiesToSet.Add(propertyToSet);
        }

        public ItemChange(ItemId itemId, Property propertyToSet, Property propertyToAppend)
        {
            this.itemId = itemId;
            this.propertiesToSet.Add(propertyToSet);
            this.propertiesToAppend.Add(propertyToAppend);
        }

        public ItemChange(ItemId itemId, Property propertyToSet, PropertyPath propertyToDelete, Property propertyToAppend)
        {
            this.itemId = itemId;
            this.propertiesToSet.Add(propertyToSet);
            this.propertiesToDelete.Add(propertyToDelete);
            this.propertiesToAppend.Add(propertyToAppend);
        }


        /// <summary>
        /// List constructors store the caller's list reference rather than copying it, so later
        /// changes to that list show up in the output; passing null makes the matching getter
        /// return null, which ToString tolerates.
        /// </summary>
        public ItemChange(ItemId itemId, System.Collections.Generic.IList<Property> propertiesToSet)
        {
            this.itemId = itemId;
            this.propertiesToSet = propertiesToSet;
        }

        public ItemChange(ItemId itemId, System.Collections.Generic.IList<PropertyPath> propertiesToDelete)
        {
            this.itemId = itemId;
            this.propertiesToDelete = propertiesToDelete;
        }

        public ItemChange(ItemId itemId, System.Collections.Generic.IList<Property> propertiesToSet, System.Collections.Generic.IList<PropertyPath> propertiesToDelete)
        {
            this.itemId = itemId;
            this.propertiesToDelete = propertiesToDelete;
            this.propertiesToSet = propertiesToSet;
        }

        public ItemChange(ItemId itemId, System.Collections.Generic.IList<Property> propertiesToSet, System.Collections.Generic.IList<Property> propertiesToAppend)
        {
            this.itemId = itemId;
            this.propertiesToSet = propertiesToSet;
            this.propertiesToAppend = propertiesToAppend;
        }

        public ItemChange(ItemId itemId, System.Collections.Generic.IList<Property> propertiesToSet, System.Collections.Generic.IList<PropertyPath> propertiesToDelete, 
            System.Collections.Generic.IList<Property> propertiesToAppend)
        {
            this.itemId = itemId;
            this.propertiesToDelete = propertiesToDelete;
            this.propertiesToSet = propertiesToSet;
            this.propertiesToAppend = propertiesToAppend;
        }

		/// <summary>
		/// Builds the fragment by string concatenation in a fixed order: item id, then all appends,
		/// then all sets, then all deletes. With no id and empty lists the result is
		/// &lt;t:ItemChange&gt;&lt;t:Updates&gt;&lt;/t:Updates&gt;&lt;/t:ItemChange&gt;.
		/// </summary>
		public override string ToString() 
		{
			string stringValue = "<t:ItemChange>";

            if (itemId != null)
			{
				stringValue += itemId.ToXml();
			}

            stringValue += "<t:Updates>";

            if (propertiesToAppend != null && propertiesToAppend.Count > 0)
            {
                for (int i = 0; i < propertiesToAppend.Count; i++)
                {
                    // An entry is written only if it and its PropertyPath are non-null and it
                    // carries a single Value or at least one entry in Values; Values is read only
                    // when Value is null.
                    if (propertiesToAppend[i] != null && propertiesToAppend[i].PropertyPath != null &&
                        (propertiesToAppend[i].Value != null || propertiesToAppend[i].Values.Count > 0))
                    {
                        stringValue += "<t:AppendToItemField>";
                        stringValue += propertiesToAppend[i].ToXml();
                        stringValue += "</t:AppendToItemField>";
                    }
                }
            }

            if (propertiesToSet != null && propertiesToSet.Count > 0)
            {
                for (int i = 0; i < propertiesToSet.Count; i++)
                {
                    // Same filter as appends; a set with one property yields SetItemField around
                    // that property's own ToXml output.
                    if (propertiesToSet[i] != null && propertiesToSet[i].PropertyPath != null &&
                        (propertiesToSet[i].Value != null || propertiesToSet[i].Values.Count > 0))
                    {
                        stringValue += "<t:SetItemField>";
                        stringValue += propertiesToSet[i].ToXml();
                        stringValue += "</t:SetItemField>";
                    }
                }
            }

            if (propertiesToDelete != null && propertiesToDelete.Count > 0)
            {
                for (int i = 0; i < propertiesToDelete.Count; i++)
                {
                    // Deletes need only a non-null path, whose ToString output is placed directly
                    // inside DeleteItemField.
                    if (propertiesToDelete[i] != null)
                    {
                        stringValue += "<t:DeleteItemField>";
                        stringValue += propertiesToDelete[i].ToString();
                        stringValue += "</t:DeleteItemField>";
                    }
                }
            }

            stringValue += "</t:Updates>";
            stringValue += "</t:ItemChange>";

		    return stringValue;
		}

        public ItemId ItemId
        {
            get { return itemId; }
            set { this.itemId = value; }
        }

        /// <summary>
        /// The lists are exposed without setters: callers add or remove entries in place but cannot
        /// swap the list itself.
        /// </summary>
        public System.Collections.Generic.IList<Property> PropertiesToSet
        {
            get { return propertiesToSet; }
        }

        public System.Collections.Generic.IList<PropertyPath> PropertiesToDelete
        {
            get { return propertiesToDelete; }
        }

        public System.Collections.Generic.IList<Property> PropertiesToAppend
        {
            get { return propertiesToAppend; }
        }
	}
}
