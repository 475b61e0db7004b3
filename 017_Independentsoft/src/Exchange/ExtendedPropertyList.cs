/*
 * Adds a lookup by extended property path to a plain list of ExtendedProperty objects.
 */
using System.Collections.Generic;

namespace Independentsoft.Exchange
{
    public class ExtendedPropertyList : List<ExtendedProperty>
    {
        public ExtendedProperty this[ExtendedPropertyPath propertyPath]
        {
            get 
            {
                for (int i = 0; i < Count; i++)
                {
                    if (base[i] != null)
                    {
                        if (base[i].PropertyPath != null)
                        {
                            // Matching uses IsEqual, and entries that are null or have no path are
                            // skipped; the first match wins and null is returned when nothing
                            // matches.
                            if (base[i].PropertyPath.IsEqual(propertyPath) == true)
                            {
                                return base[i];
                            }
                        }
                    }
                }

                return null; 
            }
        }
    }
}
