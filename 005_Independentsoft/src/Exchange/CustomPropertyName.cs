using System;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents a custom name property tag.
    /// </summary>
    public class CustomPropertyName : ExtendedPropertyPath
    {
        private string name;
        private string set;
        /// <summary>
        /// The type defaults to String unless a constructor with a type argument sets it.
        /// </summary>
        private MapiPropertyType type = MapiPropertyType.String;

        /// <summary>
        /// Initializes a new instance of the CustomPropertyName class.
        /// </summary>
        public CustomPropertyName()
        {
        }

        /// <summary>
        /// Initializes a new instance of the CustomPropertyName class.
        /// </summary>
        public CustomPropertyName(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Initializes a new instance of the CustomPropertyName class.
        /// </summary>
        public CustomPropertyName(string name, string set)
        {
            this.name = name;
            this.set  = set;
        }

        /// <summary>
        /// Initializes a new instance of the CustomPropertyName class.
        /// </summary>
        public CustomPropertyName(string name, string set, MapiPropertyType type)
        {
            this.name = name;
            this.set  = set;
            this.type = type;
        }

        /// <summary>
        /// Matching ignores the case of the name and the set, but the type must be exactly equal.
        /// </summary>
        public override bool IsEqual(ExtendedPropertyPath propertyPath)
        {
            CustomPropertyName customPropertyName = propertyPath as CustomPropertyName;

            if (customPropertyName != null)
            {
                // A null name on either side makes the paths unequal, so two unnamed instances
                // never compare as equal.
                if (customPropertyName.Name != null && name != null)
                {
                    if (customPropertyName.Name.ToLower() == name.ToLower())
                    {
                        // The set follows the same rule: both values must be non-null and equal
                        // apart from case.
                        if (customPropertyName.Set != null && set != null && customPropertyName.Set.ToLower() == set.ToLower())
                        {
                            if (customPropertyName.Type == type)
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
            // The set and the name both pass through EncodeSpace; the type is written through
            // EnumUtility.Parse.
            return "<t:ExtendedFieldURI PropertySetId=\"" + Utility.EncodeSpace(set) + "\" PropertyName=\"" + Utility.EncodeSpace(name) + "\" PropertyType=\"" + EnumUtility.Parse(type) + "\"/>";  
        }

        /// <summary>
        /// Gets or sets the name of the resource.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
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
