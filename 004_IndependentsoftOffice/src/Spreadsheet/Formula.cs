using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// The formula of a cell
	/// </summary>
	public class Formula
	{
  
  #region Properties

		/// <summary>
		/// Held as a nullable so that an attribute read from the file, even "0", is written back,
		/// while an unset value is left out of the XML.
		/// </summary>
		private bool? aca = null;
		
		/// <summary>
		/// Specifies that this formula must be recalculated any time the cell containing this formula is calculated
		/// </summary>
		public bool Aca
		{
			get
			{
				// An unset value reads as false.
				return aca.GetValueOrDefault(false);
			}
			set
			{
				aca = value;
			}
		}

        private bool calculateCell = false;
		
		/// <summary>
		/// Specifies that a cell calculation was attempted for the cell associated with this formula and its stored formula contents was not able to be converted to a fixed point numeric value
		/// </summary>
		public bool CalculateCell
		{
			get
			{
				return calculateCell;
			}
			set
			{
				calculateCell = value;
			}
		}

        private bool input1Deleted = false;
		
		/// <summary>
		/// Specifies that the first row or column input cell for this data table has been deleted
		/// </summary>
		public bool Input1Deleted
		{
			get
			{
				return input1Deleted;
			}
			set
			{
				input1Deleted = value;
			}
		}

        private bool input2Deleted = false;
		
		/// <summary>
		/// Specifies that the second row or column input cell for this data table has been deleted
		/// </summary>
		public bool Input2Deleted
		{
			get
			{
				return input2Deleted;
			}
			set
			{
				input2Deleted = value;
			}
		}

        private bool dataTable2D = false;
		
		/// <summary>
		/// Specifies that a data table is 2 dimensional. In other words, the formula in the corresponding cell must be a form of the TABLE function with two non-empty arguments
		/// </summary>
		public bool DataTable2D
		{
			get
			{
				return dataTable2D;
			}
			set
			{
				dataTable2D = value;
			}
		}

        private bool dataTableRow = false;
		
		/// <summary>
		/// Specifies that a data table is 1 dimensional and is calculated by row. In other words, the formula in the corresponding cell must be a form of the TABLE function with two arguments where the second argument is empty. If both this attribute and Formula.DataTable2D value are false, then this data table is a column-oriented and 1-dimensional data table
		/// </summary>
		public bool DataTableRow
		{
			get
			{
				return dataTableRow;
			}
			set
			{
				dataTableRow = value;
			}
		}

        private string inputCell1;
		
		/// <summary>
		/// The first non-empty cell reference (C1) for TABLE function formulas
		/// </summary>
		public string InputCell1
		{
			get
			{
				return inputCell1;
			}
			set
			{
				inputCell1 = value;
			}
		}

        private string inputCell2;
		
		/// <summary>
		/// The second non-empty cell reference (A1) for TABLE function formulas
		/// </summary>
		public string InputCell2
		{
			get
			{
				return inputCell2;
			}
			set
			{
				inputCell2 = value;
			}
		}

        private string rangeOfCells;
		
		/// <summary>
		/// The cell reference for a shared formula or array formula. This value is the range of cells to which this formula applies
		/// </summary>
		public string RangeOfCells
		{
			get
			{
				return rangeOfCells;
			}
			set
			{
				rangeOfCells = value;
			}
		}

        /// <summary>
        /// -1 means no shared group; ToString writes si only for values of zero or more.
        /// </summary>
        private int sharedGroupIndex = -1;
		
		/// <summary>
		/// The index to designate which shared formula definition this cell formula belongs to
		/// </summary>
		public int SharedGroupIndex
		{
			get
			{
				return sharedGroupIndex;
			}
			set
			{
				sharedGroupIndex = value;
			}
		}

        private FormulaType type = FormulaType.None;
		
		/// <summary>
		/// The type of the formula
		/// </summary>
		public FormulaType Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

        private string body;
		
		/// <summary>
		/// The body of the formula
		/// </summary>
		public string Body
		{
			get
			{
				return body;
			}
			set
			{
				body = value;
			}
		}
        #endregion

        /// <summary>
        /// Creates new formula 
        /// </summary>
        public Formula()
        {
        }

        /// <summary>
        /// Creates new formula 
        /// </summary>
        /// <param name="body">Formula body</param>
        public Formula(string body)
        {
            // Only the body is set; every attribute keeps its default and is left out of the XML.
            this.body = body;
        }

		#region Internal Methods

		/// <summary>
		/// Expects the reader to be on the start of an f element; it is left on that element's end,
		/// or on the element itself when it is empty.
		/// </summary>
		internal Formula(InternalXmlReader reader)
		{
			Parse(reader);
		}
  
		/// <summary>
		/// Attributes must be read before ReadString, because reading the text moves the reader off
		/// the start element.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string elementName = "f";

			string aca = reader.XmlReader.GetAttribute("aca");
			string ca = reader.XmlReader.GetAttribute("ca");
			string del1 = reader.XmlReader.GetAttribute("del1");
			string del2 = reader.XmlReader.GetAttribute("del2");
			string dt2D = reader.XmlReader.GetAttribute("dt2D");
			string dtr = reader.XmlReader.GetAttribute("dtr");
			string r1 = reader.XmlReader.GetAttribute("r1");
			string r2 = reader.XmlReader.GetAttribute("r2");
			string reference = reader.XmlReader.GetAttribute("ref");
			string si = reader.XmlReader.GetAttribute("si");
			string t = reader.XmlReader.GetAttribute("t");
		
			if (aca != null && aca.Length > 0)
			{
				this.aca = SpreadsheetEnumUtil.ParseBoolean(aca);
			}
		
			if (ca != null && ca.Length > 0)
			{
				this.calculateCell = SpreadsheetEnumUtil.ParseBoolean(ca);
			}
		
			if (del1 != null && del1.Length > 0)
			{
				this.input1Deleted = SpreadsheetEnumUtil.ParseBoolean(del1);
			}
		
			if (del2 != null && del2.Length > 0)
			{
				this.input2Deleted = SpreadsheetEnumUtil.ParseBoolean(del2);
			}
		
			if (dt2D != null && dt2D.Length > 0)
			{
				this.dataTable2D = SpreadsheetEnumUtil.ParseBoolean(dt2D);
			}
		
			if (dtr != null && dtr.Length > 0)
			{
				this.dataTableRow = SpreadsheetEnumUtil.ParseBoolean(dtr);
			}
		
			// An empty r1, r2 or ref attribute is kept as an empty string, unlike the boolean and
			// numeric attributes, which are skipped when empty.
			if (r1 != null)
			{
				this.inputCell1 = r1;
			}
		
			if (r2 != null)
			{
				this.inputCell2 = r2;
			}
		
			if (reference != null)
			{
				this.rangeOfCells = reference;
			}
		
			if (si != null && si.Length > 0)
			{
				// int.Parse uses the current culture and throws on a value that is not an integer
				// or that overflows.
				this.sharedGroupIndex = int.Parse(si);
			}
		
			if (t != null && t.Length > 0)
			{
				this.type = SpreadsheetEnumUtil.ParseFormulaType(t);
			}
			// The formula text is read here; the loop below then moves forward to the closing f
			// tag.
			body = reader.ReadString();
		
			while (true)
			{
				// Stops on the f end tag, or on an empty f element, so that the next element in
				// the file is not consumed.
				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				reader.XmlReader.Read();
			}
		}

		#endregion

		/// <summary>
		/// All fields are value types or strings, so the copy shares nothing that can change.
		/// </summary>
		public Formula Clone()
		{
			Formula formula = new Formula();
			formula.aca = this.aca;
			formula.calculateCell = calculateCell;
			formula.input1Deleted = input1Deleted;
			formula.input2Deleted = input2Deleted;
			formula.dataTable2D = dataTable2D;
			formula.dataTableRow = dataTableRow;
			formula.inputCell1 = inputCell1;
			formula.inputCell2 = inputCell2;
			formula.rangeOfCells = rangeOfCells;
			formula.sharedGroupIndex = sharedGroupIndex;
			formula.type = type;
			formula.body = body;
			return formula;
		}

		/// <summary>
		/// Converts value of this instance to valid XML string that can be used in a Microsoft XLSX package
		/// </summary>
		/// <returns>string</returns>
		public override string ToString()
		{
            string attributes = "";
            
            // Written as "1" or "0" whenever it was set, so an explicit false survives a round
            // trip.
            if (aca != null)
			{
				attributes += " aca=\"" + (aca.Value ? "1" : "0") + "\"";
			}
		
			// The other flags are written only when true, so a false read from the file is left
			// out on output.
			if (calculateCell)
			{
				attributes += " ca=\"1\"";
			}
		
			if (input1Deleted)
			{
				attributes += " del1=\"1\"";
			}
		
			if (input2Deleted)
			{
				attributes += " del2=\"1\"";
			}
		
			if (dataTable2D)
			{
				attributes += " dt2D=\"1\"";
			}
		
			if (dataTableRow)
			{
				attributes += " dtr=\"1\"";
			}
		
			if (inputCell1 != null)
			{
				attributes += " r1=\"" + Util.EncodeEscapeCharacters(inputCell1) + "\"";
			}
		
			if (inputCell2 != null)
			{
				attributes += " r2=\"" + Util.EncodeEscapeCharacters(inputCell2) + "\"";
			}
		
			if (rangeOfCells != null)
			{
				attributes += " ref=\"" + Util.EncodeEscapeCharacters(rangeOfCells) + "\"";
			}
		
			// Zero is a valid group index; only the -1 default is left out.
			if (sharedGroupIndex > -1)
			{
				attributes += " si=\"" + sharedGroupIndex +"\"";
			}
		
			if (type != FormulaType.None)
			{
				attributes += " t=\"" + SpreadsheetEnumUtil.ParseFormulaType(type) + "\"" ;
			}
		
			string xml = "<f" + attributes + ">";

            // With a null body this gives an empty element such as <f></f>, not a self-closing
            // tag.
            if (body != null)
            {
                xml += Util.EncodeEscapeCharacters(body);
            }

            xml += "</f>";

            return xml;
		}
	}
}
