/*
 * Turns a GetUserSettings Autodiscover reply read from a stream into an error code, an error
 * message and a list of per-user results. Only the internal constructor parses, and it runs Parse
 * once. The public constructor leaves the defaults and an empty list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Exchange.Autodiscover
{
	/// <summary>
	/// Describes the response of GetUserSettings operation.
	/// </summary>
	public class GetUserSettingsResponse
	{
        private ErrorCode errorCode;
        private string errorMessage;
        private IList<UserResponse> userResponses = new List<UserResponse>();

		public GetUserSettingsResponse()
		{
		}

		internal GetUserSettingsResponse(Stream stream)
		{
			Parse(stream);
		}

		private void Parse(Stream stream)
		{
			XmlTextReader reader = new XmlTextReader(stream);
			// No resolver is set, so external resources that the document refers to are not
			// fetched.
			reader.XmlResolver = null;

			while (reader.Read())
			{
				if (reader.IsStartElement() && reader.LocalName == "Error" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
				{
					String code = reader.ReadString();
					if (code != null && code.Length > 0)
					{
						errorCode = EnumConverter.ParseErrorCode(code);
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == "ErrorMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
				{
					errorMessage = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "User" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
				{
					// Walks the element named User until its end tag, or leaves at once if it is
					// empty. Anything inside other than UserResponse is skipped, Error elements
					// included.
					while (!(reader.LocalName == "User" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
					{
						if (reader.IsStartElement())
						{
							if (reader.LocalName == "UserResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/2010/Autodiscover")
							{
								// UserResponse reads its content from the same reader, and the
								// Read that follows moves past wherever it stops.
								UserResponse userResponse = new UserResponse(reader);
                                userResponses.Add(userResponse);
							}
						}

						reader.Read();
					}
				}
			}
		}
		
		public ErrorCode ErrorCode
		{
			get
			{
				return errorCode;
			}
		}

		public string ErrorMessage
		{
			get
			{
				return errorMessage;
			}
		}

		public IList<UserResponse> UserResponses
		{
			get
			{
				// Returns the field itself, so changes a caller makes to the list show up in this
				// object.
				return userResponses;
			}
		}
	}
}
