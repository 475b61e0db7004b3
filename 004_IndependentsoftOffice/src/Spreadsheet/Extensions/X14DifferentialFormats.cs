/*
 * Reads and writes the x14 dxfs list of differential formats. Parse passes each dxf child in the
 * 2009/9 main namespace to the Format constructor, along with that element name and namespace, and
 * stops on the dxfs end tag. ToString writes the list with a count computed fresh and asks each
 * Format to write itself as x14:dxf. Clone copies each entry through Format.Clone.
 */
using System.Collections.Generic;
using Independentsoft.Office.Spreadsheet.Styles;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Extensions
{
    public class X14DifferentialFormats : IExtensionContent
    {
        private IList<Format> formats = new List<Format>();

        public X14DifferentialFormats()
        {

        }

		internal X14DifferentialFormats(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // A self-closing dxfs holds no formats and has no end tag for the loop to find.
            if (reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "dxf" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main")
                {
                    // The element name and namespace passed here tell Format which end tag closes
                    // its own element.
                    formats.Add(new Format(reader, "dxf", "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main"));
                }

                if (reader.XmlReader.LocalName == "dxfs" &&
                    reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main" &&
                    reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public X14DifferentialFormats Clone()
        {
            X14DifferentialFormats clone = new X14DifferentialFormats();

            foreach (Format item in formats)
            {
                clone.formats.Add(item.Clone());
            }

            return clone;
        }

        IExtensionContent IExtensionContent.CloneContent()
        {
            return Clone();
        }

        public override string ToString()
        {
            // count comes from the list, so three formats give count="3" whatever count was read
            // in.
            string value = "<x14:dxfs xmlns:x14=\"http://schemas.microsoft.com/office/spreadsheetml/2009/9/main\" count=\"" + formats.Count.ToString() + "\">";

            foreach (Format item in formats)
            {
                value += item.ToString("x14:dxf");
            }

            value += "</x14:dxfs>";

            return value;
        }

        /// <summary>
        /// Gets a list of differential format objects. 
        /// </summary>
        public IList<Format> Formats
        {
            // Returns the live list; changes show up in the next ToString.
            get { return formats; }
        }
    }
}
