/*
 * Holds the list of sparkline groups from an x14:sparklineGroups extension. It reads each
 * x14:sparklineGroup child, clones the groups, and writes them back under a root element that
 * declares the x14 and xm prefixes used by the groups' markup.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Extensions
{
    public class X14SparklineGroups : IExtensionContent
    {
        private IList<X14SparklineGroup> sparklineGroups = new List<X14SparklineGroup>();

        public X14SparklineGroups()
        {
        }

        internal X14SparklineGroups(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // A self-closing wrapper has no end tag for the loop to stop on, so it returns with an
            // empty list.
            if (reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            while (true)
            {
                // Groups are appended in document order; other children are skipped by the Read
                // below.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "sparklineGroup" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main")
                {
                    sparklineGroups.Add(new X14SparklineGroup(reader));
                }

                if (reader.XmlReader.LocalName == "sparklineGroups" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main" && reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public X14SparklineGroups Clone()
        {
            X14SparklineGroups newValue = new X14SparklineGroups();

            foreach (X14SparklineGroup item in this.sparklineGroups)
            {
                newValue.sparklineGroups.Add(item.Clone());
            }

            return newValue;
        }

        /// <summary>
        /// Lets code holding an IExtensionContent get a typed copy of this content.
        /// </summary>
        IExtensionContent IExtensionContent.CloneContent()
        {
            return this.Clone();
        }

        public override string ToString()
        {
            // Both namespace declarations are written here once, because each group writes x14:
            // and xm: prefixed elements without declaring those two prefixes itself.
            string value = "<x14:sparklineGroups xmlns:x14=\"http://schemas.microsoft.com/office/spreadsheetml/2009/9/main\" xmlns:xm=\"http://schemas.microsoft.com/office/excel/2006/main\">";

            foreach (X14SparklineGroup item in this.sparklineGroups)
            {
                value += item.ToString();
            }

            value += "</x14:sparklineGroups>";

            return value;
        }

        /// <summary>
        /// Gets a list of sparkline groups.
        /// </summary>
        public IList<X14SparklineGroup> SparklineGroups
        {
            get { return this.sparklineGroups; }
        }
    }
}
