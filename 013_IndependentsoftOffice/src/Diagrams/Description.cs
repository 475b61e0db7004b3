namespace Independentsoft.Office.Diagrams
{
	/// <summary>
	/// Specifies the description string specified for a given diagram.
	/// </summary>
	public class Description
	{
		private string language;
		private string val;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public Description()
		{
		}	

		internal Description(PackageReader reader)
		{
			Parse(reader);
		}
	
		/// <summary>
		/// Language and value are read from attributes on the element where the reader stands when
		/// parsing begins. The loop then only advances the reader to the element's end.
		/// </summary>
		private void Parse(PackageReader reader)
		{		
			string startElement = "desc";

			language = reader.Reader.GetAttribute("lang");
			val = reader.Reader.GetAttribute("val");

			while (true)
			{
				// The closing check combines the desc tag name with the diagram namespace.
				if (reader.Reader.LocalName == startElement && reader.Reader.NamespaceURI == ("http://schemas.openxmlformats.org/drawingml/2006/diagram") && reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement)
				{
					break;
				}

				if (reader.Reader.LocalName == startElement && reader.Reader.NamespaceURI == ("http://schemas.openxmlformats.org/drawingml/2006/diagram") && reader.Reader.IsEmptyElement)
				{
					break;
				}

				reader.Reader.Read();
			}			
		}	

		/// <summary>
		/// Creates a copy of the description.
		/// </summary>		
		public Description Clone()
		{
			return new Description {language = language, val = val};		
		}
	

		/// <summary>
		/// Returns a string that represents the description.
		/// </summary>
		public override string ToString()
		{
			string xml = "";

			// A null attribute is left out of the markup entirely, whereas an empty string is
			// written as an empty attribute.
			if (language != null)
			{
				xml = xml + " lang=\"" + Utils.ConvertToXmlAttribute(language) + "\"";
			}

			if (val != null)
			{
				xml = xml + " val=\"" + Utils.ConvertToXmlAttribute(val) + "\"";
			}

			// Always writes a self-closing element, so the description carries no child content.
			return "<dgm:desc" + xml + " />";
		}

		/// <summary>
		/// Gets or sets the language for the description of a given diagram.
		/// </summary>
		public string Language
		{
			get
			{
                return language;
			}
			set
			{
                language = value;
			}
		}

		/// <summary>
		/// Gets or sets the description string that is displayed for a given diagram node.
		/// </summary>
		public string Value
		{
			get
			{
                return val;
			}
			set
			{
                val = value;
			}
		}
	}	
}
