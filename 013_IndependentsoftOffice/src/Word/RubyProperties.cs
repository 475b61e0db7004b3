using System.Runtime;
using System.Xml.Serialization;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents a set of all visual ruby properties. 
    /// </summary>
    public class RubyProperties
    {        
        /// <summary>
        /// Returns a copy of the specific ruby properties.
        /// </summary>
        /// <returns>RubyProperties</returns>
        public RubyProperties Clone()
        {
            // Holds no state, so a new instance is a complete copy.
            return new RubyProperties();
        }   
    }
}
