/*
 * Turns an XML user settings response stream into an object in a single forward-only pass. The
 * internal constructor runs ParseResponse, which stores any ErrorCode and ErrorMessage in the
 * namespace held in ns. It also wraps each User element found under Response in a UserResponse, in
 * document order. An object built with the public constructor keeps an empty list and default
 * error fields.
 */
using System.IO;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Exchange.Autodiscover
{
	/// <summary>
	/// Represents a get user settings response.
	/// </summary>
	public partial class GetUserSettingsResponse
	{
		private ErrorCode errorCode;
		private string errorMessage;

		private IList<UserResponse> userResponses = new List<UserResponse>();

		/// <summary>
		/// Initializes a new instance of the GetUserSettingsResponse class.
		/// </summary>
		public GetUserSettingsResponse()
		{
		}

		internal GetUserSettingsResponse(Stream stream)
		{
			ParseResponse(stream);
		}

		private void ParseResponse(Stream stream)
		{
			XmlTextReader reader = new XmlTextReader(stream);
			// A null resolver stops the reader from fetching external resources that the stream
			// refers to.
			reader.XmlResolver = null;

			while (reader.Read())
			{
				if (reader.IsStartElement())
				{
					if (reader.LocalName == "ErrorCode" && reader.NamespaceURI == ns)
					{
						string value = reader.ReadString();

						// The error code is parsed only when the element has text; otherwise
						// errorCode keeps its default.
						if (value != null && value.Length > 0)
						{
							errorCode = EnumUtil.ParseErrorCode(value);
						}

						continue;
					}

					if (reader.LocalName == "ErrorMessage" && reader.NamespaceURI == ns)
					{
						errorMessage = reader.ReadString();
						continue;
					}
				}
				
				if (reader.IsStartElement())
				{
					if (reader.LocalName == "Response" && reader.NamespaceURI == ns)
					{
						// Runs until the reader reaches the Response end tag, or stops at once
						// when Response is an empty element.
						while (true)
						{
							if (reader.IsStartElement())
							{
								if (reader.LocalName == "User" && reader.NamespaceURI == ns)
								{
									// UserResponse is given this same reader, so whatever it
									// consumes is skipped by this loop.
									UserResponse userResponse = new UserResponse(reader);
									userResponses.Add(userResponse);
								}
							}

							if (reader.LocalName == "Response" && reader.NamespaceURI == ns)
							{
								if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
								{
									break;
								}
							}

							reader.Read();
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets error code.
		/// </summary>
		public ErrorCode ErrorCode
		{
			get
			{
				return errorCode;
			}
		}

		/// <summary>
		/// Gets error message.
		/// </summary>
		public string ErrorMessage
		{
			get
			{
				return errorMessage;
			}
		}

		/// <summary>
		/// Gets an IList of user response objects.
		/// </summary>
		public IList<UserResponse> UserResponses
		{
			get
			{
				// Returns the held list itself, so changes made by the caller affect this object.
				return userResponses;
			}
		}
	}
}
