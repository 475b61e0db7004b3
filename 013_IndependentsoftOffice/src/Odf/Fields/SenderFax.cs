using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
    /// <summary>
    /// Represents a sender fax field.
    /// </summary>
    public class SenderFax : Field
    {
        private bool isFixed;
        private string fax;

        /// <summary>
        /// Gets or sets fax field value.
        /// </summary>
        public string Value
        {
            get { return fax; }
            set { fax = value; }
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
        /// Initializes a new instance of the SenderFax class.
        /// </summary>
        public SenderFax()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SenderFax class.
        /// </summary>
        public SenderFax(string fax)
        {
            // The number is stored as given with no format check, and null produces an empty
            // element.
            this.fax = fax;
        }

        /// <summary>
        /// A sender fax field holds only text, so it has no child content elements.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new  copy of this SenderFax.
        /// </summary>
        public SenderFax Clone()
        {
            // Both fields are immutable values, so a field-by-field copy gives an independent
            // object.
            SenderFax sender = new SenderFax();

            sender.isFixed = isFixed;
            sender.fax = fax;

            return sender;
        }

        internal override Field CloneInternal()
        {
            return Clone();
        }

        /// <summary>
        /// Writes text:fixed only when true. The value is escaped by ToXmlString.
        /// </summary>
        public override string ToString()
        {
            string outerXml = "";

            if (isFixed)
            {
                outerXml += " text:fixed=\"true\"";
            }

            outerXml = "<text:sender-fax" + outerXml + ">";

            if (fax != null)
            {
                outerXml += OdfConverter.ToXmlString(fax);
            }

            outerXml += "</text:sender-fax>";

            return outerXml;
        }
    }
}
