/*
 * Reads and writes the DrawingML picLocks element: eleven boolean lock flags carried as
 * attributes, plus an optional extension list as the only child that is parsed. Parse runs once
 * from the reader constructor. It takes every attribute from the current node first, then walks
 * the reader forward to the closing tag. ToString builds the element back from the fields, and
 * Clone copies them. A flag is written only when it is true, so an attribute that held "0" and one
 * that was absent give the same output. The extension list decides whether the element is written
 * self-closing.
 */
using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// Represents picture locking properties.
    /// </summary>
    public class PictureLocking
    {
        /// <summary>
        /// Each flag starts false and changes only through Parse or its property.
        /// </summary>
        private bool disallowShowingAdjustHandles;
        private bool disallowArrowheadChanges;
        private bool disallowAspectRatioChange;
        private bool disallowShapeTypeChange;
        private bool disallowCropChanges;
        private bool disallowShapePointEditing;
        private bool disallowGrouping;
        private bool disallowMove;
        private bool disallowResize;
        private bool disallowRotation;
        private bool disallowSelection;
        /// <summary>
        /// Null unless an extLst child was parsed or the property was set. ToString writes a child
        /// element when it is non-null and a self-closing picLocks when it is null.
        /// </summary>
        private ExtensionList extensionList;

        /// <summary>
        /// PictureLocking constructor.
        /// </summary>
        public PictureLocking()
        {

        }

        /// <summary>
        /// Parse reads attributes from whatever node the reader is on, so the reader must be
        /// positioned on the picLocks start element when this is called.
        /// </summary>
        internal PictureLocking(InternalXmlReader reader)
        {
            // On return the reader sits on the closing picLocks tag, or on the element itself if
            // it was self-closing. The caller's own loop continues from there.
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string endElement = "picLocks";

            // All eleven attributes are fetched before the loop below calls Read. GetAttribute
            // only sees the current node, and once the reader moves it is on a child or an end
            // tag. These locals share names with the fields, which is why the assignments below
            // use "this.".
            string disallowShowingAdjustHandles = reader.XmlReader.GetAttribute("noAdjustHandles");
            string disallowArrowheadChanges = reader.XmlReader.GetAttribute("noChangeArrowheads");
            string disallowAspectRatioChange = reader.XmlReader.GetAttribute("noChangeAspect");
            string disallowShapeTypeChange = reader.XmlReader.GetAttribute("noChangeShapeType");
            string disallowCropChanges = reader.XmlReader.GetAttribute("noCrop");
            string disallowShapePointEditing = reader.XmlReader.GetAttribute("noEditPoints");
            string disallowGrouping = reader.XmlReader.GetAttribute("noGrp");
            string disallowMove = reader.XmlReader.GetAttribute("noMove");
            string disallowResize = reader.XmlReader.GetAttribute("noResize");
            string disallowRotation = reader.XmlReader.GetAttribute("noRot");
            string disallowSelection = reader.XmlReader.GetAttribute("noSelect");

            // A missing or empty attribute leaves the field false and never reaches ParseBoolean.
            // The same guard repeats for every flag.
            if (disallowShowingAdjustHandles != null && disallowShowingAdjustHandles.Length > 0)
            {
                this.disallowShowingAdjustHandles = DrawingEnumUtil.ParseBoolean(disallowShowingAdjustHandles);
            }

            if (disallowArrowheadChanges != null && disallowArrowheadChanges.Length > 0)
            {
                this.disallowArrowheadChanges = DrawingEnumUtil.ParseBoolean(disallowArrowheadChanges);
            }

            if (disallowAspectRatioChange != null && disallowAspectRatioChange.Length > 0)
            {
                this.disallowAspectRatioChange = DrawingEnumUtil.ParseBoolean(disallowAspectRatioChange);
            }

            if (disallowShapeTypeChange != null && disallowShapeTypeChange.Length > 0)
            {
                this.disallowShapeTypeChange = DrawingEnumUtil.ParseBoolean(disallowShapeTypeChange);
            }

            if (disallowCropChanges != null && disallowCropChanges.Length > 0)
            {
                this.disallowCropChanges = DrawingEnumUtil.ParseBoolean(disallowCropChanges);
            }

            if (disallowShapePointEditing != null && disallowShapePointEditing.Length > 0)
            {
                this.disallowShapePointEditing = DrawingEnumUtil.ParseBoolean(disallowShapePointEditing);
            }

            if (disallowGrouping != null && disallowGrouping.Length > 0)
            {
                this.disallowGrouping = DrawingEnumUtil.ParseBoolean(disallowGrouping);
            }

            if (disallowMove != null && disallowMove.Length > 0)
            {
                this.disallowMove = DrawingEnumUtil.ParseBoolean(disallowMove);
            }

            if (disallowResize != null && disallowResize.Length > 0)
            {
                this.disallowResize = DrawingEnumUtil.ParseBoolean(disallowResize);
            }

            if (disallowRotation != null && disallowRotation.Length > 0)
            {
                this.disallowRotation = DrawingEnumUtil.ParseBoolean(disallowRotation);
            }
            if (disallowSelection != null && disallowSelection.Length > 0)
            {
                this.disallowSelection = DrawingEnumUtil.ParseBoolean(disallowSelection);
            }

            // The loop advances one node at a time until it reaches the picLocks end tag in the
            // main namespace. For a self-closing picLocks, the IsEmptyElement test stops the loop
            // on the first pass without any Read. Other children are stepped over and not stored.
            while (true)
            {
                if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    // The ExtensionList constructor takes over the reader for the extLst subtree.
                    // If a second extLst appears, the assignment replaces the first.
                    extensionList = new ExtensionList(reader);
                }

                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns the deep copy of this object.
        /// </summary>
        /// <returns>The new PictureLocking deep copy of this object. </returns> 
        public PictureLocking Clone()
        {
            // The copy starts from the default constructor, so every field below is overwritten
            // explicitly.
            PictureLocking copy = new PictureLocking();

            // The flags are bools and are copied by value. All eleven are covered, although they
            // are listed in a different order from the fields.
            copy.disallowArrowheadChanges = disallowArrowheadChanges;
            copy.disallowAspectRatioChange = disallowAspectRatioChange;
            copy.disallowCropChanges = disallowCropChanges;
            copy.disallowGrouping = disallowGrouping;
            copy.disallowMove = disallowMove;
            copy.disallowResize = disallowResize;
            copy.disallowRotation = disallowRotation;
            copy.disallowSelection = disallowSelection;
            copy.disallowShapePointEditing = disallowShapePointEditing;
            copy.disallowShapeTypeChange = disallowShapeTypeChange;
            copy.disallowShowingAdjustHandles = disallowShowingAdjustHandles;

            // The extension list gets its own Clone call rather than sharing the reference. A null
            // list stays null in the copy.
            if (extensionList != null)
            {
                copy.extensionList = extensionList.Clone();
            }

            return copy;
        }

        /// <summary>Returns a String that represents the current Object.</summary>
        /// <returns> A String.</returns>
        /// <remarks>For informational purposes only.</remarks>
        public override string ToString()
        {
            // This collects only the attribute text. The element name is added after all flags are
            // checked.
            string xml = "";

            // Attributes are appended in this fixed order, whatever order they had in the source.
            // Each is written only as "1".
            if (disallowShowingAdjustHandles)
            {
                xml += " noAdjustHandles=\"1\"";
            }

            if (disallowArrowheadChanges)
            {
                xml += " noChangeArrowheads=\"1\"";
            }

            if (disallowAspectRatioChange)
            {
                xml += " noChangeAspect=\"1\"";
            }

            if (disallowShapeTypeChange)
            {
                xml += " noChangeShapeType=\"1\"";
            }

            if (disallowCropChanges)
            {
                xml += " noCrop=\"1\"";
            }

            if (disallowShapePointEditing)
            {
                xml += " noEditPoints=\"1\"";
            }

            if (disallowGrouping)
            {
                xml += " noGrp=\"1\"";
            }

            if (disallowMove)
            {
                xml += " noMove=\"1\"";
            }

            if (disallowResize)
            {
                xml += " noResize=\"1\"";
            }

            if (disallowRotation)
            {
                xml += " noRot=\"1\"";
            }

            if (disallowSelection)
            {
                xml += " noSelect=\"1\"";
            }

            // For example, with DisallowMove and DisallowResize true and no extension list, the
            // result is <a:picLocks noMove="1" noResize="1"/>. With every flag false and no list,
            // it is <a:picLocks/>.
            string s;

            if (extensionList != null)
            {
                // The extension list is written under the a:extLst name inside an open/close pair.
                s = "<a:picLocks" + xml + ">" + extensionList.ToXml("a:extLst") + "</a:picLocks>";
            }
            else
            {
                s = "<a:picLocks" + xml + "/>";
            }

            return s;
        }

        /// <summary>
        /// Extension list.
        /// </summary>
        public ExtensionList ExtensionList
        {
            get { return extensionList; }
            // Assigning null makes ToString fall back to the self-closing form.
            set { extensionList = value; }
        }

        /// <summary>
        /// Specifies whether the shape disallows showing of adjust handles.
        /// </summary>
        public bool DisallowShowingAdjustHandles
        {
            // Setting this to false removes the noAdjustHandles attribute from the output rather
            // than writing "0". The other flag properties behave the same way.
            get { return disallowShowingAdjustHandles; }
            set { disallowShowingAdjustHandles = value; }
        }

        /// <summary>
        /// Specifies whether the shape disallows arrowhead changes.
        /// </summary>
        public bool DisallowArrowheadChanges
        {
            get { return disallowArrowheadChanges; }
            set { disallowArrowheadChanges = value; }
        }

        /// <summary>
        /// Specifies whether the shape disallows aspect ratio changes.
        /// </summary>
        public bool DisallowAspectRatioChange
        {
            get { return disallowAspectRatioChange; }
            set { disallowAspectRatioChange = value; }
        }

        /// <summary>
        /// Specifies whether the shape disallows changes to the shape.
        /// </summary>
        public bool DisallowShapeTypeChange
        {
            get { return disallowShapeTypeChange; }
            set { disallowShapeTypeChange = value; }
        }

        /// <summary>
        /// Specifies whether the shape disallows crop changes.
        /// </summary>
        public bool DisallowCropChanges
        {
            get { return disallowCropChanges; }
            set { disallowCropChanges = value; }
        }

        /// <summary>
        /// Specifies whether the shape disallows editing of shape points.
        /// </summary>
        public bool DisallowShapePointEditing
        {
            get { return disallowShapePointEditing; }
            set { disallowShapePointEditing = value; }
        }

        /// <summary>
        /// Specifies whether the shape disallows grouping.
        /// </summary>        
        public bool DisallowGrouping
        {
            get { return disallowGrouping; }
            set { disallowGrouping = value; }
        }

        /// <summary>
        /// Specifies whether the shape disallows moving.
        /// </summary>
        public bool DisallowMove
        {
            get { return disallowMove; }
            set { disallowMove = value; }
        }

        /// <summary>
        /// Specifies whether the shape disallows resizing.
        /// </summary>
        public bool DisallowResize
        {
            get { return disallowResize; }
            set { disallowResize = value; }
        }

        /// <summary>
        /// Specifies whether the shape disallows rotation.
        /// </summary>
        public bool DisallowRotation
        {
            get { return disallowRotation; }
            set { disallowRotation = value; }
        }

        /// <summary>
        /// Specifies whether the shape disallows selecting. By setting this value hardedges will not be drawn when selected.
        /// </summary>
        public bool DisallowSelection
        {
            get { return disallowSelection; }
            set { disallowSelection = value; }
        }
    }
}
