using System.Collections.Generic;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// A list of extended properties.
	/// </summary>
	public class ExtendedPropertyList : List<ExtendedProperty>
	{
        /// <summary>
		/// Gets the first ExtendedProperty object in list at the specified property path (PidTag).
		/// </summary>
		/// <param name="propertyPath">Property path (PidTag).</param>
		/// <returns>ExtendedProperty object for the specified property path (PidTag) as an ExtendedProperty object. </returns>
		public ExtendedProperty this[ExtendedPropertyPath propertyPath]
		{
			// Linear scan returning the first match, so with duplicate paths later entries are
			// never returned; null entries and entries without a path are skipped.
			get
			{
				for (int i = 0; i < this.Count; i++)
				{
					if (this[i] != null && this[i].PropertyPath != null && this[i].PropertyPath.IsEqual((ExtendedPropertyPath)propertyPath))
					{
						return this[i];
					}
				}

                // No match gives null rather than throwing, unlike the integer indexer.
                return null;
			}
		}
	}
}
