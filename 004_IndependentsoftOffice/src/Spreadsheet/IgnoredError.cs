namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Holds settings for errors in the worksheet that should be ignored
	/// </summary>
	public class IgnoredError
	{
		/// <summary>
		/// Every flag defaults to false and is written only when true, so a false read from the
		/// file is not written back.
		/// </summary>
		private bool calculatedColumn = false;

		/// <summary>
		/// Specifies how to handle an inconsistent formula error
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

		private bool emptyCellReference = false;

		/// <summary>
		/// Specifies how to handle an empty cell reference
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

		private bool evaluationError = false;

		/// <summary>
		/// Specifies how to handle evaluation error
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

		private bool formula = false;

		/// <summary>
		/// Specifies how to handle a formula that omits cells in region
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

		private bool formulaRange = false;

		/// <summary>
		/// Specifies how to handle formula range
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
		
		private bool listDataValidation = false;

		/// <summary>
		/// Specifies how to handles list data validation 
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

		private bool numberStoredAsText = false;
		
		/// <summary>
		/// Specifies how to handle numbers stored as text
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
		/// Holds the sqref text as read; an empty attribute is kept as an empty string and is
		/// written back.
		/// </summary>
		private string referenceSequence;
		
		/// <summary>
		/// Sequence of references that errors should ignore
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

		private bool twoDigitTextYear = false;

		/// <summary>
		/// Specifies how to handle a formula using a text with only 2 digits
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

		private bool unlockedFormula = false;

		/// <summary>
		/// Specifies how to handle a formula contained in the specified sqref but not locked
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

        #region Constructors

        /// <summary>
        /// Creates new ignored error 
        /// </summary>
        public IgnoredError()
        {
        }

        #endregion

		#region Internal Methods

		internal IgnoredError(InternalXmlReader reader)
		{
			Parse(reader);
		}
  
		/// <summary>
		/// The element is normally empty, so the loop usually stops on the first check; it
		/// otherwise moves ahead to the closing tag.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string elementName = "ignoredError";

			string calculatedColumn = reader.XmlReader.GetAttribute("calculatedColumn");
			string emptyCellReference = reader.XmlReader.GetAttribute("emptyCellReference");
			string evalError = reader.XmlReader.GetAttribute("evalError");
			string formula = reader.XmlReader.GetAttribute("formula");
			string formulaRange = reader.XmlReader.GetAttribute("formulaRange");
			string listDataValidation = reader.XmlReader.GetAttribute("listDataValidation");
			string numberStoredAsText = reader.XmlReader.GetAttribute("numberStoredAsText");
			string sqref = reader.XmlReader.GetAttribute("sqref");
			string twoDigitTextYear = reader.XmlReader.GetAttribute("twoDigitTextYear");
			string unlockedFormula = reader.XmlReader.GetAttribute("unlockedFormula");
		
			if (calculatedColumn != null && calculatedColumn.Length > 0)
			{
				this.calculatedColumn = SpreadsheetEnumUtil.ParseBoolean(calculatedColumn);
			}
		
			if (emptyCellReference != null && emptyCellReference.Length > 0)
			{
				this.emptyCellReference = SpreadsheetEnumUtil.ParseBoolean(emptyCellReference);
			}
		
			if (evalError != null && evalError.Length > 0)
			{
				this.evaluationError = SpreadsheetEnumUtil.ParseBoolean(evalError);
			}
		
			if (formula != null && formula.Length > 0)
			{
				this.formula = SpreadsheetEnumUtil.ParseBoolean(formula);
			}
		
			if (formulaRange != null && formulaRange.Length > 0)
			{
				this.formulaRange = SpreadsheetEnumUtil.ParseBoolean(formulaRange);
			}
		
			if (listDataValidation != null && listDataValidation.Length > 0)
			{
				this.listDataValidation = SpreadsheetEnumUtil.ParseBoolean(listDataValidation);
			}
		
			if (numberStoredAsText != null && numberStoredAsText.Length > 0)
			{
				this.numberStoredAsText = SpreadsheetEnumUtil.ParseBoolean(numberStoredAsText);
			}
		
			if (sqref != null)
			{
				this.referenceSequence = sqref;
			}
		
			if (twoDigitTextYear != null && twoDigitTextYear.Length > 0)
			{
				this.twoDigitTextYear = SpreadsheetEnumUtil.ParseBoolean(twoDigitTextYear);
			}
		
			if (unlockedFormula != null && unlockedFormula.Length > 0)
			{
				this.unlockedFormula = SpreadsheetEnumUtil.ParseBoolean(unlockedFormula);
			}

			while (true)
			{
				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				reader.XmlReader.Read();
			}
		}

		#endregion

		/// <summary>
		/// All fields are booleans or a string, so the copy shares nothing that can change.
		/// </summary>
		public IgnoredError Clone()
		{
			IgnoredError ignoredError = new IgnoredError();
			ignoredError.calculatedColumn = calculatedColumn;
			ignoredError.emptyCellReference = emptyCellReference;
			ignoredError.evaluationError = evaluationError;
			ignoredError.formula = formula;
			ignoredError.formulaRange = formulaRange;
			ignoredError.listDataValidation = listDataValidation;
			ignoredError.numberStoredAsText = numberStoredAsText;
			ignoredError.referenceSequence = referenceSequence;
			ignoredError.twoDigitTextYear = twoDigitTextYear;
			ignoredError.unlockedFormula = unlockedFormula;
			return ignoredError;
		}

		/// <summary>
		/// Converts value of this instance to valid XML string that can be used in a Microsoft XLSX package
		/// </summary>
		/// <returns>string</returns>
		public override string ToString()
		{
			string attributes = "";
		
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
				attributes += " numberStoredAsText=\"1\"";
			}
		
			if (referenceSequence != null)
			{
				attributes += " sqref=\"" + Util.EncodeEscapeCharacters(referenceSequence) + "\"";
			}
		
			if (twoDigitTextYear)
			{
				attributes += " twoDigitTextYear=\"1\"";
			}
		
			if (unlockedFormula)
			{
				attributes += " unlockedFormula=\"1\"";
			}
		return "<ignoredError" + attributes + "/>";
		}
	}
}
