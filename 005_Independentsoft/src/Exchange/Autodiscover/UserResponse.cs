using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
	/// <summary>
	/// Represents a response to a request for information about a specific user's e-mail settings.
	/// </summary>
	public class UserResponse
	{
        private ErrorCode errorCode;
        private string errorMessage;
        private string redirectTarget;
        private IList<UserSettingError> userSettingErrors = new List<UserSettingError>();
        private UserSettingList userSettings = new UserSettingList();

        public UserResponse()
        {
        }

		internal UserResponse(XmlTextReader reader)
		{
            Parse(reader);  
        }

        private void Parse(XmlTextReader reader)
        {            
            // Walks the reader forward one node at a time until the closing UserResponse tag, or a
            // self-closing one, is reached. The caller is expected to leave the reader on the
            // UserResponse start element, since the end test matches only that name.
            while(true)
	        {
                if (reader.IsStartElement() && reader.LocalName == "ErrorCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                {
                    // ReadString moves the reader past the element's text. The end check below
                    // then sees the node that follows, and the loop does not read the text again.
                    string value = reader.ReadString();

                    // An empty or missing code leaves errorCode at its default enum value instead
                    // of passing an empty string to the converter.
                    if(value != null && value.Length > 0)
                    {
                        errorCode = Enum.GetErrorCode(value);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ErrorMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                {
                    errorMessage = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "RedirectTarget" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                {
                    redirectTarget = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == "UserSettingErrors" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                {
                    // Stays in this inner loop until the UserSettingErrors close tag, so that
                    // UserSettingError's own ErrorCode and ErrorMessage children are never taken
                    // as this response's top-level fields.
                    while(true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "UserSettingError" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                        {
                            // The child constructor consumes everything up to its own closing tag.
                            // The next Read then moves past that tag.
                            UserSettingError item = new UserSettingError(reader);
                            userSettingErrors.Add(item);
                        }

                        // A self-closing UserSettingErrors tag has no end element, so
                        // IsEmptyElement is checked too. Without it the loop would read past the
                        // list.
                        if (reader.LocalName == "UserSettingErrors" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "UserSettings" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                {
                    // Same scheme as the error list. Keeping UserSetting children inside this loop
                    // stops their Name and Value elements from reaching the outer checks.
                    while(true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "UserSetting" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
                        {
                            UserSetting item = new UserSetting(reader);
                            userSettings.Add(item);
                        }

                        if (reader.LocalName == "UserSettings" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }

                // This is tested after the branches on purpose, so the same pass that finishes a
                // list can also see the response's close tag and stop.
                if(reader.LocalName == "UserResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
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
		/// Gets the redirect target.
		/// </summary>
        public string RedirectTarget
        {
            get { return redirectTarget; }
        }

		/// <summary>
		/// Gets a collection of individual UserSetting errors that occured in a successful response.
		/// You can get this collection if the Autodiscover service that processed the request returns a successful response (in which case theErrorCode property is set to NoError) that contains one or more individual user setting errors.
		/// </summary>
        public IList<UserSettingError> UserSettingErrors
        {
            get { return userSettingErrors; }
        }

		/// <summary>
		/// Gets a collection of requested user settings.
		/// You can get this collection if the Autodiscover service that processed the request returns a successful response. In this case, the value of the ErrorCode property is ErrorCode.NoError.
		/// </summary>
        public UserSettingList UserSettings
        {
            get { return userSettings; }
        }
	}
}
