/*
 * Parses a message-tracking-report response stream into the status fields inherited from Response,
 * one MessageTrackingReport, and lists of diagnostic and warning strings. The internal constructor
 * runs the parse once. An outer loop picks up ServerVersion in the types namespace and the
 * GetMessageTrackingReportResponse element in the messages namespace. Inside that element, an
 * inner loop dispatches on each child's local name and namespace until that element's closing tag.
 * Diagnostics and Warnings use the same nested loop: they gather String child elements until their
 * own end tag. The three properties expose the results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Independentsoft.Exchange
{
	public class GetMessageTrackingReportResponse : Response
	{
		/// <summary>
		/// Stays null when the response carries no MessageTrackingReport element.
		/// </summary>
		private MessageTrackingReport messageTrackingReport;
		/// <summary>
		/// Both lists start empty, so Diagnostics and Warnings are never null even when their
		/// elements are absent.
		/// </summary>
		private IList<string> diagnostics = new List<string>();
		private IList<string> warnings = new List<string>();

		private GetMessageTrackingReportResponse()
		{
		}

		internal GetMessageTrackingReportResponse(Stream stream)
		{
			ParseFromXml(stream);
		}

		private void ParseFromXml(Stream stream)
		{
			XmlTextReader reader = new XmlTextReader(stream);
			// A DOCTYPE in the stream is skipped rather than processed or rejected.
			reader.DtdProcessing = DtdProcessing.Ignore;
			reader.XmlResolver = null;

			while (reader.Read())
			{
				if (reader.IsStartElement() && reader.LocalName == Constants.ServerVersion && reader.NamespaceURI == Constants.TypesNamespace)
				{
					serverVersionInfo = new ServerVersionInfo(reader);
				}
				else if (reader.IsStartElement() && reader.LocalName == Constants.GetMessageTrackingReportResponse && reader.NamespaceURI == Constants.MessagesNamespace)
				{
					// An absent or empty attribute leaves id unchanged.
					string dateTime = reader.GetAttribute(Constants.EwsPrefix + ":" + Constants.AttributeTimeZone);

					if (dateTime != null && dateTime.Length > 0)
					{
						id = ParseDateTime(dateTime);
					}

					// Each branch leaves the reader somewhere inside or after its element. The
					// shared end check then decides whether the enclosing response element has
					// closed, which covers both an end tag and a self-closing element.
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
						else if (reader.IsStartElement() && reader.LocalName == Constants.MessageTrackingReport && reader.NamespaceURI == Constants.MessagesNamespace)
						{
							// If several report elements appear, each one replaces the previous,
							// so only the last is kept.
							messageTrackingReport = new MessageTrackingReport(reader);
						}
						else if (reader.IsStartElement() && reader.LocalName == Constants.Diagnostics && reader.NamespaceURI == Constants.MessagesNamespace)
						{
							while (true)
							{
								// Only String elements in the types namespace become entries;
								// other children of Diagnostics are passed over. For example, two
								// String children give a two-item list.
								if (reader.IsStartElement() && reader.LocalName == Constants.String && reader.NamespaceURI == Constants.TypesNamespace)
								{
									string item = reader.ReadString();
									diagnostics.Add(item);
								}

								// Ends on the Diagnostics end tag, or immediately for a
								// self-closing Diagnostics, which leaves the list empty.
								if (reader.LocalName == Constants.Diagnostics && reader.NamespaceURI == Constants.MessagesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
								{
									break;
								}

								reader.Read();
							}
						}
						else if (reader.IsStartElement() && reader.LocalName == Constants.Warnings && reader.NamespaceURI == Constants.MessagesNamespace)
						{
							while (true)
							{
								if (reader.IsStartElement() && reader.LocalName == Constants.String && reader.NamespaceURI == Constants.TypesNamespace)
								{
									string item = reader.ReadString();
									warnings.Add(item);
								}

								// Same ending rule as for Diagnostics, keyed on the Warnings
								// element.
								if (reader.LocalName == Constants.Warnings && reader.NamespaceURI == Constants.MessagesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
								{
									break;
								}

								reader.Read();
							}
						}

						// Without this check the loop would read on past the response element.
						if (reader.LocalName == Constants.GetMessageTrackingReportResponse && reader.NamespaceURI == Constants.MessagesNamespace && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
						{
							break;
						}

						reader.Read();
					}
				}
			}
		}

		public MessageTrackingReport MessageTrackingReport
		{
			get
			{
				return messageTrackingReport;
			}
		}

		public IList<string> Diagnostics
		{
			get
			{
				return diagnostics;
			}
		}

		public IList<string> Warnings
		{
			get
			{
				return warnings;
			}
		}
	}
}
