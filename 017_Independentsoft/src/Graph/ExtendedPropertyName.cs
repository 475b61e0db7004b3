/*
 * Identifies an extended property by a name within a property set, with Type defaulting to String.
 * ToString joins the type text, a colon, the set, " Name " and the name.
 */
using System;

namespace Independentsoft.Graph
{
	public class ExtendedPropertyName : ExtendedPropertyId
	{
		public  string Name;
		public  string Set;
		public  ExtendedPropertyType Type = ExtendedPropertyType.String;

        public ExtendedPropertyName()
        {
        }

		public ExtendedPropertyName(string name, string set, ExtendedPropertyType type)
		{
			this.Name = name;
            this.Set = set;
			this.Type = type;
		}

        public override string ToString()
        {
            return GraphConverter.ToString(Type) + ":" + Set + " Name " + Name;
        }
    }
}
