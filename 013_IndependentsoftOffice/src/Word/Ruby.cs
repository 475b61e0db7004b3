using System.Runtime;
using System.Xml.Serialization;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents a ruby element made of base text, ruby text and ruby properties. 
    /// </summary>
    public class Ruby
    {
        /// <summary>
        /// Both the base and the ruby text may be null; Clone copies them only when they are set.
        /// </summary>
        RubyText rubyBase;
        RubyText rubyText;
        RubyProperties rubyProperties = new RubyProperties();

        /// <summary>
        /// Creates a new Ruby object.
        /// </summary>
        public Ruby()
        {          
  
        }

        /// <summary>
        /// Returns a copy of the specific ruby.
        /// </summary>
        /// <returns>Ruby</returns>
        public Ruby Clone()
        {
            Ruby ruby = new Ruby();
            if(rubyText != null)
            {
                ruby.rubyText = rubyText.Clone();
            }

            // rubyProperties starts non-null and is always cloned.
            ruby.rubyProperties = rubyProperties.Clone();

            if(rubyBase != null)
            {
                ruby.rubyBase = rubyBase.Clone();
            }

            return ruby;
        }  
    }
}
