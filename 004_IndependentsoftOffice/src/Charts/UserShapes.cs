/*
 * Holds the shapes drawn over a chart as a list of anchors read from a separate chart drawing
 * part. The constructor parses a raw byte buffer, with or without the part's relationship. It
 * collects every absSizeAnchor and relSizeAnchor in document order. ToString writes the anchors
 * back inside a c:userShapes root that declares the a and c prefixes.
 */
using Independentsoft.Office.Charts.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Independentsoft.Office.Charts
{
    public class UserShapes
    {
        private IList<Anchor> anchors = new List<Anchor>();

        public UserShapes()
        {

        }

        /// <summary>
        /// Parses without a relationship by passing null to the two-argument constructor.
        /// </summary>
        internal UserShapes(byte[] buffer) : this(buffer, null)
        {

        }

        internal UserShapes(byte[] buffer, Relationship relationship)
        {
            Parse(buffer, relationship);
        }

        public UserShapes Clone()
        {
            UserShapes userShapes = new UserShapes();

            foreach(Anchor anchor in anchors)
            {
                // Each anchor is copied through CloneAnchor into the new list, rather than the
                // list itself being shared.
                userShapes.anchors.Add(anchor.CloneAnchor());
            }

            return userShapes;
        }

        private void Parse(byte[] buffer, Relationship relationship)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                InternalXmlReader reader = new InternalXmlReader(stream, relationship);

                // Reads the whole buffer to its end instead of stopping at a named end tag, and
                // skips nodes that IsNonStructuralNode flags. Elements that are neither anchor
                // kind are passed over.
                while (reader.XmlReader.Read())
                {
                    if (reader.IsNonStructuralNode()) continue;

                    if (reader.XmlReader.LocalName == "absSizeAnchor" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && reader.XmlReader.IsStartElement())
                    {
                        AbsoluteSizeAnchor anchor = new AbsoluteSizeAnchor(reader);
                        anchors.Add(anchor);
                    }
                    else if (reader.XmlReader.LocalName == "relSizeAnchor" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing" && reader.XmlReader.IsStartElement())
                    {
                        RelativeSizeAnchor anchor = new RelativeSizeAnchor(reader);
                        anchors.Add(anchor);
                    }
                }
            }
        }

        public override string ToString()
        {
            string tmp = "<c:userShapes xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:c=\"http://schemas.openxmlformats.org/drawingml/2006/chart\">";

            for(int i=0; i< anchors.Count; i++)
            {
                tmp += anchors[i].ToString();
            }

            tmp += "</c:userShapes>";

            return tmp;
        }

        /// <summary>
        /// Returns the live list, so adding or removing anchors here changes what ToString writes.
        /// </summary>
        public IList<Anchor> Anchors
        {
            get { return anchors; }
        }
    }

}
