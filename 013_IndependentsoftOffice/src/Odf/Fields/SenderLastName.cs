using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
    /// <summary>
    /// Represents a sender last name field.
    /// </summary>
    public class SenderLastName : Field
    {
        private bool isFixed;
        private string lastName;

        /// <summary>
        /// Gets or sets latst name field value.
        /// </summary>
        public string Value
        {
            get { return lastName; }
            set { lastName = value; }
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
        /// Initializes a new instance of the SenderLastName class.
        /// </summary>
        public SenderLastName()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SenderLastName class.
        /// </summary>
        public SenderLastName(string lastName)
        {
            // The name is stored as given, so null produces an empty element.
            this.lastName = lastName;
        }

        /// <summary>
        /// A sender last-name field holds only text, so it has no child content elements.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new  copy of this SenderLastName.
        /// </summary>
        public SenderLastName Clone()
        {
            // Both fields are immutable values, so a field-by-field copy gives a fully independent
            // object.
            SenderLastName sender = new SenderLastName();

            sender.isFixed = isFixed;
            sender.lastName = lastName;

            return sender;
        }

        internal override Field CloneInternal()
        {
            return Clone();
        }

        /// <summary>
        /// Writes the text:sender-lastname element, with text:fixed only when true. The value is
        /// escaped by ToXmlString.
        /// </summary>
        public override string ToString()
        {
            string outerXml = "";

            if (isFixed)
            {
                outerXml += " text:fixed=\"true\"";
            }

            outerXml = "<text:sender-lastname" + outerXml + ">";

            if (lastName != null)
            {
                outerXml += OdfConverter.ToXmlString(lastName);
            }

            outerXml += "</text:sender-lastname>";

            return outerXml;
        }
    }
}
