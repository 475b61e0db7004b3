/*
 * Models one image-bulleted level of a list style, read from and written back as a
 * text:list-level-style-image element. The parser-based constructor reads the name and level
 * attributes first. It then walks the reader through the element's children and hands
 * text-properties and list-level-properties to their own parsers, which share the same StyleParser
 * and move its reader forward. ToString rebuilds the element, and Clone copies it together with
 * copies of both property objects.
 */
using System.IO;
using System.Text;
using System.Xml;
using System;

namespace Independentsoft.Office.Odf.Styles
{
	public class ImageLevelStyle : IListStyleContent 
	{ 
		private string name;
		private int level;
		/// <summary>
		/// Starts non-null and has no setter, so Clone and ToString call into it without a null
		/// check; Parse only replaces it with a freshly parsed instance.
		/// </summary>
		private TextProperties textProperties = new TextProperties();
		private ListLevelProperties listLevelProperties = new ListLevelProperties();	

		public ImageLevelStyle()
		{

		}
		
		public ImageLevelStyle(string name)
		{
			this.name = name;
		}	

		internal ImageLevelStyle(Independentsoft.Office.Odf.StyleParser parser)
		{
			Parse(parser);
		}
		
		private void Parse(Independentsoft.Office.Odf.StyleParser parser)
		{
			name = parser.StreamReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			String levelValue = parser.StreamReader.GetAttribute("level", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			if (levelValue != null && levelValue.Length > 0)
			{
				// Int32.Parse throws on text that is not a whole number or does not fit an int, so
				// a bad text:level aborts the parse.
				level = Int32.Parse(levelValue);
			}
			// Each child parser leaves the reader on its own end tag or empty tag, and the Read at
			// the bottom of the loop steps past it.
			do
			{
				if (parser.StreamReader.IsStartElement() && parser.StreamReader.LocalName == "text-properties" && parser.StreamReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{
					textProperties = new TextProperties(parser);
				}
				else if (parser.StreamReader.IsStartElement() && parser.StreamReader.LocalName == "list-level-properties" && parser.StreamReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
				{
					listLevelProperties = new ListLevelProperties(parser);
				}
				// Stops on this element's end tag, or at once when the element was self-closing,
				// and leaves the reader on that node for the caller.
				if ((parser.StreamReader.LocalName == "list-level-style-image") && (parser.StreamReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0") && (parser.StreamReader.NodeType == XmlNodeType.EndElement || parser.StreamReader.IsEmptyElement == true))
				{
					return;
				}
				parser.StreamReader.Read();
			}
			while (true);
		}
		
		public ImageLevelStyle Clone()
		{
			ImageLevelStyle r = new ImageLevelStyle();
			r.level = level;
			r.listLevelProperties = listLevelProperties.Clone();
			r.name = name;
			r.textProperties = textProperties.Clone();
			return r;
		}

		IListStyleContent IListStyleContent.Clone()
		{
			return Clone();
		}			

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("<text:list-level-style-image");

			if (name != null)
			{
				builder.Append(" text:name=\"" + Independentsoft.Office.Odf.ParserHelper.XmlEncode(name) + "\"");
			}
			
			// Zero is the default and counts as unset. Level 3 writes text:level="3", while 0 or a
			// negative value omits the attribute.
			if (level > 0)
			{
				builder.Append(" text:level=\"" + level.ToString() + "\"");
			}
			
			builder.Append(">");		
			
			// List-level properties go before text properties, and each is appended only when its
			// check does not report it empty.
			string listLevelPropertiesXml = listLevelProperties.ToString();
			if (ListLevelProperties.IsEmpty(listLevelPropertiesXml) == false)
			{
				builder.Append(listLevelPropertiesXml);
			}
			
			string textPropertiesXml = textProperties.ToString();
			if (TextProperties.sog(textPropertiesXml) == false)
			{
				builder.Append(textPropertiesXml);
			}
				
			builder.Append("</text:list-level-style-image>");
			return builder.ToString();
		}				

		public TextProperties TextProperties
		{
			get
			{
				return textProperties;
			}
		}

		public ListLevelProperties ListLevelProperties
		{
			get
			{
				return listLevelProperties;
			}
		}
		
		public String Name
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
		
		public int Level
		{
			get
			{
				return level;
			}
			set
			{
				level = value;
			}
		}
	}
}
