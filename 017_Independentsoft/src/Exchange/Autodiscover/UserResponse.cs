/*
 * Builds a read-only autodiscover user response by walking a shared XmlTextReader forward until
 * the end of the Response element in the autodiscover response namespace. Error code, error
 * message and redirect target are read as element text. The UserSettingErrors and UserSettings
 * containers are walked in nested loops that hand the reader to the UserSettingError and
 * UserSetting constructors; each of those advances the reader to its own closing tag before
 * control returns here. Parsing leaves the reader on the Response end tag, or on the start tag if
 * Response is empty.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
	/// <summary>
	///  Presents the autodiscover user response.
	/// </summary>
	public class UserResponse
	{
		/// <summary>
		/// Keeps the enum default when ErrorCode is absent or has empty text.
		/// </summary>
		private ErrorCode errorCode;
		private string errorMessage;
		private string redirectTarget;
		/// <summary>
		/// Both lists start empty and have no setters, so the getters never return null, even for
		/// objects made with the public constructor.
		/// </summary>
		private IList<UserSettingError> userSettingErrors = new List<UserSettingError>();
		private UserSettingList userSettings = new UserSettingList();

		/// <summary>
		/// Creates a new autodiscover user response object.
		/// </summary>
		public UserResponse()
		{ 
		}

		/// <summary>
		/// The reader should be on or inside the Response element; nodes before a match are skipped
		/// one Read at a time.
		/// </summary>
		internal UserResponse(XmlTextReader reader)
		{
			Parse(reader);
        }

		private void Parse(XmlTextReader reader)
		{
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == "ErrorCode" && reader.NamespaceURI == Namespace.schemas_microsoft_com_exchange_autodiscover_responseschema_2006)
                {
                    string errorCodeString = reader.ReadString();
                    // An empty element yields an empty string, so this guard leaves errorCode at
                    // its default instead of parsing it.
                    if (errorCodeString != null && errorCodeString.Length > 0)
                    {
                        errorCode = EnumConverter.ParseErrorCode(errorCodeString);
                    }
                    
				}

				else if (reader.IsStartElement() && reader.LocalName == "ErrorMessage" && reader.NamespaceURI == Namespace.schemas_microsoft_com_exchange_autodiscover_responseschema_2006)
				{
					errorMessage = reader.ReadString();
				}

				else if (reader.IsStartElement() && reader.LocalName == "RedirectTarget" && reader.NamespaceURI == Namespace.schemas_microsoft_com_exchange_autodiscover_responseschema_2006)
				{
                    redirectTarget = reader.ReadString();
				}

				else if (reader.IsStartElement() && reader.LocalName == "UserSettingErrors" && reader.NamespaceURI == Namespace.schemas_microsoft_com_exchange_autodiscover_responseschema_2006)
				{
					while(true)
					{
						if (reader.IsStartElement() && reader.LocalName == "UserSettingError" && reader.NamespaceURI == Namespace.schemas_microsoft_com_exchange_autodiscover_responseschema_2006)
						{
							UserSettingError userSettingError = new UserSettingError(reader);
							userSettingErrors.Add(userSettingError);
						}

						// Checked after each child is built, because the child parser stops on its
						// own end tag; the IsEmptyElement case ends the loop for a self-closing
						// container that has no end tag.
						if (reader.LocalName == "UserSettingErrors" && reader.NamespaceURI == Namespace.schemas_microsoft_com_exchange_autodiscover_responseschema_2006 && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}		

						reader.Read();
					}
				}

				else if (reader.IsStartElement() && reader.LocalName == "UserSettings" && reader.NamespaceURI == Namespace.schemas_microsoft_com_exchange_autodiscover_responseschema_2006)
				{
					// For example, with UserSettings holding two UserSetting elements, each pass
					// either builds a setting, which ends on its end tag, or steps forward with
					// Read, until the UserSettings end tag breaks the loop with a count of 2.
					while(true)
					{
						if (reader.IsStartElement() && reader.LocalName == "UserSetting" && reader.NamespaceURI == Namespace.schemas_microsoft_com_exchange_autodiscover_responseschema_2006)
						{
							UserSetting userSetting = new UserSetting(reader);
							userSettings.Add(userSetting);
						}

						if (reader.LocalName == "UserSettings" && reader.NamespaceURI == Namespace.schemas_microsoft_com_exchange_autodiscover_responseschema_2006 && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}				

						reader.Read();
					}
				}

				// Evaluated after every branch, so the loop ends as soon as the reader reaches the
				// closing Response tag or an empty Response element.
				if (reader.LocalName == "Response" && reader.NamespaceURI == Namespace.schemas_microsoft_com_exchange_autodiscover_responseschema_2006 && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

                reader.Read();
            }
		}

		/// <summary>
		/// Gets the error code returned by the server.
		/// </summary>
		public ErrorCode ErrorCode
		{
			get{return errorCode;}
		}

		/// <summary>
		/// Gets the error message returned by the server.
		/// </summary>
		public string ErrorMessage
		{
			get{return errorMessage;}
		}

		/// <summary>
		/// Gets the redirect target returned by the server.
		/// </summary>
		public string RedirectTarget
		{
			get{return redirectTarget;}
		}

		/// <summary>
		/// Gets the list of user setting errors returned by the server.
		/// </summary>
		public IList<UserSettingError> UserSettingErrors
		{
			get{return userSettingErrors;}
		}

		/// <summary>
		/// Gets the list of user settings returned by the server.
		/// </summary>
		public UserSettingList UserSettings
		{
			get{return userSettings;}
		}
	}
}
