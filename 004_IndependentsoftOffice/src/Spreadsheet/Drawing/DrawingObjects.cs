/*
 * Holds the anchors of one worksheet drawing part and converts between that part's XML bytes and
 * the anchor list. Parsing walks the whole document, turning each absoluteAnchor, oneCellAnchor
 * and twoCellAnchor into its anchor type. It keeps markup-compatibility AlternateContent blocks
 * verbatim. ToString writes the anchors back in list order inside a wsDr root that declares the
 * xdr, a and r prefixes, and Clone copies every anchor.
 */
using System.Collections.Generic;
using System.IO;
using Stream = System.IO.Stream;

namespace Independentsoft.Office.Spreadsheet.Drawing
{
    /// <summary>
    /// Drawing objects of the worksheet.
    /// </summary>
    public class DrawingObjects
    {
        /// <summary>
        /// The relationship part the drawing was loaded with. It is also passed to the reader so
        /// child parsers can resolve r:id references, and Clone shares the same instance.
        /// </summary>
        internal Relationship originalRelationship;

        private IList<Anchor> anchors = new List<Anchor>();

        public DrawingObjects()
        {
        }

        internal DrawingObjects(byte[] buffer, Relationship relationship)
        {
            Parse(buffer, relationship);
        }

        /// <summary>
        /// The eof flag controls whether the next pass reads a node first. ReadOuterXml already
        /// leaves the reader on the node after the AlternateContent block, so the flag is cleared
        /// there to avoid skipping that node. In every other case the loop reads the next node
        /// before testing. Start elements with any other name are passed over.
        /// </summary>
        private void Parse(byte[] buffer, Relationship relationship)
        {
            originalRelationship = relationship;
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                InternalXmlReader reader = new InternalXmlReader(stream, relationship);
                bool eof = true;

                while (true)
                {
                    if (eof && !reader.XmlReader.Read())
                    {
                        break;
                    }
                    eof = true;

                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "absoluteAnchor" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                    {
                        AbsoluteAnchor anchor = new AbsoluteAnchor(reader);
                        anchors.Add(anchor);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "oneCellAnchor" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                    {
                        OneCellAnchor anchor = new OneCellAnchor(reader);
                        anchors.Add(anchor);
                    }
                    else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "twoCellAnchor" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing")
                    {
                        TwoCellAnchor anchor = new TwoCellAnchor(reader);
                        anchors.Add(anchor);
                    }
                    else if (reader.XmlReader.IsStartElement())
                    {
                        if (reader.XmlReader.LocalName == "AlternateContent")
                        {
                            if (reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/markup-compatibility/2006")
                            {
                                anchors.Add(new VerbatimDrawingElement(reader.XmlReader.ReadOuterXml()));
                                eof = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates a deep copy of the current drawingobjects object.
        /// </summary>
        public DrawingObjects Clone()
        {
            DrawingObjects copy = new DrawingObjects();

            foreach(Anchor anchor in anchors)
            {
                // Each anchor is copied through CloneAnchor rather than shared with the source
                // list.
                copy.anchors.Add(anchor.CloneAnchor());
            }
            copy.originalRelationship = originalRelationship; 

            return copy;
        }

        public override string ToString()
        {
            string str = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\" ?>";
            str += "<xdr:wsDr xmlns:xdr=\"http://schemas.openxmlformats.org/drawingml/2006/spreadsheetDrawing\" xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\">";

            for (int i = 0; i < anchors.Count; i++)
            {
                str += anchors[i].ToString();
            }

            str += "</xdr:wsDr>";
            return str;
        }

        /// <summary>
        /// Gets drawing anchors.
        /// </summary>
        public IList<Anchor> Anchors
        {
            get
            {
                return anchors;
            }
        }
    }
}
