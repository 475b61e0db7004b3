using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Net.Mail;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents an EWS exists restriction which specifies that an item must match the EWS restriction.
    /// </summary>
    public class Exists : Restriction
    {
        private PropertyPath propertyPath;

        /// <summary>
        /// Gets or sets the property path.
        /// </summary>
        public PropertyPath PropertyPath
        {
            get { return propertyPath; }
            set { propertyPath = value; }
        }

        /// <summary>
        /// Intializes a new instance of the Exists class.
        /// </summary>
        public Exists()
        {
        }

        /// <summary>
        /// Intializes a new instance of the Exists class with the specified property path.
        /// </summary>
        /// <param name="propertyPath">Specifies the property path.</param>
        public Exists(PropertyPath propertyPath)
        {
            this.propertyPath = propertyPath;
        }

        /// <summary>
        /// Returns a String that represents the current Exists.
        /// </summary>
        /// <returns>A String that represents the current Exists.</returns>
        public override string ToString()
        {
            string xml = "";

            // Without a property path the element is omitted entirely and an empty string is
            // returned, so an unset Exists adds nothing to the enclosing filter.
            if (propertyPath != null)
            {
                xml += "<t:Exists>";
                // The path's ToString output is embedded as-is, so it must already be valid XML in
                // the types namespace.
                xml += propertyPath.ToString();
                xml += "</t:Exists>";
            }

            return xml;
        }       
    }
}
