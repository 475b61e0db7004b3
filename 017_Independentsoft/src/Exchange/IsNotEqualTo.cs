using System;
using System.Globalization;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Is not equal to restriction type.
    /// </summary>
    public class IsNotEqualTo : Restriction
    {
        private string name;
        private string val;

        /// <summary>
        /// Creates a new is not equal to restriction.
        /// </summary>
        /// <param name="propertyPath">The property path. Find property path definitions <see cref="http://msdn.microsoft.com/en-us/library/ee159711(EXCHG.80).aspx"/></param>
        /// <param name="value">The value.</param>
        public IsNotEqualTo(PropertyPath propertyPath, long value)
            : this(propertyPath, value.ToString())
        {
        }

        /// <summary>
        /// Creates a new is not equal to restriction.
        /// </summary>
        /// <param name="propertyPath">The property path. Find property path definitions <see cref="http://msdn.microsoft.com/en-us/library/ee159711(EXCHG.80).aspx"/></param>
        /// <param name="value">The value.</param>
        public IsNotEqualTo(PropertyPath propertyPath, double value)
            : this(propertyPath, value.ToString(CultureInfo.InvariantCulture))
        {
        }

        /// <summary>
        /// Creates a new is not equal to restriction.
        /// </summary>
        /// <param name="propertyPath">The property path. Find property path definitions <see cref="http://msdn.microsoft.com/en-us/library/ee159711(EXCHG.80).aspx"/></param>
        /// <param name="value">The value.</param>
        public IsNotEqualTo(PropertyPath propertyPath, bool value)
            : this(propertyPath, value.ToString().ToLower())
        {
        }

        /// <summary>
        /// Creates a new is not equal to restriction.
        /// </summary>
        /// <param name="propertyPath">The property path. Find property path definitions <see cref="http://msdn.microsoft.com/en-us/library/ee159711(EXCHG.80).aspx"/></param>
        /// <param name="value">The value.</param>
        public IsNotEqualTo(PropertyPath propertyPath, DateTime value)
            : this(propertyPath, value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss.00Z", CultureInfo.InvariantCulture))
        {
        }

        /// <summary>
        /// Creates a new is not equal to restriction.
        /// </summary>
        /// <param name="propertyPath">The property path. Find property path definitions <see cref="http://msdn.microsoft.com/en-us/library/ee159711(EXCHG.80).aspx"/></param>
        /// <param name="value">The value.</param>
        public IsNotEqualTo(PropertyPath propertyPath, string value)
        {
            // If either argument is null, both fields stay null and ToString returns an empty
            // string, so the restriction silently contributes nothing to the query.
            if(propertyPath != null && value != null)
            {
                name = propertyPath.ToString();
                // The value is XML-encoded and wrapped as a constant, so quotes or angle brackets
                // in user text cannot break the attribute.
                val = "<t:Constant Value=\"" + Util.EscapeXml(value) + "\"/>";
            }
        }

        /// <summary>
        /// Creates a new is not equal to restriction.
        /// </summary>
        /// <param name="propertyPath1">The first property path. Find property path definitions <see cref="http://msdn.microsoft.com/en-us/library/ee159711(EXCHG.80).aspx"/></param>
        /// <param name="propertyPath2">The second property path. Find property path definitions <see cref="http://msdn.microsoft.com/en-us/library/ee159711(EXCHG.80).aspx"/></param>
        public IsNotEqualTo(PropertyPath propertyPath1, PropertyPath propertyPath2)
        {
            // A null path on either side leaves the restriction empty rather than throwing,
            // matching the string overload.
            if(propertyPath1 != null && propertyPath2 != null)
            {
                name = propertyPath1.ToString();
                // The second path is written as-is, not wrapped in a constant, so the server
                // compares two fields of the same item.
                val = propertyPath2.ToString();
            }
        }

        /// <summary>
        /// Produces a fragment with the first path followed by the compared path or constant; the
        /// order inside IsNotEqualTo matters to the schema.
        /// </summary>
        public override string ToString()
        {
            string xml = "";

            // Both fields are set together or not at all, so this check separates a built
            // restriction from one given null input.
            if(name != null && val != null)
            {
                xml += "<t:IsNotEqualTo>";
                xml += name;
                xml += "<t:FieldURIOrConstant>";
                xml += val;
                xml += "</t:FieldURIOrConstant>";
                xml += "</t:IsNotEqualTo>";
            }

            return xml;
        }
    }
}
