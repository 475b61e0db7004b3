/*
 * Models the locks a DrawingML graphic frame can carry, plus the two non-visual wrappers that hold
 * them alongside the frame's cNvPr properties. Each class has an internal constructor that parses
 * from an XmlReader positioned on its start element and leaves the reader at that element's end,
 * along with a Clone and a ToString that writes markup. GraphicFrame reaches the locks through
 * NonVisualGraphicFrameProperties, which holds a NonVisualGraphicFrameDrawingProperties, which in
 * turn holds the GraphicFrameLocking. The IsEmpty helpers compare serialized text against the
 * exact markup produced when nothing is set, so an enclosing writer can omit a block that carries
 * no content.
 */
namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents locking properties for a graphic frame.
    /// </summary>
    public class GraphicFrameLocking
    {
        /// <summary>
        /// Each lock defaults to false, and false is written as an absent attribute.
        /// </summary>
        private bool noChangeAspect;
        private bool noDrilldown;
        private bool noGrouping;
        private bool noMove;
        private bool noResize;
        private bool noSelect;
        private string extensionListXml;

        /// <summary>
        /// Initializes a new instance of the GraphicFrameLocking class.
        /// </summary>
        public GraphicFrameLocking()
        {
        }

        /// <summary>
        /// Expects the reader on the graphicFrameLocks start tag.
        /// </summary>
        internal GraphicFrameLocking(XmlPart xmlPart)
        {
            Parse(xmlPart);
        }

        private void Parse(XmlPart xmlPart)
        {
            // Attributes are read before the loop moves the reader, since they belong to the start
            // element and are no longer reachable once the reader advances.
            string noChangeAspect = xmlPart.reader.GetAttribute("noChangeAspect");
            string noDrilldown = xmlPart.reader.GetAttribute("noDrilldown");
            string noGrp = xmlPart.reader.GetAttribute("noGrp");
            string noMove = xmlPart.reader.GetAttribute("noMove");
            string noResize = xmlPart.reader.GetAttribute("noResize");
            string noSelect = xmlPart.reader.GetAttribute("noSelect");

            // Absent or empty attributes leave the default false; present values go through
            // Global.ParseBool. The XML attribute noGrp maps to the noGrouping field.
            if (noChangeAspect != null && noChangeAspect.Length > 0)
            {
                this.noChangeAspect = Global.ParseBool(noChangeAspect);
            }

            if (noDrilldown != null && noDrilldown.Length > 0)
            {
                this.noDrilldown = Global.ParseBool(noDrilldown);
            }

            if (noGrp != null && noGrp.Length > 0)
            {
                this.noGrouping = Global.ParseBool(noGrp);
            }

            if (noMove != null && noMove.Length > 0)
            {
                this.noMove = Global.ParseBool(noMove);
            }

            if (noResize != null && noResize.Length > 0)
            {
                this.noResize = Global.ParseBool(noResize);
            }

            if (noSelect != null && noSelect.Length > 0)
            {
                this.noSelect = Global.ParseBool(noSelect);
            }

            // Scans child nodes for an extension list and stops on the end tag, or at once when
            // the element is self-closing.
            while (true)
            {
                if (xmlPart.reader.LocalName == "extLst" && xmlPart.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && xmlPart.reader.IsStartElement() == true)
                {
                    if (xmlPart.reader.IsEmptyElement)
                    {
                        xmlPart.reader.Skip();
                    }
                    else
                    {
                        extensionListXml = xmlPart.reader.ReadInnerXml();
                    }

                    // The reader already sits on the node after extLst, so skipping the Read below
                    // keeps the next node, possibly the closing tag, from being passed over.
                    continue;
                }

                if (xmlPart.reader.LocalName == "graphicFrameLocks" && xmlPart.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (xmlPart.reader.NodeType == System.Xml.XmlNodeType.EndElement || xmlPart.reader.IsEmptyElement))
                {
                    break;
                }

                xmlPart.reader.Read();
            }
        }

        /// <summary>
        /// Creates a new GraphicFrameLocking that is a copy of the current instance.
        /// </summary>
        /// <returns>A new GraphicFrameLocking that is a copy of this instance.</returns>
        public GraphicFrameLocking Clone()
        {
            // Every field is a bool or an immutable string, so a memberwise copy is a full copy.
            return new GraphicFrameLocking()
            {
                noChangeAspect = noChangeAspect,
                noDrilldown = noDrilldown,
                noMove = noMove,
                noResize = noResize,
                noSelect = noSelect,
                noGrouping = noGrouping,
                extensionListXml = extensionListXml
            };
        }

        /// <summary>
        /// Converts the value of this instance to its equivalent string representation.
        /// </summary>
        /// <returns>string representation of the value of this instance.</returns>
        public override string ToString()
        {
            // Collects the attributes first and picks the element form afterwards; only true flags
            // are written, each as "1", and a false flag is not written at all.
            string xml = "";

            if (noChangeAspect != false)
            {
                xml += " noChangeAspect=\"1\"";
            }
            if (noDrilldown != false)
            {
                xml += " noDrilldown=\"1\"";
            }
            if (noGrouping != false)
            {
                xml += " noGrp=\"1\"";
            }
            if (noMove != false)
            {
                xml += " noMove=\"1\"";
            }
            if (noResize != false)
            {
                xml += " noResize=\"1\"";
            }
            if (noSelect != false)
            {
                xml += " noSelect=\"1\"";
            }

            // With an extension list the element needs a body; otherwise it self-closes. For
            // example, with DisallowMove and DisallowResize set and no extension list the output
            // is <a:graphicFrameLocks noMove="1" noResize="1"/>, with attributes always in the
            // order tested above.
            if (extensionListXml != null)
            {
                xml = "<a:graphicFrameLocks" + xml + "><a:extLst>" + extensionListXml + "</a:extLst></a:graphicFrameLocks>";
            }
            else
            {
                xml = "<a:graphicFrameLocks" + xml + "/>";
            }

            return xml;
        }

        /// <summary>
        /// Gets or sets the string containing xml data for the extension list element.
        /// </summary>
        public string ExtensionListXml
        {
            get
            {
                return extensionListXml;
            }
            set
            {
                extensionListXml = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the aspect ratio of the frame cannot be changed.
        /// </summary>
        public bool DisallowAspectRatioChange
        {
            get
            {
                return noChangeAspect;
            }
            set
            {
                noChangeAspect = value;
            }
        }

        /// <summary>
        /// Gets or sets whether selection of child elements within this group is disallowed.
        /// </summary>
        public bool DisallowSelectionOfChildShapes
        {
            get
            {
                return noDrilldown;
            }
            set
            {
                noDrilldown = value;
            }
        }

        /// <summary>
        /// Gets or sets whether grouping of drawing objects as a single collective drawing object is disallowed.
        /// </summary>
        public bool DisallowGrouping
        {
            get
            {
                return noGrouping;
            }
            set
            {
                noGrouping = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not the rendering application should disallow moving by using the mouse pointer.
        /// </summary>
        public bool DisallowMove
        {
            get
            {
                return noMove;
            }
            set
            {
                noMove = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not the rendering application should disallow resizing by using the mouse pointer.
        /// </summary>
        public bool DisallowResize
        {
            get
            {
                return noResize;
            }
            set
            {
                noResize = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not the rendering application should disallow individual selection of the connector by using the mouse pointer.
        /// </summary>
        public bool DisallowSelection
        {
            get
            {
                return noSelect;
            }
            set
            {
                noSelect = value;
            }
        }
    }

    /// <summary>
    /// Holds the frame's optional locking element and extension list, the content written as
    /// p:cNvGraphicFramePr.
    /// </summary>
    internal class NonVisualGraphicFrameDrawingProperties
    {
        /// <summary>
        /// Null until parsed or assigned; ToString omits it when null.
        /// </summary>
        private GraphicFrameLocking graphicFrameLocking;
        private string extensionListXml;

        public NonVisualGraphicFrameDrawingProperties()
        {
        }

        /// <summary>
        /// Expects the reader on cNvGraphicFramePr; leaves it on that element's end tag, or on the
        /// start tag if it is self-closing.
        /// </summary>
        internal NonVisualGraphicFrameDrawingProperties(XmlPart xmlPart)
        {
            Parse(xmlPart);
        }

        private void Parse(XmlPart xmlPart)
        {
            // GraphicFrameLocking's constructor returns on the graphicFrameLocks end tag (or its
            // self-closing start tag), and the Read at the bottom of the loop then moves past it.
            while (true)
            {
                if (xmlPart.reader.LocalName == "graphicFrameLocks" && xmlPart.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && xmlPart.reader.IsStartElement() == true)
                {
                    graphicFrameLocking = new GraphicFrameLocking(xmlPart);
                }
                else if (xmlPart.reader.LocalName == "extLst" && xmlPart.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && xmlPart.reader.IsStartElement() == true)
                {
                    if (xmlPart.reader.IsEmptyElement)
                    {
                        xmlPart.reader.Skip();
                    }
                    else
                    {
                        extensionListXml = xmlPart.reader.ReadInnerXml();
                    }

                    // As in GraphicFrameLocking, bypassing the Read keeps the node after extLst
                    // from being passed over.
                    continue;
                }

                if (xmlPart.reader.LocalName == "cNvGraphicFramePr" && xmlPart.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (xmlPart.reader.NodeType == System.Xml.XmlNodeType.EndElement || xmlPart.reader.IsEmptyElement))
                {
                    break;
                }

                xmlPart.reader.Read();
            }
        }

        internal NonVisualGraphicFrameDrawingProperties Clone()
        {
            NonVisualGraphicFrameDrawingProperties frameProperties = new NonVisualGraphicFrameDrawingProperties();

            if (graphicFrameLocking != null)
            {
                frameProperties.graphicFrameLocking = graphicFrameLocking.Clone();
            }

            frameProperties.extensionListXml = extensionListXml;

            return frameProperties;
        }

        public override string ToString()
        {
            // The wrapper is always written, even with nothing inside; IsEmpty recognizes that
            // empty form.
            string xml = "<p:cNvGraphicFramePr>";

            if (graphicFrameLocking != null)
            {
                xml += graphicFrameLocking.ToString();
            }

            if (extensionListXml != null)
            {
                xml = xml + "<a:extLst>" + extensionListXml + "</a:extLst>";
            }

            xml += "</p:cNvGraphicFramePr>";

            return xml;
        }

        /// <summary>
        /// True only for the exact string ToString yields when both locking and extension list are
        /// null; any other text, including differently formatted but equivalent XML, counts as
        /// non-empty.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            if (xml == "<p:cNvGraphicFramePr></p:cNvGraphicFramePr>")
            {
                return true;
            }

            return false;
        }

        internal string ExtensionListXml
        {
            get
            {
                return extensionListXml;
            }
            set
            {
                extensionListXml = value;
            }
        }

        internal GraphicFrameLocking Locking
        {
            get
            {
                return graphicFrameLocking;
            }
            set
            {
                graphicFrameLocking = value;
            }
        }
    }

    /// <summary>
    /// Pairs the shape's cNvPr properties with the frame-specific cNvGraphicFramePr properties.
    /// </summary>
    internal class NonVisualGraphicFrameProperties
    {
        /// <summary>
        /// Both fields start non-null and Parse only ever replaces them with newly built objects,
        /// so Clone, ToString and GraphicFrame's forwarding properties find them present.
        /// </summary>
        internal NonVisualDrawingProperties nonVisualShapeProperties = new NonVisualDrawingProperties();
        internal NonVisualGraphicFrameDrawingProperties nonVisualFrameProperties = new NonVisualGraphicFrameDrawingProperties();

        internal NonVisualGraphicFrameProperties()
        {
        }

        internal NonVisualGraphicFrameProperties(XmlPart xmlPart)
        {
            Parse(xmlPart);
        }

        private void Parse(XmlPart xmlPart)
        {
            // No branch here uses continue: each child constructor returns before the end check,
            // and the shared Read then advances one node.
            while (true)
            {
                if (xmlPart.reader.LocalName == "cNvGraphicFramePr" && xmlPart.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && xmlPart.reader.IsStartElement() == true)
                {
                    nonVisualFrameProperties = new NonVisualGraphicFrameDrawingProperties(xmlPart);
                }
                else if (xmlPart.reader.LocalName == "cNvPr" && xmlPart.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && xmlPart.reader.IsStartElement() == true)
                {
                    nonVisualShapeProperties = new NonVisualDrawingProperties(xmlPart);
                }

                if (xmlPart.reader.LocalName == "nvGraphicFramePr" && xmlPart.reader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (xmlPart.reader.NodeType == System.Xml.XmlNodeType.EndElement || xmlPart.reader.IsEmptyElement))
                {
                    break;
                }

                xmlPart.reader.Read();
            }
        }

        internal NonVisualGraphicFrameProperties Clone()
        {
            // The frame properties are deep-copied, including their locking object, so changing
            // the copy's locks leaves the original unchanged.
            NonVisualGraphicFrameProperties nonVisualConnector = new NonVisualGraphicFrameProperties();
            nonVisualConnector.nonVisualFrameProperties = nonVisualFrameProperties.Clone();
            nonVisualConnector.nonVisualShapeProperties = nonVisualShapeProperties.Clone();

            return nonVisualConnector;
        }

        public override string ToString()
        {
            string xml = "<p:nvGraphicFramePr>";

            string drawingXml = nonVisualShapeProperties.ToString();

            // The cNvPr block is left out when NonVisualDrawingProperties.IsEmpty reports its text
            // as empty, while cNvGraphicFramePr is always written.
            if (!NonVisualDrawingProperties.IsEmpty(drawingXml))
            {
                xml += drawingXml;
            }

            xml += nonVisualFrameProperties.ToString();

            xml += "</p:nvGraphicFramePr>";

            return xml;
        }

        /// <summary>
        /// Matches ToString's output when cNvPr was omitted and cNvGraphicFramePr is empty;
        /// GraphicFrame.ToString then leaves out the whole nvGraphicFramePr element.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            if (xml == "<p:nvGraphicFramePr><p:cNvGraphicFramePr></p:cNvGraphicFramePr></p:nvGraphicFramePr>")
            {
                return true;
            }

            return false;
        }
    }
}
