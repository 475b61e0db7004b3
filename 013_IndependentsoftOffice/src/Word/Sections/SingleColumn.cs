/*
 * Holds the width of one column and the space after it, each -1 when unset, and writes them as
 * attributes of a single element. Values come from the two-argument constructor or the properties;
 * this class does no parsing.
 */
namespace Independentsoft.Office.Word.Sections
{
    using System;
    
    [Serializable]
    public class SingleColumn
    {
        private int space = -1;
        private int width = -1;

        public SingleColumn()
        {
        }

        /// <summary>
        /// Arguments are stored as given, with no range check; passing -1 for either one keeps it
        /// out of the output.
        /// </summary>
        public SingleColumn(int width, int space)
        {
            this.width = width;
            this.space = space;
        }

        public SingleColumn Clone()
        {
            SingleColumn column = new SingleColumn();
            column.space = space;
            column.width = width;

            return column;
        }

        public override string ToString()
        {
            string result = StringTable.Get(35527);

            // Example: new SingleColumn(2000, -1) writes only the width attribute holding 2000,
            // while a default instance writes the bare element.
            if (width > -1)
            {
                result += StringTable.Get(13082) + width.ToString() + StringTable.Get(24950);
            }

            if (space > -1)
            {
                result += StringTable.Get(31341) + space.ToString() + StringTable.Get(24950);
            }

            result += StringTable.Get(24870);

            return result;
        }

        public int Space
        {
            get
            {
                return space;
            }
            set
            {
                space = value;
            }
        }

        public int Width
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
