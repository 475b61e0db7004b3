using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
    /// <summary>
    /// Represents a sender city field.
    /// </summary>
    public class SenderCity : Field
    {
        private bool isFixed;
        private string city;

        /// <summary>
        /// Gets or sets city field value.
        /// </summary>
        public string Value
        {
            get { return city; }
            set { city = value; }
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
        /// Initializes a new instance of the SenderCity class.
        /// </summary>
        public SenderCity()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SenderCity class.
        /// </summary>
        public SenderCity(string city)
        {
            // The city is stored as given, so null produces an empty element.
            this.city = city;
        }

        /// <summary>
        /// A sender city field holds only text, so it has no child content elements.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new  copy of this SenderCity.
        /// </summary>
        public SenderCity Clone()
        {
            // Both fields are immutable values, so a field-by-field copy gives a fully independent
            // object.
            SenderCity sender = new SenderCity();

            sender.isFixed = isFixed;
            sender.city = city;

            return sender;
        }

        internal override Field CloneInternal()
        {
            return Clone();
        }

        /// <summary>
        /// Writes text:fixed only when true. A false flag is written as an absent attribute. The
        /// value is escaped by ToXmlString.
        /// </summary>
        public override string ToString()
        {
            string outerXml = "";

            if (isFixed)
            {
                outerXml += " text:fixed=\"true\"";
            }

            outerXml = "<text:sender-city" + outerXml + ">";

            if (city != null)
            {
                outerXml += OdfConverter.ToXmlString(city);
            }

            outerXml += "</text:sender-city>";

            return outerXml;
        }
    }
}
