using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
    /// <summary>
    /// Represents a sender postal code field.
    /// </summary>
    public class SenderPostalCode : Field
    {
        private bool isFixed;
        private string postalCode;

        /// <summary>
        /// Gets or sets postal code field value.
        /// </summary>
        public string Value
        {
            get { return postalCode; }
            set { postalCode = value; }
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
        /// Initializes a new instance of the SenderPostalCode class.
        /// </summary>
        public SenderPostalCode()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SenderPostalCode class.
        /// </summary>
        public SenderPostalCode(string postalCode)
        {
            // The code is kept as a string, so leading zeros are preserved. Null produces an empty
            // element.
            this.postalCode = postalCode;
        }

        /// <summary>
        /// A sender postal-code field holds only text, so it has no child content elements.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new  copy of this SenderPostalCode.
        /// </summary>
        public SenderPostalCode Clone()
        {
            // Both fields are immutable values, so a field-by-field copy gives a fully independent
            // object.
            SenderPostalCode sender = new SenderPostalCode();

            sender.isFixed = isFixed;
            sender.postalCode = postalCode;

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

            outerXml = "<text:sender-postal-code" + outerXml + ">";

            if (postalCode != null)
            {
                outerXml += OdfConverter.ToXmlString(postalCode);
            }

            outerXml += "</text:sender-postal-code>";

            return outerXml;
        }
    }
}
