/*
 * Reads one DomainSettingError element into three getter-only values: an error code parsed by
 * EnumConverter.ParseErrorCode, an error message, and the name of the setting it refers to.
 * DomainResponse creates it with the reader on the DomainSettingError start tag. Parse walks
 * forward until that element's end tag, or the element itself when it is empty, and leaves the
 * reader there for DomainResponse's collection loop.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
    /// <summary>
    /// Specifies domain setting error.
    /// </summary>
    public class DomainSettingError
    {
        /// <summary>
        /// Stays at the enum's default when the ErrorCode element is missing or has no text.
        /// </summary>
        private ErrorCode errorCode;
        private string errorMessage;
        private string settingName;

        /// <summary>
        /// Initializes a new instance of the DomainSettingError class.
        /// </summary>
        public DomainSettingError()
        {

        }

        internal DomainSettingError(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            // Has no exit other than the DomainSettingError end check, so the reader must be
            // inside a complete element.
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == Resource.ErrorCode && reader.NamespaceURI == Constants.AutodiscoverNamespace)
                {
                    string s = reader.ReadString();

                    // Only non-empty text reaches EnumConverter.ParseErrorCode; empty text leaves
                    // the current value.
                    if (s != null)
                    {
                        if (s.Length > 0)
                        {
                            errorCode = EnumConverter.ParseErrorCode(s);
                        }
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Resource.ErrorMessage && reader.NamespaceURI == Constants.AutodiscoverNamespace)
                {
                    errorMessage = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == Resource.SettingName && reader.NamespaceURI == Constants.AutodiscoverNamespace)
                {
                    settingName = reader.ReadString();
                }


                // Children are matched first, then this check runs. For an empty
                // <DomainSettingError/> it fires on the first pass, and all three values keep
                // their defaults.
                if (reader.LocalName == Resource.DomainSettingError && reader.NamespaceURI == Constants.AutodiscoverNamespace)
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Gets the Autodiscover error code.
        /// </summary>
        public ErrorCode ErrorCode
        {
            get { return errorCode; }
        }

        /// <summary>
        /// Gets localized server error message.
        /// </summary>
        public string ErrorMessage
        {
            get { return errorMessage; }
        }

        /// <summary>
        /// Gets the name of the domain setting.
        /// </summary>
        public string SettingName
        {
            get { return settingName; }
        }
    }
}
