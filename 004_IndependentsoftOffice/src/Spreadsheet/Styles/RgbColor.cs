namespace Independentsoft.Office.Spreadsheet.Styles
{
	/// <summary>
	/// RGB color value.
	/// </summary>
	public class RgbColor
	{
		/// <summary>
		/// Stored as read; it is converted only when written out.
		/// </summary>
		private string color;

		/// <summary>
		/// Constructor.
		/// </summary>
		public RgbColor()
		{
		}

		internal RgbColor(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string nodeName = "rgbColor";

			string colorAttribute = reader.XmlReader.GetAttribute("rgb");

			// An empty rgb attribute is treated as absent.
			if (colorAttribute != null && colorAttribute.Length > 0)
			{
				color = colorAttribute;
			}

			// Advances to the end of this rgbColor element so the caller continues after it.
			while (true)
			{
				if (reader.XmlReader.LocalName == nodeName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Assigns a rgb color value to a new instance.
		/// </summary>
		/// <returns>Copied RGB color value.</returns>
		public RgbColor Clone()
		{
			return new RgbColor() { color = color };
		}

		/// <summary>
		/// Returns color definition in XML format.
		/// </summary>
		/// <returns>Color definition in XML format.</returns>
		public override string ToString()
		{
			string attributes = "";

			if (color != null)
			{
				// The stored text goes through Util.ArgbColor on output, so the written value may
				// differ from what Color returns.
				attributes = attributes + " rgb=" + "\"" + Util.ArgbColor(color) + "\"";
			}

			return "<rgbColor" + attributes + "/>";
		}

		/// <summary>
		/// Gets or sets the color which is stored as an ARGB value. The value of FF is used for alpha.
		/// </summary>
		public string Color
		{
			get
			{
				return color;
			}
			set
			{
				color = value;
			}
		}
	}
}
