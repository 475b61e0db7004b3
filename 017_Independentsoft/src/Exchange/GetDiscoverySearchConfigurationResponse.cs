/*
 * Builds a discovery search configuration reply from a response stream. The constructor hands the
 * stream to Read, which walks every node once, filling the inherited status fields, the raw
 * message XML and a list of configurations. Configurations are taken only from inside a
 * DiscoverySearchConfigurationList element in the messages namespace.
 */
using Independentsoft.Webdav;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class GetDiscoverySearchConfigurationResponse : Response
	{
		/// <summary>
		/// Inner XML of ResponseMessageXml, kept as an unparsed string; stays null when that
		/// element is absent.
		/// </summary>
		internal string messageXml;
				
		/// <summary>
		/// Holds the parsed DiscoverySearchConfiguration objects in document order; it starts
		/// empty, so a reply without any yields an empty list, not null.
		/// </summary>
		private IList<DiscoverySearchConfiguration> retentionPolicyTags = new List<DiscoverySearchConfiguration>();
		
		private GetDiscoverySearchConfigurationResponse()
		{
		}
		
		/// <summary>
		/// All parsing happens inside the constructor, so a new object already holds every value
		/// read from the stream.
		/// </summary>
		internal GetDiscoverySearchConfigurationResponse(Stream stream)
		{
			Read(stream);
		}
		
		private void Read (Stream stream)
		{
			XmlTextReader reader = new XmlTextReader(stream);
			// With no resolver set, the reader does not fetch external DTDs or entities that the
			// response refers to.
			reader.XmlResolver = null;

			while (reader.Read())
			{
				if(reader.IsStartElement())
				{		
					// Matched on the types namespace, so a ServerVersionInfo in any other namespace
					// never sets the server version.
					if(reader.LocalName == "ServerVersionInfo" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						serverVersionInfo = new ServerVersionInfo(reader);
					}
					else if(reader.LocalName == "GetDiscoverySearchConfigurationResponse" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
					{
						string responseClass = reader.GetAttribute("ResponseClass");
									
						// An absent or empty ResponseClass attribute leaves the inherited value
						// unchanged.
						if(responseClass != null && responseClass.Length > 0)
						{
							this.responseClass = Enums.GetResponseClass(responseClass);
						}
					}
					else if(reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
					{
						this.responseCode = EnumUtil.ParseResponseCode(reader.ReadString());
					}
					else if(reader.LocalName == "ResponseMessageText" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
					{
						string messageText = reader.ReadString();
						message = Utility.UnescapeXml(messageText);
					}
					else if(reader.LocalName == "DescriptiveLinkKey" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
					{
						this.descriptiveLinkKey = reader.ReadString();
					}
					else if(reader.LocalName == "ResponseMessageXml" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
					{
						this.messageXml = reader.ReadInnerXml();
					}
					else if(reader.LocalName == "DiscoverySearchConfigurationList" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
					{	
						// The condition is tested before each step, so a self-closing
						// <DiscoverySearchConfigurationList/> skips the body and adds nothing.
						while(!(reader.LocalName == "DiscoverySearchConfigurationList" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
						{
							if(reader.IsStartElement())
							{
								if(reader.LocalName == "DiscoverySearchConfiguration" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
								{
									DiscoverySearchConfiguration discoverySearchConfiguration = new DiscoverySearchConfiguration(reader);
									retentionPolicyTags.Add(discoverySearchConfiguration);
								}
							}
							
							// Advancing after each node lets the loop reach the list's end tag,
							// and the outer loop then resumes from there.
							reader.Read();
						}					
					}
				}
			}
		}
		
		/// <summary>
		/// Gets discovery search configurations.
		/// </summary>
		public IList<DiscoverySearchConfiguration> DiscoverySearchConfigurations
		{
			get 
			{
				// Returns the same list instance the parser filled, so changes made by a caller
				// show up in this response.
				return retentionPolicyTags;
			}
		}
	}
}
