/*
 * Represents the default style for table columns, which carries only a column-properties group.
 * Read replaces that group when a column-properties child appears. The style's width and break
 * properties read and write that group directly rather than keeping their own copies.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class DefaultColumnStyle : DefaultStyle
    {
        /// <summary>
        /// This is the only state. It starts empty so the forwarding properties below have an
        /// object to use before anything is read.
        /// </summary>
        private ColumnProperties columnProperties = new ColumnProperties();

        public DefaultColumnStyle()
        {
            styleFamily        = StyleFamily.Column;
        }

        internal DefaultColumnStyle(StyleReader reader) : this()
        {
            Read(reader);
        }

        private void Read(StyleReader reader)
        {
            // Moves node by node from the default-style start element, passing over any child
            // other than column-properties.
            while (!(reader.XmlReader.NodeType == XmlNodeType.EndElement && reader.XmlReader.LocalName == "default-style" && reader.XmlReader.NamespaceURI == OdfNamespaces.STYLE))
            {
                if(reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "column-properties" && reader.XmlReader.NamespaceURI == OdfNamespaces.STYLE)
                {
                    columnProperties = new ColumnProperties(reader);
                }

                if (reader.XmlReader.LocalName == "default-style" && reader.XmlReader.NamespaceURI == OdfNamespaces.STYLE && reader.XmlReader.NodeType == XmlNodeType.EndElement)
                {
                    break;
                }

                // Stops on a self-closing default-style, which has no end element to wait for.
                if (reader.XmlReader.LocalName == "default-style" && reader.XmlReader.NamespaceURI == OdfNamespaces.STYLE && reader.XmlReader.IsEmptyElement)
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// The cloned group gives the copy its own width and break settings.
        /// </summary>
        public DefaultColumnStyle Clone()
        {
            return new DefaultColumnStyle()
            {
                columnProperties           = columnProperties.Clone(),
                styleFamily                = styleFamily,
           };
        }

        public override string ToString()
        {
            string xml = "";
   
            string columnPropertiesString = columnProperties.ToString();
            // An empty group is dropped, which leaves the base ToString with no child content.
            if (!ColumnProperties.IsEmpty(columnPropertiesString))
            {
                xml += columnPropertiesString;
            }

            return ToString(xml);
        }

        /// <summary>
        /// A shortcut to columnProperties.Width; setting it here is the same as setting it on the
        /// group.
        /// </summary>
        public Size Width
        {
            get { return columnProperties.Width; }
            set { columnProperties.Width = value; }
        }

        public int RelativeWidth
        {
            get { return columnProperties.RelativeWidth; }
            set { columnProperties.RelativeWidth = value; }
        }

        public bool UseOptimalWidth
        {
            get { return columnProperties.UseOptimalWidth; }
            set { columnProperties.UseOptimalWidth = value; }
        }

        public Break BreakBefore
        {
            get { return columnProperties.BreakBefore; }
            set { columnProperties.BreakBefore = value; }
        }

        public Break BreakAfter
        {
            get { return columnProperties.BreakAfter; }
            set { columnProperties.BreakAfter = value; }
        }
    }
}
