using System;
using System.Xml.Serialization;

using Cysaren.Data;
using Cysaren.ExtensionMethods;

namespace Cysaren.EST.Interfaces
{
    /// <summary>
    /// Contains all information needed to track the status of an email account.
    /// </summary>
    [Serializable]
    public class EmailAccountInformation
    {
        /// <summary>
        /// Gets or sets the connection data of the server.
        /// </summary>
        public ServerConnectionData ConnectionData
        {
            // Null by default. Nothing here creates it, unlike ServerConnectionData, which creates
            // its own authentication data.
            get;
            set;
        }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is enabled; otherwise, <c>false</c>.</value>
        public bool IsEnabled
        {
            // False for a new instance. Callers must enable the account explicitly.
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the sender.
        /// </summary>
        /// <value>The sender.</value>
        public string SenderAddress
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the recipient.
        /// </summary>
        /// <value>The recipient.</value>
        public string RecipientAddress
        {
            get;
            set;
        }
        /// <summary>
        /// Gets or sets the subject.
        /// </summary>
        /// <value>The subject.</value>
        public string Subject
        {
            get;
            set;
        }
    }
}
