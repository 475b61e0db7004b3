using System;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a property tag.
	/// </summary>
	public class PropertyTag : ExtendedPropertyPath
	{
		private int tag;
		private MapiPropertyType type = MapiPropertyType.String;

		/// <summary>
		/// Initializes a new instance of the PropertyTag class.
		/// </summary>
		public PropertyTag()
		{		
		}

		/// <summary>
		/// Initializes a new instance of the PropertyTag class using the specified 32-bit number.
		/// </summary>
		/// <param name="tag">The mandatory 32-bit number.</param>
		public PropertyTag(long tag)
		{
			// Keeps the upper 16 bits of the 32-bit tag as the property id; the lower 16 bits
			// carry the type. For example 0x0037001F gives id 0x0037.
			this.tag = (int)((tag & 0xFFFF0000) >> 16);
			// The type is taken from the same full tag, so both fields come from one value.
			this.type = PropertyHelper.GetMapiPropertyType(tag);
		}

		/// <summary>
		/// Initializes a new instance of the PropertyTag class using the specified tag and type.
		/// </summary>
		/// <param name="tag">The mandatory tag.</param>
		/// <param name="type">The mandatory type of property.</param>
		public PropertyTag(int tag, MapiPropertyType type)
		{
			this.tag = tag;
			this.type = type;
		}

		/// <summary>
		/// Gets and sets the tag.
		/// </summary>
		public int Tag
		{
			get
			{
				return tag;
			}

			set
			{
				tag = value;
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
			// Only another PropertyTag can match; there is no property set to compare.
			PropertyTag propertyPathTag = propertyPath as PropertyTag;

			if(propertyPathTag != null)
			{
				PropertyTag p = (PropertyTag)propertyPath;

				if (p.Tag == tag && p.Type == type)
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
			// Written as at least four lowercase hex digits with a 0x prefix, so 55 becomes
			// "0x0037".
			return " <t:ExtendedFieldURI PropertyTag=\"" + "0x" + this.tag.ToString("x4") + "\" PropertyType=\"" + this.type + "\"/>"; 
		}
	}
}
