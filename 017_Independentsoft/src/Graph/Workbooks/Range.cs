/*
 * Turns a workbook range response into a grid of Row and Cell objects. The internal constructor
 * reads the address and counts. It then flattens each two-dimensional array (formulas, local
 * formulas, R1C1 formulas, number formats, text, value types, values) row by row into its own
 * list. Finally it builds RowCount rows of ColumnCount cells, indexing all those lists with the
 * same position.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Workbooks
{
    public class Range
    {
        private readonly string address;
        private readonly string addressLocal;
        private readonly int cellCount;
        private readonly int columnCount;
        private readonly bool hidden;
        private readonly int rowCount;
        
        /// <summary>
        /// Starts empty, so a default-constructed Range has no rows rather than null.
        /// </summary>
        private readonly IList<Row> rows = new List<Row>();

        public string Address
        {
            get
            {
                return address;
            }
        }

        public string AddressLocal
        {
            get
            {
                return addressLocal;
            }
        }

        public int CellCount
        {
            get
            {
                return cellCount;
            }
        }

        public int ColumnCount
        {
            get
            {
                return columnCount;
            }
        }

        public bool Hidden
        {
            get
            {
                return hidden;
            }
        }

        public int RowCount
        {
            get
            {
                return rowCount;
            }
        }

        public IList<Row> Rows
        {
            get
            {
                return rows;
            }
        }

        public Range()
        {

        }

        internal Range(JsonObject jsonObject)
        {
            address = jsonObject.GetStringValue("address");
            addressLocal = jsonObject.GetStringValue("addressLocal");

            cellCount = jsonObject.GetIntValue("cellCount");
            columnCount = jsonObject.GetIntValue("columnCount");
            rowCount = jsonObject.GetIntValue("rowCount");
            hidden = jsonObject.GetBooleanValue("hidden");

            // The resulting per-cell addresses are read with the same flattened index as the
            // arrays below, so their order must match theirs.
            IList<CellAddress> cellAddress = Workbooks.Address.GetCellAddress(Address);

            IList<string> formula = new List<string>();
            IList<string> formulaLocal = new List<string>();
            IList<string> formulaR1C1 = new List<string>();
            IList<string> format = new List<string>();
            IList<string> text = new List<string>();
            IList<CellValueType> valueType = new List<CellValueType>();
            IList<string> value = new List<string>();

            // Each outer element is one row and each inner element one cell, so appending in this
            // nested order flattens the grid row by row. For example, [[a,b],[c,d]] becomes a, b,
            // c, d.
            foreach (JsonArray innerArray in jsonObject.GetArrayValues("formulas"))
            {
                foreach (JsonValue jsonValue in innerArray.Values)
                {
                    formula.Add(jsonValue.ToString());
                }
            }

            foreach (JsonArray innerArray in jsonObject.GetArrayValues("formulasLocal"))
            {
                foreach (JsonValue jsonValue in innerArray.Values)
                {
                    formulaLocal.Add(jsonValue.ToString());
                }
            }

            foreach (JsonArray innerArray in jsonObject.GetArrayValues("formulasR1C1"))
            {
                foreach (JsonValue jsonValue in innerArray.Values)
                {
                    formulaR1C1.Add(jsonValue.ToString());
                }
            }

            foreach (JsonArray innerArray in jsonObject.GetArrayValues("numberFormat"))
            {
                foreach (JsonValue jsonValue in innerArray.Values)
                {
                    format.Add(jsonValue.ToString());
                }
            }

            foreach (JsonArray innerArray in jsonObject.GetArrayValues("text"))
            {
                foreach (JsonValue jsonValue in innerArray.Values)
                {
                    text.Add(jsonValue.ToString());
                }
            }

            foreach (JsonArray innerArray in jsonObject.GetArrayValues("valueTypes"))
            {
                foreach (JsonValue jsonValue in innerArray.Values)
                {
                    // Value types are converted to CellValueType by exact name as they are read.
                    // An unknown name throws ArgumentException before any row is built.
                    valueType.Add((CellValueType)Enum.Parse(typeof(CellValueType), jsonValue.ToString()));
                }
            }

            foreach (JsonArray innerArray in jsonObject.GetArrayValues("values"))
            {
                foreach (JsonValue jsonValue in innerArray.Values)
                {
                    value.Add(jsonValue.ToString());
                }
            }

            // RowCount and ColumnCount drive the loops, so every list above must hold at least
            // RowCount × ColumnCount entries or indexing throws ArgumentOutOfRangeException. With
            // zero rows or columns, no cells are built.
            for (int i = 0; i < RowCount; i++)
            {
                Row row = new Row();

                for (int j = 0; j < ColumnCount; j++)
                {
                    // Row-major position: with 3 columns, row 1 column 2 gives 1 × 3 + 2 = 5, the
                    // sixth entry of each flattened list.
                    int index = i * ColumnCount + j;

                    Cell cell = new Cell();
                    cell.Address = cellAddress[index].ToString();
                    cell.RowIndex = cellAddress[index].RowIndex;
                    cell.ColumnIndex = cellAddress[index].ColumnIndex;
                    cell.Formula = formula[index];
                    cell.FormulaLocal = formulaLocal[index];
                    cell.FormulaR1C1 = formulaR1C1[index];
                    cell.Format = format[index];
                    cell.Text = text[index];
                    cell.ValueType = valueType[index];
                    cell.Value = value[index];

                    row.Cells.Add(cell);
                }

                Rows.Add(row);
            }
        }
    }
}
