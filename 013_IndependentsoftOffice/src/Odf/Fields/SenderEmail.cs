using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
    /// <summary>
    /// Represents a sender email field.
    /// </summary>
    public class SenderEmail : Field
    {
        private bool isFixed;
        private string email;

        /// <summary>
        /// Gets or sets email field value.
        /// </summary>
        public string Value
        {
            get { return email; }
            set { email = value; }
        }

        /// <summary>
        /// Gets or sets whether field value is fixed.
        /// </summary>
        public bool IsFixed
        {
            get { return isFixed; }
            set { isFixed = value; }
        }

        /// <summary>
        /// Initializes a new instance of the SenderEmail class.
        /// </summary>
        public SenderEmail()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SenderEmail class.
        /// </summary>
        public SenderEmail(string email)
        {
            // The address is stored as given with no format check, and null produces an empty
            // element.
            this.email = email;
        }

        /// <summary>
        /// A sender e-mail field holds only text, so it has no child content elements.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new  copy of this SenderEmail.
        /// </summary>
        public SenderEmail Clone()
        {
            // Both fields are immutable values, so a field-by-field copy gives a fully independent
            // object.
            SenderEmail sender = new SenderEmail();

            sender.isFixed = isFixed;
            sender.email = email;

            return sender;
        }

        internal override Field CloneInternal()
        {
            return Clone();
        }

        /// <summary>
        /// Writes text:fixed only when true. The address is escaped by ToXmlString.
        /// </summary>
        public override string ToString()
        {
            string outerXml = "";

            if (isFixed)
            {
                outerXml += " text:fixed=\"true\"";
            }

            outerXml = "<text:sender-email" + outerXml + ">";

            if (email != null)
            {
                outerXml += OdfConverter.ToXmlString(email);
            }

            outerXml += "</text:sender-email>";

            return outerXml;
        }
    }
}
