using Cysaren.Data;
using Cysaren.ExtensionMethods;

using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Cysaren.EST.Interfaces
{
    /// <summary>
    /// Class used to describe the authentication on a back end server on which SMTP connector
    /// tests shall be performed.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ServerAuthenticationData
    {
        /// <summary>
        /// Sets or gets the user name for the authentication.
        /// </summary>
        [DefaultValue("")]
        public string AuthUserName
        {
            get;
            set;
        }

        private const string cEncryptionKey = "<ENCRYPTION_KEY>";

        /// <summary>
        /// Gets or sets the authentication user pass.
        /// </summary>
        /// <value>The auth user pass.</value>
        [DefaultValue("")]
        [PasswordPropertyText(true)]
        [XmlIgnore]
        public string AuthUserPass
        {
            get
            {
                // Only the encrypted form is stored. XmlIgnore keeps the plain text out of XML,
                // which persists AuthUserPassEnc instead. Null or empty maps to an empty string in
                // both directions.
                return AuthUserPassEnc.IsNotNullOrEmpty() ? AuthUserPassEnc.Decrypt(cEncryptionKey) : string.Empty;
            }
            set
            {
                AuthUserPassEnc = value.IsNotNullOrEmpty() ? value.Encrypt(cEncryptionKey) : string.Empty;
            }
        }
          
        /// <summary>
        /// Gets or sets the encrypted authentication user pass.
        /// </summary>
        /// <value>The encrypted auth user pass.</value>
        [Browsable(false)]
        public string AuthUserPassEnc
        {
            get;
            set;
        }
 
        /// <summary>
        /// Gets or sets a value indicating whether [use SSL or TLS].
        /// </summary>
        /// <value><c>true</c> if [use SSL or TLS]; otherwise, <c>false</c>.</value>
        [TypeConverter(typeof(BooleanToStringConverter))]
        public bool UseSslOrTls
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [use start TLS].
        /// </summary>
        /// <value><c>true</c> if [use start TLS]; otherwise, <c>false</c>.</value>
        [TypeConverter(typeof(BooleanToStringConverter))]
        public bool UseStartTls
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [is certificate validation enabled].
        /// </summary>
        /// <value><c>true</c> if [is certificate validation enabled]; otherwise, <c>false</c>.</value>
        [TypeConverter(typeof(BooleanToStringConverter))]
        public bool IsCertificateValidationEnabled
        {
            get;
            set;
        }

        /// <summary>
        /// Returns a <see cref="string" /> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="string" /> that represents this instance.
        /// </returns>
        public override string ToString()
        {
            // Returns empty so that the expandable property grid row shows no summary text.
            return string.Empty;
        }

        internal ServerAuthenticationData DeepCopy()
        {
            // Copies the encrypted form directly, with no decrypt and re-encrypt round trip.
            return new ServerAuthenticationData
            {
                AuthUserName = AuthUserName,
                AuthUserPassEnc = AuthUserPassEnc,
                UseSslOrTls = UseSslOrTls,
                UseStartTls = UseStartTls,
                IsCertificateValidationEnabled = IsCertificateValidationEnabled
            };
        }
    }
}
