namespace Independentsoft.Webdav.Exchange
{
    /// <summary>Each property change appears in a subsequent request as a <response> element that specifies the WebDAV URL to which the property change applies, and a <propstat> element that specifies the property and its new value.</summary>
    public class ReplicatedResource
    {
        private string address;
        private string description;
        private string status;
        /// <summary>
        /// The changed properties reported for this address. This stays null until it is assigned.
        /// </summary>
        private Property[] property;
        private Independentsoft.Webdav.Exchange.Replication.ChangeType changeType;

        /// <summary>Initializes a new instance of the ReplicatedResource class.</summary>
        public ReplicatedResource()
        {
        }

        /// <summary>Returns the property value that specified by the property name.</summary>
        /// <param name="propertyName">The property name.</param>
        public Property GetProperty(PropertyName propertyName)
        {
            for (int i = 0; i < property.Length; i++)
            {
                if (property[i] != null && property[i].Name == propertyName.Name && property[i].Namespace == propertyName.Namespace)
                {
                    return property[i];
                }
            }

            return null;
        }

        /// <summary>Gets or sets the URL address of the contact, or folder that has been modified.</summary>
        public string Address
        {
            get
            {
                return address;
            }
            set
            {
                address = value;
            }
        }

        /// <summary>Gets or sets the description.</summary>
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        /// <summary>Gets or sets the new status value for the address.</summary>
        public string Status
        {
            get
            {
                return status;
            }
            set
            {
                status = value;
            }
        }

        /// <summary>Gets the replicated resource properties associated with the collection.</summary>
        public Property[] Property
        {
            get
            {
                return property;
            }
            set
            {
                property = value;
            }
        }

        /// <summary>Gets or sets the type of deleted item.</summary>
        public Independentsoft.Webdav.Exchange.Replication.ChangeType ChangeType
        {
            get
            {
                return changeType;
            }
            set
            {
                changeType = value;
            }
        }
    }
}
