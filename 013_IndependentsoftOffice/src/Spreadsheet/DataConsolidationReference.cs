/*
 * Holds four optional strings for a dataRef element and writes them as a self-closing dataRef tag,
 * with Clone copying all four.
 */
namespace Independentsoft.Office.Spreadsheet
{
	public class DataConsolidationReference
	{
		private string name;
		private string relationshipID;
		private string reference;
		private string sheetName;

		public DataConsolidationReference()
		{
		}
		
		public DataConsolidationReference Clone()
		{
			return new DataConsolidationReference { name = this.name, relationshipID = this.relationshipID, reference = this.reference, sheetName = this.sheetName };
		}

		public override string ToString()
		{
			string xml = "";

			// Values pass through EncodeText before being quoted, and an empty string is still
			// written, for example as name="".
			if (name != null)
			{
				xml = xml + " name=\"" + SpreadsheetTextEncoder.EncodeText(name) + "\"";
			}
			
			if (relationshipID != null)
			{
				// The r: prefix is written literally, so it resolves only if an enclosing element
				// declares that prefix.
				xml = xml + " r:id=\"" + SpreadsheetTextEncoder.EncodeText(relationshipID) + "\"";
			}

			if (reference != null)
			{
				xml = xml + " ref=\"" + SpreadsheetTextEncoder.EncodeText(reference) + "\"";
			}
			
			if (sheetName != null)
			{
				xml = xml + " sheet=\"" + SpreadsheetTextEncoder.EncodeText(sheetName) + "\"";
			}

			// Each null field is skipped, so an instance with all fields null yields "<dataRef/>".
			return "<dataRef" + xml + "/>";
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		
		public string RelationshipID
		{
			get { return relationshipID; }
			set { relationshipID = value; }
		}

		public string Reference
		{
			get { return reference; }
			set { reference = value; }
		}

		public string SheetName
		{
			get { return sheetName; }
			set { sheetName = value; }
		}
	}
}
