/*
 * Holds a text:sequence-decl declaration made of a name, an optional separation character and an
 * outline level, where -1 means unset. The reader constructor fills these fields from the current
 * element's attributes and then moves the reader to that element's end. ToString writes a
 * self-closing element, or nothing when the name is missing. Clone copies all three fields.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Odf.Fields
{
	public class SequenceVariableDeclaration
	{
		private string name;
		private string separationCharacter;
		/// <summary>
		/// -1 means unset, and ToString writes any negative level as 0. For example, -1 gives
		/// display-outline-level="0" and 2 gives "2".
		/// </summary>
		private int outlineLevel = -1;

		public SequenceVariableDeclaration()
		{
		}

		internal SequenceVariableDeclaration(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			String element = "sequence-decl";

			// Every attribute is read before the reader moves, because XmlReader.GetAttribute only
			// sees the attributes of the node it is positioned on.
			this.name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			this.separationCharacter = reader.XmlReader.GetAttribute("separation-character", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			String outlineLevelString = reader.XmlReader.GetAttribute("display-outline-level", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			// An absent or empty attribute is not passed to the parser, so outlineLevel keeps its
			// -1 default.
			if (outlineLevelString != null && outlineLevelString.Length > 0)
			{
				outlineLevel = Util.ParseInteger(outlineLevelString);
			}

			// Reads forward until the reader is on this element's end tag, or on the element
			// itself when it is written as a single empty tag. This leaves the caller positioned
			// at the element's close.
			while (true)
			{
				if (reader.XmlReader.LocalName == element && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public SequenceVariableDeclaration Clone()
		{
			SequenceVariableDeclaration sequenceVariableDeclaration = new SequenceVariableDeclaration();
			sequenceVariableDeclaration.name = name;
			sequenceVariableDeclaration.outlineLevel = outlineLevel;
			sequenceVariableDeclaration.separationCharacter = separationCharacter;

			return sequenceVariableDeclaration;
		}

		public override String ToString()
		{
			// A declaration with a null or empty name yields an empty string, so it disappears
			// from the written output.
			if (name == null || name.Length == 0)
			{
				return "";
			}

			String attributes = "";

			if (name != null)
			{
				attributes += " text:name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			attributes += " text:display-outline-level=\"" + (outlineLevel > -1 ? outlineLevel : 0) + "\"";

			if (separationCharacter != null)
			{
				attributes += " text:separation-character=\"" + Util.EncodeEscapeCharacters(separationCharacter) + "\"";
			}

			return "<text:sequence-decl" + attributes + "/>";
		}

		public String Name
		{
			get { return name; }
			set { this.name = value; }
		}

		public int OutlineLevel
		{
			get { return outlineLevel; }
			set { this.outlineLevel = value; }
		}

		public String SeparationCharacter
		{
			get { return separationCharacter; }
			set { this.separationCharacter = value; }
		}

	}
}
