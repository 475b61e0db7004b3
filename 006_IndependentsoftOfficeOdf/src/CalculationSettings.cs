/*
 * Converts one table:calculation-settings element to and from ODF XML, keeping each setting in a
 * field that starts at a "not set" marker. The internal constructor reads the attributes while the
 * shared reader is on the start tag. It then walks forward through the null-date and iteration
 * children until it reaches the closing tag. ToString writes back only the values that differ from
 * those markers. IsEmpty recognises the two forms ToString gives when nothing was set. Clone
 * copies every field, including the presence flags.
 */
using System;
using System.Xml.Schema;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Settings for the calculation of the text and spreadsheet documents.
    /// </summary>
    public class CalculationSettings
    {
        /// <summary>
        /// A null value means the attribute was absent, so ToString leaves it out; a false value is
        /// still written as "false".
        /// </summary>
        internal Boolean? isCaseSensitive = null;
        /// <summary>
        /// This flag is not nullable, so only true is ever written; a document that said "false"
        /// and one that omitted the attribute produce the same output.
        /// </summary>
        internal Boolean usePrecisionAsShown = false;
        internal Boolean? applySearchCriteriaToWholeCell = null;
        internal Boolean? automaticallyFindLabels = null;
        internal Boolean? useRegularExpressions = null;
        internal Boolean? useWildcards = null;
        /// <summary>
        /// Null means no null-date child was read or set, and in that case ToString emits no
        /// table:null-date element.
        /// </summary>
        internal String startDate = null;
        /// <summary>
        /// -1 means not set; ToString writes table:null-year only when the value is 0 or greater.
        /// </summary>
        internal Int32 startYear = -1;
        /// <summary>
        /// This value is written as table:value-type on null-date whenever startDate is non-null,
        /// even if the source had no value-type attribute.
        /// </summary>
        internal CellValueType startDateType = CellValueType.Date;
        /// <summary>
        /// Step and maximum difference use -1 as "not set", so a value of -1 or lower is never
        /// written.
        /// </summary>
        internal Boolean iterationStatus = false;
        internal Int32 iterationStep = -1;
        internal Double iterationMaximumDifference = -1;

        /// <summary>
        /// This is set only by the parsing constructor and carried over by Clone; ToString does not
        /// read it.
        /// </summary>
        internal Boolean isPresent = false;
        /// <summary>
        /// This records that an iteration child was seen, so the element is written back even when
        /// its status is "disable".
        /// </summary>
        internal Boolean iterationPresent = false;

        /// <summary>
        /// Creates a new CalculationSettings instance.
        /// </summary>
        public CalculationSettings()
        {

        }

        /// <summary>
        /// Called with the reader positioned on the calculation-settings start tag; the object
        /// counts as read from a document.
        /// </summary>
        internal CalculationSettings(InternalXmlReader reader)
        {
            isPresent = true;
            Parse(reader);
        }        
              
        /// <summary>
        /// The attributes must be read before the loop, because the first Read moves the reader off
        /// the element that carries them.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {            
            const string localName = "calculation-settings";
            const string nameSpace = Namespace.TABLE;

            //attributes
            String caseSensitiveAsString = reader.XmlReader.GetAttribute("case-sensitive", Namespace.TABLE);
            String usePrecisionAsShownAsString = reader.XmlReader.GetAttribute("precision-as-shown", Namespace.TABLE);
            String searchCriteriaWholeCellAsString = reader.XmlReader.GetAttribute("search-criteria-must-apply-to-whole-cell", Namespace.TABLE);
            String findLabelsAsString = reader.XmlReader.GetAttribute("automatic-find-labels", Namespace.TABLE);
            String useRegularExpressionsAsString = reader.XmlReader.GetAttribute("use-regular-expressions", Namespace.TABLE);
            String useWildcardsAsString = reader.XmlReader.GetAttribute("use-wildcards", Namespace.TABLE);            
            String startYearAsString = reader.XmlReader.GetAttribute("null-year", Namespace.TABLE);

            // An attribute that is absent (null) or empty leaves its field at the default, so ""
            // is treated like a missing attribute.
            if (caseSensitiveAsString != null && caseSensitiveAsString.Length > 0)
            {
                isCaseSensitive = Util.ParseBoolean(caseSensitiveAsString);
            }

            if (usePrecisionAsShownAsString != null && usePrecisionAsShownAsString.Length > 0)
            {
                usePrecisionAsShown = Util.ParseBoolean(usePrecisionAsShownAsString);
            }            

            if (searchCriteriaWholeCellAsString != null && searchCriteriaWholeCellAsString.Length > 0)
            {
                applySearchCriteriaToWholeCell = Util.ParseBoolean(searchCriteriaWholeCellAsString);
            }

            if (findLabelsAsString != null && findLabelsAsString.Length > 0)
            {
                automaticallyFindLabels = Util.ParseBoolean(findLabelsAsString);
            }

            if (useWildcardsAsString != null && useWildcardsAsString.Length > 0)
            {
                useWildcards = Util.ParseBoolean(useWildcardsAsString);
            }

            if (useRegularExpressionsAsString != null && useRegularExpressionsAsString.Length > 0)
            {
                useRegularExpressions = Util.ParseBoolean(useRegularExpressionsAsString);
            }
            
            if (startYearAsString != null && startYearAsString.Length > 0)
            {
                startYear = Util.ParseInteger(startYearAsString);
            }
            
            // Each pass inspects the current node and then advances one node. Child values are
            // read from the attributes of whichever null-date or iteration start tag the reader is
            // on.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "null-date" && reader.XmlReader.NamespaceURI == Namespace.TABLE)
                {
                    startDate = reader.XmlReader.GetAttribute("date-value", Namespace.TABLE);

                    if (startDate == null || startDate.Length == 0)
                    {
                        startDate = reader.XmlReader.GetAttribute("date-value-type", Namespace.TABLE);                        
                    }
                    
                    // When value-type is missing or empty, startDateType keeps its default of
                    // Date.
                    String startDateTypeAsString = reader.XmlReader.GetAttribute("value-type", Namespace.TABLE);
                    if (startDateTypeAsString != null && startDateTypeAsString.Length > 0)
                    {
                        startDateType = EnumUtil.ParseCellValueType(startDateTypeAsString);
                    }
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "iteration" && reader.XmlReader.NamespaceURI == Namespace.TABLE)
                {
                    // This is set before the attributes are checked, so an iteration element with
                    // no attributes still counts as present.
                    iterationPresent = true;
                    String iterationStatusAsString = reader.XmlReader.GetAttribute("status", Namespace.TABLE);
                    String iterationStepAsString = reader.XmlReader.GetAttribute("steps", Namespace.TABLE);
                    String iterationMaximumDifferenceAsString = reader.XmlReader.GetAttribute("maximum-difference", Namespace.TABLE);

                    if (iterationStatusAsString != null && iterationStatusAsString.Length > 0)
                    {
                        iterationStatus = EnumUtil.ParseEnableDisable(iterationStatusAsString);
                    }

                    if (iterationStepAsString != null && iterationStepAsString.Length > 0)
                    {
                        iterationStep = Util.ParseInteger(iterationStepAsString);
                    }

                    if (iterationMaximumDifferenceAsString != null && iterationMaximumDifferenceAsString.Length > 0)
                    {
                        // The invariant culture makes "0.001" parse the same on every machine;
                        // text that is not a number throws a FormatException.
                        iterationMaximumDifference = Double.Parse(iterationMaximumDifferenceAsString, CultureInfo.InvariantCulture);
                    }
                }

                // The loop stops at the closing tag, or on the start tag itself when it was
                // written self-closing. This leaves the reader on the element's last node for the
                // caller.
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == nameSpace &&
                   (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clones the current CalculationSettings instance.
        /// </summary>
        public CalculationSettings Clone()
        {
            // Every field is a value type, a string or a nullable value, so the copy shares no
            // mutable state with the original.
            CalculationSettings calculationSettings = new CalculationSettings();
            calculationSettings.applySearchCriteriaToWholeCell = applySearchCriteriaToWholeCell;
            calculationSettings.automaticallyFindLabels = automaticallyFindLabels;
            calculationSettings.isCaseSensitive = isCaseSensitive;
            calculationSettings.iterationMaximumDifference = iterationMaximumDifference;
            calculationSettings.iterationStatus = iterationStatus;
            calculationSettings.isPresent = isPresent;
            calculationSettings.iterationPresent = iterationPresent;
            calculationSettings.iterationStep = iterationStep;
            calculationSettings.startDate = startDate;
            calculationSettings.startDateType = startDateType;
            calculationSettings.startYear = startYear;
            calculationSettings.usePrecisionAsShown = usePrecisionAsShown;
            calculationSettings.useRegularExpressions = useRegularExpressions;
            calculationSettings.useWildcards = useWildcards;
            return calculationSettings;
        }
        
        /// <summary>
        /// Returns a String that represents the current CalculationSettings.
        /// </summary>
        /// <returns>A String that represents the current CalculationSettings.</returns>
        public override String ToString()
        {
            // Each optional attribute adds its own leading space, so the pieces can be joined
            // directly after the tag name.
            String attributeString = "";
           
            if (isCaseSensitive.HasValue)
            {
                attributeString += " table:case-sensitive=\""+(isCaseSensitive.Value?"true":"false") + "\"";
            }

            // A false value is never written, for the same reason the field itself is not
            // nullable.
            if (usePrecisionAsShown)
            {
                attributeString += " table:precision-as-shown=\"true\"";
            }

            if (applySearchCriteriaToWholeCell.HasValue)
            {
                attributeString += " table:search-criteria-must-apply-to-whole-cell=\"" + (applySearchCriteriaToWholeCell.Value ? "true" : "false") + "\"";
            }

            if (automaticallyFindLabels.HasValue)
            {
                attributeString += " table:automatic-find-labels=\"" + (automaticallyFindLabels.Value ? "true" : "false") + "\"";
            }

            if (useWildcards.HasValue)
            {
                attributeString += " table:use-wildcards=\"" + (useWildcards.Value ? "true" : "false") + "\"";
            }

            if (useRegularExpressions.HasValue)
            {
                attributeString += " table:use-regular-expressions=\"" + (useRegularExpressions.Value ? "true" : "false") + "\"";
            }

            // For example, startYear 1930 gives table:null-year="1930".
            if (startYear > -1)
            {
                attributeString += " table:null-year=\"" + startYear.ToString() + "\"";
            }
            

            // With no children the element closes itself. For example, only isCaseSensitive false
            // gives <table:calculation-settings table:case-sensitive="false"/>.
            if (startDate == null && !iterationStatus && !iterationPresent)
            {
                return "<table:calculation-settings" + attributeString + "/>";                
            }

            String elementString = "<table:calculation-settings" + attributeString + ">";

            if (startDate != null)
            {
                String nullDateAttributeString = " table:date-value=\"" + Util.EncodeEscapeCharacters(startDate) + "\"";
                // The value-type is always written next to date-value, taken from startDateType.
                nullDateAttributeString += " table:value-type=\"" + EnumUtil.ParseCellValueType(startDateType) + "\"";                
                elementString += "<table:null-date"+ nullDateAttributeString + "/>";
            }

            // Either condition emits the iteration element. Status is written as "enable" or
            // "disable" from iterationStatus, so a parsed element with status omitted is written
            // back as "disable".
            if (iterationPresent || iterationStatus)
            {
                String iterationAttributeString = " table:status=\"" + (iterationStatus ? "enable" : "disable") + "\"";                

                if (iterationStep > -1)
                {
                    iterationAttributeString += " table:steps=\"" + iterationStep.ToString() + "\"";
                }

                // The invariant culture keeps the decimal separator a dot, so 0.001 is written as
                // "0.001".
                if (iterationMaximumDifference > -1)
                {
                    iterationAttributeString += " table:maximum-difference=\"" + iterationMaximumDifference.ToString(CultureInfo.InvariantCulture) + "\"";
                }
                elementString += "<table:iteration" + iterationAttributeString + "/>";                
            }
            
            elementString += "</table:calculation-settings>";
            return elementString;
        }
        
        /// <summary>
        /// This matches the text exactly, so output that carries any attribute, or content between
        /// the two tags, is not treated as empty.
        /// </summary>
        internal static Boolean IsEmpty(String value)
        {
            return value == "<table:calculation-settings></table:calculation-settings>" || value == "<table:calculation-settings/>";
        }
    }    
}
