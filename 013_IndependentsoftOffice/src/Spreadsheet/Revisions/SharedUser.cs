/*
 * Reads one user entry from a user element and writes it back as a self-closing user tag. Parsing
 * reads the guid, name, id and timestamp and leaves the reader on the element's end, and ToString
 * omits values still at their defaults.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Revisions
{
	/// <summary>
	/// Contains information about users that contributed to a given document.
	/// </summary>
	public class SharedUser
	{
		#region Member Variables

		/// <summary>
		/// Defaults to DateTime.MinValue, which ToString treats as "no timestamp".
		/// </summary>
		private DateTime dateTime;
		private string guid;
		private string name;
		/// <summary>
		/// Int32.MinValue marks the id as absent; every other value, negative ones included, is
		/// written.
		/// </summary>
		private int id = Int32.MinValue;
		
		#endregion

		public SharedUser()
		{
		}

		internal SharedUser(XmlTextReader reader)
		{
			ParseXML(reader);
		}

		private void ParseXML(XmlTextReader reader)
		{
			guid = reader.GetAttribute("guid");
			name = reader.GetAttribute("name");
			string dateTimeString = reader.GetAttribute("dateTime");
			string idString = reader.GetAttribute("id");

			if (dateTimeString != null && dateTimeString.Length > 0)
			{
				// Parses with the invariant culture, so the text format does not depend on the
				// machine's locale; text that does not parse throws FormatException.
				dateTime = DateTime.Parse(dateTimeString, CultureInfo.InvariantCulture);
			}

			if (idString != null && idString.Length > 0)
			{
				id = Int32.Parse(idString);
			}

			// Stops on the user end tag or on a self-closing user element, leaving the reader
			// positioned for the caller's next Read.
			while (true)
			{
				if (reader.LocalName == "user" && reader.NamespaceURI == Namespace.SpreadsheetML)
				{
					if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.Read();
			}
		}

		public SharedUser Clone()
		{
			return new SharedUser()
			{
				dateTime = this.dateTime,
				guid = this.guid,
				id = this.id,
				name = this.name
			};
		}

		public override string ToString()
		{
			string xml = "";

			xml += "<user";

			if(guid != null)
			{
				xml += " guid=\"" + Util.EncodeToXMLValue(guid) + "\"";
			}

			if(name != null)
			{
				xml += " name=\"" + Util.EncodeToXMLValue(name) + "\"";
			}

			// An id of -1 passes this test and is written as id="-1"; only Int32.MinValue is left
			// out.
			if(id > Int32.MinValue)
			{
				xml += " id=\"" + id  + "\"";
			}

			// Written only when later than DateTime.MinValue, using the shared Util.DateTimeFormat
			// pattern in the invariant culture so output does not vary by locale.
			if(dateTime.CompareTo(DateTime.MinValue) > 0)
			{
                xml += " dateTime=\"" + dateTime.ToString(Util.DateTimeFormat, CultureInfo.InvariantCulture) + "\"";
			}

			xml += "/>";

			return xml;
		}

		public DateTime DateTime
		{
			get
			{
				return dateTime;
			}

			set
			{
				this.dateTime = value;
			}
		}

		public string Guid
		{
			get
			{
				return guid;
			}

			set
			{
				this.guid = value;
			}
		}

		public int ID
		{
			get
			{
				return id;
			}

			set
			{
				this.id = value;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}

			set
			{
				this.name = value;
			}
		}
	}
}
