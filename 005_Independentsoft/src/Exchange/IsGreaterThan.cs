using System;
using System.Globalization;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Contains a property path and value. The restriction is satisfied if the property is greater than the value specified.
    /// </summary>              
    public class IsGreaterThan : Restriction
    {
        private string fieldURI;
        private string value;

        /// <summary>
        /// Creates new IsGreaterThan instance.
        /// </summary>
        /// <param name="propertyPath">Specifies a property path to the property.</param>
        /// <param name="value">The value to compare with the property value.</param>
        public IsGreaterThan(PropertyPath propertyPath, long value)
            : this(propertyPath, value.ToString())
        {
        }

        /// <summary>
        /// Creates new IsGreaterThan instance.
        /// </summary>
        /// <param name="propertyPath">Specifies a property path to the property.</param>
        /// <param name="value">The value to compare with the property value.</param>
        public IsGreaterThan(PropertyPath propertyPath, double value)
            : this(propertyPath, value.ToString(CultureInfo.InvariantCulture))
        {
        }

        /// <summary>
        /// Creates new IsGreaterThan instance.
        /// </summary>
        /// <param name="propertyPath">Specifies a property path to the property.</param>
        /// <param name="value">The value to compare with the property value.</param>
        public IsGreaterThan(PropertyPath propertyPath, bool value)
            : this(propertyPath, value.ToString().ToLower())
        {
        }

        /// <summary>
        /// Creates new IsGreaterThan instance.
        /// </summary>
        /// <param name="propertyPath">Specifies a property path to the property.</param>
        /// <param name="value">The value to compare with the property value.</param>
        public IsGreaterThan(PropertyPath propertyPath, DateTime value)
            : this(propertyPath, value.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture))
        {
        }

        /// <summary>
        /// Creates new IsGreaterThan instance.
        /// </summary>
        /// <param name="propertyPath">Specifies a property path to the property.</param>
        /// <param name="value">The value to compare with the property value.</param>
        public IsGreaterThan(PropertyPath propertyPath, string value)
        {
            // If either argument is null, both fields stay null and ToString yields an empty
            // string instead of a partial element.
            if (propertyPath != null && value != null)
            {
                fieldURI = propertyPath.ToString();
                // The constant is attribute-encoded, so quotes or angle brackets in the value
                // cannot break the surrounding XML.
                this.value = "<t:Constant Value=\"" + AuxiliaryFunctions.EncodeXmlAttribute(value) + "\" />";
            }
        }

        /// <summary>
        /// Creates new IsGreaterThan instance.
        /// </summary>
        /// <param name="propertyPath1">Specifies a property path that contains unindexed properties to be compared.</param>
        /// <param name="propertyPath2">Specifies a property path that contains unindexed properties to be compared.</param>
        public IsGreaterThan(PropertyPath propertyPath1, PropertyPath propertyPath2)
        {
            if (propertyPath1 != null && propertyPath2 != null)
            {
                fieldURI = propertyPath1.ToString();
                // The second path's XML is used directly as the operand, with no Constant wrapper,
                // so one property is compared against another.
                value = propertyPath2.ToString();
            }
        }

        /// <summary>
        /// Converts IsGreaterThan to XML string.
        /// </summary>
        /// <returns>XML string</returns>
        public override string ToString()
        {
            string element = "";

            // Both parts are required, so a restriction built from null input serialises to an
            // empty string.
            if (fieldURI != null && value != null)
            {
                element += "<t:IsGreaterThan>";
                element += fieldURI;
                element += "<t:FieldURIOrConstant>";
                element += value;
                element += "</t:FieldURIOrConstant>";
                element += "</t:IsGreaterThan>";
            }

            return element;
        }
    }
}
