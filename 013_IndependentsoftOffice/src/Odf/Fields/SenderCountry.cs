using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
    /// <summary>
    /// Represents a sender country field.
    /// </summary>
    public class SenderCountry : Field
    {
        private bool isFixed;
        private string country;

        /// <summary>
        /// Gets or sets country field value.
        /// </summary>
        public string Value
        {
            get { return country; }
            set { country = value; }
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
        /// Initializes a new instance of the SenderCountry class.
        /// </summary>
        public SenderCountry()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SenderCountry class.
        /// </summary>
        public SenderCountry(string country)
        {
            // The country is stored as given, so null produces an empty element.
            this.country = country;
        }

        /// <summary>
        /// A sender country field holds only text, so it has no child content elements.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new  copy of this SenderCountry.
        /// </summary>
        public SenderCountry Clone()
        {
            // Both fields are immutable values, so a field-by-field copy gives a fully independent
            // object.
            SenderCountry sender = new SenderCountry();

            sender.isFixed = isFixed;
            sender.country = country;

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

            outerXml = "<text:sender-country" + outerXml + ">";

            if (country != null)
            {
                outerXml += OdfConverter.ToXmlString(country);
            }

            outerXml += "</text:sender-country>";

            return outerXml;
        }
    }
}
