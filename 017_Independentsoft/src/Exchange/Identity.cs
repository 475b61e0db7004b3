namespace Independentsoft.Exchange
{
    /// <summary>
    /// Specifies an object that identifies a user.
    /// </summary>
    public class Identity
    {
        private string principalName;
        private string sid;
        private string primarySmtpAddress;
        private string smtpAddress;

        /// <summary>
        /// Creates Identity object.
        /// </summary>
        public Identity()
        {
        }

        /// <summary>
        /// Creates Identity object with specified address.
        /// </summary>
        /// <param name="primarySmtpAddress">Primary SMTP identifier of the user.</param>
        public Identity(string primarySmtpAddress)
        {
            this.primarySmtpAddress = primarySmtpAddress;
        }

        /// <summary>
        /// Builds a self-closing t:Identity element and writes only the attributes that are not
        /// null. An empty string still produces an empty attribute. With nothing set the result is
        /// just &lt;t:Identity/&gt;.
        /// </summary>
        internal string ToXml()
        {
            string xml = "<t:Identity";

            if (principalName != null)
            {
                // Values are escaped before concatenation so quotes or angle brackets in them
                // cannot break the attribute.
                xml += " PrincipalName=\"" + Util.EscapeXml(principalName) + "\"";
            }

            if (sid != null)
            {
                xml += " SID=\"" + Util.EscapeXml(sid) + "\"";
            }

            if (primarySmtpAddress != null)
            {
                xml += " PrimarySmtpAddress=\"" + Util.EscapeXml(primarySmtpAddress) + "\"";
            }

            if (smtpAddress != null)
            {
                xml += " SmtpAddress=\"" + Util.EscapeXml(smtpAddress) + "\"";
            }

            xml += "/>";

            return xml;
        }

        /// <summary>
        /// Gets or sets domain name for users authenticated by Active Directory Directory Service.
        /// </summary>
        public string PrincipalName
        {
            get { return principalName; }
            set { principalName = value; }
        }

        /// <summary>
        /// Gets or sets security identifier of the user authenticated by Active Directory Directory Service.
        /// </summary>
        public string Sid
        {
            get { return sid; }
            set { sid = value; }
        }

        /// <summary>
        /// Gets or sets primary SMTP identifier of the user.
        /// </summary>
        public string PrimarySmtpAddress
        {
            get { return primarySmtpAddress; }
            set { primarySmtpAddress = value; }
        }

        /// <summary>
        /// Gets or sets secondary SMTP identifier of the user.
        /// </summary>
        public string SmtpAddress
        {
            get { return smtpAddress; }
            set { smtpAddress = value; }
        }
    }
}
