/*
 * Models snd, a sound reference. It holds a relationship id from the embed attribute in the
 * relationships namespace, plus optional name and builtIn attributes. Parse only reads these
 * attributes and moves to the element's end. ToString writes them back, each escaped through
 * Util.EncodeEscapeCharacters.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class Sound
	{
		private string relationshipId;
		private string name;
		private string builtIn;

		public Sound()
		{
        }

		internal Sound(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			string elementName = "snd";
			// GetAttribute with a namespace matches embed by namespace URI, so any prefix the file
			// uses for it is accepted.
			relationshipId = reader.XmlReader.GetAttribute("embed", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
			name = reader.XmlReader.GetAttribute("name");
			builtIn = reader.XmlReader.GetAttribute("builtIn");

			while (!(reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
			{
				
				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Strings are immutable, so copying the references gives an independent copy.
		/// </summary>
		public Sound Clone()
		{
			Sound copy = new Sound();
			copy.relationshipId = relationshipId;
			copy.name = name;
			copy.builtIn = builtIn;
			return copy;
		}

		public override string ToString()
		{
            string str = "";

			// r:embed is always written: a null id gives r:embed="" rather than leaving the
			// attribute out. name and builtIn, by contrast, are left out when null.
			if (relationshipId != null)
			{
				str = str + " r:embed=\"" + Util.EncodeEscapeCharacters(relationshipId) + "\"";
			}
			else
			{
				str += " r:embed=\"\"";
			}
			
			if (name != null)
			{
				str = str + " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}
			
			if (builtIn != null)
			{
				str = str + " builtIn=\"" + Util.EncodeEscapeCharacters(builtIn) + "\"";
			}
	
			str = "<a:snd" + str + "/>";

			return str;
		}

		public string RelationshipId
		{
			get
			{
				return relationshipId;
			}
			set
			{
				relationshipId = value;
			}
		}
	
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
	
		public string BuiltIn
		{
			get
			{
				return builtIn;
			}
			set
			{
				builtIn = value;
			}
		}
	}
}
