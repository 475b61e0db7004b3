/*
 * Models the settings that define how a table of contents is built: which outline levels, index
 * marks and source styles feed it, plus a title template, entry templates and source-style lists.
 * The reader constructor parses the attributes and then the child elements. Clone makes a deep
 * copy, and ToString writes the element back. Defaults act as "not set" markers (-1,
 * IndexScope.None, false), and a separate useIndexMarksSpecified flag lets an explicit false
 * survive. ToString writes only the attributes that differ from these markers.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents a table of contents source.
    /// </summary>
    public class TableOfContentsSource
    {
        /// <summary>
        /// Null when there is no index-title-template child. If several appear, only the last one
        /// read is kept.
        /// </summary>
        private IndexTitleTemplate indexTitleTemplate;
        /// <summary>
        /// Both lists are created with the object and never reassigned. They have no setters, so
        /// callers add to the returned lists directly.
        /// </summary>
        private IList<TableOfContentsEntryTemplate> tableOfContentsEntryTemplates = new List<TableOfContentsEntryTemplate>();
        private IList<IndexSourceStyles> indexSourceStyles = new List<IndexSourceStyles>();

        /// <summary>
        /// -1 means the level is not set, and ToString then omits it.
        /// </summary>
        private int outlineLevel = -1;
        /// <summary>
        /// useOutlineLevel, useIndexSourceStyles and isRelativeTabStopPosition are written only
        /// when true, so a parsed false is written back as no attribute.
        /// </summary>
        private bool useOutlineLevel;
        private bool useIndexMarks;
        /// <summary>
        /// Records that useIndexMarks was given a value, so ToString can write an explicit false.
        /// It is set by the setter and by reading a non-empty attribute, and is never cleared.
        /// </summary>
        private bool useIndexMarksSpecified;
        private bool useIndexSourceStyles;
        /// <summary>
        /// IndexScope.None means not set, and no index-scope attribute is written.
        /// </summary>
        private IndexScope indexScope = IndexScope.None;
        private bool isRelativeTabStopPosition;

        /// <summary>
        /// Gets the entry templates.
        /// </summary>
        public IList<TableOfContentsEntryTemplate> EntryTemplates
        {
            get
            {
                return tableOfContentsEntryTemplates;
            }
        }

        /// <summary>
        /// Gets the index source styles.
        /// </summary>
        public IList<IndexSourceStyles> IndexSourceStyles
        {
            get
            {
                return indexSourceStyles;
            }
        }

        /// <summary>
        /// Gets or sets the index title template.
        /// </summary>
        public IndexTitleTemplate IndexTitleTemplate
        {
            get
            {
                return indexTitleTemplate;
            }
            set
            {
                this.indexTitleTemplate = value;
            }
        }

        /// <summary>
        /// Gets or sets the outline level.
        /// </summary>
        public int OutlineLevel
        {
            get
            {
                return outlineLevel;
            }
            set
            {
                this.outlineLevel = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates if the outline level is used.
        /// </summary>
        public bool UseOutlineLevel
        {
            get
            {
                return useOutlineLevel;
            }
            set
            {
                this.useOutlineLevel = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates if index marks are used.
        /// </summary>
        public bool UseIndexMarks
        {
            get
            {
                return useIndexMarks;
            }
            set
            {
                this.useIndexMarks = value;
                // Any assignment, false included, marks the value as specified. For example,
                // UseIndexMarks = false yields text:use-index-marks="false".
                this.useIndexMarksSpecified = true;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates if index source styles are used.
        /// </summary>
        public bool UseIndexSourceStyles
        {
            get
            {
                return useIndexSourceStyles;
            }
            set
            {
                this.useIndexSourceStyles = value;
            }
        }

        /// <summary>
        /// Gets or sets the index scope.
        /// </summary>
        public IndexScope IndexScope
        {
            get
            {
                return indexScope;
            }
            set
            {
                this.indexScope = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates if the tab stop position is relative.
        /// </summary>
        public bool IsRelativeTabStopPosition
        {
            get
            {
                return isRelativeTabStopPosition;
            }
            set
            {
                this.isRelativeTabStopPosition = value;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public TableOfContentsSource()
        {
        }

        /// <summary>
        /// Expects the reader on the source's start element and leaves it on its end tag, or on the
        /// element itself if it is self-closing.
        /// </summary>
        internal TableOfContentsSource(OdfReader reader)
        {
            ReadAttributes(reader);
        }

        private void ReadAttributes(OdfReader reader)
        {
            // All attributes are read before the loop, because the loop moves the reader off this
            // element and later GetAttribute calls would look at other nodes.
            string outlineLevelValue = reader.XmlReader.GetAttribute("outline-level", OdfNamespace.Text);
            string useOutlineLevelValue = reader.XmlReader.GetAttribute("use-outline-level", OdfNamespace.Text);
            string useIndexMarksValue = reader.XmlReader.GetAttribute("use-index-marks", OdfNamespace.Text);
            string useIndexSourceStylesValue = reader.XmlReader.GetAttribute("use-index-source-styles", OdfNamespace.Text);
            string indexScopeValue = reader.XmlReader.GetAttribute("index-scope", OdfNamespace.Text);
            string relativeTabStopPositionValue = reader.XmlReader.GetAttribute("relative-tab-stop-position", OdfNamespace.Text);

            // Each value is converted only when present and non-empty. Otherwise the default
            // marker stays.
            if (outlineLevelValue != null && outlineLevelValue.Length > 0)
            {
                this.outlineLevel = OdfConverter.StringToInt(outlineLevelValue);
            }

            if (useOutlineLevelValue != null && useOutlineLevelValue.Length > 0)
            {
                this.useOutlineLevel = OdfConverter.StringToBool(useOutlineLevelValue);
            }

            // The specified flag is set here too, so a parsed value is written back whether it is
            // true or false.
            if (useIndexMarksValue != null && useIndexMarksValue.Length > 0)
            {
                this.useIndexMarks = OdfConverter.StringToBool(useIndexMarksValue);
                this.useIndexMarksSpecified = true;
            }

            if (useIndexSourceStylesValue != null && useIndexSourceStylesValue.Length > 0)
            {
                this.useIndexSourceStyles = OdfConverter.StringToBool(useIndexSourceStylesValue);
            }

            if (indexScopeValue != null && indexScopeValue.Length > 0)
            {
                this.indexScope = OdfConverter.StringToIndexScope(indexScopeValue);
            }

            if (relativeTabStopPositionValue != null && relativeTabStopPositionValue.Length > 0)
            {
                this.isRelativeTabStopPosition = OdfConverter.StringToBool(relativeTabStopPositionValue);
            }

            // Ends at the closing source tag or at a self-closing source element, which has no end
            // tag.
            while (!(reader.XmlReader.LocalName == "table-of-content-source" && reader.XmlReader.NamespaceURI == OdfNamespace.Text && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement) && !(reader.XmlReader.LocalName == "table-of-content-source" && reader.XmlReader.NamespaceURI == OdfNamespace.Text && reader.XmlReader.IsEmptyElement))
            {
                // A title template replaces any earlier one. Entry templates and source styles are
                // appended in document order. Other nodes are skipped.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-title-template" && reader.XmlReader.NamespaceURI == OdfNamespace.Text)
                {
                    indexTitleTemplate = new IndexTitleTemplate(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-of-content-entry-template" && reader.XmlReader.NamespaceURI == OdfNamespace.Text)
                {
                    TableOfContentsEntryTemplate template = new TableOfContentsEntryTemplate(reader);
                    this.tableOfContentsEntryTemplates.Add(template);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-source-styles" && reader.XmlReader.NamespaceURI == OdfNamespace.Text)
                {
                    IndexSourceStyles template = new IndexSourceStyles(reader);
                    this.indexSourceStyles.Add(template);
                }

                // TableOfContentsEntryTemplate returns on its own end tag, and this Read moves
                // past it to the next node.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clones this object.
        /// </summary>
        /// <returns>Cloned TableOfContentsSource object</returns>
        public TableOfContentsSource Clone()
        {
            // The specified flag is copied along with the value, so the clone writes the same
            // use-index-marks attribute.
            TableOfContentsSource cloned = new TableOfContentsSource();
            cloned.outlineLevel = outlineLevel;
            cloned.useOutlineLevel = useOutlineLevel;
            cloned.useIndexMarks = useIndexMarks;
            cloned.useIndexMarksSpecified = useIndexMarksSpecified;
            cloned.useIndexSourceStyles = useIndexSourceStyles;
            cloned.indexScope = indexScope;
            cloned.isRelativeTabStopPosition = isRelativeTabStopPosition;

            // Templates and style lists are cloned item by item, keeping their order.
            foreach (var item in tableOfContentsEntryTemplates)
            {
                cloned.tableOfContentsEntryTemplates.Add(item.Clone());
            }

            foreach (var item in indexSourceStyles)
            {
                cloned.indexSourceStyles.Add(item.Clone());
            }

            if (indexTitleTemplate != null)
            {
                cloned.indexTitleTemplate = indexTitleTemplate.Clone();
            }

            return cloned;
        }

        /// <summary>
        /// Returns the content as XML string.
        /// </summary>
        /// <returns>XML string</returns>
        public override string ToString()
        {
            // Attributes are written in a fixed order, and children always follow as title
            // template, then entry templates, then source styles, whatever order they were read
            // in.
            string xmlString = "<text:table-of-content-source";

            string attributesString = "";

            // For example, a level of 3 writes text:outline-level="3". The -1 default writes
            // nothing.
            if (outlineLevel > -1)
            {
                attributesString = attributesString + " text:outline-level=\"" + outlineLevel.ToString() + "\"";
            }

            if (useOutlineLevel)
            {
                attributesString = attributesString + " text:use-outline-level=\"true\"";
            }

            if (useIndexMarksSpecified)
            {
                // Written only when specified, as true or false. When it was never set, nothing is
                // written.
                attributesString = attributesString + " text:use-index-marks=\"" + (useIndexMarks ? "true" : "false") + "\"";
            }

            if (useIndexSourceStyles)
            {
                attributesString = attributesString + " text:use-index-source-styles=\"true\"";
            }

            // The enum is converted through IndexScopeToString only for values other than None.
            if (indexScope != IndexScope.None)
            {
                attributesString = attributesString + " text:index-scope=\"" + OdfConverter.IndexScopeToString(indexScope) + "\"";
            }

            if (isRelativeTabStopPosition)
            {
                attributesString = attributesString + " text:relative-tab-stop-position=\"true\"";
            }

            // Always a start and end tag pair, even when there are no children.
            xmlString = xmlString + attributesString + ">";

            if (indexTitleTemplate != null)
            {
                xmlString = xmlString + indexTitleTemplate.ToString();
            }

            for (int i = 0; i < tableOfContentsEntryTemplates.Count; i++)
            {
                xmlString = xmlString + tableOfContentsEntryTemplates[i].ToString();
            }

            for (int i = 0; i < indexSourceStyles.Count; i++)
            {
                xmlString = xmlString + indexSourceStyles[i].ToString();
            }

            xmlString = xmlString + "</text:table-of-content-source>";

            return xmlString;
        }
    }
}
