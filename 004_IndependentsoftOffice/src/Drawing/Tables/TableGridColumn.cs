namespace Independentsoft.Office.Drawing.Tables
{
	/// <summary>
	/// Represents a column of table (§21.1.3.14).
	/// </summary>
	public class TableGridColumn
	{
		private Unit width;
		private ExtensionList extensionList;

		/// <summary>
		/// Initializes new instance of TableGridColumn class.
		/// </summary>
		public TableGridColumn()
		{

		}

		/// <summary>
		/// Initializes new instance of TableGridColumn class.
		/// </summary>
		/// <param name="width">English metric unit, expressed as a positive integer</param>
		public TableGridColumn(Unit width)
		{
			this.width=width;
		}
		
		/// <summary>
		/// Initializes new instance of TableGridColumn class.
		/// </summary>
		/// <param name="width">English metric unit, expressed as a positive integer</param>
		public TableGridColumn(long width)
		{
			// A long is taken to be in English metric units; for example, 914400 gives a column
			// one inch wide.
			this.width = new Unit(width,UnitType.EnglishMetricUnit);
		}

		/// <summary>
		/// Creates a deep copy of this TableGridColumn.
		/// </summary>
		/// <returns>A deep copy of this TableGridColumn</returns>
		public TableGridColumn Clone()
		{
			TableGridColumn tempTableGridColumn=new TableGridColumn();

			if(width!=null)
			{
				tempTableGridColumn.width=width.Clone();
			}

			if(extensionList!=null)
			{
				tempTableGridColumn.extensionList=extensionList.Clone();
			}

			return tempTableGridColumn;
		}

        /// <summary>
        /// width has to be set: a null width throws here. Output is self-closing unless an
        /// extension list exists.
        /// </summary>
        public override string ToString()
        {
            if (extensionList != null)
            {
                return "<a:gridCol w=\"" + width.ToEnglishMetricUnit().ToString() +"\">" + extensionList.ToXml("a:extLst") + "</a:gridCol>";
            }
			else
			{
                return "<a:gridCol w=\"" + width.ToEnglishMetricUnit().ToString() + "\"/>";
			}
        }

		/// <summary>
		/// Gets or sets width attribute.
		/// </summary>
		public Unit Width
		{
			get{return width;}
			set{width=value;}
		}

		/// <summary>
		/// Gets or sets grid column extension list.
		/// </summary>
		public ExtensionList ExtensionList
		{
			get{return extensionList;}
			set{extensionList=value;}
		}
	}
}
