/*
 * Holds the id, name, description and hidden flag of a cNvPr element used by both graphic frames
 * and group shapes in chart drawings. Parse collects these values from attributes while walking to
 * the cNvPr end tag. ToString writes them back as an xdr:cNvPr element with no content.
 */
using System.Xml;

using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts.Drawing
{
	internal class NonVisualProperties
	{
		/// <summary>
		/// These stay null, and isHidden stays false, until Parse reads a non-empty attribute or a
		/// setter assigns them.
		/// </summary>
		private string id;
		private string name;
		private string description;
		private bool isHidden;

        internal NonVisualProperties()
        {

        }

        internal NonVisualProperties(OpenXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(OpenXmlReader reader)
		{
			string endTagName = "cNvPr";

			while (true)
			{
				// Hyperlink elements are passed over without parsing, so the reader steps into
				// them node by node.
				if (reader.XmlReader.LocalName == "hlinkClick" && reader.XmlReader.NamespaceURI == Namespace.A)
				{
				}
				else if (reader.XmlReader.LocalName == "hlinkHover" && reader.XmlReader.NamespaceURI == Namespace.A)
				{
				}
				else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Namespace.A)
				{
					if (reader.XmlReader.IsStartElement())
					{
						// <extLst> element
						reader.XmlReader.ReadInnerXml();
					}
				}
				else if (!(reader.XmlReader.LocalName == "cNvPr" && reader.XmlReader.NamespaceURI == Namespace.Cdr))
				{
					// Any element other than cNvPr itself is consumed whole by ReadInnerXml, so
					// its content is not treated as cNvPr data.
					if (reader.XmlReader.IsStartElement())
					{
						reader.XmlReader.ReadInnerXml();
					}
				}

				// Attributes are requested on every node the loop stands on, and only non-empty
				// values are kept, so an empty descr="" leaves description as it was.
				string a = reader.XmlReader.GetAttribute("id");

				if (a != null && a.Length > 0)
				{
					this.id = a;
				}

				a = reader.XmlReader.GetAttribute("name");

				if (a != null && a.Length > 0)
				{
					this.name = a;
				}

				a = reader.XmlReader.GetAttribute("descr");

				if (a != null && a.Length > 0)
				{
					this.description = a;
				}

				a = reader.XmlReader.GetAttribute("hidden");

				if (a != null && a.Length > 0)
				{
					isHidden = Util.ToBooleanValue(a);
				}

				if (reader.XmlReader.LocalName == endTagName && reader.XmlReader.NamespaceURI == Namespace.Cdr && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		internal NonVisualProperties Clone()
		{
			// Copying the fields gives a full copy, because strings are immutable and isHidden is
			// a value type.
			return new NonVisualProperties()
			{
				id = id,
				name = name,
				description = description,
				isHidden = isHidden
			};
		}

		public override string ToString()
		{
			// id and name are always written through Util.Quote, descr only when it is non-null,
			// and hidden only when it is true, so a false flag never appears.
			string xml = "<xdr:cNvPr id=" + Util.Quote(id) + " name=" + Util.Quote(name);

			if (description != null)
			{
				xml += " descr=" + Util.Quote(description);
			}

			if (isHidden)
			{
				xml += " hidden=" + Util.Quote(isHidden);
			}

			xml += ">";

			xml += "</xdr:cNvPr>";
			return xml;
		}

		internal static bool IsNullOrEmpty(string xml)
		{
			// This is an exact string comparison, so any attribute in the XML makes it false.
			if (xml == "<xdr:cNvPr></xdr:cNvPr>")
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Unique identifier for the graphic frame with respect to the current drawing canvas.
		/// </summary>
		internal string ID
		{
			get { return id; }
			set { id = value; }
		}

		/// <summary>
		/// Name of the graphic frame.
		/// </summary>
		internal string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Alternative text for the graphic frame.
		/// </summary>
		internal string Description
		{
			get { return description; }
			set { description = value; }
		}

		/// <summary>
		/// Specifies that the parent graphic frame shall be hidden from the user when rendered.
		/// </summary>
		internal bool IsHidden
		{
			get { return isHidden; }
			set { isHidden = value; }
		}
	}
}
