/*
 * Holds the lock flags of a connection shape and the raw XML of its extension list. It reads them
 * from a cxnSpLocks element and writes them back as one. Parse reads each attribute that is
 * present and non-empty. It then walks the reader through the element, keeping any non-empty
 * extLst content. ToString writes an attribute only for a flag that is true, and Clone copies
 * every field into a new instance.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    public class ConnectionShapeLocking
    {
        private bool disallowShowingAdjustHandles;
        private bool disallowArrowheadChanges;
        private bool disallowAspectRatioChange;
        private bool disallowShapeTypeChange;
        private bool disallowShapePointEditing;
        private bool disallowGrouping;

        private bool disallowMove;
        private bool disallowResize;
        private bool disallowRotation;
        private bool disallowSelection;
        /// <summary>
        /// Inner XML of the extLst child without the extLst tags themselves; null means there is no
        /// extension content, and that null check decides whether ToString writes a self-closing
        /// element or a full one.
        /// </summary>
        private string extensionListXml;

        public ConnectionShapeLocking()
        {
        }

        /// <summary>
        /// Expects the reader to be on the cxnSpLocks start tag, because the attributes are read
        /// from the current node; on return the reader is on the matching end tag or still on the
        /// self-closing element.
        /// </summary>
        internal ConnectionShapeLocking(InternalXmlReader context)
        {
            Parse(context);
        }

        private void Parse(InternalXmlReader context)
        {
            XmlReader reader = context.XmlReader;

            // All attributes are fetched before the loop below moves the reader, since
            // GetAttribute only sees the node the reader is currently on.
            string attributeValue = reader.GetAttribute("noAdjustHandles");
            string attributeValue2 = reader.GetAttribute("noChangeArrowheads");
            string attributeValue3 = reader.GetAttribute("noChangeAspect");
            string attributeValue4 = reader.GetAttribute("noChangeShapeType");
            string attributeValue5 = reader.GetAttribute("noEditPoints");
            string attributeValue6 = reader.GetAttribute("noGrp");
            string attributeValue7 = reader.GetAttribute("noMove");
            string attributeValue8 = reader.GetAttribute("noResize");

            string attributeValue9 = reader.GetAttribute("noRot");
            string attributeValue10 = reader.GetAttribute("noSelect");

            // A missing or empty attribute leaves its flag at its current value, which is false
            // for a newly built object; for example noMove="" keeps disallowMove false without
            // calling the converter.
            if (attributeValue != null && attributeValue.Length > 0)
            {
                disallowShowingAdjustHandles = StringHelper.ConvertToBool(attributeValue);
            }

            if (attributeValue2 != null && attributeValue2.Length > 0)
            {
                disallowArrowheadChanges = StringHelper.ConvertToBool(attributeValue2);
            }

            if (attributeValue3 != null && attributeValue3.Length > 0)
            {
                disallowAspectRatioChange = StringHelper.ConvertToBool(attributeValue3);
            }

            if (attributeValue4 != null && attributeValue4.Length > 0)
            {
                disallowShapeTypeChange = StringHelper.ConvertToBool(attributeValue4);
            }

            if (attributeValue5 != null && attributeValue5.Length > 0)
            {
                disallowShapePointEditing = StringHelper.ConvertToBool(attributeValue5);
            }

            if (attributeValue6 != null && attributeValue6.Length > 0)
            {
                disallowGrouping = StringHelper.ConvertToBool(attributeValue6);
            }

            if (attributeValue7 != null && attributeValue7.Length > 0)
            {
                disallowMove = StringHelper.ConvertToBool(attributeValue7);
            }

            if (attributeValue8 != null && attributeValue8.Length > 0)
            {
                disallowResize = StringHelper.ConvertToBool(attributeValue8);
            }

            if (attributeValue9 != null && attributeValue9.Length > 0)
            {
                disallowRotation = StringHelper.ConvertToBool(attributeValue9);
            }

            if (attributeValue10 != null && attributeValue10.Length > 0)
            {
                disallowSelection = StringHelper.ConvertToBool(attributeValue10);
            }

            // The exit test covers both forms of the element: for a self-closing cxnSpLocks the
            // reader already satisfies IsEmptyElement, so the body never runs; for an element with
            // children the loop runs until the matching end tag.
            while (!(reader.LocalName == "cxnSpLocks" && reader.NamespaceURI == Namespace.A && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement)))
            {
                // An empty extLst has no inner XML to keep, so it is skipped and extensionListXml
                // stays null; the continue stops the Read at the bottom from stepping past the
                // following node before it is checked.
                if ((reader.LocalName == "extLst" && reader.NamespaceURI == Namespace.A && reader.IsStartElement() && reader.IsEmptyElement))
                { 
                    reader.Skip();
                    continue;
                }
                else if (reader.LocalName == "extLst" && reader.NamespaceURI == Namespace.A && reader.IsStartElement())
                {
                    // ReadInnerXml already leaves the reader past the extLst end tag, so the loop
                    // continues without calling Read.
                    extensionListXml = reader.ReadInnerXml();
                    continue;
                }

                // Any other node, including the opening cxnSpLocks tag on the first pass, is
                // stepped over one node at a time.
                reader.Read();
            }
        }

        public ConnectionShapeLocking Clone()
        {
            // The extension string is shared rather than duplicated, which cannot cause trouble
            // because strings are immutable.
            return new ConnectionShapeLocking { disallowArrowheadChanges = disallowArrowheadChanges, disallowAspectRatioChange = disallowAspectRatioChange, disallowGrouping = disallowGrouping, disallowMove = disallowMove, disallowResize = disallowResize, disallowRotation = disallowRotation, disallowSelection = disallowSelection, disallowShapePointEditing = disallowShapePointEditing, disallowShapeTypeChange = disallowShapeTypeChange, disallowShowingAdjustHandles = disallowShowingAdjustHandles, extensionListXml = extensionListXml };
        }

        public override string ToString()
        {
            // Each attribute is appended with its own leading and trailing space, so the
            // attributes stay separated whichever flags are set.
            string xml = "<a:cxnSpLocks ";

            // A false flag produces no attribute at all, so the written element relies on an
            // absent attribute being read as false.
            if (disallowShowingAdjustHandles)
            {
                xml += " noAdjustHandles=\"" + StringHelper.ConvertToString(disallowShowingAdjustHandles) + "\" ";
            }

            if (disallowArrowheadChanges)
            {
                xml += " noChangeArrowheads=\"" + StringHelper.ConvertToString(disallowArrowheadChanges) + "\" ";
            }

            if (disallowAspectRatioChange)
            {
                xml += " noChangeAspect=\"" + StringHelper.ConvertToString(disallowAspectRatioChange) + "\" ";
            }

            if (disallowShapeTypeChange)
            {
                xml += " noChangeShapeType=\"" + StringHelper.ConvertToString(disallowShapeTypeChange) + "\" ";
            }

            if (disallowShapePointEditing)
            {
                xml += " noEditPoints=\"" + StringHelper.ConvertToString(disallowShapePointEditing) + "\" ";
            }

            if (disallowGrouping)
            {
                xml += " noGrp=\"" + StringHelper.ConvertToString(disallowGrouping) + "\" ";
            }

            if (disallowMove)
            {
                xml += " noMove=\"" + StringHelper.ConvertToString(disallowMove) + "\" ";
            }

            if (disallowResize)
            {
                xml += " noResize=\"" + StringHelper.ConvertToString(disallowResize) + "\" ";
            }

            if (disallowRotation)
            {
                xml += " noRot=\"" + StringHelper.ConvertToString(disallowRotation) + "\" ";
            }

            if (disallowSelection)
            {
                xml += " noSelect=\"" + StringHelper.ConvertToString(disallowSelection) + "\" ";
            }

            // The element closes itself unless there is extension content; that content goes
            // inside an extLst wrapper.
            if (extensionListXml != null)
            {
                // The stored text is inserted exactly as ReadInnerXml returned it, as markup,
                // without any escaping.
                xml += "><a:extLst>" + extensionListXml + "</a:extLst></a:cxnSpLocks>";
            }
            else
            {
                // With no extension content and, say, only disallowMove set, the result is the
                // cxnSpLocks start tag with a single noMove attribute, closed by "/>".
                xml += "/>";
            }

            return xml;
        }

        /// <summary>
        /// Specifies the extension list containing future extensions of this DrawingML object.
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
        /// Specifies that this shape does not allow manipulating any interaction handles
        /// found locally on this shape.
        /// </summary>
        public bool DisallowShowingAdjustHandles
        {
            get
            {
                return disallowShowingAdjustHandles;
            }
            set
            {
                disallowShowingAdjustHandles = value;
            }
        }

        /// <summary>
        /// Specifies that this shape does not allow changing of connector arrowheads.
        /// </summary>
        public bool DisallowArrowheadChanges
        {
            get
            {
                return disallowArrowheadChanges;
            }
            set
            {
                disallowArrowheadChanges = value;
            }
        }

        /// <summary>
        /// Specifies that this shape does not allow changing of the shape aspect ratio.
        /// </summary>
        public bool DisallowAspectRatioChange
        {
            get
            {
                return disallowAspectRatioChange;
            }
            set
            {
                disallowAspectRatioChange = value;
            }
        }

        /// <summary>
        /// Specifies that this shape does not allow changing of the shape type.
        /// </summary>
        public bool DisallowShapeTypeChange
        {
            get
            {
                return disallowShapeTypeChange;
            }
            set
            {
                disallowShapeTypeChange = value;
            }
        }

        /// <summary>
        /// Specifies that this shape does not allow editing of shape connector points.
        /// </summary>
        public bool DisallowShapePointEditing
        {
            get
            {
                return disallowShapePointEditing;
            }
            set
            {
                disallowShapePointEditing = value;
            }
        }

        /// <summary>
        /// Specifies that this shape does not allow grouping of a shape.
        /// </summary>
        public bool DisallowGrouping
        {
            get
            {
                return disallowGrouping;
            }
            set
            {
                disallowGrouping = value;
            }
        }
        
        /// <summary>
        /// Specifies that this shape does not allow changing of its position.
        /// </summary>
        public bool DisallowMove
        {
            get
            {
                return disallowMove;
            }
            set
            {
                disallowMove = value;
            }
        }

        /// <summary>
        /// Specifies that this shape does not allow changing of its size.
        /// </summary>
        public bool DisallowResize
        {
            get
            {
                return disallowResize;
            }
            set
            {
                disallowResize = value;
            }
        }

        /// <summary>
        /// Specifies that this shape does not allow changing of the shape rotation.
        /// </summary>
        public bool DisallowRotation
        {
            get
            {
                return disallowRotation;
            }
            set
            {
                disallowRotation = value;
            }
        }

        /// <summary>
        /// Specifies that this shape does not allow it to be selected when the canvas is in the locked state.
        /// </summary>
        public bool DisallowSelection
        {
            get
            {
                return disallowSelection;
            }
            set
            {
                disallowSelection = value;
            }
        }
    }
}
