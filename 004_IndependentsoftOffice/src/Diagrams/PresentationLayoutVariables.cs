/*
 * Holds a presentation layout variables element, where each variable is read from the val
 * attribute of its own child of presLayoutVars. Parse walks the children once and fills the
 * matching field. A sentinel stands for a variable that was not given: None for enums,
 * int.MinValue for counts and false for flags. ToString writes only the variables that differ from
 * their sentinel, in a fixed order. Clone copies every field, including the flag that records an
 * empty dir element.
 */
using System.Xml;

namespace Independentsoft.Office.Diagrams
{
    public class PresentationLayoutVariables
    {
        private AnimationLevel animationLevel = AnimationLevel.None;
        private OneByOneAnimation oneByOneAnimation = OneByOneAnimation.None;
        private bool showInsertBullet;
        /// <summary>
        /// int.MinValue marks "not set"; any other value, including zero or a negative number, is
        /// written out.
        /// </summary>
        private int maximumChildrenCount = int.MinValue;
        private int preferredChildrenCount = int.MinValue;
        private Direction direction = Direction.None;
        /// <summary>
        /// Records that a dir element appeared even when it had no usable val, so ToString can
        /// reproduce it as &lt;dgm:dir/&gt;.
        /// </summary>
        private bool directionPresent;
        private HierarchyBranchStyle hierarchyBranchStyle = HierarchyBranchStyle.None;
        private bool showOrganizationChartUserInterface;
        private ShapeResizeStyle shapeResizeStyle = ShapeResizeStyle.None;

        public PresentationLayoutVariables()
        {
        }

