/*
 * Models a DrawingML spLocks element: eleven boolean lock flags, each tied to one noX attribute,
 * plus an optional extension list. The reader constructor sets a flag from its attribute when that
 * attribute is present and non-empty, then looks for an extLst child. Clone copies every flag and
 * clones the extension list, and ToString writes back only the flags that are true. Shape reaches
 * an instance of this class through its Locking property, which forwards to the non-visual drawing
 * properties.
 */
namespace Independentsoft.Office.Drawing
{
    public class ShapeLocking
    {
        /// <summary>
        /// Every flag defaults to false, which is also the state ToString treats as absent.
        /// </summary>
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
        private bool disallowTextEditing;
        /// <summary>
        /// A null extension list makes ToString emit a self-closing element.
        /// </summary>
        private ExtensionList extensionList;

        public ShapeLocking()
        {
        }

        internal ShapeLocking(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Expects the reader on the spLocks start element, since all eleven attributes are read
        /// from the current node before the loop moves it.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string elementName = "spLocks";

            string noAdjustHandlesString = reader.XmlReader.GetAttribute("noAdjustHandles");
            string noChangeArrowheadsString = reader.XmlReader.GetAttribute("noChangeArrowheads");
            string noChangeAspectString = reader.XmlReader.GetAttribute("noChangeAspect");
            string noChangeShapeTypeString = reader.XmlReader.GetAttribute("noChangeShapeType");
            string noEditPointsString = reader.XmlReader.GetAttribute("noEditPoints");
            string noGrpString = reader.XmlReader.GetAttribute("noGrp");
            string noMoveString = reader.XmlReader.GetAttribute("noMove");
            string noResizeString = reader.XmlReader.GetAttribute("noResize");
            string noRotString = reader.XmlReader.GetAttribute("noRot");
            string noSelectString = reader.XmlReader.GetAttribute("noSelect");
            string noTextEditString = reader.XmlReader.GetAttribute("noTextEdit");

            // A missing or empty attribute leaves the flag false; any other text goes to
            // DrawingEnumUtil.ParseBoolean, and its result is stored as is.
            if (noAdjustHandlesString != null && noAdjustHandlesString.Length > 0)
            {
                disallowShowingAdjustHandles = DrawingEnumUtil.ParseBoolean(noAdjustHandlesString);
            }

            if (noChangeArrowheadsString != null && noChangeArrowheadsString.Length > 0)
            {
                disallowArrowheadChanges = DrawingEnumUtil.ParseBoolean(noChangeArrowheadsString);
            }

            if (noChangeAspectString != null && noChangeAspectString.Length > 0)
            {
                disallowAspectRatioChange = DrawingEnumUtil.ParseBoolean(noChangeAspectString);
            }

            if (noChangeShapeTypeString != null && noChangeShapeTypeString.Length > 0)
            {
                disallowShapeTypeChange = DrawingEnumUtil.ParseBoolean(noChangeShapeTypeString);
            }

            if (noEditPointsString != null && noEditPointsString.Length > 0)
            {
                disallowShapePointEditing = DrawingEnumUtil.ParseBoolean(noEditPointsString);
            }

            if (noGrpString != null && noGrpString.Length > 0)
            {
                disallowGrouping = DrawingEnumUtil.ParseBoolean(noGrpString);
            }

            if (noMoveString != null && noMoveString.Length > 0)
            {
                disallowMove = DrawingEnumUtil.ParseBoolean(noMoveString);
            }

            if (noResizeString != null && noResizeString.Length > 0)
            {
                disallowResize = DrawingEnumUtil.ParseBoolean(noResizeString);
            }

            if (noRotString != null && noRotString.Length > 0)
            {
                disallowRotation = DrawingEnumUtil.ParseBoolean(noRotString);
            }

            if (noSelectString != null && noSelectString.Length > 0)
            {
                disallowSelection = DrawingEnumUtil.ParseBoolean(noSelectString);
            }

            if (noTextEditString != null && noTextEditString.Length > 0)
            {
                disallowTextEditing = DrawingEnumUtil.ParseBoolean(noTextEditString);
            }

            // Only an extLst child in the DrawingML main namespace is taken. Other nodes are
            // passed over until the closing spLocks tag, or until the start tag itself when the
            // element is self-closing.
            while (true)
            {
                if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // A second extLst would replace the first.
                    extensionList = new ExtensionList(reader);
                }

                if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// The flags are copied by value, and the extension list is cloned only when set, so an
        /// unset list stays null on the copy.
        /// </summary>
        public ShapeLocking Clone()
        {
            ShapeLocking clone = new ShapeLocking();
            clone.disallowShowingAdjustHandles = disallowShowingAdjustHandles;
            clone.disallowArrowheadChanges = disallowArrowheadChanges;
            clone.disallowAspectRatioChange = disallowAspectRatioChange;
            clone.disallowShapeTypeChange = disallowShapeTypeChange;
            clone.disallowShapePointEditing = disallowShapePointEditing;
            clone.disallowGrouping = disallowGrouping;
            clone.disallowMove = disallowMove;
            clone.disallowResize = disallowResize;
            clone.disallowRotation = disallowRotation;
            clone.disallowSelection = disallowSelection;
            clone.disallowTextEditing = disallowTextEditing;

            if (extensionList != null)
            {
                clone.extensionList = extensionList.Clone();
            }

            return clone;
        }

        /// <summary>
        /// Only true flags are written, each with the value "1". A false flag produces no attribute
        /// whether it was set false or never set, so the two cases come out the same. The attribute
        /// order is fixed: noAdjustHandles, noChangeArrowheads, noChangeAspect, noChangeShapeType,
        /// noTextEdit, noEditPoints, noGrp, noMove, noResize, noRot, noSelect.
        /// </summary>
        public override string ToString()
        {
            string attributesString = "";

            if (disallowShowingAdjustHandles)
            {
                attributesString += " noAdjustHandles=\"1\"";
            }

            if (disallowArrowheadChanges)
            {
                attributesString += " noChangeArrowheads=\"1\"";
            }

            if (disallowAspectRatioChange)
            {
                attributesString += " noChangeAspect=\"1\"";
            }

            if (disallowShapeTypeChange)
            {
                attributesString += " noChangeShapeType=\"1\"";
            }

            // noTextEdit is written fifth here, though Parse reads it last; XML attribute order
            // does not affect how the element is read back.
            if (disallowTextEditing)
            {
                attributesString += " noTextEdit=\"1\"";
            }

            if (disallowShapePointEditing)
            {
                attributesString += " noEditPoints=\"1\"";
            }

            if (disallowGrouping)
            {
                attributesString += " noGrp=\"1\"";
            }

            if (disallowMove)
            {
                attributesString += " noMove=\"1\"";
            }

            if (disallowResize)
            {
                attributesString += " noResize=\"1\"";
            }

            if (disallowRotation)
            {
                attributesString += " noRot=\"1\"";
            }

            if (disallowSelection)
            {
                attributesString += " noSelect=\"1\"";
            }

            string returnValue;

            // With an extension list, the element gets open and close tags around the a:extLst
            // output; without one, it is self-closing. For example, DisallowMove and
            // DisallowResize set with no extension list give <a:spLocks noMove="1" noResize="1"/>.
            if (extensionList != null)
            {
                returnValue = "<" + "a:" + "spLocks" + attributesString + ">" + extensionList.ToXml("a:extLst") + "</" + "a:" + "spLocks" + ">";
            }
            else
            {
                returnValue = "<" + "a:" + "spLocks" + attributesString + "/>";
            }

            return returnValue;
        }

        public ExtensionList ExtensionList
        {
            get { return extensionList; }
            set { extensionList = value; }
        }

        /// <summary>
        /// Setting true adds noAdjustHandles="1" to the ToString output, and setting false removes
        /// it; the other flag properties behave the same way for their own attributes.
        /// </summary>
        public bool DisallowShowingAdjustHandles
        {
            get { return disallowShowingAdjustHandles; }
            set { disallowShowingAdjustHandles = value; }
        }

        public bool DisallowArrowheadChanges
        {
            get { return disallowArrowheadChanges; }
            set { disallowArrowheadChanges = value; }
        }

        public bool DisallowAspectRatioChange
        {
            get { return disallowAspectRatioChange; }
            set { disallowAspectRatioChange = value; }
        }

        public bool DisallowShapeTypeChange
        {
            get { return disallowShapeTypeChange; }
            set { disallowShapeTypeChange = value; }
        }

        public bool DisallowTextEditing
        {
            get { return disallowTextEditing; }
            set { disallowTextEditing = value; }
        }

        public bool DisallowShapePointEditing
        {
            get { return disallowShapePointEditing; }
            set { disallowShapePointEditing = value; }
        }

        public bool DisallowGrouping
        {
            get { return disallowGrouping; }
            set { disallowGrouping = value; }
        }

        public bool DisallowMove
        {
            get { return disallowMove; }
            set { disallowMove = value; }
        }

        public bool DisallowResize
        {
            get { return disallowResize; }
            set { disallowResize = value; }
        }

        public bool DisallowRotation
        {
            get { return disallowRotation; }
            set { disallowRotation = value; }
        }

        public bool DisallowSelection
        {
            get { return disallowSelection; }
            set { disallowSelection = value; }
        }
    }
}
