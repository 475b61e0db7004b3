using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
    /// <summary>
    /// Represents a sender initials field.
    /// </summary>
    public class SenderInitials : Field
    {
        private bool isFixed;
        private string initials;

        /// <summary>
        /// Gets or sets initials field value.
        /// </summary>
        public string Value
        {
            get { return initials; }
            set { initials = value; }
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
        /// Initializes a new instance of the SenderInitials class.
        /// </summary>
        public SenderInitials()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SenderInitials class.
        /// </summary>
        public SenderInitials(string initials)
        {
            // The initials are stored as given with no length check, and null produces an empty
            // element.
            this.initials = initials;
        }

        /// <summary>
        /// Creates a new  copy of this SenderInitials.
        /// </summary>
        public SenderInitials Clone()
        {
            // Both fields are immutable values, so a field-by-field copy gives a fully independent
            // object.
            SenderInitials sender = new SenderInitials();

            sender.isFixed = isFixed;
            sender.initials = initials;

            return sender;
        }

        internal override Field CloneInternal()
        {
            return Clone();
        }

        /// <summary>
        /// A sender initials field holds only text, so it has no child content elements.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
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

            outerXml = "<text:sender-initials" + outerXml + ">";

            if (initials != null)
            {
                outerXml += OdfConverter.ToXmlString(initials);
            }

            outerXml += "</text:sender-initials>";

            return outerXml;
        }
    }
}
