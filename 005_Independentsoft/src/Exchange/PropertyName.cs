using System;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// PropertyName is a path that specifies an extended MAPI property by using a custom property name and an optional property set identifier.
	/// </summary>
	public class PropertyName : ExtendedPropertyPath
	{
		private string name;
        /// <summary>
        /// Defaults match those of PropertyId, so a name-only path is written with the
        /// PublicStrings set and the String type.
        /// </summary>
        private StandardPropertySet set = StandardPropertySet.PublicStrings;
        private MapiPropertyType type = MapiPropertyType.String;

		/// <summary>
		/// Initializes a new PropertyName.
		/// </summary>
		public PropertyName()
		{
			
		}


		/// <summary>
		/// Initializes a new PropertyName with specified MAPI property name.
		/// </summary>
		/// <param name="name">The name of the MAPI property. This attribute is used to define the property that is to be returned or adjusted.</param>
		public PropertyName(string name)
		{
			this.name = name; 
		}

		/// <summary>
		/// Initializes a new PropertyName with specified MAPI property name and property set.
		/// </summary>
		/// <param name="name">The name of the MAPI property. This attribute is used to define the property that is to be returned or adjusted.</param>
		/// <param name="set">A property set. The Set attribute tells the Exchange server which property set to use.</param>
		public PropertyName(string name, StandardPropertySet set)
		{
			this.name = name;
			this.set = set;			
		}

		/// <summary>
		/// Returns true or false whether two ExtendedPropertyPaths are equal.
		/// </summary>
		/// <returns>True or false whether two ExtendedPropertyPaths are equal.</returns>
		public override bool IsEqual(ExtendedPropertyPath propertyPath)
		{
			PropertyName other = propertyPath as PropertyName;

            if (other != null)
            {
                PropertyName otherPropertyName = (PropertyName)propertyPath;

                // A null name on either side makes the paths unequal, even when both names are
                // null, so an unnamed PropertyName never equals another.
                if (otherPropertyName.Name == null || name == null)
                {
                    return false;
                }

                // Names are compared case-insensitively with the current culture's ToLower, so
                // "Foo" and "FOO" match when set and type also match.
                if (otherPropertyName.Name.ToLower() != name.ToLower())
                {
                    return false;
                }

                if (otherPropertyName.Set != set)
                {
                    return false;
                }

                if (otherPropertyName.Type != type)
                {
                    return false;
                }
                
                return true;
            }
            else
            {
                return false;
            }
		}

		/// <summary>
		/// Returns a String that represents the PropertyName.
		/// </summary>
		/// <returns>A String that represents the PropertyName.</returns>
		public override string ToString()
		{
            // The name is XML-escaped because it is free text placed inside an attribute; the set
            // and type come from enums and are not escaped.
            return "<t:PropertyName Set=\"" + EnumConverter.PropertySetToString(set) + "\" Name=\"" + Convert.EscapeXml(name) + "\" Type=\"" + EnumConverter.PropertyTypeToString(type) + "\" />";
		}


		public string Name
		{
			get {return name;}
			set {name = value;}			
		}

		public StandardPropertySet Set
		{
			get {return set;}
			set {set = value;}
		}

		public MapiPropertyType Type
		{
			get {return type;}
			set {type = value;}
		}
	}
}
