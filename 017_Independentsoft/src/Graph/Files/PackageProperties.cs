using System;

namespace Independentsoft.Graph.Files
{
    /// <summary>
    /// Indicates that the item is a package.
    /// </summary>
    public class PackageProperties
    {
        private readonly string type;

        /// <summary>
        /// Gets the type of package. This is a string value which can have the value oneNote.
        /// </summary>
        public string Type
        {
            get { return type; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PackageProperties" /> class.
        /// </summary>
        public PackageProperties()
        {
        }

        internal PackageProperties(Json.Parser.JsonObject e)
        {
            // Tolerates a null object, leaving Type null, unlike most sibling constructors which
            // would throw on null.
            if (e != null)
            {
                type = e.GetStringValue("type");
            }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            // Returns null when no package type was read.
            return Type;
        }
    }
}
