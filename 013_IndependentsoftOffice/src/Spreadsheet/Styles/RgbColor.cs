/*
 * Wraps the rgb attribute of an rgbColor element, kept as the raw string without any format check.
 */
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Styles
{
	public class RgbColor
	{
		private string color;
		public RgbColor()
		{
		}

		internal RgbColor(XmlReaderWrapper reader)
		{
			this.Parse(reader);
		}

		private void Parse(XmlReaderWrapper reader)
		{
			string localName = "rgbColor";
			string attribute = reader.WrappedReader.GetAttribute("rgb");
			// An empty rgb value is ignored, so the color stays null and ToString omits the
			// attribute.
			if (attribute != null && attribute.Length > 0)
			{
				this.color = attribute;
			}
			while (!(reader.WrappedReader.LocalName == localName && reader.WrappedReader.NamespaceURI == Namespaces.Main && (reader.WrappedReader.NodeType == XmlNodeType.EndElement || reader.WrappedReader.IsEmptyElement)))
			{
				reader.WrappedReader.Read();
			}
		}

		public RgbColor Clone()
		{
			return new RgbColor
			{
				color = this.color
			};
		}

		public override string ToString()
		{
			string text = "";
			if (this.color != null)
			{
				// The stored text is escaped before it is placed inside the quoted attribute
				// value.
				text = text + " rgb=\"" + Util.EncodeEscapeCharacters(this.color) + "\"";
			}
			return "<rgbColor" + text + "/>";
		}

		public string Color
		{
			get
			{
				return this.color;
			}
			set
			{
				this.color = value;
			}
		}
	}
}
