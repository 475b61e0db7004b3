/*
 * Holds the text of a numbering level's w:lvlText element with an IsNull flag, and writes the text
 * as a self-closing element.
 */
using Independentsoft.Office;

namespace Independentsoft.Office.Word.Numbering
{
    public class NumberingLevelText
    {
        private string text = null;
        /// <summary>
        /// Clone copies this flag, but ToString does not use it.
        /// </summary>
        private ExtendedBoolean isNull = ExtendedBoolean.False;                
        
        public NumberingLevelText()
        {       
        }

        public NumberingLevelText(string text)
        {
            this.text = text;
        }

        public NumberingLevelText Clone()
        {
            return new NumberingLevelText()
            {
                isNull = this.isNull,              
                text = this.text
            };
        }
        public ExtendedBoolean IsNull
        {
            get
            {
                return isNull;
            }
            set
            {
                isNull = value;
            }
        }

        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                text = value;
            }
        }

        public override string ToString()
        {
            string str = "";

            // Null text writes <w:lvlText /> with no val attribute, while an empty string writes
            // val="". Text is passed through Util.EncodeEscapeCharacters before it goes into the
            // attribute.
            if (text != null)
            {
                str = str + " w:val=\"" + Util.EncodeEscapeCharacters(text) + "\"";
            }

            return "<w:lvlText" + str + " />";
        }
    }
}
