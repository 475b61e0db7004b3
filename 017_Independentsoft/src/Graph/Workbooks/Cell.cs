using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Workbooks
{
	/// <summary>
	/// Describes a worksheet Cell item. 
	/// </summary>
	public class Cell
	{
		public string? Address;

		/// <summary>
		/// Cell address.
		/// </summary>
		public string? AddressLocal;

		public bool ColumnHidden;

		/// <summary>
		/// Returns the column index for a cell on a worksheet.
		/// </summary>
		public int ColumnIndex;

		public string? Formula;

		public string? FormulaLocal;

		public string? FormulaR1C1;

		public bool Hidden;

		public string? Format;

		public bool RowHidden;

		/// <summary>
		/// Returns the row index for a cell on a worksheet.
		/// </summary>
		public int RowIndex;

		public string? Text;

		/// <summary>
		/// Returns the value of the cell. The return value depends on the valueType of the cell.
		/// </summary>
		public string? Value;

		public CellValueType ValueType = CellValueType.Unknown;

		/// <summary>
		/// Initializes a new instance of the <see cref="Cell"/> class.
		/// </summary>
		public Cell()
		{
		}

		internal Cell(JsonObject jsonObject)
		{
			Address = jsonObject.GetStringValue("address");
			AddressLocal = jsonObject.GetStringValue("addressLocal");
			ColumnHidden = jsonObject.GetBooleanValue("columnHidden");
			ColumnIndex = jsonObject.GetIntValue("columnIndex");

			// The service returns each property as a two-level array (rows of values). For a
			// single cell, the nested loops keep the last element, so a multi-cell reply leaves
			// only its final value here.
			foreach (JsonValue item in jsonObject.GetArrayValues("formula"))
			{
				foreach (JsonValue itemValue in ((JsonArray)item).Values)
				{
					Formula = itemValue.ToString();
				}
			}

			foreach (JsonValue item in jsonObject.GetArrayValues("formulaLocal"))
			{
				foreach (JsonValue itemValue in ((JsonArray)item).Values)
				{
					FormulaLocal = itemValue.ToString();
				}
			}

			foreach (JsonValue item in jsonObject.GetArrayValues("formulaR1C1"))
			{
				foreach (JsonValue itemValue in ((JsonArray)item).Values)
				{
					FormulaR1C1 = itemValue.ToString();
				}
			}

			Hidden = jsonObject.GetBooleanValue("hidden");

			// The reply key is "numberFormat", stored in Format.
			foreach (JsonValue item in jsonObject.GetArrayValues("numberFormat"))
			{
				foreach (JsonValue itemValue in ((JsonArray)item).Values)
				{
					Format = itemValue.ToString();
				}
			}

			RowHidden = jsonObject.GetBooleanValue("rowHidden");
			RowIndex = jsonObject.GetIntValue("rowIndex");

			foreach (JsonValue item in jsonObject.GetArrayValues("text"))
			{
				foreach (JsonValue itemValue in ((JsonArray)item).Values)
				{
					Text = itemValue.ToString();
				}
			}
			
			// The "valueTypes" entries are parsed into ValueType, which stays Unknown when the
			// array is absent or empty.
			foreach (JsonValue item in jsonObject.GetArrayValues("valueTypes"))
			{
				foreach (JsonValue itemValue in ((JsonArray)item).Values)
				{
					ValueType = CellValueTypeHelper.Parse(itemValue.ToString());
				}
			}
			
			// Values are kept as text whatever their JSON type; read ValueType to interpret them.
			foreach (JsonValue item in jsonObject.GetArrayValues("values"))
			{
				foreach (JsonValue itemValue in ((JsonArray)item).Values)
				{
					Value = itemValue.ToString();
				}
			}
		}
	}
}
