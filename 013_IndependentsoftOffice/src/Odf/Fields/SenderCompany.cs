using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
    /// <summary>
    /// Represents a sender company field.
    /// </summary>
    public class SenderCompany : Field
    {
        private bool isFixed;
        private string company;

        /// <summary>
        /// Gets or sets company field value.
        /// </summary>
        public string Value
        {
            get { return company; }
            set { company = value; }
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
        /// Initializes a new instance of the SenderCompany class.
        /// </summary>
        public SenderCompany()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SenderCompany class.
        /// </summary>
        public SenderCompany(string companyName)
        {
            // The name is stored as given, so null produces an empty element.
            company = companyName;
        }

        /// <summary>
        /// A sender company field holds only text, so it has no child content elements.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new  copy of this SenderCompany.
        /// </summary>
        public SenderCompany Clone()
        {
            // Both fields are immutable values, so a field-by-field copy gives a fully independent
            // object.
            SenderCompany sender = new SenderCompany();

            sender.isFixed = isFixed;
            sender.company = company;

            return sender;
        }

        internal override Field CloneInternal()
        {
            return Clone();
        }

        /// <summary>
        /// Writes text:fixed only when true, and an absent attribute for false. The value is
        /// escaped by ToXmlString.
        /// </summary>
        public override string ToString()
        {
            string outerXml = "";

            if (isFixed)
            {
                outerXml += " text:fixed=\"true\"";
            }

            outerXml = "<text:sender-company" + outerXml + ">";

            if (company != null)
            {
                outerXml += OdfConverter.ToXmlString(company);
            }

            outerXml += "</text:sender-company>";

            return outerXml;
        }
    }
}
