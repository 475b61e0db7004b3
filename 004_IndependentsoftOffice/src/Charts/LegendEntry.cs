/*
 * Holds one legend entry: an index, a delete flag and text properties. The reader-based
 * constructor parses the entry's children, and Clone copies them with a fresh text properties
 * object. ToString writes idx, delete and txPr back in that order and skips any part still unset.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Charts
{
	public class LegendEntry
	{
        /// <summary>
        /// -1 marks an unset index; ToString writes idx only for values above -1, so any negative
        /// value is left out.
        /// </summary>
        private int index = -1;
        /// <summary>
        /// Null means no delete element was read or set, which ToString keeps distinct from an
        /// explicit false.
        /// </summary>
        private bool? delete;
        private TextProperties textProperties = new TextProperties();

        public LegendEntry()
        {

        }

        internal LegendEntry(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName = "legendEntry";

            while (true)
            {
                if (reader.XmlReader.LocalName == "delete" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        string deleteString = reader.XmlReader.GetAttribute("val");

                        // A delete element whose val is missing or empty counts as true here, so
                        // <c:delete/> is later written back as val="1".
                        if (deleteString != null && deleteString.Length > 0)
                        {
                            delete = ChartsEnumUtil.ParseBoolean(deleteString);
                        }
                        else
                        {
                            delete = true;
                        }
                    }
                }
                else if (reader.XmlReader.LocalName == "idx" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        string indexValue = reader.XmlReader.GetAttribute("val");

                        if (indexValue != null && indexValue.Length > 0)
                        {
                            // int.Parse throws FormatException on non-numeric text and
                            // OverflowException outside the int range, and either exception stops
                            // the whole parse.
                            index = int.Parse(indexValue);
                        }
                    }
                }
                else if (reader.XmlReader.LocalName == "txPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                         textProperties = new TextProperties(reader);
                    }
                }

                // A self-closing legendEntry ends the loop on its first pass; otherwise the loop
                // runs until the entry's end tag and leaves the reader there for the caller.
                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies the index and delete flag by value and clones the text properties, so the copy
        /// shares no mutable object with the source.
        /// </summary>
        public LegendEntry Clone()
        {
            var legendEntry = new LegendEntry();
            
            legendEntry.delete = delete;
            legendEntry.index = index;
            legendEntry.textProperties = textProperties.Clone();
                
            return legendEntry;
        }

        public override string ToString()
        {
            string xml = "<c:legendEntry>";

            if (index > -1)
            {
                xml += "<c:idx val=\"" + index.ToString() + "\" />";
            }

            if (delete != null)
            {
                xml += delete == true ? "<c:delete val=\"1\" />" : "<c:delete val=\"0\" />";
            }

            string textPropertiesXml = textProperties.ToString();
            if (!TextProperties.IsEmpty(textPropertiesXml))
            {
                xml += textPropertiesXml;
            }

            xml += "</c:legendEntry>";

            return xml;
        }

        #region Properties

        /// <summary>
        /// Reports false when unset; any assignment sets the flag, so ToString will then write a
        /// delete element.
        /// </summary>
        public bool Delete
        {
            get
            {
                return (delete == null) ? false : (bool)delete;
            }
            set
            {
                delete = value;
            }
        }

        /// <summary>
        /// Setting -1 or lower removes idx from the output.
        /// </summary>
        public int Index
        {
            get { return index; }
            set { index = value; }
        }

        public TextProperties TextProperties
        {
            get { return textProperties; }
        }

        #endregion Properties
    }
}
