using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	/// <summary>
	/// Specifies a font.
	/// </summary>
	public class FontReference
	{
		ColorChoice choice;
		/// <summary>
		/// None is the starting value; unlike FillReference, the index is still written by ToString
		/// whatever its value.
		/// </summary>
		FontCollectionIndex index = FontCollectionIndex.None;

		/// <summary>
		/// Initializes a new instance of the FontReference class.
		/// </summary>
		public FontReference()
		{
		}

		internal FontReference(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads the index attribute, then scans children for a colour until this element's end
		/// tag, or the element itself when empty.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string endElement = Constants.FontReference;

			string index = reader.reader.GetAttribute(Constants.Index);
			
			if (index != null && index.Length > 0)
			{
				// An absent or empty attribute keeps the index at None; other text is handed to
				// Enums.ParseFontCollectionIndex.
				this.index = Enums.ParseFontCollectionIndex(index);
			}

			do
			{
				// Only ns_a start tags are taken as colours; the last one found is kept.
				if (reader.reader.LocalName == Constants.Hsl && reader.reader.NamespaceURI == Constants.ns_a && reader.reader.IsStartElement())
				{
					choice = new HslColor(reader);
				}
				else if (reader.reader.LocalName == Constants.PresetColor && reader.reader.NamespaceURI == Constants.ns_a && reader.reader.IsStartElement())
                {
					choice = new PresetColor(reader);
				}
				else if (reader.reader.LocalName == Constants.SchemeColor && reader.reader.NamespaceURI == Constants.ns_a && reader.reader.IsStartElement())
                {
					choice = new SchemeColor(reader);
				}
				else if (reader.reader.LocalName == Constants.RgbColor && reader.reader.NamespaceURI == Constants.ns_a && reader.reader.IsStartElement())
                {
					choice = new RgbColor(reader);
				}
				else if (reader.reader.LocalName == Constants.RgbHexColor && reader.reader.NamespaceURI == Constants.ns_a && reader.reader.IsStartElement())
                {
					choice = new RgbHexColor(reader);
				}
				else if (reader.reader.LocalName == Constants.SystemColor && reader.reader.NamespaceURI == Constants.ns_a && reader.reader.IsStartElement())
                {
					choice = new SystemColor(reader);
				}

				// Tested after the colour checks so that an empty fontRef stops here without
				// reading past it.
				if (reader.reader.LocalName == endElement && reader.reader.NamespaceURI == Constants.ns_a && (reader.reader.NodeType == XmlNodeType.EndElement || reader.reader.IsEmptyElement))
				{
					break;
				}

				reader.reader.Read();
			}while(true);
		}

		/// <summary>
		/// Returns a deep copy of this FontReference.
		/// </summary>
		/// <returns>Returns a deep copy of this FontReference.</returns>
		public FontReference Clone()
		{
			FontReference fontReference = new FontReference();

			if (choice != null)
			{
				// The colour is copied through CloneInternal rather than shared, and the enum
				// index is copied by value.
				fontReference.choice = choice.CloneInternal();
			}

			fontReference.index = index;

			return fontReference;
		}

		/// <summary>
		/// Returns string that represents the Xml element.
		/// </summary>
		/// <returns>Returns  a string that represents the Xml element.</returns>
		public override string ToString()
		{
			// The idx attribute is always emitted, including for None, as whatever string
			// Enums.GetFontCollectionIndexString returns for it.
			string attributes = Constants.Index + "=\"" + Enums.GetFontCollectionIndexString(index) + "\" ";

			// An explicit end tag is always written, even with no colour.
			string xml = "<a:fontRef " + attributes + ">";

			if (choice != null)
			{
				xml += choice.ToString();
			}

			xml += "</a:fontRef>";

			return xml;
		}

		/// <summary>
		/// Gets or sets a value that specifies a color.
		/// </summary>
		public ColorChoice ColorChoice
		{
			get { return choice; }
			set { choice = value; }
		}

		/// <summary>
		/// Gets or sets a value that specifies the font set which represents the standard theme fonts.
		/// </summary>
		public FontCollectionIndex Index
		{
			get { return index; }
			set { index = value; }
		}
	}
}
