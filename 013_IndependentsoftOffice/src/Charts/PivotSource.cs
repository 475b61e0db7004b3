/*
 * Holds a chart's c:pivotSource element, a name string and a format id, which is read from an
 * XmlReader, copied by Clone and written back by ToString.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Charts
{
	public class PivotSource
	{
		/// <summary>
		/// -1 means no fmtId was given; ToString writes the element only for values of 0 or more.
		/// </summary>
		private int formatId = -1;
		private string name = null;

		public PivotSource()
		{

		}

		internal PivotSource(XmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(XmlReader reader)
		{
			while (true)
			{
				if (reader.LocalName == "fmtId" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
					var attributeValue = reader.GetAttribute("val");

					if (attributeValue != null && attributeValue.Length > 0)
					{
						formatId = Int32.Parse(attributeValue);
					}
				}
				else if (reader.LocalName == "name" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.IsStartElement())
				{
					// ReadString takes the text content of the name element.
					name = reader.ReadString();
				}

				if (reader.LocalName == "pivotSource" && reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}

				reader.Read();
			}
		}

		public PivotSource Clone()
		{
			return new PivotSource()
			{
				formatId = formatId,
				name = name
			};
		}

		public override string ToString()
		{
			var s = "<c:pivotSource>";

			if (name != null)
			{
				// SecurityElement.Escape turns characters such as & and < into entities, so a name
				// of A&B is written as <c:name>A&amp;B</c:name>.
				s += "<c:name>" + System.Security.SecurityElement.Escape(name) + "</c:name>";
			}

			if (formatId > -1)
			{
				s = s + "<c:fmtId val=\"" + formatId.ToString()  + "\"/>";
			}

			s += "</c:pivotSource>";

			return s;
		}

		public int FormatID
		{
			get { return formatId; }
			set { formatId = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}
	}
}
