/*
 * Reads, copies and writes a manual-layout element: four position and size numbers, a mode for
 * each, a layout target and an extension list. Parse fills fields from whichever children appear,
 * in any order. Clone copies the value fields and clones the extension list. ToString writes back
 * only the values that differ from their "not set" markers. Numbers use the invariant culture in
 * both directions, so a value parsed from "0.25" writes back as "0.25" whatever the machine
 * locale.
 */
using System.Globalization;
using System.Xml;
using Independentsoft.Office.Drawing;

namespace Independentsoft.Office.Charts
{
    public class ManualLayout
    {
        private ExtensionList extensionList;

        /// <summary>
        /// double.MinValue is the "not set" marker for all four numbers. ToString writes a number
        /// only when it is greater than this, so 0 and negative values are kept but MinValue itself
        /// is never written.
        /// </summary>
        private double height = double.MinValue;
        private double width = double.MinValue;
        private double left = double.MinValue;
        private double top = double.MinValue;

        /// <summary>
        /// LayoutMode.None and LayoutTarget.None mark an absent mode or target, and ToString skips
        /// them.
        /// </summary>
        private LayoutMode heightMode = LayoutMode.None;
        private LayoutMode widthMode = LayoutMode.None;
        private LayoutMode leftMode = LayoutMode.None;
        private LayoutMode topMode = LayoutMode.None;
        private LayoutTarget target = LayoutTarget.None;

        public ManualLayout()
        {
        }

