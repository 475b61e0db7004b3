namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Multiple instances may occur, since there may be more than one function group added by external installations. In addition, the group may be any arbitrary value.
	/// </summary>
	public class FunctionGroup
	{
        #region Properties
		/// <summary>
		/// A null name is left out of the XML entirely.
		/// </summary>
		private string name;
		
		/// <summary>
		/// Arbitrary function group name to show in Formulas tab of Excel
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

        #endregion

		/// <summary>
		/// Copies only the name; there are no other fields.
		/// </summary>
		public FunctionGroup Clone()
		{
			FunctionGroup functionGroup = new FunctionGroup();
			functionGroup.name = name;
			return functionGroup;
		}

		/// <summary>
		/// Converts value of this instance to valid XML string that can be used in a Microsoft XLSX package
		/// </summary>
		/// <returns>string</returns>
		public override string ToString()
		{
			string attributes = "";
		
			if (name != null)
			{
				attributes += " name=\"" + Util.EncodeEscapeCharacters(name) + "\"";
			}
		return "<functionGroup" + attributes + "/>";
		}
	}
}
