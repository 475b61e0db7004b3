using System;

namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Represents standard view properties.
    /// </summary>
    public class NormalViewProperties
    {
        /// <summary>
        /// Both restored-pane objects start non-null, and Parse only replaces them, so ToString can
        /// call them without null checks.
        /// </summary>
        private NormalViewRestoredLeftProperties restoredLeft = new NormalViewRestoredLeftProperties();
        private NormalViewRestoredTopProperties restoredTop = new NormalViewRestoredTopProperties();
        /// <summary>
        /// None means "not set". ToString leaves out the bar-state attribute for this value, and a
        /// file without the attribute keeps it.
        /// </summary>
        private SplitterBarState horizontalSplitterBarState = SplitterBarState.None;
        private SplitterBarState verticalSplitterBarState = SplitterBarState.None;
        private bool preferSingleView;
        private bool showOutlineIcons;
        private bool snapVerticalSplitter;

        /// <summary>
        /// Creates new NormalViewProperties.
        /// </summary>
		public NormalViewProperties()
        {
        }

        /// <summary>
        /// The reader must be on the normalViewPr start element. Attributes are read from the
        /// current node before the loop moves the reader.
        /// </summary>
        internal NormalViewProperties(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// On return the reader is on the normalViewPr end element, or on the element itself if it
        /// is empty. The caller's next Read then continues after it.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {            
            // The order of this list does not matter because each name sets its own field. An
            // attribute that is absent or empty keeps the field's default.
            string[] attributes = new string[] { "showOutlineIcons", "preferSingleView", "snapVertSplitter", "vertBarState", "horzBarState" };

            foreach (string attribute in attributes)
            {
                string attributeValue = reader.XmlReader.GetAttribute(attribute);

                switch (attribute)
                {
                    case "preferSingleView":
                    {
                        if (attributeValue != null && attributeValue.Length > 0)
                        {
                            // This reads the flag as written; ToString only ever writes "1" and
                            // leaves the attribute out when the flag is false.
                            preferSingleView = Independentsoft.Office.Util.ParseBoolean(attributeValue);
                        }
                        break;
                    }
                    case "showOutlineIcons":
                    {
                        if (attributeValue != null && attributeValue.Length > 0)
                        {
                            showOutlineIcons = Independentsoft.Office.Util.ParseBoolean(attributeValue);
                        }
                        break;
                    }
                    case "snapVertSplitter":
                    {
                        if (attributeValue != null && attributeValue.Length > 0)
                        {
                            snapVerticalSplitter = Independentsoft.Office.Util.ParseBoolean(attributeValue);
                        }
                        break;
                    }
                    case "vertBarState":
                    {
                        if (attributeValue != null && attributeValue.Length > 0)
                        {
                            verticalSplitterBarState = Independentsoft.Office.Presentation.EnumConverter.ParseSplitterBarState(attributeValue);
                        }
                        break;
                    }
                    case "horzBarState":
                    {
                        if (attributeValue != null && attributeValue.Length > 0)
                        {
                            horizontalSplitterBarState = Independentsoft.Office.Presentation.EnumConverter.ParseSplitterBarState(attributeValue);
                        }
                        break;
                    }
                }
            }

            // Stops at the closing normalViewPr tag. It also stops on a self-closing normalViewPr,
            // which has no end element and no children to read.
            while (!(reader.XmlReader.LocalName == "normalViewPr" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement) &&
                    (!(reader.XmlReader.IsEmptyElement == true && reader.XmlReader.LocalName == "normalViewPr" && reader.XmlReader.NamespaceURI == Namespace.P)))
            {
                // Child parsers consume their own subtree. They leave the reader on their own end
                // tag, and the Read below steps past it.
                if (reader.XmlReader.LocalName == "restoredLeft" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                {
                    // A repeated restoredLeft replaces the earlier one, so the last one in the
                    // file wins.
                    restoredLeft = new NormalViewRestoredLeftProperties(reader);
                }
                else if (reader.XmlReader.LocalName == "restoredTop" && reader.XmlReader.NamespaceURI == Namespace.P && reader.XmlReader.IsStartElement())
                {
                    restoredTop = new NormalViewRestoredTopProperties(reader);
                }

                // Every pass must advance, or the loop would spin on a node that matches neither
                // child nor the exit test.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates new NormalViewProperties as a copy of the specified NormalViewProperties.
        /// </summary>
        /// <returns>Returns a copy of the NormalViewProperties.</returns>
		public NormalViewProperties Clone()
        {
            // The copy starts with fresh default children. They are replaced only when this
            // instance has its own, so the copy never shares child objects.
            NormalViewProperties copy = new NormalViewProperties();
            
            if (restoredLeft != null)
            {
                copy.restoredLeft = restoredLeft.Clone();
            }

            if (restoredTop != null)
            {
                copy.restoredTop = restoredTop.Clone();
            }

            copy.horizontalSplitterBarState = horizontalSplitterBarState;
            copy.preferSingleView = preferSingleView;
            copy.showOutlineIcons = showOutlineIcons;
            copy.snapVerticalSplitter = snapVerticalSplitter;
            copy.verticalSplitterBarState = verticalSplitterBarState;

            return copy;
        }

        /// <summary>
        /// Returns a string that represents the current standard view properties object.
        /// </summary>
        /// <returns>A string that represents the current standard view properties object.</returns>
		public override string ToString()
        {            
            // Boolean attributes are written only when true and bar states only when not None.
            // Reading an omitted attribute gives back the same default.
            string xml = "";

            if (showOutlineIcons == true)
            {
                xml += " showOutlineIcons=\"" + "1" + "\"";
            }

            if (snapVerticalSplitter == true)
            {
                xml += " snapVertSplitter=\"" + "1" + "\"";
            }

            if (verticalSplitterBarState != SplitterBarState.None)
            {
                xml += " vertBarState=\"" + Independentsoft.Office.Presentation.EnumConverter.GetSplitterBarStateString(verticalSplitterBarState) + "\"";
            }

            if (horizontalSplitterBarState != SplitterBarState.None)
            {
                xml += " horzBarState=\"" + Independentsoft.Office.Presentation.EnumConverter.GetSplitterBarStateString(horizontalSplitterBarState) + "\"";
            }

            if (preferSingleView == true)
            {
                xml += " preferSingleView=\"" + "1" + "\"";
            }

            // The restored children must come after the attributes, so the start tag is closed
            // here before they are appended.
            xml = "<p:normalViewPr" + xml + ">";

            // restoredLeft is never null here; see the field initialisers.
            string normalViewRestoredLeftPropertiesXml = restoredLeft.ToString();
            // The child is appended only when its output is not the bare opening-tag string this
            // helper tests for.
            if (!NormalViewRestoredLeftProperties.IsNormalViewRestoredLeftPropertiesTag(normalViewRestoredLeftPropertiesXml))
            {
                xml += normalViewRestoredLeftPropertiesXml;
            }

            string normalViewRestoredTopPropertiesXml = restoredTop.ToString();
            if (!NormalViewRestoredTopProperties.IsNormalViewRestoredTopPropertiesTag(normalViewRestoredTopPropertiesXml))
            {
                xml += normalViewRestoredTopPropertiesXml;
            }

            xml += "</p:normalViewPr>";

            return xml;                      
        }

        /// <summary>
        /// Exact string match only. It is true solely for the bare "&lt;p:normalViewPr" prefix,
        /// with no attributes or closing bracket.
        /// </summary>
        internal static bool IsNormalViewPropertiesTag(string tag)
        {
            if (tag == "<p:normalViewPr")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //Public properties.

        /// <summary>
        /// Gets a NormalViewRestoredLeftProperties that specifies the view properties attributes for a slide or notes view.
        /// </summary>
        public NormalViewRestoredLeftProperties RestoredLeft
        {
            get
            {
                return restoredLeft;
            }
        }

        /// <summary>
        /// Gets a NormalViewRestoredTopProperties that specifies the view properties attributes for an outline view.
        /// </summary>
        public NormalViewRestoredTopProperties RestoredTop
        {
            get
            {
                return restoredTop;
            }
        }

        /// <summary>
        /// Gets or sets a SplitterBarState that specifies the state at which the horizontal splitter bar is saved to the file.
        /// </summary>
        public SplitterBarState HorizontalSplitterBarState
        {
            get
            {
                return horizontalSplitterBarState;
            }

            set
            {
                horizontalSplitterBarState = value;
            }
        }

        /// <summary>
        /// Gets or sets a bool that specifies whether to show a single window at a time when in normal view.
        /// </summary>
        public bool PreferSingleView
        {
            get
            {
                return preferSingleView;
            }

            set
            {
                preferSingleView = value;
            }
        }

        /// <summary>
        /// Gets or sets a bool that specifies whether the collapse and expand outline icons are displayed.
        /// </summary>
        public bool ShowOutlineIcons
        {
            get
            {
                return showOutlineIcons;
            }

            set
            {
                showOutlineIcons = value;
            }
        }

        /// <summary>
        /// Gets or sets a bool that specifies whether the vertical splitter bar is adjusted to snap to the nearest slide edge.
        /// </summary>
        public bool SnapVerticalSplitter
        {
            get
            {
                return snapVerticalSplitter;
            }

            set
            {
                snapVerticalSplitter = value;
            }
        }

        /// <summary>
        /// Gets or sets a SplitterBarState that specifies the state at which the vertical splitter bar is saved to the file.
        /// </summary>
        public SplitterBarState VerticalSplitterBarState
        {
            get
            {
                return verticalSplitterBarState;
            }

            set
            {
                verticalSplitterBarState = value;
            }
        }

        /// <summary>
        /// Normal view properties that serialise to a bare p:normalViewPr pair carry nothing.
        /// </summary>
        internal static bool IsEmpty(string xml)
        {
            return xml == null || xml.Length == 0 || xml == "<p:normalViewPr></p:normalViewPr>";
        }
    }
}
