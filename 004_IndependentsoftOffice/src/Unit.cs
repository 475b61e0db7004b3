using System;
using System.Globalization;

namespace Independentsoft.Office
{
    /// <summary>
    /// A length: a number and its unit. Markup writes lengths in English Metric Units (EMU), so a
    /// number without a unit suffix is read as EMU.
    /// </summary>
    public class Unit
    {
        private double value;
        private UnitType type = UnitType.EnglishMetricUnit;

        public Unit()
        {
        }

        public Unit(double value)
        {
            this.value = value;
        }

        public Unit(double value, UnitType type)
        {
            this.value = value;
            this.type = type;
        }

        /// <summary>
        /// Reads a number with an optional unit suffix (cm, mm, px, in, pt, pc, em, ex, %).
        /// </summary>
        public Unit(string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            string text = value.Trim();
            string[] suffixes = { "cm", "mm", "px", "in", "pt", "pc", "em", "ex", "%" };
            UnitType[] types = { UnitType.Centimeter, UnitType.Millimeter, UnitType.Pixel, UnitType.Inch, UnitType.Point, UnitType.Pica, UnitType.Em, UnitType.Ex, UnitType.Percentage };

            for (int i = 0; i < suffixes.Length; i++)
            {
                if (text.EndsWith(suffixes[i], StringComparison.OrdinalIgnoreCase))
                {
                    this.type = types[i];
                    text = text.Substring(0, text.Length - suffixes[i].Length).Trim();
                    break;
                }
            }

            this.value = double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public Unit Clone()
        {
            return new Unit(value, type);
        }

        /// <summary>
        /// The length in English Metric Units, rounded. Percentages, em and ex have no fixed length
        /// and keep their number.
        /// </summary>
        public long ToEnglishMetricUnit()
        {
            double factor = 1;

            switch (type)
            {
                case UnitType.Centimeter: factor = 360000; break;
                case UnitType.Millimeter: factor = 36000; break;
                case UnitType.Inch: factor = 914400; break;
                case UnitType.Point: factor = 12700; break;
                case UnitType.Pica: factor = 152400; break;
                case UnitType.Pixel: factor = 9525; break;
            }

            return (long)Math.Round(value * factor);
        }

        public override string ToString()
        {
            return ToEnglishMetricUnit().ToString(CultureInfo.InvariantCulture);
        }

        public double Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public UnitType Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
