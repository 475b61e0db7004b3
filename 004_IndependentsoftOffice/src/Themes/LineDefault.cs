/*
 * Represents a theme's default line object settings, read from and written as an a:lnDef element.
 * It holds shape properties, text body properties, and an optional list style, shape style and
 * extension list. Parse walks the element's children and hands each recognised one to the matching
 * Drawing type. ToString writes the parts back in a fixed order, and Clone copies each part
 * through its own Clone. Shape and text body properties start as fresh objects and have no
 * setters, so they are never null and are always written.
 */
using System.Xml;

namespace Independentsoft.Office.Themes
{
	public class LineDefault
    {
        private Drawing.ExtensionList extensionList;
        private Drawing.TextListStyle textListStyle;
        /// <summary>
        /// Initialized here so ToString and Clone can use it without a null check, even when no
        /// bodyPr child was read.
        /// </summary>
        private Drawing.TextBodyProperties textBodyProperties = new Drawing.TextBodyProperties();
        /// <summary>
        /// Likewise never null. Without an spPr child this empty instance stays, and ToString then
        /// writes &lt;a:spPr/&gt; for it.
        /// </summary>
        private Drawing.ShapeProperties shapeProperties = new Drawing.ShapeProperties();
        private Drawing.ShapeStyle style;

        public LineDefault()
        {
        }

        /// <summary>
        /// Expects the reader on the lnDef start element. An empty lnDef ends the loop on the first
        /// pass and keeps the default objects.
        /// </summary>
        internal LineDefault(InternalXmlReader reader)
        {
            Parse(reader);
        }
        
        private void Parse(InternalXmlReader reader)
        {
            string endElement = "lnDef";

            while (true)
            {
                #region start elements

                // A repeated child replaces the earlier object. The loop resumes from wherever
                // each child constructor leaves the shared reader.
                if (reader.XmlReader.LocalName == "bodyPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    textBodyProperties = new Drawing.TextBodyProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "lstStyle" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    textListStyle = new Drawing.TextListStyle(reader);
                }
                else if (reader.XmlReader.LocalName == "spPr" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    shapeProperties = new Drawing.ShapeProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "style" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    style = new Drawing.ShapeStyle(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new Drawing.ExtensionList(reader);
                }
                
                #endregion

                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Nodes matching none of the tests, including whitespace, are stepped over one at
                // a time.
                reader.XmlReader.Read();
            }
        }

        public LineDefault Clone()
        {
            LineDefault clone = new LineDefault();
            // Called unconditionally because this field cannot be null. The optional parts below
            // are cloned only when present and stay null in the copy otherwise.
            clone.textBodyProperties = this.textBodyProperties.Clone();

            if (textListStyle !=null)
            {
                clone.textListStyle = textListStyle.Clone();
            }

            clone.shapeProperties = shapeProperties.Clone();

            if (style != null)
            {
                clone.style = style.Clone();
            }

            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }

        public override string ToString()
        {
            string lnDef = "<a:lnDef>";
            // The shape properties are serialized first, and the resulting string is tested rather
            // than the object. When ShapeProperties.IsEmpty judges that markup empty, a
            // self-closing <a:spPr/> is written instead, so spPr appears in every output.
            string spPrXml = shapeProperties.ToString();

            if (!Drawing.ShapeProperties.IsEmpty(spPrXml))
            {
                lnDef = lnDef + spPrXml;
            }
            else
            {
                lnDef = lnDef + "<a:spPr/>";
            }

            // bodyPr follows spPr and is always emitted. lstStyle, style and extLst follow only
            // when set, in that order.
            lnDef = lnDef + textBodyProperties.ToString();

            if (textListStyle != null)
            {
                lnDef = lnDef + textListStyle.ToString();
            }

            if (style != null)
            {
                lnDef = lnDef + style.ToString();
            }

            if (extensionList != null)
            {
                lnDef = lnDef + extensionList.ToXml("a:extLst");
            }
            
            lnDef = lnDef + "</a:lnDef>";

            return lnDef;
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

        public Drawing.TextBodyProperties TextBodyProperties
        {
            get
            {
                return textBodyProperties;
            }
        }

        public Drawing.TextListStyle TextListStyle
        {
            get
            {
                return textListStyle;
            }
            set
            {
                textListStyle = value;
            }
        }

        public Drawing.ShapeProperties ShapeProperties
        {
            get
            {
                return shapeProperties;
            }
        }

        public Drawing.ShapeStyle Style
        {
            get
            {
                return style;
            }
            set
            {
                style = value;
            }
        }
	}
}
