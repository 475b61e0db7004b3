/*
 * Represents a format change that holds at most one ChangeInfo. The ChangeInfo is read from a
 * child element, exposed through GetContentElements for tree walks, deep-copied by Clone and
 * written out by ToString. The parent link is separate state that only SetParent changes.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Specifies a formatting change in a changed region.
    /// </summary>
    public class FormatChange : IChangedRegionContent, IContentElement
    {
        /// <summary>
        /// Null until it is read or assigned, and every method checks it for null before use.
        /// </summary>
        private ChangeInfo changeInfo;
        private IContentElement parent;

        /// <summary>
        /// Initializes a new instance of the FormatChange class.
        /// </summary>
        public FormatChange()
        {            
        }

        internal FormatChange(ii reader)
        {
            Read(reader);
        }

        /// <summary>
        /// Each matching child start element replaces changeInfo, so when there are several, only
        /// the last one is kept.
        /// </summary>
        private void Read(ii reader)
        {
            string localName = jv.vtr(178782);
            string namespaceUri = jv.vtr(174000);

            while (true)
            {
                if (reader.wmn.IsStartElement())
                {
                    if (reader.wmn.LocalName == jv.vtr(179197) && reader.wmn.NamespaceURI == jv.vtr(173817))
                    {
                        changeInfo = new ChangeInfo(reader); 
                    }
                }

                // The loop ends on the matching end tag, or at once when the current node is an
                // empty element.
                if (reader.wmn.LocalName == localName && reader.wmn.NamespaceURI == namespaceUri && reader.wmn.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }
                else if (reader.wmn.IsEmptyElement)
                {
                    break;
                }

                reader.wmn.Read();
            }
        }

        /// <summary>
        /// Returns changeInfo first, followed by everything its own GetContentElements returns,
        /// which gives a flat list. With no changeInfo the list is empty, and nothing is cached
        /// between calls.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentElements = new List<IContentElement>();

            if (changeInfo != null)
            {
                contentElements.Add(changeInfo);

                foreach (IContentElement element in changeInfo.GetContentElements())
                {
                    contentElements.Add(element);
                }
            }

            return contentElements;
        }

        public IContentElement GetParent()
        {
            return parent;
        }

        /// <summary>
        /// This is an explicit implementation, so the parent can only be set through an
        /// IContentElement reference.
        /// </summary>
        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new object that is a copy of this instance.</returns>
        public FormatChange Clone()
        {
            // The copy starts with a null parent; only changeInfo is deep-copied.
            FormatChange copy = new FormatChange();

            if (changeInfo != null)
            {
                copy.changeInfo = changeInfo.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Gives IChangedRegionContent callers the same deep copy as the public Clone.
        /// </summary>
        IChangedRegionContent IChangedRegionContent.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            // With no changeInfo, the result is only the opening string followed by the closing
            // string.
            string xml = jv.vtr(166492);

            if (changeInfo != null)
            {
                xml = xml + changeInfo.ToString();
            }

            xml = xml + jv.vtr(166439);

            return xml;
        }

        /// <summary>
        /// Gets or sets the change element.
        /// </summary>
        public ChangeInfo ChangeInfo
        { 
            get
            {
                return changeInfo;
            }
            set
            {
                changeInfo = value;
            }
        }
    }
}
