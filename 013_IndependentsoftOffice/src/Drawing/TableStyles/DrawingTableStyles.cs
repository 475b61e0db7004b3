/*
 * Two classes model the DrawingML table cell elements tcStyle and tcTxStyle: each reads its
 * element from an XmlReaderWrapper, deep-copies itself and writes itself back out as an XML
 * string. The internal constructor hands the reader to Parse, which walks forward node by node and
 * builds a child object for each recognised start element in Namespace.A. Parse stops at the end
 * tag of its own element, or at that element when it is self-closing. Children live in fields
 * behind settable properties. ToString writes only the children that are not null, between the
 * wrapper tags, and Clone deep-copies each child that is not null.
 */
using System.Linq;
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Drawing.TableStyles
{
    /// <summary>
    /// Holds the fill, fill reference and borders of a table cell style, each of which may be null.
    /// </summary>
    public class TableCellStyle
    {
        private FillEffect fill;
        private FillReference fillReference;
        private TableCellBorders tableCellBorders;

        public TableCellStyle()
        {

        }

        /// <summary>
        /// Expects the reader to be on the tcStyle element; all child parsing happens in Parse.
        /// </summary>
        internal TableCellStyle(XmlReaderWrapper reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Each pass first checks the current node for a known child, then tests whether that node
        /// closes tcStyle, and only then advances one node. If the same child appears twice, the
        /// later one replaces the earlier. For an empty tcStyle, the first pass breaks on
        /// IsEmptyElement without reading further.
        /// </summary>
        private void Parse(XmlReaderWrapper reader)
        {            
            while(true)
            {
                if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "fill" && reader.Reader.NamespaceURI == Namespace.A)
                {
                    fill = new FillEffect(reader);                   
                }
                else if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "fillRef" && reader.Reader.NamespaceURI == Namespace.A)
                {
                    fillReference = new FillReference(reader);
                }
                else if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "tcBdr" && reader.Reader.NamespaceURI == Namespace.A)
                {
                    tableCellBorders = new TableCellBorders(reader);
                }

                // This test runs on whatever node the reader is on after any child constructor has
                // run, so it can end the loop straight after a child.
                if(reader.Reader.LocalName == "tcStyle" && reader.Reader.NamespaceURI == Namespace.A)
                {
                    if(reader.Reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if(reader.Reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Children are copied with their own Clone methods, so the copy shares no child objects
        /// with this instance. A null child stays null in the copy.
        /// </summary>
        public TableCellStyle Clone()
        {
            TableCellStyle copy = new TableCellStyle();

            if(fill != null)
            {
                copy.fill = fill.Clone();
            }

            if(fillReference != null)
            {
                copy.fillReference = fillReference.Clone();
            }

            if(tableCellBorders != null)
            {
                copy.tableCellBorders = tableCellBorders.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Children are written in the order borders, fill, fill reference, whatever order they
        /// were read in. With no children set, the result is the bare tag pair
        /// "&lt;a:tcStyle&gt;&lt;/a:tcStyle&gt;".
        /// </summary>
        public override string ToString()
        {
            string tableCellStyleString = "<a:tcStyle>";

            if(tableCellBorders != null)
            {
                tableCellStyleString += tableCellBorders.ToString();
            }

            if(fill != null)
            {
                tableCellStyleString += fill.ToString();
            }

            if(fillReference != null)
            {
                tableCellStyleString += fillReference.ToString();
            }

            tableCellStyleString += "</a:tcStyle>";

            return tableCellStyleString;
        }

        public FillEffect FillEffect
        {
            get{ return fill;}
            set{ fill = value; }
        }

        public FillReference FillReference
        {
            get{ return fillReference;}
            set{ fillReference = value; }
        }

        public TableCellBorders TableCellBorders
        {
            get{ return tableCellBorders;}
            set{ tableCellBorders = value; }
        }
    }

    /// <summary>
    /// Holds the font or font reference, a single colour and raw extension-list markup for the text
    /// of a table cell style.
    /// </summary>
    public class TableCellTextStyle
    {
        private Font font;
        private FontReference fontReference;
        private ColorChoice colorChoice;
        private string extensionList;

        public TableCellTextStyle()
        {

        }

        internal TableCellTextStyle(XmlReaderWrapper reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Follows the same scan-then-check-then-read pattern as TableCellStyle.Parse, ending at
        /// the tcTxStyle end tag or at an empty tcTxStyle.
        /// </summary>
        private void Parse(XmlReaderWrapper reader)
        {            
            while(true)
            {
                if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "font" && reader.Reader.NamespaceURI == Namespace.A)
                {
                    font = new Font(reader);
                    
                }
                else if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "fontRef" && reader.Reader.NamespaceURI == Namespace.A)
                {
                    fontReference = new FontReference(reader);

                }
                else if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "hslClr" && reader.Reader.NamespaceURI == Namespace.A)
                {
                    colorChoice = new HslColor(reader);
                }
                else if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "prstClr" && reader.Reader.NamespaceURI == Namespace.A)
                {
                    colorChoice = new PresetColor(reader);
                }
                else if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "schemeClr" && reader.Reader.NamespaceURI == Namespace.A)
                {
                    colorChoice = new SchemeColor(reader);
                }
                else if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "scrgbClr" && reader.Reader.NamespaceURI == Namespace.A)
                {
                    colorChoice = new RgbColor(reader);
                }
                else if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "srgbClr" && reader.Reader.NamespaceURI == Namespace.A)
                {
                    colorChoice = new RgbHexColor(reader);
                }
                else if(reader.Reader.IsStartElement() && reader.Reader.LocalName == "sysClr" && reader.Reader.NamespaceURI == Namespace.A)
                {
                    colorChoice = new SystemColor(reader);
                }
                else if(reader.Reader.LocalName == "extLst" && reader.Reader.NamespaceURI == Namespace.A && reader.Reader.IsStartElement())
                {
                    if(reader.Reader.IsEmptyElement)
                    {
                        // An empty extLst is skipped and leaves extensionList unchanged, so a
                        // later ToString writes no extLst for it.
                        reader.Reader.Skip();
                    }
                    else
                    {
                        // ReadInnerXml returns the markup between the extLst tags, for example
                        // "<a:ext/>" from "<a:extLst><a:ext/></a:extLst>".
                        extensionList = reader.Reader.ReadInnerXml();
                    }

                    // Skip and ReadInnerXml both leave the reader on the node after extLst.
                    // Continuing avoids the Read at the bottom of the loop, which would step past
                    // that node without checking it, and could step past a closing tcTxStyle.
                    continue;
                }

                if(reader.Reader.LocalName == "tcTxStyle" && reader.Reader.NamespaceURI == Namespace.A)
                {
                    if(reader.Reader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if(reader.Reader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.Reader.Read();
            }
        }

        public TableCellTextStyle Clone()
        {
            TableCellTextStyle copy = new TableCellTextStyle();

            if (font != null)
            {
                copy.font = font.Clone();
            }

            if (fontReference != null)
            {
                copy.fontReference = fontReference.Clone();
            }

            if (colorChoice != null)
            {
                copy.colorChoice = colorChoice.Clone();
            }

            // The string is assigned directly; since strings are immutable, the two instances
            // cannot affect each other through it.
            copy.extensionList = extensionList;

            return copy;
        }

        /// <summary>
        /// Writes font, font reference, colour, then extension list. A stored extension string,
        /// even an empty one, is wrapped again in extLst tags.
        /// </summary>
        public override string ToString()
        {
            string tableCellTextStyleString = "<a:tcTxStyle>";            

            if (font != null)
            {
                tableCellTextStyleString += font.ToString();
            }

            if (fontReference != null)
            {
                tableCellTextStyleString += fontReference.ToString();
            }

            if (colorChoice != null)
            {
                tableCellTextStyleString += colorChoice.ToString();
            }

            if (extensionList != null)
            {
                tableCellTextStyleString += "<a:extLst>" + extensionList + "</a:extLst>";
            }

            tableCellTextStyleString += "</a:tcTxStyle>";

            return tableCellTextStyleString;
        }

        /// <summary>
        /// Setting this property supplies raw inner markup, which ToString writes verbatim between
        /// the extLst tags.
        /// </summary>
        public string ExtensionListXml
        {
            get{ return extensionList;}
            set{ extensionList = value; }
        }

        public Font Font
        {
            get{ return font;}
            set{ font = value; }
        }

        public FontReference FontReference
        {
            get{ return fontReference;}
            set{ fontReference = value; }
        }

        public ColorChoice ColorChoice
        {
            get{ return colorChoice;}
            set{ colorChoice = value; }
        }
    }
}
