/*
 * Holds the three parts of p:nvGraphicFramePr: the cNvPr drawing properties, the cNvGraphicFramePr
 * locking wrapper and the nvPr application data. Each part starts as a default instance, so
 * GraphicFrame's pass-through properties can write into them before any parsing. The reader
 * constructor replaces whichever parts it finds. ToString always writes the locking and nvPr parts
 * but drops cNvPr when it is empty, and IsEmpty compares against a default instance's output.
 */
using System.Xml;

namespace Independentsoft.Office.Presentation.Drawing
{
    /// <summary>
    /// Provides only the common drawing object non-visual properties for a graphic frame.
    /// </summary>
    internal class GraphicFrameProperties
    {
        /// <summary>
        /// All three start non-null, which GraphicFrame relies on when it reaches through Locking,
        /// Properties and Info without checks.
        /// </summary>
        private GraphicFrameLocking locking = new GraphicFrameLocking();
        private NonVisualDrawingProperties properties = new NonVisualDrawingProperties();
        private ApplicationNonVisualDrawingProperties info = new ApplicationNonVisualDrawingProperties();

        public GraphicFrameProperties()
        {

        }

        /// <summary>
        /// Children are matched by name in the p namespace, in any order. A repeated child replaces
        /// the earlier one, and unknown nodes are stepped over one at a time.
        /// </summary>
        internal GraphicFrameProperties(InternalXmlReader packageReader)
        {
            string elementName = "nvGraphicFramePr";
            while (true)
            {
                if (packageReader.XmlReader.LocalName == "cNvGraphicFramePr" && packageReader.XmlReader.NamespaceURI == Namespace.P)
                {
                    if (packageReader.XmlReader.IsStartElement())
                    {
                        locking = new GraphicFrameLocking(packageReader);
                    }
                }
                else if (packageReader.XmlReader.LocalName == "cNvPr" && packageReader.XmlReader.NamespaceURI == Namespace.P)
                {
                    if (packageReader.XmlReader.IsStartElement())
                    {
                        properties = new NonVisualDrawingProperties(packageReader);
                    }
                }
                else if (packageReader.XmlReader.LocalName == "nvPr" && packageReader.XmlReader.NamespaceURI == Namespace.P)
                {
                    if (packageReader.XmlReader.IsStartElement())
                    {
                        info = new ApplicationNonVisualDrawingProperties(packageReader);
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
        /// Each part is copied through its own Clone instead of being shared with the source.
        /// </summary>
        internal GraphicFrameProperties Clone()
        {
            return new GraphicFrameProperties()
            {
                locking = this.locking.Clone(),
                properties = this.properties.Clone(),
                info = this.info.Clone()
            };
        }

        /// <summary>
        /// Writes the children in the fixed order cNvPr, cNvGraphicFramePr, nvPr, whatever order
        /// they were read in.
        /// </summary>
        public override string ToString()
        {
            string str = "<p:nvGraphicFramePr>";

            string text = properties.ToString();

            if (!NonVisualDrawingProperties.IsEmpty(text))
            {
                str += text;
            }

            // The locking wrapper is written even when empty, unlike cNvPr;
            // GraphicFrameLocking.IsEmpty is not consulted here.
            str += locking.ToString();
            str += info.ToString();
            str += "</p:nvGraphicFramePr>";

            return str;
        }

        /// <summary>
        /// Builds a fresh default instance on each call and compares the two outputs. Here "empty"
        /// means "serializes like the defaults", not "no field was ever set".
        /// </summary>
        internal static bool IsEmpty(string str)
        {
            if (str == new GraphicFrameProperties().ToString())
            {
                return true;
            }

            return false;
        }

        internal GraphicFrameLocking Locking
        {
            get
            {
                return locking;
            }
        }

        internal NonVisualDrawingProperties Properties
        {
            get
            {
                return properties;
            }
        }

        internal ApplicationNonVisualDrawingProperties Info
        {
            get
            {
                return info;
            }
        }
    }
}
