using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
	/// <summary>
	///  Presents the autodiscover user setting error.
	/// </summary>
	public class UserSettingError
	{
		private ErrorCode errorCode;
		private string errorMessage;
		private string settingName;

		/// <summary>
		/// Creates a new autodiscover user setting error object.
		/// </summary>
		public UserSettingError()
		{ 
		}

		internal UserSettingError(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads until the UserSettingError end tag, or returns at once if the element is empty.
		/// Unknown children are skipped.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
            while(true)
            {
                if (reader.IsStartElement() && reader.LocalName == "ErrorCode" && reader.NamespaceURI == Namespace.schemas_microsoft_com_exchange_autodiscover_responseschema_2006)
                {
                    string errorCodeString = reader.ReadString();
                    // An empty ErrorCode element leaves errorCode at the enum default and does not
                    // call ParseErrorCode.
                    if (errorCodeString != null && errorCodeString.Length > 0)
                    {
                        errorCode = EnumConverter.ParseErrorCode(errorCodeString);
                    }
				}

				else if (reader.IsStartElement() && reader.LocalName == "ErrorMessage" && reader.NamespaceURI == Namespace.schemas_microsoft_com_exchange_autodiscover_responseschema_2006)
				{
					errorMessage =  reader.ReadString();
				}

				else if (reader.IsStartElement() && reader.LocalName == "SettingName" && reader.NamespaceURI == Namespace.schemas_microsoft_com_exchange_autodiscover_responseschema_2006)
				{
					settingName = reader.ReadString();
				}

				// Stops on this element's own end tag, so the caller's loop resumes from that
				// position.
				if (reader.LocalName == "UserSettingError" && reader.NamespaceURI == Namespace.schemas_microsoft_com_exchange_autodiscover_responseschema_2006 && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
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
		/// Gets the setting name returned by the server.
		/// </summary>
		public string SettingName
		{
			get{return settingName;}
		}
	}
}
