namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Allows the creation of a PivotTable.
	/// </summary>
	public class DataConsolidationReference
	{
		private string name;
		private string relationshipID;
		private string reference;
		private string sheetName;

		/// <summary>
		/// Initializes a new instance of the DataConsolidationReference class.
		/// </summary>
		public DataConsolidationReference()
		{

		}

		/// <summary>
		/// Gets a deep copy of this instance.
		/// </summary>
		public DataConsolidationReference Clone()
		{
			// All four fields are strings, so a member-wise copy is already independent.
			return new DataConsolidationReference() { name = this.name, relationshipID = this.relationshipID, reference = this.reference, sheetName = this.sheetName };
		}


		/// <summary>
		/// Only non-null fields are written, each escaped for a double-quoted attribute. The r:
		/// prefix assumes the enclosing document declares the relationships namespace.
		/// </summary>
		public override string ToString()
		{
			string attributes = "";

			if (name != null)
			{
				attributes = attributes + " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}

			if (relationshipID != null)
			{
				attributes = attributes + " r:id=\"" + Util.EncodeEscapeCharacters(relationshipID) + "\"";
			}

			if (reference != null)
			{
				attributes = attributes + " ref=\"" + Util.EncodeEscapeCharacters(reference) + "\"";
			}

			if (sheetName != null)
			{
				attributes = attributes + " sheet=\"" + Util.EncodeEscapeCharacters(sheetName) + "\"";
			}

			return "<dataRef" + attributes + "/>";
		}




        /// <summary>
        /// Gets or sets the data range name.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the ID required for this cache external reference.
        /// </summary>
        public string RelationshipID
        {
            get { return relationshipID; }
            set { relationshipID = value; }
        }

        /// <summary>
        /// Gets or sets the data source reference, either of one range or of multiple ranges.
        /// </summary>
        public string Reference
        {
            get { return reference; }
            set { reference = value; }
        }

        /// <summary>
        /// Gets or sets the sheet name of the location of the data range.
        /// </summary>
        public string SheetName
        {
            get { return sheetName; }
            set { sheetName = value; }
        }
		}
}
