using System;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a custom property identifier (setID/ID).
    /// </summary>
    public class CustomPropertyId : ExtendedPropertyPath
    {
        private int id;
        private string set;
        /// <summary>
        /// The type defaults to String when a constructor without a type argument is used.
        /// </summary>
        private MapiPropertyType type = MapiPropertyType.String;

        /// <summary>
        /// Initializes a new instance of the CustomPropertyId class.
        /// </summary>
        public CustomPropertyId()
        {
        }

        /// <summary>
        /// Initializes a new instance of the CustomPropertyId class.
        /// </summary>
        /// <param name="id">The ID of the resource.</param>
        /// <param name="set">The property set of the resource.</param>
        public CustomPropertyId(int id, string set)
        {
            this.id = id;
            this.set = set;
        }

        /// <summary>
        /// Initializes a new instance of the CustomPropertyId class.
        /// </summary>
        /// <param name="id">The ID of the resource.</param>
        /// <param name="set">The property set of the resource.</param>
        /// <param name="type">The property type of the resource.</param>
        public CustomPropertyId(int id, string set, MapiPropertyType type)
        {
            this.id   = id;
            this.set  = set;
            this.type = type;
        }

        /// <summary>
        /// Two identifiers are equal only when the ID, the property set (ignoring case) and the
        /// type all match.
        /// </summary>
        public override bool IsEqual(ExtendedPropertyPath propertyPath)
        {
            CustomPropertyId customPropertyId = propertyPath as CustomPropertyId;

            if (customPropertyId != null)
            {
                if (customPropertyId.Id == id)
                {
                    // A null set on either side makes the result false, even when both sets are
                    // null.
                    if (customPropertyId.Set != null)
                    {
                        // ToLower uses the current culture, so case folding of the set name can
                        // vary between cultures.
                        if (set != null && customPropertyId.Set.ToLower() == set.ToLower())
                        {
                            if (customPropertyId.Type == type)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns a string that represents the current record.
        /// </summary>
        /// <returns>A string that represents the current record.</returns>
        public override string ToString()
        {
            // The ID is written as a decimal number, and the set goes through EncodeSpace before
            // it is placed in the attribute.
            return "<t:ExtendedFieldURI PropertySetId=\"" + Utility.EncodeSpace(set) + "\" PropertyId=\"" + id + "\" PropertyType=\"" + EnumUtility.Parse(type) + "\"/>";  
        }

        /// <summary>
        /// Gets or sets the ID of the resource.
        /// </summary>
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Gets or sets the property set of the resource.
        /// </summary>
        public string Set
        {
            get { return set; }
            set { set = value; }
        }

        /// <summary>
        /// Gets or sets the property type of the resource.
        /// </summary>
        public MapiPropertyType Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
