using System;

namespace Independentsoft.Office.Word.Math
{
	/// <summary>
	/// Properties for math accent element
	/// </summary>
	public class AccentProperties
	{
		private char character;
		private ControlProperties controlProperties = new ControlProperties();

		/// <summary>
		/// Creates properties
		/// </summary>
		public AccentProperties()
		{

		}

		internal AccentProperties(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			// Reads until the matching accPr end tag, or stops at once on a self-closing accPr, so
			// the reader is left on the accPr node for the caller.
			while (!((reader.XmlReader.LocalName == "accPr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement) || (reader.XmlReader.LocalName == "accPr" && reader.XmlReader.NamespaceURI == Namespace.M && reader.XmlReader.IsEmptyElement)))
			{
				if (reader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (reader.XmlReader.IsStartElement())
					{
						if (reader.XmlReader.LocalName == "chr")
						{
							string val = reader.XmlReader.GetAttribute("val", Namespace.M);

							if (val != null)
							{
								// Convert.ToChar throws unless the attribute is exactly one
								// character long; an empty or longer value fails the parse.
								character = Convert.ToChar(val);
							}
						}
					}
				}

				if (reader.XmlReader.LocalName == "ctrlPr")
				{
					if (reader.XmlReader.NamespaceURI == Namespace.M)
					{
						if (reader.XmlReader.IsStartElement())
						{
							// ControlProperties consumes the whole ctrlPr subtree, so the Read
							// below moves past its end tag rather than into its children.
							controlProperties = new ControlProperties(reader);
						}
					}
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Creates a copy of the current AccentProperties instance
		/// </summary>
		/// <returns>A copy of the AccentProperties</returns>
		public AccentProperties Clone()
		{
			// The control properties are cloned so that edits to the copy never reach the
			// original.
			return new AccentProperties() { character = character, controlProperties = controlProperties.Clone() };
		}

		/// <summary>
		/// Returns a math text representation
		/// </summary>
		/// <returns>Math text</returns>
		public override string ToString()
		{
			string text = "<m:accPr>";

			// The null character marks an unset accent, so no chr element is written for it.
			if (character != '\0')
			{
				text += "<m:chr m:val=\"" + Util.EncodeEscapeCharacters(character.ToString()) + "\"/>";
			}

			string ctrlPr = controlProperties.ToString();

			if (!ControlProperties.IsEmpty(ctrlPr))
			{
				text += ctrlPr;
			}

			text += "</m:accPr>";

			return text;
		}

		/// <summary>
		/// Matches only the exact text ToString gives when neither a character nor control
		/// properties are set.
		/// </summary>
		internal static bool IsEmpty(string text)
		{
			if (text == "<m:accPr></m:accPr>")
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Returns a combining character
		/// </summary>
		public char Character
		{
			get { return character; }
			set { character = value; }
		}

		/// <summary>
		/// Returns properties for a control character
		/// </summary>
		public ControlProperties ControlProperties
		{
			get { return controlProperties; }
		}
	}
}
