using System;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents a smart tag property.
    /// </summary>
    public class CellSmartTagProperty
    {
        private string key;
        private string value;

        public CellSmartTagProperty()
        { }

        /// <summary>
        /// Creates a smart tag property with specific XML reader. 
        /// </summary>
        /// <param name="reader">XML reader</param>
        internal CellSmartTagProperty(XmlReader reader)
        {
            bool isEmpty = reader.IsEmptyElement;

            key = reader.GetAttribute("key");
            value = reader.GetAttribute("val");

            while (!reader.EOF)
            {
                if (reader.LocalName == "smartTagPr" && reader.NamespaceURI == Util.SpreadSheetML &&
                    (reader.NodeType == XmlNodeType.EndElement || (reader.IsEmptyElement &&
                    isEmpty == true)))
                {
                    break;
                }
                
                reader.Read();
            }
        }

        /// <summary>
        /// Creates a copy of this cell smart tag property object.
        /// </summary>
        /// <returns>A copy of this cell smart tag property object</returns>
        public CellSmartTagProperty Clone()
        {
            return new CellSmartTagProperty()
            {
                key = key,
                value = value
            };
        }
        
        /// <summary>
        /// Gets a string that represents the current object.
        /// </summary>
        /// <returns>String that represents the current object</returns>
        public override string ToString()
        {
            string attribute = "";

            if (key != null)
            {
                attribute += " key=\"" + Util.EncodeXml(key) + "\"";
            }

            if (value != null)
            {
                attribute += " val=\"" + Util.EncodeXml(value) + "\"";
            }

            return "<smartTagPr" + attribute + "/>";
        }

        /// <summary>
        /// Gets or sets key.
        /// </summary>
        public string Key
        {
            get { return key; }
            set { key = value; }
        }

        /// <summary>
        /// Gets or sets value.
        /// </summary>
        public string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }
    }
}
