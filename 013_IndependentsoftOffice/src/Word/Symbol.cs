using System;
using System.Collections.Generic;
using System.Collections;

namespace Independentsoft.Office.Word
{
    /// <summary>        
    /// Represents a symbol character as content.
    /// </summary>
    public class Symbol : IRunContent, IContentElement
    {
        private string character   = null;
        /// <summary>
        /// Wingdings is the default font, so a Symbol made with the empty constructor names a font
        /// even when no font was given.
        /// </summary>
        private string font        = "Wingdings";

        /// <summary>
        /// Initializes a new instance of the Symbol class.
        /// </summary>
        public Symbol()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Symbol class with the specified character value and font name. 
        /// </summary>
        /// <param name="character">The hexadecimal UTF-16 value of the character to display.</param>
        /// <param name="font">The name of the font to use to display the symbol.</param>
        public Symbol(string character, string font)
        {
            this.character = character;
            // A null font is stored as given, and ToString then leaves out the font attribute.
            this.font = font;
        }

        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>(); 
        }
        
        /// <summary>
        /// Returns a deep copy of the Symbol object.
        /// </summary>
        /// <returns></returns>
        public Symbol Clone()
		{
			return new Symbol(){ character = this.character, font = this.font};
		}

        IRunContent IRunContent.Clone()
        {
            return Clone();
        }
        /// <summary>        
        /// Convert to string representation for debugging.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
			// Character is escaped even when it is null, so the behaviour for a null character
			// depends on OfficeConvert.EscapeString.
			string element = "<symbol character=\"" + Util.EncodeEscapeCharacters(character) + "\"";
			
			if (font != null)
			{
				element = element + " font=\"" + Util.EncodeEscapeCharacters(font) + "\"";
			}
			
			element += "/>";

			return element;
        }

        /// <summary>
        /// Gets or sets the hexadecimal UTF-16 value of the character to display.
        /// </summary>
        public string Character
        {
            get
            {
                return character;
            }
            set
            {
                character = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the font to use to display the symbol.
        /// </summary>
        public string Font
        {
            get
            {
                return font;
            }
            set
            {
                font = value;
            }
        }
    }
}
