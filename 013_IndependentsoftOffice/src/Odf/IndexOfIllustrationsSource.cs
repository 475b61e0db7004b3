/*
 * Holds the settings of a text:illustration-index-source element and turns them back into XML.
 * Settings cover caption use, caption sequence name and format, index scope, relative tab stops, a
 * title template, entry templates and source styles. The reader constructor reads the attributes
 * first and then the child elements, leaving defaults (false, null, None) where an attribute is
 * absent or empty. Clone makes a deep copy of the child objects. ToString writes only values that
 * differ from those defaults, so an explicit "false" read in is not written back out.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Represents an illustration index source.
	/// </summary>
	public class IndexOfIllustrationsSource
	{

		/// <summary>
		/// Stays null when there is no index-title-template child; if there are several, the last
		/// one read wins.
		/// </summary>
		private IndexTitleTemplate indexTitleTemplate;
		/// <summary>
		/// Both lists are created here and exposed only through getters, so they are never null;
		/// they collect every matching child in document order.
		/// </summary>
		private IList<IllustrationIndexEntryTemplate> entryTemplates = new List<IllustrationIndexEntryTemplate>();
		private IList<IndexSourceStyles> indexSourceStyles = new List<IndexSourceStyles>();
		/// <summary>
		/// None stands for an absent index-scope attribute, and ToString then writes no attribute.
		/// </summary>
		private IndexScope indexScope = IndexScope.None;
		private bool isRelativeTabStopPosition;
		private bool useCaption;
		/// <summary>
		/// Null when the attribute is absent; null is omitted on output.
		/// </summary>
		private string captionSequenceName;
		private CaptionSequenceFormat captionSequenceFormat = CaptionSequenceFormat.None;

		/// <summary>
		/// Initializes a new instance of the IndexOfIllustrationsSource class.
		/// </summary>
		public IndexOfIllustrationsSource()
		{
		}
		
		/// <summary>
		/// Expects the reader on the illustration-index-source start tag, with its attributes
		/// readable.
		/// </summary>
		internal IndexOfIllustrationsSource(OdfReader reader)
		{
			Read(reader);
		}

		private void Read(OdfReader reader)
		{
			// GetAttribute returns null for a missing attribute, and that null is stored as is.
			captionSequenceName = reader.Reader.GetAttribute("caption-sequence-name", OdfNamespace.TEXT);

			// A missing or empty value leaves useCaption false instead of passing it to the
			// converter.
			string value = reader.Reader.GetAttribute("use-caption", OdfNamespace.TEXT);
			if (value != null && value.Length > 0)
			{
				useCaption = OdfConverter.ToBool(value);
			}

			// Same guard: a missing or empty value keeps None.
			value = reader.Reader.GetAttribute("caption-sequence-format", OdfNamespace.TEXT);
			if (value != null && value.Length > 0)
			{
				captionSequenceFormat = OdfConverter.ToCaptionSequenceFormat(value);
			}

			value = reader.Reader.GetAttribute("index-scope", OdfNamespace.TEXT);
			if (value != null && value.Length > 0)
			{
				indexScope = OdfConverter.ToIndexScope(value);
			}

			value = reader.Reader.GetAttribute("relative-tab-stop-position", OdfNamespace.TEXT);
			if (value != null && value.Length > 0)
			{
				isRelativeTabStopPosition = OdfConverter.ToBool(value);
			}

			// Runs until the matching end tag, or not at all when the start tag is self-closing.
			while (!(reader.Reader.LocalName == "illustration-index-source" && reader.Reader.NamespaceURI == OdfNamespace.TEXT && reader.Reader.NodeType == XmlNodeType.EndElement) && !(reader.Reader.IsEmptyElement))
			{
				if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "index-title-template" && reader.Reader.NamespaceURI == OdfNamespace.TEXT)
				{
					// A later index-title-template replaces an earlier one.
					indexTitleTemplate = new IndexTitleTemplate(reader);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "illustration-index-entry-template" && reader.Reader.NamespaceURI == OdfNamespace.TEXT)
				{
					IllustrationIndexEntryTemplate entryTemplate = new IllustrationIndexEntryTemplate(reader);
					entryTemplates.Add(entryTemplate);
				}
				else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "index-source-styles" && reader.Reader.NamespaceURI == OdfNamespace.TEXT)
				{
					IndexSourceStyles sourceStyles = new IndexSourceStyles(reader);
					indexSourceStyles.Add(sourceStyles);
				}
				
				// Moves on after each node; children of other kinds are skipped without error.
				reader.Reader.Read();
			}
		}

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance</returns>
		public IndexOfIllustrationsSource Clone()
		{
			// The new lists receive clones of each template and style, so editing the copy does
			// not alter this instance.
			IndexOfIllustrationsSource source = new IndexOfIllustrationsSource();

			foreach (IllustrationIndexEntryTemplate template in entryTemplates)
			{
				source.entryTemplates.Add(template.Clone());
			}

			foreach (IndexSourceStyles style in indexSourceStyles)
			{
				source.indexSourceStyles.Add(style.Clone());
			}

			if (indexTitleTemplate != null)
			{
				source.indexTitleTemplate = indexTitleTemplate.Clone();
			}

			// Enums and bools are copied by value; the string is immutable, so sharing it is
			// harmless.
			source.indexScope = indexScope;
			source.isRelativeTabStopPosition = isRelativeTabStopPosition;
			source.useCaption = useCaption;
			source.captionSequenceName = captionSequenceName;
			source.captionSequenceFormat = captionSequenceFormat;

			return source;
		}

		public override string ToString()
		{
			string xml = "<text:illustration-index-source";

			// Boolean attributes are written only when true.
			if (useCaption)
			{
				xml += " text:use-caption=\"true\"";
			}
			if (captionSequenceName != null)
			{
				xml += " text:caption-sequence-name=\"" + OdfConverter.ToXml(captionSequenceName) + "\"";
			}
			// Both enums are written only when not None, through the converter's string form.
			if (captionSequenceFormat != CaptionSequenceFormat.None)
			{
				xml += " text:caption-sequence-format=\"" + OdfConverter.CaptionSequenceFormatToString(captionSequenceFormat)+ "\"";
			}
			if (indexScope != IndexScope.None)
			{
				xml += " text:index-scope=\"" + OdfConverter.IndexScopeToString(indexScope)+ "\"";
			}
			if (isRelativeTabStopPosition)
			{
				xml += " text:relative-tab-stop-position=\"true\"";
			}

			xml += ">";

			// Child order on output is fixed: title template, then entry templates, then source
			// styles, whatever the input order.
			if (indexTitleTemplate != null)
			{
				xml += indexTitleTemplate.ToString();
			}

			for (int i = 0; i < entryTemplates.Count; i++)
			{
				xml += entryTemplates[i].ToString();
			}

			for (int i = 0; i < indexSourceStyles.Count; i++)
			{
				xml += indexSourceStyles[i].ToString();
			}

			xml += "</text:illustration-index-source>";

			return xml;
		}

		/// <summary>
		/// Gets list with illustration index entry template.
		/// </summary>
		public IList<IllustrationIndexEntryTemplate> EntryTemplates
		{
			// Returns the live list; callers add or remove templates through it.
			get
			{ 
				return entryTemplates;
			}
		}

		/// <summary>
		/// Gets list with illustration index source style.
		/// </summary>
		public IList<IndexSourceStyles> IndexSourceStyles
		{
			get
			{ 
				return indexSourceStyles;
			}
		}

		/// <summary>
		/// Gets or sets index title template.
		/// </summary>
		public IndexTitleTemplate IndexTitleTemplate
		{
			get
			{ 
				return indexTitleTemplate;
			}
			// Setting null drops the title template from the output.
			set
			{ 
				indexTitleTemplate = value;
			}
		}

		/// <summary>
		/// Gets or sets true it the illustration index source uses caption.
		/// </summary>
		public bool UseCaption
		{
			get
			{ 
				return useCaption;
			}
			set
			{ 
				useCaption = value;
			}
		}

		/// <summary>
		/// Gets or sets caption sequence name.
		/// </summary>
		public string CaptionSequenceName
		{
			get
			{ 
				return captionSequenceName;
			}
			set
			{ 
				captionSequenceName = value;
			}
		}

		/// <summary>
		/// Gets or sets caption sequence format.
		/// </summary>
		public CaptionSequenceFormat CaptionSequenceFormat
		{
			get
			{ 
				return captionSequenceFormat;
			}
			set
			{ 
				captionSequenceFormat = value;
			}
		}

		/// <summary>
		/// Gets or sets index scope.
		/// </summary>
		public IndexScope IndexScope
		{
			get
			{ 
				return indexScope;
			}
			set
			{ 
				indexScope = value;
			}
		}

		/// <summary>
		/// Gets or sets if is relative tab stop position.
		/// </summary>
		public bool IsRelativeTabStopPosition
		{
			get
			{ 
				return isRelativeTabStopPosition;
			}
			set
			{ 
				isRelativeTabStopPosition = value;
			}
		}
	}
}
