/*
 * Holds the text:bibliography-source element of a bibliography index: an optional index title
 * template and an ordered list of bibliography entry templates. Parsing walks the element's
 * children and passes each recognised child to its own constructor with the shared reader.
 * ToString writes the title template first and then the entry templates in list order. Clone
 * copies both through their own Clone methods.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
	public class BibliographySource
	{
		private IndexTitleTemplate				                indexTitleTemplate;
        /// <summary>
        /// Starts as an empty list rather than null, so Clone, ToString and EntryTemplates can
        /// iterate it without a null check.
        /// </summary>
        private IList<BibliographyEntryTemplate>                entryTemplates = new List<BibliographyEntryTemplate>();

		public BibliographySource()
		{
		}

        internal BibliographySource(InternalXmlReader reader)
		{
			Parse(reader);
		}

        /// <summary>
        /// Walks from the start element to its matching end and builds child objects as their start
        /// elements appear; other nodes are passed over.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endElementName = "bibliography-source";
            string endElementNamespace = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            while (true)
            {
                // Only one title template is kept, so a later index-title-template replaces an
                // earlier one.
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "index-title-template" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    indexTitleTemplate = new IndexTitleTemplate(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bibliography-entry-template" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0")
                {
                    // Entry templates are added in document order, which is also the order
                    // ToString writes them.
                    BibliographyEntryTemplate entryTemplate = new BibliographyEntryTemplate(reader);
                    entryTemplates.Add(entryTemplate);
                }

                // Stops on the matching end element, or at once if the source element itself is
                // empty, which leaves both members at their defaults.
                if (reader.XmlReader.LocalName == endElementName && reader.XmlReader.NamespaceURI == endElementNamespace && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

		/// <summary>
		/// Both kinds of template are copied through their own Clone methods rather than shared by
		/// reference.
		/// </summary>
		public BibliographySource Clone()
		{
			BibliographySource sourceClone = new BibliographySource();

            foreach (BibliographyEntryTemplate entryTemplate in entryTemplates)
            {
                sourceClone.entryTemplates.Add(entryTemplate.Clone());
            }

            if (indexTitleTemplate != null)
            {
                sourceClone.indexTitleTemplate = indexTitleTemplate.Clone();
            }

            return sourceClone;
		}

		public override String ToString()
		{
            // Always empty; no attributes are written for the source element.
            string attributes = "";

            // Open and close tags are written even with no children, so an empty source still
            // serializes as a start tag followed by an end tag.
            string xmlBibliographySource = "<text:bibliography-source" + attributes + ">";

            if (indexTitleTemplate != null)
            {
                xmlBibliographySource += indexTitleTemplate.ToString();
            }

            for (int i = 0; i < entryTemplates.Count; i++)
            {
                xmlBibliographySource += entryTemplates[i].ToString();
            }

            xmlBibliographySource += "</text:bibliography-source>";
           
            return xmlBibliographySource;
		}

		/// <summary>
		/// Returns the live list, so callers add or remove templates on it directly; there is no
		/// setter.
		/// </summary>
		public IList<BibliographyEntryTemplate> EntryTemplates
		{
			get { return entryTemplates; }
		}

		public IndexTitleTemplate IndexTitleTemplate
		{
			get { return indexTitleTemplate; }
			set { this.indexTitleTemplate = value; }
		}
    }
}
