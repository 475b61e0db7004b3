/*
 * Holds a diagram description's language and text, read from the lang and val attributes of a desc
 * element and written back as a self-closing desc element.
 */
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
	public class Description
	{
		public Description()
		{
		}

		internal Description(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// An absent attribute stays null. The loop then moves on to the desc end tag, or stops at
		/// once if the element is self-closing.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string endTagName = "desc";

			language = reader.XmlReader.GetAttribute("lang");
			val = reader.XmlReader.GetAttribute("val");

			while(true)
			{
				if(reader.XmlReader.LocalName == endTagName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				
				reader.XmlReader.Read();
			}
		}

		public Description Clone()
		{
			Description description = new Description();

			description.language = language;
			description.val = val;

			return description;
		}

		/// <summary>
		/// Each attribute is escaped and appears only when it is not null. With both fields null
		/// the output is just &lt;dgm:desc/&gt;.
		/// </summary>
		public override string ToString()
		{
			string xml = "";

			if(language!=null)
			{
				xml+=" lang=\""+Util.EncodeEscapeCharacters(language)+"\"";
			}

			if(val!=null)
			{
				xml+=" val=\""+Util.EncodeEscapeCharacters(val)+"\"";
			}

			return "<dgm:desc"+xml+"/>";
		}

		public string Language
		{
			get{ return language;}
			set{language=value;}
		}
		public string Value
		{
			get{ return val;}
			set{ val = value;}
		}

		private string language;
		private string val;
	}
}
