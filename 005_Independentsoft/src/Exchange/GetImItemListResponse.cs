/*
 * Builds an IM item list result from a reader that the caller has already placed on an element,
 * whose attribute is read before anything else. A single loop walks forward node by node, filling
 * the inherited fields from known children and collecting ImGroup and Persona objects from two
 * container elements. Each container has its own inner loop that stops on that container's end
 * tag, after which the outer loop continues. The method returns on the end or empty form of its
 * closing element, leaving the shared reader on that node for the caller.
 */
namespace Independentsoft.Exchange
{
		public class GetImItemListResponse : Response
		{
				private System.Collections.Generic.IList<ImGroup> groups = new System.Collections.Generic.List<ImGroup>();
				private System.Collections.Generic.IList<Persona> personas = new System.Collections.Generic.List<Persona>();
				private GetImItemListResponse()
				{
				}
				/// <summary>
				/// Precondition: the reader must already sit on the element whose attribute is read
				/// first; this object advances the caller's reader.
				/// </summary>
				internal GetImItemListResponse(System.Xml.XmlTextReader reader)
				{
						Parse(reader);
				}
				private void Parse(System.Xml.XmlTextReader reader)
				{
						string value = reader.GetAttribute(aa.ecv(2616));
						if (value != null && value.Length > 0)
						{
								aht = d.aws(value);
						}
						while (true)
						{
								if (reader.IsStartElement() && reader.LocalName == aa.ecv(2566) && reader.NamespaceURI == aa.ecv(18576))
								{
										ahv = reader.ReadString();
								}
								else if (reader.IsStartElement() && reader.LocalName == aa.ecv(2578) && reader.NamespaceURI == aa.ecv(18576))
								{
										string code = reader.ReadString();
										ahu = d.awz(code);
								}
								else if (reader.IsStartElement() && reader.LocalName == aa.ecv(2671) && reader.NamespaceURI == aa.ecv(18576))
								{
										ahx = reader.ReadString();
								}
								else if (reader.IsStartElement() && reader.LocalName == aa.ecv(2674) && reader.NamespaceURI == aa.ecv(18576))
								{
										ahw = reader.ReadInnerXml();
								}
								else if (reader.IsStartElement() && reader.LocalName == aa.ecv(38970) && reader.NamespaceURI == aa.ecv(16557))
								{
										while (true)
										{
												if (reader.IsStartElement() && reader.LocalName == aa.ecv(40428) && reader.NamespaceURI == aa.ecv(16557))
												{
														ImGroup group = new ImGroup(reader, aa.ecv(16557));
														groups.Add(group);
												}
												// An empty container element ends this loop at once,
												// leaving the groups list empty.
												if (reader.LocalName == aa.ecv(38970) && reader.NamespaceURI == aa.ecv(16557) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
												{
														break;
												}
												reader.Read();
										}
								}
								else if (reader.IsStartElement() && reader.LocalName == aa.ecv(40420) && reader.NamespaceURI == aa.ecv(16557))
								{
										while (true)
										{
												if (reader.IsStartElement() && reader.LocalName == aa.ecv(39227) && reader.NamespaceURI == aa.ecv(16557))
												{
														Persona persona = new Persona(reader, aa.ecv(16557));
														personas.Add(persona);
												}
												if (reader.LocalName == aa.ecv(40420) && reader.NamespaceURI == aa.ecv(16557) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
												{
														break;
												}
												reader.Read();
										}
								}
								// Also reached right after an inner loop breaks on a container's
								// end tag; that tag does not match here, so the next Read moves
								// past it.
								if (reader.LocalName == aa.ecv(40445) && reader.NamespaceURI == aa.ecv(18576) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
								{
										return;
								}
								reader.Read();
						}
				}
				/// <summary>
				/// Returns the same list the parser filled, so a caller that changes it changes
				/// this response's data.
				/// </summary>
				public System.Collections.Generic.IList<ImGroup> Groups
				{
						get
						{
								return groups;
						}
				}
				public System.Collections.Generic.IList<Persona> Personas
				{
						get
						{
								return personas;
						}
				}
		}
}
