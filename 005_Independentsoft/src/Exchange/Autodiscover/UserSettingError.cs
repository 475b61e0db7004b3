/*
 * Builds one per-setting error from a UserSettingError element by reading its ErrorCode,
 * ErrorMessage and SettingName children as text from an XmlTextReader that is positioned on that
 * element's start tag. Parse stops on the element's end tag, or on the element itself when it is
 * empty, so UserResponse's collecting loop can advance past it.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
	/// <summary>
	/// Represents an error that an Autodiscover service encountered while it was processing a request.
	/// </summary>
	public class UserSettingError
	{
        /// <summary>
        /// Stays at the enum's default value when the ErrorCode element is missing or has no text,
        /// because Parse only converts non-empty strings.
        /// </summary>
        private ErrorCode errorCode;
        private string errorMessage;
        /// <summary>
        /// Null when the element carries no SettingName child.
        /// </summary>
        private string settingName;

        public UserSettingError()
        {
        }

        internal UserSettingError(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {          
            while(true)
	        {
                if (reader.IsStartElement() && reader.LocalName == "ErrorCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                {
                    string value = reader.ReadString();

                    if(value != null && value.Length > 0)
                    {
                        errorCode = Enum.GetErrorCode(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ErrorMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                {
                    errorMessage = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "SettingName" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                {
                    settingName = reader.ReadString();                            
                }

                // Because the namespace is part of the test, an element with the same name in
                // another namespace does not end the loop.
                if(reader.LocalName == "UserSettingError" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
	            {
                    break;	
	            }

                reader.Read();
	        }
        }

		/// <summary>
		/// Gets the error code.
		/// </summary>
        public ErrorCode ErrorCode
        {
            get { return errorCode; }
        }

		/// <summary>
		/// Gets the error message.
		/// </summary>
        public string ErrorMessage
        {
            get { return errorMessage; }
        }

		/// <summary>
		/// Gets the name of the setting that was not successfully returned.
		/// </summary>
        public string SettingName
        {
            get { return settingName; }
        }
	}
}
