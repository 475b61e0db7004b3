using System;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents an absolute point in time.
	/// </summary>
	public class AbsoluteDate : TimeChangePattern
	{
		private DateTime date;

		/// <summary>
		/// Initializes a new instance of the AbsoluteDate class.
		/// </summary>
		public AbsoluteDate()
		{
		}

		/// <summary>
		/// Initializes a new instance of the AbsoluteDate class.
		/// </summary>
		/// <param name="date">Date</param>
		public AbsoluteDate(DateTime date)
		{
			this.date = date;
		}

		/// <summary>
		/// Reads from the reader's current position until the closing Date element, so the caller
		/// must position the reader at or before this element.
		/// </summary>
		internal AbsoluteDate(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Loops node by node until the Date end tag, or returns early on a self-closing Date that
		/// has no end tag; a reader that runs out of nodes before either would keep looping.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "Date" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					// ReadString consumes the element text, which leaves the reader on the Date
					// end tag so the check below can stop the loop in the same pass.
					string value = reader.ReadString();
					date = DateTimeParser.Parse(value);
				}

				if (reader.LocalName == "Date" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					if (reader.IsEmptyElement)
					{
						return;
					}
				}

				reader.Read();
			}
		}

		public override string ToString()
		{
			string someXml = "";

			// DateTime.MinValue, the default of an unset date, is treated as absent and writes no
			// Date element, giving an empty string.
			if (date.CompareTo(DateTime.MinValue) > 0)
			{
				// Converted to UTC and written with a literal Z suffix; a local 10:00 at UTC+2 is
				// sent as 08:00Z.
				someXml += "<t:Date>" + date.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "</t:Date>";
			}

			return someXml;
		}

		/// <summary>
		/// Date.
		/// </summary>
		public DateTime Date
		{
			get { return date; }
			set { date = value; }
		}
	}

	/// <summary>
	/// Describes when a time change takes place.
	/// </summary>
	public class Transition
	{
		internal TransitionTarget target;
		internal string targetDescription;

		/// <summary>
		/// Initializes a new instance of the Transition class.
		/// </summary>
		public Transition()
		{
		}

		internal Transition(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Stops only at the Transition end tag or on a self-closing Transition, so nested To
		/// content is read before the loop ends.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "To" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string to = reader.GetAttribute("Kind");
					// A missing or empty Kind attribute leaves target at its previous value
					// instead of parsing an empty string.
					if (to != null && to.Length > 0)
					{
						target = TransitionTargetParser.Parse(to);
					}
					// The text of To is kept as the target description even when Kind is absent.
					targetDescription = reader.ReadString();
				}

				if (reader.LocalName == "Transition" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					if (reader.IsEmptyElement)
					{
						return;
					}
				}

				reader.Read();
			}
		}

		public override string ToString()
		{
			string someXml = "<t:Transition>";

			// Kind is always written, so an unset target is serialized as whatever
			// TransitionTargetParser returns for the default enum value.
			someXml += "<t:To Kind=\"" + TransitionTargetParser.ToString(target) + "\">";

			if (targetDescription != null)
			{
				// The description is encoded because it is placed directly into XML text.
				someXml += Parser.Encode(targetDescription);
			}
			someXml += "</t:To>";
			someXml += "</t:Transition>";

			return someXml;
		}

		/// <summary>
		/// The new time change pattern.
		/// </summary>
		public TransitionTarget Target
		{
			get { return target; }
			set { target = value; }
		}

		/// <summary>
		/// The name of the time change pattern.
		/// </summary>
		public string TargetDescription
		{
			get { return targetDescription; }
			set { targetDescription = value; }
		}
	}

	/// <summary>
	/// Specifies an absolute point in time.
	/// </summary>
	public class AbsoluteDateTransition : Transition
	{
		private DateTime date;

		/// <summary>
		/// Initializes a new instance of the AbsoluteDateTransition class.
		/// </summary>
		public AbsoluteDateTransition()
		{
		}

		internal AbsoluteDateTransition(XmlTextReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Duplicates the base parsing of To because this element is named AbsoluteDateTransition,
		/// and the base loop would wait for a Transition end tag that never comes.
		/// </summary>
		private void Parse(XmlTextReader reader)
		{
			while (true)
			{
				if (reader.IsStartElement() && reader.LocalName == "To" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string to = reader.GetAttribute("Kind");
					if (to != null && to.Length > 0)
					{
						target = TransitionTargetParser.Parse(to);
					}
					targetDescription = reader.ReadString();
				}
				else if (reader.IsStartElement() && reader.LocalName == "DateTime" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					string value = reader.ReadString();
					date = DateTimeParser.Parse(value);
				}

				if (reader.LocalName == "AbsoluteDateTransition" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					if (reader.IsEmptyElement)
					{
						return;
					}
				}

				reader.Read();
			}
		}

		public override string ToString()
		{
			string someXml = "<t:AbsoluteDateTransition>";

			someXml += "<t:To Kind=\"" + TransitionTargetParser.ToString(target) + "\">";

			if (targetDescription != null)
			{
				someXml += Parser.Encode(targetDescription);
			}
			someXml += "</t:To>";

			// An unset date at MinValue omits the DateTime element; set dates are sent in UTC with
			// a Z suffix.
			if (date.CompareTo(DateTime.MinValue) > 0)
			{
				someXml += "<t:DateTime>" + date.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "</t:DateTime>";
			}
			someXml += "</t:AbsoluteDateTransition>";

			return someXml;
		}

		/// <summary>
		/// The absolute date and time that a particular transition will go into effect.
		/// </summary>
		public DateTime Date
		{
			get { return date; }
			set { date = value; }
		}
	}
}
