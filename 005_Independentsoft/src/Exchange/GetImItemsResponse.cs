/*
 * Builds the result of an IM items request from an XML reader already positioned on the response
 * element. The constructor hands the reader to ParseFromXml, which walks forward node by node.
 * Along the way it copies the status fields inherited from Response and collects every ImGroup and
 * Persona element into two lists, stopping at the end of the GetImItemsResponse element. Both
 * lists are created empty with the object, so Groups and Personas are never null and stay empty
 * when the response has no such elements.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class GetImItemsResponse : Response
	{
		/// <summary>
		/// Filled in document order and returned as is by Groups, so callers see and can change
		/// this same list.
		/// </summary>
		private IList<ImGroup> groups = new List<ImGroup>();
		private IList<Persona> personas = new List<Persona>();

		private GetImItemsResponse()
		{
		}

		internal GetImItemsResponse(XmlTextReader reader)
		{
			// Parsing starts at the reader's current node, so the caller must leave the reader on
			// the GetImItemsResponse start tag for the time zone attribute to be found.
			ParseFromXml(reader);
		}

		private void ParseFromXml(XmlTextReader reader)
		{
			// The attribute name is the EWS prefix and the time zone constant joined by a colon; a
			// missing or empty attribute leaves id unchanged.
			string dateTime = reader.GetAttribute(Constants.EwsPrefix + ":" + Constants.AttributeTimeZone);

			if (dateTime != null && dateTime.Length > 0)
			{
				id = ParseDateTime(dateTime);
			}

			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == Constants.Version && reader.NamespaceURI == Constants.MessagesNamespace)
				{
					serverVersion = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.ResponseCode && reader.NamespaceURI == Constants.MessagesNamespace)
				{
					responseCode = DeserializeResponseCode(reader.ReadString());
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.MessageText && reader.NamespaceURI == Constants.MessagesNamespace)
				{
					messageText = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.MessageXml && reader.NamespaceURI == Constants.MessagesNamespace)
				{
					messageXml = reader.ReadInnerXml();
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.Groups && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// Scans the Groups subtree, handing each ImGroup start tag to the ImGroup
					// constructor. The loop ends on the Groups end tag, or at once when Groups is
					// an empty element, so an empty Groups adds nothing and reads no further.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.ImGroup && reader.NamespaceURI == Constants.TypesNamespace)
						{
							ImGroup item = new ImGroup(reader, Constants.TypesNamespace);
							groups.Add(item);
						}

						if (reader.LocalName == Constants.Groups && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.ImPersonas && reader.NamespaceURI == Constants.TypesNamespace)
				{
					// Same scan as for Groups, with each Persona start tag turned into a Persona
					// and the loop ending on the ImPersonas end tag or an empty ImPersonas
					// element.
					while (true)
					{
						if (reader.IsStartElement() && reader.LocalName == Constants.Persona && reader.NamespaceURI == Constants.TypesNamespace)
						{
							Persona item = new Persona(reader, Constants.TypesNamespace);
							personas.Add(item);
						}

						if (reader.LocalName == Constants.ImPersonas && reader.NamespaceURI == Constants.TypesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}

				// Checked after every branch, including one that has just consumed a subtree, so
				// an empty GetImItemsResponse element or its end tag ends the parse with the
				// reader left on that node.
				if (reader.LocalName == Constants.GetImItemsResponse && reader.NamespaceURI == Constants.MessagesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

		public IList<ImGroup> Groups
		{
			get
			{
				return groups;
			}
		}

		public IList<Persona> Personas
		{
			get
			{
				return personas;
			}
		}
	}
}
