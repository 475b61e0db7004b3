namespace Independentsoft.Office.Odf.Fields
{

    #region ModifiedBy
    /// <summary>This field contains the name of the author that last modified the document.</summary>
    public class ModifiedBy : Field
    {
        /// <summary>
        /// Stays false unless a non-empty fixed attribute is read.
        /// </summary>
        private  bool  isFixed ;

        private  string  value ;

        /// <summary>Initializes a new instance of the <see cref="ModifiedBy"/> class.</summary>
        public ModifiedBy(  )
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

        /// <summary>Gets the name of the author that last modified the document.</summary>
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

        /// <summary>
        /// Builds the field from the reader on the start tag. The fixed attribute is read before
        /// ReadElementContentAsString moves past the start tag.
        /// </summary>
        internal ModifiedBy( Father  reader )
        {
            {
                {
                    string elementName = "modified-by";
                    string attribute = reader.XmlReader.GetAttribute("fixed", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                    // A missing or empty attribute keeps false.
                    if (attribute != null && attribute.Length > 0)
                    {
                        this.isFixed = Util.ConvertFromString(attribute);
                    }
                    this.value = reader.ReadElementContentAsString();
                    // Advances until this stops; && binds tighter than ||.
                    while (reader.XmlReader.LocalName != elementName || reader.XmlReader.NamespaceURI != "urn:oasis:names:tc:opendocument:xmlns:text:1.0" || reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement && (!reader.XmlReader.IsEmptyElement))
                    {
                        reader.XmlReader.Read();
                    }
                }
            }
        }
        /// <summary>
        /// There are no child content elements, so a fresh empty list is returned.
        /// </summary>
        public override System.Collections.Generic.IList<Independentsoft.Office.Odf.IContentElement> GetContentElements()
        {
            System.Collections.Generic.IList<Independentsoft.Office.Odf.IContentElement> contentElements = new System.Collections.Generic.List<Independentsoft.Office.Odf.IContentElement>();
            return contentElements;
        }

        /// <summary>Returns a copy of the ModifiedBy element.</summary>
        public ModifiedBy  Clone () 
        {
            // Copies both fields; the string is immutable.
            ModifiedBy clone = new ModifiedBy();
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
                // Only true is emitted.
                if (isFixed)
                {
                    tagProperties += " text:fixed=\"true\"";
                }

                // The element is written as text:modified-by. For example, value "N" gives
                // <text:modified-by>N</text:modified-by>.
                returnValue += "<text:modified-by" + tagProperties + ">";

                if (value != null)
                {
                    returnValue += Util.ConvertToString(value);
                }

                returnValue += "</text:modified-by>";
            }

            return returnValue;
        }
    }
    #endregion
}
