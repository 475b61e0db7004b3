/*
 * Models an ODF text:illustration-index: its attributes, the source settings in a nested
 * IndexOfIllustrationsSource, and the generated entries in an IndexBody. Parsing runs top-down
 * from the internal constructors. Each constructor reads its own attributes while the reader still
 * sits on its start tag, then loops over child nodes until its own closing tag. Clone and ToString
 * recurse the same way, so a copy or serialisation of the index includes the source and body it
 * holds. The four explicit Clone implementations return the typed deep copy, so the index can sit
 * in text, cell, header/footer or index content lists.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Independentsoft.Office.Odf.Styles;

namespace Independentsoft.Office.Odf
{
	public class IndexOfIllustrations : ITextContent, IIndexContent, IContentElement, ICellContent, Styles.IHeaderFooterContent
	{
		/// <summary>
		/// Null until IContentElement.SetParent is called; Clone leaves it null on the copy.
		/// </summary>
		IContentElement parent;

		public IndexOfIllustrations()
		{
		}

		internal IndexOfIllustrations(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			// Attributes are read before the loop, since Read moves the reader off the start tag.
			// Absent attributes leave null, which ToString treats as omitted, or as the default
			// text for name.
			name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			protectionKey = reader.XmlReader.GetAttribute("protection-key", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			string protectedValue = reader.XmlReader.GetAttribute("protected", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			// A missing or empty text:protected leaves isProtected false.
			if (protectedValue != null && protectedValue.Length > 0)
			{
				isProtected = Util.ParseBoolean(protectedValue);
			}

			// A second source or index-body element overwrites the first. The loop stops on the
			// closing illustration-index tag or, for a self-closing element, on the start tag
			// itself, leaving source and indexBody null.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "illustration-index-source" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					source = new IndexOfIllustrationsSource(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-body" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					indexBody = new IndexBody(reader);
				}

				if (reader.XmlReader.LocalName == "illustration-index" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// Lists the body first, then its flattened descendants; the source and its templates are
		/// not content elements and are left out. With no body the list is empty.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> list = new List<IContentElement>();

			if (indexBody != null)
			{
				list.Add(indexBody);

				foreach (IContentElement contentElement in indexBody.GetContentElements())
				{
					list.Add(contentElement);
				}
			}

			return list;
		}

		public IContentElement GetParent()
		{
			return parent;
		}

		void IContentElement.SetParent(IContentElement parent)
		{
			this.parent = parent;
		}

		private IndexOfIllustrationsSource source;
		public IndexOfIllustrationsSource Source
		{
			get
			{
				return source;
			}
			set
			{
				source = value;
			}
		}

		private IndexBody indexBody;
		public IndexBody IndexBody
		{
			get
			{
				return indexBody;
			}
			set
			{
				indexBody = value;
			}
		}

		private string name;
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

		private string style;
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

		private bool isProtected;
		public bool IsProtected
		{
			get
			{
				return isProtected;
			}
			set
			{
				isProtected = value;
			}
		}

		private string protectionKey;
		public string ProtectionKey
		{
			get
			{
				return protectionKey;
			}
			set
			{
				protectionKey = value;
			}
		}

		/// <summary>
		/// Deep-copies source and body when present; strings and the flag are copied as values.
		/// </summary>
		public IndexOfIllustrations Clone()
		{
			IndexOfIllustrations indexOfIllustrations = new IndexOfIllustrations();

			if (source != null)
			{
				indexOfIllustrations.source = source.Clone();
			}

			if (indexBody != null)
			{
				indexOfIllustrations.indexBody = indexBody.Clone();
			}

			indexOfIllustrations.name = name;
			indexOfIllustrations.style = style;
			indexOfIllustrations.isProtected = isProtected;
			indexOfIllustrations.protectionKey = protectionKey;

			return indexOfIllustrations;
		}

		/// <summary>
		/// Each explicit Clone forwards to the public Clone, so copying through any interface gives
		/// the same deep copy.
		/// </summary>
		ITextContent ITextContent.Clone()
		{
			return Clone();
		}

		ICellContent ICellContent.Clone()
		{
			return Clone();
		}

		Styles.IHeaderFooterContent Styles.IHeaderFooterContent.Clone()
		{
			return Clone();
		}

		IIndexContent IIndexContent.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Always writes text:name, falling back to "Illustration Index" when name is null. Other
		/// attributes appear only when set, and text:protected only when true, so false and unset
		/// give the same markup. With nothing set, the result is &lt;text:illustration-index
		/// text:name="Illustration Index"&gt;&lt;/text:illustration-index&gt;.
		/// </summary>
		public override string ToString()
		{
			string nameAttribute = "";
			nameAttribute += " text:name=\"" + (name != null ? Util.EncodeEscapeCharacters(name) : "Illustration Index") + "\"";

			if (style != null)
			{
				nameAttribute += " text:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
			}

			if (isProtected)
			{
				nameAttribute += " text:protected=\"true\"";
			}

			if (protectionKey != null)
			{
				nameAttribute += " text:protection-key=\"" + Util.EncodeEscapeCharacters(protectionKey) + "\"";
			}

			// The source is written before the body, whatever order they had in the parsed input.
			string xml = "<text:illustration-index" + nameAttribute + ">";

			if (source != null)
			{
				xml += source.ToString();
			}

			if (indexBody != null)
			{
				xml += indexBody.ToString();
			}

			xml += "</text:illustration-index>";

			return xml;
		}
	}

	/// <summary>
	/// Holds the attributes and child templates of a text:illustration-index-source element,
	/// parsed, cloned and serialised like its owner.
	/// </summary>
	public class IndexOfIllustrationsSource
	{
		public IndexOfIllustrationsSource()
		{
		}

		internal IndexOfIllustrationsSource(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// All attributes are captured before the loop moves the reader. Missing or empty values
		/// leave the fields at their defaults, and isRelativeTabStopPosition stays without a value.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			captionSequenceName = reader.XmlReader.GetAttribute("caption-sequence-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			string useCaptionValue = reader.XmlReader.GetAttribute("use-caption", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			string captionSequenceFormatValue = reader.XmlReader.GetAttribute("caption-sequence-format", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			string indexScopeValue = reader.XmlReader.GetAttribute("index-scope", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
			string isRelativeTabStopPositionValue = reader.XmlReader.GetAttribute("relative-tab-stop-position", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

			if (useCaptionValue != null && useCaptionValue.Length > 0)
			{
				useCaption = Util.ParseBoolean(useCaptionValue);
			}

			if (captionSequenceFormatValue != null && captionSequenceFormatValue.Length > 0)
			{
				captionSequenceFormat = EnumUtil.ParseCaptionSequenceFormat(captionSequenceFormatValue);
			}

			if (indexScopeValue != null && indexScopeValue.Length > 0)
			{
				indexScope = EnumUtil.ParseIndexScope(indexScopeValue);
			}

			if (isRelativeTabStopPositionValue != null && isRelativeTabStopPositionValue.Length > 0)
			{
				isRelativeTabStopPosition = Util.ParseBoolean(isRelativeTabStopPositionValue);
			}

			// indexTitleTemplate keeps only the last one found, while entry templates and source
			// styles accumulate in document order. The loop ends on the closing source tag or,
			// when the element is self-closing, on its start tag.
			while (true)
			{
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-title-template" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					indexTitleTemplate = new IndexTitleTemplate(reader);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "illustration-index-entry-template" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					IllustrationIndexEntryTemplate entryTemplate = new IllustrationIndexEntryTemplate(reader);
					entryTemplates.Add(entryTemplate);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-source-styles" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
				{
					IndexSourceStyles sourceStyles = new IndexSourceStyles(reader);
					indexSourceStyles.Add(sourceStyles);
				}

				if (reader.XmlReader.LocalName == "illustration-index-source" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}
		private IList<IllustrationIndexEntryTemplate> entryTemplates = new List<IllustrationIndexEntryTemplate>();
		public IList<IllustrationIndexEntryTemplate> EntryTemplates
		{
			get
			{
				return entryTemplates;
			}
		}

		private IList<IndexSourceStyles> indexSourceStyles = new List<IndexSourceStyles>();
		public IList<IndexSourceStyles> IndexSourceStyles
		{
			get
			{
				return indexSourceStyles;
			}
		}

		private IndexTitleTemplate indexTitleTemplate;
		public IndexTitleTemplate IndexTitleTemplate
		{
			get
			{
				return indexTitleTemplate;
			}
			set
			{
				indexTitleTemplate = value;
			}
		}

		private IndexScope indexScope;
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
		/// Nullable so an absent attribute stays distinct from an explicit false. The getter
		/// reports false for both, but ToString writes the attribute only when a value was parsed
		/// or set. Setting the property to false therefore adds
		/// text:relative-tab-stop-position="false" to the output.
		/// </summary>
		private bool? isRelativeTabStopPosition;
		public bool IsRelativeTabStopPosition
		{
			get
			{
				return isRelativeTabStopPosition.GetValueOrDefault();
			}
			set
			{
				isRelativeTabStopPosition = value;
			}
		}

		/// <summary>
		/// Written by ToString only when true; a parsed "false" and an absent attribute give the
		/// same output.
		/// </summary>
		private bool useCaption;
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

		private string captionSequenceName;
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

		private CaptionSequenceFormat captionSequenceFormat;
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
		/// Deep-copies templates, style lists and the title template when present. The nullable
		/// tab-stop flag is copied as is, so an absent attribute stays absent in the copy.
		/// </summary>
		public IndexOfIllustrationsSource Clone()
		{
			IndexOfIllustrationsSource source = new IndexOfIllustrationsSource();

			foreach (IllustrationIndexEntryTemplate sourceEntryTemplate in entryTemplates)
			{
				source.entryTemplates.Add(sourceEntryTemplate.Clone());
			}

			foreach (IndexSourceStyles sourceIndexSourceStyles in indexSourceStyles)
			{
				source.indexSourceStyles.Add(sourceIndexSourceStyles.Clone());
			}

			if (indexTitleTemplate != null)
			{
				source.indexTitleTemplate = indexTitleTemplate.Clone();
			}
			source.indexScope = indexScope;
			source.isRelativeTabStopPosition = isRelativeTabStopPosition;
			source.useCaption = useCaption;
			source.captionSequenceName = captionSequenceName;
			source.captionSequenceFormat = captionSequenceFormat;

			return source;
		}

		/// <summary>
		/// Enum attributes equal to NotSet and a false useCaption are omitted. Children are written
		/// as the title template, then entry templates, then source styles, regardless of their
		/// order in the parsed input.
		/// </summary>
		public override string ToString()
		{
			string sourceAttribute = "";

			if (useCaption)
			{
				sourceAttribute += " text:use-caption=\"true\"";
			}

			if (captionSequenceName != null)
			{
				sourceAttribute += " text:caption-sequence-name=\"" + Util.EncodeEscapeCharacters(captionSequenceName) + "\"";
			}

			if (captionSequenceFormat != CaptionSequenceFormat.NotSet)
			{
				sourceAttribute += " text:caption-sequence-format=\"" + EnumUtil.ParseCaptionSequenceFormat(captionSequenceFormat) + "\"";
			}

			if (indexScope != IndexScope.NotSet)
			{
				sourceAttribute += " text:index-scope=\"" + EnumUtil.ParseIndexScope(indexScope) + "\"";
			}

			if (isRelativeTabStopPosition.HasValue)
			{
				sourceAttribute += " text:relative-tab-stop-position=\"" + (isRelativeTabStopPosition.Value ? "true" : "false") + "\"";
			}

			string xml = "<text:illustration-index-source" + sourceAttribute + ">";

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
	}
}
