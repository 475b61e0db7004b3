using System;
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>Describes what properties of a persona item to load.</summary>
    public class PersonaShape
    {
		ShapeType type;
		/// <summary>
		/// A new list is created here so that the type-only and parameterless constructors still
		/// expose a non-null PropertyPaths.
		/// </summary>
		IList<PropertyPath> propertyPaths = new List<PropertyPath>();

		/// <summary>Creates new instance of PersonaShape.</summary>
		public PersonaShape()
		{
			//do nothing
		}

		/// <summary>Creates new instance of PersonaShape.</summary>
		/// <param name="type">Specifies the type of response that is desired from a persona query.</param>
        public PersonaShape(ShapeType type)
        {
            this.type = type;
        }

		/// <summary>Creates new instance of PersonaShape.</summary>
		/// <param name="propertyPaths">Represents a list of properties to return in a response.</param>
        public PersonaShape(IList<PropertyPath> propertyPaths)
        {
            // The caller's list is kept by reference, not copied. Later changes to it, or a null
            // passed here, show up in ToString.
            this.propertyPaths = propertyPaths;
        }

		/// <summary>Creates new instance of PersonaShape.</summary>
		/// <param name="type">Specifies the type of response that is desired from a persona query.</param>
		/// <param name="propertyPaths">Represents a list of properties to return in a response.</param>
        public PersonaShape(ShapeType type, IList<PropertyPath> propertyPaths)
        {
            this.type = type;
            this.propertyPaths = propertyPaths;
        }

		/// <summary>Converts current object to string.</summary>
		public override string ToString()
		{
			// The Type element is always written, so a shape built without a type sends
			// default(ShapeType).
			String returnValue =	
			"<PersonaShape>" +
			"<Type>" + d.awo(type) + "</Type>";

			// A null or empty list omits AdditionalProperties entirely. Each path's ToString must
			// yield its own XML fragment, because nothing here escapes or wraps it.
			if(propertyPaths != null && propertyPaths.Count > 0)
			{
				returnValue += "<AdditionalProperties>";

				for(int i = 0; i < propertyPaths.Count; i++)
				{
					returnValue += propertyPaths[i].ToString();
				}

				returnValue += "</AdditionalProperties>";
			}

            returnValue += "</PersonaShape>";
			return returnValue;
		}

		/// <summary>Specifies the type of response that is desired from a persona query.</summary>
		public ShapeType Type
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

		/// <summary>Represents a list of properties to return in a response.</summary>
		public IList<PropertyPath> PropertyPaths
		{
			get
			{
				// This returns the live list, so callers add paths through it. There is no setter;
				// the list is replaced only through a constructor.
				return propertyPaths;
			}
		}
    }
}
