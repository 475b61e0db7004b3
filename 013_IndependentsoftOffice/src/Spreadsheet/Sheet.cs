using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet
{
	/// <summary>
	/// Represents a worksheet.
	/// </summary>
	public abstract class Sheet
	{
		internal string name;
		internal int id;
		internal SheetVisibilityType visibilityState = SheetVisibilityType.None;
		/// <summary>
		/// Created up front so the HeaderFooterSettings getter, which has no setter, never returns
		/// null.
		/// </summary>
		internal HeaderFooterSettings headerFooterSettings = new HeaderFooterSettings();

		internal VmlObjectCollection vmlObjects = new VmlObjectCollection();
		internal VmlObjectCollection vmlHeaderFooterObjects = new VmlObjectCollection();
		/// <summary>
		/// Left null until it is assigned or parsed.
		/// </summary>
		internal PageMargins pageMargins;

		internal Drawing.DrawingObjects drawingObjects;
		internal SheetParts parts = new SheetParts();

        /// <summary>
        /// Each sheet kind supplies its own copy of the shared state below.
        /// </summary>
        internal abstract Sheet Clone();

        /// <summary>
        /// Specifies the name of the sheet. 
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

		/// <summary>
		/// Specifies the id of the worksheet part in this workbook part.
		/// This number identifies each worksheet uniquely and has no significance to the user interface.
		/// </summary>
		public int ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		/// <summary>
		/// Specifies the visibility of the sheet in the user interface. 
		/// </summary>
		public SheetVisibilityType VisibilityState
		{
			get
			{
				return visibilityState;
			}
			set
			{
				visibilityState = value;
			}
		}

		/// <summary>
		/// Specifies a header for the sheet.
		/// </summary>
		public HeaderFooterSettings HeaderFooterSettings
		{
			get
			{
				return headerFooterSettings;
			}
		}

		/// <summary>
		/// Specifies the margin for a sheet.
		/// </summary>
		public PageMargins PageMargins
		{
			get
			{
				return pageMargins;
			}
			set
			{
				pageMargins = value;
			}
		}

		/// <summary>
		/// Specifies the list of VML objects in this sheet.
		/// </summary>
        public IList<Vml.IVmlElement> VmlObjects
		{
			get
			{
				return vmlObjects.Items;
			}
		}

		/// <summary>
		/// Specifies the list of VML header and footer objects in this sheet.
		/// </summary>
        public IList<Vml.IVmlElement> VmlHeaderFooterObjects
		{
			get
			{
				return vmlHeaderFooterObjects.Items;
			}
		}

		/// <summary>
		/// Specifies drawing objects of this sheet. 
		/// </summary>
		public Drawing.DrawingObjects DrawingObjects
		{
			get
			{
				return drawingObjects;
			}
			set
			{
				drawingObjects = value;
			}
		} 
	}
}
