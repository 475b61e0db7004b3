namespace Independentsoft.Office.Presentation
{
	/// <summary>
	/// Specifies the source color of the timing element color animation.
	/// </summary>
	public class FromColor : Office.Drawing.Color
	{
		/// <summary>
		/// Creates a new FromColor instance.
		/// </summary>
		public FromColor() : base()
		{
		}

		internal FromColor(InternalXmlReader reader)
		{
			Load(reader);
		}

		private void Load(InternalXmlReader reader)
		{
			// Walks every node up to the end of p:from; each recognised color start element
			// replaces the previous one, so only the last color found is kept.
			while (!(reader.XmlReader.LocalName == "from" &&
					(reader.XmlReader.IsEmptyElement || reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement) &&
					reader.XmlReader.NamespaceURI == Namespace.P))
			{
				// Each branch checks IsStartElement so closing tags with the same name do not
				// create a second color object.
				if (reader.XmlReader.LocalName == "hslClr" &&
					reader.XmlReader.NamespaceURI == Namespace.A &&
					reader.XmlReader.IsStartElement())
				{
					colorChoice = new Office.Drawing.HslColor(reader);
				}
				else if (reader.XmlReader.LocalName == "prstClr" &&
					reader.XmlReader.NamespaceURI == Namespace.A &&
					reader.XmlReader.IsStartElement())
				{
					colorChoice = new Office.Drawing.PresetColor(reader);
				}
				else if (reader.XmlReader.LocalName == "schemeClr" &&
					reader.XmlReader.NamespaceURI == Namespace.A &&
					reader.XmlReader.IsStartElement())
				{
					colorChoice = new Office.Drawing.SchemeColor(reader);
				}
				else if (reader.XmlReader.LocalName == "scrgbClr" &&
					reader.XmlReader.NamespaceURI == Namespace.A &&
					reader.XmlReader.IsStartElement())
				{
					colorChoice = new Office.Drawing.RgbColor(reader);
				}
				else if (reader.XmlReader.LocalName == "srgbClr" &&
					reader.XmlReader.NamespaceURI == Namespace.A &&
					reader.XmlReader.IsStartElement())
				{
					colorChoice = new Office.Drawing.RgbHexColor(reader);
				}
				else if (reader.XmlReader.LocalName == "sysClr" &&
					reader.XmlReader.NamespaceURI == Namespace.A &&
					reader.XmlReader.IsStartElement())
				{
					colorChoice = new Office.Drawing.SystemColor(reader);
				}

				// Advances after each node, including after a color constructor has consumed its
				// own element.
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a copy of the FromColor instance.
		/// </summary>
		/// <returns>A new FromColor instance.</returns>
		public FromColor Clone()
		{
			FromColor newFromColor = new FromColor();

			// A FromColor without a color clones to one with color left null.
			if (colorChoice != null)
			{
				newFromColor.colorChoice = colorChoice.CloneColorChoice();
			}

			return newFromColor;
		}

		/// <summary>
		/// Converts the value of this instance to its equivalent string representation.
		/// </summary>
		/// <returns>A string that contains FromColor data in XML format.</returns>
		public override string ToString()
		{
			// Loads from and writes p:from; an absent color still produces an empty p:from
			// element.
			string result = "<p:from>";
			
			if (colorChoice != null)
			{
				result += colorChoice.ToString();
			}

			result += "</p:from>";	
			
			
			return result;
		}
	}
}
