/*
 * Identifies a custom extended property by a numeric id inside a property set, plus a MAPI
 * property type that defaults to String. Callers set the three values through constructors or
 * properties. IsEqual compares two such paths, and ToString renders them as a text fragment built
 * from fixed pieces and the three values.
 */
namespace Independentsoft.Exchange
{
    /// <summary>
    /// Defines a custom extended property by property set id and id. 
    /// </summary>
    public class CustomPropertyId : ExtendedPropertyPath
    {
        private int id;
        private string set;
        /// <summary>
        /// Kept by the parameterless and two-argument constructors.
        /// </summary>
        private MapiPropertyType type = MapiPropertyType.String;

        public CustomPropertyId()
        {
        }

        public CustomPropertyId(int id, string set)
        {
            this.id = id;
            this.set = set;

        }
        public CustomPropertyId(int id, string set,MapiPropertyType type)
        {
            this.id = id;
            this.set = set;
            this.type = type;

        }

        public override bool IsEqual(ExtendedPropertyPath propertyPath)
        {
            // The as-test accepts CustomPropertyId and any subclass; any other
            // ExtendedPropertyPath, or null, gives false.
            if (propertyPath as CustomPropertyId != null)
            {
                CustomPropertyId extendedPropertyPath = (CustomPropertyId)propertyPath;

                // Ids and types must be equal and the sets must agree ignoring case through
                // ToLower. A null set on either side always gives false, so an instance with no
                // set is not equal even to itself. Example: id 5 with set "abc" equals id 5 with
                // set "ABC" when both types are String.
                if (extendedPropertyPath.Id == id && extendedPropertyPath.Set != null && this.set != null && extendedPropertyPath.Set.ToLower() == this.set.ToLower() && extendedPropertyPath.Type == type)
                {
                    return true;
                }
            }

            return false;
        }

        public override string ToString()
        {
            // Set passes through Util.EscapeXml, the id is written with int.ToString(), and the
            // type goes through EnumUtil.MapiPropertyTypeToString.
            return ch.hgy(4762) + Util.EscapeXml(set) + ch.hgy(4695) + id.ToString() + ch.hgy(4710) + global::EnumUtil.MapiPropertyTypeToString(type) + ch.hgy(21431);
        }

        /// <summary>
        /// Gets or sets id.
        /// </summary>
        public int Id
        {
            get { return id; }
            set { id = value; }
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
