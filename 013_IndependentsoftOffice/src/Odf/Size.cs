using System;
using System.Globalization;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents a size.
    /// </summary>
    public class Size
    {
        private string stringValue;
        /// <summary>
        /// Double.MinValue marks "no number set"; ToString then falls back to the original string
        /// or to "".
        /// </summary>
        private double numberValue = Double.MinValue;
        private Unit unit = Odf.Unit.Point;

        /// <summary>
        /// Gets a size value.
        /// </summary>
        public double Value
        {
            get { return numberValue; }
            set { numberValue = value; }
        }

        /// <summary>
        /// Gets a size unit.
        /// </summary>
        public Unit Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        /// <summary>
        /// Creates a new empty size.
        /// </summary>
        public Size()
        {
            
        }

        /// <summary>
        /// Creates a new size instance with the configuring size and unit.
        /// </summary>
        /// <param name="size">Size value.</param>
        /// <param name="unit">Size unit.</param>
        public Size(double size, Unit unit)
        {
            this.numberValue = size;
            this.unit = unit;
        }
        
        /// <summary>
        /// Creates a new size instance with the configuring size and unit.
        /// </summary>
        /// <param name="size">Size.</param>
        public Size(string size)
        {
            if (size != null)
            {
                stringValue = size;

                // "hair-line" is read as 0.25 pt, but the original text is kept for reference.
                if (size == "hair-line")
                {
                    numberValue = 0.25;
                    unit = Odf.Unit.Point;
                }
                else if (size.IndexOf("in") > 0)
                {
                    size = size.Substring(0, size.Length - 2);
                    if (size.Length > 0)
                    {
                        // Parsed with the invariant culture, so "2.5in" gives 2.5 whatever the
                        // current locale. Text that is not a number throws FormatException.
                        numberValue = Double.Parse(size, CultureInfo.InvariantCulture);
                        unit = Odf.Unit.Inch;
                    }
                }
                else if (size.IndexOf("pt") > 0)
                {
                    size = size.Substring(0, size.Length - 2);
                    if (size.Length > 0)
                    {
                        numberValue = Double.Parse(size, CultureInfo.InvariantCulture);
                        unit = Odf.Unit.Point;
                    }
                }
                else if (size.IndexOf("px") > 0)
                {
                    size = size.Substring(0, size.Length - 2);
                    if (size.Length > 0)
                    {
                        numberValue = Double.Parse(size, CultureInfo.InvariantCulture);
                        unit = Odf.Unit.Pixel;
                    }
                }
                else if (size.IndexOf('%') > 0)
                {
                    size = size.Substring(0, size.Length - 1);
                    if (size.Length > 0)
                    {
                        numberValue = Double.Parse(size, CultureInfo.InvariantCulture);
                        unit = Odf.Unit.Percentage;
                    }
                }
                else if (size.IndexOf("pc") > 0)
                {
                    // Picas (12 points each), so "12pc" is written back as "12pc".
                    size = size.Substring(0, size.Length - 2);
                    if (size.Length > 0)
                    {
                        numberValue = Double.Parse(size, CultureInfo.InvariantCulture);
                        unit = Odf.Unit.Pica;
                    }
                }
                else if (size.IndexOf("cm") > 0)
                {
                    size = size.Substring(0, size.Length - 2);
                    if (size.Length > 0)
                    {
                        numberValue = Double.Parse(size, CultureInfo.InvariantCulture);
                        unit = Odf.Unit.Centimeter;
                    }
                }
                else if (size.IndexOf("mm") > 0)
                {
                    size = size.Substring(0, size.Length - 2);
                    if (size.Length > 0)
                    {
                        numberValue = Double.Parse(size, CultureInfo.InvariantCulture);
                        unit = Odf.Unit.Millimeter;
                    }
                }                
            }
        }

        /// <summary>
        /// Creates a copy of the size.
        /// </summary>
        /// <returns>Copy of the size.</returns>
        public Size Clone()
        {
            // A shallow field copy is enough, because every field is a value or a string.
            return new Size() { numberValue = this.numberValue, unit = this.unit, stringValue = this.stringValue };
        }

        /// <summary>
        /// Returns a String representation of the size's xml representation.
        /// </summary>
        /// <returns>A String representation of the size's xml representation.</returns>
        public override string ToString()
        {
            // A number that was set takes priority over the parsed string; for example, 2.5 inches
            // is written back as "2.5" followed by the unit text.
            if (numberValue > Double.MinValue)
            {                
                return numberValue.ToString(CultureInfo.InvariantCulture) + Conversion.ToString(unit);
            }                   
            else if(stringValue != null)
            {
                return stringValue;
            }

            // An empty size writes "", which gives no usable attribute value.
            return "";            
        }        
    }
}
