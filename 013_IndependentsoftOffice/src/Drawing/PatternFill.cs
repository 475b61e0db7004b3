/*
 * Reads a DrawingML pattFill element from an XmlPart's reader into string fields and writes it
 * back as a:pattFill markup. The XmlPart constructor parses at once; the parameterless one leaves
 * every field null or false for callers that set properties. Attributes are kept as plain strings
 * and the fgClr and bgClr children as their raw inner XML, so ToString rebuilds the element by
 * concatenation without interpreting colors. Clone copies every field, and IsPatternFill
 * recognizes the output of a fill with nothing set.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    internal class PatternFill
    {
        private string foregroundColor;
        private string backgroundColor;
        private string backgroundColorMarkup;
        private string preset;
        private string value;
        private bool present;
        
        internal PatternFill()
        { 
            
        }

        internal PatternFill(XmlPart xmlDocument)
        {
            Parse(xmlDocument);
        }

        /// <summary>
        /// Expects the reader on the pattFill start element, because the attributes are read from
        /// the current node before the loop moves on; it returns with the reader on the matching
        /// end element, or still on the element when it was self-closing.
        /// </summary>
        private void Parse(XmlPart xmlDocument)
        {
            string localName = "pattFill";
            string prst = xmlDocument.XmlReader.GetAttribute("prst");

            if (prst != null)
            {
                this.preset = prst;
            }

            string title = xmlDocument.XmlReader.GetAttribute("val");

            if (title != null)
            {
                this.value = title;
            }

            // Unlike prst and val this is assigned even when absent, so a missing attribute stores
            // null; it is separate from backgroundColorMarkup, which holds a bgClr child element.
            this.backgroundColor = xmlDocument.XmlReader.GetAttribute("bgClr");

            string mode = xmlDocument.XmlReader.GetAttribute("present");

            if (mode != null && mode.Length > 0)
            {
                this.present = XmlUtil.ParseBoolean(mode);
            }

            // && binds tighter than ||, so the loop stops only on a drawingml pattFill that is an
            // end element or self-closing, and a self-closing pattFill ends it before any read.
            while (xmlDocument.XmlReader.LocalName != localName || xmlDocument.XmlReader.NamespaceURI != "http://schemas.openxmlformats.org/drawingml/2006/main" || xmlDocument.XmlReader.NodeType != XmlNodeType.EndElement && !xmlDocument.XmlReader.IsEmptyElement)
            {
                if (xmlDocument.XmlReader.LocalName == "fgClr" && xmlDocument.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && xmlDocument.XmlReader.IsStartElement())
                {
                    if (xmlDocument.XmlReader.IsEmptyElement)
                    {
                        xmlDocument.XmlReader.Skip();
                    }
                    else
                    {
                        // ReadInnerXml already moves past the fgClr end, so continue re-tests the
                        // new node; calling Read here would step over a following bgClr start.
                        this.foregroundColor = xmlDocument.XmlReader.ReadInnerXml(); ;
                    }
                    continue;
                }

                if (xmlDocument.XmlReader.LocalName == "bgClr" && xmlDocument.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && xmlDocument.XmlReader.IsStartElement())
                {
                    if (xmlDocument.XmlReader.IsEmptyElement)
                    {
                        xmlDocument.XmlReader.Skip();
                    }
                    else
                    {
                        this.backgroundColorMarkup = xmlDocument.XmlReader.ReadInnerXml();
                    }
                    continue;
                }

                xmlDocument.XmlReader.Read();
            }
        }

        /// <summary>
        /// Each field is assigned directly, so later property sets on either object do not affect
        /// the other.
        /// </summary>
        internal PatternFill Clone()
        {
            return new PatternFill
            {
                present = this.present,
                preset = this.preset,
                value = this.value,
                foregroundColor = this.foregroundColor,
                backgroundColor = this.backgroundColor,
                backgroundColorMarkup = this.backgroundColorMarkup
            };
        }

        public override string ToString()
        {
            // Attributes are emitted in a fixed order (prst, val, bgClr, present) through
            // XmlUtil.Encode, while child markup is inserted unencoded because it is already XML.
            string attributes = "";

            if (preset != null)
            {
                attributes = attributes + " prst=\"" + XmlUtil.Encode(preset) + "\"";
            }

            if (value != null)
            {
                attributes = attributes + " val=\"" + XmlUtil.Encode(value) + "\"";
            }

            if (backgroundColor != null)
            {
                attributes = attributes + " bgClr=\"" + XmlUtil.Encode(backgroundColor) + "\"";
            }

            // present is written only when true, so a parsed present="false" is not written back.
            if (present)
            {
                attributes = attributes + " present=\"true\"";
            }

            // fgClr is only used when foreground or background markup is present, so the element
            // is written self-closing when there is neither.
            string fgClr = foregroundColor;

            if (foregroundColor != null)
            {
                fgClr = "<a:fgClr>" + foregroundColor + "</a:fgClr>";
            }

            // When foregroundColor is null, concatenating onto the null fgClr yields just the
            // bgClr element.
            if (backgroundColorMarkup != null)
            {
                fgClr = fgClr + "<a:bgClr>" + backgroundColorMarkup + "</a:bgClr>";
            }

            // With nothing set, the result is "<a:pattFill/>", the exact string IsPatternFill
            // checks for.
            if (fgClr != null)
            {
                return "<a:pattFill" + attributes+ ">" + fgClr + "</a:pattFill>";
            }
            else
            {
                return "<a:pattFill" + attributes + "/>";
            }             
        }

        internal static bool IsPatternFill(string xml)
        {
            if (xml == "<a:pattFill/>")
            {
                return true;
            }

            return false;
        }

        
        /// <summary>
        /// Gets and sets the bgClr attribute value, not the bgClr child markup, which has no
        /// property and is set only by Parse or Clone.
        /// </summary>
        internal string BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }

        internal string ForegroundColor
        {
            get { return foregroundColor; }
            set { foregroundColor = value; }
        }

        internal string Preset
        {
            get { return preset; }
            set { preset = value; }
        }

        internal string Value
        {
            get { return this.value; }
            set { this.value = value; }
        }

        internal bool Present
        {
            get { return present; }
            set { present = value; }
        }
    }
}
