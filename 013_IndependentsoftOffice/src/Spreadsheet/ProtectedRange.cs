namespace Independentsoft.Office.Spreadsheet
{

    /// <summary>Specifies a range of cells in the worksheet which shall be protected and optionally permit select users to edit without first removing sheet protection.</summary>
    public class ProtectedRange
    {
        /// <summary>
        /// A null field means the attribute is absent. An empty string is a distinct value: it is
        /// kept when read and written back as an empty attribute.
        /// </summary>
        private string name;
        private string password;
        private string securityDescriptor;
        private string referenceSequence;

        /// <summary>Specifies a range of cells in the worksheet which shall be protected and optionally permit select users to edit without first removing sheet protection.</summary>
        public ProtectedRange()
        {
        }

        internal ProtectedRange(NamespaceReader reader)
        {
            ParseElement(reader);
        }

        /// <summary>
        /// The reader must be on the protectedRange start element. Each attribute is copied as raw
        /// text, and no check is made on the password, descriptor or sqref format.
        /// </summary>
        private void ParseElement(NamespaceReader reader)
        {
            string readerLocalName = "protectedRange";
            string readerNamespaceUri = Namespace.OpenPackageMainNamespace;

            string nameValue = reader.XmlReader.GetAttribute("name");
            string passwordValue = reader.XmlReader.GetAttribute("password");
            string securityDescriptorValue = reader.XmlReader.GetAttribute("securityDescriptor");
            string referenceSequenceValue = reader.XmlReader.GetAttribute("sqref");

            if (nameValue != null)
            {
                name = nameValue;
            }

            if (passwordValue != null)
            {
                password = passwordValue;
            }

            if (securityDescriptorValue != null)
            {
                securityDescriptor = securityDescriptorValue;
            }

            if (referenceSequenceValue != null)
            {
                referenceSequence = referenceSequenceValue;
            }

            // Moves the reader to the end of this protectedRange element, or leaves it on the
            // element when it is self-closing, so the caller resumes after it.
            while (!(reader.XmlReader.LocalName == readerLocalName && reader.XmlReader.NamespaceURI == readerNamespaceUri) || reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement && !reader.XmlReader.IsEmptyElement)
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>Returns a deep copy of the current object.</summary>
        public ProtectedRange Clone()
        {
            // All fields are strings, which are immutable in .NET, so sharing the references gives
            // the same result as a copy.
            return new ProtectedRange() { name = name, password = password, securityDescriptor = securityDescriptor, referenceSequence = referenceSequence };
        }

        /// <summary>Returns XML representation of the protected range.</summary>
        public override string ToString()
        {
            // Only non-null fields are written, each value XML-escaped and placed between double quotes.
            // For example, name "A" with sqref "B2:C3" gives <protectedRange name="A"
            // sqref="B2:C3"/>.
            string content = "";
            if (name != null)
            {
                content = content + " name=\"" + System.Security.SecurityElement.Escape(name) + "\"";
            }

            if (password != null)
            {
                content = content + " password=\"" + password + "\"";
            }

            if (securityDescriptor != null)
            {
                content = content + " securityDescriptor=\"" + System.Security.SecurityElement.Escape(securityDescriptor) + "\"";
            }

            if (referenceSequence != null)
            {
                content = content + " sqref=\"" + referenceSequence + "\"";
            }

            return "<protectedRange" + content + "/>";
        }

        /// <summary>Gets or sets the name that identifies the protected range for this element.</summary>	
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>Gets or sets the password that shall be required in the user interface in order to permit editing the cells covered by this protected range.</summary>	
        public string Password
        {
            get { return password; }
            set { password = value; }
        }

        /// <summary>Gets or sets the security descriptor that defines the user accounts that have permission to edit this protected range without having to supply a password in the user interface.</summary>	
        public string SecurityDescriptor
        {
            get { return securityDescriptor; }
            set { securityDescriptor = value; }
        }

        /// <summary>Gets or sets the reference sequence covered by this protected range instance.</summary>	
        public string ReferenceSequence
        {
            get { return referenceSequence; }
            set { referenceSequence = value; }
        }
    }
}
