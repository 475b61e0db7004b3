/*
 * Represents a default paragraph style that holds a paragraph property set and a text property
 * set, filled either by callers through the getters or from XML. The reader constructor walks
 * nodes until the element it watches for closes, and ToString serializes both sets inside the
 * wrapper built by the base class Format.
 */
using Independentsoft.Office;
using System;
using System.Xml;
namespace Independentsoft.Office.Odf.Styles
{
	public class DefaultParagraphStyle : DefaultStyle
	{
		/// <summary>
		/// Both sets start non-null, so a style read without either child element still returns an
		/// object from each getter.
		/// </summary>
		private ParagraphProperties paragraphProperties = new ParagraphProperties();
		private TextProperties textProperties = new TextProperties();
		
		public TextProperties TextProperties
		{
			get
			{
				return textProperties;
			}
		}
		
		public ParagraphProperties ParagraphProperties
		{
			get
			{
				return paragraphProperties;
			}
		}
		
		public DefaultParagraphStyle() : base()
		{
			family = StyleFamily.Paragraph;
		}
		
		internal DefaultParagraphStyle(ii reader) : this()
		{
			Parse(reader);
		}
		
		private void Parse(ii reader)
		{
			while (true)
			{
				if (reader.wmn.IsStartElement() && jv.vtr(215309).Equals(reader.wmn.LocalName) && jv.vtr(173633).Equals(reader.wmn.NamespaceURI))
				{
					textProperties = new TextProperties(reader);
				}
				
				if (reader.wmn.IsStartElement() && jv.vtr(220856).Equals(reader.wmn.LocalName) && jv.vtr(173633).Equals(reader.wmn.NamespaceURI))
				{
					paragraphProperties = new ParagraphProperties(reader);
				}
				
				// The loop ends on the closing or self-closing element it watches for, without
				// reading past it. A repeated child element simply replaces the object built from
				// the earlier one.
				if (jv.vtr(219260).Equals(reader.wmn.LocalName) && jv.vtr(173633).Equals(reader.wmn.NamespaceURI) && (reader.wmn.NodeType == XmlNodeType.EndElement || reader.wmn.IsEmptyElement))
				{
					break;
				}
				
				reader.wmn.Read();
			}
		}
		
		public DefaultParagraphStyle Clone()
		{
			return new DefaultParagraphStyle()
			{
				family = family,
				paragraphProperties = paragraphProperties.Clone(),
				textProperties = textProperties.Clone()
			};
		}
		
		public override string ToString()
		{
			string content = "";
			// Paragraph properties are written before text properties, and each set is left out
			// when its static check returns true for its serialized text.
			if (!ParagraphProperties.sff(paragraphProperties.ToString()))
			{
				content += paragraphProperties.ToString();
			}
			
			if (!TextProperties.sog(textProperties.ToString()))
			{
				content += textProperties.ToString();
			}
			
			return Format(content);
		}
	}
}
