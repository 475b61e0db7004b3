/*
 * Holds a reference to a document template: xlink href, actuate, type, role and title attributes,
 * plus a date in the LibreOffice extension namespace. Read pulls these attributes from the reader
 * and then skips to the end of the template element. Clone copies all six fields. ToString
 * serializes only the set ones: a string field counts as unset when it is null, and the date
 * counts as unset when it equals DateTime.MinValue.
 */
using System;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	public class Template
	{
		string location;
		string actuate;
		string type;
		string role;
		string title;
		/// <summary>
		/// When no date attribute is read, date stays at default(DateTime), which is
		/// DateTime.MinValue.
		/// </summary>
		DateTime date;

		public Template()
		{

		}

		internal Template(XmlReader reader)
		{
			Read(reader);
		}

		void Read(XmlReader reader)
		{
			location = reader.GetAttribute("href", OdfNamespace.XLINK);
			actuate = reader.GetAttribute("actuate", OdfNamespace.XLINK);
			type = reader.GetAttribute("type", OdfNamespace.XLINK);
			role = reader.GetAttribute("role", OdfNamespace.XLINK);
			title = reader.GetAttribute("title", OdfNamespace.XLINK);

			// Only a non-empty date string is parsed; otherwise date keeps its current value.
			string dateValue = reader.GetAttribute("date", OdfNamespace.LOEXT);
			if(dateValue != null && dateValue.Length > 0)
			{
				date = DateTimeConverter.Parse(dateValue);
			}

			// Stops at once on an empty element. Otherwise it reads past any child nodes until the
			// loext template end tag.
			while(!(reader.LocalName == "template" && reader.NamespaceURI == OdfNamespace.LOEXT && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
			{
				reader.Read();
			}
		}

		public Template Clone()
		{
			return new Template
			{
				location = this.location,
				actuate = this.actuate,
				type = this.type,
				role = this.role,
				title = this.title,
				date = this.date
			};
		}

		public override string ToString()
		{
			string attributes = "";

			if(location != null)
			{
				attributes = attributes + "xlink:href=\"" + location.ToEscapedString() + "\"";
			}

			if(type != null)
			{
				attributes = attributes + "xlink:type=\"" + type.ToEscapedString() + "\"";
			}

			if(actuate != null)
			{
				attributes = attributes + "xlink:actuate=\"" + actuate.ToEscapedString() + "\"";
			}

			if(role != null)
			{
				attributes = attributes + "xlink:role=\"" + role.ToEscapedString() + "\"";
			}

			if(title != null)
			{
				attributes = attributes + "xlink:title=\"" + title.ToEscapedString() + "\"";
			}

			// Any date later than MinValue is written in the sortable "s" pattern
			// (yyyy-MM-ddTHH:mm:ss). The invariant culture keeps that output the same under every
			// current culture.
			if(date.CompareTo(DateTime.MinValue) > 0)
			{
				attributes = attributes + "loext:date=\"" + date.ToString("s", CultureInfo.InvariantCulture) + "\"";
			}

			return "<loext:templates " + attributes + "/>";
		}

		public string Location
		{
			get
			{
				return location;
			}
			set
			{
				location = value;
			}
		}

		public string Actuate
		{
			get
			{
				return actuate;
			}
			set
			{
				actuate = value;
			}
		}

		public string Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		public string Role
		{
			get
			{
				return role;
			}
			set
			{
				role = value;
			}
		}

		public string Title
		{
			get
			{
				return title;
			}
			set
			{
				title = value;
			}
		}

		/// <summary>
		/// Assigning DateTime.MinValue makes ToString leave the date attribute out.
		/// </summary>
		public DateTime Date
		{
			get
			{
				return date;
			}
			set
			{
				date = value;
			}
		}
	}
}