        internal ManualLayout(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Child names map to fields as follows: h to height, w to width, x to left, y to top. The
        /// same letters followed by Mode set the matching mode field.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string tagName = "manualLayout";

            do
            {
                if (reader.XmlReader.LocalName == "h" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // The invariant culture makes "." the decimal separator whatever the
                        // current culture is. A missing or empty val leaves height at MinValue,
                        // and text that double.Parse cannot read throws.
                        height = double.Parse(val, CultureInfo.InvariantCulture);
                    }
                }
                else if (reader.XmlReader.LocalName == "w" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        width = double.Parse(val, CultureInfo.InvariantCulture);
                    }
                }
                else if (reader.XmlReader.LocalName == "x" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        left = double.Parse(val, CultureInfo.InvariantCulture);
                    }
                }
                else if (reader.XmlReader.LocalName == "y" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        top = double.Parse(val, CultureInfo.InvariantCulture);
                    }
                }
                else if (reader.XmlReader.LocalName == "hMode" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // ChartsEnumUtil.ParseLayoutMode maps the attribute text to the enum.
                        // ToString uses the overload that takes the enum to turn it back into
                        // text.
                        heightMode = ChartsEnumUtil.ParseLayoutMode(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "wMode" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        widthMode = ChartsEnumUtil.ParseLayoutMode(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "xMode" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        leftMode = ChartsEnumUtil.ParseLayoutMode(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "yMode" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        topMode = ChartsEnumUtil.ParseLayoutMode(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "layoutTarget" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    string val = reader.XmlReader.GetAttribute("val");

                    if (val != null && val.Length > 0)
                    {
                        // The target follows the same pattern: text to enum here, enum to text in
                        // ToString.
                        target = ChartsEnumUtil.ParseLayoutTarget(val);
                    }
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && reader.XmlReader.IsStartElement())
                {
                    extensionList = new ExtensionList(reader);
                }

                // Stops on the closing manualLayout tag or at once on a self-closing one. The
                // reader stays on that node.
                if (reader.XmlReader.LocalName == tagName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/chart" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
            while (true);
        }

        /// <summary>
        /// Value fields are copied directly. Only the extension list, the one reference-type field,
        /// needs cloning, so the copy shares nothing with the source.
        /// </summary>
        public ManualLayout Clone()
        {
            ManualLayout manualLayout = new ManualLayout();

            manualLayout.height = height;
            manualLayout.heightMode = heightMode;
            manualLayout.left = left;
            manualLayout.leftMode = leftMode;
            manualLayout.target = target;
            manualLayout.top = top;
            manualLayout.topMode = topMode;
            manualLayout.width = width;
            manualLayout.widthMode = widthMode;
            
            if (extensionList != null)
            {
                manualLayout.extensionList = extensionList.Clone();
            }
            
            return manualLayout;
        }

        /// <summary>
        /// Fixed output order: layoutTarget, xMode, yMode, wMode, hMode, x, y, w, h, extLst. This
        /// does not depend on the order the children were parsed in. Example: with Left set to 0.1
        /// and LeftMode set, and nothing else set, the result is &lt;c:manualLayout&gt;&lt;c:xMode
        /// val="..."/&gt;&lt;c:x val="0.1"/&gt;&lt;/c:manualLayout&gt;.
        /// </summary>
        public override string ToString()
        {
            string xml = "<c:manualLayout>";

            if (target != LayoutTarget.None)
            {
                xml += "<c:layoutTarget val=\"" + ChartsEnumUtil.ParseLayoutTarget(target) + "\"/>";
            }

            if (leftMode != LayoutMode.None)
            {
                xml += "<c:xMode val=\"" + ChartsEnumUtil.ParseLayoutMode(leftMode) + "\"/>";
            }

            if (topMode != LayoutMode.None)
            {
                xml += "<c:yMode val=\"" + ChartsEnumUtil.ParseLayoutMode(topMode) + "\"/>";
            }

            if (widthMode != LayoutMode.None)
            {
                xml += "<c:wMode val=\"" + ChartsEnumUtil.ParseLayoutMode(widthMode) + "\"/>";
            }

            if (heightMode != LayoutMode.None)
            {
                xml += "<c:hMode val=\"" + ChartsEnumUtil.ParseLayoutMode(heightMode) + "\"/>";
            }

            // The test uses >, so a Left of double.MinValue produces no x element, whether it was
            // left unset or assigned.
            if (left > double.MinValue)
            {
                xml += "<c:x val=\"" + left.ToString(CultureInfo.InvariantCulture) + "\"/>";
            }

            if (top > double.MinValue)
            {
                xml += "<c:y val=\"" + top.ToString(CultureInfo.InvariantCulture) + "\"/>";
            }

            if (width > double.MinValue)
            {
                xml += "<c:w val=\"" + width.ToString(CultureInfo.InvariantCulture) + "\"/>";
            }

            if (height > double.MinValue)
            {
                xml += "<c:h val=\"" + height.ToString(CultureInfo.InvariantCulture) + "\"/>";
            }
            
            if (extensionList != null)
            {
                xml += extensionList.ToXml("c:extLst");
            }

            xml += "</c:manualLayout>";

            return xml;
        }

        public ExtensionList ExtensionList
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

        /// <summary>
        /// Returns double.MinValue when nothing was read or set, so test for that before using the
        /// value as a size.
        /// </summary>
        public double Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }

        public double Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }

        public double Left
        {
            get
            {
                return left;
            }
            set
            {
                left = value;
            }
        }

        public double Top
        {
            get
            {
                return top;
            }
            set
            {
                top = value;
            }
        }

        /// <summary>
        /// Paired with height and written as hMode.
        /// </summary>
        public LayoutMode HeightMode
        {
            get
            {
                return heightMode;
            }
            set
            {
                heightMode = value;
            }
        }

        public LayoutMode WidthMode
        {
            get
            {
                return widthMode;
            }
            set
            {
                widthMode = value;
            }
        }

        /// <summary>
        /// LeftMode is written as xMode, and TopMode as yMode.
        /// </summary>
        public LayoutMode LeftMode
        {
            get
            {
                return leftMode;
            }
            set
            {
                leftMode = value;
            }
        }

        public LayoutMode TopMode
        {
            get
            {
                return topMode;
            }
            set
            {
                topMode = value;
            }
        }

        public LayoutTarget Target
        {
            get
            {
                return target;
            }
            set
            {
                target = value;
            }
        }
    }
}
