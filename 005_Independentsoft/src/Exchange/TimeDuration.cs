/*
 * Converts a start/end time pair between EWS XML and objects. The internal constructor fills the
 * two fields by scanning the reader, and ToXml writes them back under a caller-chosen element
 * name. The fields act as the only shared state, and DateTime.MinValue in either one means "not
 * set".
 */
using System;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a TimeDuration element.
	/// </summary>
	public class TimeDuration
	{
		/// <summary>
		/// Both fields default to DateTime.MinValue, which ToXml treats as absent and leaves out of
		/// the output.
		/// </summary>
		private DateTime startTime;
		private DateTime endTime;

		/// <summary>
		/// Creates a new TimeDuration class with empty properties.
		/// </summary>
		public TimeDuration()
		{
		}

		/// <summary>
		/// Creates a new TimeDuration class.
		/// </summary>
		/// <param name="startTime">Specifies the StartTime.</param>
		/// <param name="endTime">Specifies the EndTime.</param>
		public TimeDuration(DateTime startTime, DateTime endTime)
		{
			this.startTime = startTime;
			this.endTime = endTime;
		}

		internal TimeDuration(XmlTextReader reader, string name)
		{
			Parse(reader, name);
		}

		private void Parse(XmlTextReader reader, string name)
		{
			// Walks node by node until the end tag, or the self-closed tag, of the element named
			// name in the types namespace. Children it does not recognise are skipped.
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName.Equals("StartTime") && reader.NamespaceURI.Equals(Constants.TypesNamespace))
				{
					startTime = DataConverter.ParseDateTime(reader.ReadString());
				}
				else if (reader.IsStartElement() && reader.LocalName.Equals("EndTime") && reader.NamespaceURI.Equals(Constants.TypesNamespace))
				{
					String node = reader.ReadString();
					endTime = DataConverter.ParseDateTime(node);
				}
				if (reader.LocalName == name && reader.NamespaceURI.Equals(Constants.TypesNamespace) && reader.NodeType == XmlNodeType.EndElement)
				{
					break;
				}
				else if (reader.LocalName == name && reader.NamespaceURI.Equals(Constants.TypesNamespace) && reader.IsEmptyElement)
				{
					break;
				}

				reader.Read();
			}
		}

		internal string ToXml(string startName, bool useUtc)
		{
			string xml = "<t:" + startName + ">";

			// A default-constructed instance passes neither check, so it serializes as an empty
			// element such as "<t:Name></t:Name>".
			if (startTime.CompareTo(DateTime.MinValue) > 0)
			{
				// With useUtc, the value is converted to UTC and written to whole seconds with a Z
				// suffix. Otherwise it is written as stored, with milliseconds and no zone
				// designator.
				if (useUtc)
				{
					xml += "<t:StartTime>" + startTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "</t:StartTime>";
				}
				else
				{
					xml += "<t:StartTime>" + startTime.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture) + "</t:StartTime>";
				}
			}

			if (endTime.CompareTo(DateTime.MinValue) > 0)
			{
				if (useUtc)
				{
					xml += "<t:EndTime>" + endTime.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "</t:EndTime>";
				}
				else
				{
					xml += "<t:EndTime>" + endTime.ToString("yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture) + "</t:EndTime>";
				}
			}

			xml += "</t:" + startName + ">";

			return xml;
		}

		/// <summary>
		/// Gets or sets StartTime.
		/// </summary>
		public DateTime StartTime
		{
			get
			{
				return startTime;
			}
			set
			{
				startTime = value;
			}
		}

		/// <summary>
		/// Gets or sets EndTime.
		/// </summary>
		public DateTime EndTime
		{
			get
			{
				return endTime;
			}
			set
			{
				endTime = value;
			}
		}
	}
}
