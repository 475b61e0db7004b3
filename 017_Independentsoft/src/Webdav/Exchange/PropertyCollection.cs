/*
 * Keeps Property objects in insertion order on top of CollectionBase, with typed access by
 * position and a lookup by name and namespace. Contains, IndexOf and Remove compare by reference,
 * since Property does not override Equals.
 */
using System;
using System.Collections;

namespace Independentsoft.Webdav.Exchange
{
	public class PropertyCollection : System.Collections.CollectionBase
	{
		public PropertyCollection()
		{	
		}

		/// <summary>
		/// Items are joined with ", " and no separator follows the last one.
		/// </summary>
		public override string ToString()
		{
			string s = "";

			for(int i = 0; i < List.Count; i++)
			{
				Property property = (Property)List[i];

				s += property.ToString();

				if (i < List.Count - 1)
				{
					s += ", ";
				}
			} 

			return s;
		}
				
		public void CopyTo(Property[] property, int index)
		{
			List.CopyTo(property, index);
		}

		public Property this[int index]
		{
			get
			{
				return(Property)List[index];
			}
			set
			{
				List[index] = value;
			}	
		}

		/// <summary>
		/// A linear scan returns the first item whose name and namespace both equal the key
		/// exactly, case-sensitive, or null when none match.
		/// </summary>
		public Property this[PropertyName propertyName] 
		{
			get 
			{
				for(int i = 0; i < List.Count; i++)
				{		
					Property property = (Property)List[i];

					if(propertyName.Name.Equals(property.Name))
					{
						if(propertyName.Namespace.Equals(property.Namespace))
						{
							return property;
						}
					}
				}

				return null; 
			}
		}

		public void Insert(int index, Property property)
		{
			List.Insert(index, property);
		}

		public void Remove(Property property)
		{
			List.Remove(property);
		}

		public bool Contains(Property property)
		{
			return List.Contains(property);
		}

		public int IndexOf(Property property)
		{
			return List.IndexOf(property);
		}

		/// <summary>
		/// The count is read once before the loop, so adding a collection to itself doubles it
		/// instead of looping forever. The result is the new total, unlike Add(Property), which
		/// returns the index of the new item.
		/// </summary>
		public int Add(PropertyCollection collection)
		{
			int count = collection.Count;
			for(int i = 0; i < count; i++)
			{
				List.Add(collection[i]);
			}

			return List.Count;
		}

		public int Add(Property property)
		{
			return List.Add(property);
		}
	}
}
