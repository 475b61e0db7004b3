using System;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a property name.
	/// </summary>
    public class PropertyName : ExtendedPropertyPath
    {
		private string name;
		/// <summary>
		/// Defaults apply unless a constructor or setter overrides them: set PublicStrings, type
		/// String.
		/// </summary>
		private StandardPropertySet set = StandardPropertySet.PublicStrings;
		private MapiPropertyType type = MapiPropertyType.String;

		/// <summary>
		/// Initializes a new instance of the PropertyName class.
		/// </summary>
        public PropertyName()
        {		
        }

		/// <summary>
		/// Initializes a new instance of the PropertyName class using the specified name.
		/// </summary>
		/// <param name="name">The mandatory name of property.</param>
        public PropertyName(string name)
        {
            this.name = name;
        }

		/// <summary>
		/// Initializes a new instance of the PropertyName class using the specified name and property set.
		/// </summary>
		/// <param name="name">The mandatory name of property. For example, "EnableContentFiltering".</param>
		/// <param name="set">The mandatory property set.</param>
        public PropertyName(string name, StandardPropertySet set)
        {
            this.name = name;
            this.set = set;
        }

        /// <summary>
        /// Initializes a new instance of the PropertyName class using the specified name, property set and type.
        /// </summary>
        public PropertyName(string name, StandardPropertySet set, MapiPropertyType type)
        {
            this.name = name;
            this.set = set;
            this.type = type;
        }

		/// <summary>
		/// Gets and sets the name of property.
		/// </summary>
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

		/// <summary>
		/// Gets and sets the property set.
		/// </summary>
        public StandardPropertySet Set
        {
            get
            {
                return set;
            }

            set
            {
                this.set = value;
            }
        }

		/// <summary>
		/// Gets and sets the type of property.
		/// </summary>
        public MapiPropertyType Type
        {
            get
            {
                return type;
            }

            set
            {
                type = value;
            }
        }

        /// <summary>
		/// Compare path to specified path.
		/// </summary>
		/// <param name="propertyPath">The extended property path for compare.</param> 
		/// <returns>True if paths are equal; false otherwise.</returns>
		public override bool IsEqual(ExtendedPropertyPath propertyPath)
		{
			// Only another PropertyName can match.
			PropertyName propertyPathName = propertyPath as PropertyName;

			if(propertyPathName != null)
			{
				PropertyName p = (PropertyName)propertyPath;

				// Names compare case-insensitively using the current culture's lower-casing, so
				// "Foo" equals "FOO". A null name on either side never matches, so two unnamed
				// paths compare unequal.
				if (p.Name != null && name != null && p.Name.ToLower() == name.ToLower() && p.Type == type &&  p.Set == set)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns a string representation of path.
		/// </summary>
		/// <returns>A string representation of path.</returns>
		public override string ToString()
		{
			// The name is XML-encoded because it is user text placed inside an attribute; the set
			// and type are enum names and need no encoding.
			return " <t:ExtendedFieldURI DistinguishedPropertySetId=\"" + this.set + "\" PropertyName=\"" + Util.EscapeXml(name) + "\" PropertyType=\"" + this.type + "\"/>"; 
		}
    }
}
