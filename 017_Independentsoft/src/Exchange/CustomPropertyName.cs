/*
 * Identifies a custom extended property by a string name inside a property set, plus a MAPI
 * property type that defaults to String. Values come in through constructors or setters. IsEqual
 * compares two named paths, and ToString renders one as a text fragment. It mirrors the numeric-id
 * path, but the name replaces the integer in both the comparison and the output.
 */
namespace Independentsoft.Exchange
{
    /// <summary>
    /// Defines a custom extended property by Property name.
    /// </summary>
    public class CustomPropertyName : ExtendedPropertyPath
    {
        private string name;
        private string set;
        private MapiPropertyType type = MapiPropertyType.String;

        public CustomPropertyName()
        {
        }

        public CustomPropertyName(string name)
        {
            // Leaves set null, so IsEqual returns false for this instance until Set is assigned.
            this.name = name;
        }

        public CustomPropertyName(string name, string set)
        {
            this.name = name;
            this.set = set;
        }

        public CustomPropertyName(string name, string set,MapiPropertyType type)
        {
            this.name = name;
            this.set = set;
            this.type = type;
        }

        public override bool IsEqual(ExtendedPropertyPath propertyPath)
        {
            if (propertyPath as CustomPropertyName != null)
            {
                CustomPropertyName extendedPropertyPath = (CustomPropertyName)propertyPath;

                // Name and set must both be non-null on each side and equal ignoring case through
                // ToLower, and the types must be equal. Example: "Color" in set "abc" matches
                // "COLOR" in set "ABC" with the same type, but not the same pair with a different
                // type.
                if (extendedPropertyPath.Name != null && this.name != null && extendedPropertyPath.Name.ToLower() == this.name.ToLower() && extendedPropertyPath.Set != null && this.set != null && extendedPropertyPath.Set.ToLower() == this.set.ToLower() && extendedPropertyPath.Type == type)
                {
                    return true;
                }
            }

            return false;
        }

        public override string ToString()
        {
            // Both set and name pass through Util.EscapeXml, while the type is converted by
            // EnumUtil.MapiPropertyTypeToString.
            return ch.hgy(4762) + Util.EscapeXml(set) + ch.hgy(4678) + Util.EscapeXml(name) + ch.hgy(4710) + global::EnumUtil.MapiPropertyTypeToString(type) + ch.hgy(21431);
        }

        /// <summary>
        /// Gets or sets property name.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets property set.
        /// </summary>
        public string Set
        {
            get { return set; }
            set { set = value; }
        }

        /// <summary>
        /// Gets or sets property type.
        /// </summary>
        public MapiPropertyType Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
