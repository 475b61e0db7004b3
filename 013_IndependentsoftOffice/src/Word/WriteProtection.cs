/*
 * Models the w:writeProtection settings element: which editing protection applies, whether it is
 * recommended or enforced, and the password-hash parameters (algorithm identifiers, provider, spin
 * count, hash and salt). Parse reads every value from attributes of the current element and then
 * advances the reader to the element's end. ToString writes the set values back as attributes of a
 * single self-closing element. Value types mark "unset" with sentinels instead of nulls: -1 for
 * the integers, None for the enums and ExtendedBoolean.False for the three flags, and each
 * sentinel suppresses its attribute on output.
 */
using System;

namespace Independentsoft.Office.Word
{
	public class WriteProtection
	{
        private string cryptographicAlgorithmExtensibility;
        private string algorithmExtensibilitySource;
        /// <summary>
        /// None means no cryptAlgorithmClass attribute was read or set, and the attribute is then
        /// not written.
        /// </summary>
        private CryptographicAlgorithmClass cryptographicAlgorithmClass = CryptographicAlgorithmClass.None;
        /// <summary>
        /// Numeric algorithm identifier from cryptAlgorithmSid; -1 means unset, and any value of 0
        /// or more is written, including 0.
        /// </summary>
        private int cryptographicHashingAlgorithm = -1;
        private CryptographicAlgorithmType cryptographicAlgorithmType = CryptographicAlgorithmType.None;
        private string cryptographicProvider;
        private CryptographicProviderType cryptographicProviderType = CryptographicProviderType.None;
        private string cryptographicProviderTypeExtensibility;
        private string cryptographicProviderTypeExtensibilitySource;
        /// <summary>
        /// Hash iteration count from cryptSpinCount; -1 means unset, and 0 and above are written.
        /// </summary>
        private int iterationCount = -1;
        /// <summary>
        /// Mapped from the w:edit attribute; None leaves edit out of the output.
        /// </summary>
        private DocumentProtectionType protectionType = DocumentProtectionType.None;
        /// <summary>
        /// Three-state flag: False means the attribute is absent, True writes "1", and Off records
        /// an explicit false and writes "0". The same rule holds for formattingSet and recommended.
        /// </summary>
        private ExtendedBoolean enforceDocumentProtectionSettingsSet = ExtendedBoolean.False;
        private ExtendedBoolean formattingSet = ExtendedBoolean.False;
        /// <summary>
        /// Kept as the attribute text exactly as read; this class neither computes nor checks the
        /// hash.
        /// </summary>
        private string passwordHash;
        private string salt;
        private ExtendedBoolean recommended = ExtendedBoolean.False;

		public WriteProtection()
		{
		}
         
        /// <summary>
        /// Expects the reader on the w:writeProtection start element, because the attributes are
        /// taken from the current node.
        /// </summary>
        internal WriteProtection(InternalXmlReader xmlReader)
        {
            Parse(xmlReader);
        }

