/*
 * Holds a worksheet's list of data-validation rules together with the dataValidations element's
 * own settings. The internal constructor reads the settings from the reader's current element and
 * then builds one DataValidation per child, letting each child consume its own content. ToString
 * writes the settings, a count attribute and each child's XML in list order. Clone deep-copies the
 * rules through DataValidation.Clone and copies the three settings.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
namespace Independentsoft.Office.Spreadsheet
{
    public class DataValidations
    {
        public DataValidations()
        {
  
        }

        /// <summary>
        /// The reader must be on the dataValidations start element when this runs, since the
        /// attributes are read from the current node.
        /// </summary>
        internal DataValidations(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string localName              = "dataValidations";

            string disablePromptsValue    = reader.XmlReader.GetAttribute("disablePrompts");
            string xWindowValue           = reader.XmlReader.GetAttribute("xWindow");
            string yWindowValue           = reader.XmlReader.GetAttribute("yWindow");

            if(disablePromptsValue != null && disablePromptsValue.Length > 0)
            {
                disablePrompts = SpreadsheetEnumUtil.ParseBoolean(disablePromptsValue);
            }

            // xWindow and yWindow go through Int32.Parse, which throws for text that is not an
            // integer; absent or empty attributes leave the Int32.MinValue marker.
            if(xWindowValue != null && xWindowValue.Length > 0)
            {
                topLeftCornerX = Int32.Parse(xWindowValue);
            }

            if(yWindowValue != null && yWindowValue.Length > 0)
            {
                topLeftCornerY = Int32.Parse(yWindowValue);
            }

            while (true)
            {
                // The child constructor returns with the reader on that child's end or empty node.
                // The end check below does not match it because the local names differ, so Read
                // moves on past the child.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "dataValidation" && reader.XmlReader.NamespaceURI == Util.S)
                {
                    DataValidation dataValidation = new DataValidation(reader);
                    items.Add(dataValidation);
                }
                
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public DataValidations Clone()
        {
            DataValidations dataValidations   = new DataValidations();

            foreach(DataValidation item in items)
            {
                dataValidations.items.Add(item.Clone());
            }

            dataValidations.disablePrompts  = disablePrompts;
            dataValidations.topLeftCornerX  = topLeftCornerX;
            dataValidations.topLeftCornerY  = topLeftCornerY;

            return dataValidations;
        }

        public override string ToString()
        {
            string dataValidationsAttributes = "";
            string tagName                   = "dataValidations";

            // count is derived from the list at write time and emitted only when there is at least
            // one rule; Parse does not read or store a count from the file.
            if(items.Count > 0)
            {
                dataValidationsAttributes += " count=\"" + items.Count.ToString() + "\"";
            }

            if(disablePrompts)
            {
                dataValidationsAttributes += " disablePrompts=\"1\"";
            }

            // Int32.MinValue means unset, so a coordinate is written whenever it holds any other
            // value, including 0 or a negative number.
            if(topLeftCornerX > Int32.MinValue)
            {
                dataValidationsAttributes += " xWindow=\"" + topLeftCornerX.ToString() + "\"";
            }

            if(topLeftCornerY > Int32.MinValue)
            {
                dataValidationsAttributes += " yWindow=\"" + topLeftCornerY.ToString() + "\"";
            }

            string xml = "<" + tagName + dataValidationsAttributes + ">";

            for (int i = 0; i < items.Count; i++)
            {
                xml += items[i].ToString();
            }

            xml += "</" + tagName + ">";

            return xml;
        }

        /// <summary>
        /// Returns the live list, so rules added or removed through it are exactly what ToString
        /// and Clone see.
        /// </summary>
        public IList<DataValidation> Items
        {
            get { return this.items; }
        }

        public bool DisablePrompts
        {
            get { return this.disablePrompts; }
            set { this.disablePrompts = value; }
        }

        public int TopLeftCornerX
        {
            get { return this.topLeftCornerX; }
            set { this.topLeftCornerX = value; }
        }

        public int TopLeftCornerY
        {
            get { return this.topLeftCornerY; }
            set { this.topLeftCornerY = value; }
        }

        private IList<DataValidation> items = new List<DataValidation>();
        private bool disablePrompts;        
        /// <summary>
        /// Int32.MinValue marks a window coordinate that was never given, both after Parse and for
        /// a new instance.
        /// </summary>
        private int topLeftCornerX = Int32.MinValue;
        private int topLeftCornerY = Int32.MinValue;        
    }
}
