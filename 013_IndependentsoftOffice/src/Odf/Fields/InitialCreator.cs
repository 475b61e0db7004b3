/*
 * Represents a field holding the initials of a document's creator, with a fixed flag that marks
 * the content as not to be updated. The internal constructor reads the flag and the text from a
 * Father reader on the initial-creator element, and ToString writes them back as
 * text:initial-creator. Clone copies both fields, and CloneField returns that copy through the
 * Field base type.
 */
namespace Independentsoft.Office.Odf.Fields
{

    #region InitialCreator
    /// <summary>This field contains the initials of the author that created the document.</summary>
    public class InitialCreator : Field
    {
        /// <summary>
        /// Defaults to false and becomes true only through a parsed non-empty fixed attribute or
        /// the setter.
        /// </summary>
        private  bool  isFixed ;

        private  string  value ;

        /// <summary>Initializes a new instance of the <see cref="InitialCreator"/> class.</summary>
        public InitialCreator(  )
        {
        }

        /// <summary>Gets the value indicating whether the contents of the field are fixed and should not be updated.</summary>
        public  bool  IsFixed  
        {
            get
            {
                return this.isFixed;
            }

            set
            {
                this.isFixed = value;
            }
        }

        /// <summary>Gets the initials of the author that created the document.</summary>
        public  string  Value  
        {
            get
            {
                return this.value;
            }

            set
            {
                this.value = value;
            }
        }

        internal InitialCreator( Father  reader )
        {
            {
                {
                    string elementName = "initial-creator";
                    // Read while the reader is on the start element, before the content call moves
                    // it.
                    string attribute = reader.XmlReader.GetAttribute("fixed", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                    // A missing or empty fixed attribute is not converted, so isFixed keeps its
                    // default false.
                    if (attribute != null && attribute.Length > 0)
                    {
                        this.isFixed = Util.ConvertFromString(attribute);
                    }
                    // Element text, stored as read, including an empty string for an empty
                    // element.
                    this.value = reader.ReadElementContentAsString();
                    // Since && binds tighter than ||, the loop ends only at an initial-creator
                    // node in the text namespace that is an end tag or is empty. Every other node
                    // is skipped with Read.
                    while (reader.XmlReader.LocalName != elementName || reader.XmlReader.NamespaceURI != "urn:oasis:names:tc:opendocument:xmlns:text:1.0" || reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement && (!reader.XmlReader.IsEmptyElement))
                    {
                        reader.XmlReader.Read();
                    }
                }
            }
        }
        public override System.Collections.Generic.IList<Independentsoft.Office.Odf.IContentElement> GetContentElements()
        {
            // No nested content elements belong to this field, so an empty list is built on every
            // call.
            System.Collections.Generic.IList<Independentsoft.Office.Odf.IContentElement> contentElements = new System.Collections.Generic.List<Independentsoft.Office.Odf.IContentElement>();
            return contentElements;
        }

        /// <summary>Returns a copy of the InitialCreator element.</summary>
        public InitialCreator Clone()
        {
            // The bool is copied by value and the string by reference, and because strings are
            // immutable the clone is independent.
            InitialCreator clone = new InitialCreator();
            clone.isFixed = isFixed;
            clone.value = value;
            return clone;
        }

        internal override Field CloneField()
        {
            return this.Clone();
        }

        public override string ToString()
        {
            string returnValue = "";
            {
                string tagProperties = "";
                // The fixed attribute is written only when it is true. A false flag adds no
                // attribute, matching the reader's default.
                if (isFixed)
                {
                    tagProperties += " fixed=\"true\"";
                }

                returnValue += "<text:initial-creator" + tagProperties + ">";

                // With value null and isFixed false, the output is
                // <text:initial-creator></text:initial-creator>.
                if (value != null)
                {
                    returnValue += Util.ConvertToString(value);
                }

                returnValue += "</text:initial-creator>";
            }

            return returnValue;
        }
    }
    #endregion
}
