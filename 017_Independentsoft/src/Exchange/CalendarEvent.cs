/*
 * Holds one free/busy calendar event read from an Exchange response and exposes it only through
 * read-only properties. The internal constructor passes an XmlTextReader to Parse, which walks
 * forward node by node and fills fields from matching elements in the Exchange types namespace. It
 * stops on the closing CalendarEvent tag, or on an empty CalendarEvent element. Detail fields come
 * from a nested loop that ends at the CalendarEventDetails closing tag. The public constructor
 * leaves every field at its default.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a free/busy calendar event.
	/// </summary>
	public class CalendarEvent
	{
		/// <summary>
		/// Stays DateTime.MinValue, as does endTime, when the matching element never appears.
		/// </summary>
		private DateTime									startTime;
		private DateTime									endTime;
		/// <summary>
		/// Remains None when the status element is missing or has empty text.
		/// </summary>
		private LegacyFreeBusy								legacyFreeBusyStatus				= LegacyFreeBusy.None;
		/// <summary>
		/// The id, subject and location fields stay null unless a CalendarEventDetails element
		/// supplies them.
		/// </summary>
		private String										id									= null;
		private String										subject								= null;
		private String										location							= null;
		private bool										isMeeting							= false;
		private bool										isRecurring							= false;
		private bool										isException							= false;
		private bool										reminderIsSet						= false;
		private bool										isPrivate							= false;

		/// <summary>
		/// Gets the startTime.
		/// </summary>
		public DateTime StartTime
		{
			get { return startTime; } 
		}

		/// <summary>
		/// Gets the endTime.
		/// </summary>
		public DateTime EndTime
		{
			get { return endTime; } 
		}

		/// <summary>
		/// Gets the legacyFreeBusyStatus.
		/// </summary>
		public LegacyFreeBusy LegacyFreeBusyStatus
		{
			get { return legacyFreeBusyStatus; } 
		}

		/// <summary>
		/// Gets the id.
		/// </summary>
		public String Id
		{
			get { return id; } 
		}
	
		/// <summary>
		/// Gets the subject.
		/// </summary>
		public String Subject
		{
			get { return subject; } 
		}

		/// <summary>
		/// Gets the location.
		/// </summary>
		public String Location
		{
			get { return location; } 
		}

		/// <summary>
		/// Gets the isMeeting.
		/// </summary>
		public bool IsMeeting
		{
			get { return isMeeting; } 
		}

		/// <summary>
		/// Gets the isRecurring.
		/// </summary>
		public bool IsRecurring
		{
			get { return isRecurring; } 
		}

		/// <summary>
		/// Gets the isException.
		/// </summary>
		public bool IsException
		{
			get { return isException; } 
		}

		/// <summary>
		/// Gets the reminderIsSet.
		/// </summary>
		public bool ReminderIsSet
		{
			get { return reminderIsSet; } 
		}

		/// <summary>
		/// Gets the isPrivate.
		/// </summary>
		public bool IsPrivate
		{
			get { return isPrivate; } 
		}

		public CalendarEvent()
		{
		}

		/// <summary>
		/// The reader must sit on or before the CalendarEvent start tag, and it is left on that
		/// event's closing node, so the caller resumes from there.
		/// </summary>
		internal CalendarEvent(XmlTextReader xmlReader)
		{
			Parse(xmlReader);
		}

		private void Parse(XmlTextReader xmlReader)
		{
			while(true)
			{
				// Each branch tests both local name and namespace, so same-named elements from
				// other namespaces are skipped. ReadString leaves the reader on the child's end
				// tag, and the checks below then see that node rather than the parent's.
				if(xmlReader.IsStartElement() && xmlReader.LocalName == "StartTime" && xmlReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					String timeString = xmlReader.ReadString();
					startTime = Util.ParseDateTime(timeString);								
				}
				else if(xmlReader.IsStartElement() && xmlReader.LocalName == "EndTime" && xmlReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					String timeString = xmlReader.ReadString();
					endTime = Util.ParseDateTime(timeString);								
				}
				else if(xmlReader.IsStartElement() && xmlReader.LocalName == "LegacyFreeBusyStatus" && xmlReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					String status = xmlReader.ReadString();

					// An empty element yields an empty string from ReadString, so this guard keeps
					// the None default instead of parsing blank text.
					if(status != null && status.Length > 0)
					{
						legacyFreeBusyStatus = EnumConverter.ParseLegacyFreeBusy(status);
					}
				}
				else if(xmlReader.IsStartElement() && xmlReader.LocalName == "CalendarEventDetails" && xmlReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// For an empty CalendarEventDetails element this loop exits on its first pass,
					// because IsEmptyElement is true on the start tag.
					while(true)
					{
						if(xmlReader.IsStartElement() && xmlReader.LocalName == "ID" && xmlReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							id = xmlReader.ReadString();
						}
						else if(xmlReader.IsStartElement() && xmlReader.LocalName == "Subject" && xmlReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							subject = xmlReader.ReadString();
						}
						else if(xmlReader.IsStartElement() && xmlReader.LocalName == "Location" && xmlReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							location = xmlReader.ReadString();
						}	
						else if(xmlReader.IsStartElement() && xmlReader.LocalName == "IsMeeting" && xmlReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							String meeting = xmlReader.ReadString();

							if(meeting != null && meeting.Length > 0)
							{
								// Boolean.Parse accepts "true" or "false" in any letter case; any
								// other non-empty text throws FormatException, which ends the
								// parse.
								isMeeting = Boolean.Parse(meeting);
							}
						}	
						else if(xmlReader.IsStartElement() && xmlReader.LocalName == "IsRecurring" && xmlReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							String recurring = xmlReader.ReadString();

							if(recurring != null && recurring.Length > 0)
							{
								isRecurring = Boolean.Parse(recurring);
							}
						}	
						else if(xmlReader.IsStartElement() && xmlReader.LocalName == "IsException" && xmlReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							String exception = xmlReader.ReadString();

							if(exception != null && exception.Length > 0)
							{
								isException = Boolean.Parse(exception);
							}						
						}	
						else if(xmlReader.IsStartElement() && xmlReader.LocalName == "IsReminderSet" && xmlReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							String remider = xmlReader.ReadString();

							if(remider != null && remider.Length > 0)
							{
								reminderIsSet = Boolean.Parse(remider);
							}						
						}	
						else if(xmlReader.IsStartElement() && xmlReader.LocalName == "IsPrivate" && xmlReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							String pr = xmlReader.ReadString();

							if(pr != null && pr.Length > 0)
							{
								isPrivate = Boolean.Parse(pr);
							}						
						}	

						// This exit test runs after the branches. A child such as Subject has
						// already been consumed to its own end tag, so only the details element's
						// closing node, or its empty start tag, stops the loop.
						if(xmlReader.LocalName == "CalendarEventDetails" && xmlReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
						{
							if(xmlReader.NodeType == XmlNodeType.EndElement || xmlReader.IsEmptyElement)
							{
								break;
							}
						}

						xmlReader.Read();

					}
				}

				// On the non-empty CalendarEvent start tag this test does not break, so parsing
				// continues into the children. For an empty CalendarEvent element it breaks at
				// once and leaves every default.
				if(xmlReader.LocalName == "CalendarEvent" && xmlReader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					if(xmlReader.NodeType == XmlNodeType.EndElement || xmlReader.IsEmptyElement)
					{
						break;
					}
				}

				// The reader advances one node per pass, and this also steps past end tags left by
				// ReadString.
				xmlReader.Read();
			}
		}
	}
}
