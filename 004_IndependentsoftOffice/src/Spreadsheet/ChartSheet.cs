/*
 * Reads a chart sheet part into an object model, copies it and writes it back as chartsheet XML.
 * The internal constructor stores the sheet's relationship list, then Parse walks the XML once,
 * building views, page settings and protection from their elements; printer settings, drawings and
 * VML drawings are looked up as further parts in the workbook's input file table. Clone builds a
 * new sheet member by member, and ToString writes the elements back out. The tab colour, code name
 * and published flag are kept in the sheet properties object, so reading and writing those
 * properties changes what ToString later emits in sheetPr.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents a sheet that contains only a chart
    /// </summary>
	public class ChartSheet : Sheet
    {
        /// <summary>
        /// Null means the sheet has no protection; ToString writes a sheetProtection element only
        /// when this is set.
        /// </summary>
        private ChartSheetProtection sheetProtection;
        /// <summary>
        /// Raw outer XML of the extLst element as read, written back unchanged by ToString.
        /// </summary>
        private string extensionList;
        private IList<CustomChartSheetView> customSheetViews = new List<CustomChartSheetView>();
        private ChartSheetProperties sheetProperties = new ChartSheetProperties();
        private IList<ChartSheetView> views = new List<ChartSheetView>();
        private ChartSheetPageSetupSettings pageSetupSettings = new ChartSheetPageSetupSettings();
        /// <summary>
        /// Paired by index with the buffers list below: Parse adds an ID and its buffer together,
        /// and only when the buffer was found, so both lists always have the same length.
        /// </summary>
        internal IList<string> preservedPrinterSettingsIds = new List<string>();
        internal IList<byte[]> preservedPrinterSettingsBuffers = new List<byte[]>();

        /// <summary>
        /// Creates a new chart sheet
        /// </summary>
        public ChartSheet() : base()
        {
        }

        /// <summary>
        /// Creates a new chart sheet with the specific name
        /// </summary>
        /// <param name="name">Chart sheet name</param>
        public ChartSheet(string name) : base()
        {
            // Sets the name inherited from Sheet; nothing else is initialised beyond the field
            // defaults.
            this.name = name;
        }

        internal ChartSheet(byte[] buffer, Relationship relationship) : base()
        {
            // The relationship must be stored before Parse runs, because Parse resolves printer
            // settings and drawing targets through it.
            this.relationship = relationship;
            Parse(buffer);
        }

        private void Parse(byte[] buffer)
        {
            SharedSpreadsheet instance = SharedSpreadsheet.GetInstance();

            // A sheet with no relationship list has no related parts to load, so the printer
            // settings lookup is skipped.
            if (relationship != null)
            {
                IList<RelationshipItem> printerSettingItems = relationship.Items.GetAllByType("http://schemas.openxmlformats.org/officeDocument/2006/relationships/printerSettings");

                foreach (RelationshipItem printerSettingItem in printerSettingItems)
                {
                    if (printerSettingItem.Target != null)
                    {
                        // Targets are resolved relative to the chartsheets folder under the main
                        // document folder, where the chart sheet part itself sits.
                        string fileName = Util.ResolvePartPath(instance.Workbook.mainDocumentFolderName + "/chartsheets", printerSettingItem.Target);

                        byte[] printerBuffer = instance.Workbook.inputFileTable[fileName];

                        // Relationships whose target yields no buffer from the input file table
                        // are dropped, so neither the ID nor a buffer is kept for them.
                        if (printerBuffer != null)
                        {
                            preservedPrinterSettingsIds.Add(printerSettingItem.ID);
                            preservedPrinterSettingsBuffers.Add(printerBuffer);
                        }
                    }
                }
            }

            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                InternalXmlReader reader = new InternalXmlReader(memoryStream);

                // Single forward pass over the document; each recognised start element in the
                // spreadsheet namespace is handed to its own reader, and any other node is read
                // past without being stored.
                while (reader.XmlReader.Read())
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "headerFooter" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        headerFooterSettings = new HeaderFooterSettings(reader);
                    }
                    else if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sheetPr" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        sheetProperties = new ChartSheetProperties(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customSheetViews" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        // The reader sits on the customSheetViews start tag; this inner loop keeps
                        // reading until the matching end tag, collecting each customSheetView
                        // child. An empty customSheetViews element meets the break test on the
                        // first pass and adds nothing.
                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customSheetView" && reader.XmlReader.NamespaceURI == Util.S)
                            {
                                CustomChartSheetView customSheetView = new CustomChartSheetView(reader);
                                customSheetViews.Add(customSheetView);
                            }
                            
                            // The end test also accepts IsEmptyElement, which is what stops the
                            // loop for a self-closing customSheetViews tag.
                            if (reader.XmlReader.LocalName == "customSheetViews" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pageSetup" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        pageSetupSettings = new ChartSheetPageSetupSettings(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pageMargins" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        pageMargins = new PageMargins(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sheetProtection" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        sheetProtection = new ChartSheetProtection(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && !reader.XmlReader.IsEmptyElement && reader.XmlReader.LocalName == "sheetViews" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sheetView" && reader.XmlReader.NamespaceURI == Util.S)
                            {
                                ChartSheetView view = new ChartSheetView(reader);
                                views.Add(view);
                            }

                            if (reader.XmlReader.LocalName == "sheetViews" && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "drawing" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        // Reads the r:id attribute, the key of this drawing in the sheet's
                        // relationship list.
                        string id = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

                        if (id != null)
                        {
                            // Worked example: a target of "../drawings/drawing1.xml" has its
                            // leading dots removed, giving "/drawings/drawing1.xml", then its
                            // leading slash, giving "drawings/drawing1.xml", which is then
                            // prefixed with the main document folder. Trim only strips these
                            // characters at the ends of the string, never inside the path.
                            string drawingFileName = relationship.Items[id].Target;
                            drawingFileName = drawingFileName.Trim(new char[] { '.' });
                            drawingFileName = drawingFileName.Trim(new char[] { '/' });
                            drawingFileName = instance.Workbook.mainDocumentFolderName + "/" + drawingFileName;

                            byte[] drawingBuffer = instance.Workbook.inputFileTable[drawingFileName];

                            string drawingRelationshipFileName = Util.GetRelationshipFilePath(drawingFileName);
                            // The drawing's own relationship part is optional; when the table
                            // yields nothing, a null relationship is passed to the drawing reader.
                            byte[] drawingRelationshipBuffer = instance.Workbook.inputFileTable[drawingRelationshipFileName];

                            Relationship drawingRelationship = null;

                            if (drawingRelationshipBuffer != null)
                            {
                                drawingRelationship = new Relationship(drawingRelationshipBuffer);
                            }

                            drawingObjects = new Drawing.DrawingObjects(drawingBuffer, drawingRelationship);
                        }
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "legacyDrawing" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        // Same lookup as for drawing, but the part is read as VML into vmlDrawing.
                        string id = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

                        if (id != null)
                        {
                            string vmlDrawingfileName = relationship.Items[id].Target;
                            vmlDrawingfileName = vmlDrawingfileName.Trim(new char[] { '.' });
                            vmlDrawingfileName = vmlDrawingfileName.Trim(new char[] { '/' });
                            vmlDrawingfileName = instance.Workbook.mainDocumentFolderName + "/" + vmlDrawingfileName;

                            byte[] vmlDrawingBuffer = instance.Workbook.inputFileTable[vmlDrawingfileName];

                            string vmlDrawingRelationshipFileName = Util.GetRelationshipFilePath(vmlDrawingfileName);
                            byte[] drawingRelationshipBuffer = instance.Workbook.inputFileTable[vmlDrawingRelationshipFileName];

                            Relationship drawingRelationship = null;

                            if (drawingRelationshipBuffer != null)
                            {
                                drawingRelationship = new Relationship(drawingRelationshipBuffer);
                            }

                            vmlDrawing = new Vml.VmlDrawing(vmlDrawingBuffer, drawingRelationship);
                        }
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "legacyDrawingHF" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        // Same lookup again, for the VML drawing used by headers and footers,
                        // stored separately in vmlDrawingHeaderFooter.
                        string id = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

                        if (id != null)
                        {
                            string vmlFileName = relationship.Items[id].Target;
                            vmlFileName = vmlFileName.Trim(new char[] { '.' });
                            vmlFileName = vmlFileName.Trim(new char[] { '/' });
                            vmlFileName = instance.Workbook.mainDocumentFolderName + "/" + vmlFileName;

                            byte[] vmlBuffer = instance.Workbook.inputFileTable[vmlFileName];

                            string vmlRelationshipFileName = Util.GetRelationshipFilePath(vmlFileName);
                            byte[] vmlRelationshipBuffer = instance.Workbook.inputFileTable[vmlRelationshipFileName];

                            Relationship vmlRelationship = null;

                            if (vmlRelationshipBuffer != null)
                            {
                                vmlRelationship = new Relationship(vmlRelationshipBuffer);
                            }

                            vmlDrawingHeaderFooter = new Vml.VmlDrawing(vmlBuffer, vmlRelationship);
                        }
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        // Keeps the whole extension element as text, so extensions this reader
                        // does not model survive a load and save.
                        extensionList = reader.XmlReader.ReadOuterXml();
                    }
                }
            }
        }

        /// <summary>
        /// Clones the chart sheet
        /// </summary>
        /// <returns>A copy of the current chart sheet</returns>
        public ChartSheet Clone()
        {
            // Starts from a default sheet, so every member that is not copied below keeps its
            // default value.
            ChartSheet chartSheet = new ChartSheet();

            foreach (CustomChartSheetView item in customSheetViews)
            {
                // Each custom view is cloned, so changes to the copy's views do not reach this
                // sheet.
                chartSheet.customSheetViews.Add(item.Clone());
            }

            chartSheet.sheetProperties = sheetProperties.Clone();

            if (sheetProtection != null)
            {
                chartSheet.sheetProtection = sheetProtection.Clone();
            }

            foreach (ChartSheetView item in views)
            {
                chartSheet.views.Add(item.Clone());
            }

            chartSheet.pageSetupSettings = pageSetupSettings.Clone();

            // IDs and buffers are copied in the same order, which keeps the two lists paired by
            // index in the copy.
            foreach (string item in preservedPrinterSettingsIds)
            {
                chartSheet.preservedPrinterSettingsIds.Add(item);
            }

            foreach (byte[] item in preservedPrinterSettingsBuffers)
            {
                // The byte arrays themselves are added, not copied, so both sheets share the same
                // printer settings buffers.
                chartSheet.preservedPrinterSettingsBuffers.Add(item);
            }

            // The relationship object is shared by reference, not cloned.
            chartSheet.relationship = relationship;

            chartSheet.name = name;
            chartSheet.ID = ID;
            chartSheet.visibilityState = visibilityState;
            chartSheet.headerFooterSettings = headerFooterSettings.Clone();
            // Page margins and drawing objects may be null, so they are cloned only when present.
            if (pageMargins != null)
            {
                chartSheet.pageMargins = pageMargins.Clone();
            }
            chartSheet.vmlDrawing = vmlDrawing.Clone();
            chartSheet.vmlDrawingHeaderFooter = vmlDrawingHeaderFooter.Clone();

            if (drawingObjects != null)
            {
                chartSheet.drawingObjects = drawingObjects.Clone();
            }

            chartSheet.extensionList = extensionList;

            return chartSheet;
        }

        /// <summary>
        /// Lets code that holds a Sheet copy it without knowing that it is a chart sheet.
        /// </summary>
        internal override Sheet CloneSheet()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override String ToString()
        {
            // Replaces the stored relationship with a new Relationship object each time the sheet
            // is written.
            relationship = new Relationship();

            // Elements are added in the order the chartsheet schema expects: sheetPr, sheetViews,
            // sheetProtection, customSheetViews, pageMargins, pageSetup, headerFooter, the
            // drawings, then extLst. Changing this order can produce markup that other readers
            // reject.
            string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\" ?>";

            xml += "<chartsheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\">";

            // sheetProperties is serialised first, and the result is tested with IsEmpty, so
            // sheetPr appears only when it has content.
            string sheetPropertiesValue = sheetProperties.ToString();
            if (!ChartSheetProperties.IsEmpty(sheetPropertiesValue))
            {
                xml += sheetPropertiesValue;
            }

            // The sheetViews wrapper is written only when there is at least one view, since an
            // empty list would produce an empty element.
            if (views != null && views.Count > 0)
            {
                xml += "<sheetViews>";

                for (int i = 0; i < views.Count; i++)
                {
                    xml += views[i].ToString();
                }

                xml += "</sheetViews>";
            }

            if (sheetProtection != null)
            {
                xml += sheetProtection.ToString();
            }

            // Same rule as for views: the customSheetViews wrapper is written only when it has
            // children.
            if (customSheetViews.Count > 0)
            {
                xml += "<customSheetViews>";

                for (int i = 0; i < customSheetViews.Count; i++)
                {
                    xml += customSheetViews[i].ToString();
                }

                xml += "</customSheetViews>";
            }

            if (pageMargins != null)
            {
                xml += pageMargins.ToString();
            }

            // Page setup and header/footer are written through the same serialise-then-test
            // pattern as sheetPr.
            string pageSetupSettingsValue = pageSetupSettings.ToString();
            if (!ChartSheetPageSetupSettings.IsEmpty(pageSetupSettingsValue))
            {
                xml += pageSetupSettingsValue;
            }

            string headerFooterSettingsValue = headerFooterSettings.ToString();
            if (!HeaderFooterSettings.IsEmpty(headerFooterSettingsValue))
            {
                xml += headerFooterSettingsValue;
            }

            if (drawingObjects != null)
            {
                // Uses the stored reference ID when one exists; otherwise it builds one from the
                // object's hash code, so a hash of 12345 gives "rId12345". The r:id written here
                // must match an entry in the sheet's relationship part for the drawing to be
                // found.
                xml += "<drawing r:id=\"" + (drawingReference != null ? drawingReference : "rId" + drawingObjects.GetHashCode().ToString()) + "\"/>";
            }

            // The legacy drawing element is written only when the VML drawing has content, not
            // merely when the object exists.
            if (vmlDrawing.Content.Count > 0)
            {
                xml += "<legacyDrawing r:id=\"" + (vmlDrawingReference != null ? vmlDrawingReference : "rId" + vmlDrawing.GetHashCode().ToString()) + "\"/>";
            }

            if (vmlDrawingHeaderFooter.Content.Count > 0)
            {
                // Header/footer VML drawing follows the same rule, with its own stored reference
                // ID and the same hash-code fallback.
                xml += "<legacyDrawingHF r:id=\"" + (vmlDrawingHeaderFooterReference != null ? vmlDrawingHeaderFooterReference : "rId" + vmlDrawingHeaderFooter.GetHashCode().ToString()) + "\"/>";
            }

            // A null or empty string means there was no extLst, so nothing is added.
            if (extensionList != null && extensionList.Length > 0)
            {
                xml += extensionList;
            }

            xml += "</chartsheet>";

            return xml;
        }

        /// <summary>
        /// Returns the live list, so callers add or remove custom views directly, and ToString
        /// writes what the list holds at that moment.
        /// </summary>
        public IList<CustomChartSheetView> CustomSheetViews
        {
            get { return customSheetViews; }
        }

        /// <summary>
        /// Gets or sets the sheet tab color
        /// </summary>
        public SheetTabColor SheetTabColor
        {
            // Stored in the sheet properties and written inside sheetPr, so setting a colour can
            // make sheetPr non-empty and cause it to be written.
            get { return sheetProperties.SheetTabColor; }
            set { sheetProperties.SheetTabColor = value; }
        }

        /// <summary>
        /// Gets or sets the code name
        /// </summary>
        public string CodeName
        {
            // Code name is also kept in the sheet properties and written in sheetPr.
            get { return sheetProperties.CodeName; }
            set { sheetProperties.CodeName = value; }
        }

        /// <summary>
        /// Gets or sets published
        /// </summary>
        public bool Published
        {
            // Published flag is also kept in the sheet properties and written in sheetPr.
            get { return sheetProperties.Published; }
            set { sheetProperties.Published = value; }
        }

        /// <summary>
        /// Gets or sets the sheet protection
        /// </summary>
        public ChartSheetProtection SheetProtection
        {
            // Setting null removes the sheetProtection element from the next ToString output.
            get { return sheetProtection; }
            set { sheetProtection = value; }
        }

        /// <summary>
        /// Live list, like CustomSheetViews; an empty list means no sheetViews element is written.
        /// </summary>
        public IList<ChartSheetView> Views
        {
            get { return views; }
        }

        /// <summary>
        /// Gets page setup settings
        /// </summary>
        public ChartSheetPageSetupSettings PageSetupSettings
        {
            // No setter: callers change the settings on this instance, and ToString writes
            // pageSetup only when those settings serialise to something non-empty.
            get { return pageSetupSettings; }
        }
	}
}
