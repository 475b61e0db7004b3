/*
 * Holds the workbook-level options of a spreadsheet's workbookPr element, reading them from an XML
 * reader and writing them back as one self-closing element string. The internal constructor takes
 * the attributes of the element the reader is positioned on and converts each through
 * SpreadsheetEnumUtil or int.Parse. It then advances the reader to the end of that element. Most
 * options live in nullable fields, so an option never read or set stays null and is left out of
 * ToString, while its public property reports a fixed default. IsEmpty recognises the string
 * ToString produces when nothing is set, and Clone gives an independent copy.
 */
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;

namespace Independentsoft.Office.Spreadsheet
{  
	public class WorkbookProperties
	{
        /// <summary>
        /// Nullable flags: null means the attribute was absent and nothing was assigned, and only
        /// non-null ones are written by ToString.
        /// </summary>
        private bool? allowRefreshQuery;
        private bool? autoCompressPictures; 
        private bool? createBackupFile;
        private bool? checkCompatibilityOnSave;
        private string codeName;
        private bool? date1904;
        private bool? filterPrivacy;
        private bool? hidePivotFieldList;
        private bool? promptedSolutions;
        private bool? publishItems;
        private bool? refreshAllConnectionsOnOpen;
        private bool? saveExternalLinkValues;
        private bool? showBorderUnselectedTables;
        private bool? showInkAnnotations;
        /// <summary>
        /// Nullable like the flags; Parse fills it from attribute text and ToString turns it back
        /// into text through SpreadsheetEnumUtil.
        /// </summary>
        private ObjectDisplayType? showObjects;
        private bool? showPivotChartFilter; 
        /// <summary>
        /// -1 marks the theme version as unset. ToString writes it only when it is greater than -1,
        /// so 0 is written but any negative value is omitted.
        /// </summary>
        private int defaultThemeVersion = -1;
        /// <summary>
        /// None means no updateLinks attribute. This field is not nullable, so None plays the role
        /// that null plays for the other options.
        /// </summary>
        private UpdateLinksType updateLinksType = UpdateLinksType.None;       
        /// <summary>
        /// True when the object was built from parsed XML; the public constructor leaves it false
        /// and Clone carries it over.
        /// </summary>
        internal bool present;

        public WorkbookProperties()
        {           
        }

