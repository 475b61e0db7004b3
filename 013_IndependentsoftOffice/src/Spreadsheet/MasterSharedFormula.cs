/*
 * Keeps the master formula of a shared-formula group and works out the formula for other cells in
 * the group's range. The constructor records, for each cell reference in the formula, the base
 * cell's column and row minus those of the referenced cell. GetFormula takes those differences
 * from the target cell's position to get each moved reference, then rewrites the formula text.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Independentsoft.Office.Spreadsheet
{
	public class MasterSharedFormula
	{
		private string formula;

		private CellReference reference;

		private IDictionary<string, int> columnDifferences = new Dictionary<string, int>();

		private IDictionary<string, int> rowDifferences = new Dictionary<string, int>();

		internal CellReference Reference => reference;

		public string Formula => formula;

		internal MasterSharedFormula(string basePosition, string formula, string reference)
		{
			this.formula = formula;
			// Any exception here is swallowed, so the difference maps may be only partly filled,
			// and reference may be left unset if parsing fails.
			try
			{
				CellPosition cellPosition = new CellPosition(basePosition);
				this.reference = new CellReference(reference);
				FormulaParser formulaParser = new FormulaParser(formula);
				int i = 0;
				for (int count = formulaParser.Expressions.Count; i < count; i++)
				{
					// Only expressions whose Type is Function and whose Function is None are
					// treated here as reference tokens; all others are skipped.
					if (formulaParser.Expressions[i].Type != FormulaElementType.Function || formulaParser.Expressions[i].Function != FormulaFunction.None)
					{
						continue;
					}
					CellReference cellReference = new CellReference(formulaParser.Expressions[i].Value);
					// A token whose first position has a column or row of zero or less is not
					// treated as a cell reference.
					if (cellReference.Positions.Length == 0 || cellReference.Positions[0].Column <= 0 || cellReference.Positions[0].Row <= 0)
					{
						continue;
					}
					for (int j = 0; j < cellReference.Positions.Length; j++)
					{
						int num2 = cellPosition.Column - cellReference.Positions[j].Column;
						int num3 = cellPosition.Row - cellReference.Positions[j].Row;
						string key = cellReference.Positions[j].ToString();
						// The first occurrence of a key wins, and both maps always get the same
						// keys together. For base B2 and reference A1, the key A1 gets differences
						// 1,1.
						if (!columnDifferences.ContainsKey(key))
						{
							columnDifferences.Add(key, num2);
							rowDifferences.Add(key, num3);
						}
					}
				}
			}
			catch (Exception)
			{
			}
		}

		public string GetFormula(string reference)
		{
			CellPosition cellPosition = new CellPosition(reference);
			bool flag = false;
			// The target must exactly match one of reference.Positions; otherwise the result is
			// null.
			for (int i = 0; i < this.reference.Positions.Length; i++)
			{
				if (cellPosition.Column == this.reference.Positions[i].Column && cellPosition.Row == this.reference.Positions[i].Row)
				{
					flag = true;
					break;
				}
			}
			if (!flag)
			{
				return null;
			}
			string text = formula;
			IDictionary<string, string> shifted = new Dictionary<string, string>();
			foreach (string key in columnDifferences.Keys)
			{
				// Each key starts from a fresh copy of the target, so the shifts do not add up
				// across keys.
				CellPosition position = new CellPosition
				{
					Column = cellPosition.Column,
					Row = cellPosition.Row
				};
				int columnDifference = columnDifferences[key];
				int rowDifference = rowDifferences[key];
				position.Column = position.Column - columnDifference;
				position.Row = position.Row - rowDifference;
				// Each whole reference token is rewritten once, so A1 within A10 is left alone.
				// For target D5 with key A1 at difference 2,2, A1 becomes B3.
				shifted[key] = position.ToString();
			}
			// All tokens are replaced in one pass, so a value that was just written is not
			// replaced again, even if it matches another key; tokens with no key stay as they are.
			text = Regex.Replace(text, @"(?<![A-Za-z0-9_])[A-Za-z]+[0-9]+(?![A-Za-z0-9_])", m => shifted.ContainsKey(m.Value) ? shifted[m.Value] : m.Value);
			return text;
		}
	}
}
