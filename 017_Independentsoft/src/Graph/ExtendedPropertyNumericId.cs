/*
 * Identifies an extended property by a number within a property set, with Type defaulting to
 * String. ToString gives the type text, a colon, the set, " Id " and the number in invariant
 * culture, so Set "S" with Id 42 ends in ":S Id 42".
 */
using System;
using System.Globalization;

namespace Independentsoft.Graph
{
	public class ExtendedPropertyNumericId : ExtendedPropertyId
	{
		public int Id = 0;
        public  string Set;
		public  ExtendedPropertyType Type = ExtendedPropertyType.String;

        public ExtendedPropertyNumericId()
        {
        }

		public ExtendedPropertyNumericId(int id, string set, ExtendedPropertyType type)
		{
			this.Id = id;
            this.Set = set;
			this.Type = type;
		}

        public override string ToString()
        {
            return GraphConverter.ToString(Type) + ":" + Set + " Id " + Id.ToString(CultureInfo.InvariantCulture);
        }
    }
}
