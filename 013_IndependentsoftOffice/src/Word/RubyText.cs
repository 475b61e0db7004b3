using System.Runtime;
using System.Xml.Serialization;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents an object that contains the text runs which make up the ruby text. 
    /// </summary>
    public class RubyText
    {
        /// <summary>
        /// Returns a copy of the specific ruby text run.
        /// </summary>
        /// <returns>RubyText</returns>
        public RubyText Clone()
        {
            // Holds no fields, so returning a new instance copies everything there is.
            return new RubyText();
        }            
    }
}
