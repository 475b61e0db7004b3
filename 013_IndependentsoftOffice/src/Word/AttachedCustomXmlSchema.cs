namespace Independentsoft.Office.Word
{
    /// <summary>
    /// A custom XML schema attached to the document (w:attachedSchema in the settings part).
    /// </summary>
    public class AttachedCustomXmlSchema
    {
        private string value;

        public AttachedCustomXmlSchema()
        {
        }

        public AttachedCustomXmlSchema Clone()
        {
            AttachedCustomXmlSchema copy = new AttachedCustomXmlSchema();
            copy.value = value;

            return copy;
        }

        public override string ToString()
        {
            return "<w:attachedSchema w:val=\"" + Util.EncodeEscapeCharacters(value != null ? value : "") + "\"/>";
        }

        /// <summary>
        /// The schema's target namespace.
        /// </summary>
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }
}
