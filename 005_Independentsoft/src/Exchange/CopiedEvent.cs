/*
 * Holds one copy notification read from XML. The internal constructor hands the reader to Parse,
 * which walks the nodes and fills the watermark, time stamp, new and old ids and both parent
 * folder ids. It stops at the event's closing element. The public parameterless constructor leaves
 * every field at its default, so the id properties return null and TimeStamp returns
 * DateTime.MinValue.
 */
using System;
using System.Xml;

namespace Independentsoft.Exchange
{
    public class CopiedEvent : Event
    {
        private DateTime timeStamp = new DateTime();
        /// <summary>
        /// Typed as the base Id because Parse stores either a FolderId or an ItemId here, depending
        /// on which element name appears, so callers must test the runtime type.
        /// </summary>
        private Id id = null;
        private FolderId parentFolderId = null;
        /// <summary>
        /// Like id, this may hold a FolderId or an ItemId; if both element forms appear, the later
        /// one overwrites the earlier.
        /// </summary>
        private Id oldId = null;
        private FolderId oldParentFolderId = null;

        public CopiedEvent()
        {

        }

        internal CopiedEvent(XmlTextReader reader)
        {
            Parse(reader);
        }

        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                if (reader.IsStartElement() && reader.LocalName == aa.ecv(2128) && reader.NamespaceURI == aa.ecv(16557))
                {
                    // Sets the watermark field declared in the Event base class.
                    aip = reader.ReadString();
                }
                else if (reader.IsStartElement() && reader.LocalName == aa.ecv(2218) && reader.NamespaceURI == aa.ecv(16557))
                {
                    string text = reader.ReadString();
                    // f.ddh turns the element text into the stored time stamp.
                    timeStamp = f.ddh(text);
                }
                else if (reader.IsStartElement() && reader.LocalName == aa.ecv(30977) && reader.NamespaceURI == aa.ecv(16557))
                {
                    id = new FolderId(reader, aa.ecv(30977));
                }
                else if (reader.IsStartElement() && reader.LocalName == aa.ecv(18144) && reader.NamespaceURI == aa.ecv(16557))
                {
                    id = new ItemId(reader, aa.ecv(18144));
                }
                else if (reader.IsStartElement() && reader.LocalName == aa.ecv(18151) && reader.NamespaceURI == aa.ecv(16557))
                {
                    parentFolderId = new FolderId(reader, aa.ecv(18151));
                }
                else if (reader.IsStartElement() && reader.LocalName == aa.ecv(2212) && reader.NamespaceURI == aa.ecv(16557))
                {
                    oldId = new FolderId(reader, aa.ecv(2212));
                }
                else if (reader.IsStartElement() && reader.LocalName == aa.ecv(2224) && reader.NamespaceURI == aa.ecv(16557))
                {
                    oldId = new ItemId(reader, aa.ecv(2224));
                }
                else if (reader.IsStartElement() && reader.LocalName == aa.ecv(2186) && reader.NamespaceURI == aa.ecv(16557))
                {
                    oldParentFolderId = new FolderId(reader, aa.ecv(2186));
                }

                // This is the loop's only exit: the closing tag, or a self-closing tag, with this
                // name and namespace. Any other node just advances the reader by one.
                if (reader.LocalName == aa.ecv(2204) && reader.NamespaceURI == aa.ecv(16557))
                {
                    if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Read();
            }
        }

        public DateTime TimeStamp
        {
            get
            {
                return timeStamp;
            }
        }

        public Id Id
        {
            get
            {
                return id;
            }
        }

        public FolderId ParentFolderId
        {
            get
            {
                return parentFolderId;
            }
        }

        public Id OldId
        {
            get
            {
                return oldId;
            }
        }

        public FolderId OldParentFolderId
        {
            get
            {
                return oldParentFolderId;
            }
        }
    }
}
