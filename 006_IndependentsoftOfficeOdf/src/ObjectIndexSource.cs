/*
 * Holds the settings of a text:object-index-source element. These control which kinds of embedded
 * objects an object index collects (spreadsheet, math, drawing, chart and other), its scope and
 * its tab-stop mode, plus an optional title template and a list of entry templates. Each boolean
 * setting is paired with a Specified flag, so a value can be absent, true or false. Parse sets a
 * flag only when the attribute is present and non-empty, the value setters set it too, and
 * ToString writes an attribute only when its flag is set. Children are read by the template
 * classes' own reading constructors, and Clone copies both templates along with every flag.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    public  class ObjectIndexSource
    {
        IndexTitleTemplate indexTitleTemplate;
        bool useSpreadsheetObjects;
        /// <summary>
        /// True when use-spreadsheet-objects was given in the document or set through
        /// UseSpreadsheetObjects. When it is false, the attribute is left out whatever
        /// useSpreadsheetObjects holds. The other Specified fields below work the same way for
        /// their values.
        /// </summary>
        bool useSpreadsheetObjectsSpecified;
        bool useMathObjects;
        bool useMathObjectsSpecified;
        bool useDrawObjects;
        bool useDrawObjectsSpecified;
        bool useChartObjects;
        bool useChartObjectsSpecified;
        bool useOtherObjects;
        bool useOtherObjectsSpecified;
        /// <summary>
        /// Written only when it differs from IndexScope.NotSet. An absent or empty index-scope
        /// attribute leaves the field at its default.
        /// </summary>
        IndexScope indexScope;
        bool isRelativeTabStopPosition;
        bool isRelativeTabStopPositionSpecified;
        /// <summary>
        /// Entry templates in document order. The list is created with the object so that Parse and
        /// Clone can append to it.
        /// </summary>
        IList<ObjectIndexEntryTemplate> entryTemplates=new List<ObjectIndexEntryTemplate>();

        public ObjectIndexSource() 
        {
        }

        /// <summary>
        /// The reader must be on the object-index-source start element. Parse returns with it on
        /// the matching end tag, or on the start tag if the element is empty, which is the position
        /// ObjectIndex's loop expects.
        /// </summary>
        internal ObjectIndexSource(InternalXmlReader reader)
        {
            Parse(reader);
        }

        void Parse(InternalXmlReader reader)
        {
            string elementName = "object-index-source";
            string elementNamespaceUri = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";
            string attributeUseSpreadsheetObjects = reader.XmlReader.GetAttribute("use-spreadsheet-objects", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string attributeUseMathObjects = reader.XmlReader.GetAttribute("use-math-objects", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string attributeUseDrawObjects = reader.XmlReader.GetAttribute("use-draw-objects", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string attributeUseChartObjects = reader.XmlReader.GetAttribute("use-chart-objects", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string attributeUseOtherObjects = reader.XmlReader.GetAttribute("use-other-objects", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string attributeIndexScope = reader.XmlReader.GetAttribute("index-scope", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
            string attributeRelativeTapStopPosition = reader.XmlReader.GetAttribute("relative-tab-stop-position", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            // Example: use-spreadsheet-objects="false" gives useSpreadsheetObjects = false and
            // useSpreadsheetObjectsSpecified = true, so ToString writes the attribute back as
            // "false". Without the attribute both stay false and nothing is written.
            if (attributeUseSpreadsheetObjects != null && attributeUseSpreadsheetObjects.Length > 0)
            {
                useSpreadsheetObjects = Util.ParseBoolean(attributeUseSpreadsheetObjects);
                useSpreadsheetObjectsSpecified = true;
            }

            if (attributeUseMathObjects != null && attributeUseMathObjects.Length > 0)
            {
                useMathObjects = Util.ParseBoolean(attributeUseMathObjects);
                useMathObjectsSpecified = true;
            }
            
            if (attributeUseDrawObjects != null && attributeUseDrawObjects.Length > 0)
            {
                useDrawObjects = Util.ParseBoolean(attributeUseDrawObjects);
                useDrawObjectsSpecified = true;
            }
            
            if (attributeUseChartObjects != null && attributeUseChartObjects.Length > 0)
            {
                useChartObjects = Util.ParseBoolean(attributeUseChartObjects);
                useChartObjectsSpecified = true;
            }
            
            if (attributeUseOtherObjects != null && attributeUseOtherObjects.Length > 0)
            {
                useOtherObjects = Util.ParseBoolean(attributeUseOtherObjects);
                useOtherObjectsSpecified = true;
            }
            
            // index-scope has no Specified flag; when the attribute is absent, the enum field
            // simply keeps its unchanged value.
            if (attributeIndexScope != null && attributeIndexScope.Length > 0)
            {
                indexScope = EnumUtil.ParseIndexScope(attributeIndexScope);
            }

            if (attributeRelativeTapStopPosition != null && attributeRelativeTapStopPosition.Length > 0)
            {
                isRelativeTabStopPosition = Util.ParseBoolean(attributeRelativeTapStopPosition);
                isRelativeTabStopPositionSpecified = true;
            }

            // Each pass checks for a title template or an entry template, then for this element's
            // end, then reads one node. Every object-index-entry-template adds a new item, while a
            // second index-title-template replaces the first.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-title-template" && reader.XmlReader.NamespaceURI == elementNamespaceUri)
                {
                    indexTitleTemplate = new IndexTitleTemplate(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "object-index-entry-template" && reader.XmlReader.NamespaceURI == elementNamespaceUri)
                {
                    // The template's constructor reads up to its own end tag. The end test that
                    // follows therefore sees object-index-entry-template rather than this element,
                    // and Read moves on.
                    ObjectIndexEntryTemplate template=new ObjectIndexEntryTemplate(reader);
                    entryTemplates.Add(template);
                }

                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespaceUri && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Both template kinds are copied through their own Clone methods. Each value is copied
        /// together with its Specified flag, so the clone writes exactly the same attributes.
        /// </summary>
        public ObjectIndexSource Clone()
        {
            ObjectIndexSource clone = new ObjectIndexSource();

            foreach (ObjectIndexEntryTemplate template in entryTemplates)
            {
                clone.entryTemplates.Add(template.Clone());
            }
            
            if (indexTitleTemplate != null)
            {
                clone.indexTitleTemplate = indexTitleTemplate.Clone();
            }

            clone.useSpreadsheetObjects = useSpreadsheetObjects;
            clone.useSpreadsheetObjectsSpecified = useSpreadsheetObjectsSpecified;
            clone.useMathObjects = useMathObjects;
            clone.useMathObjectsSpecified = useMathObjectsSpecified;
            clone.useDrawObjects = useDrawObjects;
            clone.useDrawObjectsSpecified = useDrawObjectsSpecified;
            clone.useChartObjects = useChartObjects;
            clone.useChartObjectsSpecified = useChartObjectsSpecified;
            clone.useOtherObjects = useOtherObjects;
            clone.useOtherObjectsSpecified = useOtherObjectsSpecified;
            clone.indexScope = indexScope;
            clone.isRelativeTabStopPosition = isRelativeTabStopPosition;
            clone.isRelativeTabStopPositionSpecified = isRelativeTabStopPositionSpecified;

            return clone;
        }
        
        public override string ToString()
        {
            string attributes = "";

            if (useSpreadsheetObjectsSpecified)
            {
                // Writes the literal strings true or false instead of bool.ToString, which would
                // give True or False.
                attributes += " text:use-spreadsheet-objects=\"" + (useSpreadsheetObjects ? "true" : "false") + "\"";
            }

            if (useMathObjectsSpecified)
            {
                attributes += " text:use-math-objects=\"" + (useMathObjects ? "true" : "false") + "\"";
            }
            
            if (useDrawObjectsSpecified)
            {
                attributes += " text:use-draw-objects=\"" + (useDrawObjects ? "true" : "false") + "\"";
            }
            
            if (useChartObjectsSpecified)
            {
                attributes += " text:use-chart-objects=\"" + (useChartObjects ? "true" : "false") + "\"";
            }
            
            if (useOtherObjectsSpecified)
            {
                attributes += " text:use-other-objects=\"" + (useOtherObjects ? "true" : "false") + "\"";
            }
            
            if (indexScope != IndexScope.NotSet)
            {
                attributes += " text:index-scope=\"" + EnumUtil.ParseIndexScope(indexScope) + "\"";
            }
            
            if (isRelativeTabStopPositionSpecified)
            {
                attributes += " text:relative-tab-stop-position=\"" + (isRelativeTabStopPosition ? "true" : "false") + "\"";
            }
            

            // Start and end tags are always written. The title template comes before the entry
            // templates, which follow in list order.
            string xml = "<text:object-index-source" + attributes + ">";

            if (indexTitleTemplate != null)
            {
                xml += indexTitleTemplate.ToString();
            }

            for (int i = 0; i < entryTemplates.Count; i++)
            {
                xml += entryTemplates[i].ToString();
            }
            
            xml += "</text:object-index-source>";

            return xml;
        }

        /// <summary>
        /// Read-only property over the live list; callers add or remove entry templates on it
        /// directly.
        /// </summary>
        public IList<ObjectIndexEntryTemplate> EntryTemplates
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

        public bool UseSpreadsheetObjects
        {
            get
            {
                return useSpreadsheetObjects;
            }
            // Assigning any value, including false, marks it specified, so the attribute will be
            // written. For example, UseSpreadsheetObjects = false yields
            // text:use-spreadsheet-objects="false".
            set
            {
                useSpreadsheetObjects = value;
                useSpreadsheetObjectsSpecified = true;
            }
        }

        public bool UseSpreadsheetObjectsSpecified
        {
            get
            {
                return useSpreadsheetObjectsSpecified;
            }
            // Setting false hides the attribute on output but keeps the stored value, so setting
            // it back to true writes the earlier value again.
            set
            {
                useSpreadsheetObjectsSpecified = value;
            }
        }
        
        public bool UseMathObjects
        {
            get
            {
                return useMathObjects;
            }
            // Same pattern as UseSpreadsheetObjects: assigning a value marks it specified.
            set
            {
                useMathObjects = value;
                useMathObjectsSpecified = true;
            }
        }

        public bool UseMathObjectsSpecified
        {
            get
            {
                return useMathObjectsSpecified;
            }
            set
            {
                useMathObjectsSpecified = value;
            }
        }

        public bool UseDrawObjects
        {
            get
            {
                return useDrawObjects;
            }
            // Setting this marks text:use-draw-objects as specified, even when the new value
            // equals the current one.
            set
            {
                useDrawObjects = value;
                useDrawObjectsSpecified = true;
            }
        }

        public bool UseDrawObjectsSpecified
        {
            get
            {
                return useDrawObjectsSpecified;
            }
            set
            {
                useDrawObjectsSpecified = value;
            }
        }

        public bool UseChartObjects
        {
            get
            {
                return useChartObjects;
            }
            // Assigning marks text:use-chart-objects as specified.
            set
            {
                useChartObjects = value;
                useChartObjectsSpecified = true;
            }
        }

        public bool UseChartObjectsSpecified
        {
            get
            {
                return useChartObjectsSpecified;
            }
            set
            {
                useChartObjectsSpecified = value;
            }
        }

        public bool UseOtherObjects
        {
            get
            {
                return useOtherObjects;
            }
            set
            {
                // Marks text:use-other-objects as specified; clear UseOtherObjectsSpecified
                // afterwards to omit it again.
                useOtherObjects = value;
                useOtherObjectsSpecified = true;
            }
        }

        public bool UseOtherObjectsSpecified
        {
            get
            {
                return useOtherObjectsSpecified;
            }
            set
            {
                useOtherObjectsSpecified = value;
            }
        }

        /// <summary>
        /// Assigning NotSet removes text:index-scope from the output.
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

        public bool IsRelativeTabStopPosition
        {
            get
            {
                return isRelativeTabStopPosition;
            }
            // Also marks the value specified, so text:relative-tab-stop-position is written with
            // this value.
            set
            {
                isRelativeTabStopPosition = value;
                isRelativeTabStopPositionSpecified = true;
            }
        }

        public bool IsRelativeTabStopPositionSpecified
        {
            get
            {
                return isRelativeTabStopPositionSpecified;
            }
            // Clearing this drops text:relative-tab-stop-position from ToString without changing
            // IsRelativeTabStopPosition.
            set
            {
                isRelativeTabStopPositionSpecified = value;
            }
        }
    }
}
