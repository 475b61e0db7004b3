/*
 * Holds the settings of an m:gChrPr element (a character, two top/bottom alignments and control
 * properties) and moves them between XML and objects. The reader constructor walks the element's
 * nodes once and fills a field from each recognized child. ToString writes the fields back and
 * leaves out any that still hold its default. Clone gives a copy whose ControlProperties is
 * separate, and IsEmpty lets callers drop markup equal to what a default instance writes.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Word.Math
{
	public class GroupCharacterProperties
	{
		/// <summary>
		/// True when the markup is what an instance with no settings writes, so callers can leave it out.
		/// </summary>
		internal static bool IsEmpty(string xml)
		{
			return xml == null || xml.Length == 0 || xml == new GroupCharacterProperties().ToString();
		}

		/// <summary>
		/// '\0' counts as no character: ToString writes no m:chr for it, and a parsed chr replaces
		/// it.
		/// </summary>
		private char character;
		private ControlProperties controlProperties = new ControlProperties();
		/// <summary>
		/// None on either alignment means ToString omits that child element.
		/// </summary>
		private TopBottomAlignment position = TopBottomAlignment.None;
		private TopBottomAlignment verticalJustification = TopBottomAlignment.None;

		public char Character
		{
			get { return character; }
			set { character = value; }
		}

		public TopBottomAlignment Position
		{
			get { return position; }
			set { position = value; }
		}

		public TopBottomAlignment VerticalJustification
		{
			get { return verticalJustification; }
			set { verticalJustification = value; }
		}

		public ControlProperties ControlProperties
		{
			get { return controlProperties; }
		}

		public GroupCharacterProperties()
		{
		}

		internal GroupCharacterProperties(InternalXmlReader reader)
		{
			ParseElement(reader);
		}

		private void ParseElement(InternalXmlReader reader)
		{
			// Starts on the gChrPr node and reads forward one node per pass until its end tag. A
			// self-closing gChrPr stops on the first pass. Children with no matching branch are
			// passed over by the Read at the bottom.
			while (true)
			{
				if (reader.XmlReader.LocalName == "pos" && reader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (reader.XmlReader.IsStartElement())
					{
						// An absent or empty val keeps the current Position.
						string stringValue = reader.XmlReader.GetAttribute("val", Namespace.M);
						if (stringValue != null && stringValue.Length > 0)
						{
							position = global::WordEnumConverter.ParseTopBottomAlignment(stringValue);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "chr" && reader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (reader.XmlReader.IsStartElement())
					{
						string stringValue = reader.XmlReader.GetAttribute("val", Namespace.M);
						if (stringValue != null)
						{
							// Convert.ToChar needs exactly one character, so an empty or longer
							// val throws FormatException. An absent val leaves Character
							// unchanged.
							character = System.Convert.ToChar(stringValue);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "vertJc" && reader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (reader.XmlReader.IsStartElement())
					{
						string stringValue = reader.XmlReader.GetAttribute("val", Namespace.M);
						if (stringValue != null && stringValue.Length > 0)
						{
							verticalJustification = global::WordEnumConverter.ParseTopBottomAlignment(stringValue);
						}
					}
				}
				else if (reader.XmlReader.LocalName == "ctrlPr" && reader.XmlReader.NamespaceURI == Namespace.M)
				{
					if (reader.XmlReader.IsStartElement())
					{
						// The same reader is handed over, and ControlProperties reads from the
						// ctrlPr node, replacing the default instance.
						controlProperties = new ControlProperties(reader);
					}
				}

				if (reader.XmlReader.LocalName == "gChrPr" && reader.XmlReader.NamespaceURI == Namespace.M && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement == true))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}


		public GroupCharacterProperties Clone()
		{
			// ControlProperties is the only reference field, so it alone is cloned. Changing the
			// copy's control properties leaves this instance untouched.
			return new GroupCharacterProperties()
			{
				character = character,
				controlProperties = controlProperties.Clone(),
				position = position,
				verticalJustification = verticalJustification
			};
		}

		public override string ToString()
		{
			string tmp = "<m:gChrPr>";

			// Children are written in the order chr, pos, vertJc, ctrlPr. For example, Character
			// '&' gives an m:chr whose val is &amp;, because the escape keeps the attribute
			// well-formed.
			if (character != '\0')
			{
				tmp += "<m:chr m:val=\"" + System.Security.SecurityElement.Escape(character.ToString()) + "\"/>";
			}

			if (position != TopBottomAlignment.None)
			{
				tmp += "<m:pos m:val=\"" + global::WordEnumConverter.FormatTopBottomAlignment(position) + "\"/>";
			}

			if (verticalJustification != TopBottomAlignment.None)
			{
				tmp += "<m:vertJc m:val=\"" + global::WordEnumConverter.FormatTopBottomAlignment(verticalJustification) + "\"/>";
			}

			string controlProperties = this.controlProperties.ToString();

			// ctrlPr is appended only when its markup differs from what ControlProperties.IsEmpty
			// treats as empty.
			if (!ControlProperties.IsEmpty(controlProperties))
			{
				tmp += controlProperties;
			}

			tmp += "</m:gChrPr>";

			return tmp;
		}

		internal static bool IsNullOrEmpty(string content)
		{
			// True only for this exact self-closing string; added whitespace or attributes make it
			// false.
			if (content == "<m:gChrPr />")
			{
				return true;
			}

			return false;
		}


	}
}
