/*
 * Reads and writes a diagram title element that carries only lang and val attributes. Parsing
 * takes both attributes and then skips forward to the title end tag, ignoring any child nodes, so
 * ToString's self-closing output keeps only those two values, escaped and each left out when null.
 */
namespace Independentsoft.Office.Diagrams
{
	/// <summary>
	/// Specifies shapes diagram title.
	/// </summary>
	public class Title
	{
		private string language;
		private string val;

		public Title()
		{

		}

		internal Title(InternalXmlReader reader)
		{ 
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string endTag = "title";

			language = reader.XmlReader.GetAttribute("lang");
			val = reader.XmlReader.GetAttribute("val");

			// The loop only advances the reader; a self-closing title stops at once through the
			// empty-element test.
			while (true)
			{							
				if ( reader.XmlReader.LocalName == endTag && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement) )
				{
					break;
				}
				
				reader.XmlReader.Read();
			}
		}

		public Title Clone()
		{
			Title myTitle = new Title();
			// Strings are immutable, so copying the references gives an independent title.
			myTitle.language = this.language;
			myTitle.val = this.val;

			return myTitle;
		}

		public override string ToString()
		{
			string attributes = "";

			if (language != null)
			{
				attributes = attributes + " lang=\"" + Util.EncodeEscapeCharacters(language) + "\"";
			}

			if (val != null)
			{
				attributes = attributes + " val=\"" + Util.EncodeEscapeCharacters(val) + "\"";
			}

			return "<dgm:title" + attributes + "/>";
		}

		/// <summary>
		/// Gets or sets shape language.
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
		/// Gets or sets shape title value.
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
