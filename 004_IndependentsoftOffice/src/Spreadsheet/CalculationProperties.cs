/*
 * Models the workbook calculation settings carried by a calcPr element, reading them from XML
 * attributes and writing them back as a self-closing calcPr tag. Unset values are tracked with
 * sentinels: -1 for the three counts and the delta, None for the two enums, and null for three
 * nullable flags. ToString writes an attribute only when its value differs from that sentinel. The
 * plain bool fields instead have fixed defaults and are written only when they differ from them.
 * Clone copies every field, including the present flag, so a copy serializes the same way.
 */
namespace Independentsoft.Office.Spreadsheet
{
    using System.Globalization;
    using System.Xml;

    /// <include file='Spreadsheet.xml' path='Spreadsheet/CalculationProperties/class[@name="CalculationProperties"]/description/*' />
    public class CalculationProperties
    {
        private bool? calculationCompleted;
        private int calculationID = -1;
        /// <summary>
        /// Set to true only by the reading constructor and copied by Clone; nothing else in this
        /// class reads it.
        /// </summary>
        internal bool present;
        private CalculationMode calculationMode = CalculationMode.None;
        private bool? calculateOnSave;
        private bool? concurrentCalculations;
        private int concurrentThreadManualCount = -1;
        private bool forceFullCalculation;
        private bool fullCalculationOnLoad;
        /// <summary>
        /// Defaults to true, so ToString writes fullPrecision only when it has been turned off.
        /// </summary>
        private bool fullPrecisionCalculation = true;
        private bool calculationIteration;
        private int iterationCount = -1;
        private double iterativeCalculationDelta = -1;
        private ReferenceMode referenceMode = ReferenceMode.None;

        /// <include file='Spreadsheet.xml' path='Spreadsheet/CalculationProperties/constructor_xml[@name="DefaultConstructor"]/*' />
        public CalculationProperties()
        {

        }

