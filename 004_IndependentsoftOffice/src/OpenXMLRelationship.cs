/*
 * Reads and writes the relationship lists of an Open XML package, which link a source to its
 * target parts. Relationship parses the XML into RelationshipItem objects held in a
 * RelationshipItemList. It looks up part names by relationship type and writes the list back out
 * as XML. RelationshipItemList.Add gives each item an "rIdN" id when it has none and tracks the
 * ids it has taken, so generated ids don't clash with ids that were read in. Clone copies the
 * whole chain, item by item.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using System.Linq;
using System.Xml.XPath;

namespace Independentsoft.Office
{
    internal class Relationship
    {
        internal RelationshipItemList Items
        {
            get
            {
                return items;
            }
        }

        /// <summary>
        /// Created at construction, so Items is never null, even when the parse buffer is null.
        /// Clone replaces it with a copied list.
        /// </summary>
        private RelationshipItemList items = new RelationshipItemList();

        internal Relationship()
        {
        }

        internal Relationship(byte[] buffer)
        {
            Parse(buffer);
        }

        /// <summary>
        /// A null buffer leaves the list empty. The loop visits every node, but only Relationship
        /// start elements in the package relationships namespace become items. Everything else,
        /// including the Relationships root, is passed over.
        /// </summary>
        private void Parse(byte[] buffer)
        {
            if (buffer == null)
            {
                return;
            }

            using (MemoryStream stream = new MemoryStream(buffer))
            {
                InternalXmlReader reader = new InternalXmlReader(stream);

                while (reader.XmlReader.Read())
                {
                    if (reader.IsNonStructuralNode())
                    {
                        continue;
                    }

                    if (reader.XmlReader.IsStartElement())
                    {
                        if (reader.XmlReader.LocalName == "Relationship" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/package/2006/relationships")
                        {
                            // The item constructor moves the reader forward to the end of this
                            // element, so the outer loop goes on with the next sibling.
                            RelationshipItem item = new RelationshipItem(reader);
                            // This calls RelationshipItemList.Add, not List.Add, so an item with
                            // no Id attribute gets a generated id. An item whose id is already in
                            // the list is not added again.
                            items.Add(item);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Uses the first item whose Type equals type and returns its Target. It strips one leading
        /// slash, so "/word/document.xml" becomes "word/document.xml". It returns null when no item
        /// has that type.
        /// </summary>
        public string GetPartName(String type)
        {
            string partName = null;
            RelationshipItem item = items.GetByType(type);

            if (item != null)
            {
                partName = item.Target;
            }

            if (partName != null && partName.Length > 0)
            {
                if (partName.StartsWith("/"))
                {
                    partName = partName.Substring(1);
                }
            }

            return partName;
        }

        /// <summary>
        /// Matches contentType against each item's Type, not against a content type. It returns the
        /// targets in list order, with one leading slash removed from each. The result is an empty
        /// array when nothing matches.
        /// </summary>
        public string[] GetPartNames(string contentType)
        {
            RelationshipItemList itemList = items.GetAllByType(contentType);
            string[] partNames = new string[itemList.Count];

            for (int i = 0; i < partNames.Length; i++)
            {
                partNames[i] = itemList[i].Target;
                if (partNames[i].Length > 0)
                {
                    if (partNames[i].StartsWith("/"))
                    {
                        partNames[i] = partNames[i].Substring(1);
                    }
                }
            }

            return partNames;
        }

        internal Relationship Clone()
        {
            Relationship copy = new Relationship();
            copy.items = items.Clone();
            return copy;
        }

        /// <summary>
        /// Builds the whole part: an XML declaration, then a Relationships root in the package
        /// namespace holding one element per item. Null items are skipped. The 16 KB capacity only
        /// sizes the buffer at the start.
        /// </summary>
        public override string ToString()
        {

            StringBuilder xml = new StringBuilder(16 * 1024);
            xml.Append("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\" ?>");
            xml.Append("<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">");

            foreach (RelationshipItem item in items)
            {
                if (item != null)
                {
                    xml.Append(item.ToString());
                }
            }

            xml.Append("</Relationships>");
            return xml.ToString();
        }
    }

    internal class RelationshipItem
    {
        private string id;
        private string type;
        private string target;
        private string targetMode;

        internal RelationshipItem()
        {
        }

        internal RelationshipItem(string type)
        {
            this.type = type;
        }

        internal RelationshipItem(string type, string target)
        {
            this.type = type;
            this.target = target;
        }

        internal RelationshipItem(string type, string target, string targetMode)
        {
            this.type = type;
            this.target = target;
            this.targetMode = targetMode;
        }

        internal RelationshipItem(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Reads the four attributes while the reader is still on the start element. It then reads
        /// forward until it reaches this element's end tag, or stops at once if the element is
        /// self-closing. The caller's loop then resumes after the element.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string localName = "Relationship";

            id = reader.XmlReader.GetAttribute("Id");
            type = reader.XmlReader.GetAttribute("Type");
            target = reader.XmlReader.GetAttribute("Target");
            targetMode = reader.XmlReader.GetAttribute("TargetMode");

            while (true)
            {
                if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/package/2006/relationships")
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies all four fields. Strings are immutable, so sharing them gives an independent
        /// copy.
        /// </summary>
        public RelationshipItem Clone()
        {
            RelationshipItem copy = new RelationshipItem();
            copy.id = id;
            copy.target = target;
            copy.targetMode = targetMode;
            copy.type = type;
            return copy;
        }

        /// <summary>
        /// Writes only the attributes that are not null, so an item holding just a type gives
        /// &lt;Relationship Type="..."/&gt;. Only Target goes through Util.EncodeEscapeCharacters;
        /// the other values are written as they are.
        /// </summary>
        public override string ToString()
        {
            string xml = "";
            if (id != null)
            {
                xml = xml + " Id=\"" + id + "\"";
            }

            if (type != null)
            {
                xml = xml + " Type=\"" + type + "\"";
            }

            if (target != null)
            {
                xml = xml + " Target=\"" + Util.EncodeEscapeCharacters(target) + "\"";
            }

            if (targetMode != null)
            {
                xml = xml + " TargetMode=\"" + targetMode + "\"";
            }

            return "<Relationship" + xml + "/>";
        }

        public string ID
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        public string Type
        {
            get
            {
                return type;
            }

            set
            {
                type = value;
            }
        }

        public string Target
        {
            get
            {
                return target;
            }

            set
            {
                target = value;
            }
        }

        public string TargetMode
        {
            get
            {
                return targetMode;
            }

            set
            {
                targetMode = value;
            }
        }
    }

    internal class RelationshipItemList : List<RelationshipItem>
    {
        /// <summary>
        /// For a null ID, the loop skips numbers already taken. With rId1 and rId2 used and
        /// nextFreeId at 1, it steps to 3 and assigns "rId3". An item whose ID is already in the
        /// list is not added, and the existing ID is returned. Either way the caller gets the id
        /// the item is stored under.
        /// </summary>
        internal string Add(RelationshipItem item)
        {

            // Assign an id if needed

            if (item.ID == null)
            {
                while (usedIds.Contains("rId" + nextFreeId.ToString()))
                {
                    nextFreeId++;
                }

                item.ID = "rId" + nextFreeId.ToString();
            }
            else if (this[item.ID] != null)
            {
                //no need to add twice
                return item.ID;
            }

            // Records every id added, generated or supplied. A later supplied "rId5" therefore
            // stops the generator from making "rId5" again.
            usedIds.Add(item.ID);
            base.Add(item);
            return item.ID;
        }

        /// <summary>
        /// Items are cloned and re-added through Add, which keeps their ids. This also rebuilds the
        /// copy's own usedIds and nextFreeId state.
        /// </summary>
        public RelationshipItemList Clone()
        {
            RelationshipItemList copy = new RelationshipItemList();
            for (int i = 0; i < Count; i++)
            {
                RelationshipItem item = this[i];
                if (item != null)
                {
                    copy.Add(item.Clone());
                }
            }

            return copy;
        }

        /// <summary>
        /// Linear scan that returns the first item with an equal Type, or null if none.
        /// </summary>
        internal RelationshipItem GetByType(string type)
        {
            for (int i = 0; i < Count; i++)
            {
                RelationshipItem item = this[i];
                if (item.Type == type)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// The result is a new list holding the same item objects, not copies, in their original
        /// order.
        /// </summary>
        internal RelationshipItemList GetAllByType(string type)
        {
            RelationshipItemList itemList = new RelationshipItemList();

            for (int i = 0; i < Count; i++)
            {
                RelationshipItem item = this[i];
                if (item.Type == type)
                {
                    itemList.Add(item);
                }
            }

            return itemList;
        }

        internal RelationshipItem GetByID(string id)
        {
            for (int i = 0; i < Count; i++)
            {
                RelationshipItem item = this[i];
                if (item.ID == id)
                {
                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Finds the first item with the given ID by a linear scan and returns null if none
        /// matches. Add relies on this to spot duplicates.
        /// </summary>
        internal RelationshipItem this[string relationshipID]
        {
            get
            {
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].ID == relationshipID)
                    {
                        return this[i];
                    }
                }
                return null;
            }
        }

        public override string ToString()
        {
            return "Independentsoft.Office.RelationshipItemList";
        }

        /// <summary>
        /// Uses ordinal comparison, so "rId1" and "RID1" count as different ids.
        /// </summary>
        private readonly HashSet<string> usedIds = new HashSet<string>(StringComparer.Ordinal);
        /// <summary>
        /// Only ever grows, so generated ids keep rising and numbers freed by removed items are not
        /// reused.
        /// </summary>
        private int nextFreeId = 1;
    }
}
