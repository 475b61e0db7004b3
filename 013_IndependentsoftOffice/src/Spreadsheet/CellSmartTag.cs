using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents a cell smart tag.
    /// </summary>
    public class CellSmartTag
    {
        private bool isDeleted;
        private int smartTagTypeIndex = -1;
        private bool isXmlBased;
        private IList<CellSmartTagProperty> smartTagPropertyList = new List<CellSmartTagProperty>();

        public CellSmartTag()
        { }
        

        /// <summary>
        /// Creates an instance from an XML reader.
        /// </summary>
        /// <param name="reader">XML reader</param>
        internal CellSmartTag(XmlReader reader)
        {
            bool isEmpty = reader.IsEmptyElement;

			string tmpDeleted = reader.GetAttribute("deleted");
			string tmpSmartTagTypeIndex = reader.GetAttribute("smartTagTypeIndex");
			string tmpIsXmlBased = reader.GetAttribute("s");

			if (tmpDeleted != null && tmpDeleted.Length > 0)
			{
				isDeleted = BooleanHelper.Parse(tmpDeleted);
			}

			if (tmpSmartTagTypeIndex != null && tmpSmartTagTypeIndex.Length > 0)
			{
				smartTagTypeIndex = int.Parse(tmpSmartTagTypeIndex);
			}

			if (tmpIsXmlBased != null && tmpIsXmlBased.Length > 0)
			{
				isXmlBased = BooleanHelper.Parse(tmpIsXmlBased);
			}

			while (!reader.EOF)
            {
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "smartTagPr")
                    {
                        if (reader.NamespaceURI == Util.SpreadSheetML)
                        {
                            CellSmartTagProperty cellSmartTagProperty = new CellSmartTagProperty(reader);
                            smartTagPropertyList.Add(cellSmartTagProperty);
                        }
                    }
                }

                if (reader.LocalName == "smartTag" && reader.NamespaceURI == Util.SpreadSheetML
                    && (reader.NodeType == XmlNodeType.EndElement || (reader.IsEmptyElement &&
                    isEmpty == true)))
                {
                    break;
                }

                reader.Read();
            }
        }
        
        /// <summary>
        /// Creates a copy of this cell smart tag object.
        /// </summary>
        /// <returns>A copy of this cell smart tag object</returns>
        public CellSmartTag Clone()
        {
            CellSmartTag copy = new CellSmartTag();
            copy.isDeleted = isDeleted;
            copy.smartTagTypeIndex = smartTagTypeIndex;
            copy.isXmlBased = isXmlBased;

            foreach (CellSmartTagProperty item in smartTagPropertyList)
            {
                copy.smartTagPropertyList.Add(item.Clone());
            }

            return copy;
        }

        /// <summary>
        /// Gets a string that represents the current object.
        /// </summary>
        /// <returns>String that represents the current object</returns>
        public override string ToString()
        {            
            string str = "";

            if (smartTagTypeIndex > -1)
            {
                str += " smartTagTypeIndex=\"" + smartTagTypeIndex.ToString() + "\"";
            }

            if (isDeleted)
            {
                str += " deleted=\"1\"";
            }

            if (isXmlBased)
            {
                str += " s=\"1\"";
            }

            string returnValue = "<smartTag" + str + ">";

            for (int i = 0; i < smartTagPropertyList.Count; i++)
            {
                returnValue += smartTagPropertyList[i].ToString();
            }

            returnValue += "</smartTag>";

            return returnValue;
        }

        /// <summary>
        /// Specifies that the object has been deleted.
        /// </summary>
        public bool IsDeleted
        {
            get { return isDeleted; }
            set { isDeleted = value; }
        }

        /// <summary>
        /// Gets the index of the smart tag type corresponding to this cell.
        /// </summary>
        public int SmartTagTypeIndex
        {
            get { return smartTagTypeIndex; }
            set { smartTagTypeIndex = value; }
        }

        /// <summary>
        /// Specifies if the smart tag list, for a given cell, is the list was created as an XML smart tag.
        /// </summary>
        public bool IsXmlBased
        {
            get { return isXmlBased; }
            set { isXmlBased = value; }
        }
    }
}
