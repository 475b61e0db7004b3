namespace Independentsoft.Office.Odf.Fields
{

    #region HiddenText
    /// <summary>Hidden Text is used to indicate a hidden content part of the document.</summary>
    public class HiddenText : Field
    {
        /// <summary>
        /// Read from the condition attribute and written back as condition; null means the
        /// attribute is omitted on output.
        /// </summary>
        private  string  condition ;

        private  string  content ;

        /// <summary>
        /// Stays false unless the source carries a non-empty is-hidden attribute, so an absent
        /// attribute and "false" both give false.
        /// </summary>
        private  bool  isHidden ;

        private  string  value ;

        /// <summary>Initializes a new instance of the <see cref="HiddenText"/> class.</summary>
        public HiddenText(  )
        {
        }

        /// <summary>Gets the boolean expression for hide the text.</summary>
        public  string  Condition  
        {
            get
            {
                return this.condition;
            }

            set
            {
                this.condition = value;
            }
        }

        /// <summary>Gets the hidden text.</summary>
        public  string  Text  
        {
            get
            {
                return this.content;
            }

            set
            {
                this.content = value;
            }
        }

        /// <summary>Gets the value indicating whether field is hidden.</summary>
        public  bool  IsHidden  
        {
            get
            {
                return this.isHidden;
            }

            set
            {
                this.isHidden = value;
            }
        }

        /// <summary>Gets the value of the field.</summary>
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
        /// Builds the field from the reader positioned on the element's start tag. Every attribute
        /// is read first, because reading the content moves the reader past the start tag
        /// and its attributes are no longer reachable after that.
        /// </summary>
        internal HiddenText( Father  reader )
        {
            {
                {
                    string elementName = "hidden-text";
                    this.condition = reader.XmlReader.GetAttribute("condition", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                    this.content = reader.XmlReader.GetAttribute("string-value", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                    string attribute = reader.XmlReader.GetAttribute("is-hidden", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                    // An empty attribute is skipped so that the default of false is kept rather
                    // than converted.
                    if (attribute != null && attribute.Length > 0)
                    {
                        this.isHidden = Util.ConvertFromString(attribute);
                    }
                    this.value = reader.XmlReader.ReadString();
                    // Because && binds tighter than ||, this reads as: name differs, or namespace
                    // differs, or (not an end tag and not an empty element). Each Read advances
                    // one node until the loop stops.
                    while (reader.XmlReader.LocalName != elementName || reader.XmlReader.NamespaceURI != "urn:oasis:names:tc:opendocument:xmlns:text:1.0" || reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement && (!reader.XmlReader.IsEmptyElement))
                    {
                        reader.XmlReader.Read();
                    }
                }
            }
        }
        /// <summary>
        /// A field has no child content elements, so a new empty list is returned on each call and
        /// callers may change it freely.
        /// </summary>
        public override System.Collections.Generic.IList<Independentsoft.Office.Odf.IContentElement> GetContentElements()
        {
            System.Collections.Generic.IList<Independentsoft.Office.Odf.IContentElement> contentElements = new System.Collections.Generic.List<Independentsoft.Office.Odf.IContentElement>();
            return contentElements;
        }

        /// <summary>Returns a copy of the HiddenText element.</summary>
        public HiddenText  Clone () 
        {
            // Strings are immutable, so sharing the references gives an independent copy.
            HiddenText clone = new HiddenText();
            clone.condition = condition;
            clone.isHidden = isHidden;
            clone.content = content;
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
                {
                    // Null attributes are left out entirely. For example, condition "x", IsHidden
                    // true and Value "abc" give <text:hidden-text text:condition="x"
                    // text:is-hidden="true">abc</text:hidden-text>.
                    if (condition != null)
                    {
                        tagProperties += " text:condition=\"" + Util.ConvertToString(condition) + "\"";
                    }

                    if (content != null)
                    {
                        tagProperties += " text:string-value=\"" + Util.ConvertToString(content) + "\"";
                    }

                    // Only true is written. A false value produces no attribute, which reads back
                    // as false.
                    if (isHidden)
                    {
                        tagProperties += " text:is-hidden=\"true\"";
                    }

                }

                returnValue += "<text:hidden-text" + tagProperties + ">";

                // A null value still writes both the open and the close tag, with nothing between
                // them.
                if (value != null)
                {
                    returnValue += Util.ConvertToString(value);
                }

                returnValue += "</text:hidden-text>";
            }

            return returnValue;
        }
    }
    #endregion
}
