using System;

namespace Independentsoft.Json.Parser
{
    /// <summary>
    /// Represents a Json boolean.
    /// </summary>
    public class JsonBoolean : JsonValue
    {
        private bool value;
        
        /// <summary>
        /// Creates a new Json boolean.
        /// </summary>
        /// <param name="value">Json boolean.</param>
        public JsonBoolean(bool value)
        {
            this.value = value;
        }
        
        /// <summary>
        /// Gets value.
        /// </summary>
        public bool Value
        {
            get
            { 
                return value; 
            }
        }
        
        /// <summary>
        /// Returns System.String that represents the Json boolean. 
        /// </summary>
        /// <returns>A System.String that represents the Json boolean.</returns>
        public override string ToString()
        {
            // The text is the Json literal, so true is written as true and false as false.
            return value ? "true" : "false";
        }
		
		/// <summary>
        /// Serves as a hash function for this particular type.
        /// </summary>
        /// <returns>A hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table.</returns>
        public override int GetHashCode()
        {
            // The hash matches Equals, since both depend only on the stored bool.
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
            
            // An exact type match is required, so a derived type never equals a JsonBoolean.
            if(this.GetType() != obj.GetType())
            {
                return false;
            }
            
            JsonBoolean value = (JsonBoolean)obj;
            
            return this.value == value.value;
		}
    }
}
