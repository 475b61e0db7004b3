using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
    /// <summary>
    /// Represents a sender position field.
    /// </summary>
    public class SenderPosition : Field
    {
        private bool isFixed;
        private string position;

        /// <summary>
        /// Gets or sets position field value.
        /// </summary>
        public string Value
        {
            get { return position; }
            set { position = value; }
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
        /// Initializes a new instance of the SenderPosition class.
        /// </summary>
        public SenderPosition()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SenderPosition class.
        /// </summary>
        public SenderPosition(string position)
        {
            // The position is stored as given, so null produces an empty element.
            this.position = position;
        }

        /// <summary>
        /// A sender position field holds only text, so it has no child content elements.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Creates a new  copy of this SenderPosition.
        /// </summary>
        public SenderPosition Clone()
        {
            // Both fields are immutable values, so a field-by-field copy gives a fully independent
            // object.
            SenderPosition sender = new SenderPosition();

            sender.isFixed = isFixed;
            sender.position = position;

            return sender;
        }

        internal override Field CloneInternal()
        {
            return Clone();
        }

        /// <summary>
        /// The position is written as the text:sender-position element.
        /// </summary>
        public override string ToString()
        {
            string outerXml = "";

            if (isFixed)
            {
                outerXml += " text:fixed=\"true\"";
            }

            outerXml = "<text:sender-position" + outerXml + ">";

            if (position != null)
            {
                outerXml += OdfConverter.ToXmlString(position);
            }

            outerXml += "</text:sender-position>";

            return outerXml;
        }
    }
}
