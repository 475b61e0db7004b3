using System.Xml;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// This class specifies the set of editing and isolation restrictions that are to be placed on the contents of the document.
    /// </summary>
    public class DocumentProtection
    {
        private string cryptographicAlgorithmExtensibility;
        private string algorithmExtensibilitySource;
        private string cryptographicProvider;
        private string cryptographicProviderTypeExtensibility;
        private string cryptographicProviderTypeExtensibilitySouce;
        private string passHash;
        private string salt;
        private CryptographicAlgorithmClass cryptographicAlgorithmClass = CryptographicAlgorithmClass.None;
        private int cryptographicHashingAlgorithm = -1;
        private CryptographicAlgorithmType cryptographicAlgorithmType = CryptographicAlgorithmType.None;
        private CryptographicProviderType cryptographicProviderType = CryptographicProviderType.None;
        private int spinCount = -1;
        private DocumentProtectionType protectionType = DocumentProtectionType.None;
        private ExtendedBoolean enforce = ExtendedBoolean.False;
        private ExtendedBoolean isFormatting = ExtendedBoolean.False;

        /// <summary>
        /// Creates a new DocumentProtection instance.
        /// </summary>
        public DocumentProtection()
        {
        }

        /// <summary>
        /// Reads all attributes from the current start element, then moves the reader to the
        /// element's end so the caller continues after it.
        /// </summary>
        internal DocumentProtection(InternalXmlReader reader)
        {
            // String attributes are stored as read. An empty attribute stays an empty string and
            // is written back as an empty attribute. A missing one stays null and is left out.
            cryptographicAlgorithmExtensibility = reader.XmlReader.GetAttribute("cryptAlgorithmSid", Namespace.W);
            algorithmExtensibilitySource = reader.XmlReader.GetAttribute("algIdExtSource", Namespace.W);
            cryptographicProvider = reader.XmlReader.GetAttribute("cryptProvider", Namespace.W);
            cryptographicProviderTypeExtensibility = reader.XmlReader.GetAttribute("cryptProviderTypeExt", Namespace.W);
            cryptographicProviderTypeExtensibilitySouce = reader.XmlReader.GetAttribute("cryptProviderTypeExtSource", Namespace.W);
            passHash = reader.XmlReader.GetAttribute("hash", Namespace.W);
            salt = reader.XmlReader.GetAttribute("salt", Namespace.W);

            // Enum and integer attributes are first read as raw strings. They are converted only
            // when non-empty, so a missing or empty value keeps the field default (None or -1).
            string algorithmClass = reader.XmlReader.GetAttribute("cryptAlgorithmClass", Namespace.W);
            string hashingAlgorithm = reader.XmlReader.GetAttribute("cryptHashAlgorithm", Namespace.W);
            string algorithmType = reader.XmlReader.GetAttribute("cryptAlgorithmType", Namespace.W);
            string providerType = reader.XmlReader.GetAttribute("cryptProviderType", Namespace.W);
            string iterations = reader.XmlReader.GetAttribute("cryptSpinCount", Namespace.W);
            string edit = reader.XmlReader.GetAttribute("edit", Namespace.W);
            string val = reader.XmlReader.GetAttribute("enforcement", Namespace.W);
            string val1 = reader.XmlReader.GetAttribute("formatting", Namespace.W);

            if (algorithmClass != null && algorithmClass.Length > 0)
            {
                cryptographicAlgorithmClass = Utils.GetCryptographicAlgorithmClass(algorithmClass);
            }

            if (hashingAlgorithm != null && hashingAlgorithm.Length > 0)
            {
                // Stays -1 when the attribute is absent. ToString writes this attribute only for
                // values of 0 or more.
                cryptographicHashingAlgorithm = Util.ParseInt(hashingAlgorithm);
            }

            if (algorithmType != null && algorithmType.Length > 0)
            {
                cryptographicAlgorithmType = Utils.GetCryptographicAlgorithmType(algorithmType);
            }

            if (providerType != null && providerType.Length > 0)
            {
                cryptographicProviderType = Utils.GetCryptographicProviderType(providerType);
            }

            if (iterations != null && iterations.Length > 0)
            {
                // Stays -1 when the attribute is absent. An explicit value of 0 is kept and
                // written back as "0".
                spinCount = Util.ParseInt(iterations);
            }

            if (edit != null && edit.Length > 0)
            {
                protectionType = Utils.GetDocumentProtectionType(edit);
            }

            // Any present value that is not true becomes Off rather than False. This way an
            // explicit "0" survives a round trip: False means the attribute is omitted, Off means
            // it is written as "0".
            if ((val != null))
            {
                if (Util.ParseBoolean(val))
                {
                    enforce = ExtendedBoolean.True;
                }
                else
                {
                    enforce = ExtendedBoolean.Off;
                }
            }

            if ((val1 != null))
            {
                if (Util.ParseBoolean(val1))
                {
                    isFormatting = ExtendedBoolean.True;
                }
                else
                {
                    isFormatting = ExtendedBoolean.Off;
                }
            }

            // Reads forward until the reader is at the end tag of w:docProtect, or at that element
            // itself when it is empty. An empty element is recognized at once, so the loop stops
            // without reading past it.
            while (reader.XmlReader.LocalName != "docProtect" || reader.XmlReader.NamespaceURI != Namespace.W || (reader.XmlReader.NodeType != XmlNodeType.EndElement && !reader.XmlReader.IsEmptyElement))
            {
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a copy of this instance.
        /// </summary>
        public DocumentProtection Clone()
        {
            // Every field is a value type or an immutable string, so copying the fields gives a
            // fully independent instance.
            DocumentProtection copy = new DocumentProtection();
            copy.algorithmExtensibilitySource = algorithmExtensibilitySource;
            copy.cryptographicAlgorithmClass = cryptographicAlgorithmClass;
            copy.cryptographicAlgorithmExtensibility = cryptographicAlgorithmExtensibility;
            copy.cryptographicAlgorithmType = cryptographicAlgorithmType;
            copy.cryptographicHashingAlgorithm = cryptographicHashingAlgorithm;
            copy.cryptographicProvider = cryptographicProvider;
            copy.cryptographicProviderType = cryptographicProviderType;
            copy.cryptographicProviderTypeExtensibility = cryptographicProviderTypeExtensibility;
            copy.cryptographicProviderTypeExtensibilitySouce = cryptographicProviderTypeExtensibilitySouce;
            copy.enforce = enforce;
            copy.isFormatting = isFormatting;
            copy.spinCount = spinCount;
            copy.passHash = passHash;
            copy.protectionType = protectionType;
            copy.salt = salt;
            return copy;
        }

        /// <summary>
        /// Returns the string that represents this instance.
        /// </summary>
        public override string ToString()
        {
            // Builds the attribute list in a fixed order. Unset values are skipped: None enums, -1
            // integers, null strings and False flags.
            string returnValue = "";
            if (protectionType != DocumentProtectionType.None)
            {
                returnValue = returnValue + " w:edit=\"" + Utils.GetDocumentProtectionTypeString(protectionType) + "\"";
            }

            // A flag produces no attribute when False, "1" when True and "0" when Off.
            if (isFormatting != ExtendedBoolean.False)
            {
                if (isFormatting == ExtendedBoolean.True)
                {
                    returnValue = returnValue + " w:formatting=\"" + "1" + "\"";
                }
                else
                {
                    returnValue = returnValue + " w:formatting=\"" + "0" + "\"";
                }
            }

            if (enforce != ExtendedBoolean.False)
            {
                if (enforce == ExtendedBoolean.True)
                {
                    returnValue = returnValue + " w:enforcement=\"" + "1" + "\"";
                }
                else
                {
                    returnValue = returnValue + " w:enforcement=\"" + "0" + "\"";
                }
            }

            // Free-text values go through Util.EncodeToXml because they are placed inside
            // double-quoted attribute values.
            if (cryptographicAlgorithmExtensibility != null)
            {
                returnValue = returnValue + " w:cryptAlgorithmSid=\"" + Util.EncodeEscapeCharacters(cryptographicAlgorithmExtensibility) + "\"";
            }

            if (algorithmExtensibilitySource != null)
            {
                returnValue = returnValue + " w:algIdExtSource=\"" + Util.EncodeEscapeCharacters(algorithmExtensibilitySource) + "\"";
            }

            if (cryptographicAlgorithmClass != CryptographicAlgorithmClass.None)
            {
                returnValue = returnValue + " w:cryptAlgorithmClass=\"" + Utils.GetCryptographicAlgorithmClassString(cryptographicAlgorithmClass) + "\"";
            }

            // -1 is the "not set" marker. Any value of 0 or more is written, for example 4 gives
            // w:cryptHashAlgorithm="4".
            if (cryptographicHashingAlgorithm > -1)
            {
                returnValue = returnValue + " w:cryptHashAlgorithm=\"" + cryptographicHashingAlgorithm.ToString() + "\"";
            }

            if (cryptographicAlgorithmType != CryptographicAlgorithmType.None)
            {
                returnValue = returnValue + " w:cryptAlgorithmType=\"" + Utils.GetCryptographicAlgorithmTypeString(cryptographicAlgorithmType) + "\"";
            }

            if (cryptographicProvider != null)
            {
                returnValue = returnValue + " w:cryptProvider=\"" + Util.EncodeEscapeCharacters(cryptographicProvider) + "\"";
            }

            if (cryptographicProviderType != CryptographicProviderType.None)
            {
                returnValue = returnValue + " w:cryptProviderType=\"" + Utils.GetCryptographicProviderTypeString(cryptographicProviderType) + "\"";
            }

            if (cryptographicProviderTypeExtensibility != null)
            {
                returnValue = returnValue + " w:cryptProviderTypeExt=\"" + Util.EncodeEscapeCharacters(cryptographicProviderTypeExtensibility) + "\"";
            }

            if (cryptographicProviderTypeExtensibilitySouce != null)
            {
                returnValue = returnValue + " w:cryptProviderTypeExtSource=\"" + Util.EncodeEscapeCharacters(cryptographicProviderTypeExtensibilitySouce) + "\"";
            }

            if (spinCount > -1)
            {
                returnValue = returnValue + " w:cryptSpinCount=\"" + spinCount.ToString() + "\"";
            }

            if (passHash != null)
            {
                returnValue = returnValue + " w:hash=\"" + Util.EncodeEscapeCharacters(passHash) + "\"";
            }

            if (salt != null)
            {
                returnValue = returnValue + " w:salt=\"" + Util.EncodeEscapeCharacters(salt) + "\"";
            }

            // Always returns a self-closing element, even when no attribute is set:
            // "<w:documentProtection/>".
            return "<w:documentProtection" + returnValue + "/>";
        }

        /// <summary>
        /// Gets or sets cryptographicAlgorithmExtensibility.
        /// </summary>
        public string CryptographicAlgorithmExtensibility
        {
            get
            {
                return cryptographicAlgorithmExtensibility;
            }
            set
            {
                cryptographicAlgorithmExtensibility = value;
            }
        }
        /// <summary>
        /// Gets or sets extensibility source.
        /// </summary>
        public string AlgorithmExtensibilitySource
        {
            get
            {
                return algorithmExtensibilitySource;
            }
            set
            {
                algorithmExtensibilitySource = value;
            }
        }
        /// <summary>
        /// Gets or sets a class that was used to generate the password protection hash.
        /// </summary>
        public CryptographicAlgorithmClass CryptographicAlgorithmClass
        {
            get
            {
                return cryptographicAlgorithmClass;
            }
            set
            {
                cryptographicAlgorithmClass = value;
            }
        }
        /// <summary>
        /// Gets or sets hashing algorithm.
        /// </summary>
        public int CryptographicHashingAlgorithm
        {
            get
            {
                return cryptographicHashingAlgorithm;
            }
            set
            {
                cryptographicHashingAlgorithm = value;
            }
        }
        /// <summary>
        /// Gets or sets type of the cryptographic algorithm that was specified within the document protection settings.
        /// </summary>
        public CryptographicAlgorithmType CryptographicAlgorithmType
        {
            get
            {
                return cryptographicAlgorithmType;
            }
            set
            {
                cryptographicAlgorithmType = value;
            }
        }
        /// <summary>
        /// Gets or sets the name of the CryptoAPI cryptographic service provider that was used to generate the password verification hash.
        /// </summary>
        public string CryptographicProvider
        {
            get
            {
                return cryptographicProvider;
            }
            set
            {
                cryptographicProvider = value;
            }
        }
        /// <summary>
        /// Gets or sets the type of cryptographic service provider that was used to generate the password protection hash.
        /// </summary>
        public CryptographicProviderType CryptographicProviderType
        {
            get
            {
                return cryptographicProviderType;
            }
            set
            {
                cryptographicProviderType = value;
            }
        }
        /// <summary>
        /// Gets or sets additional information that was used to identify the cryptographic service provider that generated the password protection hash.
        /// </summary>
        public string CryptographicProviderTypeExtensibility
        {
            get
            {
                return cryptographicProviderTypeExtensibility;
            }
            set
            {
                cryptographicProviderTypeExtensibility = value;
            }
        }
        /// <summary>
        /// Gets or sets the source of the extended information that was used to identify the cryptographic service provider that generated the password protection hash.
        /// </summary>
        public string CryptographicProviderTypeExtensibilitySource
        {
            get
            {
                return cryptographicProviderTypeExtensibilitySouce;
            }
            set
            {
                cryptographicProviderTypeExtensibilitySouce = value;
            }
        }
        /// <summary>
        /// Gets or sets the value specifying the number of times that the hashing function of the cryptographic service provider was to be iterated when the document password hash was generated.
        /// </summary>
        public int IterationCount
        {
            // -1 means not set, and the attribute is then omitted on output. Values of 0 or more
            // are written as given.
            get
            {
                return spinCount;
            }
            set
            {
                spinCount = value;
            }
        }
        /// <summary>
        /// Gets or sets a value specifying the restriction that is placed on the document.
        /// </summary>
        public DocumentProtectionType ProtectionType
        {
            get
            {
                return protectionType;
            }
            set
            {
                protectionType = value;
            }
        }
        /// <summary>
        /// Gets or sets a value specifying whether this restriction is enforced through integration with an information management system.
        /// </summary>
        public ExtendedBoolean EnforceDocumentProtectionSettings
        {
            // False omits w:enforcement on output, Off writes "0" and True writes "1".
            get
            {
                return enforce;
            }
            set
            {
                enforce = value;
            }
        }
        /// <summary>
        /// Gets or sets a value specifying whether direct formatting is restricted in unprotected regions of the document if the document protection setting of forms has been set.
        /// </summary>
        public ExtendedBoolean Formatting
        {
            // False omits w:formatting on output, Off writes "0" and True writes "1".
            get
            {
                return isFormatting;
            }
            set
            {
                isFormatting = value;
            }
        }
        /// <summary>
        /// Gets or sets a byte value for the password protection hash.
        /// </summary>
        public string PasswordHash
        {
            get
            {
                return passHash;
            }
            set
            {
                passHash = value;
            }
        }
        /// <summary>
        /// Gets or sets array of bytes that when prepended to the password protection password are used to generate the password protection hash.
        /// </summary>
        public string Salt
        {
            get
            {
                return salt;
            }
            set
            {
                salt = value;
            }
        }
    }
}
