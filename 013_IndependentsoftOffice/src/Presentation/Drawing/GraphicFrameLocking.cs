/*
 * Wraps the p:cNvGraphicFramePr element, whose only modelled child is the DrawingML
 * graphicFrameLocks, held as an Office.Drawing.GraphicFrameLocking. The reader constructor scans
 * to the element's end. ToString writes the wrapper even when it is empty, and IsEmpty lets
 * callers detect that empty form.
 */
using System.Xml;

namespace Independentsoft.Office.Presentation.Drawing
{
    /// <summary>
    /// Properties describing the lock state of elements within a graphic frame.
    /// </summary>
	internal class GraphicFrameLocking
    {
        /// <summary>
        /// Null until a graphicFrameLocks is read or assigned; while null, ToString writes just the
        /// bare wrapper.
        /// </summary>
        private Office.Drawing.GraphicFrameLocking locking;

        public GraphicFrameLocking()
        {

        }

        /// <summary>
        /// Scans from the current node to the closing or self-closing p:cNvGraphicFramePr. A
        /// repeated graphicFrameLocks replaces the earlier one, and extLst content is skipped and
        /// lost.
        /// </summary>
        internal GraphicFrameLocking(InternalXmlReader packageReader)
        {
            string elementName = "cNvGraphicFramePr";
            while (true)
            {
                if (packageReader.XmlReader.LocalName == "graphicFrameLocks" && packageReader.XmlReader.NamespaceURI == Namespace.Drawing)
                {
                    if (packageReader.XmlReader.IsStartElement())
                    {
                        locking = new Office.Drawing.GraphicFrameLocking(packageReader);
                    }
                }
                else if (packageReader.XmlReader.LocalName == "extLst" && packageReader.XmlReader.NamespaceURI == Namespace.Drawing)
                {
                    if (packageReader.XmlReader.IsStartElement())
                    {
                        packageReader.XmlReader.ReadInnerXml();
                    }
                }

                if (packageReader.XmlReader.LocalName == elementName && packageReader.XmlReader.NamespaceURI == Namespace.P)
                {
                    if (packageReader.XmlReader.NodeType == XmlNodeType.EndElement || packageReader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                packageReader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Copies the inner locking through its own Clone; a null locking stays null.
        /// </summary>
        internal GraphicFrameLocking Clone()
        {
            GraphicFrameLocking properties = new GraphicFrameLocking();

            if (this.locking != null)
            {
                properties.locking = this.locking.Clone();
            }

            return properties;
        }

        public override string ToString()
        {
            string str = "<p:cNvGraphicFramePr>";

            if (locking != null)
            {
                str += locking.ToString();
            }

            str += "</p:cNvGraphicFramePr>";

            return str;
        }

        /// <summary>
        /// Exact string match against what ToString produces when locking is null.
        /// </summary>
        internal static bool IsEmpty(string str)
        {
            if (str == "<p:cNvGraphicFramePr></p:cNvGraphicFramePr>")
            {
                return true;
            }

            return false;
        }

        internal Office.Drawing.GraphicFrameLocking Locking
        {
            get
            {
                return locking;
            }
            set
            {
                locking = value;
            }
        }
    }
}
