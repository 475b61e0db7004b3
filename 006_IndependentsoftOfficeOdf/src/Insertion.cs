/*
 * Models a tracked-change insertion region. The XML constructor walks the reader from the
 * insertion start element to its end and keeps the change-info child it meets. ToString writes
 * that structure back as a text:insertion element. GetContentElements flattens the change info and
 * that change info's own elements into one list, and Clone copies the change info. The parent link
 * is set through the IContentElement interface by whatever walks the tree.
 */
using System.Collections.Generic;
using System.Xml;
using System.Collections;

namespace Independentsoft.Office.Odf
{
	/// <summary>
	/// Represents the change information for inserted region content.
	/// </summary>
	public class Insertion : IChangedRegionContent
    {
        private ChangeInfo changeInfo;
        private IContentElement parent;

        public Insertion()
        {
        }

        /// <summary>
        /// Expects the reader on the insertion start element. It returns with the reader on the
        /// matching end element, or still on the start element when that element is self-closing.
        /// </summary>
        internal Insertion(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string startElementLocalName = "insertion";
            string startElementNamespaceUri = "urn:oasis:names:tc:opendocument:xmlns:text:1.0";

            while (true)
            {
                // ChangeInfo's own parser consumes a matched change-info, so the loop resumes at
                // that child's end tag. A second change-info replaces the first.
                if (reader.XmlReader.IsStartElement()
                    && reader.XmlReader.LocalName == "change-info"
                    && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                {
                    changeInfo = new ChangeInfo(reader);
                }

                // Stops on the insertion's own end tag, or on the start tag itself when it is
                // self-closing, so the caller's next Read moves past this element.
                if (reader.XmlReader.LocalName == startElementLocalName
                    && reader.XmlReader.NamespaceURI == startElementNamespaceUri
                    && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> elements = new List<IContentElement>();

            // Without change info the result is an empty list, not null.
            if (changeInfo != null)
            {
				elements.Add(changeInfo);

                foreach (IContentElement element in changeInfo.GetContentElements())
                {
                    elements.Add(element);
                }
            }

			return elements;
        }

        public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Makes a deep copy of this object?
        /// </summary>
        public Insertion Clone()
        {
            Insertion clone = new Insertion();

            if (changeInfo != null)
            {
                clone.changeInfo = changeInfo.Clone();
            }
            return clone;
        }

        IChangedRegionContent IChangedRegionContent.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            string xml = "<text:insertion>";


                // With no change info the output is just the start and end tags with nothing
                // between them.
                if (changeInfo != null)
                {
                    xml += changeInfo.ToString();
                }

            xml += "</text:insertion>";

            return xml;
        }

        /// <summary>
        /// Represents the change information for inserted region content.
        /// </summary>
        public ChangeInfo ChangeInfo
        {
            get { return changeInfo; }
            set { changeInfo = value; }
        }
    }
}
