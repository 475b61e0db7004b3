/*
 * Reads and writes the colors element of a style sheet. It keeps an ordered list of RgbColor
 * entries from indexedColors and a list of DataBarColor entries from mruColors, and each entry is
 * built from the shared reader. ToString writes each section only when its list has entries and
 * keeps the order they were read in. The public properties hand out the live lists, so additions
 * made through them appear in the next output.
 */
using System.Collections;
using System.Collections.Generic;

namespace Independentsoft.Office.Spreadsheet.Styles
{
    /// <summary>
    /// Color assignments to colorId attribute.
    /// </summary>
    public class Colors
    {
        /// <summary>
        /// Kept in the order read, so an entry's position here matches its position in the
        /// indexedColors element written by ToString.
        /// </summary>
        List<RgbColor> indexedColors = new List<RgbColor>();
        List<DataBarColor> dataBarColors = new List<DataBarColor>();

        /// <summary>
        /// Creates a new <see cref="Colors"/> instance.
        /// </summary>
        public Colors()
        {
        }

        internal Colors(XmlStreamReader xmlReader)
        {
            Parse(xmlReader);
        }

        /// <summary>
        /// Expects the reader on the colors element. Each inner loop reads one indexedColors or
        /// mruColors section up to its end tag, and the outer loop stops at the end of colors or
        /// when colors is an empty element.
        /// </summary>
        private void Parse(XmlStreamReader xmlReader)
        {
            while (true)
            {
                if (xmlReader.Reader.IsStartElement() && xmlReader.Reader.LocalName == "indexedColors" && xmlReader.Reader.NamespaceURI == Namespace.NS)
                {
                    while (true)
                    {
                        if (xmlReader.Reader.IsStartElement() && xmlReader.Reader.LocalName == "rgbColor" && xmlReader.Reader.NamespaceURI == Namespace.NS)
                        {
                            RgbColor data = new RgbColor(xmlReader);
                            indexedColors.Add(data);
                        }

                        // An empty indexedColors element matches here on the first pass, so it
                        // adds no colors.
                        if (xmlReader.Reader.LocalName == "indexedColors" && xmlReader.Reader.NamespaceURI == Namespace.NS && (xmlReader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || (xmlReader.Reader.IsEmptyElement)))
                        {
                            break;
                        }

                        xmlReader.Reader.Read();
                    }
                }
                else if (xmlReader.Reader.IsStartElement() && xmlReader.Reader.LocalName == "mruColors" && xmlReader.Reader.NamespaceURI == Namespace.NS)
                {
                    while (true)
                    {
                        if (xmlReader.Reader.IsStartElement() && xmlReader.Reader.LocalName == "color" && xmlReader.Reader.NamespaceURI == Namespace.NS)
                        {
                            DataBarColor data = new DataBarColor(xmlReader);
                            dataBarColors.Add(data);
                        }

                        // Same stop rule as for indexedColors: a mruColors end tag, or an empty
                        // mruColors element on the first pass.
                        if (xmlReader.Reader.LocalName == "mruColors" && xmlReader.Reader.NamespaceURI == Namespace.NS)
                        {
                            if (xmlReader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || (xmlReader.Reader.IsEmptyElement))
                            {
                                break;
                            }
                        }

                        xmlReader.Reader.Read();
                    }
                }

                if (xmlReader.Reader.LocalName == "colors" && xmlReader.Reader.NamespaceURI == Namespace.NS && (xmlReader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || (xmlReader.Reader.IsEmptyElement)))
                {
                    break;
                }

                xmlReader.Reader.Read();
            }
        }

        /// <summary>
        /// Each RgbColor and DataBarColor is cloned, so the copy's lists and entries can be changed
        /// without touching the original's.
        /// </summary>
        public Colors Clone()
        {
            Colors copy = new Colors();

            foreach (RgbColor item in indexedColors)
            {
                copy.indexedColors.Add(item.Clone());
            }

            foreach (DataBarColor item in dataBarColors)
            {
                copy.dataBarColors.Add(item.Clone());
            }

            return copy;
        }

        /// <summary>
        /// Always returns at least &lt;colors&gt;&lt;/colors&gt;, even when both lists are empty.
        /// </summary>
        public override string ToString()
        {
            string innerXml = "<colors>";

            int count = indexedColors.Count;

            if (count > 0)
            {
                innerXml += "<indexedColors>";

                for (int j = 0; j < indexedColors.Count; j++)
                {
                    innerXml += indexedColors[j].ToString();
                }

                innerXml += "</indexedColors>";
            }

            if (dataBarColors.Count > 0)
            {
                innerXml += "<mruColors>";

                for (int j = 0; j < dataBarColors.Count; j++)
                {
                    innerXml += dataBarColors[j].ToString();
                }

                innerXml += "</mruColors>";
            }

            innerXml += "</colors>";

            return innerXml;
        }

        /// <summary>
        /// Gets indexed color.
        /// </summary>
        public IList<RgbColor> IndexedColors
        {
            // Returns the internal list itself, not a copy, so items added or removed change what
            // ToString writes.
            get
            {
                return indexedColors;
            }
        }

        /// <summary>
        /// Gets mru color.
        /// </summary>
        public IList<DataBarColor> MruColors
        {
            get
            {
                // Also the live internal list, written inside mruColors.
                return dataBarColors;
            }
        }
    }
}
