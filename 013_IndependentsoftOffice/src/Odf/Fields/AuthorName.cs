/*
 * Holds an author-name text field: an optional fixed flag and optional text, written out as a
 * text:author-name element by ToString. It has no reader-based constructor, so it is filled
 * through the name constructor or the Value and IsFixed properties.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Fields
{
    public class AuthorName: Field
    {
        private bool isFixed;
        private string value;

        public AuthorName()
        {

        }

        public AuthorName(string name)
        {
            value = name;
        }

        /// <summary>
        /// Returns a new, empty list on each call, because this field has no child content
        /// elements.
        /// </summary>
        public override IList<IContentElement> GetContentElements()
        {            
            return new List<IContentElement>();             
        }

        /// <summary>
        /// Creates a new deep copy on AuthorName.
        /// </summary>
        /// <returns>A deep copy of AuthorName.</returns>
        public AuthorName Clone()
        {
            AuthorName authorName = new AuthorName();
            authorName.isFixed = isFixed;           
            authorName.value = value;
                      
            return authorName;
        }

        internal override Field CloneOLD()
        {
            return Clone();
        }

        /// <summary>
        /// Example: IsFixed true and Value "X" give &lt;text:author-name text:fixed="true"&gt;,
        /// then X through XmlHelper.ToXmlString, then the closing tag. A false flag leaves the
        /// attribute out.
        /// </summary>
        public override string ToString()
        {
            string xml = "<text:author-name";

            if (isFixed)
            {
                xml = xml + " text:fixed=\"true\"";
            }

            xml = xml + ">";

            if (value != null)
            {
                xml = xml + XmlHelper.ToXmlString(value);
            }

            xml = xml + "</text:author-name>";

            return xml;
        }                

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public bool IsFixed
        {
            get { return isFixed; }
            set { isFixed = value; }
        }
    }
}
