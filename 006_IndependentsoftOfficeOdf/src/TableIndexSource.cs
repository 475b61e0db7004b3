/*
 * Holds an ODF text:table-index-source, the settings that drive generation of a table index:
 * caption use, caption sequence name and format, index scope, relative tab stop positions, an
 * optional title template and an ordered list of entry templates. Parse reads the attributes, then
 * passes each text:index-title-template child to IndexTitleTemplate and each
 * text:table-index-entry-template child to TableIndexEntryTemplate, both reading from the same
 * reader. The two boolean settings each carry a companion Specified flag, so an attribute that was
 * absent stays absent when ToString writes the element back. Clone returns a copy whose templates
 * are cloned one by one.
 */
using System.Collections.Generic;
using System.Xml; 

namespace Independentsoft.Office.Odf
{
    public class TableIndexSource
    {
        /// <summary>
        /// Kept in document order and never replaced; the EntryTemplates getter exposes this list
        /// for direct editing.
        /// </summary>
        private IList<TableIndexEntryTemplate> entryTemplates = new List<TableIndexEntryTemplate>();
        private IndexTitleTemplate indexTitleTemplate;
        private bool useCaption;
        /// <summary>
        /// True only when use-caption was read or UseCaption was set. ToString writes the attribute
        /// only in that case, so false and absent stay distinct.
        /// </summary>
        private bool useCaptionSpecified;
        private string captionSequenceName;
        /// <summary>
        /// When the attribute is absent, these enum fields keep their default value; ToString
        /// leaves each attribute out when its field equals None.
        /// </summary>
        private CaptionSequenceFormat captionSequenceFormat;
        private IndexScope indexScope;
        private bool isRelativeTabStopPosition;
        private bool isRelativeTabStopPositionSpecified;
        
        public TableIndexSource()
        { 
        }

