/*
 * Reads and writes a sheet's sheetPr element together with its child elements tabColor, outlinePr
 * and pageSetUpPr. Parse reads the attributes of the current element, then walks forward through
 * its children. outlinePr and pageSetUpPr each replace the held object with a fresh one marked
 * present, and tabColor is passed to SheetTabColor's own reader. Clone copies the attributes and
 * clones the three child objects. ToString writes the attributes that differ from their defaults,
 * then the children in a fixed order, each one only when it is set, present or non-empty.
 */
using System.Xml;
using System.Collections.Generic;


namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents common properties about a sheet.
    /// </summary>
    public class SheetProperties
    {
        /// <summary>
        /// Null means there is no tabColor child; ToString and Clone both skip it then.
        /// </summary>
        private SheetTabColor sheetTabColor;
        private string codeName;
        /// <summary>
        /// Nullable so that an absent attribute can be told apart from an explicit false. The
        /// property reads null as true, while ToString writes the attribute only when a value is
        /// held.
        /// </summary>
        private bool? enableConditionalFormattingCalculations = null;
        /// <summary>
        /// These boolean attributes default to false and are written only when true, as "1".
        /// </summary>
        private bool filterMode = false;
        private bool published = false;
        private bool syncHorizontal = false;
        private string syncReference;
        private bool syncVertical = false;
        private bool transitionFormulaEntry = false;
        private bool transitionFormulaEvaluation = false;
        /// <summary>
        /// Never null after construction, because every path starts with a default instance and
        /// Parse only replaces it.
        /// </summary>
        private OutlineProperties outlineProperties = new OutlineProperties();
        private PageSetupProperties pageSetupProperties = new PageSetupProperties();

        /// <summary>
        /// Initializes a new instance of the SheetProperties class.
        /// </summary>
        public SheetProperties()
        {
        }

        internal SheetProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string element = "sheetPr";
            string codeNameText = reader.XmlReader.GetAttribute("codeName");
            string enableConditionalFormattingCalculationsText = reader.XmlReader.GetAttribute("enableFormatConditionsCalculation");
            string filterModeText = reader.XmlReader.GetAttribute("filterMode");
            string publishedText = reader.XmlReader.GetAttribute("published");
            string syncHorizontalText = reader.XmlReader.GetAttribute("syncHorizontal");
            string syncReferenceText = reader.XmlReader.GetAttribute("syncRef");
            string syncVerticalText = reader.XmlReader.GetAttribute("syncVertical");
            string transitionFormulaEntryText = reader.XmlReader.GetAttribute("transitionEntry");
            string transitionFormulaEvaluationText = reader.XmlReader.GetAttribute("transitionEvaluation");

            // Unlike the boolean attributes, an empty codeName is kept as an empty string and
            // written back as codeName="".
            if (codeNameText != null)
            {
                codeName = codeNameText;
            }

            if (enableConditionalFormattingCalculationsText != null && enableConditionalFormattingCalculationsText.Length > 0)
            {
                enableConditionalFormattingCalculations = SpreadsheetEnumUtil.ParseBoolean(enableConditionalFormattingCalculationsText);
            }

            if (filterModeText != null && filterModeText.Length > 0)
            {
                filterMode = SpreadsheetEnumUtil.ParseBoolean(filterModeText);
            }

            if (publishedText != null && publishedText.Length > 0)
            {
                published = SpreadsheetEnumUtil.ParseBoolean(publishedText);
            }

            if (syncHorizontalText != null && syncHorizontalText.Length > 0)
            {
                syncHorizontal = SpreadsheetEnumUtil.ParseBoolean(syncHorizontalText);
            }

            // syncRef is handled the same way: empty text is stored and written back.
            if (syncReferenceText != null)
            {
                syncReference = syncReferenceText;
            }

            if (syncVerticalText != null && syncVerticalText.Length > 0)
            {
                syncVertical = SpreadsheetEnumUtil.ParseBoolean(syncVerticalText);
            }

            if (transitionFormulaEntryText != null && transitionFormulaEntryText.Length > 0)
            {
                transitionFormulaEntry = SpreadsheetEnumUtil.ParseBoolean(transitionFormulaEntryText);
            }

            if (transitionFormulaEvaluationText != null && transitionFormulaEvaluationText.Length > 0)
            {
                transitionFormulaEvaluation = SpreadsheetEnumUtil.ParseBoolean(transitionFormulaEvaluationText);
            }

            // Each pass checks the current node for a known child, then checks for the end of
            // sheetPr, and only then reads the next node. Because the end check comes after the
            // child checks, an empty sheetPr stops on its first pass.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "outlinePr" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    string applyStylesText = reader.XmlReader.GetAttribute("applyStyles");
                    string showOutlineSymbolsText = reader.XmlReader.GetAttribute("showOutlineSymbols");
                    string summaryBelowText = reader.XmlReader.GetAttribute("summaryBelow");
                    string summaryRightText = reader.XmlReader.GetAttribute("summaryRight");

                    // A fresh object means attributes that are absent here keep the
                    // OutlineProperties defaults. Setting present makes ToString write the element
                    // even when it carries no attributes.
                    outlineProperties = new OutlineProperties();
                    outlineProperties.present = true;

                    if (applyStylesText != null && applyStylesText.Length > 0)
                    {
                        outlineProperties.ApplyStyles = SpreadsheetEnumUtil.ParseBoolean(applyStylesText);
                    }

                    if (showOutlineSymbolsText != null && showOutlineSymbolsText.Length > 0)
                    {
                        outlineProperties.ShowOutlineSymbols = SpreadsheetEnumUtil.ParseBoolean(showOutlineSymbolsText);
                    }

                    if (summaryBelowText != null && summaryBelowText.Length > 0)
                    {
                        outlineProperties.SummaryBelow = SpreadsheetEnumUtil.ParseBoolean(summaryBelowText);
                    }

                    if (summaryRightText != null && summaryRightText.Length > 0)
                    {
                        outlineProperties.SummaryRight = SpreadsheetEnumUtil.ParseBoolean(summaryRightText);
                    }

                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "pageSetUpPr" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    string showAutoPageBreaksText = reader.XmlReader.GetAttribute("autoPageBreaks");
                    string fitToPageText = reader.XmlReader.GetAttribute("fitToPage");

                    // pageSetUpPr follows the same pattern: fresh defaults, with present set, so
                    // an empty pageSetUpPr from the file is written back out.
                    pageSetupProperties = new PageSetupProperties();
                    pageSetupProperties.present = true;

                    if (showAutoPageBreaksText != null && showAutoPageBreaksText.Length > 0)
                    {
                        pageSetupProperties.ShowAutoPageBreaks = SpreadsheetEnumUtil.ParseBoolean(showAutoPageBreaksText);
                    }

                    if (fitToPageText != null && fitToPageText.Length > 0)
                    {
                        pageSetupProperties.FitToPage = SpreadsheetEnumUtil.ParseBoolean(fitToPageText);
                    }

                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "tabColor" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    // SheetTabColor reads the tabColor element from the reader's current position.
                    sheetTabColor = new SheetTabColor(reader);
                }

                // Stops on the sheetPr end tag, or on sheetPr itself when it is empty, so the
                // caller resumes after this element.
                if (reader.XmlReader.LocalName == element && reader.XmlReader.NamespaceURI == Util.S && ((reader.XmlReader.NodeType == XmlNodeType.EndElement) || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public SheetProperties Clone()
        {
            SheetProperties sheetProperties = new SheetProperties();
            // The child objects are copied through their own Clone methods rather than assigned,
            // so the copy does not hold the source's instances.
            sheetProperties.outlineProperties = outlineProperties.Clone();
            sheetProperties.pageSetupProperties = pageSetupProperties.Clone();

            if (sheetTabColor != null)
            {
                sheetProperties.sheetTabColor = sheetTabColor.Clone();
            }

            sheetProperties.codeName = codeName;
            // The nullable value is copied as it is, so an unset state stays unset in the clone.
            sheetProperties.enableConditionalFormattingCalculations = enableConditionalFormattingCalculations;
            sheetProperties.filterMode = filterMode;
            sheetProperties.published = published;
            sheetProperties.syncHorizontal = syncHorizontal;
            sheetProperties.syncReference = syncReference;
            sheetProperties.syncVertical = syncVertical;
            sheetProperties.transitionFormulaEntry = transitionFormulaEntry;
            sheetProperties.transitionFormulaEvaluation = transitionFormulaEvaluation;

            return sheetProperties;
        }

        public override string ToString()
        {
            string attributes = "";

            if (codeName != null)
            {
                attributes += " codeName=\"" + Util.EncodeEscapeCharacters(codeName) + "\"";
            }

            if (enableConditionalFormattingCalculations != null)
            {
                // An explicit false is written as "0", the only boolean attribute here that can
                // appear with that value.
                attributes += " enableFormatConditionsCalculation=\"" + ((enableConditionalFormattingCalculations.Value) ? "1" : "0") + "\"";
            }

            if (filterMode)
            {
                attributes += " filterMode=\"1\"";
            }

            if (published)
            {
                attributes += " published=\"1\"";
            }

            if (syncHorizontal)
            {
                attributes += " syncHorizontal=\"1\"";
            }

            if (syncReference != null)
            {
                attributes += " syncRef=\"" + Util.EncodeEscapeCharacters(syncReference) + "\"";
            }

            if (syncVertical)
            {
                attributes += " syncVertical=\"1\"";
            }

            if (transitionFormulaEntry)
            {
                attributes += " transitionEntry=\"1\"";
            }

            if (transitionFormulaEvaluation)
            {
                attributes += " transitionEvaluation=\"1\"";
            }

            // The element is always opened with a separate end tag, so with nothing set the result
            // is "<sheetPr></sheetPr>", the exact text that IsEmpty checks for.
            string where = "<sheetPr" + attributes + ">";

            // Children are written in the order tabColor, outlinePr, pageSetUpPr. Keep this order
            // when adding children, since the schema defines the children of sheetPr as a
            // sequence.
            if (sheetTabColor != null)
            {
                where += sheetTabColor.ToString();
            }

            string outlineProperties = this.outlineProperties.ToString();

            // A child is written when it was read from the file, even if it has no attributes, or
            // when its output differs from the empty form that its IsEmpty recognises.
            if (this.outlineProperties.present || !OutlineProperties.IsEmpty(outlineProperties))
            {
                where += outlineProperties;
            }

            string pageSetupProperties = this.pageSetupProperties.ToString();

            if (this.pageSetupProperties.present || !PageSetupProperties.IsEmpty(pageSetupProperties))
            {
                where += pageSetupProperties;
            }

            where += "</sheetPr>";

            return where;
        }

        /// <summary>
        /// Returns true only for the exact output of an instance with no attributes and no
        /// children.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<sheetPr></sheetPr>")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Provides properties about the outlining of the sheet.
        /// </summary>
        public OutlineProperties OutlineProperties
        {
            // There is no setter: callers change the outline settings on the returned object, and
            // ToString then serializes them.
            get
            {
                return outlineProperties;
            }
        }

        /// <summary>
        /// Provides common properties about page setup and print options on a sheet.
        /// </summary>
        public PageSetupProperties PageSetupProperties
        {
            // There is no setter here either. Edits go through the returned object, which Parse
            // may have replaced with the one read from the file.
            get
            {
                return pageSetupProperties;
            }
        }

        /// <summary>
        /// Specifies the color of the sheet tab.
        /// </summary>
        public SheetTabColor SheetTabColor
        {
            get
            {
                return sheetTabColor;
            }
            set
            {
                sheetTabColor = value;
            }
        }

        /// <summary>
        /// Specifies the code name.
        /// </summary>
        public string CodeName
        {
            get
            {
                return codeName;
            }
            set
            {
                codeName = value;
            }
        }

        /// <summary>
        /// Specifies if conditional formatting should be calculated.
        /// </summary>
        public bool EnableConditionalFormattingCalculations
        {
            get
            {
                // An unset value reads as true, so a sheet without the attribute reports
                // calculations as enabled. Setting the property, even to true, makes ToString
                // write the attribute.
                return enableConditionalFormattingCalculations.GetValueOrDefault(true);
            }
            set
            {
                enableConditionalFormattingCalculations = value;
            }
        }

        /// <summary>
        /// Specifies if this worksheet has had AutoFilter applied or if an AutoFilter is currently being applied.
        /// </summary>
        public bool FilterMode
        {
            get
            {
                return filterMode;
            }
            set
            {
                filterMode = value;
            }
        }

        /// <summary>
        /// Specifies if this worksheet should be published.
        /// </summary>
        public bool Published
        {
            get
            {
                return published;
            }
            set
            {
                published = value;
            }
        }

        /// <summary>
        /// Specifies if the workbook window should be scrolled horizontally.
        /// </summary>
        public bool SyncHorizontal
        {
            get
            {
                return syncHorizontal;
            }
            set
            {
                syncHorizontal = value;
            }
        }

        /// <summary>
        /// Specifies which worksheet location of the workbook window.
        /// </summary>
        public string SyncReference
        {
            get
            {
                return syncReference;
            }
            set
            {
                syncReference = value;
            }
        }

        /// <summary>
        /// Specifies if the workbook window should be scrolled vertically.
        /// </summary>
        public bool SyncVertical
        {
            get
            {
                return syncVertical;
            }
            set
            {
                syncVertical = value;
            }
        }

        /// <summary>
        /// Specifies that formulas should be entered according to Lotus 1-2-3 rules.
        /// </summary>
        public bool TransitionFormulaEntry
        {
            get
            {
                return transitionFormulaEntry;
            }
            set
            {
                transitionFormulaEntry = value;
            }
        }

        /// <summary>
        /// Specifies that formulas should be evaluated in a way that is compatible with Lotus 1-2-3.
        /// </summary>
        public bool TransitionFormulaEvaluation
        {
            get
            {
                return transitionFormulaEvaluation;
            }
            set
            {
                transitionFormulaEvaluation = value;
            }
        }
    }
}
