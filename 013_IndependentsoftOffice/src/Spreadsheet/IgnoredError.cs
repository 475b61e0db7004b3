using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents an error that Excel is configured to ignore
    /// </summary>
    public class IgnoredError
    {
        private bool calculatedColumn;
        private bool emptyCellReference;
        private bool evaluationError;
        private bool formula;
        private bool formulaRange;
        private bool listDataValidation;
        private bool numberStoredAsText;
        /// <summary>
        /// Stores the sqref text as it was read, with no parsing of the references.
        /// </summary>
        private string referenceSequence;
        private bool twoDigitTextYear;
        private bool unlockedFormula;

        /// <summary>
        /// Constructor
        /// </summary>
        public IgnoredError()
        {
        }

        /// <summary>
        /// Reads an ignoredError element; every flag is an attribute, so there are no children to
        /// parse.
        /// </summary>
        internal IgnoredError(Element node)
        {
            Parse(node);
        }

        private void Parse(Element node)
        {
            XmlReader reader = node.Reader;
            string elementName = "ignoredError";

            // All attributes are read up front while the reader still sits on the element.
            string calculatedColumnAttr = reader.GetAttribute("calculatedColumn");
            string emptyCellReferenceAttr = reader.GetAttribute("emptyCellReference");
            string evalErrorAttr = reader.GetAttribute("evalError");
            string formulaAttr = reader.GetAttribute("formula");
            string formulaRangeAttr = reader.GetAttribute("formulaRange");
            string listDataValidationAttr = reader.GetAttribute("listDataValidation");
            string numStoredAsTextAttr = reader.GetAttribute("numStoredAsText");
            string sqAttr = reader.GetAttribute("sqref");
            string twoDigitTextYearAttr = reader.GetAttribute("twoDigitTextYear");
            string unlockedFormulaAttr = reader.GetAttribute("unlockedFormula");

            // Missing or empty flag attributes leave the field false, so an empty string is never
            // converted.
            if (calculatedColumnAttr != null && calculatedColumnAttr.Length > 0)
            {
                calculatedColumn = Conversion.ToBool(calculatedColumnAttr);
            }

            if (emptyCellReferenceAttr != null && emptyCellReferenceAttr.Length > 0)
            {
                emptyCellReference = Conversion.ToBool(emptyCellReferenceAttr);
            }

            if (evalErrorAttr != null && evalErrorAttr.Length > 0)
            {
                evaluationError = Conversion.ToBool(evalErrorAttr);
            }

            if (formulaAttr != null && formulaAttr.Length > 0)
            {
                formula = Conversion.ToBool(formulaAttr);
            }

            if (formulaRangeAttr != null && formulaRangeAttr.Length > 0)
            {
                formulaRange = Conversion.ToBool(formulaRangeAttr);
            }

            if (listDataValidationAttr != null && listDataValidationAttr.Length > 0)
            {
                listDataValidation = Conversion.ToBool(listDataValidationAttr);
            }

            if (numStoredAsTextAttr != null && numStoredAsTextAttr.Length > 0)
            {
                numberStoredAsText = Conversion.ToBool(numStoredAsTextAttr);
            }

            // Unlike the flags, sqref is stored even when empty, and an empty value is written
            // back as sqref="".
            if (sqAttr != null)
            {
                referenceSequence = sqAttr;
            }

            if (twoDigitTextYearAttr != null && twoDigitTextYearAttr.Length > 0)
            {
                twoDigitTextYear = Conversion.ToBool(twoDigitTextYearAttr);
            }

            if (unlockedFormulaAttr != null && unlockedFormulaAttr.Length > 0)
            {
                unlockedFormula = Conversion.ToBool(unlockedFormulaAttr);
            }

            // Advances to the end of the ignoredError element so the caller resumes after it.
            while (true)
            {
                if (reader.LocalName == elementName && reader.NamespaceURI == Namespace.NS && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Creates a copy of the ignored error
        /// </summary>
        /// <returns>A new ignored error object that is a copy of this ignored error</returns>
        public IgnoredError Clone()
        {
            // Every field is a bool or a string, so a memberwise copy is independent of the
            // source.
            return new IgnoredError
            {
                calculatedColumn = calculatedColumn,
                emptyCellReference = emptyCellReference,
                evaluationError = evaluationError,
                formula = formula,
                formulaRange = formulaRange,
                listDataValidation = listDataValidation,
                numberStoredAsText = numberStoredAsText,
                referenceSequence = referenceSequence,
                twoDigitTextYear = twoDigitTextYear,
                unlockedFormula = unlockedFormula
            };
        }

        /// <summary>
        /// Returns the XML representation of the ignored error.
        /// </summary>
        /// <returns>XML string</returns>
        public override string ToString()
        {
            string attributes = "";

            // Only true flags are written, each as "1"; false ones are left out.
            if (calculatedColumn)
            {
                attributes += " calculatedColumn=\"1\"";
            }

            if (emptyCellReference)
            {
                attributes += " emptyCellReference=\"1\"";
            }

            if (evaluationError)
            {
                attributes += " evalError=\"1\"";
            }

            if (formula)
            {
                attributes += " formula=\"1\"";
            }

            if (formulaRange)
            {
                attributes += " formulaRange=\"1\"";
            }

            if (listDataValidation)
            {
                attributes += " listDataValidation=\"1\"";
            }

            if (numberStoredAsText)
            {
                attributes += " numStoredAsText=\"1\"";
            }

            if (referenceSequence != null)
            {
                // The reference text is escaped because it is embedded inside a quoted attribute.
                attributes += " sqref=\"" + Namespace.EncodeEscapeCharacters(referenceSequence) + "\"";
            }

            if (twoDigitTextYear)
            {
                attributes += " twoDigitTextYear=\"1\"";
            }

            if (unlockedFormula)
            {
                attributes += " unlockedFormula=\"1\"";
            }

            // Always self-closing, because the element holds only attributes.
            return "<ignoredError" + attributes + "/>";
        }

        /// <summary>
        /// Gets or sets a value that specifies whether or not to ignore a column marked as a calculated column that has a different formula than that of other cells in the column.
        /// </summary>
        public bool CalculatedColumn
        {
            get
            {
                return calculatedColumn;
            }
            set
            {
                calculatedColumn = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether or not to ignore whether a cell references an empty cell.
        /// </summary>
        public bool EmptyCellReference
        {
            get
            {
                return emptyCellReference;
            }
            set
            {
                emptyCellReference = value;
            }
        }

         /// <summary>
        /// Gets or sets a value that specifies whether or not to ignore a cell that does not evaluate to its expected data type (number, text, etc.).
        /// </summary>
        public bool EvaluationError
        {
            get
            {
                return evaluationError;
            }
            set
            {
                evaluationError = value;
            }
        }
        
        /// <summary>
        /// Gets or sets a value that specifies whether or not to ignore if a cell contains a formula.
        /// </summary>
        public bool Formula
        {
            get
            {
                return formula;
            }
            set
            {
                formula = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether or not to ignore a cell's formula that omits cells in a region.
        /// </summary>
        public bool FormulaRange
        {
            get
            {
                return formulaRange;
            }
            set
            {
                formulaRange = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether or not to ignore if a cell is enabled for data validation.
        /// </summary>
        public bool ListDataValidation
        {
            get
            {
                return listDataValidation;
            }
            set
            {
                listDataValidation = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether or not to ignore if numbers are formatted or sorted as text or are preceded by an apostrophe.
        /// </summary>
        public bool NumberStoredAsText
        {
            get
            {
                return numberStoredAsText;
            }
            set
            {
                numberStoredAsText = value;
            }
        }

        /// <summary>
        /// Gets or sets cell references or ranges the error applies to.
        /// </summary>
        public string ReferenceSequence
        {
            get
            {
                return referenceSequence;
            }
            set
            {
                referenceSequence = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether or not to ignore if years are formatted as text using two digits.
        /// </summary>
        public bool TwoDigitTextYear
        {
            get
            {
                return twoDigitTextYear;
            }
            set
            {
                twoDigitTextYear = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether or not to ignore if formulas in unlocked cells are being used, which may be an accidental omission of the dollar sign in a cell reference which can cause issues when copying cells.
        /// </summary>
        public bool UnlockedFormula
        {
            get
            {
                return unlockedFormula;
            }
            set
            {
                unlockedFormula = value;
            }
        }
    }
}