        internal PresentationLayoutVariables(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// No attributes are read from presLayoutVars itself; every value comes from a child
        /// element.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            string endElement = "presLayoutVars";

            while (true)
            {
                // Child names are matched in the diagram namespace. Unknown children are skipped,
                // and a repeated child overwrites the earlier value. In every branch an empty or
                // missing val keeps the field's sentinel.
                if (reader.XmlReader.IsStartElement())
                {
                    if (reader.XmlReader.LocalName == "animLvl" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        string animationLevelValue = reader.XmlReader.GetAttribute("val");

                        if (animationLevelValue != null && animationLevelValue.Length > 0)
                        {
                            animationLevel = DiagramsEnumUtil.ParseAnimationLevel(animationLevelValue);
                        }
                    }
                    else if (reader.XmlReader.LocalName == "animOne" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        string oneByOneAnimationValue = reader.XmlReader.GetAttribute("val");

                        if (oneByOneAnimationValue != null && oneByOneAnimationValue.Length > 0)
                        {
                            oneByOneAnimation = DiagramsEnumUtil.ParseOneByOneAnimation(oneByOneAnimationValue);
                        }
                    }
                    else if (reader.XmlReader.LocalName == "bulletEnabled" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        string boolValue = reader.XmlReader.GetAttribute("val");

                        if (boolValue != null && boolValue.Length > 0)
                        {
                            // The result of DiagramsEnumUtil.ParseBoolean is stored as is; a false
                            // value ends up indistinguishable from an absent element on output.
                            showInsertBullet = DiagramsEnumUtil.ParseBoolean(boolValue);
                        }
                    }
                    else if (reader.XmlReader.LocalName == "chMax" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        string childrenMaxValue = reader.XmlReader.GetAttribute("val");

                        if (childrenMaxValue != null && childrenMaxValue.Length > 0)
                        {
                            // int.Parse throws on text that is not a whole number or does not fit
                            // an int, and that exception stops Parse partway. Example: val="4"
                            // stores 4, which is later written back as <dgm:chMax val="4"/>.
                            maximumChildrenCount = int.Parse(childrenMaxValue);
                        }
                    }
                    else if (reader.XmlReader.LocalName == "chPref" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        string childrenPrefValue = reader.XmlReader.GetAttribute("val");

                        if (childrenPrefValue != null && childrenPrefValue.Length > 0)
                        {
                            preferredChildrenCount = int.Parse(childrenPrefValue);
                        }
                    }
                    else if (reader.XmlReader.LocalName == "dir" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        // Set before val is checked, so a <dgm:dir/> with no val is still
                        // remembered.
                        directionPresent = true;
                        string directionTypeValue = reader.XmlReader.GetAttribute("val");

                        if (directionTypeValue != null && directionTypeValue.Length > 0)
                        {
                            direction = DiagramsEnumUtil.ParseDirection(directionTypeValue);
                        }
                    }
                    else if (reader.XmlReader.LocalName == "hierBranch" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        string hierarchyBranchStyleValue = reader.XmlReader.GetAttribute("val");

                        if (hierarchyBranchStyleValue != null && hierarchyBranchStyleValue.Length > 0)
                        {
                            hierarchyBranchStyle = DiagramsEnumUtil.ParseHierarchyBranchStyle(hierarchyBranchStyleValue);
                        }
                    }
                    else if (reader.XmlReader.LocalName == "orgChart" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        string boolValue = reader.XmlReader.GetAttribute("val");

                        if (boolValue != null && boolValue.Length > 0)
                        {
                            showOrganizationChartUserInterface = DiagramsEnumUtil.ParseBoolean(boolValue);
                        }
                    }
                    else if (reader.XmlReader.LocalName == "resizeHandles" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram")
                    {
                        string shapeResizeStyleValue = reader.XmlReader.GetAttribute("val");

                        if (shapeResizeStyleValue != null && shapeResizeStyleValue.Length > 0)
                        {
                            shapeResizeStyle = DiagramsEnumUtil.ParseShapeResizeStyle(shapeResizeStyleValue);
                        }
                    }
                }

                // Ends on the presLayoutVars end tag, or at once on a self-closing
                // <dgm:presLayoutVars/>, which leaves all sentinels in place.
                if (reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/diagram" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public PresentationLayoutVariables Clone()
        {
            // The object initialiser runs inside the class, so the private fields are set
            // directly. All ten fields are copied, directionPresent included.
            return new PresentationLayoutVariables()
            {
                animationLevel = animationLevel,
                oneByOneAnimation = oneByOneAnimation,
                showInsertBullet = showInsertBullet,
                maximumChildrenCount = maximumChildrenCount,
                preferredChildrenCount = preferredChildrenCount,
                direction = direction,
                directionPresent = directionPresent,
                hierarchyBranchStyle = hierarchyBranchStyle,
                showOrganizationChartUserInterface = showOrganizationChartUserInterface,
                shapeResizeStyle = shapeResizeStyle
            };
        }

        /// <summary>
        /// Output order is orgChart, chMax, chPref, bulletEnabled, dir, hierBranch, animOne,
        /// animLvl, resizeHandles, regardless of source order. Flags are written only when true, as
        /// val="1". With nothing set, the result is just the empty wrapper element.
        /// </summary>
        public override string ToString()
        {
            string xml = "<dgm:presLayoutVars>";

            if (showOrganizationChartUserInterface)
            {
                xml += "<dgm:orgChart val=\"1\"/>";
            }

            // Strict comparison with the sentinel: int.MinValue itself is never written, and any
            // larger value is.
            if (maximumChildrenCount > int.MinValue)
            {
                xml += "<dgm:chMax val=\"" + maximumChildrenCount.ToString() + "\"/>";
            }

            if (preferredChildrenCount > int.MinValue)
            {
                xml += "<dgm:chPref val=\"" + preferredChildrenCount.ToString() + "\"/>";
            }

            if (showInsertBullet)
            {
                xml += "<dgm:bulletEnabled val=\"1\"/>";
            }

            // An explicit direction wins. Only when direction is None but a dir element was read
            // is the bare <dgm:dir/> written.
            if (direction != Direction.None)
            {
                xml += "<dgm:dir val=\"" + DiagramsEnumUtil.ParseDirection(direction) + "\"/>";
            }
            else if (directionPresent)
            {
                xml += "<dgm:dir/>";
            }

            if (hierarchyBranchStyle != HierarchyBranchStyle.None)
            {
                xml += "<dgm:hierBranch val=\"" + DiagramsEnumUtil.ParseHierarchyBranchStyle(hierarchyBranchStyle) + "\"/>";
            }

            if (oneByOneAnimation != OneByOneAnimation.None)
            {
                xml += "<dgm:animOne val=\"" + DiagramsEnumUtil.ParseOneByOneAnimation(oneByOneAnimation) + "\"/>";
            }

            if (animationLevel != AnimationLevel.None)
            {
                xml += "<dgm:animLvl val=\"" + DiagramsEnumUtil.ParseAnimationLevel(animationLevel) + "\"/>";
            }

            if (shapeResizeStyle != ShapeResizeStyle.None)
            {
                xml += "<dgm:resizeHandles val=\"" + DiagramsEnumUtil.ParseShapeResizeStyle(shapeResizeStyle) + "\"/>";
            }

            xml += "</dgm:presLayoutVars>";

            return xml;
        }

        public AnimationLevel AnimationLevel
        {
            get
            {
                return animationLevel;
            }
            set
            {
                animationLevel = value;
            }
        }

        public OneByOneAnimation OneByOneAnimation
        {
            get
            {
                return oneByOneAnimation;
            }
            set
            {
                oneByOneAnimation = value;
            }
        }

        public bool ShowInsertBullet
        {
            get
            {
                return this.showInsertBullet;
            }
            set
            {
                this.showInsertBullet = value;
            }
        }

        /// <summary>
        /// Assigning int.MinValue clears the value, so chMax is omitted by ToString.
        /// </summary>
        public int MaximumChildrenCount
        {
            get
            {
                return this.maximumChildrenCount;
            }
            set
            {
                this.maximumChildrenCount = value;
            }
        }

        public int PreferredChildrenCount
        {
            get
            {
                return this.preferredChildrenCount;
            }
            set
            {
                this.preferredChildrenCount = value;
            }
        }

        /// <summary>
        /// Setting None here does not clear directionPresent, so a point parsed with a dir element
        /// still writes &lt;dgm:dir/&gt;.
        /// </summary>
        public Direction Direction
        {
            get
            {
                return this.direction;
            }
            set
            {
                this.direction = value;
            }
        }

        public HierarchyBranchStyle HierarchyBranchStyle
        {
            get
            {
                return this.hierarchyBranchStyle;
            }
            set
            {
                this.hierarchyBranchStyle = value;
            }
        }

        public bool ShowOrganizationChartUserInterface
        {
            get
            {
                return this.showOrganizationChartUserInterface;
            }
            set
            {
                this.showOrganizationChartUserInterface = value;
            }
        }

        public ShapeResizeStyle ShapeResizeStyle
        {
            get
            {
                return this.shapeResizeStyle;
            }
            set
            {
                this.shapeResizeStyle = value;
            }
        }
    }
}
