using System;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Represents a space.
    /// </summary>
    public class Space : IParagraphContent, IContentElement
    {
        private int count;

        /// <summary>
        /// Gets or sets the number of spaces.
        /// </summary>
        public int Count
        {
            get { return count; }
            set { count = value; }
        }

        /// <summary>
        /// Creates a new empty space.
        /// </summary>
        public Space()
        {
        }

        /// <summary>
        /// Creates a new space with the configuring parameters.
        /// </summary>
        /// <param name="count"></param>
        public Space(int count)
        {
            this.count = count;
        }
        
        public System.Collections.Generic.IList<IContentElement> GetContentElements()
        {
            return new System.Collections.Generic.List<IContentElement>();
        }

        private IContentElement parent;
        public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Creates a copy of the space.
        /// </summary>
        /// <returns>Copy of the space.</returns>
        public Space Clone()
        {
            return new Space() { count = count };
        }

        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns a String representation of the space xml representation.
        /// </summary>
        /// <returns>A String representation of the space xml representation.</returns>
        public override string ToString()
        {
            string result = "<text:s";

            // A count of zero or less leaves out text:c, so the element stands for a single space.
            if (count > 0)
            {
                // The count is formatted with the current culture's int conversion.
                result += " text:c=\"" + count + "\"";
            }

            result += "/>";
            
            return result;
        }
    }
}
