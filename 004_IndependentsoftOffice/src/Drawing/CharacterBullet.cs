/*
 * Represents a buChar bullet and keeps only its char attribute. Parse reads that attribute and
 * skips ahead to the end of buChar, and ToString writes it back as a self-closed element.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class CharacterBullet : TextBullet
	{	
		private string character;				

		public CharacterBullet()
		{
			
		}

		internal CharacterBullet(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string name = "buChar";

			// Stored as given: null when the attribute is absent, in which case ToString leaves
			// char out.
			character = reader.XmlReader.GetAttribute("char");			

			while (true)
			{
				if ((reader.XmlReader.LocalName == name) && (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main") && ((reader.XmlReader.NodeType == XmlNodeType.EndElement) || (reader.XmlReader.IsEmptyElement)))
				{
					break;
				}
				reader.XmlReader.Read();
			}
		}

		public CharacterBullet Clone()
		{
			CharacterBullet value = new CharacterBullet();
			value.character = character;				
			
			return value;
		}

		/// <summary>
		/// Lets code holding only a TextBullet obtain a CharacterBullet copy.
		/// </summary>
		internal override TextBullet CloneTextBullet()
		{
			return Clone();
		}

		public override string ToString()
		{
			string value = "";

			if (character != null)
			{
				// The character passes through Util.EncodeEscapeCharacters before it is placed
				// inside the quoted attribute.
				value += " char=\"" + Util.EncodeEscapeCharacters(character) + "\"";
			}			

			return "<a:buChar" +  value + "/>";
		}
	
		public string Character
		{
			get{return character;}
			set{character=value;}
		}		
	}
}
