/*
 * Represents a chapter text field with a display type, an outline level and a text value. The
 * internal constructor fills these from a reader positioned on a text:chapter element. ToString
 * writes them back as text:chapter and always includes an outline level. Clone copies all three
 * fields, and CloneField returns that copy as a Field.
 */
namespace Independentsoft.Office.Odf.Fields
{
	public class Chapter : Field
	{
		private ChapterDisplayType displayType;
		/// <summary>
		/// -1 marks an unset level, and ToString then writes 1; a level of 3 is written as 3, but
		/// an unset one is written as 1.
		/// </summary>
		private int outlineLevel = -1;
		private string val;
		
		public Chapter()
		{
		}
		
		
		internal Chapter(InternalXmlReader reader)
		{
			this.Parse(reader);
		}
		
		private void Parse(InternalXmlReader reader)
		{
			string localNameStart = "chapter";
			
			string displayTypeString = reader.XmlReader.GetAttribute("display", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			string outlineLevelString = reader.XmlReader.GetAttribute("outline-level", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			
			if (displayTypeString != null && displayTypeString.Length > 0)
			{
				displayType = EnumUtil.ParseChapterDisplayType(displayTypeString);
			}
			
			if (outlineLevelString != null && outlineLevelString.Length > 0)
			{
				outlineLevel = Util.ParseInteger(outlineLevelString);
			}
			
			// Takes the element's text first, then advances the reader until it rests on the
			// closing text:chapter tag or on an empty text:chapter element, so the caller
			// continues after this field.
			this.val = reader.ReadString();
			
			while (true)
			{
				if (reader.XmlReader.LocalName == localNameStart && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				
				reader.XmlReader.Read();
			}
		}
		
		public override System.Collections.Generic.IList<IContentElement> GetContentElements()
		{
			return new System.Collections.Generic.List<IContentElement>();
		}
		
		public Chapter Clone()
		{
			return new Chapter { displayType = displayType, outlineLevel = outlineLevel, val = val };
		}
		
		internal override Field CloneField()
		{
			return Clone();
		}
		
		public override string ToString()
		{
			string attributeString = "";
			
			// The enum's zero value leaves text:display out of the output.
			if (displayType != 0)
			{
				attributeString += " text:display=\"" + EnumUtil.ParseChapterDisplayType(displayType) + "\"";
			}
			
			attributeString += " text:outline-level=\"" + (outlineLevel > -1 ? outlineLevel : 1).ToString() + "\"";
			string retval = "<text:chapter" + attributeString + ">";
			if (val != null)
			{
				retval += Util.EncodeEscapeCharacters(val);
			}
			
			retval += "</text:chapter>";
			
			return retval;
		}
		
		public ChapterDisplayType DisplayType
		{
			get
			{
				return displayType;
			}
			set
			{
				displayType = value;
			}
		}
		
		public int OutlineLevel
		{
			get
			{
				return outlineLevel;
			}
			set
			{
				outlineLevel = value;
			}
		}
		
		public string Value
		{
			get
			{
				return val;
			}
			set
			{
				val = value;
			}
		}
	}
}
