/*
 * Groups a theme's default object definitions, read from an a:objectDefaults element: optional
 * line, shape and text defaults plus an extension list. Parse hands each recognised child to its
 * own type's reader constructor. Clone copies each present part through its Clone, and ToString
 * writes the parts in a fixed order. Every part may be null, and a null part is left out of both
 * the clone and the output.
 */
using System.Xml;

namespace Independentsoft.Office.Themes
{
	public class ObjectDefaults
    {
        private LineDefault lineDefault;
        private ShapeDefault shapeDefault;
        private TextDefault textDefault;
        private Drawing.ExtensionList extensionList;

        public ObjectDefaults()
        {
        }

        /// <summary>
        /// Expects the reader on the objectDefaults start element. An empty one ends the loop
        /// immediately with all four parts null.
        /// </summary>
        internal ObjectDefaults(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElement = "objectDefaults";

            while (true)
            {
                #region start elements

                // lnDef, spDef and txDef each hold one object, so a repeated element replaces the
                // earlier one. Parsing continues from wherever the child constructor leaves the
                // shared reader.
                if (reader.XmlReader.LocalName == "lnDef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    lineDefault = new LineDefault(reader);
                }
                else if (reader.XmlReader.LocalName == "spDef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    shapeDefault = new ShapeDefault(reader);
                }
                else if (reader.XmlReader.LocalName == "txDef" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    textDefault = new TextDefault(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new Drawing.ExtensionList(reader);
                }

                #endregion

                // Only the objectDefaults end tag, or an empty objectDefaults element in the
                // DrawingML main namespace, stops the loop.
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Nodes matching none of the tests, such as whitespace, are stepped over one node
                // at a time.
                reader.XmlReader.Read();
            }
        }
        
        /// <summary>
        /// Each part is cloned only when present, so null parts stay null in the copy rather than
        /// being replaced by empty objects.
        /// </summary>
        public ObjectDefaults Clone()
        {
            ObjectDefaults clone = new ObjectDefaults();

            if (lineDefault != null)
            {
                clone.lineDefault = lineDefault.Clone();
            }

            if (shapeDefault != null)
            {
                clone.shapeDefault = shapeDefault.Clone();
            }

            if (textDefault != null)
            {
                clone.textDefault = textDefault.Clone();
            }

            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }

        public override string ToString()
        {
            string objectDefaults = "<a:objectDefaults>";

            // Output order is spDef, lnDef, txDef, then extLst, which differs from the order of
            // the fields and of the parse tests. Parsing accepts the children in any order, so
            // reading and then writing can reorder them.
            if (shapeDefault != null)
            {
                objectDefaults = objectDefaults + shapeDefault.ToString();
            }

            if (lineDefault != null)
            {
                objectDefaults = objectDefaults + lineDefault.ToString();
            }

            if (textDefault != null)
            {
                objectDefaults = objectDefaults + textDefault.ToString();
            }

            // The extension list writes itself under the a:extLst tag name passed here.
            if (extensionList != null)
            {
                objectDefaults = objectDefaults + extensionList.ToXml("a:extLst");
            }

            objectDefaults = objectDefaults + "</a:objectDefaults>";

            return objectDefaults;
        }

        public Drawing.ExtensionList ExtensionList
        {
            get
            {
                return extensionList;
            }
            set
            {
                extensionList = value;
            }
        }

        public LineDefault LineDefault
        {
            get
            {
                return lineDefault;
            }
            set
            {
                lineDefault = value;
            }
        }

        public ShapeDefault ShapeDefault
        {
            get
            {
                return shapeDefault;
            }
            set
            {
                shapeDefault = value;
            }
        }

        public TextDefault TextDefault
        {
            get
            {
                return textDefault;
            }
            set
            {
                textDefault = value;
            }
        }
	}
}
