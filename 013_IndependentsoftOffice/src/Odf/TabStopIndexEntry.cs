/*
 * Models one tab-stop entry in an index entry template. It is either read from an XmlReader
 * positioned on a text:tab-stop-index-entry element, or built empty and filled through the
 * properties. Read takes the style, leader character, position and type attributes, then moves the
 * reader to the end of the element so the caller resumes after it. Clone copies the four fields
 * and backs both interface Clone methods. ToString writes the set fields back as a self-closing
 * element.
 */
using System.Xml;

namespace Independentsoft.Office.Odf
{
	public class TabStopIndexEntry : ITableOfContentsEntryTemplateContent, IIllustrationIndexEntryTemplateContent
	{
		string style;
		/// <summary>
		/// None means no type was read or set; ToString relies on it to leave the type attribute
		/// out.
		/// </summary>
		TabStopIndexEntryType type = TabStopIndexEntryType.None;
		string leaderCharacter;
		string position;

		public TabStopIndexEntry()
		{

		}

		internal TabStopIndexEntry(XmlReader reader)
		{
			Read(reader);
		}

		void Read(XmlReader reader)
		{
			style = reader.GetAttribute("style-name", OdfNamespace.TEXT);
			leaderCharacter = reader.GetAttribute("leader-char", OdfNamespace.STYLE);
			position = reader.GetAttribute("position", OdfNamespace.STYLE);

			// A missing or empty type attribute leaves type at None instead of being parsed.
			string typeValue = reader.GetAttribute("type", OdfNamespace.STYLE);
			if(typeValue != null && typeValue.Length > 0)
			{
				type = EnumConverter.ParseTabStopIndexEntryType(typeValue);
			}

			// For an empty element the reader is already on it, so the loop does not run.
			// Otherwise it skips any child nodes up to the matching end tag.
			while(!(reader.LocalName == "tab-stop-index-entry" && reader.NamespaceURI == OdfNamespace.TEXT && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
			{
				reader.Read();
			}
		}

		public TabStopIndexEntry Clone()
		{
			return new TabStopIndexEntry
			{
				leaderCharacter = this.leaderCharacter,
				position = this.position,
				style = this.style,
				type = this.type
			};
		}

		/// <summary>
		/// Both explicit Clone implementations return the concrete Clone, so each template content
		/// list gets its own copy.
		/// </summary>
		IIllustrationIndexEntryTemplateContent IIllustrationIndexEntryTemplateContent.Clone()
		{
			return this.Clone();
		}

		ITableOfContentsEntryTemplateContent ITableOfContentsEntryTemplateContent.Clone()
		{
			return this.Clone();
		}

		public override string ToString()
		{
			string attributes = "";

			// Each attribute is added only when its field is non-null. With nothing set, the
			// result is "<text:tab-stop-index-entry />".
			if(style != null)
			{
				attributes = attributes + "text:style-name=\"" + style.ToEscapedString() + "\"";
			}

			if(type != TabStopIndexEntryType.None)
			{
				attributes = attributes + "text:type=\"" + EnumValue.GetTabStopIndexEntryType(type) + "\"";
			}

			if(leaderCharacter != null)
			{
				attributes = attributes + "text:leader-char=\"" + leaderCharacter.ToEscapedString() + "\"";
			}

			if(position != null)
			{
				attributes = attributes + "text:position=\"" + position.ToEscapedString() + "\"";
			}

			return "<text:tab-stop-index-entry " + attributes + "/>";
		}

		public string Style
		{
			get
			{
				return style;
			}
			set
			{
				style = value;
			}
		}

		public TabStopIndexEntryType Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		public string LeaderCharacter
		{
			get
			{
				return leaderCharacter;
			}
			set
			{
				leaderCharacter = value;
			}
		}

		public string Position
		{
			get
			{
				return position;
			}
			set
			{
				position = value;
			}
		}
	}
}
