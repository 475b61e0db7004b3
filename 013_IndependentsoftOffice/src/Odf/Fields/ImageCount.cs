/*
 * Holds an image-count field of an ODF text document, made of its number format and its displayed
 * text. The reader constructor fills both values from the element and leaves the reader on the
 * element's end. Clone copies them, and ToString writes them back as a text:image-count element.
 */
namespace Independentsoft.Office.Odf.Fields
{
    #region ImageCount
    /// <summary>This field contains the number of images.</summary>
    public class ImageCount : Field
    {
        private  string  numberFormat ;

        private  string  value ;

        /// <summary>Initializes a new instance of the <see cref="ImageCount"/> class.</summary>
        public ImageCount(  )
        {
        }

        /// <summary>Gets the number format that is applied to the value of the image count.</summary>
        public  string  NumberFormat  
        {
            get
            {
                return this.numberFormat;
            }

            set
            {
                this.numberFormat = value;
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

        internal ImageCount( Father  reader )
        {
            {
                {
                    string elementName = "image-count";
                    // The attribute is looked up in the style namespace first, and an unqualified
                    // num-format is taken only when it is absent there. It is read before the
                    // content because reading the content moves the reader past the start tag.
                    this.numberFormat = reader.XmlReader.GetAttribute("num-format", "urn:oasis:names:tc:opendocument:xmlns:style:1.0") ?? reader.XmlReader.GetAttribute("num-format");
                    this.value = reader.ReadElementContentAsString();
                    // Because && binds tighter than ||, the loop stops only on an image-count node
                    // in the text namespace that is an end tag or an empty element; any other node
                    // is read past.
                    while (reader.XmlReader.LocalName != elementName || reader.XmlReader.NamespaceURI != "urn:oasis:names:tc:opendocument:xmlns:text:1.0" || reader.XmlReader.NodeType != System.Xml.XmlNodeType.EndElement && (!reader.XmlReader.IsEmptyElement))
                    {
                        reader.XmlReader.Read();
                    }
                }
            }
        }
        public override System.Collections.Generic.IList<Independentsoft.Office.Odf.IContentElement> GetContentElements()
        {
            // A new empty list is returned on each call, since this field holds no child elements.
            System.Collections.Generic.IList<Independentsoft.Office.Odf.IContentElement> contentElements = new System.Collections.Generic.List<Independentsoft.Office.Odf.IContentElement>();
            return contentElements;
        }

        /// <summary>Returns a copy of the ImageCount element.</summary>
        public ImageCount Clone()
        {
            ImageCount clone = new ImageCount();
            clone.numberFormat = numberFormat;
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
                    if (numberFormat != null)
                    {
                        // The attribute is written without a prefix, so numberFormat "1" and value
                        // "3" give <text:image-count num-format="1">3</text:image-count>.
                        tagProperties += " num-format=\"" + Util.ConvertToString(numberFormat) + "\"";
                    }
                }

                returnValue += "<text:image-count" + tagProperties + ">";

                if (value != null)
                {
                    returnValue += Util.ConvertToString(value);
                }

                returnValue += "</text:image-count>";
            }

            return returnValue;
        }
    }
    #endregion
}