        /// <summary>
        /// Parse reads attributes from the reader's current node before advancing, so the reader
        /// must already be on the calcPr start element.
        /// </summary>
        internal CalculationProperties(InternalXmlReader reader)
        {
            this.present = true;
            this.Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string name = "calcPr";

            string calcCompleted = reader.XmlReader.GetAttribute("calcCompleted");
            string calcID = reader.XmlReader.GetAttribute("calcId");
            string calcMode = reader.XmlReader.GetAttribute("calcMode");
            string calcOnSave = reader.XmlReader.GetAttribute("calcOnSave");
            string concurrentCalc = reader.XmlReader.GetAttribute("concurrentCalc");
            string concurrentManualCount = reader.XmlReader.GetAttribute("concurrentManualCount");
            string forceFullCalc = reader.XmlReader.GetAttribute("forceFullCalc");
            string fullCalcOnLoad = reader.XmlReader.GetAttribute("fullCalcOnLoad");
            string fullPrecision = reader.XmlReader.GetAttribute("fullPrecision");
            string iterate = reader.XmlReader.GetAttribute("iterate");

            // A missing or empty iterate attribute falls back to calculationIteration, so either
            // spelling sets the same field; when both are present, iterate wins.
            if (iterate == null || iterate.Length == 0)
            {
                iterate = reader.XmlReader.GetAttribute("calculationIteration");
            }

            string iterateCount = reader.XmlReader.GetAttribute("iterateCount");
            string iterateDelta = reader.XmlReader.GetAttribute("iterateDelta");
            string refMode = reader.XmlReader.GetAttribute("refMode");


            // Each attribute is applied only when non-empty, so a missing one keeps the field's
            // initial sentinel or default.
            if (calcCompleted != null && calcCompleted.Length > 0)
            {
                calculationCompleted = SpreadsheetEnumUtil.ParseBoolean(calcCompleted);
            }

            if (calcID != null && calcID.Length > 0)
            {
                // int.Parse uses the current culture and throws on non-numeric text, and the
                // exception leaves the constructor before the reader is advanced.
                calculationID = int.Parse(calcID);
            }

            if (calcMode != null && calcMode.Length > 0)
            {
                calculationMode = SpreadsheetEnumUtil.ParseCalculationMode(calcMode);
            }

            if (calcOnSave != null && calcOnSave.Length > 0)
            {
                calculateOnSave = SpreadsheetEnumUtil.ParseBoolean(calcOnSave);
            }

            if (concurrentCalc != null && concurrentCalc.Length > 0)
            {
                concurrentCalculations = SpreadsheetEnumUtil.ParseBoolean(concurrentCalc);
            }

            if (concurrentManualCount != null && concurrentManualCount.Length > 0)
            {
                concurrentThreadManualCount = int.Parse(concurrentManualCount);
            }

            if (forceFullCalc != null && forceFullCalc.Length > 0)
            {
                forceFullCalculation = SpreadsheetEnumUtil.ParseBoolean(forceFullCalc);
            }

            if (fullCalcOnLoad != null && fullCalcOnLoad.Length > 0)
            {
                fullCalculationOnLoad = SpreadsheetEnumUtil.ParseBoolean(fullCalcOnLoad);
            }

            if (fullPrecision != null && fullPrecision.Length > 0)
            {
                fullPrecisionCalculation = SpreadsheetEnumUtil.ParseBoolean(fullPrecision);
            }

            if (iterate != null && iterate.Length > 0)
            {
                calculationIteration = SpreadsheetEnumUtil.ParseBoolean(iterate);
            }

            if (iterateCount != null && iterateCount.Length > 0)
            {
                iterationCount = int.Parse(iterateCount);
            }

            if (iterateDelta != null && iterateDelta.Length > 0)
            {
                // Parsing with the invariant culture means "0.001" reads as one thousandth
                // whatever the machine's decimal separator, matching the invariant formatting in
                // ToString.
                iterativeCalculationDelta = double.Parse(iterateDelta, CultureInfo.InvariantCulture);
            }

            if (refMode != null && refMode.Length > 0)
            {
                referenceMode = SpreadsheetEnumUtil.ParseReferenceMode(refMode);
            }

            // Advances until the reader sits on the end tag of calcPr in the Util.S namespace, or
            // on a self-closing calcPr, so the caller resumes after this element. A self-closing
            // tag breaks on the first check without any Read.
            while (true)
            {
                if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }


        /// <include file='Spreadsheet.xml' path='Spreadsheet/CalculationProperties/method[@name="Clone"]/*' />
        public CalculationProperties Clone()
        {
            CalculationProperties copy = new CalculationProperties();

            copy.calculationCompleted = this.calculationCompleted;
            copy.calculationID = this.calculationID;
            // present is copied too, so a clone of a parsed object still has it set.
            copy.present = this.present;
            copy.calculationMode = this.calculationMode;
            copy.calculateOnSave = this.calculateOnSave;
            copy.concurrentCalculations = this.concurrentCalculations;
            copy.concurrentThreadManualCount = this.concurrentThreadManualCount;
            copy.forceFullCalculation = this.forceFullCalculation;
            copy.fullCalculationOnLoad = this.fullCalculationOnLoad;
            copy.fullPrecisionCalculation = this.fullPrecisionCalculation;
            copy.calculationIteration = this.calculationIteration;
            copy.iterationCount = this.iterationCount;
            copy.iterativeCalculationDelta = this.iterativeCalculationDelta;
            copy.referenceMode = this.referenceMode;

            return copy;
        }

        /// <include file='Spreadsheet.xml' path='Spreadsheet/CalculationProperties/method[@name="ToString"]/*' />
        public override string ToString()
        {
            // For example, with only calculationID = 191029 and fullCalculationOnLoad = true the
            // result is <calcPr calcId="191029" fullCalcOnLoad="1"/>, and with nothing set it is
            // <calcPr/>.
            string attributes = "";

            // Nullable flags are written whenever they hold a value, true as "1" and false as "0",
            // so an explicit false is kept on output.
            if (this.calculationCompleted.HasValue)
            {
                attributes += " calcCompleted=\"" + (this.calculationCompleted.Value ? "1" : "0") + "\"";
            }

            // Any value of 0 or more is written; -1 and lower count as unset and are skipped.
            if (this.calculationID > -1)
            {
                attributes += " calcId=\"" + this.calculationID.ToString() + "\"";
            }

            if (this.calculationMode != CalculationMode.None)
            {
                // The enum is turned back into its attribute text by the same helper name used for
                // reading, through an overload taking the enum.
                attributes += " calcMode=\"" + SpreadsheetEnumUtil.ParseCalculationMode(this.calculationMode) + "\"";
            }

            if (this.calculateOnSave.HasValue)
            {
                attributes += " calcOnSave=\"" + (this.calculateOnSave.Value ? "1" : "0") + "\"";
            }

            if (this.concurrentCalculations.HasValue)
            {
                attributes += " concurrentCalc=\"" + (this.concurrentCalculations.Value ? "1" : "0") + "\"";
            }

            if (this.concurrentThreadManualCount > -1)
            {
                attributes += " concurrentManualCount=\"" + this.concurrentThreadManualCount.ToString() + "\"";
            }

            // Plain bools are written only in their non-default state, so setting
            // ForceFullCalculation to false produces no attribute at all.
            if (this.forceFullCalculation)
            {
                attributes += " forceFullCalc=\"1\"";
            }

            if (this.fullCalculationOnLoad)
            {
                attributes += " fullCalcOnLoad=\"1\"";
            }

            if (!this.fullPrecisionCalculation)
            {
                attributes += " fullPrecision=\"0\"";
            }

            if (this.calculationIteration)
            {
                attributes += " iterate=\"1\"";
            }

            if (this.iterationCount > -1)
            {
                attributes += " iterateCount=\"" + this.iterationCount.ToString() + "\"";
            }

            // The test is against -1, so a delta of -1 or below is omitted while, say, -0.5 would
            // be written.
            if (this.iterativeCalculationDelta > -1)
            {
                attributes += " iterateDelta=\"" + this.iterativeCalculationDelta.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (this.referenceMode != ReferenceMode.None)
            {
                attributes += " refMode=\"" + SpreadsheetEnumUtil.ParseReferenceMode(this.referenceMode) + "\"";
            }

            // Attributes are joined in a fixed order and each carries its own leading space, so
            // the tag has no trailing space.
            return "<calcPr" + attributes + "/>";
        }

        /// <summary>
        /// Returns true only for the exact text ToString produces when no attribute is written; any
        /// attribute or extra whitespace makes it false.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<calcPr/>")
            {
                return true;
            }

            return false;
        }


        /// <include file='Spreadsheet.xml' path='Spreadsheet/CalculationProperties/property[@name="CalculationCompleted"]/*' />
        public bool CalculationCompleted
        {
            get
            {
                // An unset flag reads as true, yet ToString still omits it; assigning true through
                // the setter makes the value explicit, so calcCompleted="1" is then written.
                return this.calculationCompleted ?? true;
            }

            set
            {
                this.calculationCompleted = value;
            }
        }

        /// <include file='Spreadsheet.xml' path='Spreadsheet/CalculationProperties/property[@name="CalculationID"]/*' />
        public int CalculationID
        {
            get
            {
                // Returns -1 while unset, the same sentinel ToString uses to skip calcId.
                return this.calculationID;
            }

            set
            {
                this.calculationID = value;
            }
        }

        /// <include file='Spreadsheet.xml' path='Spreadsheet/CalculationProperties/property[@name="CalculationMode"]/*' />
        public CalculationMode CalculationMode
        {
            get
            {
                return this.calculationMode;
            }

            set
            {
                this.calculationMode = value;
            }
        }

        /// <include file='Spreadsheet.xml' path='Spreadsheet/CalculationProperties/property[@name="CalculateOnSave"]/*' />
        public bool CalculateOnSave
        {
            get
            {
                // Like CalculationCompleted, reads true while unset; any assignment, even true,
                // makes ToString write calcOnSave.
                return this.calculateOnSave ?? true;
            }

            set
            {
                this.calculateOnSave = value;
            }
        }

        /// <include file='Spreadsheet.xml' path='Spreadsheet/CalculationProperties/property[@name="ConcurrentCalculations"]/*' />
        public bool ConcurrentCalculations
        {
            get
            {
                // Reads true while unset; once assigned, concurrentCalc is written with "1" or
                // "0".
                return this.concurrentCalculations ?? true;
            }

            set
            {
                this.concurrentCalculations = value;
            }
        }

        /// <include file='Spreadsheet.xml' path='Spreadsheet/CalculationProperties/property[@name="ConcurrentThreadManualCount"]/*' />
        public int ConcurrentThreadManualCount
        {
            get
            {
                // Returns -1 while unset; setting 0 or more makes ToString write
                // concurrentManualCount.
                return this.concurrentThreadManualCount;
            }

            set
            {
                this.concurrentThreadManualCount = value;
            }
        }

        /// <include file='Spreadsheet.xml' path='Spreadsheet/CalculationProperties/property[@name="ForceFullCalculation"]/*' />
        public bool ForceFullCalculation
        {
            get
            {
                return this.forceFullCalculation;
            }

            set
            {
                this.forceFullCalculation = value;
            }
        }

        /// <include file='Spreadsheet.xml' path='Spreadsheet/CalculationProperties/property[@name="FullCalculationOnLoad"]/*' />
        public bool FullCalculationOnLoad
        {
            get
            {
                return this.fullCalculationOnLoad;
            }

            set
            {
                this.fullCalculationOnLoad = value;
            }
        }

        /// <include file='Spreadsheet.xml' path='Spreadsheet/CalculationProperties/property[@name="FullPrecisionCalculation"]/*' />
        public bool FullPrecisionCalculation
        {
            get
            {
                return this.fullPrecisionCalculation;
            }

            set
            {
                this.fullPrecisionCalculation = value;
            }
        }

        /// <include file='Spreadsheet.xml' path='Spreadsheet/CalculationProperties/property[@name="CalculationIteration"]/*' />
        public bool CalculationIteration
        {
            get
            {
                return this.calculationIteration;
            }

            set
            {
                this.calculationIteration = value;
            }
        }

        /// <include file='Spreadsheet.xml' path='Spreadsheet/CalculationProperties/property[@name="IterationCount"]/*' />
        public int IterationCount
        {
            get
            {
                // Returns -1 when no iterateCount was read or set, and ToString then omits it.
                return this.iterationCount;
            }

            set
            {
                this.iterationCount = value;
            }
        }

        /// <include file='Spreadsheet.xml' path='Spreadsheet/CalculationProperties/property[@name="IterativeCalculationDelta"]/*' />
        public double IterativeCalculationDelta
        {
            get
            {
                // Returns -1 when unset; the value is written with invariant formatting, so 0.001
                // becomes "0.001".
                return this.iterativeCalculationDelta;
            }

            set
            {
                this.iterativeCalculationDelta = value;
            }
        }

        /// <include file='Spreadsheet.xml' path='Spreadsheet/CalculationProperties/property[@name="ReferenceMode"]/*' />
        public ReferenceMode ReferenceMode
        {
            get
            {
                // None means unset and suppresses refMode on output.
                return this.referenceMode;
            }

            set
            {
                this.referenceMode = value;
            }
        }
    }
}
