/*
 * Parses a stream in one forward pass, taking a server version element wherever it appears and,
 * for each matched message element, its attribute and known child elements. Inside a message
 * element an inner loop checks each node against those children until the element closes. A
 * matching notification element becomes the Notification, and if several appear, the last one read
 * is kept.
 */
namespace Independentsoft.Exchange
{
		public class GetEventsResponse : Response
		{
				private Notification notification;
				private GetEventsResponse()
				{
				}
				internal GetEventsResponse(System.IO.Stream stream)
				{
						Parse(stream);
				}
				private void Parse(System.IO.Stream stream)
				{
						System.Xml.XmlTextReader reader = new System.Xml.XmlTextReader(stream);
						while (reader.Read())
						{
								if (reader.IsStartElement() && reader.LocalName == aa.ecv(27011) && reader.NamespaceURI == aa.ecv(16557))
								{
										ahy = new ServerVersionInfo(reader);
										continue;
								}
								// Any node other than the message start element is skipped, so the
								// code, text and notification fields are set only from inside that
								// element.
								if (!reader.IsStartElement() || reader.LocalName != aa.ecv(40374) || reader.NamespaceURI != aa.ecv(18576))
								{
										continue;
								}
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
										else if (reader.IsStartElement() && reader.LocalName == aa.ecv(40351) && reader.NamespaceURI == aa.ecv(18576))
										{
												notification = new Notification(reader);
										}
										// Checked after the branches on the same node, so an empty
										// message element ends the loop with only its attribute
										// read.
										if (reader.LocalName == aa.ecv(40374) && reader.NamespaceURI == aa.ecv(18576) && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
										{
												break;
										}
										reader.Read();
								}
						}
				}
				/// <summary>
				/// Null when no notification element was found.
				/// </summary>
				public Notification Notification
				{
						get
						{
								return notification;
						}
				}
		}
}
