/*
 * Holds the document keywords shown by a keywords field, together with a fixed flag. The internal
 * constructor reads both from a Father reader positioned on the element. ToString emits a
 * text:keywords element, adding fixed="true" only when the flag is set. Clone copies both fields,
 * and CloneField exposes that copy as a Field.
 */
namespace Independentsoft.Office.Odf.Fields
{

    #region Keywords
    /// <summary>This field contains keywords specified in the document.</summary>
    public class Keywords : Field
    {
        /// <summary>
        /// False unless a non-empty fixed attribute was parsed or the setter was used.
        /// </summary>
        private  bool  isFixed ;

        private  string  value ;

        /// <summary>Initializes a new instance of the <see cref="Keywords"/> class.</summary>
        public Keywords(  )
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

        /// <summary>Gets the keywords specified in the document.</summary>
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

        internal Keywords( Father  reader )
        {
            {
                {
                    string elementName = "keywords";
                    // This must run before the content is read, while the reader is still on the
                    // start element.
                    string attribute = reader.XmlReader.GetAttribute("fixed", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                    // A null or empty attribute leaves isFixed false instead of passing it to
                    // Util.ConvertFromString.
                    if (attribute != null && attribute.Length > 0)
                    {
                        this.isFixed = Util.ConvertFromString(attribute);
                    }
                    this.value = reader.ReadElementContentAsString();
                    // With && binding before ||, the loop continues until the node is named
                    // keywords, lies in the text namespace, and is an end tag or an empty element.
                    while (reader.XmlReader.LocalName != elementName || reader.XmlReader.NamespaceURI != "urn:oasis:names:tc:opendocument:xmlns:text:1.0" || reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement && (!reader.XmlReader.IsEmptyElement))
                    {
                        reader.XmlReader.Read();
                    }
                }
            }
        }
        public override System.Collections.Generic.IList<Independentsoft.Office.Odf.IContentElement> GetContentElements()
        {
            // Each call returns a new empty list, since this field has no child content elements.
            System.Collections.Generic.IList<Independentsoft.Office.Odf.IContentElement> contentElements = new System.Collections.Generic.List<Independentsoft.Office.Odf.IContentElement>();
            return contentElements;
        }

        /// <summary>Returns a copy of the Keywords element.</summary>
        public Keywords  Clone () 
        {
            // Both fields are copied into a new instance, so later changes to either object do not
            // affect the other.
            Keywords clone = new Keywords();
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
                // The fixed attribute appears only as true. For isFixed true and value "a", the
                // output is <text:keywords fixed="true">a</text:keywords>, assuming
                // Util.ConvertToString leaves "a" unchanged.
                if (isFixed)
                {
                    tagProperties += " fixed=\"true\"";
                }

                returnValue += "<text:keywords" + tagProperties + ">";

                // A null value writes the tags with nothing between them.
                if (value != null)
                {
                    returnValue += Util.ConvertToString(value);
                }

                returnValue += "</text:keywords>";
            }

            return returnValue;
        }
    }
    #endregion
}
