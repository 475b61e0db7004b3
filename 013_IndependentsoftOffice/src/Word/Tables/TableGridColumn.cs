/*
 * Stores one grid column's width, which may be null, and writes it as a gridCol element whose w
 * attribute is given in English Metric Units. If no width is set, it writes gridCol with no
 * attribute.
 */
namespace Independentsoft.Office.Word.Tables
{
    public class TableGridColumn
    {
        private Unit width;

        public TableGridColumn()
		{
			
		}

		public TableGridColumn(Unit width)
		{
			this.width = width;
		}

		/// <summary>
		/// The number is taken as English Metric Units.
		/// </summary>
		public TableGridColumn(long width)
		{
			this.width = new Unit(width, UnitType.EnglishMetricUnit);
		}

		public TableGridColumn Clone()
		{
			TableGridColumn clone = new TableGridColumn();

			if(width != null)
			{
				clone.width = width.Clone();
			}

			return clone;		
		}

		public override string ToString()
		{
			if(width != null)
			{
				return "<w:gridCol w:w=\"" + width.ToEnglishMetricUnit().ToString() + "\" />";
			}
			else
			{
				return "<w:gridCol />";
			}
		}

		public Unit Width
		{
			get
			{
				return width;
			}
			set
			{
				width = value;
			}
		}
    }
}
