using System;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents a cell's watch.
    /// </summary>
    public class CellWatch
    {
        private string reference;

        public CellWatch()
        { }

        /// <summary>
        /// Creates a copy of this cell's watch object.
        /// </summary>
        /// <returns>A copy of this cell's watch object</returns>
        public CellWatch Clone()
        {
            return new CellWatch(){reference = reference};
        }

        /// <summary>
        /// Gets a string that represents the current object.
        /// </summary>
        /// <returns>String that represents the current object</returns>
        public override string ToString()
        {           
            string str = "";

            if(reference != null)
            {
                str += " r=\"" + Util.EncodeXml(reference) + "\"";
            }

            return "<cellWatch" + str + "/>";
        }
        
        /// <summary>
        /// Gets or sets the cell reference that this watch applies to.
        /// </summary>
        public string Reference
        {
            get { return reference; }
            set { reference = value; }
        }
    }
}
