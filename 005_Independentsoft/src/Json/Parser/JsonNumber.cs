/*
 * Stores a JSON number as text. The numeric constructors format a number to a string, and the To
 * methods parse it back. Equality and hashing compare the text, not the numeric value.
 */
using System;
using System.Globalization;

namespace Independentsoft.Json.Parser
{
    public class JsonNumber : JsonValue
    {
        private string value;

        public JsonNumber(int value)
        {
            this.value = value.ToString();
        }

        public JsonNumber(long value)
        {
            this.value = value.ToString();
        }

        /// <summary>
        /// Invariant culture keeps the decimal point as '.', so 1.5 becomes "1.5" whatever the
        /// current culture is.
        /// </summary>
        public JsonNumber(float value)
        {
            this.value = value.ToString(CultureInfo.InvariantCulture);
        }

        public JsonNumber(double value)
        {
            this.value = value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The text is kept without validation, so a non-numeric string fails only later, when a To
        /// method throws FormatException.
        /// </summary>
        public JsonNumber(string value)
        {
            this.value = value;
        }

        /// <summary>
        /// Uses the current culture. Text such as "1.5" throws FormatException, and values outside
        /// the int range throw OverflowException.
        /// </summary>
        public int ToInteger()
        {
            return int.Parse(value);
        }

        public long ToLong()
        {
            return long.Parse(value);
        }

        public float ToFloat()
        {
            return float.Parse(value, CultureInfo.InvariantCulture);
        }

        public double ToDouble()
        {
            return double.Parse(value, CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return value;
        }

        public override int GetHashCode()
        {
            return value.GetHashCode();
        }

        /// <summary>
        /// Compares the stored text, so "1" and "1.0" are not equal even though they have the same
        /// numeric value.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (this == obj)
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            if (GetType() != obj.GetType())
            {
                return false;
            }

            JsonNumber other = (JsonNumber)obj;

            return value == other.value;
        }
    }
}
