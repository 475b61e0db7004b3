/*
 * Models one spreadsheet protectedRange element as eight optional string attributes. The internal
 * constructor fills them from an InternalXmlReader positioned on that element. ToString writes
 * them back as a self-closing element, and Clone copies them. No attribute is validated or
 * converted; each passes through as the raw string that was read or set.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
    public class ProtectedRange
    {
        private string name;
        private string password;
        private string securityDescriptor;
        private string referenceSequence;
        /// <summary>
        /// The four hash fields have no public property; in this class only Parse and Clone set
        /// them. ToString still writes them out.
        /// </summary>
        private string algorithmName;
        private string hashValue;
        private string saltValue;
        private string spinCount;

        /// <summary>
        /// Leaves every field null, so ToString on a fresh instance gives just
        /// "&lt;protectedRange/&gt;".
        /// </summary>
        public ProtectedRange()
        {

        }

        internal ProtectedRange(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            //protectedRange
            const string start = "protectedRange";

            // The attributes are read before the loop below calls Read, because once the reader
            // moves off the start element, GetAttribute no longer sees them.
            name = reader.XmlReader.GetAttribute("name");
            password = reader.XmlReader.GetAttribute("password");
            securityDescriptor = reader.XmlReader.GetAttribute("securityDescriptor");
            referenceSequence = reader.XmlReader.GetAttribute("sqref");
            algorithmName = reader.XmlReader.GetAttribute("algorithmName");
            hashValue = reader.XmlReader.GetAttribute("hashValue");
            saltValue = reader.XmlReader.GetAttribute("saltValue");
            spinCount = reader.XmlReader.GetAttribute("spinCount");

            // Advances until the reader sits on this element's end tag, or on the element itself
            // when it is self-closing. Callers then continue from the element's closing point.
            // Child content is skipped without being parsed.
            while (true)
            {
                if (reader.XmlReader.LocalName == start && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public ProtectedRange Clone()
        {
            // Copies all eight fields, including the hash fields that cannot be set through
            // properties, so the copy serializes the same as the original.
            ProtectedRange protectedRange = new ProtectedRange();

            protectedRange.name = name;
            protectedRange.password = password;
            protectedRange.securityDescriptor = securityDescriptor;
            protectedRange.referenceSequence = referenceSequence;
            protectedRange.algorithmName = algorithmName;
            protectedRange.hashValue = hashValue;
            protectedRange.saltValue = saltValue;
            protectedRange.spinCount = spinCount;

            return protectedRange;
        }

        /// <summary>
        /// sqref is written without escaping, while name, securityDescriptor and the hash
        /// attributes go through EncodeEscapeCharacters.
        /// </summary>
        public override string ToString()
        {
            // Each attribute is added only when its field is non-null, so an empty string still
            // produces an empty attribute. For example, with only ReferenceSequence set to
            // "A1:B2", the result is <protectedRange sqref="A1:B2"/>.
            string element = "";

            if (name != null)
            {
                element += " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
            }

            if (password != null)
            {
                // The stored password is passed through Util.ProtectionPassword, which returns it
                // unchanged, so a value parsed from a file is written as read.
                element += " password=\"" + Util.ProtectionPassword(password) + "\"";
            }

            if (securityDescriptor != null)
            {
                element += " securityDescriptor=\"" + Util.EncodeEscapeCharacters(securityDescriptor) + "\"";
            }

            if (referenceSequence != null)
            {
                element += " sqref=\"" + referenceSequence + "\"";
            }

            if (algorithmName != null)
            {
                element += " algorithmName=\"" + Util.EncodeEscapeCharacters(algorithmName) + "\"";
            }

            if (hashValue != null)
            {
                element += " hashValue=\"" + Util.EncodeEscapeCharacters(hashValue) + "\"";
            }

            if (saltValue != null)
            {
                element += " saltValue=\"" + Util.EncodeEscapeCharacters(saltValue) + "\"";
            }

            if (spinCount != null)
            {
                // spinCount is kept as a string, so whatever text was parsed is written back, not
                // a checked number.
                element += " spinCount=\"" + Util.EncodeEscapeCharacters(spinCount) + "\"";
            }

            return "<protectedRange" + element + "/>";
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        public string SecurityDescriptor
        {
            get { return securityDescriptor; }
            set { securityDescriptor = value; }
        }

        public string ReferenceSequence
        {
            get { return referenceSequence; }
            set { referenceSequence = value; }
        }
    }
}
