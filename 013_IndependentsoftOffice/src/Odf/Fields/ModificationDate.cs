namespace Independentsoft.Office.Odf.Fields
{
    #region ModificationDate
    /// <summary>
    /// = <p>This field contains the date when this document was last modified.</p>
    /// </summary>
    public class ModificationDate : Field
    {
        /// <summary>
        /// Kept as the raw attribute string; it is not parsed into a date.
        /// </summary>
        private  string  dateValue ;

        /// <summary>
        /// Stays false unless a non-empty fixed attribute is read.
        /// </summary>
        private  bool  isFixed ;

        private  string  style ;

        private  string  value ;

        /// <summary>Initializes a new instance of the<see cref="ModificationDate" />class.</summary>
        public ModificationDate(  )
        {
        }

        /// <summary>
        /// <p>Gets the style that is applied to the date value. If omitted, the style of the field will be used instead.</p>
        /// </summary>
        public  string  Style  
        {
            get
            {
                return this.style;
            }

            set
            {
                this.style = value;
            }
        }

        /// <summary>Gets the date value of the field.</summary>
        public  string  DateValue  
        {
            get
            {
                return this.dateValue;
            }

            set
            {
                this.dateValue = value;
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

        /// <summary>Gets the value indicating whether the contents are fixed and should not be updated.</summary>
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

        /// <summary>
        /// Builds the field from the reader on the start tag. All three attributes are read before
        /// ReadElementContentAsString moves the reader past the start tag and its attributes.
        /// </summary>
        internal ModificationDate( Father  reader )
        {
            {
                {
                    string elementName = "modification-date";
                    this.dateValue = reader.XmlReader.GetAttribute("date-value", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                    string attribute = reader.XmlReader.GetAttribute("fixed", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
                    // An empty attribute keeps the default of false.
                    if (attribute != null && attribute.Length > 0)
                    {
                        this.isFixed = Util.ConvertFromString(attribute);
                    }
                    // The style is read from the office namespace under the name style-value.
                    this.style = reader.XmlReader.GetAttribute("style-value", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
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

        /// <summary>Returns a copy of the ModificationDate element.</summary>
        public ModificationDate  Clone () 
        {
            // Copies all four fields; strings are immutable.
            ModificationDate clone = new ModificationDate();
            clone.dateValue = dateValue;
            clone.isFixed = isFixed;
            clone.style = style;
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
                    // The order of output is style, then date, then fixed, and null ones are
                    // skipped. For example, dateValue "D", fixed true and value "V" give
                    // <text:modification-date text:date-value="D"
                    // text:fixed="true">V</text:modification-date>.
                    if (style != null)
                    {
                        tagProperties += " style-value=\"" + Util.ConvertToString(style) + "\"";
                    }

                    if (dateValue != null)
                    {
                        tagProperties += " text:date-value=\"" + Util.ConvertToString(dateValue) + "\"";
                    }

                    // Only true is written.
                    if (isFixed)
                    {
                        tagProperties += " text:fixed=\"true\"";
                    }
                }

                returnValue += "<text:modification-date" + tagProperties + ">";

                // A null value leaves the element empty.
                if (value != null)
                {
                    returnValue += Util.ConvertToString(value);
                }

                returnValue += "</text:modification-date>";
            }

            return returnValue;
        }
    }
    #endregion
}
