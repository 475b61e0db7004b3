/*
 * Holds the settings of a text:notes-configuration element: the note class it applies to, citation
 * and default paragraph style names, master page, start value, number format, numbering scheme,
 * footnote position and two continuation notice texts. Parse fills the fields from the element's
 * attributes in the text and style namespaces and from two child elements. ToString writes back
 * only the fields that differ from their unset markers, and Clone copies every field.
 */
using System.Xml;

namespace Independentsoft.Office.Odf
{
	public class NotesConfiguration
	{
		private NoteClass noteClass = NoteClass.None;
		private string citationStyle;
		private string citationBodyStyle;
		private string defaultNoteParagraphStyle;
		private string masterPage;
		/// <summary>
		/// -1 means no start value. ToString writes the attribute only for values above -1, so 0
		/// and positive numbers come out, and any negative number set through StartValue is
		/// dropped.
		/// </summary>
		private int startValue = -1;
		private string numberFormat;
		/// <summary>
		/// None is the unset marker for numberingScheme and footnotesPosition, and ToString skips a
		/// field that holds it.
		/// </summary>
		private NumberingScheme numberingScheme = NumberingScheme.None;
		private FootnotesPosition footnotesPosition = FootnotesPosition.None;
		private string noteContinuationNoticeForward;
		private string noteContinuationNoticeBackward;

		public NotesConfiguration()
		{
		}

		internal NotesConfiguration(OdfReader reader)
		{
			Parse(reader);
		}

