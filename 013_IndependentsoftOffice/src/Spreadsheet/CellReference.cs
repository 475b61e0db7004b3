using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents a cell reference, is composed of a series of CellPosition.
    /// </summary>
    public class CellReference
    {
        public CellReference()
        { }

        private CellPosition[] position = new CellPosition[0];

        /// <summary>
        /// Constructs a cell reference with specified reference.
        /// </summary>
        /// <param name="reference">Cell reference as a text</param>
        public CellReference(string reference)
        {
            Init(reference);
        }

        private void Init(string reference)
        {
			if (reference == null)
			{
				throw new ArgumentNullException("reference", "reference cannot be null");
			}

			string newReference = reference.Replace("$", "");

			int separatorIndex = newReference.IndexOf(':');

			if (separatorIndex > -1)
            {
				string value1 = newReference.Substring(0, separatorIndex);
				string value2 = newReference.Substring(separatorIndex + 1);

				CellPosition cellPosition1 = new CellPosition(value1);
				CellPosition cellPosition2 = new CellPosition(value2);

				IList<CellPosition> cellPositionList = new List<CellPosition>();

				for (int col = cellPosition1.Column; col <= cellPosition2.Column; col++)
				{
					for (int row = cellPosition1.Row; row <= cellPosition2.Row; row++)
					{
						CellPosition tmpCellPosition = new CellPosition(col, row);
						cellPositionList.Add(tmpCellPosition);
					}
				}

				position = new CellPosition[cellPositionList.Count];

				for (int i = 0; i < cellPositionList.Count; i++)
				{
					position[i] = cellPositionList[i];
				}
			}
			else
            {
                position = new CellPosition[1];
                position[0] = new CellPosition(newReference);
            }
        }

        /// <summary>
        /// Creates a copy of this cell reference object.
        /// </summary>
        /// <returns>A copy of this cell reference object</returns>
        public CellReference Clone()
        {
            CellReference copy = new CellReference();

            if (position != null)
            {
                copy.position = new CellPosition[position.Length];
                Array.Copy(position, 0, copy.position, 0, position.Length);
            }

            return copy;
        }

        /// <summary>
        /// Gets the list of the defined cell positions.
        /// </summary>
        public CellPosition[] Positions
        {
            get { return position; }
        }
    }
}
