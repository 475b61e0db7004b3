using System.Collections.Generic;

namespace Independentsoft.Webdav.Exchange
{
    /// <summary>Webdav resource</summary>
    public class ResourceInfo
    {
        private string address;
        /// <summary>
        /// Created with the instance and exposed without a setter, so callers fill this same
        /// collection rather than replacing it.
        /// </summary>
        private PropertyCollection properties = new PropertyCollection();

        public ResourceInfo()
        {

        }

        /// <summary>Gets or sets URL of the resource</summary>
        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        /// <summary>Gets a collection of properties.List of properties that contains resources found as the result of a search operation.</summary>
        public PropertyCollection Properties
        {
            get { return properties; }
        }
    }
}
