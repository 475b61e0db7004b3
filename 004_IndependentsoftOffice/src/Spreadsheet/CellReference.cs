/*
 * Expands a reference, either a single cell or a range, into the list of CellPosition objects it
 * covers, after removing every "$". Each endpoint goes through CellPosition's parsing. Any
 * endpoint whose column or row comes out below 1 leaves the list empty instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet
{
    public class CellReference
    {
        private CellPosition[] positions = new CellPosition[0];

        public CellReference()
        {

        }

        public CellReference(string reference)
        {
            Parse(reference);
        }

        private void Parse(string reference)
        {
            if (reference == null)
            {
                throw new ArgumentNullException("reference", "Reference cannot be null.");
            }

            reference = reference.Replace("$", "");

            // Only the first colon splits the range; everything after it is parsed as the end
            // cell.
            int index = reference.IndexOf(":");
            if (index > -1)
            {
                string startReference = reference.Substring(0, index);
                string endReference = reference.Substring(index + 1);

                CellPosition startPosition = new CellPosition(startReference);
                CellPosition endPosition = new CellPosition(endReference);

                if (startPosition.Column >= 1
                    && startPosition.Row >= 1
                    && endPosition.Column >= 1
                    && endPosition.Row >= 1)
                {
                    // Taking the minimum and maximum lets the ends come in either order: start
                    // (column 2, row 3) and end (column 1, row 1) give columns 1 to 2 and rows 1
                    // to 3.
                    int startColumn = Math.Min(startPosition.Column, endPosition.Column);
                    int endColumn = Math.Max(startPosition.Column, endPosition.Column);
                    int startRow = Math.Min(startPosition.Row, endPosition.Row);
                    int endRow = Math.Max(startPosition.Row, endPosition.Row);

                    IList<CellPosition> list = new List<CellPosition>();

                    // Fills column by column, every row of one column before the next, so the six
                    // cells above come out as (1,1), (1,2), (1,3), (2,1), (2,2), (2,3).
                    for (int i = startColumn; i <= endColumn; i++)
                    {
                        for (int k = startRow; k <= endRow; k++)
                        {
                            CellPosition position = new CellPosition(i, k);

                            list.Add(position);
                        }
                    }

                    positions = new CellPosition[list.Count];

                    for (int l = 0; l < list.Count; l++)
                    {
                        positions[l] = list[l];
                    }
                }
                else
                {
                    positions = new CellPosition[0];
                }
            }
            else
            {
                CellPosition position = new CellPosition(reference);

                if (position.Column >= 1 && position.Row >= 1)
                {
                    positions = new CellPosition[1];
                    positions[0] = position;
                }
                else
                {
                    positions = new CellPosition[0];
                }
            }
        }

        /// <summary>
        /// Makes a new array, but Array.Copy copies only the references, so the clone shares the
        /// same CellPosition objects and a change to one through either reference shows in both.
        /// </summary>
        public CellReference Clone()
        {
            CellReference cloned = new CellReference();

            if (this.positions != null)
            {
                cloned.positions = new CellPosition[positions.Length];
                Array.Copy(positions, 0, cloned.positions, 0, positions.Length);
            }

            return cloned;
        }

        /// <summary>
        /// Returns the internal array itself, never null in this class and empty for an invalid
        /// reference.
        /// </summary>
        public CellPosition[] Positions
        {
            get { return positions; }
        }
    }
}
