/*
 * Holds one selected mail merge record: an active flag, a column index and a unique tag, read from
 * a w:recipientData element and written back by ToString. Unset values are ExtendedBoolean.False,
 * -1 and null, and ToString leaves out their elements, so a default instance writes
 * "<w:recipientData></w:recipientData>".
 */
using System.Xml;

namespace Independentsoft.Office.Word.MailMerge
{
    /// <summary>
    /// Represents selected recipient mail merge data source record
    /// </summary>
    public class RecipientData
    {
        /// <summary>
        /// False means absent and not written; Off is written as val 0 and True as val 1.
        /// </summary>
        private ExtendedBoolean active = ExtendedBoolean.False;
        /// <summary>
        /// -1 means no column; only values of 0 or more are written.
        /// </summary>
        private long columnIndex = -1;
        private string uniqueTag = null;

        public RecipientData()
        { 
        
        }

        internal RecipientData(InternalXmlReader xmlConfigReader)
        {
            Parse(xmlConfigReader);
        }

        private void Parse(InternalXmlReader xmlConfigReader)
        {
            // Reads until the first w:recipientData end tag it meets, whichever element that tag
            // closes. With nested w:recipientData elements, parsing therefore stops at the inner
            // end tag and keeps the inner element's values.
            while (!(xmlConfigReader.XmlReader.LocalName == "recipientData" && xmlConfigReader.XmlReader.NamespaceURI == Namespace.W) || xmlConfigReader.XmlReader.NodeType != XmlNodeType.EndElement)
            {
                if (xmlConfigReader.XmlReader.LocalName == "column" && xmlConfigReader.XmlReader.NamespaceURI == Namespace.W && xmlConfigReader.XmlReader.IsStartElement())
                {
                    string val = xmlConfigReader.XmlReader.GetAttribute("val", Namespace.W);

                    if (val != null && val.Length > 0)
                    {
                        // long.Parse throws on non-numeric text; an empty or missing val keeps -1.
                        columnIndex = long.Parse(val);
                    }
                }
                else if (xmlConfigReader.XmlReader.LocalName == "active" && xmlConfigReader.XmlReader.NamespaceURI == Namespace.W && xmlConfigReader.XmlReader.IsStartElement())
                {
                    string val = xmlConfigReader.XmlReader.GetAttribute("val", Namespace.W);

                    // A missing val means on, as in <w:active/>; otherwise true gives True and
                    // anything else gives Off.
                    if (val != null)
                    {
                        if (Util.ParseBoolean(val) == true)
                        {
                            active = ExtendedBoolean.True;
                        }
                        else
                        {
                            active = ExtendedBoolean.Off;
                        }
                    }
                    else
                    {
                        active = ExtendedBoolean.True;
                    }
                }
                else if (xmlConfigReader.XmlReader.LocalName == "uniqueTag" && xmlConfigReader.XmlReader.NamespaceURI == Namespace.W && xmlConfigReader.XmlReader.IsStartElement())
                {
                    uniqueTag = xmlConfigReader.XmlReader.GetAttribute("val", Namespace.W);
                }

                // Stops on a self-closing <w:recipientData/>, which has no end tag for the loop
                // condition to find.
                if (xmlConfigReader.XmlReader.LocalName == "recipientData" && xmlConfigReader.XmlReader.NamespaceURI == Namespace.W && (xmlConfigReader.XmlReader.NodeType == XmlNodeType.EndElement || xmlConfigReader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                xmlConfigReader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies all three fields, so the copy shares nothing with this record apart from the tag
        /// string.
        /// </summary>
        public RecipientData Clone()
        {
            RecipientData clone = new RecipientData();

            clone.active = active;
            clone.columnIndex = columnIndex;
            clone.uniqueTag = uniqueTag;

            return clone;
        }

        public override string ToString()
        {
            string stumpXmlString = "<w:recipientData>";

            // Elements are always written in the order active, column, uniqueTag, whatever order
            // Parse met them in.
            if (active != ExtendedBoolean.False)
            {
                if (active == ExtendedBoolean.Off)
                {
                    stumpXmlString = stumpXmlString + "<w:active w:val=\"0\"/>";
                }
                else
                {
                    stumpXmlString = stumpXmlString + "<w:active w:val=\"1\"/>";
                }
            }

            if (columnIndex > -1)
            {
                stumpXmlString = stumpXmlString + "<w:column w:val=\"" + columnIndex.ToString() + "\"/>";
            }

            if (uniqueTag != null)
            {
                stumpXmlString = stumpXmlString + "<w:uniqueTag w:val=\"" + Util.EncodeEscapeCharacters(uniqueTag) + "\"/>";
            }

            stumpXmlString = stumpXmlString + "</w:recipientData>";
            
            return stumpXmlString;
        }

        /// <summary>
        /// Returns true only for the exact text "unknownAttributeName".
        /// </summary>
        internal static bool IsUnknownAttributeName(string val)
        {
            if (val == "unknownAttributeName")
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets or sets record to get mail merge data for.
        /// </summary>
        public ExtendedBoolean Active
        {
            get { return active; }
            set { active = value; }
        }

        /// <summary>
        /// Gets or sets  position of the mail merge data source field that is used to get data from the data source.
        /// </summary>
        public long ColumnIndex
        {
            get { return columnIndex; }
            set { columnIndex = value; }
        }

        /// <summary>
        /// Gets or sets non-negative integer that is unique among all other MAPIRecipientData elements in the mail merge state.
        /// </summary>
        public string UniqueTag
        {
            get { return uniqueTag; }
            set { uniqueTag = value; }
        }
    }
}
