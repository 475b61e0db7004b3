namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Represents duotone effect.
	/// </summary>
	public class DuotoneEffect
	{
		private ColorChoice colorChoice1;
		private ColorChoice colorChoice2;

		/// <summary>
		/// Initializes a new instance of the DuotoneEffect class.
		/// </summary>
		public DuotoneEffect()
		{

		}

		internal DuotoneEffect(af reader)
		{
			Parse(reader);
		}

		private void Parse(af reader)
		{
			// Reads until the closing or self-closing duotone element in the drawing namespace;
			// child elements of any other name are stepped over.
			while (!(reader.wat.LocalName == "duotone" && reader.wat.NamespaceURI == Namespace.A && (reader.wat.NodeType == System.Xml.XmlNodeType.EndElement || reader.wat.IsEmptyElement)))
			{
				if (reader.wat.LocalName == "hslClr" && reader.wat.NamespaceURI == Namespace.A && reader.wat.IsStartElement())
				{
					// The first colour element found fills the first slot and every later one goes
					// to the second, so a third colour replaces the second.
					if (colorChoice1 == null)
					{
						colorChoice1 = new HslColor(reader);
					}
					else
					{
						colorChoice2 = new HslColor(reader);
					}
				}
				else if (reader.wat.LocalName == "prstClr" && reader.wat.NamespaceURI == Namespace.A && reader.wat.IsStartElement())
				{
					if (colorChoice1 == null)
					{
						colorChoice1 = new PresetColor(reader);
					}
					else
					{
						colorChoice2 = new PresetColor(reader);
					}
				}
				else if (reader.wat.LocalName == "schemeClr" && reader.wat.NamespaceURI == Namespace.A && reader.wat.IsStartElement())
				{
					if (colorChoice1 == null)
					{
						colorChoice1 = new SchemeColor(reader);
					}
					else
					{
						colorChoice2 = new SchemeColor(reader);
					}
				}
				else if (reader.wat.LocalName == "scrgbClr" && reader.wat.NamespaceURI == Namespace.A && reader.wat.IsStartElement())
				{
					if (colorChoice1 == null)
					{
						colorChoice1 = new RgbColor(reader);
					}
					else
					{
						colorChoice2 = new RgbColor(reader);
					}
				}
				else if (reader.wat.LocalName == "srgbClr" && reader.wat.NamespaceURI == Namespace.A && reader.wat.IsStartElement())
				{
					if (colorChoice1 == null)
					{
						colorChoice1 = new RgbHexColor(reader);
					}
					else
					{
						colorChoice2 = new RgbHexColor(reader);
					}
				}
				else if (reader.wat.LocalName == "sysClr" && reader.wat.NamespaceURI == Namespace.A && reader.wat.IsStartElement())
				{
					if (colorChoice1 == null)
					{
						colorChoice1 = new SystemColor(reader);
					}
					else
					{
						colorChoice2 = new SystemColor(reader);
					}
				}

				// Advances after each node, including after a colour was parsed, so the loop
				// always moves forward.
				reader.wat.Read();
			}
		}

		/// <summary>
		/// Returns the clone of the object.
		/// </summary>
		/// <returns>An DuotoneEffect object.</returns>
		public DuotoneEffect Clone()
		{
			DuotoneEffect duotoneEffect = new DuotoneEffect();

			// Each slot is copied only when set, so a missing colour stays null in the clone.
			if (colorChoice1 != null)
			{
				duotoneEffect.colorChoice1 = colorChoice1.lew();
			}

			if (colorChoice2 != null)
			{
				duotoneEffect.colorChoice2 = colorChoice2.lew();
			}

			return duotoneEffect;
		}

		/// <summary>
		/// Returns a pretty-print XML string for the current instance of the DuotoneEffect.
		/// </summary>
		/// <returns>A string that represents the XML of the current DuotoneEffect</returns>
		public override string ToString()
		{
			string xml = "<a:duotone>";

			// Null slots are skipped, so an effect with no colours writes an empty duotone
			// element.
			if (colorChoice1 != null)
			{
				xml += colorChoice1.ToString();
			}

			if (colorChoice2 != null)
			{
				xml += colorChoice2.ToString();
			}

			xml += "</a:duotone>";

			return xml;
		}

		/// <summary>
		/// Gets or sets the color choice.
		/// </summary>
		public ColorChoice ColorChoice1
		{
			get { return colorChoice1; }
			set { colorChoice1 = value; }
		}

		/// <summary>
		/// Gets or sets the second color choice.
		/// </summary>
		public ColorChoice ColorChoice2
		{
			get { return colorChoice2; }
			set { colorChoice2 = value; }
		}
	}
}
