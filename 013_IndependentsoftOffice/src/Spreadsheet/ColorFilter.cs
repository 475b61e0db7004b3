/*
 * Builds a self-closing colorFilter XML element from a cell-color flag and a format index, and
 * Clone copies both values. Values come only from the properties, since there is no reader
 * constructor.
 */
namespace Independentsoft.Office.Spreadsheet
{
    public class ColorFilter
    {
        /// <summary>
        /// Because this starts false, a new ColorFilter writes cellColor="0" unless CellColor is
        /// set to true.
        /// </summary>
        private bool cellColor;
        /// <summary>
        /// -1 means no format; ToString writes dxfId only for values of 0 and up, so FormatID 0
        /// gives dxfId="0".
        /// </summary>
        private int formatId = -1;
        
        public ColorFilter()
        {
        }

        public ColorFilter Clone()
        {
            return new ColorFilter(){cellColor = cellColor, formatId = formatId};
        }

        public override string ToString()
        {
            string attributes = "";

            // When false this writes cellColor="0"; when true the attribute is left out, since the
            // attribute defaults to true.
            if (!cellColor)
            {
                attributes += " cellColor=\"0\"";
            }

            if (formatId > -1)
            {
                attributes += " dxfId=\"" + formatId.ToString() + "\"";
            }

            return "<colorFilter" + attributes + "/>";
        }

        public bool CellColor
        {
            get
            {
                return cellColor;
            }
            set
            {
                cellColor = value;
            }
        }

        public int FormatID
        {
            get
            {
                return formatId;
            }
            set
            {
                formatId = value;
            }
        }
    }
}
