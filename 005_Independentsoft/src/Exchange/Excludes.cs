using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Net.Mail;

namespace Independentsoft.Exchange
{    
    /// <summary>
    /// Represents an EWS exclude restriction which specifies that an item does not match the EWS restriction.
    /// </summary>
    public class Excludes : Restriction
    {
        private PropertyPath propertyPath;
        private string bitmask;

        /// <summary>
        /// Gets or sets the property path.
        /// </summary>
        public PropertyPath PropertyPath
        {
            get { return propertyPath; }
            set { propertyPath = value; }
        }

        /// <summary>
        /// Gets or sets the bitmask.
        /// </summary>
        public string Bitmask
        {
            get { return bitmask; }
            set { bitmask = value; }
        }

        /// <summary>
        /// Intializes a new instance of the Excludes class.
        /// </summary>
        public Excludes()
        {
        }

        /// <summary>
        /// Intializes a new instance of the Excludes class with the specified property path.
        /// </summary>
        /// <param name="propertyPath">Specifies the property path.</param>
        public Excludes(PropertyPath propertyPath)
        {
            this.propertyPath = propertyPath;
        }

        /// <summary>
        /// Intializes a new instance of the Excludes class with the specified property path and bitmask.
        /// </summary>
        /// <param name="propertyPath">Specifies the property path.</param>
        /// <param name="bitmask">Specifies the bitmask.</param>
        public Excludes(PropertyPath propertyPath, string bitmask)
        {
            this.propertyPath = propertyPath;
            this.bitmask = bitmask;
        }

        /// <summary>
        /// Returns a String that represents the current Excludes.
        /// </summary>
        /// <returns>A String that represents the current Excludes.</returns>
        public override string ToString()
        {
            // Building an empty string first means an incomplete restriction yields "" rather than
            // null, so callers can concatenate the result without null checks.
            string xml = "";

            // Both the property path and the bitmask must be set; if either is null the
            // restriction writes an empty string, so a filter built from it quietly drops this
            // condition instead of failing.
            if (propertyPath != null && bitmask != null)
            {
                xml += "<t:Excludes>";
                xml += propertyPath.ToString();
                // The bitmask is escaped through Parser.Encode because it is user-supplied text
                // placed inside the Value attribute; the property path is assumed to produce its own
                // well-formed XML.
                xml += "<t:Bitmask Value=\"" + Parser.Encode(bitmask) + "\" />";
                xml += "</t:Excludes>";
            }

            return xml;
        }      
    }
}
