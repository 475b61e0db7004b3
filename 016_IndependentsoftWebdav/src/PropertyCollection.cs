/*
 * Holds Property objects in a typed list built on CollectionBase. Properties can be found by
 * position, or by a PropertyName through a linear search on Name and Namespace. Add can append a
 * single property or every item of another collection.
 */
using System;
using System.Collections;

namespace Independentsoft.Webdav
{
    public class PropertyCollection : CollectionBase
    {
        public PropertyCollection()
		{
		}

        /// <summary>
        /// Joins each property's own ToString with ", " and nothing at the ends. Three properties
        /// give "a, b, c", and an empty collection gives an empty string.
        /// </summary>
        public override String ToString()
        {
            String result = "";

            for (int i = 0; i < List.Count; i++)
            {
                Property property = (Property)List[i];

                result += property.ToString();

                if (i < List.Count - 1)
                {
                    result += ", ";
                }
            }

            return result;
        }

		public void CopyTo(Property[] property, int index)
		{
			List.CopyTo(property, index); 
		}
		
		public Property this[int index]  
		{
			get 
			{
				return (Property)List[index];
			}
			set
			{
				List[index] = value ;
			}
		}

        /// <summary>
        /// Returns the first property whose Name and Namespace both match, or null when none does.
        /// Duplicates after the first match are never reached.
        /// </summary>
        public Property this[PropertyName propertyName]
        {
            get
            {
                for (int i = 0; i < List.Count; i++)
                {
                    Property property = (Property)List[i];

                    if ((propertyName.Name.Equals(property.Name)) && (propertyName.Namespace.Equals(property.Namespace)))
                    {
                        return property;
                    }
                }

                return null;
            }
        }
		
		public void Insert(int index,Property property)
		{
			List.Insert(index, property); 
		}

		public void Remove(Property property)
		{
			List.Remove(property);
        }

		public bool Contains(Property property)
		{
			return(List.Contains(property));
		}

		public int IndexOf(Property property)
		{
			return(List.IndexOf(property));
		}

        /// <summary>
        /// Items are appended in order, and the return value is the new total count, not an index.
        /// </summary>
        public int Add(PropertyCollection collection)
        {
            int count = collection.Count;
            for (int i = 0; i < count; i++)
            {
                List.Add(collection[i]);
            }

            return List.Count;
        }

		public int Add(Property property)
		{
			return(List.Add(property));
		}
	}    
}
