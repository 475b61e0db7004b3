/*
 * Represents the x14 conditionalFormattings container held as extension content through
 * IExtensionContent: an ordered list of X14ConditionalFormatting entries. Parse hands the reader
 * to each conditionalFormatting child, which consumes up to its own end tag, and stops at the
 * container's end tag. ToString writes every entry inside one element that declares the x14
 * namespace, so the nested x14-prefixed output from the entries is bound.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.Extensions
{
    public class X14ConditionalFormattings : IExtensionContent
    {

        public X14ConditionalFormattings()
        {
        }

        /// <summary>
        /// The reader must be on the conditionalFormattings start tag.
        /// </summary>
        internal X14ConditionalFormattings(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            // A self-closing container has no entries and no end tag to search for.
            if (reader.XmlReader.IsEmptyElement)
            {
                return;
            }

            while (true)
            {
                if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "conditionalFormatting" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main")
                {
                    conditionalFormattings.Add(new X14ConditionalFormatting(reader));
                }

                if (reader.XmlReader.LocalName == "conditionalFormattings" && reader.XmlReader.NamespaceURI == "http://schemas.microsoft.com/office/spreadsheetml/2009/9/main" && reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each entry is cloned, so the copy's entries and their rules are independent of the
        /// original.
        /// </summary>
        public X14ConditionalFormattings Clone()
        {
            X14ConditionalFormattings clone = new X14ConditionalFormattings();

            foreach (X14ConditionalFormatting item in conditionalFormattings)
            {
                clone.conditionalFormattings.Add(item.Clone());
            }

            return clone;
        }

        /// <summary>
        /// Lets the extension machinery copy this content without knowing its concrete type; it
        /// returns the same deep copy as Clone.
        /// </summary>
        IExtensionContent IExtensionContent.CloneContent()
        {
            return Clone();
        }

        public override string ToString()
        {
            // Only x14 is declared here; each conditionalFormatting entry declares xm itself.
            string value = "<x14:conditionalFormattings xmlns:x14=\"http://schemas.microsoft.com/office/spreadsheetml/2009/9/main\">";

            foreach (X14ConditionalFormatting item in conditionalFormattings)
            {
                value += item.ToString();
            }

            value += "</x14:conditionalFormattings>";

            return value;
        }

        public IList<X14ConditionalFormatting> ConditionalFormattings
        {
            get { return conditionalFormattings; }
        }

        /// <summary>
        /// Exposed with no setter, so entries are added to this list in place.
        /// </summary>
        private IList<X14ConditionalFormatting> conditionalFormattings = new List<X14ConditionalFormatting>();
    }
}