        /// <summary>
        /// Expects the reader to sit on the workbookPr start element. It returns with the reader on
        /// that element's end tag, or still on the element itself when it is self-closing.
        /// </summary>
        internal WorkbookProperties(InternalXmlReader reader)
        {
            this.present = true;
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string mainElement = "workbookPr";
           
            // All attributes are read before the reader moves, because GetAttribute reads from the
            // current node and the loop at the end walks away from it.
            string allowRefreshQueryText = reader.XmlReader.GetAttribute("allowRefreshQuery");
            string autoCompressPicturesText = reader.XmlReader.GetAttribute("autoCompressPictures");
            string backupFileText = reader.XmlReader.GetAttribute("backupFile");
            string checkCompatibilityText = reader.XmlReader.GetAttribute("checkCompatibility");
            string codeNameText = reader.XmlReader.GetAttribute("codeName");
            string date1904Text = reader.XmlReader.GetAttribute("date1904");
            string defaultThemeVersionText = reader.XmlReader.GetAttribute("defaultThemeVersion");
            string filterPrivacyText = reader.XmlReader.GetAttribute("filterPrivacy");
            string hidePivotFieldListText = reader.XmlReader.GetAttribute("hidePivotFieldList");
            string promptedSolutionsText = reader.XmlReader.GetAttribute("promptedSolutions");
            string publishItemsText = reader.XmlReader.GetAttribute("publishItems");
            string refreshAllConnectionsText = reader.XmlReader.GetAttribute("refreshAllConnections");
            string saveExternalLinkValuesText = reader.XmlReader.GetAttribute("saveExternalLinkValues");
            string showBorderUnselectedTablesText = reader.XmlReader.GetAttribute("showBorderUnselectedTables");
            string showInkAnnotationText = reader.XmlReader.GetAttribute("showInkAnnotation");
            string showObjectsText = reader.XmlReader.GetAttribute("showObjects");
            string showPivotChartFilterText = reader.XmlReader.GetAttribute("showPivotChartFilter");
            string updateLinksText = reader.XmlReader.GetAttribute("updateLinks");

            // A missing (null) or empty attribute is ignored and the field stays null. The same
            // test guards every option below except codeName.
            if (allowRefreshQueryText != null && allowRefreshQueryText.Length > 0)
            {
                allowRefreshQuery = SpreadsheetEnumUtil.ParseBoolean(allowRefreshQueryText);
            }
            
            if (autoCompressPicturesText != null && autoCompressPicturesText.Length > 0)
            {
                autoCompressPictures = SpreadsheetEnumUtil.ParseBoolean(autoCompressPicturesText);
            }
            
            if (backupFileText != null && backupFileText.Length > 0)
            {
                createBackupFile = SpreadsheetEnumUtil.ParseBoolean(backupFileText);
            }
            
            if (checkCompatibilityText != null && checkCompatibilityText.Length > 0)
            {
                checkCompatibilityOnSave = SpreadsheetEnumUtil.ParseBoolean(checkCompatibilityText);
            }

            // Only null is checked here, so an empty codeName is kept and later written back as
            // codeName="".
            if (codeNameText != null)
            {
                codeName = codeNameText;
            }

            if (date1904Text != null && date1904Text.Length > 0)
            {
                date1904 = SpreadsheetEnumUtil.ParseBoolean(date1904Text);
            }

            // int.Parse throws for text that is not a whole number or does not fit an int, so bad
            // text ends the parse with an exception instead of being skipped.
            if (defaultThemeVersionText != null && defaultThemeVersionText.Length > 0)
            {
                defaultThemeVersion = int.Parse(defaultThemeVersionText);
            }
         
            if (filterPrivacyText != null && filterPrivacyText.Length > 0)
            {
                filterPrivacy = SpreadsheetEnumUtil.ParseBoolean(filterPrivacyText);
            }
                       
            if (publishItemsText != null && publishItemsText.Length > 0)
            {
                publishItems = SpreadsheetEnumUtil.ParseBoolean(publishItemsText);
            }
            
            if (hidePivotFieldListText != null && hidePivotFieldListText.Length > 0)
            {
                hidePivotFieldList = SpreadsheetEnumUtil.ParseBoolean(hidePivotFieldListText);
            }
                        
            if (promptedSolutionsText != null && promptedSolutionsText.Length > 0)
            {
                promptedSolutions = SpreadsheetEnumUtil.ParseBoolean(promptedSolutionsText);
            }

            if (refreshAllConnectionsText != null && refreshAllConnectionsText.Length > 0)
            {
                refreshAllConnectionsOnOpen = SpreadsheetEnumUtil.ParseBoolean(refreshAllConnectionsText);
            }
            
            if (saveExternalLinkValuesText != null && saveExternalLinkValuesText.Length > 0)
            {
                saveExternalLinkValues = SpreadsheetEnumUtil.ParseBoolean(saveExternalLinkValuesText);
            }
                       
            if (showBorderUnselectedTablesText != null && showBorderUnselectedTablesText.Length > 0)
            {
                showBorderUnselectedTables = SpreadsheetEnumUtil.ParseBoolean(showBorderUnselectedTablesText);
            }
            
            if (showInkAnnotationText != null && showInkAnnotationText.Length > 0)
            {
                showInkAnnotations = SpreadsheetEnumUtil.ParseBoolean(showInkAnnotationText);
            }

            // The string overload of ParseObjectDisplayType maps the attribute text to the enum;
            // ToString uses the enum overload to go back.
            if (showObjectsText != null && showObjectsText.Length > 0)
            {
                showObjects = SpreadsheetEnumUtil.ParseObjectDisplayType(showObjectsText);
            }
                        
            if (showPivotChartFilterText != null && showPivotChartFilterText.Length > 0)
            {
                showPivotChartFilter = SpreadsheetEnumUtil.ParseBoolean(showPivotChartFilterText);
            }

            // On success the parsed value replaces the None default, which makes ToString emit
            // updateLinks again.
            if (updateLinksText != null && updateLinksText.Length > 0)
            {
                updateLinksType =  SpreadsheetEnumUtil.ParseUpdateLinksType(updateLinksText);
            }

            // Skips any child content. The loop stops on the workbookPr end tag in the Util.S
            // namespace, or at once if the current element is self-closing, and leaves the reader
            // there for the caller.
            while (true) 
            {
                if (reader.XmlReader.LocalName == mainElement && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies every field, including present. All of them are values or strings, so later
        /// changes to the copy do not reach the original.
        /// </summary>
        public WorkbookProperties Clone()
        {
            WorkbookProperties copy = new WorkbookProperties();
            copy.allowRefreshQuery = this.allowRefreshQuery;
            copy.autoCompressPictures = this.autoCompressPictures;
            copy.createBackupFile = this.createBackupFile;
            copy.checkCompatibilityOnSave = this.checkCompatibilityOnSave;
            copy.codeName = this.codeName;
            copy.present = this.present;
            copy.date1904 = this.date1904;
            copy.defaultThemeVersion = this.defaultThemeVersion;
            copy.filterPrivacy = this.filterPrivacy;
            copy.hidePivotFieldList = this.hidePivotFieldList;
            copy.promptedSolutions = this.promptedSolutions;
            copy.publishItems = this.publishItems;
            copy.refreshAllConnectionsOnOpen = this.refreshAllConnectionsOnOpen;
            copy.saveExternalLinkValues = this.saveExternalLinkValues;
            copy.showBorderUnselectedTables = this.showBorderUnselectedTables;
            copy.showInkAnnotations = this.showInkAnnotations;
            copy.showObjects = this.showObjects;
            copy.showPivotChartFilter = this.showPivotChartFilter;
            copy.updateLinksType = this.updateLinksType;

            return copy;
        }

        /// <summary>
        /// Appends each set option in a fixed order, writing booleans as "1" or "0". For example,
        /// with only Date1904 = true and DefaultThemeVersion = 3 set, the result is &lt;workbookPr
        /// date1904="1" defaultThemeVersion="3"/&gt;.
        /// </summary>
        public override string ToString()
        {
            string text = "";

            if (date1904.HasValue)
            { 
                text = text + " date1904=\"" + (date1904.Value ? "1" : "0") + "\"";
            }

            if (showObjects.HasValue)
            {
                // Here ParseObjectDisplayType is called with the enum value and turns it back into
                // attribute text.
                text = text + " showObjects=\"" + SpreadsheetEnumUtil.ParseObjectDisplayType(showObjects.Value) + "\"";
            }

            if (showBorderUnselectedTables.HasValue)
            { 
                text = text + " showBorderUnselectedTables=\"" + (showBorderUnselectedTables.Value ? "1" : "0") + "\"";
            }

            if (filterPrivacy.HasValue)
            {
                text = text + " filterPrivacy=\"" + (filterPrivacy.Value ? "1" : "0") + "\"";
            }

            if (publishItems.HasValue)
            {
                text = text + " publishItems=\"" + (publishItems.Value ? "1" : "0") + "\"";
            }

            if (promptedSolutions.HasValue)
            {
                text = text + " promptedSolutions=\"" + (promptedSolutions.Value ? "1" : "0") + "\"";
            }

            if (showInkAnnotations.HasValue)
            {
                // The attribute name is the singular showInkAnnotation, the same name Parse reads,
                // so a parsed value round-trips.
                text = text + " showInkAnnotation=\"" + (showInkAnnotations.Value ? "1" : "0") + "\"";
            }

            if (createBackupFile.HasValue)
            {
                text = text + " backupFile=\"" + (createBackupFile.Value ? "1" : "0") + "\"";
            }

            if (saveExternalLinkValues.HasValue)
            {
                text = text + " saveExternalLinkValues=\"" + (saveExternalLinkValues.Value ? "1" : "0") + "\"";
            }

            // Compared with None rather than tested with HasValue, because this field is not
            // nullable.
            if (updateLinksType != UpdateLinksType.None)
            {
                text = text + " updateLinks=\"" + SpreadsheetEnumUtil.ParseUpdateLinksType(updateLinksType) + "\"";
            }

            if (codeName != null)
            {
                // codeName is the only free text in the element, so it goes through
                // Util.EncodeEscapeCharacters before being placed inside the quotes.
                text = text + " codeName=\"" + Util.EncodeEscapeCharacters(codeName) + "\"";
            }

            if (hidePivotFieldList.HasValue)
            {
                text = text + " hidePivotFieldList=\"" + (hidePivotFieldList.Value ? "1" : "0") + "\"";
            }

            if (showPivotChartFilter.HasValue)
            {
                text = text + " showPivotChartFilter=\"" + (showPivotChartFilter.Value ? "1" : "0") + "\"";
            }

            if (allowRefreshQuery.HasValue)
            {
                text = text + " allowRefreshQuery=\"" + (allowRefreshQuery.Value ? "1" : "0") + "\"";
            }

            if (checkCompatibilityOnSave.HasValue)
            {
                text = text + " checkCompatibility=\"" + (checkCompatibilityOnSave.Value ? "1" : "0") + "\"";
            }

            if (autoCompressPictures.HasValue)
            {
                text = text + " autoCompressPictures=\"" + (autoCompressPictures.Value ? "1" : "0") + "\"";
            }

            if (refreshAllConnectionsOnOpen.HasValue)
            {
                text = text + " refreshAllConnections=\"" + (refreshAllConnectionsOnOpen.Value ? "1" : "0") + "\"";
            }

            // Strictly greater than -1, so 0 is emitted while -1 and below are not.
            if (defaultThemeVersion > -1)
            {
                text = text + " defaultThemeVersion=\"" + defaultThemeVersion.ToString() + "\"";
            }
            
            // With nothing set, text stays empty and the result is exactly <workbookPr/>, the
            // string IsEmpty looks for.
            return "<workbookPr" + text + "/>";
        }

        /// <summary>
        /// Tests a string produced by ToString. It is true only when every nullable option is null,
        /// codeName is null, updateLinksType is None and defaultThemeVersion is -1 or lower. Any
        /// whitespace or extra attribute makes it false.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<workbookPr/>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Getters turn an unset (null) option into a fixed default, here false. Setters always
        /// store a value, so assigning even the default makes ToString emit the attribute, and no
        /// bool property can put the option back to unset.
        /// </summary>
        public bool AllowRefreshQuery
        {
            get
            {
                return allowRefreshQuery == null ? false : (bool)allowRefreshQuery;
            }
            set
            {
                this.allowRefreshQuery = value;
            }
        }

        /// <summary>
        /// Unlike most flags, an unset value reads as true here. Setting true explicitly still adds
        /// autoCompressPictures="1" to the output.
        /// </summary>
        public bool AutoCompressPictures
        {
            get
            {
                return autoCompressPictures == null ? true : (bool)autoCompressPictures;
            }
            set
            {
                this.autoCompressPictures = value;
            }
        }

        public bool CreateBackupFile
        {
            get
            {
                return createBackupFile == null ? false : (bool)createBackupFile;
            }
            set
            {
                this.createBackupFile = value;
            }
        }

        public bool CheckCompatibilityOnSave
        {
            get
            {
                return checkCompatibilityOnSave == null ? false : (bool)checkCompatibilityOnSave;
            }
            set
            {
                this.checkCompatibilityOnSave = value;
            }
        }

        /// <summary>
        /// Null means no codeName attribute, so assigning null removes it from ToString output.
        /// </summary>
        public string CodeName
        {
            get
            {
                return codeName;
            }
            set
            {
                this.codeName = value;
            }
        }

        public bool Date1904
        {
            get
            {
                return date1904 == null ? false : (bool)date1904;
            }
            set
            {
                this.date1904 = value;
            }
        }

        /// <summary>
        /// Returns -1 when no theme version was read or set. Assigning -1 or any lower value hides
        /// the attribute again.
        /// </summary>
        public int DefaultThemeVersion
        {
            get
            {
                return defaultThemeVersion;
            }
            set
            {
                this.defaultThemeVersion = value;
            }
        }

        public bool FilterPrivacy
        {
            get
            {
                return filterPrivacy == null ? false : (bool)filterPrivacy;
            }
            set
            {
                this.filterPrivacy = value;
            }
        }

        public bool HidePivotFieldList
        {
            get
            {
                return hidePivotFieldList == null ? false : (bool)hidePivotFieldList;
            }
            set
            {
                this.hidePivotFieldList = value;
            }
        }

        public bool PromptedSolutions
        {
            get
            {
                return promptedSolutions == null ? false : (bool)promptedSolutions;
            }
            set
            {
                this.promptedSolutions = value;
            }
        }

        public bool PublishItems
        {
            get
            {
                return publishItems == null ? false : (bool)publishItems;
            }
            set
            {
                this.publishItems = value;
            }
        }

        public bool RefreshAllConnectionsOnOpen
        {
            get
            {
                return refreshAllConnectionsOnOpen == null ? false : (bool)refreshAllConnectionsOnOpen;
            }
            set
            {
                this.refreshAllConnectionsOnOpen = value;
            }
        }

        /// <summary>
        /// An unset value reads as true here, as it does for ShowBorderUnselectedTables and
        /// ShowInkAnnotations.
        /// </summary>
        public bool SaveExternalLinkValues
        {
            get
            {
                return saveExternalLinkValues == null ? true : (bool)saveExternalLinkValues;
            }
            set
            {
                this.saveExternalLinkValues = value;
            }
        }

        public bool ShowBorderUnselectedTables
        {
            get
            {
                return showBorderUnselectedTables == null ? true : (bool)showBorderUnselectedTables;
            }
            set
            {
                this.showBorderUnselectedTables = value;
            }
        }

        public bool ShowInkAnnotations
        {
            get
            {
                return showInkAnnotations == null ? true : (bool)showInkAnnotations;
            }
            set
            {
                this.showInkAnnotations = value;
            }
        }

        /// <summary>
        /// An unset value reads as the enum's zero value through default(ObjectDisplayType). Once
        /// set, it cannot be cleared back to null through this property.
        /// </summary>
        public ObjectDisplayType ShowObjects
        {
            get
            {
                return showObjects == null ? default(ObjectDisplayType) : (ObjectDisplayType)showObjects;
            }
            set
            {
                this.showObjects = value;
            }
        }

        public bool ShowPivotChartFilter
        {
            get
            {
                return showPivotChartFilter == null ? false : (bool)showPivotChartFilter;
            }
            set
            {
                this.showPivotChartFilter = value;
            }
        }

        /// <summary>
        /// Stored directly with no nullable wrapper, so setting None drops the updateLinks
        /// attribute from ToString.
        /// </summary>
        public UpdateLinksType UpdateLinksType
        {
            get
            {
                return updateLinksType;
            }
            set
            {
                updateLinksType = value;
            }
        }
    }   
}
