/*
 * Reads an attendee's busy type from an XML reader positioned at or inside an
 * IndividualAttendeeConflict element. If the BusyType element is missing or empty, the value stays
 * LegacyFreeBusy.None.
 */
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Provides an attendee's free/busy information.
	/// </summary>
	public class IndividualAttendeeConflict : AttendeeConflict
	{
		private LegacyFreeBusy busyType = LegacyFreeBusy.None;

		public IndividualAttendeeConflict()
		{
		}

		internal IndividualAttendeeConflict(XmlTextReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlTextReader reader)
		{
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "BusyType" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string stringValue = reader.ReadString();

					if (stringValue != null && stringValue.Length > 0)
					{
						busyType = EnumConverter.ParseLegacyFreeBusy(stringValue);
					}
				}

				// The loop ends only on this element's end tag, or on the element itself when it
				// is self-closing, so it leaves the reader there.
				if (reader.LocalName == "IndividualAttendeeConflict" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}
				else
				{
					reader.Read();
				}
			}
		}

		/// <summary>
		/// Gets the attendee's busy type.
		/// </summary>
		public LegacyFreeBusy BusyType
		{
			get { return busyType; }
		}
	}
}
