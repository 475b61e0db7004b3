/*
 * Reads and writes a text:user-index-source element: its attributes and its title template, entry
 * templates and source-style children. Most boolean attributes are stored as a value plus a
 * Specified flag. Parse sets the flag only when the attribute is present and non-empty, the public
 * setters set it on every assignment, and ToString writes an attribute only when its flag is set,
 * so attributes absent on input stay absent on output. Parse reads every attribute while the
 * reader is still on the start element. It then walks the children up to the matching end tag.
 * Clone copies every field and deep-copies the child objects.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    public class UserIndexSource
    {
        /// <summary>
        /// A single title template; when Parse meets several index-title-template children, the
        /// last one replaces the earlier ones.
        /// </summary>
        private IndexTitleTemplate indexTitleTemplate;
        private IList<UserIndexEntryTemplate> entryTemplates = new List<UserIndexEntryTemplate>();
        private IList<IndexSourceStyles> indexSourceStyles = new List<IndexSourceStyles>();

        /// <summary>
        /// Written as text:index-name only when not null. An empty string is still written as an
        /// empty attribute.
        /// </summary>
        private string indexName;
        private bool useIndexMarks;
        private bool useIndexMarksSpecified;
        private bool useIndexSourceStyles;
        private bool useIndexSourceStylesSpecified;
        private bool useGraphics;
        private bool useGraphicsSpecified;
        private bool useTables;
        private bool useTablesSpecified;
        private bool useFloatingFrames;
        private bool useFloatingFramesSpecified;
        private bool useObjects;
        private bool useObjectsSpecified;
        private bool copyOutlineLevels;
        private bool copyOutlineLevelsSpecified;
        /// <summary>
        /// Has no Specified flag. ToString writes it only when its value differs from
        /// IndexScope.Document.
        /// </summary>
        private IndexScope indexScope;
        private bool isRelativeTabStopPosition;
        private bool isRelativeTabStopPositionSpecified;

        public UserIndexSource()
        {

        }

        /// <summary>
        /// Expects the reader on the text:user-index-source start element, because the attributes
        /// are read from the current node before any Read moves it.
        /// </summary>
        internal UserIndexSource(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string lastElementName = "user-index-source";
            string lastElementNamespace = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            // GetAttribute returns null when the attribute is missing, and that null is what keeps
            // ToString from writing text:index-name.
            indexName = reader.XmlReader.GetAttribute("index-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            string useIndexMarksAttribute = reader.XmlReader.GetAttribute("use-index-marks", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            // A missing or empty attribute leaves the value at false and the flag unset. A present
            // but unparsable value still sets the flag. For example, use-index-marks="yes" gives
            // UseIndexMarks false with the flag set, and ToString later writes "false".
            if (useIndexMarksAttribute != null && useIndexMarksAttribute.Length > 0)
            {
                useIndexMarks = Util.ParseBoolean(useIndexMarksAttribute);
                useIndexMarksSpecified = true;
            }

            string useIndexSourceStylesAttribute = reader.XmlReader.GetAttribute("use-index-source-styles", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            if (useIndexSourceStylesAttribute != null && useIndexSourceStylesAttribute.Length > 0)
            {
                useIndexSourceStyles = Util.ParseBoolean(useIndexSourceStylesAttribute);
                useIndexSourceStylesSpecified = true;
            }

            string useGraphicsAttribute = reader.XmlReader.GetAttribute("use-graphics", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            if (useGraphicsAttribute != null && useGraphicsAttribute.Length > 0)
            {
                useGraphics = Util.ParseBoolean(useGraphicsAttribute);
                useGraphicsSpecified = true;
            }

            string useTablesAttribute = reader.XmlReader.GetAttribute("use-tables", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            if (useTablesAttribute != null && useTablesAttribute.Length > 0)
            {
                useTables = Util.ParseBoolean(useTablesAttribute);
                useTablesSpecified = true;
            }

            string useFloatingFramesAttribute = reader.XmlReader.GetAttribute("use-floating-frames", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            if (useFloatingFramesAttribute != null && useFloatingFramesAttribute.Length > 0)
            {
                useFloatingFrames = Util.ParseBoolean(useFloatingFramesAttribute);
                useFloatingFramesSpecified = true;
            }

            string useObjectsAttribute = reader.XmlReader.GetAttribute("use-objects", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            if (useObjectsAttribute != null && useObjectsAttribute.Length > 0)
            {
                useObjects = Util.ParseBoolean(useObjectsAttribute);
                useObjectsSpecified = true;
            }

            string copyOutlineLevelsAttribute = reader.XmlReader.GetAttribute("copy-outline-levels", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            if (copyOutlineLevelsAttribute != null && copyOutlineLevelsAttribute.Length > 0)
            {
                copyOutlineLevels = Util.ParseBoolean(copyOutlineLevelsAttribute);
                copyOutlineLevelsSpecified = true;
            }

            string indexScopeAttribute = reader.XmlReader.GetAttribute("index-scope", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            if (indexScopeAttribute != null && indexScopeAttribute.Length > 0)
            {
                // Only set when the attribute is present and non-empty; otherwise the field keeps
                // its default enum value.
                indexScope = EnumUtil.ParseIndexScope(indexScopeAttribute);
            }

            string relativeTabStopPositionAttribute = reader.XmlReader.GetAttribute("relative-tab-stop-position", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            if (relativeTabStopPositionAttribute != null && relativeTabStopPositionAttribute.Length > 0)
            {
                isRelativeTabStopPosition = Util.ParseBoolean(relativeTabStopPositionAttribute);
                isRelativeTabStopPositionSpecified = true;
            }

            // Child walk: the three known children are each handed to their own constructor. Any
            // other element is neither stored nor written back.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-title-template" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    IndexTitleTemplate indexTitleTemplate = new IndexTitleTemplate(reader);
                    this.indexTitleTemplate = indexTitleTemplate;
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "user-index-entry-template" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    UserIndexEntryTemplate userIndexEntryTemplate = new UserIndexEntryTemplate(reader);
                    entryTemplates.Add(userIndexEntryTemplate);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-source-styles" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    IndexSourceStyles indexSourceStyles = new IndexSourceStyles(reader);
                    this.indexSourceStyles.Add(indexSourceStyles);
                }

                // Ends on the matching end tag, or at once when the element is empty, because then
                // no end tag follows.
                if (reader.XmlReader.LocalName == lastElementName && reader.XmlReader.NamespaceURI == lastElementNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Entry templates, source styles and the title template are cloned through their own Clone
        /// methods, so the copy shares no child objects with this instance. A null title template
        /// stays null.
        /// </summary>
        public UserIndexSource Clone()
        {
            UserIndexSource userIndexSource = new UserIndexSource();

            foreach (UserIndexEntryTemplate userIndexEntryTemplate in entryTemplates)
            {
                userIndexSource.entryTemplates.Add(userIndexEntryTemplate.Clone());
            }

            foreach (IndexSourceStyles indexSourceStyles in this.indexSourceStyles)
            {
                userIndexSource.indexSourceStyles.Add(indexSourceStyles.Clone());
            }

            if (indexTitleTemplate != null)
            {
                userIndexSource.indexTitleTemplate = indexTitleTemplate.Clone();
            }

            // Scalar fields and their Specified flags are copied together, so the clone writes
            // exactly the same attributes as the original.
            userIndexSource.indexName = indexName;
            userIndexSource.useIndexMarks = useIndexMarks;
            userIndexSource.useIndexMarksSpecified = useIndexMarksSpecified;
            userIndexSource.useIndexSourceStyles = useIndexSourceStyles;
            userIndexSource.useIndexSourceStylesSpecified = useIndexSourceStylesSpecified;
            userIndexSource.useGraphics = useGraphics;
            userIndexSource.useGraphicsSpecified = useGraphicsSpecified;
            userIndexSource.useTables = useTables;
            userIndexSource.useTablesSpecified = useTablesSpecified;
            userIndexSource.useFloatingFrames = useFloatingFrames;
            userIndexSource.useFloatingFramesSpecified = useFloatingFramesSpecified;
            userIndexSource.useObjects = useObjects;
            userIndexSource.useObjectsSpecified = useObjectsSpecified;
            userIndexSource.copyOutlineLevels = copyOutlineLevels;
            userIndexSource.copyOutlineLevelsSpecified = copyOutlineLevelsSpecified;
            userIndexSource.indexScope = indexScope;
            userIndexSource.isRelativeTabStopPosition = isRelativeTabStopPosition;
            userIndexSource.isRelativeTabStopPositionSpecified = isRelativeTabStopPositionSpecified;

            return userIndexSource;
        }

        /// <summary>
        /// Builds the element by string concatenation. Attributes come in a fixed order, and the
        /// children follow as the title template, then every entry template, then every
        /// source-styles entry.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            if (indexName != null)
            {
                // The index name is escaped so that quotes, ampersands and angle brackets cannot
                // end the attribute value early.
                attributes = attributes + " text:index-name=\"" + Util.EncodeEscapeCharacters(indexName) + "\"";
            }
            if (useIndexMarksSpecified)
            {
                attributes = attributes + " text:use-index-marks=\"" + (useIndexMarks ? "true" : "false") + "\"";
            }
            if (useIndexSourceStylesSpecified)
            {
                attributes = attributes + " text:use-index-source-styles=\"" + (useIndexSourceStyles ? "true" : "false") + "\"";
            }
            if (useGraphicsSpecified)
            {
                attributes = attributes + " text:use-graphics=\"" + (useGraphics ? "true" : "false") + "\"";
            }
            if (useTablesSpecified)
            {
                attributes = attributes + " text:use-tables=\"" + (useTables ? "true" : "false") + "\"";
            }
            if (useFloatingFramesSpecified)
            {
                attributes = attributes + " text:use-floating-frames=\"" + (useFloatingFrames ? "true" : "false") + "\"";
            }
            if (useObjectsSpecified)
            {
                attributes = attributes + " text:use-objects=\"" + (useObjects ? "true" : "false") + "\"";
            }
            if (copyOutlineLevelsSpecified)
            {
                attributes = attributes + " text:copy-outline-levels=\"" + (copyOutlineLevels ? "true" : "false") + "\"";
            }
            // EnumUtil.ParseIndexScope is used here in the enum-to-text direction to produce the
            // attribute text.
            if (indexScope != IndexScope.Document)
            {
                attributes = attributes + " text:index-scope=\"" + (EnumUtil.ParseIndexScope(indexScope)) + "\"";
            }
            if (isRelativeTabStopPositionSpecified)
            {
                attributes = attributes + " text:relative-tab-stop-position=\"" + (isRelativeTabStopPosition ? "true" : "false") + "\"";
            }

            string xml = "<text:user-index-source" + attributes + ">";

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

            xml += "</text:user-index-source>";

            return xml;
        }

        /// <summary>
        /// Live list; entries added here are written by ToString and copied by Clone.
        /// </summary>
        public IList<UserIndexEntryTemplate> EntryTemplates
        {
            get { return entryTemplates; }
        }

        public IndexTitleTemplate IndexTitleTemplate
        {
            get { return indexTitleTemplate; }
            set { indexTitleTemplate = value; }
        }

        /// <summary>
        /// Live list of source-styles children, written after the entry templates.
        /// </summary>
        public IList<IndexSourceStyles> IndexSourceStyles
        {
            get { return indexSourceStyles; }
        }

        public string IndexName
        {
            get { return indexName; }
            set { indexName = value; }
        }

        public bool UseIndexMarks
        {
            get { return useIndexMarks; }
            // Assigning any value, false included, also sets the Specified flag, so the attribute
            // is written from then on.
            set
            {
                useIndexMarks = value;
                useIndexMarksSpecified = true;
            }
        }

        public bool UseIndexMarksSpecified
        {
            get { return useIndexMarksSpecified; }
            // Setting this to false removes the attribute from ToString output but leaves the
            // stored value as it was.
            set { useIndexMarksSpecified = value; }
        }

        public bool UseIndexSourceStyles
        {
            get { return useIndexSourceStyles; }
            set
            {
                useIndexSourceStyles = value;
                useIndexSourceStylesSpecified = true;
            }
        }

        public bool UseIndexSourceStylesSpecified
        {
            get { return useIndexSourceStylesSpecified; }
            set { useIndexSourceStylesSpecified = value; }
        }

        public bool UseGraphics
        {
            get { return useGraphics; }
            set
            {
                useGraphics = value;
                useGraphicsSpecified = true;
            }
        }

        public bool UseGraphicsSpecified
        {
            get { return useGraphicsSpecified; }
            set { useGraphicsSpecified = value; }
        }

        public bool UseTables
        {
            get { return useTables; }
            set
            {
                useTables = value;
                useTablesSpecified = true;
            }
        }

        public bool UseTablesSpecified
        {
            get { return useTablesSpecified; }
            set { useTablesSpecified = value; }
        }

        public bool UseFloatingFrames
        {
            get { return useFloatingFrames; }
            set
            {
                useFloatingFrames = value;
                useFloatingFramesSpecified = true;
            }
        }

        public bool UseFloatingFramesSpecified
        {
            get { return useFloatingFramesSpecified; }
            set { useFloatingFramesSpecified = value; }
        }

        public bool UseObjects
        {
            get { return useObjects; }
            set
            {
                useObjects = value;
                useObjectsSpecified = true;
            }
        }

        public bool UseObjectsSpecified
        {
            get { return useObjectsSpecified; }
            set { useObjectsSpecified = value; }
        }

        public bool CopyOutlineLevels
        {
            get { return copyOutlineLevels; }
            set
            {
                copyOutlineLevels = value;
                copyOutlineLevelsSpecified = true;
            }
        }

        public bool CopyOutlineLevelsSpecified
        {
            get { return copyOutlineLevelsSpecified; }
            set { copyOutlineLevelsSpecified = value; }
        }

        /// <summary>
        /// No Specified flag. Assigning IndexScope.Document is how the attribute is left out of the
        /// output.
        /// </summary>
        public IndexScope IndexScope
        {
            get { return indexScope; }
            set { indexScope = value; }
        }

        public bool IsRelativeTabStopPosition
        {
            get { return isRelativeTabStopPosition; }
            // As with the other flags, this also marks the attribute as specified, so "false" is
            // written explicitly.
            set
            {
                isRelativeTabStopPosition = value;
                isRelativeTabStopPositionSpecified = true;
            }
        }

        public bool IsRelativeTabStopPositionSpecified
        {
            get { return isRelativeTabStopPositionSpecified; }
            set { isRelativeTabStopPositionSpecified = value; }
        }
    }
}
