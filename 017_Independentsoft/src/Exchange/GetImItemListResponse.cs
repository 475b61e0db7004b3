/*
 * Parses one instant messaging item list reply from a reader that the caller has already placed on
 * the GetImItemListResponseMessage element. Read takes ResponseClass from that current element and
 * then steps node by node. It fills the status fields, the raw message XML and two lists: groups
 * from a Groups element and personas from a Personas element, both in the types namespace. Parsing
 * stops on the message's end tag, or on the element itself when it is self-closing, and leaves the
 * reader there for the caller.
 */
using Independentsoft.Webdav;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class GetImItemListResponse : Response
	{
		internal string messageXml;

		private IList<ImGroup> groups = new List<ImGroup>();
		private IList<Persona> personas = new List<Persona>();
		
		private GetImItemListResponse()
		{
		}
		
		/// <summary>
		/// The reader is shared with the caller and advanced in place, so it must be positioned on
		/// the element that carries ResponseClass.
		/// </summary>
		internal GetImItemListResponse(XmlTextReader reader)
		{
			Read(reader);
		}
		
		private void Read (XmlTextReader reader)
		{
			string responseClass = reader.GetAttribute("ResponseClass");
			
			if(responseClass != null && responseClass.Length > 0)
			{
				this.responseClass = Enums.GetResponseClass(responseClass);
			}	
				
			// Example: for <GetImItemListResponseMessage ResponseClass="Error"/>, the first pass
			// matches no child, the end check sees an empty element and breaks, and both lists
			// stay empty.
			while(true)
			{
				if(reader.IsStartElement())
				{	
					if(reader.LocalName == "ResponseCode" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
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
					else if(reader.LocalName == "Groups" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						while(true)
						{
							if(reader.IsStartElement())
							{	
								if(reader.LocalName == "ImGroup" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
								{
									ImGroup group = new ImGroup(reader, "http://schemas.microsoft.com/exchange/services/2006/types");
									this.groups.Add(group);
								}
							}
							
							// For <Groups/>, the start node itself passes this test, so the loop
							// ends without reading further and the outer loop moves on.
							if (reader.LocalName == "Groups" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
							{
								break;
							}
							
							reader.Read();
						}	
					}
					else if(reader.LocalName == "Personas" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
					{
						while(true)
						{
							if(reader.IsStartElement())
							{	
								if(reader.LocalName == "Persona" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
								{
									Persona persona = new Persona(reader, "http://schemas.microsoft.com/exchange/services/2006/types");
									this.personas.Add(persona);
								}
							}
							
							if (reader.LocalName == "Personas" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
							{
								break;
							}
							
							reader.Read();
						}	
					}
				}
				
				// The check comes before advancing, so the reader is left on the closing node
				// rather than past it.
				if(reader.LocalName == "GetImItemListResponseMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}
				
				reader.Read();
			}
		}
		
		/// <summary>
		/// Gets list of instant messaging contact groups.
		/// </summary>
		public IList<ImGroup> Groups
		{
			// Returns the list the parser filled, not a copy; it is empty when the reply has no
			// ImGroup elements.
			get{ return groups; }
		}
		
		/// <summary>
		/// Gets list of personas.
		/// </summary>
		public IList<Persona> Personas
		{
			get{ return personas; }
		}
	}
}
