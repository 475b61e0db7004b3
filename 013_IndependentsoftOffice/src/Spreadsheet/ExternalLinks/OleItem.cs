using System.Xml;

namespace Independentsoft.Office.Spreadsheet.ExternalLinks
{
    /// <summary>
    /// Represents details about an individual OLE object.
    /// </summary>
    public class OleItem
    {
        private bool advise;
        private string name;
        private bool ole;
        private bool isImage;
        private DdeValues ddeValues;

        /// <summary>
        /// Gets or sets values for column A RC[1] that contain DDE data items.
        /// </summary>
        public DdeValues Values
        {
            get { return ddeValues; }
            set { ddeValues = value; }
        }

        /// <summary>
        /// Gets or sets the defined name for one cell.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets an attribute that represents whether to attempt to automatically update the DDE data item at regular intervals.
        /// </summary>
        public bool Advise
        {
            get { return advise; }
            set { advise = value; }
        }        

        /// <summary>
        /// Gets or sets an attribute that specifies if true, use OLE.
        /// </summary>
        public bool Ole
        {
            get { return ole; }
            set { ole = value; }
        }
                
        /// <summary>
        /// Gets or sets an attribute that specifies an image of the OLE object is present.
        /// </summary>
        public bool IsImage
        {
            get { return isImage; }
            set { isImage = value; }
        }

        /// <summary>
        /// Creates a new <see cref="OleItem"/> instance.
        /// </summary>
        public OleItem()
        {

        }

        internal OleItem(OpenXmlReader reader)
        {
            ParseOleItem(reader);
        }

        private void ParseOleItem(OpenXmlReader reader)
        {
            // The loop stops on this element's own end tag, or at once if the element is
            // self-closing, so the reader is left on the closing node of this oleItem.
            string name = OpenXmlConstants.OleItem;

            Name = reader.XmlReader.GetAttribute(OpenXmlConstants.Name);

            // Each flag keeps its default of false when the attribute is absent or empty; only a
            // non-empty value is parsed.
            string advise = reader.XmlReader.GetAttribute(OpenXmlConstants.Advise);
            // The Ole flag is read from and written to the preferPic attribute, so both directions
            // must keep using the same constant.
            string oleAdvise = reader.XmlReader.GetAttribute(OpenXmlConstants.Preferpic);
            // IsImage maps to the UdfPrEntered attribute name in both parsing and ToString.
            string isImage = reader.XmlReader.GetAttribute(OpenXmlConstants.UdfPrEntered);

            if (advise != null && advise.Length > 0)
            {
                Advise = StringHelper.ToBoolean(advise);
            }

            if (oleAdvise != null && oleAdvise.Length > 0)
            {
                Ole = StringHelper.ToBoolean(oleAdvise);
            }

            if (isImage != null && isImage.Length > 0)
            {
                IsImage = StringHelper.ToBoolean(isImage);
            }

            while (true)
            {
                // A values child is parsed by DdeValues, which takes the reader forward; the end
                // check below then runs on wherever that parse stopped.
                if (reader.XmlReader.IsStartElement() == true && reader.XmlReader.LocalName == OpenXmlConstants.Values && reader.XmlReader.NamespaceURI == OpenXmlConstants.Office2006Excel)
                {
                    ddeValues = new DdeValues(reader);
                }

                if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == OpenXmlConstants.Office2006Excel)
                {
                    if ((reader.XmlReader.NodeType == XmlNodeType.EndElement) || (reader.XmlReader.IsEmptyElement == true))
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        public OleItem Clone()
        {
            // Values is cloned too, so the clone keeps its own copy of the DDE values.
            return new OleItem() { advise = this.advise, name = this.name, ole = this.ole, isImage = this.isImage, ddeValues = this.ddeValues != null ? this.ddeValues.Clone() : null };
        }        

        /// <summary>
        /// Returns a string that represents the current <see cref="OleItem"/> instance.
        /// </summary>
        /// <returns>A string that represents the current <see cref="OleItem"/> instance.</returns>
        public override string ToString()
        {
            string returnValue = "";

            string attributes = "";
            
            // Attributes are written only when set: a null name and false flags are omitted, so
            // false and absent read back the same.
            if (name != null)
            {
                attributes += " " + OpenXmlConstants.Name + "=\"" + StringHelper.EncodeXml(name) + "\"";
            }

            if (ole == true)
            {
                attributes += " " + OpenXmlConstants.Preferpic + "=\"" + StringHelper.BooleanToExcelString(ole) + "\"";
            }

            if (advise == true)
            {
                attributes += " " + OpenXmlConstants.Advise + "=\"" + StringHelper.BooleanToExcelString(advise) + "\"";
            }

            if (isImage == true)
            {
                attributes += " " + OpenXmlConstants.UdfPrEntered + "=\"" + StringHelper.BooleanToExcelString(isImage) + "\"";
            }
                    
            // The element is always written with an explicit end tag, even with no values.
            returnValue = "<oleItem" + attributes + ">";

            if (ddeValues != null)
            {
                returnValue += ddeValues.ToString();
            }

            returnValue += "</oleItem>";

            return returnValue;
        }
    }
}
