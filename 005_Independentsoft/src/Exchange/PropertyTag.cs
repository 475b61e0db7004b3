using System;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// PropertyTag is a path that specifies an extended MAPI property by using the numeric property tag.
	/// </summary>
	public class PropertyTag : ExtendedPropertyPath
	{
		private int tag;
        private MapiPropertyType type = MapiPropertyType.String;

		/// <summary>
		/// Initializes a new PropertyTag.
		/// </summary>
		public PropertyTag()
		{
			
		}

        /// <summary>
        /// Initializes a new PropertyTag.
        /// </summary>
        public PropertyTag(long tag)
        {
            // Takes the high 16 bits of a full tag as the id. For example, 0x0037001F gives tag
            // 0x37, and the low 16 bits give the type.
            this.tag = (int)((tag & 0xFFFF0000) >> 16);
            this.type = Convert.ToType(tag);
        }
        
		/// <summary>
		/// Initializes a new PropertyTag with specified tag and type.
		/// </summary>
        /// <param name="tag">The seven high-order (hexadecimal) digits of the MAPI property tag. The full name of the MAPI property can be created by concatenating this value with the value of the Type attribute, along with a preceding 0x hexadecimal symbol.</param>
        /// <param name="type">The type of the property value. The MapiPropertyType enumeration contains values that identify specific property types so that they can be included in the MAPI property's full name.</param>
		public PropertyTag(int tag, MapiPropertyType type)
		{
			// The tag is stored as given, with no masking, so the caller passes the id part only,
			// not the full tag.
			this.tag = tag;
			this.type = type;
		}

		/// <summary>
		/// Returns true or false whether two ExtendedPropertyPaths are equal.
		/// </summary>
		/// <returns>True or false whether two ExtendedPropertyPaths are equal.</returns>
		public override bool IsEqual(ExtendedPropertyPath propertyPath)
		{
			PropertyTag other = propertyPath as PropertyTag;

            if (other != null)
            {
                PropertyTag otherPropertyTag = (PropertyTag)propertyPath;

                if (otherPropertyTag.Tag != tag)
                {
                    return false;
                }

                if (otherPropertyTag.Type != type)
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
		/// Returns a String that represents the PropertyTag.
		/// </summary>
		/// <returns>A String that represents the PropertyTag.</returns>
		public override string ToString()
		{
			// Written in uppercase hex with a 0x prefix. For example, tag 55 is written as
			// Tag="0x37".
			return "<t:PropertyTag Tag=\"0x" + tag.ToString("X") + "\" Type=\"" + EnumConverter.PropertyTypeToString(type) + "\" />";
		}

		public int Tag
		{
			get {return tag;}
			set {tag = value;}
		}


		public MapiPropertyType Type
		{
			get {return type;}
			set {type = value;}
		}
	}
}
