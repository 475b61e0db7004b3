/*
 * Stores one grid column's width as a Unit, copies it, and writes it as a gridCol element in
 * English Metric Units.
 */
namespace Independentsoft.Office.Drawing.Tables
{
    public class TableGridColumn
    {
        Unit width;

        public TableGridColumn()
        {
            
        }

        public TableGridColumn(Unit width)
        {
            this.width = width;
        }

        /// <summary>
        /// Takes the raw number as English Metric Units.
        /// </summary>
        public TableGridColumn(long width)
        {
            this.width = new Unit(width, UnitType.EnglishMetricUnit);;
        }

        public TableGridColumn Clone()
        {
            TableGridColumn clone = new TableGridColumn();

            if (width != null)
            {
                clone.width = width.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Converts whatever unit the width holds to EMUs before writing it, so Width must be set
        /// first.
        /// </summary>
        public override string ToString()
        {
            return "<a:gridCol w=\"" + width.ToEnglishMetricUnit().ToString() + "\" />";
        }

        public Unit Width
        {
            get { return width; }
            set { width = value; }
        }
    }
}