        internal TableIndexSource(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "table-index-source";
            string ns = "urn:oasis:names:tc:opendocument:xmlns:text:1.0"; 
            
            string useCaptionString = reader.XmlReader.GetAttribute("use-caption", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                        
            // The value and its Specified flag are set only for a present, non-empty attribute.
            if (useCaptionString != null && useCaptionString.Length > 0)
            {
                useCaption = Util.ParseBoolean(useCaptionString);
                useCaptionSpecified = true;
            }

            captionSequenceName = reader.XmlReader.GetAttribute("caption-sequence-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            string captionSequenceFormatString = reader.XmlReader.GetAttribute("caption-sequence-format", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            if (captionSequenceFormatString != null && captionSequenceFormatString.Length > 0)
            {
                // EnumUtil maps the attribute text to the enum here, and its overload taking the
                // enum maps the value back to text in ToString.
                captionSequenceFormat = EnumUtil.ParseCaptionSequenceFormat(captionSequenceFormatString);
            }

            string indexScopeString = reader.XmlReader.GetAttribute("index-scope", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            if (indexScopeString != null && indexScopeString.Length > 0)
            {
                indexScope = EnumUtil.ParseIndexScope(indexScopeString);
            }

            string relativeTabStopPositionString = reader.XmlReader.GetAttribute("relative-tab-stop-position", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                        
            if (relativeTabStopPositionString != null && relativeTabStopPositionString.Length > 0)
            {
                isRelativeTabStopPosition = Util.ParseBoolean(relativeTabStopPositionString);
                isRelativeTabStopPositionSpecified = true;
            }

            // A second title template replaces the first, while every entry template is appended.
            // Other children are skipped until this element's end tag, and the loop stops at once
            // if the element is self-closing.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-title-template" && reader.XmlReader.NamespaceURI == ns)
                {
                    indexTitleTemplate = new IndexTitleTemplate(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-index-entry-template" && reader.XmlReader.NamespaceURI == ns)
                {
                    TableIndexEntryTemplate entryTemplate = new TableIndexEntryTemplate(reader);
                    entryTemplates.Add(entryTemplate);
                }

                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == ns &&
                     (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }
        
        /// <summary>
        /// The title template is cloned only when present; the enum, string and flag fields are
        /// copied as they are.
        /// </summary>
        public TableIndexSource Clone()
        {
            TableIndexSource tableOfContentsSource = new TableIndexSource();
		
            foreach (TableIndexEntryTemplate item in entryTemplates)
            {
                tableOfContentsSource.entryTemplates.Add(item.Clone());
            }

            if (indexTitleTemplate != null)
            {
                tableOfContentsSource.indexTitleTemplate = indexTitleTemplate.Clone();
            }
            
            tableOfContentsSource.useCaption = useCaption;
            tableOfContentsSource.useCaptionSpecified = useCaptionSpecified;
            tableOfContentsSource.captionSequenceName = captionSequenceName;
            tableOfContentsSource.captionSequenceFormat = captionSequenceFormat;
            tableOfContentsSource.indexScope = indexScope;
            tableOfContentsSource.isRelativeTabStopPosition = isRelativeTabStopPosition;
            tableOfContentsSource.isRelativeTabStopPositionSpecified = isRelativeTabStopPositionSpecified;

            return tableOfContentsSource;
        }

        /// <summary>
        /// Attributes come out in a fixed order, whatever order they were read in, followed by the
        /// title template and then the entry templates in list order. For example, with use-caption
        /// read as false and relative-tab-stop-position absent, text:use-caption="false" is written
        /// and no relative-tab-stop-position attribute appears.
        /// </summary>
        public override string ToString()
        {
            string tableOfContentsSourceString = "";
            
            if (useCaptionSpecified)
            {
                tableOfContentsSourceString = tableOfContentsSourceString + " text:use-caption=\"" + (useCaption ? "true" : "false") + "\"";
            }

            if (captionSequenceName != null)
            {
                tableOfContentsSourceString = tableOfContentsSourceString + " text:caption-sequence-name=\"" + Util.EncodeEscapeCharacters(captionSequenceName) + "\"";
            }

            if (captionSequenceFormat != CaptionSequenceFormat.None)
            {
                tableOfContentsSourceString = tableOfContentsSourceString + " text:caption-sequence-format=\"" + EnumUtil.ParseCaptionSequenceFormat(captionSequenceFormat) + "\"";
            }

            if (indexScope != IndexScope.None)
            {
                tableOfContentsSourceString = tableOfContentsSourceString + " text:index-scope=\"" + EnumUtil.ParseIndexScope(indexScope) + "\"";
            }

            if (isRelativeTabStopPositionSpecified)
            {
                tableOfContentsSourceString = tableOfContentsSourceString + " text:relative-tab-stop-position=\"" + (isRelativeTabStopPosition ? "true" : "false") + "\"";
            }

            string tableOfContentsSourceElementString = "<text:table-index-source" + tableOfContentsSourceString + ">";
                        
            if (indexTitleTemplate != null)
            {
                tableOfContentsSourceElementString += indexTitleTemplate.ToString();
            }

            for (int i = 0; i < entryTemplates.Count; i++)
            {
                tableOfContentsSourceElementString += entryTemplates[i].ToString();
            }

            tableOfContentsSourceElementString += "</text:table-index-source>";

            return tableOfContentsSourceElementString;
        }
        
        public IList<TableIndexEntryTemplate> EntryTemplates
        {
            get
            {
                return entryTemplates;
            }
        }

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
		
        /// <summary>
        /// Setting a value also marks it specified, so even assigning false makes ToString write
        /// use-caption="false".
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
                useCaptionSpecified = true;
            }
        }

        /// <summary>
        /// Clearing this suppresses the attribute in ToString without changing the stored
        /// UseCaption value.
        /// </summary>
        public bool UseCaptionSpecified
        {
            get
            {
                return useCaptionSpecified;
            }
            set
            {
                useCaptionSpecified = value;
            }
        }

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
        /// As with UseCaption, assignment also sets the Specified flag, so the value is written
        /// out.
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
                isRelativeTabStopPositionSpecified = true;
            }
        }

        /// <summary>
        /// Set this to false to drop the attribute from the output while keeping the stored value.
        /// </summary>
        public bool IsRelativeTabStopPositionSpecified
        {
            get
            {
                return isRelativeTabStopPositionSpecified;
            }
            set
            {
                isRelativeTabStopPositionSpecified = value;
            }
        }
    }
}
