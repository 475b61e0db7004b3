/*
 * Models a text:insertion change region, which holds an optional ChangeInfo. Parsing advances the
 * shared reader and builds a ChangeInfo from any change-info start element it meets along the way.
 * GetContentElements exposes that ChangeInfo and its descendants, Clone deep-copies it, and
 * ToString wraps it in text:insertion tags.
 */
using System.Collections.Generic;

namespace Independentsoft.Office.Odf
{
    public class Insertion : IChangedRegionContent, IContentElement
    {
        private ChangeInfo changeInfo;
        private IContentElement parent;

        public Insertion()
        {
        }

        internal Insertion(XmlTextReaderExtension reader)
        {
            ParseElement(reader);
        }

        private void ParseElement(XmlTextReaderExtension reader)
        {
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "change-info" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:office:1.0")
                {
                    // ChangeInfo parses its own element from the same reader. If several
                    // change-info elements appear, the last one replaces the earlier ones.
                    changeInfo = new ChangeInfo(reader);
                }

                if (reader.XmlReader.LocalName == "" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:text:1.0" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> list = new List<IContentElement>();

            // Without a ChangeInfo the list is empty; otherwise the ChangeInfo comes first, then
            // its descendants in the order it returns them.
            if (changeInfo != null)
            {
                list.Add(changeInfo);

                foreach (IContentElement childElement in changeInfo.GetContentElements())
                {
                    list.Add(childElement);
                }
            }

            return list;
        }

        public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        public Insertion Clone()
        {
            Insertion span = new Insertion();

            // The parent link is not copied, so the clone starts unattached.
            if (changeInfo != null)
            {
                span.changeInfo = changeInfo.Clone();
            }

            return span;
        }

        IChangedRegionContent IChangedRegionContent.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            // The wrapper is always written, so an Insertion with no ChangeInfo becomes
            // <text:insertion></text:insertion>.
            string valueString = "<text:insertion>";

            if (changeInfo != null)
            {
                valueString += changeInfo.ToString();
            }

            valueString += "</text:insertion>";

            return valueString;
        }

        public ChangeInfo ChangeInfo
        {
            get { return changeInfo; }
            set { changeInfo = value; }
        }
    }
}
