using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
    /// <summary>
    /// Represents a sender fisrt name field.
    /// </summary>
    public class SenderFirstName : Field
    {
        private bool isFixed;
        private string firstName;

        /// <summary>
        /// Gets or sets first name field value.
        /// </summary>
        public string Value
        {
            get { return firstName; }
            set { firstName = value; }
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
        /// Initializes a new instance of the SenderFirstName class.
        /// </summary>
        public SenderFirstName()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SenderFirstName class.
        /// </summary>
        public SenderFirstName(string firstName)
        {
            // The name is stored as given, so null produces an empty element.
            this.firstName = firstName;
        }

        /// <summary>
        /// A sender first-name field holds only text, so it has no child content elements.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new  copy of this SenderFirstName.
        /// </summary>
        public SenderFirstName Clone()
        {
            // Both fields are immutable values, so a field-by-field copy gives a fully independent
            // object.
            SenderFirstName sender = new SenderFirstName();

            sender.isFixed = isFixed;
            sender.firstName = firstName;

            return sender;
        }

        internal override Field CloneInternal()
        {
            return Clone();
        }

        /// <summary>
        /// Writes the text:sender-firstname element, with text:fixed only when true. The value is
        /// escaped by ToXmlString.
        /// </summary>
        public override string ToString()
        {
            string outerXml = "";

            if (isFixed)
            {
                outerXml += " text:fixed=\"true\"";
            }

            outerXml = "<text:sender-firstname" + outerXml + ">";

            if (firstName != null)
            {
                outerXml += OdfConverter.ToXmlString(firstName);
            }

            outerXml += "</text:sender-firstname>";

            return outerXml;
        }
    }
}
