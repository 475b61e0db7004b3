using System;
using System.Globalization;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Searches a string property value for a specified value.
	/// </summary>
    public partial class Contains : Restriction
    {
        /// <summary>
        /// The path's own ToString output is placed directly inside the Contains element.
        /// </summary>
        private PropertyPath propertyPath;
        /// <summary>
        /// The value is always kept as text. The typed constructors convert numbers, booleans and
        /// dates before storing them.
        /// </summary>
        private string value;
        /// <summary>
        /// None is the marker for leaving the ContainmentMode attribute out, not a mode that is
        /// sent to the server.
        /// </summary>
        private ContainmentMode mode = ContainmentMode.None;
        /// <summary>
        /// None is the marker for leaving the Containment attribute out.
        /// </summary>
        private ContainmentComparison comparison = ContainmentComparison.None;

        /// <summary>
        /// Initializes a new instance of the Contains class
        /// </summary>
        public Contains()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Contains class.
        /// </summary>
        /// <param name="propertyPath">The property to use in the restriction</param>
        /// <param name="value">The comparison value</param>
        public Contains(PropertyPath propertyPath, long value) : this(propertyPath, value.ToString())
        {
            
        }

        /// <summary>
        /// Initializes a new instance of the Contains class.
        /// </summary>
        /// <param name="propertyPath">The property to use in the restriction</param>
        /// <param name="value">The comparison value</param>
        /// <param name="mode">The containment mode, specifies if wildcard or case insensitive comparison will be used</param>
        public Contains(PropertyPath propertyPath, long value, ContainmentMode mode) : this(propertyPath, value.ToString(), mode)
        {

        }

        /// <summary>
        /// Initializes a new instance of the Contains class.
        /// </summary>
        /// <param name="propertyPath">The property to use in the restriction</param>
        /// <param name="value">The comparison value</param>
        /// <param name="comparison">The containment comparison, specifies exact match or containment</param>
        public Contains(PropertyPath propertyPath, long value, ContainmentComparison comparison) 
            : this(propertyPath, value.ToString(), comparison)
        {

        }

        /// <summary>
        /// Initializes a new instance of the Contains class.
        /// </summary>
        /// <param name="propertyPath">The property to use in the restriction</param>
        /// <param name="value">The comparison value</param>
        /// <param name="mode">The containment mode, specifies if wildcard or case insensitive comparison will be used</param>
        /// <param name="comparison">The containment comparison, specifies exact match or containment</param>
        public Contains(PropertyPath propertyPath, long value, ContainmentMode mode, ContainmentComparison comparison) 
            : this(propertyPath, value.ToString(), mode, comparison)
        {

        }

        /// <summary>
        /// Initializes a new instance of the Contains class.
        /// </summary>
        /// <param name="propertyPath">The property to use in the restriction</param>
        /// <param name="value">The comparison value</param>
        public Contains(PropertyPath propertyPath, double value) : this(propertyPath, value.ToString(CultureInfo.InvariantCulture))
        {

        }

        /// <summary>
        /// Initializes a new instance of the Contains class.
        /// </summary>
        /// <param name="propertyPath">The property to use in the restriction</param>
        /// <param name="value">The comparison value</param>
        /// <param name="mode">The containment mode, specifies if wildcard or case insensitive comparison will be used</param>
        public Contains(PropertyPath propertyPath, double value, ContainmentMode mode) : this(propertyPath, value.ToString(CultureInfo.InvariantCulture), mode)
        {

        }

        /// <summary>
        /// Initializes a new instance of the Contains class.
        /// </summary>
        /// <param name="propertyPath">The property to use in the restriction</param>
        /// <param name="value">The comparison value</param>
        /// <param name="comparison">The containment comparison, specifies exact match or containment</param>
        public Contains(PropertyPath propertyPath, double value, ContainmentComparison comparison) 
            : this(propertyPath, value.ToString(CultureInfo.InvariantCulture), comparison)
        {

        }

        /// <summary>
        /// Initializes a new instance of the Contains class.
        /// </summary>
        /// <param name="propertyPath">The property to use in the restriction</param>
        /// <param name="value">The comparison value</param>
        /// <param name="mode">The containment mode, specifies if wildcard or case insensitive comparison will be used</param>
        /// <param name="comparison">The containment comparison, specifies exact match or containment</param>
        public Contains(PropertyPath propertyPath, double value, ContainmentMode mode, ContainmentComparison comparison) 
            : this(propertyPath, value.ToString(CultureInfo.InvariantCulture), mode, comparison)
        {

        }

        /// <summary>
        /// Initializes a new instance of the Contains class.
        /// </summary>
        /// <param name="propertyPath">The property to use in the restriction</param>
        /// <param name="value">The comparison value</param>
        public Contains(PropertyPath propertyPath, bool value) : this(propertyPath, value.ToString().ToLower())
        {
            
        }

        /// <summary>
        /// Initializes a new instance of the Contains class.
        /// </summary>
        /// <param name="propertyPath">The property to use in the restriction</param>
        /// <param name="value">The comparison value</param>
        /// <param name="mode">The containment mode, specifies if wildcard or case insensitive comparison will be used</param>
        public Contains(PropertyPath propertyPath, bool value, ContainmentMode mode) : this(propertyPath, value.ToString().ToLower(), mode)
        {

        }

        /// <summary>
        /// Initializes a new instance of the Contains class.
        /// </summary>
        /// <param name="propertyPath">The property to use in the restriction</param>
        /// <param name="value">The comparison value</param>
        /// <param name="comparison">The containment comparison, specifies exact match or containment</param>
        public Contains(PropertyPath propertyPath, bool value, ContainmentComparison comparison) : this(propertyPath, value.ToString().ToLower(), comparison)
        {

        }

        /// <summary>
        /// Initializes a new instance of the Contains class.
        /// </summary>
        /// <param name="propertyPath">The property to use in the restriction</param>
        /// <param name="value">The comparison value</param>
        /// <param name="mode">The containment mode, specifies if wildcard or case insensitive comparison will be used</param>
        /// <param name="comparison">The containment comparison, specifies exact match or containment</param>
        public Contains(PropertyPath propertyPath, bool value, ContainmentMode mode, ContainmentComparison comparison) : this(propertyPath, value.ToString().ToLower(), mode, comparison)
        {

        }

        /// <summary>
        /// Initializes a new instance of the Contains class.
        /// </summary>
        /// <param name="propertyPath">The property to use in the restriction</param>
        /// <param name="value">The comparison value</param>
        public Contains(PropertyPath propertyPath, DateTime value) 
            : this(propertyPath, value.ToUniversalTime().ToString("yyyy-MM-ddTHH\\:mm\\:ss.fffZ", CultureInfo.InvariantCulture))
        {
            
        }

        /// <summary>
        /// Initializes a new instance of the Contains class.
        /// </summary>
        /// <param name="propertyPath">The property to use in the restriction</param>
        /// <param name="value">The comparison value</param>
        /// <param name="mode">The containment mode, specifies if wildcard or case insensitive comparison will be used</param>
        public Contains(PropertyPath propertyPath, DateTime value, ContainmentMode mode) 
            : this(propertyPath, value.ToUniversalTime().ToString("yyyy-MM-ddTHH\\:mm\\:ss.fffZ", CultureInfo.InvariantCulture), mode)
        {
            
        }

        /// <summary>
        /// Initializes a new instance of the Contains class.
        /// </summary>
        /// <param name="propertyPath">The property to use in the restriction</param>
        /// <param name="value">The comparison value</param>
        /// <param name="comparison">The containment comparison, specifies exact match or containment</param>
        public Contains(PropertyPath propertyPath, DateTime value, ContainmentComparison comparison) 
            : this(propertyPath, value.ToUniversalTime().ToString("yyyy-MM-ddTHH\\:mm\\:ss.fffZ", CultureInfo.InvariantCulture), comparison)
        {

        }

        /// <summary>
        /// Initializes a new instance of the Contains class.
        /// </summary>
        /// <param name="propertyPath">The property to use in the restriction</param>
        /// <param name="value">The comparison value</param>
        /// <param name="mode">The containment mode, specifies if wildcard or case insensitive comparison will be used</param>
        /// <param name="comparison">The containment comparison, specifies exact match or containment</param>
        public Contains(PropertyPath propertyPath, DateTime value, ContainmentMode mode, ContainmentComparison comparison) 
            : this(propertyPath, value.ToUniversalTime().ToString("yyyy-MM-ddTHH\\:mm\\:ss.fffZ", CultureInfo.InvariantCulture), mode, comparison)
        {

        }

        /// <summary>
        /// Initializes a new instance of the Contains class.
        /// </summary>
        /// <param name="propertyPath">The property to use in the restriction</param>
        /// <param name="value">The comparison value</param>
        public Contains(PropertyPath propertyPath, string value)
        {
            // The two-argument form leaves mode and comparison at None.
            this.propertyPath = propertyPath;
            this.value = value;	
        }

        /// <summary>
        /// Initializes a new instance of the Contains class with a containment mode; the comparison stays None.
        /// </summary>
        public Contains(PropertyPath propertyPath, string value, ContainmentMode mode) : this(propertyPath, value, mode, ContainmentComparison.None)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Contains class with a containment comparison; the mode stays None.
        /// </summary>
        public Contains(PropertyPath propertyPath, string value, ContainmentComparison comparison) : this(propertyPath, value, ContainmentMode.None, comparison)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Contains class.
        /// </summary>
        /// <param name="propertyPath">The property to use in the restriction</param>
        /// <param name="value">The comparison value</param>
        /// <param name="mode">The containment mode, specifies if wildcard or case insensitive comparison will be used</param>
        /// <param name="comparison">The containment comparison, specifies exact match or containment</param>
        public Contains(PropertyPath propertyPath, string value, ContainmentMode mode, ContainmentComparison comparison)
        {
            // All four values are stored as given. There is no check for a null path or value;
            // ToString handles those.
            this.propertyPath = propertyPath;
            this.value = value;
            this.mode = mode;
            this.comparison = comparison;
        }

        /// <summary>
        /// Returns an empty string when either the property path or the value is null, so an
        /// incomplete restriction adds nothing to a query.
        /// </summary>
        public override string ToString()
        {
            string xml = "";
            string modeXml = "";

            // A mode or comparison left at None is left out as an attribute, so the server's
            // default matching applies.
            if (mode != ContainmentMode.None)
            {
                modeXml = modeXml + " ContainmentMode=\"" + EnumUtil.ToString(mode) + "\"";
            }

            if (comparison != ContainmentComparison.None)
            {
                modeXml = modeXml + " Containment=\"" + EnumUtil.ToString(comparison) + "\"";
            }

            string elementXml = "";

            if (propertyPath != null && value != null)
            {
                // Output shape: <Contains ContainmentMode="..." Containment="..."> followed by the
                // property path, then <Constant Value="..."/>, then the closing tag.
                elementXml = elementXml + "<" + RestrictionElement.Contains + modeXml + ">";
                elementXml = elementXml + propertyPath.ToString();
                // The value sits in an attribute, so it is escaped. Wildcards or other characters
                // in it are sent as they are, apart from XML escaping.
                elementXml = elementXml + "<" + RestrictionElement.Constant + " Value=\"" + Util.EscapeXml(value) + "\"/>";
                xml = elementXml + "</" + RestrictionElement.Contains + ">";
            }

            return xml;
        }
		
		/// <summary>
        /// Gets or sets the property to use in the restriction.
        /// </summary>
        public PropertyPath PropertyPath 
        {
            get { return propertyPath; }
            set { propertyPath = value; }
        }

        /// <summary>
        /// Gets or sets the comparison value.
        /// </summary>
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        /// Gets or sets a ContainmentMode value that indicates whether to perform the comparison case-insensitive, how to interpret the Value property, and how wildcard characters in that property are treated. 
        /// </summary>
        public ContainmentMode Mode 
        {
            get { return mode; }
            set { mode = value; }
        }

        /// <summary>
        /// Gets or sets a ContainmentComparison value that indicates whether Value is a separate whole entity, or whether its matches may be part of a larger entity. 
        /// </summary>
        public ContainmentComparison Comparison 
        {
            get { return comparison; }
            set { comparison = value; }
        }
    }
}
