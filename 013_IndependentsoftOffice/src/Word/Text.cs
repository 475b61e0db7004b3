using System;
using System.Collections.Generic;
using System.Collections;

namespace Independentsoft.Office.Word
{
    /// <summary>   
    /// Represents a sequence of characters within a run.
    /// </summary>
    public class Text : IRunContent, IContentElement
    {
        private string text          = null;
        /// <summary>
        /// Preserving space is the default, so text made by the one-argument constructor keeps its
        /// leading and trailing whitespace.
        /// </summary>
        private bool preserveSpace   = true;
                
        /// <summary>
        /// Initializes a new instance of the Text class. 
        /// </summary>
        public Text()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Text class with the specified text. 
        /// </summary>
        /// <param name="text">The text.</param>
        public Text(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// Initializes a new instance of the Text class with the specified text and preserve space. 
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="preserveSpace">The preserve space value.</param>
        public Text(string text, bool preserveSpace)
        {
            this.text = text;
            this.preserveSpace = preserveSpace;
        }

        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }
        
        /// <summary>
        /// Returns a deep copy of the Text object.
        /// </summary>
        /// <returns></returns>
        public Text Clone()
		{
			// Strings cannot be changed once made, so sharing the reference still gives an
			// independent copy.
			return new Text(){ preserveSpace = this.preserveSpace, text = this.text};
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
            // Null text gives an empty w:t and leaves out the space flag, while empty text still
            // prints an open and a close tag.
            if (text != null)
            {
				string element = "<w:t";
				
				if (preserveSpace)
				{
					// The flag appears only when preserveSpace is true.
					element += " xml:space=\"preserve\"";
				}
				
				element = element + ">" + Util.EncodeEscapeCharacters(text) + "</w:t>";

				return element;
            }

            return "<w:t/>";
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        public string Value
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

        /// <summary>
        /// Gets or sets whether the whitespace around the element should not be ignored when rendering.
        /// </summary>
        public bool PreserveSpace
        {
            get
            {
                return preserveSpace;
            }
            set
            {
                preserveSpace = value;
            }
        }
    }
}
