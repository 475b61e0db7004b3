using System;
using System.Xml;

namespace Independentsoft.Office.Themes
{
	/// <summary>
	/// Represents the font scheme.
	/// </summary>
	public class FontScheme
	{
		private MajorFont majorFont;
		private MinorFont minorFont;
		private string name;

		/// <summary>
		/// Gets the major font.
		/// </summary>
		public MajorFont MajorFont
		{
			get
			{
				return majorFont;
			}
			set
			{
				majorFont = value;
			}
		}

		/// <summary>
		/// Gets the minor font.
		/// </summary>
		public MinorFont MinorFont
		{
			get
			{
				return minorFont;
			}
			set
			{
				minorFont = value;
			}
		}

		/// <summary>
		/// Gets the font scheme name.
		/// </summary>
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

		/// <summary>
		/// Creates new font scheme. 
		/// </summary>
		public FontScheme()
		{

		}

		internal FontScheme(XmlReader reader)
		{
			Parse(reader);		
		}

		/// <summary>
		/// Expects the reader on the fontScheme start tag. It reads forward until that element's
		/// end tag, or stops at once if the element is empty, so the reader is left on the closing
		/// node.
		/// </summary>
		private void Parse(XmlReader reader)
		{
			name = reader.GetAttribute("name");

			while(true)
			{
				// Children match on local name plus the drawing namespace. Any other node is
				// passed over by the Read at the bottom of the loop.
				if(reader.LocalName == "majorFont" && reader.NamespaceURI == Namespace.DrawingMain && reader.IsStartElement())
				{
					majorFont = new MajorFont(reader);
				}
				else if(reader.LocalName == "minorFont" && reader.NamespaceURI == Namespace.DrawingMain && reader.IsStartElement())
				{
					minorFont = new MinorFont(reader);
				}
				else if(reader.LocalName == "extLst" && reader.NamespaceURI == Namespace.DrawingMain && reader.IsStartElement())
				{
					// Extension list content is consumed and dropped, so it is not written back
					// out by ToString.
					reader.ReadInnerXml();
				}

				// The end test runs on the node where a child handler left the reader, before
				// advancing, so a closing fontScheme reached there still ends the loop.
				if(reader.LocalName == "fontScheme" && reader.NamespaceURI == Namespace.DrawingMain && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
				{
					break;
				}
				else
				{
					reader.Read();		
				}
			}
		}

		/// <summary>
		/// Creates a new copy of FontScheme.
		/// </summary>
		/// <returns>A new copy of FontScheme.</returns>
		public FontScheme Clone()
		{
			// Each font is cloned only when present, so a missing font stays null in the copy.
			FontScheme newFontScheme = new FontScheme();

			if(majorFont != null)
			{
				newFontScheme.majorFont = majorFont.Clone();
			}

			if(minorFont != null)
			{
				newFontScheme.minorFont = minorFont.Clone();
			}

			newFontScheme.name = name;

			return newFontScheme;
		}

		/// <summary>
		/// Returns the string that represents the font scheme.
		/// </summary>
		/// <returns>String that represents the font scheme.</returns>
		public override string ToString()
		{
			string result = "";

			string nameString = "";

			if(name != null)
			{
				nameString = " name=\"" + Utils.Encode(name) + "\"";
			}

			// The name attribute is written only when the name is not null; null fonts add nothing
			// inside the element.
			result += "<a:fontScheme" + nameString + ">";

			if(majorFont != null)
			{
				result += majorFont.ToString();
			}

			if(minorFont != null)
			{
				result += minorFont.ToString();
			}
			
			result += "</a:fontScheme>";

			return result;
		}
	}
}
