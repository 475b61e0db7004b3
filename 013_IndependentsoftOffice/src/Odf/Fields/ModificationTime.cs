namespace Independentsoft.Office.Odf.Fields
{

    #region ModificationTime
    /// <summary>
    /// = <p>This field contains the time when this document was last modified.</p>
    /// </summary>
    public class ModificationTime : Field
    {
        /// <summary>
        /// Kept as the raw attribute string; it is not parsed into a time.
        /// </summary>
        private  string  timeValue ;

        /// <summary>
        /// Stays false unless a non-empty fixed attribute is read.
        /// </summary>
        private  bool  isFixed ;

        private  string  style ;

        private  string  value ;

        /// <summary>Initializes a new instance of the <see cref="ModificationTime" /> class.</summary>
        public ModificationTime(  )
        {
        }

        /// <summary>
        /// <p>Gets the style that is applied to the time value. If omitted, the style of the field will be used instead.</p>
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

        /// <summary>Gets the time value of the field.</summary>
        public  string  TimeValue  
        {
            get
            {
                return this.timeValue;
            }

            set
            {
                this.timeValue = value;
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
        /// Builds the field from the reader on the start tag. All attributes are read before
        /// ReadElementContentAsString advances past the start tag.
        /// </summary>
        internal ModificationTime( Father  reader )
        {
            {
                {
                    string elementName = "modification-time";
                    this.timeValue = reader.XmlReader.GetAttribute("time-value", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");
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

        /// <summary>Returns a copy of the ModificationTime element.</summary>
        public ModificationTime  Clone () 
        {
            // Copies all four fields; strings are immutable.
            ModificationTime clone = new ModificationTime();
            clone.timeValue = timeValue;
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
                    // The order of output is style, then time, then fixed, and nulls are skipped.
                    // For example, timeValue "T" and value "V" give <text:modification-time
                    // text:time-value="T">V</text:modification-time>.
                    if (style != null)
                    {
                        tagProperties += " style-value=\"" + Util.ConvertToString(style) + "\"";
                    }

                    if (timeValue != null)
                    {
                        tagProperties += " text:time-value=\"" + Util.ConvertToString(timeValue) + "\"";
                    }

                    // Only true is written.
                    if (isFixed)
                    {
                        tagProperties += " text:fixed=\"true\"";
                    }
                }

                returnValue += "<text:modification-time" + tagProperties + ">";

                // A null value leaves the element empty.
                if (value != null)
                {
                    returnValue += Util.ConvertToString(value);
                }

                returnValue += "</text:modification-time>";
            }

            return returnValue;
        }
    }
    #endregion
}
