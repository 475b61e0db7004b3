/*
 * Serializes a Boolean column type, which carries no settings, as the fixed fragment
 * "\"boolean\":{}," for both create and update requests.
 */
namespace Independentsoft.Graph.Sites
{
    public class BooleanColumn : Column
	{
        public BooleanColumn()
        {
        }

        public override string ToCreateJson()
        {
            return "\"boolean\":{},";
        }

        public override string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// The property list is ignored because there is nothing to select.
        /// </summary>
        public override string ToUpdateJson(System.Collections.Generic.IList<string> propertyNames)
        {
            return "\"boolean\":{},";
        }
	}
}
