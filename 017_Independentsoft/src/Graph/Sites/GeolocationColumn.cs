namespace Independentsoft.Graph.Sites
{
    
    /// <summary>
    /// Has no settings of its own. Both create and update produce the same fixed member.
    /// </summary>
    public class GeolocationColumn : Column
    {

        public GeolocationColumn()
        {
        }

        /// <summary>
        /// Returns JSON representation of the value.
        /// </summary>
        /// <returns>JSON representation of the value.</returns>
		public override string ToCreateJson()
        {
			// Unlike the other column types, this returns a complete "name":{} member rather than
			// a body that ends in a brace.
			return "\"" + "geolocation" + "\":" + "{}";
        }

        /// <summary>
        /// Returns JSON representation of the value.
        /// </summary>
        /// <returns>JSON representation of the value.</returns>
		public override string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Returns JSON representation of the value.
        /// </summary>
        /// <returns>JSON representation of the value.</returns>
		public override string ToUpdateJson(System.Collections.Generic.IList<string> propertyNames)
        {
			// propertyNames is ignored, so the output is identical to ToCreateJson.
			return "\"" + "geolocation" + "\":" + "{}";
        }
    }
}
