/*
 * Models a text:index-entry-page-number element inside table-of-contents and illustration-index
 * entry templates, keeping only its optional text:style-name. The reader constructor reads that
 * attribute and then advances the reader to the element's end. ToString writes a self-closing
 * element that includes the style only when it is set.
 */
using System.Xml;
namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Represents the intermediate page number entry in a table of content entry template.
	/// </summary>
	public class PageNumberIndexEntry : ITableOfContentsEntryTemplateContent, IIllustrationIndexEntryTemplateContent
    {
        private string style;

		public PageNumberIndexEntry()
		{

		}

        internal PageNumberIndexEntry(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElement = "index-entry-page-number";
            string endNamespace = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            // The attribute is read while the reader is still on the start element. A missing
            // attribute leaves style null, and ToString then omits it.
            style = reader.XmlReader.GetAttribute("style-name", "urn:oasis:names:tc:opendocument:xmlns:text:1.0");

            while (true)
            {
                // A self-closing element stops here at once. Otherwise any child content is
                // skipped up to the end tag.
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == endNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)) 
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public PageNumberIndexEntry Clone()
        {
            PageNumberIndexEntry copy = new PageNumberIndexEntry();
            copy.style = this.style;

            return copy;
        }

        /// <summary>
        /// Both explicit interface Clone methods return the same public copy, so either kind of
        /// entry template can duplicate this entry.
        /// </summary>
        IIllustrationIndexEntryTemplateContent IIllustrationIndexEntryTemplateContent.Clone()
        {
            return Clone();
        }

        ITableOfContentsEntryTemplateContent ITableOfContentsEntryTemplateContent.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            string xml = "";

            if(style != null)
            {
                xml += " text:style-name=\"" + Util.EncodeEscapeCharacters(style) + "\"";
            }

            return "<text:index-entry-page-number" + xml + "/>";
        }

        public string Style
        {
            get 
            { 
                return style;
            }
            set 
            {
                this.style = value; 
            }
        }
    }
}
