/*
 * Holds the non-visual part of a picture, the pic:nvPicPr element, as two child objects: one built
 * from the cNvPr element and one from cNvPicPr. Parse moves the reader forward and hands each
 * recognised child element to that child's own constructor. ToString writes the wrapper back with
 * both children in a fixed order. The ID, Name, Description, IsHidden and Locking properties pass
 * straight through to those children, so the wrapper keeps no values of its own.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    internal class PictureNonVisualProperties
    {
        /// <summary>
        /// Both children start as default instances, so ToString, Clone and the pass-through
        /// properties have an object to work on even when nothing was parsed.
        /// </summary>
        private NonVisualPictureProperties nonVisualProperties = new NonVisualPictureProperties();
        private PictureNonVisualDrawingProperties nonVisualDrawingProperties = new PictureNonVisualDrawingProperties();

        #region Constructors

        internal PictureNonVisualProperties()
        {
        }

        /// <summary>
        /// Expects the reader on the nvPicPr start element. On return the reader sits on that
        /// element's end tag, or on the element itself when it is empty.
        /// </summary>
        internal PictureNonVisualProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        #endregion

        #region Methods

        private void Parse(InternalXmlReader reader)
        {
            string name = "nvPicPr";

            while (true)
            {
                // If cNvPr or cNvPicPr appears more than once, each occurrence replaces the object
                // built before, so the last one wins.
                if (reader.XmlReader.LocalName == "cNvPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/picture" && reader.XmlReader.IsStartElement())
                {
                    nonVisualProperties = new NonVisualPictureProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "cNvPicPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/picture" && reader.XmlReader.IsStartElement())
                {
                    nonVisualDrawingProperties = new PictureNonVisualDrawingProperties(reader);
                }

                // Only nvPicPr in the picture namespace stops the loop. Every other node,
                // including unknown children, is passed over by the Read below.
                if (reader.XmlReader.LocalName == name && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/picture" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        internal PictureNonVisualProperties Clone()
        {
            // The copy's default children are replaced at once by copies made through each child's
            // own Clone.
            PictureNonVisualProperties pictureNonVisualProperties = new PictureNonVisualProperties();
            pictureNonVisualProperties.nonVisualProperties = nonVisualProperties.Clone();
            pictureNonVisualProperties.nonVisualDrawingProperties = nonVisualDrawingProperties.Clone();

            return pictureNonVisualProperties;
        }

        public override string ToString()
        {
            string xml = "<pic:nvPicPr>";

            string prop = nonVisualProperties.ToString();
            xml = xml + prop;

            prop = nonVisualDrawingProperties.ToString();
            xml = xml + prop;

            xml = xml + "</pic:nvPicPr>";

            return xml;
        }

        /// <summary>
        /// Returns true only for the exact text that ToString yields when both children write
        /// nothing. Any added attribute, child or whitespace gives false.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<pic:nvPicPr></pic:nvPicPr>")
            {
                return true;
            }

            return false;
        }

        #endregion

        #region Properties

        internal string ID
        {
            get { return nonVisualProperties.ID; }
            set { nonVisualProperties.ID = value; }
        }

        internal string Name
        {
            get { return nonVisualProperties.Name; }
            set { nonVisualProperties.Name = value; }
        }

        internal string Description
        {
            get { return nonVisualProperties.Description; }
            set { nonVisualProperties.Description = value; }
        }

        internal bool IsHidden
        {
            get { return nonVisualProperties.IsHidden; }
            set { nonVisualProperties.IsHidden = value; }
        }

        internal PictureLocking Locking
        {
            get { return nonVisualDrawingProperties.Locking; }
            set { nonVisualDrawingProperties.Locking = value; }
        }

        #endregion
    }
}
