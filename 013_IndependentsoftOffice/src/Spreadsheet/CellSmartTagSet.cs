using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents a set of cell smart tags.
    /// </summary>
    public class CellSmartTagSet
    {
        private string reference;
        private IList<CellSmartTag> smartTagList = new List<CellSmartTag>();

        /// <summary>Creates a cell smart tag object.
        /// </summary>
        public CellSmartTagSet()
        { }

        /// <summary>
        /// Creates an instance from an XML reader.
        /// </summary>
        /// <param name="reader">XML reader</param>
        internal CellSmartTagSet(XmlReader reader)
        {
            bool isEmpty = reader.IsEmptyElement;

			string tmpReference = reader.GetAttribute("r");
			this.reference = tmpReference;

            while (!reader.EOF)
            {
                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "smartTag")
                    {
                        if (reader.NamespaceURI == Util.SpreadSheetML)
                        {
                            CellSmartTag cellSmartTag = new CellSmartTag(reader);
                            smartTagList.Add(cellSmartTag);
                        }
                    }
                }

                if (reader.LocalName == "cellSmartTagPr" && reader.NamespaceURI == Util.SpreadSheetML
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
        public CellSmartTagSet Clone()
        {
            CellSmartTagSet copy = new CellSmartTagSet();
            copy.reference = reference;

            foreach (CellSmartTag item in smartTagList)
            {
                copy.smartTagList.Add(item.Clone());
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

            if (reference != null)
            {
                str += " r=\"" + Util.EncodeXml(reference) + "\"";
            }

            string returnValue = "<cellSmartTagPr" + str + ">";

            for (int i = 0; i < smartTagList.Count; i++)
            {
                returnValue += smartTagList[i].ToString();
            }

            returnValue += "</cellSmartTagPr>";

            return returnValue;
        }

        /// <summary>
        /// Gets all cell smart tags.
        /// </summary>
        public IList<CellSmartTag> CellSmartTags
        {
            get { return smartTagList; }
        }

        /// <summary>
        /// Gets the cell reference that this smart tags applies to.
        /// </summary>
        public string Reference
        {
            get { return reference; }
            set { reference = value; }
        }
    }
}
