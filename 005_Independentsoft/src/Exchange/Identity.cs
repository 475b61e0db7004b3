namespace Independentsoft.Exchange
{
    /// <summary>
    ///   Represents an identity.
    /// </summary>
    public class Identity
    {
        private string principalName;
        private string sid;
        private string primarySmtpAddress;
        private string smtpAddress;

        /// <summary>
        ///   Represents an identity.
        /// </summary>
        public Identity()
        {
        }

        /// <summary>
        ///   Represents an identity.
        /// </summary>
        /// <param name="primarySmtpAddress">Primary SMTP address.</param>
        public Identity(string primarySmtpAddress)
        {
            this.primarySmtpAddress = primarySmtpAddress;
        }

        /// <summary>
        /// Builds the XML by string concatenation, with each value escaped through EncodeXmlValue.
        /// Null fields are left out, so an Identity with no fields set gives an empty Identity
        /// element.
        /// </summary>
        internal string ToXml()
        {
            string identityXml = "<Identity xmlns=\"http://schemas.microsoft.com/Exchange/Services/2006/Types\">";

            if (principalName != null)
            {
                identityXml += "<Name>" + Utilities.EncodeXmlValue(principalName) + "</Name>";
            }

            if (sid != null)
            {
                identityXml += "<SID>" + Utilities.EncodeXmlValue(sid) + "</SID>";
            }

            // PrimarySmtpAddress is written as the Upn element and SmtpAddress as LegacyDn; these
            // element names differ from the property names.
            if (primarySmtpAddress != null)
            {
                identityXml += "<Upn>" + Utilities.EncodeXmlValue(primarySmtpAddress) + "</Upn>";
            }

            if (smtpAddress != null)
            {
                identityXml += "<LegacyDn>" + Utilities.EncodeXmlValue(smtpAddress) + "</LegacyDn>";
            }

            identityXml += "</Identity>";

            return identityXml;
        }

        /// <summary>
        ///   Gets or sets a Principal Name.
        /// </summary>
        public string PrincipalName
        {
            get { return principalName; }
            set { principalName = value; }
        }

        /// <summary>
        ///   Gets or sets an SID.
        /// </summary>
        public string Sid
        {
            get { return sid; }
            set { sid = value; }
        }

        /// <summary>
        ///   Gets or sets a Primary Smtp Address.
        /// </summary>
        public string PrimarySmtpAddress
        {
            get { return primarySmtpAddress; }
            set { primarySmtpAddress = value; }
        }

        /// <summary>
        ///   Gets or sets an Smtp Address.
        /// </summary>
        public string SmtpAddress
        {
            get { return smtpAddress; }
            set { smtpAddress = value; }
        }
    }
}
