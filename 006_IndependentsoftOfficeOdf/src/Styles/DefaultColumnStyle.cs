/*
 * Models the default style for the column family: one typed column-properties block plus any other
 * child elements kept as raw XML. The public width and break properties all read and write the
 * held ColumnProperties instance, so a change through this class appears in the block that
 * ToString writes. Parse replaces that instance when it meets a table-column-properties element;
 * the other child elements are captured verbatim.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Styles
{
    public class DefaultColumnStyle : DefaultStyle
    {
        /// <summary>
        /// Raw XML of child elements other than table-column-properties, written back before the
        /// column block.
        /// </summary>
        private IList<String> verbatimChildren = new List<String>();

        /// <summary>
        /// Reads and writes go to columnProperties, so after Parse they reflect the parsed element.
        /// </summary>
        public Size Width
        {
            get
            {
                return columnProperties.Width;
            }

            set
            {
                columnProperties.Width = value;
            }
        }

        public int RelativeWidth
        {
            get
            {
                return columnProperties.RelativeWidth;
            }

            set
            {
                columnProperties.RelativeWidth = value;
            }
        }

        public bool UseOptimalWidth
        {
            get
            {
                return columnProperties.UseOptimalWidth;
            }

            set
            {
                columnProperties.UseOptimalWidth = value;
            }
        }
        
        /// <summary>
        /// Travels with UseOptimalWidth as a separate flag, and is forwarded to the same
        /// ColumnProperties instance.
        /// </summary>
        public bool UseOptimalWidthSpecified
        {
            get
            {
                return columnProperties.UseOptimalWidthSpecified;
            }

            set
            {
                columnProperties.UseOptimalWidthSpecified = value;
            }
        }

        public Break BreakBefore
        {
            get
            {
                return columnProperties.BreakBefore;
            }

            set
            {
                columnProperties.BreakBefore = value;
            }
        }

        public Break BreakAfter
        {
            get
            {
                return columnProperties.BreakAfter;
            }

            set
            {
                columnProperties.BreakAfter = value;
            }
        }

        /// <summary>
        /// A default instance, so the forwarding properties work on a style built with the public
        /// constructor.
        /// </summary>
        private ColumnProperties columnProperties = new ColumnProperties();

        public DefaultColumnStyle()
        {
            this.family = StyleFamily.Column;
        }

        /// <summary>
        /// Sets the column family through this() before parsing.
        /// </summary>
        internal DefaultColumnStyle(InternalXmlReader reader)
            :this()
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader on the default-style start element; it returns with the reader on
        /// that element's end tag, or still on it if it is empty.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            String tagName = "default-style";
            String tagNameSpace = Namespace.XlinkStyleNamespace;

            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-column-properties" && reader.XmlReader.NamespaceURI == Namespace.XlinkStyleNamespace)
                {
                    this.columnProperties = new ColumnProperties(reader);
                }
                else
                {
                    // Every other start element except the wrapper itself is stored as raw text.
                    if (reader.XmlReader.IsStartElement() && reader.XmlReader.NodeType != XmlNodeType.EndElement)
                    {
                        if (!(reader.XmlReader.LocalName == tagName && reader.XmlReader.NamespaceURI == tagNameSpace))
                        {
                            verbatimChildren.Add(Util.ReadCurrentElementXml(reader));
                        }
                    }
                }

                if (reader.XmlReader.LocalName == tagName && reader.XmlReader.NamespaceURI == tagNameSpace)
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
        /// The column block is deep-cloned, so setting Width on the copy leaves the original
        /// unchanged.
        /// </summary>
        public DefaultColumnStyle Clone()
        {
            DefaultColumnStyle cloned = new DefaultColumnStyle();
            cloned.columnProperties = this.columnProperties.Clone();
            cloned.family = this.family;
            
            foreach (String verbatimChild in this.verbatimChildren)
            {
                cloned.verbatimChildren.Add(verbatimChild);
            }

            return cloned;
        }

        /// <summary>
        /// The column block is written after the raw children if it is marked present or its XML is
        /// not empty by IsEmpty.
        /// </summary>
        public override string ToString()
        {
            String outerXml = "";

            for (int i = 0; i < verbatimChildren.Count; i++)
            {
                outerXml += verbatimChildren[i];
            }

            String localOuterXml = columnProperties.ToString();

            if (columnProperties.present || !ColumnProperties.IsEmpty(localOuterXml))
            {
                outerXml += localOuterXml;
            }

            return ToString(outerXml);
        }
    }
}