		private void Parse(OdfReader reader)
		{
			string textNamespaceURI  = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";
			string styleNamespaceURI  = "urn:oasis:names:tc:opendocument:xmlns:style:1.0";

			// The string attributes are stored as read. A missing one stays null, while one that
			// is present but empty becomes an empty string, which ToString writes back.
			string noteClassString  = reader.XmlReader.GetAttribute("note-class", textNamespaceURI);
			citationStyle  = reader.XmlReader.GetAttribute("citation-style-name", textNamespaceURI);
			citationBodyStyle = reader.XmlReader.GetAttribute("citation-body-style-name", textNamespaceURI);
			defaultNoteParagraphStyle  = reader.XmlReader.GetAttribute("default-style-name", textNamespaceURI);
			masterPage  = reader.XmlReader.GetAttribute("master-page-name", textNamespaceURI);
			string numbering_typeString  = reader.XmlReader.GetAttribute("start-value", textNamespaceURI);
			// numberFormat comes from style:num-format, the numbering scheme from
			// text:start-numbering-at.
			numberFormat  = reader.XmlReader.GetAttribute("num-format", styleNamespaceURI);
			string numbering_schemeString  = reader.XmlReader.GetAttribute("start-numbering-at", textNamespaceURI);
			string footnotePositionString  = reader.XmlReader.GetAttribute("footnotes-position", textNamespaceURI);

			if (noteClassString != null && noteClassString.Length > 0 )
			{
				noteClass = OdfConverter.ToNoteClass(noteClassString);
			}

			// int.Parse throws FormatException on text such as "1a" and OverflowException outside
			// the Int32 range. A missing or empty attribute leaves startValue at -1.
			if (numbering_typeString != null && numbering_typeString.Length > 0 )
			{
				startValue = int.Parse(numbering_typeString);
			}

			if (numbering_schemeString != null && numbering_schemeString.Length > 0 )
			{
				numberingScheme = OdfConverter.ToNumberingScheme(numbering_schemeString);
			}

			if (footnotePositionString != null && footnotePositionString.Length > 0 )
			{
				footnotesPosition = OdfConverter.ToFootnotesPosition(footnotePositionString);
			}

			// Starts on the notes-configuration start tag and steps forward node by node. A
			// continuation notice child has its text read into the matching field. The loop ends
			// on the configuration's end tag, or at once if the element is empty, in which case no
			// children are looked for.
			while (true)
			{
				if (reader.IsStartElement())
				{
					if (reader.LocalName == "note-continuation-notice-forward" && reader.NamespaceURI == textNamespaceURI)
					{
						noteContinuationNoticeForward = reader.ReadString();
					}
					else if (reader.LocalName == "note-continuation-notice-backward" && reader.NamespaceURI == textNamespaceURI)
					{
						noteContinuationNoticeBackward = reader.ReadString();
					}
				}

				if (reader.LocalName == "notes-configuration" && reader.NamespaceURI == textNamespaceURI)
				{
					if (reader.NodeType == XmlNodeType.EndElement)
					{
						break;
					}
					else if (reader.IsEmptyElement)
					{
						break;
					}
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Every field is a string, an enum or an int, so a field-by-field copy leaves the clone
		/// sharing nothing that could be changed in place.
		/// </summary>
		public NotesConfiguration Clone()
		{
			NotesConfiguration targetNotesConfiguration = new NotesConfiguration();

			targetNotesConfiguration.noteClass = noteClass;
			targetNotesConfiguration.citationStyle = citationStyle;
			targetNotesConfiguration.citationBodyStyle = citationBodyStyle;
			targetNotesConfiguration.defaultNoteParagraphStyle = defaultNoteParagraphStyle;
			targetNotesConfiguration.masterPage = masterPage;
			targetNotesConfiguration.startValue = startValue;
			targetNotesConfiguration.numberFormat = numberFormat;
			targetNotesConfiguration.numberingScheme = numberingScheme;
			targetNotesConfiguration.footnotesPosition = footnotesPosition;
			targetNotesConfiguration.noteContinuationNoticeForward = noteContinuationNoticeForward;
			targetNotesConfiguration.noteContinuationNoticeBackward = noteContinuationNoticeBackward;

			return targetNotesConfiguration;
		}

		/// <summary>
		/// Attributes go out in a fixed order: note class, the four style and page names, start
		/// value, number format, numbering scheme, then footnote position. Each is skipped when it
		/// is null or at its unset marker. For example, with only noteClass set and startValue 1,
		/// the output is a start tag carrying text:note-class and text:start-value="1", followed
		/// directly by the end tag.
		/// </summary>
		public override string ToString()
		{
			string outerXml  = "";

			if (noteClass != NoteClass.None)
			{
				outerXml += "text:note-class=\"" + OdfConverter.ToString(noteClass) + "\" ";
			}

			if (citationStyle != null)
			{
				outerXml += "text:citation-style-name=\"" + OdfConverter.ToEscapedText(citationStyle) + "\" ";
			}

			if (citationBodyStyle != null)
			{
				outerXml += "text:citation-body-style-name=\"" + OdfConverter.ToEscapedText(citationBodyStyle) + "\" ";
			}

			if (defaultNoteParagraphStyle != null)
			{
				outerXml += "text:default-style-name=\"" + OdfConverter.ToEscapedText(defaultNoteParagraphStyle) + "\" ";
			}

			if (masterPage != null)
			{
				outerXml += "text:master-page-name=\"" + OdfConverter.ToEscapedText(masterPage) + "\" ";
			}

			if (startValue > -1)
			{
				// startValue is written under text:start-value, the same name Parse reads it from,
				// so the value round-trips.
				outerXml += "text:start-value=\"" + startValue.ToString() + "\" ";
			}

			if (numberFormat != null)
			{
				// Parse reads numberFormat from the style namespace, and here it is written with
				// the style prefix.
				outerXml += "style:num-format=\"" + OdfConverter.ToEscapedText(numberFormat) + "\" ";
			}

			if (numberingScheme != NumberingScheme.None)
			{
				// The numbering scheme is read from and written as text:start-numbering-at, so
				// the value comes back on a read-write-read cycle.
				outerXml += "text:start-numbering-at=\"" + OdfConverter.ToString(numberingScheme) + "\" ";
			}

			if (footnotesPosition != FootnotesPosition.None)
			{
				outerXml += "text:footnotes-position=\"" + OdfConverter.ToString(footnotesPosition) + "\" ";
			}

			outerXml = "<text:notes-configuration " + outerXml + ">";

			if (noteContinuationNoticeForward != null)
			{
				// Notice text is escaped, like the attribute values above.
				outerXml += "<text:note-continuation-notice-forward>" + OdfConverter.ToEscapedText(noteContinuationNoticeForward) + "</text:note-continuation-notice-forward>";
			}

			if (noteContinuationNoticeBackward != null)
			{
				outerXml += "<text:note-continuation-notice-backward>" + OdfConverter.ToEscapedText(noteContinuationNoticeBackward) + "</text:note-continuation-notice-backward>";
			}

			outerXml += "</text:notes-configuration>";
	
			return outerXml;
		}

		public NoteClass NoteClass
		{
			set
			{
				noteClass = value;
			}
			get
			{
				return noteClass;
			}
		}

		public string CitationStyle
		{
			set
			{
				citationStyle = value;
			}
			get
			{
				return citationStyle;
			}
		}

		public string CitationBodyStyle
		{
			set
			{
				citationBodyStyle = value;
			}
			get
			{
				return citationBodyStyle;
			}
		}

		public string DefaultNoteParagraphStyle
		{
			set
			{
				defaultNoteParagraphStyle = value;
			}
			get
			{
				return defaultNoteParagraphStyle;
			}
		}

		public string MasterPage
		{
			set
			{
				masterPage = value;
			}
			get
			{
				return masterPage;
			}
		}

		/// <summary>
		/// Accepts any int, but only values above -1 are serialized.
		/// </summary>
		public int StartValue
		{
			set
			{
				startValue = value;
			}
			get
			{
				return startValue;
			}
		}

		public string NumberFormat
		{
			set
			{
				numberFormat = value;
			}
			get
			{
				return numberFormat;
			}
		}

		public NumberingScheme NumberingScheme
		{
			set
			{
				numberingScheme = value;
			}
			get
			{
				return numberingScheme;
			}
		}

		public FootnotesPosition FootnotesPosition
		{
			set
			{
				footnotesPosition = value;
			}
			get
			{
				return footnotesPosition;
			}
		}

		public string NoteContinuationNoticeForward
		{
			set
			{
				noteContinuationNoticeForward = value;
			}
			get
			{
				return noteContinuationNoticeForward;
			}
		}

		public string NoteContinuationNoticeBackward
		{
			set
			{
				noteContinuationNoticeBackward = value;
			}
			get
			{
				return noteContinuationNoticeBackward;
			}
		}
	}
}
