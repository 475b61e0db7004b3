/*
 * Models the w:writingStyle settings element: application name, language, vendor and DLL version
 * numbers, and two three-state check flags. Parse takes all values from attributes of the current
 * element and then advances the reader to the element's end. ToString writes the set values back
 * as a self-closing element. As in the other settings classes, -1 marks an unset integer and
 * ExtendedBoolean.False an absent flag, and both suppress their attribute.
 */
using System;

namespace Independentsoft.Office.Word
{
	public class WritingStyle
	{
        private string applicationName;
        /// <summary>
        /// False means absent; True writes "1", and Off records an explicit false written as "0".
        /// </summary>
        private ExtendedBoolean checkStyle = ExtendedBoolean.False;
        /// <summary>
        /// -1 means unset; any value above -1, including 0, is written. vendorId follows the same
        /// rule.
        /// </summary>
        private int dllVersion = -1;
        private string language;
        private ExtendedBoolean naturalLanguageGrammarCheck = ExtendedBoolean.False;
        private int vendorId = -1;

		public WritingStyle()
		{
		}

        /// <summary>
        /// The reader must be on the w:writingStyle start element, because the attributes are read
        /// from the current node before the reader moves.
        /// </summary>
        internal WritingStyle(InternalXmlReader xmlReader)
        {
            Parse(xmlReader);
        }

        private void Parse(InternalXmlReader xmlReader)
        {
            applicationName = xmlReader.XmlReader.GetAttribute("appName", Namespace.W);
            language = xmlReader.XmlReader.GetAttribute("lang", Namespace.W);

            string checkStyleValue = xmlReader.XmlReader.GetAttribute("checkStyle", Namespace.W);
            string dllVersionValue = xmlReader.XmlReader.GetAttribute("dllVersion", Namespace.W);
            string naturalLanguageGrammarCheckValue = xmlReader.XmlReader.GetAttribute("nlCheck", Namespace.W);
            string vendorIdValue = xmlReader.XmlReader.GetAttribute("vendorID", Namespace.W);

            // Presence alone decides: any value that is present goes through Util.ParseBoolean and
            // yields True or Off.
            if (checkStyleValue != null)
            {
                if (Util.ParseBoolean(checkStyleValue))
                {
                    checkStyle = ExtendedBoolean.True;
                }
                else
                {
                    checkStyle = ExtendedBoolean.Off;
                }
            }

            if (dllVersionValue != null && dllVersionValue.Length > 0)
            {
                // Int32.Parse throws on non-numeric or out-of-range text, and the exception leaves
                // the constructor.
                dllVersion = Int32.Parse(dllVersionValue);
            }

            if (naturalLanguageGrammarCheckValue != null)
            {
                if (Util.ParseBoolean(naturalLanguageGrammarCheckValue))
                {
                    naturalLanguageGrammarCheck = ExtendedBoolean.True;
                }
                else
                {
                    naturalLanguageGrammarCheck = ExtendedBoolean.Off;
                }
            }

            if (vendorIdValue != null && vendorIdValue.Length > 0)
            {
                vendorId = Int32.Parse(vendorIdValue);
            }

            // Reads forward until the writingStyle end tag, or stops at once when the element is
            // empty, so the caller continues after this element.
            while (!(xmlReader.XmlReader.LocalName == "writingStyle" && xmlReader.XmlReader.NamespaceURI == Namespace.W && (xmlReader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || xmlReader.XmlReader.IsEmptyElement)))
            {
                xmlReader.XmlReader.Read();
            }
        }

        public WritingStyle Clone()
        {
            // All six fields are copied; strings are shared references, which is enough because
            // strings are immutable.
            return new WritingStyle(){applicationName = applicationName, checkStyle = checkStyle, dllVersion = dllVersion, language = language, naturalLanguageGrammarCheck = naturalLanguageGrammarCheck, vendorId = vendorId};
        }

        public override string ToString()
        {
            string value = "";

            if (language != null)
            {
                value += " w:lang=\"" + Util.EncodeEscapeCharacters(language) + "\"";
            }

            if (vendorId > -1)
            {
                value += " w:vendorID=\"" + vendorId.ToString() + "\"";
            }

            if (dllVersion > -1)
            {
                value += " w:dllVersion=\"" + dllVersion.ToString() + "\"";
            }

            if (naturalLanguageGrammarCheck != ExtendedBoolean.False)
            {
                if (naturalLanguageGrammarCheck == ExtendedBoolean.True)
                {
                    value += " w:nlCheck=\"1\"";
                }
                else
                {
                    value += " w:nlCheck=\"0\"";
                }
            }

            if (checkStyle != ExtendedBoolean.False)
            {
                if (checkStyle == ExtendedBoolean.True)
                {
                    value += " w:checkStyle=\"1\"";
                }
                else
                {
                    value += " w:checkStyle=\"0\"";
                }
            }

            if (applicationName != null)
            {
                value += " w:appName=\"" + Util.EncodeEscapeCharacters(applicationName) + "\"";
            }
            
            return "<w:writingStyle" + value + " />";
        }

        public string ApplicationName
        {
            get
            {
                return applicationName;
            }
            set
            {
                applicationName = value;
            }
        }

        public ExtendedBoolean CheckStyle
        {
            get
            {
                return checkStyle;
            }
            set
            {
                checkStyle = value;
            }
        }

        public int DllVersion
        {
            get
            {
                return dllVersion;
            }
            set
            {
                dllVersion = value;
            }
        }

        public string Language
        {
            get
            {
                return language;
            }
            set
            {
                language = value;
            }
        }

        /// <summary>
        /// Set Off, not False, to keep nlCheck="0" in the output.
        /// </summary>
        public ExtendedBoolean NaturalLanguageGrammarCheck
        {
            get
            {
                return naturalLanguageGrammarCheck;
            }
            set
            {
                naturalLanguageGrammarCheck = value;
            }
        }

        public int VendorID
        {
            get
            {
                return vendorId;
            }
            set
            {
                vendorId = value;
            }
        }
	}
}
