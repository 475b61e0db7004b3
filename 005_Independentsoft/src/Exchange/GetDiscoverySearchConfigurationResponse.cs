/*
 * Reads an XML response from a stream in one forward pass, filling fields inherited from Response
 * and a list of DiscoverySearchConfiguration objects. The outer loop visits every node and matches
 * start elements by both local name and namespace, running at most one branch per node. On the
 * list's container element, an inner loop walks the container's children until it closes, adding
 * one configuration per matching child.
 */
namespace Independentsoft.Exchange
{
		public class GetDiscoverySearchConfigurationResponse : Response
		{
				/// <summary>
				/// Starts empty, so the property returns an empty list, not null, when the response
				/// has no configurations.
				/// </summary>
				private System.Collections.Generic.IList<DiscoverySearchConfiguration> configurations = new System.Collections.Generic.List<DiscoverySearchConfiguration>();
				private GetDiscoverySearchConfigurationResponse()
				{
				}
				internal GetDiscoverySearchConfigurationResponse(System.IO.Stream stream)
				{
						Parse(stream);
				}
				private void Parse(System.IO.Stream stream)
				{
						System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(stream);
						while (reader.Read())
						{
								// The version element is matched in a different namespace from the
								// other elements here, so the name and the namespace are both
								// compared.
								if (reader.IsStartElement() && reader.LocalName == aa.ecv(27011) && reader.NamespaceURI == aa.ecv(16557))
								{
										ahy = new ServerVersionInfo(reader);
								}
								else if (reader.IsStartElement() && reader.LocalName == aa.ecv(40304) && reader.NamespaceURI == aa.ecv(18576))
								{
										// A missing or empty attribute skips d.aws and leaves aht
										// at its default.
										string value = reader.GetAttribute(aa.ecv(2616));
										if (value != null && value.Length > 0)
										{
												aht = d.aws(value);
										}
								}
								else if (reader.IsStartElement() && reader.LocalName == aa.ecv(2566) && reader.NamespaceURI == aa.ecv(18576))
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
								else if (reader.IsStartElement() && reader.LocalName == aa.ecv(40360) && reader.NamespaceURI == aa.ecv(18576))
								{
										// Exits on the container's end tag, or at once if the
										// container is an empty element, so a list with no
										// children adds nothing.
										while (true)
										{
												if (reader.IsStartElement() && reader.LocalName == aa.ecv(760) && reader.NamespaceURI == aa.ecv(16557))
												{
														DiscoverySearchConfiguration configuration = new DiscoverySearchConfiguration(reader);
														configurations.Add(configuration);
												}
												if (reader.LocalName == aa.ecv(40360) && reader.NamespaceURI == aa.ecv(18576) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
												{
														break;
												}
												reader.Read();
										}
								}
						}
				}
				public System.Collections.Generic.IList<DiscoverySearchConfiguration> DiscoverySearchConfigurations
				{
						get
						{
								return configurations;
						}
				}
		}
}
