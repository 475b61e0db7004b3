using System;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a property identifier.
	/// </summary>
	public class PropertyId : ExtendedPropertyPath
	{
		private int tag;
		/// <summary>
		/// Defaults apply when only the id constructor is used: the property set is PublicStrings
		/// and the type is String.
		/// </summary>
		private StandardPropertySet set = StandardPropertySet.PublicStrings;
		private MapiPropertyType type = MapiPropertyType.String;

		/// <summary>
		/// Initializes a new instance of the PropertyId class.
		/// </summary>
		public PropertyId()
		{		
		}

		/// <summary>
		/// Initializes a new instance of the PropertyId class using the specified identifier.
		/// </summary>
		/// <param name="id">The mandatory identifier of property. For example, 0x0037.</param>
		public PropertyId(int id)
		{
			this.tag = id;
		}

		/// <summary>
		/// Initializes a new instance of the PropertyId class using the specified identifier and property set.
		/// </summary>
		/// <param name="id">The mandatory identifier of property. For example, 0x0037.</param>
		/// <param name="set">The mandatory property set.</param>
		public PropertyId(int id, StandardPropertySet set)
		{
			this.tag = id;
			this.set = set;
		}

		/// <summary>
		/// Initializes a new instance of the PropertyId class using the specified identifier, property set and type.
		/// </summary>
		public PropertyId(int id, StandardPropertySet set, MapiPropertyType type)
		{
			this.tag = id;
			this.set = set;
			this.type = type;
		}

		/// <summary>
		/// Gets and sets the identifier of property.
		/// </summary>
		public int Id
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
			// Only another PropertyId can match; a PropertyName or PropertyTag with the same
			// values compares unequal.
			PropertyId propertyPathId = propertyPath as PropertyId;

			if(propertyPathId != null)
			{
				PropertyId p = (PropertyId)propertyPath;

				// All three parts must match, so two ids differing only in MAPI type are distinct
				// properties.
				if (p.Id == tag && p.Type == type && p.Set == set)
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
			// The id is written in decimal, unlike PropertyTag which writes hex; enum values are
			// written by their member names.
			return " <t:ExtendedFieldURI DistinguishedPropertySetId=\"" + this.set + "\" PropertyId=\"" + this.tag + "\" PropertyType=\"" + this.type + "\"/>"; 
		}
	}
}
