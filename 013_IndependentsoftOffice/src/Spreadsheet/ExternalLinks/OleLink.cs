/*
 * Reads an OLE link from an OpenXmlReader and rebuilds its markup. The constructor takes the
 * program id, turns the relationship id into the source path through the reader's document
 * relationships, and collects an OleItem for each oleItem inside oleItems. It stops on the oleLink
 * end. Clone copies the strings and clones each item. ToString writes the link attributes and then
 * the items in list order.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Spreadsheet.ExternalLinks
{
    /// <summary>
    /// Represents OLE link item.
    /// </summary>
    public class OleLink
    {
        private string progId;
        private string link;
        /// <summary>
        /// The list is created here and Items has no setter, so callers add and remove items
        /// through the returned list, which is never null.
        /// </summary>
        private IList<OleItem> items = new List<OleItem>();

        /// <summary>
        /// Gets the items list.
        /// </summary>
        public IList<OleItem> Items
        {
            get { return items; }
        }

        /// <summary>
        /// Gets or sets a unique structured string that identifies the OLE link and its properties.
        /// </summary>
        public string ProgID
        {
            get { return progId; }
            set { progId = value; }
        }

        /// <summary>
        /// Gets or sets the path to the source file.
        /// </summary>
        public string Link
        {
            get { return link; }
            set { link = value; }
        }

        /// <summary>
        /// Creates a new <see cref="OleLink"/> instance.
        /// </summary>
        public OleLink()
        {

        }

        internal OleLink(OpenXmlReader reader)
        {
            ParseOleLink(reader);
        }

        private void ParseOleLink(OpenXmlReader reader)
        {
            string name = OpenXmlConstants.OleLink;

            // GetAttribute gives null when the attribute is absent, and ToString then leaves
            // progId out.
            ProgID = reader.XmlReader.GetAttribute(OpenXmlConstants.ProgId);

            // This id is only a key into the document relationships. The path itself comes from
            // the matching relationship's Target.
            string id = reader.XmlReader.GetAttribute(OpenXmlConstants.Id, OpenXmlConstants.RelationshipsNamespace);

            // Link is set only when relationships exist, the id is non-empty and the lookup gives
            // a non-null relationship. Otherwise it stays null.
            if (reader.DocumentRelationships != null)
            {
                if (id != null && id.Length > 0)
                {
                    Relationship relationship = reader.DocumentRelationships[id];

                    if (relationship != null)
                    {
                        Link = relationship.Target;
                    }
                }
            }

            while (true)
            {
                if (reader.XmlReader.IsStartElement() == true && reader.XmlReader.LocalName == OpenXmlConstants.OleItems && reader.XmlReader.NamespaceURI == OpenXmlConstants.Office2006Excel)
                {
                    // The inner loop consumes the oleItems element. Each OleItem constructor
                    // advances the reader to that item's own end, so the following Read moves past
                    // the item.
                    while (true)
                    {
                        if (reader.XmlReader.IsStartElement() == true)
                        {
                            if (reader.XmlReader.LocalName == OpenXmlConstants.OleItem && reader.XmlReader.NamespaceURI == OpenXmlConstants.Office2006Excel)
                            {
                                OleItem item = new OleItem(reader);
                                items.Add(item);
                            }
                        }

                        // Stops on the oleItems end or an empty oleItems element. The outer loop
                        // then checks for the oleLink end itself.
                        if (reader.XmlReader.LocalName == OpenXmlConstants.OleItems && reader.XmlReader.NamespaceURI == OpenXmlConstants.Office2006Excel)
                        {
                            if ((reader.XmlReader.NodeType == XmlNodeType.EndElement) || (reader.XmlReader.IsEmptyElement == true))
                            {
                                break;
                            }
                        }

                        reader.XmlReader.Read();
                    }   
                }

                // An empty oleLink element matches here on the first pass, so no children are
                // read.
                if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == OpenXmlConstants.Office2006Excel)
                {
                    if ((reader.XmlReader.NodeType == XmlNodeType.EndElement) || (reader.XmlReader.IsEmptyElement == true))
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        public OleLink Clone()
        {
            // The strings are shared, which is safe to do because strings are immutable. The items
            // are cloned, so editing a clone's item leaves the original unchanged.
            OleLink newInstance = new OleLink();

            // When the value is null, skipping the copy leaves the new instance's default null,
            // which gives the same result.
            if (progId != null)
            {
                newInstance.progId = progId;
            }

            if (link != null)
            {
                newInstance.link = link;
            }
            
            foreach (OleItem item in items)
            {
                newInstance.items.Add(item.Clone());
            }

            return newInstance;
        }

        /// <summary>
        /// Returns a string that represents the current <see cref="OleLink"/> instance.
        /// </summary>
        /// <returns>A string that represents the current <see cref="OleLink"/> instance.</returns>
        public override string ToString()
        {
            string returnValue = "";

            string attributes = "";

            if (link != null)
            {
                attributes += " r:id=\"" + link.GetHashCode() + "\"";
            }
                        
            if (progId != null)
            {
                attributes += " " + OpenXmlConstants.ProgId + "=\"" + StringHelper.EncodeXml(progId) + "\"";
            }

            returnValue = "<oleLink" + attributes + ">";

            // The oleItems wrapper is written only for a non-empty list. With no items the output
            // is <oleLink ...></oleLink>.
            if (items.Count > 0)
            {
                returnValue += "<oleItems>";

                for (int i = 0; i < items.Count; i++)
                {
                    returnValue += items[i].ToString();
                }

                returnValue += "</oleItems>";
            }            

            returnValue += "</oleLink>";

            return returnValue;
        }
    }
}
