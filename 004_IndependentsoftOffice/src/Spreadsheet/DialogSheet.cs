using Independentsoft.Office.Spreadsheet.Drawing;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Independentsoft.Office.Vml;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents a spreadsheet dialog sheet.
    /// </summary>
    public class DialogSheet : Sheet
    {
        /// <summary>
        /// Custom views are collected in document order while parsing and written back in the same
        /// order inside one customSheetViews element.
        /// </summary>
        private IList<CustomSheetView> customSheetViews = new List<CustomSheetView>();
        /// <summary>
        /// Page setup, sheet format and sheet properties are never null, so Clone and ToString call
        /// them without checks; an empty result is dropped from the output instead.
        /// </summary>
        private PageSetupSettings pageSetupSettings = new PageSetupSettings();
        /// <summary>
        /// Print options and sheet protection stay null unless the part contains them, and null
        /// means the element is not written.
        /// </summary>
        private PrintOptions printOptions;
        private SheetFormatProperties sheetFormatProperties = new SheetFormatProperties();
        private SheetProperties sheetProperties = new SheetProperties();
        private SheetProtection sheetProtection;
        /// <summary>
        /// Raw extLst markup kept verbatim so extensions the library does not model still
        /// round-trip.
        /// </summary>
        private string extensionList;

        /// <summary>
        /// Each sheetView is parsed into this list; an empty list means no sheetViews element is
        /// emitted.
        /// </summary>
        private IList<SheetView> views = new List<SheetView>();

        /// <summary>
        /// Default constructor.
        /// </summary>
        public DialogSheet()
        {
        }

        /// <summary>
        /// Creates a new instance of DialogSheet class with specified name.
        /// </summary>
        /// <param name="name">The name of the sheet. The maximum sheet name is 31 characters.</param>
        public DialogSheet(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Used when loading a package: the relationship holds the sheet's own rels, which the
        /// drawing references are resolved against.
        /// </summary>
        internal DialogSheet(byte[] buffer, Relationship relationship)
        {
            this.relationship = relationship;
            Parse(buffer);
        }

        /// <summary>
        /// Reads the dialogsheet part in one forward pass; each recognised child element replaces
        /// the matching field, so a repeated element keeps only its last occurrence.
        /// </summary>
        private void Parse(byte[] buffer)
        {
            // The shared instance gives access to the workbook's input file table, from which
            // drawing parts and their rels are looked up by path.
            SharedSpreadsheet instance = SharedSpreadsheet.GetInstance();

            using (MemoryStream stream = new MemoryStream(buffer))
            {
                InternalXmlReader reader = new InternalXmlReader(stream);

                while (reader.XmlReader.Read())
                {
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "headerFooter" &&
                        reader.XmlReader.NamespaceURI == Util.S)
                    {
                        this.headerFooterSettings = new HeaderFooterSettings(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sheetPr" &&
                        reader.XmlReader.NamespaceURI == Util.S)
                    {
                        this.sheetProperties = new SheetProperties(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customSheetViews" &&
                             reader.XmlReader.NamespaceURI == Util.S)
                    {
                        // Loops from the customSheetViews start tag until its end tag, advancing
                        // one node at a time; it relies on CustomSheetView leaving the reader
                        // inside the container.
                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "customSheetView" &&
                                reader.XmlReader.NamespaceURI == Util.S)
                            {
                                CustomSheetView customSheetView = new CustomSheetView(reader);
                                this.customSheetViews.Add(customSheetView);
                            }

                            // An empty customSheetViews element also ends the loop at once, so no
                            // views are read from it.
                            if (reader.XmlReader.LocalName == "customSheetViews" && reader.XmlReader.NamespaceURI == Util.S &&
                                (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sheetProtection" &&
                             reader.XmlReader.NamespaceURI == Util.S)
                    {
                        sheetProtection = new SheetProtection(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sheetFormatPr" &&
                             reader.XmlReader.NamespaceURI == Util.S)
                    {
                        sheetFormatProperties = new SheetFormatProperties(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pageSetup" &&
                             reader.XmlReader.NamespaceURI == Util.S)
                    {
                        pageSetupSettings = new PageSetupSettings(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "printOptions" &&
                             reader.XmlReader.NamespaceURI == Util.S)
                    {
                        printOptions = new PrintOptions(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pageMargins" &&
                             reader.XmlReader.NamespaceURI == Util.S)
                    {
                        this.pageMargins = new PageMargins(reader);
                    }
                    else if (reader.XmlReader.IsStartElement() && !reader.XmlReader.IsEmptyElement &&
                             reader.XmlReader.LocalName == "sheetViews" && reader.XmlReader.NamespaceURI == Util.S)
                    {
                        while (true)
                        {
                            if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sheetView" &&
                                reader.XmlReader.NamespaceURI == Util.S)
                            {
                                SheetView view = new SheetView(reader);
                                this.views.Add(view);
                            }

                            if (reader.XmlReader.LocalName == "sheetViews" && reader.XmlReader.NamespaceURI == Util.S &&
                                (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.XmlReader.Read();
                        }
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "drawing" &&
                             reader.XmlReader.NamespaceURI == Util.S)
                    {
                        // Only the relationship-namespace id is read; a drawing without it is
                        // ignored and drawingObjects keeps its previous value.
                        string id = reader.XmlReader.GetAttribute("id",
                            "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

                        if (id != null)
                        {
                            // The relationship target is relative to the sheet; leading or
                            // trailing dots and slashes are stripped and the main document folder
                            // is prefixed. For example "../drawings/drawing1.xml" becomes
                            // "drawings/drawing1.xml" under that folder.
                            string target = relationship.Items[id].Target;
                            target = target.Trim(new char[] { '.' });
                            target = target.Trim(new char[] { '/' });
                            target = instance.Workbook.mainDocumentFolderName + "/" + target;

                            byte[] drawingBuffer = instance.Workbook.inputFileTable[target];

                            // The drawing's own rels part is optional; when absent the drawing is
                            // built with a null relationship.
                            string drawingRelationshipFileName = Util.GetRelationshipFilePath(target);
                            byte[] drawingRelationshipBuffer =
                                instance.Workbook.inputFileTable[drawingRelationshipFileName];

                            Relationship drawingRelationship = null;
                            if (drawingRelationshipBuffer != null)
                            {
                                drawingRelationship = new Relationship(drawingRelationshipBuffer);
                            }

                            this.drawingObjects = new DrawingObjects(drawingBuffer, drawingRelationship);
                        }
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "legacyDrawing" &&
                             reader.XmlReader.NamespaceURI == Util.S)
                    {
                        string id = reader.XmlReader.GetAttribute("id",
                            "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

                        if (id != null)
                        {
                            string target = relationship.Items[id].Target;
                            target = target.Trim(new char[] { '.' });
                            target = target.Trim(new char[] { '/' });
                            target = instance.Workbook.mainDocumentFolderName + "/" + target;

                            byte[] drawingBuffer = instance.Workbook.inputFileTable[target];

                            string drawingRelationshipFileName = Util.GetRelationshipFilePath(target);
                            byte[] drawingRelationshipBuffer =
                                instance.Workbook.inputFileTable[drawingRelationshipFileName];

                            Relationship drawingRelationship = null;
                            if (drawingRelationshipBuffer != null)
                            {
                                drawingRelationship = new Relationship(drawingRelationshipBuffer);
                            }

                            this.vmlDrawing = new VmlDrawing(drawingBuffer, drawingRelationship);
                        }
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "legacyDrawingHF" &&
                             reader.XmlReader.NamespaceURI == Util.S)
                    {
                        string id = reader.XmlReader.GetAttribute("id",
                            "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

                        if (id != null)
                        {
                            string target = relationship.Items[id].Target;
                            target = target.Trim(new char[] { '.' });
                            target = target.Trim(new char[] { '/' });
                            target = instance.Workbook.mainDocumentFolderName + "/" + target;

                            byte[] drawingBuffer = instance.Workbook.inputFileTable[target];

                            string drawingRelationshipFileName = Util.GetRelationshipFilePath(target);
                            byte[] drawingRelationshipBuffer =
                                instance.Workbook.inputFileTable[drawingRelationshipFileName];

                            Relationship drawingRelationship = null;
                            if (drawingRelationshipBuffer != null)
                            {
                                drawingRelationship = new Relationship(drawingRelationshipBuffer);
                            }

                            this.vmlDrawingHeaderFooter = new VmlDrawing(drawingBuffer, drawingRelationship);
                        }
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extLst" &&
                             reader.XmlReader.NamespaceURI == Util.S)
                    {
                        // ReadOuterXml moves the reader past extLst, so the following Read in the
                        // outer loop continues after it.
                        this.extensionList = reader.XmlReader.ReadOuterXml();
                    }
                }
            }
        }

        /// <summary>
        /// Creates a new copy of the existing DialogSheet.
        /// </summary>
        /// <returns>DialogSheet</returns>
        public DialogSheet Clone()
        {
            DialogSheet clone = new DialogSheet();

            foreach (CustomSheetView customSheetView in this.customSheetViews)
            {
                clone.customSheetViews.Add(customSheetView.Clone());
            }

            // Page setup, format and properties are copied unconditionally because they are never
            // null.
            clone.pageSetupSettings = this.pageSetupSettings.Clone();

            if (this.printOptions != null)
            {
                clone.printOptions = this.printOptions.Clone();
            }

            clone.sheetFormatProperties = this.sheetFormatProperties.Clone();
            clone.sheetProperties = this.sheetProperties.Clone();

            if (this.sheetProtection != null)
            {
                clone.sheetProtection = this.sheetProtection.Clone();
            }

            foreach (SheetView item in this.views)
            {
                clone.views.Add(item.Clone());
            }

            if (this.printOptions != null)
            {
                clone.printOptions = this.printOptions.Clone();
            }

            // The relationship is shared rather than copied; ToString replaces it with a new one,
            // so sharing does not carry state between writes.
            clone.relationship = this.relationship;
            clone.name = this.name;
            clone.ID = this.ID;
            clone.visibilityState = this.visibilityState;
            clone.headerFooterSettings = this.headerFooterSettings.Clone();

            if (this.pageMargins != null)
            {
                clone.pageMargins = this.pageMargins.Clone();
            }

            // Both VML drawings are cloned without a null check, so they are expected to be set
            // before cloning.
            clone.vmlDrawing = this.vmlDrawing.Clone();
            clone.vmlDrawingHeaderFooter = this.vmlDrawingHeaderFooter.Clone();

            if (this.drawingObjects != null)
            {
                clone.drawingObjects = this.drawingObjects.Clone();
            }

            clone.extensionList = this.extensionList;

            return clone;
        }

        internal override Sheet CloneSheet()
        {
            return this.Clone();
        }

        /// <summary>
        /// Returns a string that represents the DialogSheet.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Resets the relationship on every call, so calling ToString discards relationships
            // parsed from the source part.
            relationship = new Relationship();

            string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\" ?>";
            xml +=
                "<dialogsheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\">";

            string sheetPropertiesString = sheetProperties.ToString();
            // Property sets that serialize to nothing are left out rather than written as empty
            // elements.
            if (!SheetProperties.IsEmpty(sheetPropertiesString))
            {
                xml += sheetPropertiesString;
            }

            if (views != null && views.Count > 0)
            {
                xml += "<sheetViews>";

                for (int i = 0; i < this.views.Count; i++)
                {
                    xml += this.views[i].ToString();
                }

                xml += "</sheetViews>";
            }

            string sheetFormatPropertiesString = this.sheetFormatProperties.ToString();
            if (!SheetFormatProperties.IsEmpty(sheetFormatPropertiesString))
            {
                xml += sheetFormatPropertiesString;
            }

            if (this.sheetProtection != null)
            {
                xml += this.sheetProtection.ToString();
            }

            if (this.customSheetViews.Count > 0)
            {
                xml += "<customSheetViews>";

                for (int i = 0; i < this.customSheetViews.Count; i++)
                {
                    // Each custom view is concatenated through its own ToString.
                    xml += customSheetViews[i];
                }

                xml += "</customSheetViews>";
            }

            if (this.printOptions != null)
            {
                xml += this.printOptions.ToString();
            }

            if (this.pageMargins != null)
            {
                xml += this.pageMargins.ToString();
            }

            string pageSetupSettingsString = this.pageSetupSettings.ToString();
            if (!Independentsoft.Office.Spreadsheet.PageSetupSettings.IsEmpty(pageSetupSettingsString))
            {
                xml += pageSetupSettingsString;
            }

            string headerFooterSettingsString = this.headerFooterSettings.ToString();
            if (!Independentsoft.Office.Spreadsheet.HeaderFooterSettings.IsEmpty(headerFooterSettingsString))
            {
                xml += headerFooterSettingsString;
            }

            // A stored drawing reference is reused when present; otherwise an id is formed from
            // the object's hash code, such as "rId" followed by that number, which must match the
            // id the rels writer produces.
            if (this.drawingObjects != null)
            {
                xml += "<drawing r:id=\"" +
                       (this.drawingReference != null
                           ? this.drawingReference
                           : "rId" + this.drawingObjects.GetHashCode()) +
                       "\"/>";
            }

            // Legacy drawings are written only when their VML has content, so an empty drawing
            // produces no element or reference.
            if (this.vmlDrawing.Content.Count > 0)
            {
                xml += "<legacyDrawing r:id=\"" +
                       (this.vmlDrawingReference != null
                           ? this.vmlDrawingReference
                           : "rId" + this.vmlDrawing.GetHashCode()) +
                       "\"/>";
            }

            if (this.vmlDrawingHeaderFooter.Content.Count > 0)
            {
                xml += "<legacyDrawingHF r:id=\"" +
                       (this.vmlDrawingHeaderFooterReference != null
                           ? this.vmlDrawingHeaderFooterReference
                           : "rId" + this.vmlDrawingHeaderFooter.GetHashCode()) +
                       "\"/>";
            }

            // Extension markup is appended last, as the schema places extLst at the end.
            if (extensionList != null && extensionList.Length > 0)
            {
                xml += extensionList;
            }

            xml += "</dialogsheet>";

            return xml;
        }

        /// <summary>
        /// Gets a list of custom views of the dialog sheet.
        /// </summary>
        public IList<CustomSheetView> CustomSheetViews
        {
            get { return this.customSheetViews; }
        }

        /// <summary>
        /// Gets the page setup settings of the dialog sheet.
        /// </summary>
        public PageSetupSettings PageSetupSettings
        {
            get { return this.pageSetupSettings; }
        }

        /// <summary>
        /// Gets or sets the print options of the dialog sheet.
        /// </summary>
        public PrintOptions PrintOptions
        {
            get { return this.printOptions; }

            set { this.printOptions = value; }
        }

        /// <summary>
        /// Gets or sets the base column width, in characters.
        /// </summary>
        public int BaseColumnWidth
        {
            // Sheet format values are stored in sheetFormatProperties, so these properties and the
            // sheetFormatPr element always agree.
            get { return this.sheetFormatProperties.BaseColumnWidth; }

            set { this.sheetFormatProperties.BaseColumnWidth = value; }
        }

        /// <summary>
        /// Gets or sets the custom height of the dialog sheet.
        /// </summary>
        public int CustomHeight
        {
            get { return this.sheetFormatProperties.CustomHeight; }

            set { this.sheetFormatProperties.CustomHeight = value; }
        }

        /// <summary>
        /// Gets or sets the width, in characters, of columns on the dialog sheet which do not have any col element defined with a specific width.
        /// </summary>
        public double DefaultColumnWidth
        {
            get { return this.sheetFormatProperties.DefaultColumnWidth; }

            set { this.sheetFormatProperties.DefaultColumnWidth = value; }
        }

        /// <summary>
        /// Gets or sets the height, in points, of all rows on the sheet that do not have a row element explicitly defined. 
        /// </summary>
        public double DefaultRowHeight
        {
            get { return this.sheetFormatProperties.DefaultRowHeight; }

            set { this.sheetFormatProperties.DefaultRowHeight = value; }
        }

        /// <summary>
        /// Gets or sets the highest level of outlining for columns along the dialog sheet.
        /// </summary>
        public int OutlineLevelColumn
        {
            get { return this.sheetFormatProperties.OutlineLevelColumn; }

            set { this.sheetFormatProperties.OutlineLevelColumn = value; }
        }

        /// <summary>
        /// Gets or sets the highest level of outlining for all rows in the current dialog sheet.
        /// </summary>
        public int OutlineLevelRow
        {
            get { return this.sheetFormatProperties.OutlineLevelRow; }

            set { this.sheetFormatProperties.OutlineLevelRow = value; }
        }


        /// <summary>
        /// Gets or sets a flag indicating on versions of Excel prior to Excel 12, if a bottom border should be showed with a thick line weight if a cell has a border for its bottom edge.
        /// </summary>
        public bool HasThickBottomBorder
        {
            get { return this.sheetFormatProperties.HasThickBottomBorder; }

            set { this.sheetFormatProperties.HasThickBottomBorder = value; }
        }

        /// <summary>
        /// Gets or sets a flag indicating on versions of Excel prior to Excel 12, if a top border should be showed with a thick line weight if a cell has a border for its top edge.
        /// </summary>
        public bool HasThickTopBorder
        {
            get { return this.sheetFormatProperties.HasThickTopBorder; }

            set { this.sheetFormatProperties.HasThickTopBorder = value; }
        }

        /// <summary>
        /// Gets or sets a flag indicating whether columns or rows are hidden by default.
        /// </summary>
        public bool HiddenByDefault
        {
            get { return this.sheetFormatProperties.HiddenByDefault; }

            set { this.sheetFormatProperties.HiddenByDefault = value; }
        }

        /// <summary>
        /// Gets or sets the protection settings of the current dialog sheet.
        /// </summary>
        public SheetProtection SheetProtection
        {
            get { return this.sheetProtection; }

            set { this.sheetProtection = value; }
        }

        /// <summary>
        /// Gets list of sheet's views.
        /// </summary>
        public IList<SheetView> Views
        {
            get { return views; }
        }

        /// <summary>
        /// Gets the outline properties of the current dialog sheet.
        /// </summary>
        public OutlineProperties OutlineProperties
        {
            get { return this.sheetProperties.OutlineProperties; }
        }


        /// <summary>
        /// Gets the page setup properties of the current dialog sheet.
        /// </summary>
        public PageSetupProperties PageSetupProperties
        {
            get { return this.sheetProperties.PageSetupProperties; }
        }

        /// <summary>
        /// Gets or sets the sheet tab color.
        /// </summary>
        public SheetTabColor SheetTabColor
        {
            // Sheet-level flags and identifiers are forwarded to sheetProperties, which is written
            // as sheetPr.
            get { return this.sheetProperties.SheetTabColor; }

            set { this.sheetProperties.SheetTabColor = value; }
        }

        /// <summary>
        /// Gets or sets the code name of this dialog sheet. 
        /// </summary>
        public string CodeName
        {
            get { return this.sheetProperties.CodeName; }

            set { this.sheetProperties.CodeName = value; }
        }

        /// <summary>
        /// Gets or sets a flag indicating whether conditional formatting calculations are evaluated. 
        /// </summary>
        public bool EnableConditionalFormattingCalculations
        {
            get { return this.sheetProperties.EnableConditionalFormattingCalculations; }

            set { this.sheetProperties.EnableConditionalFormattingCalculations = value; }
        }

        /// <summary>
        /// Gets or sets a flag indicating whether the dialog sheet is in filter mode.
        /// </summary>
        public bool FilterMode
        {
            get { return this.sheetProperties.FilterMode; }

            set { this.sheetProperties.FilterMode = value; }
        }

        /// <summary>
        /// Gets or sets a flag indicating whether the dialog sheet has been published.
        /// </summary>
        public bool Published
        {
            get { return this.sheetProperties.Published; }

            set { this.sheetProperties.Published = value; }
        }

        /// <summary>
        /// Gets or sets a flag indicating whether scrolling for a sheet is to be synchronized between horizontal and vertical.
        /// </summary>
        public bool SyncHorizontal
        {
            get { return this.sheetProperties.SyncHorizontal; }

            set { this.sheetProperties.SyncHorizontal = value; }
        }

        /// <summary>
        /// Gets or sets reference of the filename that determines the filename to synchronize with.
        /// </summary>
        public string SyncReference
        {
            get { return this.sheetProperties.SyncReference; }

            set { this.sheetProperties.SyncReference = value; }
        }

        /// <summary>
        /// Gets or sets a flag indicating whether scrolling for a sheet is to be synchronized between vertical and horizontal.
        /// </summary>
        public bool SyncVertical
        {
            get { return this.sheetProperties.SyncVertical; }

            set { this.sheetProperties.SyncVertical = value; }
        }

        /// <summary>
        /// Gets or sets a flag indicating whether a user has entered data within a range of cells and any property associated with that cell.
        /// </summary>
        public bool TransitionFormulaEntry
        {
            get { return this.sheetProperties.TransitionFormulaEntry; }

            set { this.sheetProperties.TransitionFormulaEntry = value; }
        }

        /// <summary>
        /// Gets or sets a flag indicating whether a user has enabled transition formula evaluation.
        /// </summary>
        public bool TransitionFormulaEvaluation
        {
            get { return this.sheetProperties.TransitionFormulaEvaluation; }

            set { this.sheetProperties.TransitionFormulaEvaluation = value; }
        }
    }
}
