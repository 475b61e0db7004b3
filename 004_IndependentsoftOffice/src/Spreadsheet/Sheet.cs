using System.Collections.Generic;
using Independentsoft.Office.Vml;
using Independentsoft.Office.Spreadsheet.Drawing;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Base for all sheet kinds. CloneSheet lets a list of sheets be copied without knowing each
    /// concrete type.
    /// </summary>
    public abstract class Sheet
    {
        internal string name;
        /// <summary>
        /// id is the workbook sheetId, not the sheet's position in the list.
        /// </summary>
        internal int id;
        internal SheetVisibilityType visibilityState = SheetVisibilityType.None;
        /// <summary>
        /// headerFooterSettings, vmlDrawing and vmlDrawingHeaderFooter are created up front, so
        /// their getters never return null. pageMargins and drawingObjects may be null.
        /// </summary>
        internal HeaderFooterSettings headerFooterSettings = new HeaderFooterSettings();
        internal PageMargins pageMargins;
        internal VmlDrawing vmlDrawing = new VmlDrawing();
        internal VmlDrawing vmlDrawingHeaderFooter = new VmlDrawing();
        internal Independentsoft.Office.Spreadsheet.Drawing.DrawingObjects drawingObjects;
        internal string drawingReference;
        internal string vmlDrawingReference;
        internal string vmlDrawingHeaderFooterReference;

        internal Relationship relationship = new Relationship();

        /// <summary>
        /// Gets or sets sheet name.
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
        /// Gets internal sheet ID. This id is an internal ID and is not used to access a sheet. To access a sheet by index use worksheets[index]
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
        /// Specifies the visibility of the sheet.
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
        /// Gets the headers and footers in the sheet.
        /// </summary>
        public HeaderFooterSettings HeaderFooterSettings
        {
            get
            {
                return headerFooterSettings;
            }
        }

        /// <summary>
        /// Gets or sets the margins for the sheet.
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
        /// Gets the all vml objects from the sheet.
        /// </summary>
        public IList<IVmlElement> VmlObjects
        {
            get
            {
                return vmlDrawing.Content;
            }
        }

        /// <summary>
        /// Gets the vml objects from the sheet header and footer.
        /// </summary>
        public IList<IVmlElement> VmlHeaderFooterObjects
        {
            get
            {
                return vmlDrawingHeaderFooter.Content;
            }
        }

        /// <summary>
        /// Gets or sets the all drawing objects from the sheet.
        /// </summary>
        public DrawingObjects DrawingObjects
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

        internal abstract Sheet CloneSheet();
    }
}
