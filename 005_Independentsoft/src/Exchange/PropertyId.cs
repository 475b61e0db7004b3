using System;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// PropertyId is a path that uses a property's 16-bit integer identifier to specify an extended MAPI property.
	/// </summary>
	public class PropertyId : ExtendedPropertyPath
	{
		private int id;
        /// <summary>
        /// Defaults match those of PropertyName, so a PropertyId built with only an id is written
        /// with the PublicStrings set and the String type.
        /// </summary>
        private StandardPropertySet set = StandardPropertySet.PublicStrings;
        private MapiPropertyType type = MapiPropertyType.String;

		/// <summary>
		/// Initializes a new PropertyId.
		/// </summary>
		public PropertyId()
		{
			
		}

		/// <summary>
		/// Initializes a new PropertyId with specified property unique identifier.
		/// </summary>
		/// <param name="id">A 16-bit integer property ID. The Id attribute specifies the property ID that will be defined on a PropertyTag element.</param>
		public PropertyId(int id)
		{
			this.id = id; 
		}

		/// <summary>
		/// Initializes a new PropertyId with specified property unique identifier and property set.
		/// </summary>
		/// <param name="id">A 16-bit integer property ID. The Id attribute specifies the property ID that will be defined on a PropertyTag element.</param>
		/// <param name="set">A property set value. The Set attribute tells the response service which property set to use.</param>
		public PropertyId(int id, StandardPropertySet set)
		{
			this.id = id;
			this.set = set;
		}

		/// <summary>
		/// Returns true or false whether two ExtendedPropertyPaths are equal.
		/// </summary>
		/// <returns>True or false whether two ExtendedPropertyPaths are equal.</returns>
		public override bool IsEqual(ExtendedPropertyPath propertyPath)
		{
			// The type test and the cast below check the same thing; a null or non-PropertyId
			// argument falls through to false.
			PropertyId other = propertyPath as PropertyId;

            if (other != null)
            {
                PropertyId otherPropertyId = (PropertyId)propertyPath;

                if (otherPropertyId.Id != id)
                {
                    return false;
                }

                if (otherPropertyId.Set != set)
                {
                    return false;
                }

                // Type takes part in equality, so two paths with the same id and set but different
                // value types are not equal.
                if (otherPropertyId.Type != type)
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
		/// Returns a String that represents the PropertyId.
		/// </summary>
		/// <returns>A String that represents the PropertyId.</returns>
		public override string ToString()
		{
            // Id is written in decimal, unlike PropertyTag, which writes its tag as hex. The set
            // and type go through EnumConverter, so they must be values it can map.
            return "<t:PropertyId Set=\"" + EnumConverter.PropertySetToString(set) + "\" Id=\"" + id + "\" Type=\"" + EnumConverter.PropertyTypeToString(type) + "\" />";
		}


		/// <summary>
		/// No range check is made here; a value outside 16 bits is written to the XML as it is.
		/// </summary>
		public int Id
		{
			get {return id;}
			set {id = value;}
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
