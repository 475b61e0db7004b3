/*
 * Models the source settings of a table of contents: outline level, which content sources feed the
 * index (outline levels, index marks, source styles), its scope and whether tab stops are
 * relative, plus an optional title template, a list of entry templates and a list of source-style
 * groups. Parsing reads the element's attributes first and then walks its children, handing each
 * recognized child to that child type's reader constructor until this element's end tag is
 * reached. Each optional attribute is tracked as unset separately from its value, so ToString
 * writes back only what was read or explicitly assigned. Clone copies the settings and clones
 * every child object.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    public class TableOfContentsSource
    {
        /// <summary>
        /// -1 means no outline level, so ToString writes the attribute only for values above -1; 0
        /// is still written.
        /// </summary>
        private int outlineLevel = -1;
        /// <summary>
        /// Nullable so that "not present" can be told apart from an explicit false; the same holds
        /// for the other bool? fields.
        /// </summary>
        private bool? useOutlineLevel;
        private bool useIndexMarks;
        /// <summary>
        /// Plays the role a nullable would for useIndexMarks: it is set when the attribute is
        /// parsed or the UseIndexMarks setter runs, and it alone decides whether the attribute is
        /// written.
        /// </summary>
        private bool useIndexMarksSet = false;
        private bool? useIndexSourceStyles;
        private IndexScope indexScope;
        private bool? isRelativeTabStopPosition;

        private IndexTitleTemplate indexTitleTemplate;
        /// <summary>
        /// Created on construction and never replaced, so the list properties always return the
        /// same live lists.
        /// </summary>
        private IList<TableOfContentsEntryTemplate> entryTemplates = new List<TableOfContentsEntryTemplate>();
        private IList<IndexSourceStyles> indexSourceStyles = new List<IndexSourceStyles>();

        public TableOfContentsSource()
        {
        }

        /// <summary>
        /// The reader must be on the table-of-content-source start element for its attributes to be
        /// read.
        /// </summary>
        internal TableOfContentsSource(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName = "table-of-content-source";
            string ns = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            // All attributes are captured before the child loop, because the reader moves away
            // from this element once Read is called.
            string outlineLevelAttribute = reader.XmlReader.GetAttribute("outline-level", Constants.TextNamespace);
            string useOutlineLevelAttribute = reader.XmlReader.GetAttribute("use-outline-level", Constants.TextNamespace);
            string useIndexMarksAttribute = reader.XmlReader.GetAttribute("use-index-marks", Constants.TextNamespace);
            string useIndexSourceStylesAttribute = reader.XmlReader.GetAttribute("use-index-source-styles", Constants.TextNamespace);
            string indexScopeAttribute = reader.XmlReader.GetAttribute("index-scope", Constants.TextNamespace);
            string relativeTabStopPositionAttribute = reader.XmlReader.GetAttribute("relative-tab-stop-position", Constants.TextNamespace);

            // Empty or missing attributes leave the field at its unset marker instead of being
            // parsed.
            if (outlineLevelAttribute != null && outlineLevelAttribute.Length > 0)
            {
                outlineLevel = Util.ParseInteger(outlineLevelAttribute);
            }

            if (useOutlineLevelAttribute != null && useOutlineLevelAttribute.Length > 0)
            {
                useOutlineLevel = Util.ParseBoolean(useOutlineLevelAttribute);
            }

            if (useIndexMarksAttribute != null && useIndexMarksAttribute.Length > 0)
            {
                useIndexMarks = Util.ParseBoolean(useIndexMarksAttribute);
                useIndexMarksSet = true;
            }

            if (useIndexSourceStylesAttribute != null && useIndexSourceStylesAttribute.Length > 0)
            {
                useIndexSourceStyles = Util.ParseBoolean(useIndexSourceStylesAttribute);
            }

            if (indexScopeAttribute != null && indexScopeAttribute.Length > 0)
            {
                indexScope = EnumUtil.ParseIndexScope(indexScopeAttribute);
            }

            if (relativeTabStopPositionAttribute != null && relativeTabStopPositionAttribute.Length > 0)
            {
                isRelativeTabStopPosition = Util.ParseBoolean(relativeTabStopPositionAttribute);
            }

            // Each pass first dispatches a recognized child start element to its own parser, then
            // checks for this element's end, then reads one node. Child constructors receive the
            // shared reader and advance it themselves, so parsing resumes wherever the child left
            // the reader.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-title-template" && reader.XmlReader.NamespaceURI == Constants.TextNamespace)
                {
                    // A second index-title-template replaces the first, because only one is kept.
                    indexTitleTemplate = new IndexTitleTemplate(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-of-content-entry-template" && reader.XmlReader.NamespaceURI == Constants.TextNamespace)
                {
                    TableOfContentsEntryTemplate entryTemplate = new TableOfContentsEntryTemplate(reader);
                    // Entry templates and source-style groups accumulate in document order.
                    entryTemplates.Add(entryTemplate);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-source-styles" && reader.XmlReader.NamespaceURI == Constants.TextNamespace)
                {
                    IndexSourceStyles sourceStyles = new IndexSourceStyles(reader);
                    indexSourceStyles.Add(sourceStyles);
                }

                // Checked after the child dispatch, so an empty table-of-content-source element
                // ends the loop on its first pass. Matching both local name and namespace keeps a
                // child's end tag from being mistaken for this one.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == ns && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// A deep copy: each entry template, source-style group and the title template are cloned,
        /// so editing the copy's children does not affect the original.
        /// </summary>
        public TableOfContentsSource Clone()
        {
            TableOfContentsSource clone = new TableOfContentsSource();
            clone.outlineLevel = outlineLevel;
            clone.useOutlineLevel = useOutlineLevel;
            clone.useIndexMarks = useIndexMarks;
            clone.useIndexMarksSet = useIndexMarksSet;
            clone.useIndexSourceStyles = useIndexSourceStyles;
            clone.indexScope = indexScope;
            clone.isRelativeTabStopPosition = isRelativeTabStopPosition;

            // The clone starts with its own empty lists from the field initializers, so adding to
            // them never touches this instance's lists.
            foreach(TableOfContentsEntryTemplate template in entryTemplates)
            {
                clone.entryTemplates.Add(template.Clone());
            }

            foreach (IndexSourceStyles style in indexSourceStyles)
            {
                clone.indexSourceStyles.Add(style.Clone());
            }

            // The title template is cloned only when present, so the clone's stays null otherwise.
            if (indexTitleTemplate != null)
            {
                clone.indexTitleTemplate = indexTitleTemplate.Clone();
            }

            return clone;
        }

        public override string ToString()
        {
            string outlineLevelAttribute = "";
            string useOutlineLevelAttribute = "";
            string useIndexMarksAttribute = "";            
            string useIndexSourceStylesAttribute = "";
            string indexScopeAttribute = "";
            string relativeTabStopPositionAttribute = "";

            // Example: OutlineLevel = 3 produces text:outline-level="3", while the initial -1
            // produces no attribute.
            if (outlineLevel > -1)
            {
                outlineLevelAttribute = " text:outline-level=\"" + outlineLevel.ToString() + "\"";
            }

            if (useOutlineLevel != null)
            {
                useOutlineLevelAttribute = " text:use-outline-level=\"" + (useOutlineLevel.Value == true ? "true" : "false") + "\"";
            }

            // Written from the flag rather than the value, so an explicit false is still emitted
            // while a never-set value is not.
            if (useIndexMarksSet)
            {
                useIndexMarksAttribute = " text:use-index-marks=\"" + (useIndexMarks == true ? "true" : "false") + "\"";
            }

            if (useIndexSourceStyles != null)
            {
                useIndexSourceStylesAttribute = " text:use-index-source-styles=\"" + (useIndexSourceStyles.Value == true ? "true" : "false") + "\"";
            }

            // IndexScope.None marks the scope as unset and suppresses the attribute.
            if (indexScope != IndexScope.None)
            {
                indexScopeAttribute = " text:index-scope=\"" + EnumUtil.ParseIndexScope(indexScope) + "\"";
            }

            if (isRelativeTabStopPosition != null)
            {
                relativeTabStopPositionAttribute = " text:relative-tab-stop-position=\"" + (isRelativeTabStopPosition.Value == true ? "true" : "false") + "\"";
            }

            // Children are written as title template, then entry templates, then source-style
            // groups, whatever order they had in the parsed XML.
            string value = "<text:table-of-content-source" + outlineLevelAttribute + useOutlineLevelAttribute + useIndexMarksAttribute + useIndexSourceStylesAttribute + indexScopeAttribute + relativeTabStopPositionAttribute + ">";

            if (indexTitleTemplate != null)
            {
                value += indexTitleTemplate.ToString();
            }

            for (int i = 0; i < entryTemplates.Count; i++)
            {
                value += entryTemplates[i].ToString();
            }

            for (int i = 0; i < indexSourceStyles.Count; i++)
            {
                value += indexSourceStyles[i].ToString();
            }

            value += "</text:table-of-content-source>";
            return value;
        }

        /// <summary>
        /// There is no setter; callers add or remove templates directly on this list, and ToString
        /// and Clone use whatever it holds.
        /// </summary>
        public IList<TableOfContentsEntryTemplate> EntryTemplates
        {
            get
            {
                return entryTemplates;
            }
        }

        public IList<IndexSourceStyles> IndexSourceStyles
        {
            get
            {
                return indexSourceStyles;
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

        /// <summary>
        /// Reports false both for an explicit false and for an unset value. Assigning any value,
        /// even false, makes the attribute appear in the output.
        /// </summary>
        public bool UseOutlineLevel
        {
            get
            {
                if (useOutlineLevel != null)
                {
                    return (bool)useOutlineLevel;
                }

                return false;
            }
            set
            {
                useOutlineLevel = value;
            }
        }

        /// <summary>
        /// Assigning through this setter also marks the attribute as specified, so the value gets
        /// written.
        /// </summary>
        public bool UseIndexMarks
        {
            get
            {
                return useIndexMarks;
            }
            set
            {
                useIndexMarks = value;
                useIndexMarksSet = true;
            }
        }

        /// <summary>
        /// Setting this to false drops use-index-marks from the output and keeps the stored value.
        /// Setting it to true writes whatever value is stored, false by default.
        /// </summary>
        public bool UseIndexMarksSpecified
        {
            get
            {
                return useIndexMarksSet;
            }
            set
            {
                useIndexMarksSet = value;
            }
        }

        public bool UseIndexSourceStyles
        {
            get
            {
                if (useIndexSourceStyles != null)
                {
                    return (bool)useIndexSourceStyles;
                }

                return false;
            }
            set
            {
                useIndexSourceStyles = value;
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
        /// Like the other nullable-backed properties, this reads false when unset and turns on the
        /// attribute once assigned.
        /// </summary>
        public bool IsRelativeTabStopPosition
        {
            get
            {
                if (isRelativeTabStopPosition != null)
                {
                    return (bool)isRelativeTabStopPosition;
                }

                return false;
            }
            set
            {
                isRelativeTabStopPosition = value;
            }
        }
    }
}
