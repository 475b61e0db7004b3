/*
 * Holds the master pages of an ODF office:master-styles element. Each page is built from the
 * reader during parsing, style renames are forwarded to every page, Clone deep-copies the pages,
 * and ToString writes them back in list order.
 */
using System.Collections.Generic;
using System.Text;

namespace Independentsoft.Office.Odf.Styles
{
    public class MasterStyles
    {
        private IList<MasterPage> masterPages = new List<MasterPage>();

        public MasterStyles() 
        {
        }

        internal MasterStyles(InternalXmlReader reader) 
        {
            Parse(reader);
        }

        /// <summary>
        /// Steps through the reader until the master-styles end tag, or stops at once if the
        /// element is empty. Each style:master-page start element becomes a MasterPage, and all
        /// other nodes are skipped.
        /// </summary>
        private void Parse(InternalXmlReader reader) 
        {
            string elementName = "master-styles";
            string elementNamespaceUri = "urn:oasis:names:tc:opendocument:xmlns:office:1.0";

            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "master-page" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:style:1.0")
                {
                    MasterPage masterPage = new MasterPage(reader);
                    masterPages.Add(masterPage);
                }      

				if ((reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == elementNamespaceUri && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)))
				{
					break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each page checks for a name clash on its own, so an ArgumentException from a later page
        /// leaves earlier pages already renamed.
        /// </summary>
        internal void RenameStyle(Styles.Style style, string newName)
        {
            for(int i = 0; i < masterPages.Count; i++)
            {
                masterPages[i].RenameStyle(style, newName);
            }
        }

        public MasterStyles Clone() 
        {
            MasterStyles masterStyles = new MasterStyles();

			foreach (MasterPage masterPage in masterPages)
			{
                masterStyles.masterPages.Add(masterPage.Clone());
            }

            return masterStyles;
        }        

        /// <summary>
        /// Unnamed pages contribute nothing, so an empty collection, or one holding only unnamed
        /// pages, still yields the bare opening and closing tags.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

			builder.Append("<office:master-styles>");

			for (int i = 0; i < masterPages.Count; i++)
			{
				builder.Append(masterPages[i].ToString());
			}

			builder.Append("</office:master-styles>");

            return builder.ToString();
        }

        public IList<MasterPage> MasterPages
        {
            get 
			{ 
				return masterPages; 
			}
        }
    }
}
