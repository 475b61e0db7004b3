/*
 * Parses a rule-operation reply from an HTTP response stream into a Response subclass. The
 * internal constructor makes one forward pass with an XmlTextReader and matches elements only in
 * the "EWS:" namespace. Child elements of the response element fill the inherited status fields,
 * and each OperationError element is added to the Errors list.
 */
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace Independentsoft.Exchange 
{
	public class RuleOperationResponse : Response
	{
		/// <summary>
		/// Starts empty so Errors is never null; only the stream constructor adds to it, in
		/// document order.
		/// </summary>
		private IList<RuleOperationError> errors = new List<RuleOperationError>();

		private RuleOperationResponse()
		{
		}

		/// <summary>
		/// Scans the whole stream; ServerVersionInfo may come before the response element, and
		/// the response class stays unchanged when ResponseClass is missing or empty.
		/// </summary>
		internal RuleOperationResponse(Stream httpWebResponse)
		{
				XmlTextReader reader = new XmlTextReader(httpWebResponse);
				// A null resolver stops the reader from fetching external entities or DTDs
				// referenced by the reply.
				reader.XmlResolver = null;

				while (reader.Read())
				{
					if (reader.IsStartElement() && reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "EWS:")
					{
						serverVersionInfo = new ServerVersionInfo(reader);
					}
					else if (reader.IsStartElement() && reader.LocalName == "RuleOperationResponse" && reader.NamespaceURI == "EWS:")
					{
						string responseClass = reader.GetAttribute("ResponseClass");

						if (responseClass != null && responseClass.Length > 0)
						{
							this.responseClass = Enums.GetResponseClass(responseClass);
						}

						// Walks the response element one node per pass. It stops at the element's
						// end tag, or at the start tag itself when the element is self-closing.
						while (true)
						{
							if (reader.IsStartElement() && reader.LocalName == "MessageText" && reader.NamespaceURI == "EWS:")
							{
								message = reader.ReadString();
							}
							else if (reader.IsStartElement() && reader.LocalName == "ResponseCode" && reader.NamespaceURI == "EWS:")
							{
								string code = reader.ReadString();
								responseCode = EnumUtil.ParseResponseCode(code);
							}
							else if (reader.IsStartElement() && reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == "EWS:")
							{
								descriptiveLinkKey = reader.ReadString();
							}
							else if (reader.IsStartElement() && reader.LocalName == "MessageXml" && reader.NamespaceURI == "EWS:")
							{
								// ReadInnerXml keeps the child markup as a string and moves the
								// reader past the element.
								xmlMessage = reader.ReadInnerXml();
							}
							if (reader.IsStartElement() && reader.LocalName == "OperationErrors" && reader.NamespaceURI == "EWS:")
							{
								// Each OperationError start tag is handed to RuleOperationError.
								// The loop exits at the closing OperationErrors tag or at a
								// self-closing one, so <OperationErrors/> adds nothing.
								while (true)
								{
									if (reader.IsStartElement())
									{
										if (reader.LocalName == "OperationError" && reader.NamespaceURI == "EWS:")
										{
											RuleOperationError error = new RuleOperationError(reader);
											errors.Add(error);
										}
									}

									if (reader.LocalName == "OperationErrors" && reader.NamespaceURI == "EWS:" && reader.NodeType == XmlNodeType.EndElement)
									{
										break;
									}
									else if (reader.LocalName == "OperationErrors" && reader.NamespaceURI == "EWS:" && reader.IsEmptyElement)
									{
										break;
									}

									reader.Read();
								}
							}

							if (reader.LocalName == "RuleOperationResponse" && reader.NamespaceURI == "EWS:" && reader.NodeType == XmlNodeType.EndElement)
							{
								break;
							}
							else if (reader.LocalName == "RuleOperationResponse" && reader.NamespaceURI == "EWS:" && reader.IsEmptyElement)
							{
								break;
							}

							reader.Read();
						}
					}
				}
		}

		/// <summary>
		/// Returns the field itself rather than a copy; it is empty when the reply had no
		/// OperationError elements.
		/// </summary>
		public IList<RuleOperationError> Errors
		{
			get{ return errors;}
		}
	}
}
