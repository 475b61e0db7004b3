/*
 * Holds the embed flag and display type of a smart tag properties element. They are read from an
 * spProperty element using the same start-to-end scan as the other spreadsheet readers. ToString
 * writes them back as an spProperty element that carries only attributes differing from their
 * defaults.
 */
namespace Independentsoft.Office.Spreadsheet
{
	public class SmartTagProperties
	{
		private bool embed = false;
		private SmartTagDisplayType displayType = SmartTagDisplayType.None;

		public SmartTagProperties()
		{
		}

		internal SmartTagProperties(InnerReader reader)
		{
			Parse(reader);
		}

		private void Parse(InnerReader reader)
		{
			while (true)
			{
				if(reader.XmlReader.LocalName == "spProperty" && reader.XmlReader.NamespaceURI == Namespace.ns)
				{
					string embed = reader.XmlReader.GetAttribute("embed");
					// The show attribute is parsed into a SmartTagDisplayType; None stands for
					// absent and is never written.
					string displaType = reader.XmlReader.GetAttribute("show");
					
					if(embed != null && embed.Length > 0)
					{
						this.embed = Util.ParseBool(embed);
					}

					if(displaType != null && displaType.Length > 0)
					{
						this.displayType = Util.ParseSmartTagDisplayType(displaType);
					}
				}

				if (reader.XmlReader.LocalName == "spProperty" && reader.XmlReader.NamespaceURI == Namespace.ns && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement)
				{
					break;
				}
				else if (reader.XmlReader.LocalName == "spProperty" && reader.XmlReader.NamespaceURI == Namespace.ns && reader.XmlReader.IsEmptyElement)
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public SmartTagProperties Clone()
		{
			return new SmartTagProperties{embed = this.embed, displayType = this.displayType};
        }

        public override string ToString()
        {
            string outerXml = "";

			// embed is written only when true, since false is its default.
			if (embed != false)
			{
				outerXml += " slpr:embed=\"" + Util.BoolToString(embed) + "\"";
			}

			if (displayType != SmartTagDisplayType.None)
			{
				outerXml += " slpr:show=\"" + Util.ToXmlString(displayType) + "\"";
			}

            return "<" + Namespace.slpr + ":spProperty " + outerXml + ">" + "</" + Namespace.slpr + ":spProperty>";
        }

		/// <summary>
		/// Returns true only for the name "embed"; any other name, including null, gives false.
		/// </summary>
		internal static bool IsEmptyAttribute(string name)
		{
			if(name == "embed")
			{
				return true;
			}
			
			return false;
		}

		public bool EmbedSmartTags
		{
			get
			{
				return embed;
			}
			set
			{
				this.embed = value;
			}
		}

		public SmartTagDisplayType SmartTagDisplayType
		{
			get
			{
				return displayType;
			}
			set
			{
				this.displayType = value;
			}
		}
	}
}
