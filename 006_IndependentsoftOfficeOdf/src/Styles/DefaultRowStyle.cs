using System;
using System.Xml;
using System.Collections.Generic;

namespace Independentsoft.Office.Odf.Styles
{
    /// <summary>
    /// Models the default style for the row family. The public height, background, break and
    /// keep-together properties all forward to one held RowProperties instance. Parse replaces that
    /// instance when it meets a table-row-properties element and keeps any other child element as
    /// raw XML. ToString writes the raw children, then the row block when it is present or not
    /// empty, and passes the result to the base ToString(string) overload.
    /// </summary>
    public class DefaultRowStyle : DefaultStyle
    {
        /// <summary>
        /// Raw XML of child elements other than table-row-properties.
        /// </summary>
        private IList<String> verbatimChildren = new List<String>();

        /// <summary>
        /// Reads and writes the held rowProperties, so the value is the one that ToString writes
        /// out.
        /// </summary>
        public Size Height
        {
            get
            {
                return rowProperties.Height;
            }

            set
            {
                rowProperties.Height = value;
            }
        }

        public Size MinHeight
        {
            get
            {
                return rowProperties.MinHeight;
            }

            set
            {
                rowProperties.MinHeight = value;
            }
        }

        public bool UseOptimalHeight
        {
            get
            {
                return rowProperties.UseOptimalHeight;
            }

            set
            {
                rowProperties.UseOptimalHeight = value;
            }
        }

        /// <summary>
        /// A separate flag kept next to UseOptimalHeight and forwarded to the same RowProperties
        /// instance.
        /// </summary>
        public bool UseOptimalHeightSpecified
        {
            get
            {
                return rowProperties.UseOptimalHeightSpecified;
            }

            set
            {
                rowProperties.UseOptimalHeightSpecified = value;
            }
        }

        public String BackgroundColor
        {
            get
            {
                return rowProperties.BackgroundColor;
            }

            set
            {
                rowProperties.BackgroundColor = value;
            }
        }

        public Break BreakBefore
        {
            get
            {
                return rowProperties.BreakBefore;
            }

            set
            {
                rowProperties.BreakBefore = value;
            }
        }

        public Break BreakAfter
        {
            get
            {
                return rowProperties.BreakAfter;
            }

            set
            {
                rowProperties.BreakAfter = value;
            }
        }

        public KeepTogether KeepTogether
        {
            get
            {
                return rowProperties.KeepTogether;
            }

            set
            {
                rowProperties.KeepTogether = value;
            }
        }

        /// <summary>
        /// The object is handed over by reference and not copied, so changes made to it later
        /// through either side change the style.
        /// </summary>
        public BackgroundImage BackgroundImage
        {
            get
            {
                return rowProperties.BackgroundImage;
            }

            set
            {
                rowProperties.BackgroundImage = value;
            }
        }

        /// <summary>
        /// A default instance, so the forwarding properties work before or without parsing.
        /// </summary>
        private RowProperties rowProperties = new RowProperties();

        public DefaultRowStyle()
        {
            this.family = StyleFamily.Row;
        }

        /// <summary>
        /// this() sets the row family before Parse runs.
        /// </summary>
        internal DefaultRowStyle(InternalXmlReader reader)
            : this()
        {
            Parse(reader);
        }

        /// <summary>
        /// The reader must start on the default-style element; it returns with the reader on that
        /// element's end tag, or still on it when it is empty.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            String tagName = "default-style";
            String tagNameSpace = Namespace.XlinkStyleNamespace;

            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "table-row-properties" && reader.XmlReader.NamespaceURI == Namespace.XlinkStyleNamespace)
                {
                    this.rowProperties = new RowProperties(reader);
                }
                else
                {
                    // Any other start element except the wrapper is stored whole as text.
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
        /// The row block is deep-cloned, so changing Height on the copy leaves the original as it
        /// was.
        /// </summary>
        public DefaultRowStyle Clone()
        {
            DefaultRowStyle cloned = new DefaultRowStyle();
            cloned.family = this.family;
            cloned.rowProperties = this.rowProperties.Clone();

            foreach (String verbatimChild in this.verbatimChildren)
            {
                cloned.verbatimChildren.Add(verbatimChild);
            }

            return cloned;
        }

        public override string ToString()
        {
            String outerXml = "";

            for (int i = 0; i < verbatimChildren.Count; i++)
            {
                outerXml += verbatimChildren[i];
            }

            String localOuterXml = rowProperties.ToString();

            // Written after the raw children when it is marked present or its XML is not empty by
            // IsEmpty.
            if (rowProperties.present || !RowProperties.IsEmpty(localOuterXml))
            {
                outerXml += localOuterXml;
            }

            return ToString(outerXml);
        }
    }
}