        private void Parse(InternalXmlReader xmlReader)
        {
            // String attributes are stored as they are; an absent attribute leaves the field null,
            // which later keeps it out of ToString.
            cryptographicAlgorithmExtensibility = xmlReader.XmlReader.GetAttribute("algIdExt", Namespace.W);
            algorithmExtensibilitySource = xmlReader.XmlReader.GetAttribute("algIdExtSource", Namespace.W);
            cryptographicProvider = xmlReader.XmlReader.GetAttribute("cryptProvider", Namespace.W);
            cryptographicProviderTypeExtensibility = xmlReader.XmlReader.GetAttribute("cryptProviderTypeExt", Namespace.W);
            cryptographicProviderTypeExtensibilitySource = xmlReader.XmlReader.GetAttribute("cryptProviderTypeExtSource", Namespace.W);
            passwordHash = xmlReader.XmlReader.GetAttribute("hash", Namespace.W);
            salt = xmlReader.XmlReader.GetAttribute("salt", Namespace.W);

            string cryptographicAlgorithmClassValue = xmlReader.XmlReader.GetAttribute("cryptAlgorithmClass", Namespace.W);
            string cryptographicHashingAlgorithmValue = xmlReader.XmlReader.GetAttribute("cryptAlgorithmSid", Namespace.W);
            string cryptographicAlgorithmTypeValue = xmlReader.XmlReader.GetAttribute("cryptAlgorithmType", Namespace.W);
            string cryptographicProviderTypeValue = xmlReader.XmlReader.GetAttribute("cryptProviderType", Namespace.W);
            string iterationCountValue = xmlReader.XmlReader.GetAttribute("cryptSpinCount", Namespace.W);
            string enforceValue = xmlReader.XmlReader.GetAttribute("edit", Namespace.W);
            string enforceDocumentProtectionSettingsSetValue = xmlReader.XmlReader.GetAttribute("enforcement", Namespace.W);
            string formattingSetValue = xmlReader.XmlReader.GetAttribute("formatting", Namespace.W);
            string recommendedValue = xmlReader.XmlReader.GetAttribute("recommended", Namespace.W);

            // Enum and integer attributes are converted only when present and non-empty, so a
            // missing or empty attribute keeps the sentinel default.
            if (cryptographicAlgorithmClassValue != null && cryptographicAlgorithmClassValue.Length > 0)
            {
                cryptographicAlgorithmClass = Utils.GetCryptographicAlgorithmClass(cryptographicAlgorithmClassValue);
            }

            if (cryptographicHashingAlgorithmValue != null && cryptographicHashingAlgorithmValue.Length > 0)
            {
                // Int32.Parse throws FormatException for non-numeric text and OverflowException
                // beyond the int range, and the exception propagates out of the constructor.
                cryptographicHashingAlgorithm = Int32.Parse(cryptographicHashingAlgorithmValue);
            }

            if (cryptographicAlgorithmTypeValue != null && cryptographicAlgorithmTypeValue.Length > 0)
            {
                cryptographicAlgorithmType = Utils.GetCryptographicAlgorithmType(cryptographicAlgorithmTypeValue);
            }

            if (cryptographicProviderTypeValue != null && cryptographicProviderTypeValue.Length > 0)
            {
                cryptographicProviderType = Utils.GetCryptographicProviderType(cryptographicProviderTypeValue);
            }

            if (iterationCountValue != null && iterationCountValue.Length > 0)
            {
                iterationCount = Int32.Parse(iterationCountValue);
            }

            // The w:edit attribute feeds protectionType; w:enforcement is the separate flag
            // handled below.
            if (enforceValue != null && enforceValue.Length > 0)
            {
                protectionType = Utils.GetDocumentProtectionType(enforceValue);
            }

            // Only the attribute's presence is tested, not its length, so any present value goes
            // to Util.ParseBoolean and the flag becomes True or Off, never staying False.
            if (enforceDocumentProtectionSettingsSetValue != null)
            {
                if (Util.ParseBoolean(enforceDocumentProtectionSettingsSetValue))
                {
                    enforceDocumentProtectionSettingsSet = ExtendedBoolean.True;
                }
                else
                {
                    enforceDocumentProtectionSettingsSet = ExtendedBoolean.Off;
                }
            }

            if (formattingSetValue != null)
            {
                if (Util.ParseBoolean(formattingSetValue))
                {
                    formattingSet = ExtendedBoolean.True;
                }
                else
                {
                    formattingSet = ExtendedBoolean.Off;
                }
            }

            if (recommendedValue != null)
            {
                if (Util.ParseBoolean(recommendedValue))
                {
                    recommended = ExtendedBoolean.True;
                }
                else
                {
                    recommended = ExtendedBoolean.Off;
                }
            }

            // Moves the reader forward until it rests on the writeProtection end tag, or on the
            // element itself when it is empty, so the caller resumes after this element. The
            // attribute reads above must come first, because Read moves off the start element.
            while (!(xmlReader.XmlReader.LocalName == "writeProtection" && xmlReader.XmlReader.NamespaceURI == Namespace.W && (xmlReader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement)))
            {
                xmlReader.XmlReader.Read();
            }
        }
         
        public WriteProtection Clone()
        {
            // Copies all sixteen fields; the strings are immutable, so sharing their references
            // still gives an independent copy in effect.
            return new WriteProtection(){algorithmExtensibilitySource = algorithmExtensibilitySource, cryptographicAlgorithmClass = cryptographicAlgorithmClass, cryptographicAlgorithmExtensibility = cryptographicAlgorithmExtensibility, cryptographicAlgorithmType = cryptographicAlgorithmType, cryptographicHashingAlgorithm = cryptographicHashingAlgorithm, cryptographicProvider = cryptographicProvider, cryptographicProviderType = cryptographicProviderType, cryptographicProviderTypeExtensibility = cryptographicProviderTypeExtensibility, cryptographicProviderTypeExtensibilitySource = cryptographicProviderTypeExtensibilitySource, enforceDocumentProtectionSettingsSet = enforceDocumentProtectionSettingsSet, formattingSet = formattingSet, iterationCount = iterationCount, passwordHash = passwordHash, protectionType = protectionType, recommended = recommended, salt = salt}; 
        }

