using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
	/// <summary>
	/// Represents a domain setting error. 
	/// </summary>
	public class DomainSettingError
	{
		private ErrorCode errorCode;
		private string errorMessage;
		private string settingName;

		/// <summary>
		/// Create a new instance of DomainSettingError class.
		/// </summary>
		public DomainSettingError()
		{
		}

		internal DomainSettingError(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads fields until the DomainSettingError end tag or an empty element, leaving the
		/// reader there for the caller.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "ErrorCode" && reader.NamespaceURI == Namespace.V1)
				{
					string value = reader.ReadString();

					// A blank ErrorCode keeps the default enum value instead of being parsed.
					if (value != null && value.Length > 0)
					{
						errorCode = ErrorCodeParser.Parse(value);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ErrorMessage" && reader.NamespaceURI == Namespace.V1)
				{
					errorMessage = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "SettingName" && reader.NamespaceURI == Namespace.V1)
				{
					settingName = reader.ReadString();
				}

				if (reader.LocalName == "DomainSettingError" && reader.NamespaceURI == Namespace.V1 && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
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
		/// Gets the Autodiscover error description.
		/// </summary>
		public string ErrorMessage
		{
			get { return errorMessage; }
		}

		/// <summary>
		/// Gets the name of the setting.
		/// </summary>
		public string SettingName
		{
			get { return settingName; }
		}
	}
}
