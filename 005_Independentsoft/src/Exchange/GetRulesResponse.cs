/*
 * Builds the result of an inbox-rules request by reading one response document from a stream,
 * once, inside the internal constructor, with a forward-only XmlTextReader. Parse fills status
 * values inherited from Response (server version, response class, response code, message text and
 * XML, descriptive link key) plus this class's own blob flag and rule list, so the object is
 * complete when construction returns. Status and rule elements are only recognised inside the
 * response-message element, and each Rule element in the rule collection becomes one Rule, added
 * in document order.
 */
using System.IO;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents rules management operation response.
	/// </summary>
	public class GetRulesResponse : Response
	{
		private bool outlookRuleBlobExists;
		/// <summary>
		/// Starts as an empty list, so Rules is never null and stays empty when the response
		/// carries no rule collection.
		/// </summary>
		private IList<Rule> rules = new List<Rule>();

		private GetRulesResponse(){

		}
		
		internal GetRulesResponse(Stream stream)
		{
			// The whole document is consumed here, so a malformed stream or a bad flag value
			// throws before the object exists.
			Parse(stream);
		}

		private void Parse(Stream stream)
		{
			XmlTextReader xmlTextReader = new XmlTextReader(stream);
			// With no resolver, external references such as DTDs are not fetched while reading.
			xmlTextReader.XmlResolver = null;

			while (true)
			{
				if (xmlTextReader.IsStartElement())
				{
					if (xmlTextReader.LocalName == EwsConst.SERVER_VERSION_INFO && xmlTextReader.NamespaceURI == EwsUri.typesUriString)
					{
						serverVersionInfo = new ServerVersionInfo(xmlTextReader);
					}
					else if (xmlTextReader.LocalName == EwsConst.GET_INBOX_RULES_RESPONSE_MESSAGE && xmlTextReader.NamespaceURI == EwsUri.messageUriString)
					{
						string attribute = xmlTextReader.GetAttribute(EwsConst.RESPONSE_CLASS);
						if (attribute != null && attribute.Length > 0)
						{
							responseClass = XmlUtil.Parse(attribute);
						}

						// Scans the nodes inside the response message and ends at its end element,
						// at end of input, or at once if the element is written empty, in which
						// case no code, flag or rules are set.
						while (true)
						{
							if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == EwsConst.RESPONSE_CODE && xmlTextReader.NamespaceURI == EwsUri.messageUriString)
							{
								string responseCodeString = xmlTextReader.ReadString();
								responseCode = XmlUtil.ParseResponseCode(responseCodeString);
							}
							else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == EwsConst.DESCRIPTIVE_LINK_KEY && xmlTextReader.NamespaceURI == EwsUri.messageUriString)
							{
								descriptiveLinkKey = xmlTextReader.ReadString();
							}
							else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == EwsConst.MESSAGE_STRING && xmlTextReader.NamespaceURI == EwsUri.messageUriString)
							{
								messageText = xmlTextReader.ReadString();
							}
							else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == EwsConst.MESSAGE_XML && xmlTextReader.NamespaceURI == EwsUri.messageUriString)
							{
								messageXml = xmlTextReader.ReadInnerXml();
							}
							else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == EwsConst.OUTLOOK_RULE_BLOB_EXISTS && xmlTextReader.NamespaceURI == EwsUri.messageUriString)
							{
								string itemIdString = xmlTextReader.ReadString();

								if (itemIdString != null && itemIdString.Length > 0)
								{
									// bool.Parse takes "true" or "false" in any letter case and
									// throws FormatException for other text; empty text leaves the
									// flag at its default false.
									outlookRuleBlobExists = bool.Parse(itemIdString);
								}
							}
							else if (xmlTextReader.IsStartElement() && xmlTextReader.LocalName == EwsConst.RULE_COLLECTION && xmlTextReader.NamespaceURI == EwsUri.messageUriString)
							{
								// Walks node by node through the collection; an empty collection
								// element satisfies the exit test on the first pass, so the list
								// stays empty.
								while(true){
									if(xmlTextReader.IsStartElement() && xmlTextReader.LocalName == EwsConst.RULE && xmlTextReader.NamespaceURI == EwsUri.typesUriString)
									{
										Rule UserConfigurationProperty = new Rule(xmlTextReader);
										rules.Add(UserConfigurationProperty);
									}
									
									if(xmlTextReader.LocalName == EwsConst.RULE_COLLECTION && xmlTextReader.NamespaceURI == EwsUri.messageUriString && (xmlTextReader.NodeType == XmlNodeType.EndElement || xmlTextReader.IsEmptyElement == true))
									{
										break;
									}

									xmlTextReader.Read();
								}
							}

							if (xmlTextReader.LocalName == EwsConst.GET_INBOX_RULES_RESPONSE_MESSAGE && xmlTextReader.NamespaceURI == EwsUri.messageUriString && (xmlTextReader.NodeType == XmlNodeType.EndElement || xmlTextReader.IsEmptyElement == true))
							{
								break;
							}

							if (!xmlTextReader.Read())
								break;
						}
					}
				}
				// The outer scan keeps going past the response message to the end of the document,
				// so a ServerVersionInfo anywhere in the types namespace is still read.
				if (!xmlTextReader.Read())
					break;
			}
		}

		/// <summary>
		/// Indicates if the inbox folder includes a message that contains a blob that can be exported to an .msg file.
		/// </summary>
		public bool OutlookRuleBlobExists
		{
			get
			{
				return outlookRuleBlobExists;
			}
		}


		/// <summary>
		/// Gets the collection of rules.
		/// </summary>
		public IList<Rule> Rules
		{
			get
			{
				// Returns the field itself, so a caller that adds or removes items changes this
				// response's list.
				return rules;
			}
		}
	}
}