        public override string ToString()
        {
            // Attributes are appended in a fixed order: edit, formatting, enforcement,
            // recommended, then the cryptographic attributes, spin count, hash and salt. For
            // example, with only Recommended = True and IterationCount = 100000, the result is
            // <w:writeProtection w:recommended="1" w:cryptSpinCount="100000" />.
            string value = "";

            if (protectionType != DocumentProtectionType.None)
            {
                // The text for each enum comes from the matching Utils ...String helper.
                value += " w:edit=\"" + Utils.GetDocumentProtectionTypeString(protectionType) + "\"";
            }

            // Off and True both produce the attribute and only False omits it, so an explicit
            // false read from the source is written back as "0".
            if (formattingSet != ExtendedBoolean.False)
            {
                if (formattingSet == ExtendedBoolean.True)
                {
                    value += " w:formatting=\"1\"";
                }
                else
                {
                    value += " w:formatting=\"0\"";
                }
            }

            if (enforceDocumentProtectionSettingsSet != ExtendedBoolean.False)
            {
                if (enforceDocumentProtectionSettingsSet == ExtendedBoolean.True)
                {
                    value += " w:enforcement=\"1\"";
                }
                else
                {
                    value += " w:enforcement=\"0\"";
                }
            }

            if (recommended != ExtendedBoolean.False)
            {
                if (recommended == ExtendedBoolean.True)
                {
                    value += " w:recommended=\"1\"";
                }
                else
                {
                    value += " w:recommended=\"0\"";
                }
            }

            if (cryptographicAlgorithmExtensibility != null)
            {
                // Free-text values pass through Util.EncodeEscapeCharacters before they are placed
                // inside double quotes.
                value += " w:algIdExt=\"" + Util.EncodeEscapeCharacters(cryptographicAlgorithmExtensibility) + "\"";
            }

            if (algorithmExtensibilitySource != null)
            {
                value += " w:algIdExtSource=\"" + Util.EncodeEscapeCharacters(algorithmExtensibilitySource) + "\"";
            }

            if (cryptographicAlgorithmClass != CryptographicAlgorithmClass.None)
            {
                value += " w:cryptAlgorithmClass=\"" + Utils.GetCryptographicAlgorithmClassString(cryptographicAlgorithmClass) + "\"";
            }

            // Checks > -1 rather than != -1, so any negative value, not just the -1 default,
            // leaves the attribute out.
            if (cryptographicHashingAlgorithm > -1)
            {
                value += " w:cryptAlgorithmSid=\"" + cryptographicHashingAlgorithm.ToString() + "\"";
            }

            if (cryptographicAlgorithmType != CryptographicAlgorithmType.None)
            {
                value += " w:cryptAlgorithmType=\"" + Utils.GetCryptographicAlgorithmTypeString(cryptographicAlgorithmType) + "\"";
            }

            if (cryptographicProvider != null)
            {
                value += " w:cryptProvider=\"" + Util.EncodeEscapeCharacters(cryptographicProvider) + "\"";
            }

            if (cryptographicProviderType != CryptographicProviderType.None)
            {
                value += " w:cryptProviderType=\"" + Utils.GetCryptographicProviderTypeString(cryptographicProviderType) + "\"";
            }

            if (cryptographicProviderTypeExtensibility != null)
            {
                value += " w:cryptProviderTypeExt=\"" + Util.EncodeEscapeCharacters(cryptographicProviderTypeExtensibility) + "\"";
            }

            if (cryptographicProviderTypeExtensibilitySource != null)
            {
                value += " w:cryptProviderTypeExtSource=\"" + Util.EncodeEscapeCharacters(cryptographicProviderTypeExtensibilitySource) + "\"";
            }

            if (iterationCount > -1)
            {
                value += " w:cryptSpinCount=\"" + iterationCount.ToString() + "\"";
            }

            if (passwordHash != null)
            {
                value += " w:hash=\"" + Util.EncodeEscapeCharacters(passwordHash) + "\"";
            }

            if (salt != null)
            {
                value += " w:salt=\"" + Util.EncodeEscapeCharacters(salt) + "\"";
            }

            // With every value unset, the result is the bare element <w:writeProtection />.
            return "<w:writeProtection" + value + " />";
        }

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
        /// Set -1 or any negative value to omit cryptAlgorithmSid on output.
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

        public string CryptographicProviderTypeExtensibilitySource
        {
            get
            {
                return cryptographicProviderTypeExtensibilitySource;
            }
            set
            {
                cryptographicProviderTypeExtensibilitySource = value;
            }
        }

        /// <summary>
        /// Set -1 or any negative value to omit cryptSpinCount on output.
        /// </summary>
        public int IterationCount
        {
            get
            {
                return iterationCount;
            }
            set
            {
                iterationCount = value;
            }
        }

        /// <summary>
        /// Setting None removes the w:edit attribute from the output.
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
        /// Assign Off rather than False to write enforcement="0"; False removes the attribute.
        /// </summary>
        public ExtendedBoolean EnforceDocumentProtectionSettings
        {
            get
            {
                return enforceDocumentProtectionSettingsSet;
            }
            set
            {
                enforceDocumentProtectionSettingsSet = value;
            }
        }

        public ExtendedBoolean Formatting
        {
            get
            {
                return formattingSet;
            }
            set
            {
                formattingSet = value;
            }
        }

        public ExtendedBoolean Recommended
        {
            get
            {
                return recommended;
            }
            set
            {
                recommended = value;
            }
        }

        /// <summary>
        /// Stored and written as given; callers supply text that is already computed.
        /// </summary>
        public string PasswordHash
        {
            get
            {
                return passwordHash;
            }
            set
            {
                passwordHash = value;
            }
        }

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
