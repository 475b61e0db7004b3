/*
 * Holds a DrawingML grpFill element as plain strings and a flag, read from an XmlPart's reader or
 * set through properties, and written back as markup text. The XmlPart constructor reads the
 * attributes first, then walks the reader to the element's end, keeping the raw inner XML of any
 * fgClr child. ToString rebuilds the element from whichever fields are set, and Clone copies every
 * field. IsGroupFill recognises only the bare form that ToString gives when nothing is set.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    internal class GroupFill
    {
        private string preset;
        private string value;
        private string backgroundColor;
        private string foregroundColor;
        private bool present;
        
        internal GroupFill()
        { 
            
        }

        /// <summary>
        /// Expects the reader to be on the grpFill start tag, because the attributes are read from
        /// the current node.
        /// </summary>
        internal GroupFill(XmlPart xmlDocument)
        {
            Parse(xmlDocument);
        }

        private void Parse(XmlPart xmlDocument)
        {
            string localName = "grpFill";

            this.preset = xmlDocument.XmlReader.GetAttribute("prst");
            this.value = xmlDocument.XmlReader.GetAttribute("val");
            this.backgroundColor = xmlDocument.XmlReader.GetAttribute("bgClr");

            string mode = xmlDocument.XmlReader.GetAttribute("present");

            // A missing or empty present attribute leaves the flag false.
            if (mode != null && mode.Length > 0)
            {
                this.present = XmlUtil.ParseBoolean(mode);   
            }

            // && binds tighter than ||, so the loop ends only on a grpFill node in the main
            // namespace that is an end tag or self-closing. An empty <a:grpFill/> exits at once
            // without reading, while a non-empty one is read through to its end tag.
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
                        // Stores the child's inner markup unparsed, so ToString has to write it
                        // back without encoding.
                        this.foregroundColor = xmlDocument.XmlReader.ReadInnerXml();
                    }
                    // ReadInnerXml and Skip have already moved the reader past fgClr, so an extra
                    // Read here would drop the node that follows.
                    continue;
                }

                xmlDocument.XmlReader.Read();
            }
        }

        internal GroupFill Clone()
        {
            return new GroupFill
            {
                backgroundColor = this.backgroundColor,
                preset = this.preset,
                present = this.present,
                value = this.value,
                foregroundColor = this.foregroundColor
            };
        }

        public override string ToString()
        {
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

            // present is written only when true, so a parsed present="false" and an absent
            // attribute give the same output.
            if (present)
            {
                attributes = attributes + " present=\"true\"";
            }

            // foregroundColor is raw XML and goes in as it is, unlike the encoded attribute
            // values.
            if (foregroundColor != null)
            {
                return "<a:grpFill" + attributes + "><a:fgClr>" + foregroundColor + "</a:fgClr></a:grpFill>";
            }

            return "<a:grpFill" + attributes + "/>";
        }

        /// <summary>
        /// Matches only the exact string ToString gives for an instance with no fields set; any
        /// attribute, child or difference in spacing returns false.
        /// </summary>
        internal static bool IsGroupFill(string xml)
        {
            if (xml == "<a:grpFill/>")
            {
                return true;
            }

            return false;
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

        internal string BackgroundColor
        {
            get { return backgroundColor; }
            set { backgroundColor = value; }
        }

        internal bool Present
        {
            get { return present; }
            set { present = value; }
        }
    }
}
