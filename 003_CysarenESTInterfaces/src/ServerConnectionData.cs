using System;
using System.ComponentModel;
using Cysaren.Utils;
using Cysaren.Data;

namespace Cysaren.EST.Interfaces
{
    /// <summary>
    /// Class used to describe a back end server on which SMTP connector
    /// tests shall be performed.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ServerConnectionData
    {
        /// <summary>
        /// Gets or sets the authentication data.
        /// </summary>
        /// <value>The authentication data.</value>
        public ServerAuthenticationData AuthenticationData
        {
            get; 
            set;
        }

        /// <summary>
        /// Sets or gets the server for the connection test.
        /// </summary>
        public string Server
        {
            get;
            set;
        }

        /// <summary>
        /// Sets or gets the port for connection test.
        /// </summary>
        public int Port
        {
            get;
            set;
        }

        /// <summary>
        /// Determines whether this instance is valid.
        /// </summary>
        /// <returns><c>true</c> if this instance is valid; otherwise, <c>false</c>.</returns>
        public bool IsValid()
        {
            // A port of zero or below is invalid. No upper bound is checked.
            return (!string.IsNullOrEmpty(Server) && (Port > 0));
        }

        /// <summary>
        /// A null AuthenticationData stays null in the copy; otherwise the copy is independent.
        /// </summary>
        public ServerConnectionData DeepCopy()
        {
            return new ServerConnectionData
            {
                Server = Server,
                Port = Port,
                AuthenticationData = AuthenticationData?.DeepCopy()
            };
        }

        public ServerConnectionData()
        {
            // Ensures new instances never start with null authentication data.
            AuthenticationData = new ServerAuthenticationData();
        }
    }
}
