using System;
using System.Globalization;

namespace Independentsoft.Json.Parser
{
    /// <summary>
    /// Represents a Json number.
    /// </summary>
    public class JsonNumber : JsonValue
    {
        /// <summary>
        /// The number is kept as text, so its exact formatting is preserved and compared.
        /// </summary>
        private string value;
        
        /// <summary>
        /// Creates a new JsonNumber.
        /// </summary>
        /// <param name="value">Json number.</param>
        public JsonNumber(int value)
        {
            // Integer constructors use the current culture's formatting, while the float and
            // double ones use the invariant culture. For example, 1.5 is always stored as "1.5".
            this.value = value.ToString();
        }
        
        /// <summary>
        /// Creates a new JsonNumber.
        /// </summary>
        /// <param name="value">Json number.</param>
        public JsonNumber(long value)
        {
            this.value = value.ToString();
        }
        
        /// <summary>
        /// Creates a new JsonNumber.
        /// </summary>
        /// <param name="value">Json number.</param>
        public JsonNumber(float value)
        {
            this.value = value.ToString(CultureInfo.InvariantCulture);
        }
        
        /// <summary>
        /// Creates a new JsonNumber.
        /// </summary>
        /// <param name="value">Json number.</param>
        public JsonNumber(double value)
        {
            this.value = value.ToString(CultureInfo.InvariantCulture);
        }
        
        /// <summary>
        /// Creates a new JsonNumber.
        /// </summary>
        /// <param name="value">Json number.</param>
        public JsonNumber(string value)
        {
            // The string is stored as given, without any check, so a bad value only fails later
            // when converted.
            this.value = value;
        }
        
        /// <summary>
        /// Returns int value. 
        /// </summary>
        /// <returns>Int value.</returns>
        public int ToInteger()
        {
            // The integer parses use the current culture, and they throw if the text holds a
            // fraction or is too large for the type.
            return int.Parse(value); 
        }
		
        /// <summary>
        /// Returns long value. 
        /// </summary>
        /// <returns>Long value.</returns>
        public long ToLong()
        {
            return long.Parse(value); 
        }
        
        /// <summary>
        /// Returns float value. 
        /// </summary>
        /// <returns>Float value.</returns>
        public float ToFloat()
        {
            return float.Parse(value, CultureInfo.InvariantCulture); 
        }
        
        /// <summary>
        /// Returns double value. 
        /// </summary>
        /// <returns>Double value.</returns>
        public double ToDouble()
        {
            return double.Parse(value, CultureInfo.InvariantCulture); 
        }
        
        /// <summary>
        /// Returns System.String that represents the Json number. 
        /// </summary>
        /// <returns>A System.String that represents the Json number.</returns>
        public override string ToString()
        {
            return value;
        }
		
		/// <summary>
        /// Serves as a hash function for this particular type.
        /// </summary>
        /// <returns>A hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table.</returns>
        public override int GetHashCode()
        {
            return value.GetHashCode();
        }
        
		/// <summary>
        /// Determines whether two System.Object instances are equal.        
        /// </summary>
        /// <param name="obj">Object.</param>
        /// <returns>true if the specified System.Object is equal to the current instance; otherwise, false.</returns>	
		public override bool Equals(object obj)
		{
		    if(Object.ReferenceEquals(this, obj))
            {
                return true;
            }
		    
			if (obj == null)
			{
				return false; 
			}
            
            if(this.GetType() != obj.GetType())
            {
                return false;
            }
            
            JsonNumber value = (JsonNumber)obj;
            
            // Equality is by text, so "1.0" and "1" are different numbers here.
            return this.value == value.value;
		}
    }
}
