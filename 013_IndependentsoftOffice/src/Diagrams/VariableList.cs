/*
 * Holds a diagram layout variable list: optional settings such as animation level, child counts,
 * direction, branch style and resize handles. Char fills the fields from a varLst element in the
 * diagram layout namespace, Clone copies them, and ToString writes them back as dgm:varLst markup.
 * Each field starts at a sentinel that ToString treats as not set and omits: None for enums,
 * int.MinValue for counts, false for flags. A default instance therefore serializes to an empty
 * varLst element. The explicit ILayoutNodeElement.Clone lets the object be copied through that
 * interface.
 */
using System;

namespace Independentsoft.Office.Diagrams
{
    public class VariableList : ILayoutNodeElement
    {
        private AnimationLevel animationLevel = AnimationLevel.None;
        private OneByOneAnimation oneByOneAnimation = OneByOneAnimation.None;
        private bool showInsertBullet;
        /// <summary>
        /// int.MinValue marks the child counts as unset. Any parsed or assigned value above it,
        /// including 0 or a negative number, is written out.
        /// </summary>
        private int maximumChildrenCount = int.MinValue;
        private int preferredChildrenCount = int.MinValue;
        private Direction direction = Direction.None;
        private HierarchyBranchStyle hierarchyBranchStyle = HierarchyBranchStyle.None;
        private bool showOrganizationChartUserInterface;
        private ShapeResizeStyle shapeResizeStyle = ShapeResizeStyle.None;

        public VariableList()
        {
        }

        internal VariableList(DataReader reader)
        {
            Char(reader);
        }

        private void Char(DataReader reader)
        {
            // The loop ends at the closing varLst tag. On a self-closing varLst it ends
            // immediately, leaving every default in place.
            while (!(reader.Reader.LocalName == "varLst" && reader.Reader.NamespaceURI == Namespace.DiagramLayout && (reader.Reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.Reader.IsEmptyElement)))
            {
                // Only start elements are matched, so end tags and text nodes fall straight
                // through to Read.
                if (reader.Reader.IsStartElement())
                {
                    if (reader.Reader.LocalName == "animLvl" && reader.Reader.NamespaceURI == Namespace.DiagramLayout)
                    {
                        string val = reader.Reader.GetAttribute("val");

                        // A missing or empty val attribute leaves the field at its default. A
                        // repeated element overwrites the earlier value, and the same holds for
                        // every branch below.
                        if (val != null && val.Length > 0)
                        {
                            animationLevel = Enums.ParseAnimationLevel(val);
                        }
                    }
                    else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "animOne" && reader.Reader.NamespaceURI == Namespace.DiagramLayout)
                    {
                        string val = reader.Reader.GetAttribute("val");

                        if (val != null && val.Length > 0)
                        {
                            oneByOneAnimation = Enums.ParseOneByOneAnimation(val);
                        }
                    }
                    else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "bulEnabled" && reader.Reader.NamespaceURI == Namespace.DiagramLayout)
                    {
                        string val = reader.Reader.GetAttribute("val");

                        if (val != null && val.Length > 0)
                        {
                            showInsertBullet = Enums.ParseBoolean(val);
                        }
                    }
                    else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "chMax" && reader.Reader.NamespaceURI == Namespace.DiagramLayout)
                    {
                        string val = reader.Reader.GetAttribute("val");

                        if (val != null && val.Length > 0)
                        {
                            // int.Parse throws on a non-numeric val, so a malformed chMax or
                            // chPref ends parsing with an exception.
                            maximumChildrenCount = int.Parse(val);
                        }
                    }
                    else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "chPref" && reader.Reader.NamespaceURI == Namespace.DiagramLayout)
                    {
                        string val = reader.Reader.GetAttribute("val");

                        if (val != null && val.Length > 0)
                        {
                            preferredChildrenCount = int.Parse(val);
                        }
                    }
                    else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "dir" && reader.Reader.NamespaceURI == Namespace.DiagramLayout)
                    {
                        string val = reader.Reader.GetAttribute("val");

                        if (val != null && val.Length > 0)
                        {
                            direction = Enums.ParseDirection(val);
                        }
                    }
                    else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "hierBranch" && reader.Reader.NamespaceURI == Namespace.DiagramLayout)
                    {
                        string val = reader.Reader.GetAttribute("val");

                        if (val != null && val.Length > 0)
                        {
                            hierarchyBranchStyle = Enums.ParseHierarchyBranchStyle(val);
                        }
                    }
                    else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "orgChart" && reader.Reader.NamespaceURI == Namespace.DiagramLayout)
                    {
                        string val = reader.Reader.GetAttribute("val");

                        if (val != null && val.Length > 0)
                        {
                            showOrganizationChartUserInterface = Enums.ParseBoolean(val);
                        }
                    }
                    else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "resizeHandles" && reader.Reader.NamespaceURI == Namespace.DiagramLayout)
                    {
                        string val = reader.Reader.GetAttribute("val");

                        if (val != null && val.Length > 0)
                        {
                            shapeResizeStyle = Enums.ParseShapeResizeStyle(val);
                        }
                    }
                }
                reader.Reader.Read();
            }
        }

        public VariableList Clone()
        {
            // Every field is a value type or an enum, so a field-by-field copy gives a fully
            // independent object.
            VariableList copy = new VariableList();
            copy.animationLevel = this.animationLevel;
            copy.oneByOneAnimation = this.oneByOneAnimation;
            copy.showInsertBullet = this.showInsertBullet;
            copy.maximumChildrenCount = this.maximumChildrenCount;
            copy.preferredChildrenCount = this.preferredChildrenCount;
            copy.direction = this.direction;
            copy.hierarchyBranchStyle = this.hierarchyBranchStyle;
            copy.showOrganizationChartUserInterface = this.showOrganizationChartUserInterface;
            copy.shapeResizeStyle = this.shapeResizeStyle;
            return copy;
        }

        /// <summary>
        /// Explicit interface implementation: callers on the class see the typed Clone, and this
        /// version returns the same copy typed as the interface.
        /// </summary>
        ILayoutNodeElement ILayoutNodeElement.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            // Elements are written in a fixed order, not the order they were read: orgChart,
            // chMax, chPref, bulEnabled, dir, hierBranch, animOne, animLvl, resizeHandles.
            string outputString = "<dgm:varLst>";

            // Boolean flags are written only when true; false is omitted rather than written as 0.
            // Reading the output back still yields false, because that is the default.
            if (showOrganizationChartUserInterface)
            {
                outputString += "<dgm:orgChart val=\"1\"/>";
            }

            // Example: with chMax 3 and chPref unset, only <dgm:chMax val="3"/> appears between
            // the varLst tags.
            if (maximumChildrenCount > int.MinValue)
            {
                outputString += "<dgm:chMax val=\"" + maximumChildrenCount.ToString() + "\"/>";
            }

            if (preferredChildrenCount > int.MinValue)
            {
                outputString += "<dgm:chPref val=\"" + preferredChildrenCount.ToString() + "\"/>";
            }

            if (showInsertBullet)
            {
                outputString += "<dgm:bulEnabled val=\"1\"/>";
            }

            // Enum settings equal to None are skipped, and any other value is converted to text by
            // Enums.ToString.
            if (direction != Direction.None)
            {
                outputString += "<dgm:dir val=\"" + Enums.ToString(direction) + "\"/>";
            }

            if (hierarchyBranchStyle != HierarchyBranchStyle.None)
            {
                outputString += "<dgm:hierBranch val=\"" + Enums.ToString(hierarchyBranchStyle) + "\"/>";
            }

            if (oneByOneAnimation != OneByOneAnimation.None)
            {
                outputString += "<dgm:animOne val=\"" + Enums.ToString(oneByOneAnimation) + "\"/>";
            }

            if (animationLevel != AnimationLevel.None)
            {
                outputString += "<dgm:animLvl val=\"" + Enums.ToString(animationLevel) + "\"/>";
            }

            if (shapeResizeStyle != ShapeResizeStyle.None)
            {
                outputString += "<dgm:resizeHandles val=\"" + Enums.ToString(shapeResizeStyle) + "\"/>";
            }

            outputString += "</dgm:varLst>";

            return outputString;
        }

        public AnimationLevel AnimationLevel
        {
            get { return animationLevel; }
            set { animationLevel = value; }
        }

        public OneByOneAnimation OneByOneAnimation
        {
            get { return oneByOneAnimation; }
            set { oneByOneAnimation = value; }
        }

        public bool ShowInsertBullet
        {
            get { return showInsertBullet; }
            set { showInsertBullet = value; }
        }

        /// <summary>
        /// Returns int.MinValue when no limit was parsed or set. Assigning int.MinValue removes the
        /// element from the output.
        /// </summary>
        public int MaximumChildrenCount
        {
            get { return maximumChildrenCount; }
            set { maximumChildrenCount = value; }
        }

        public int PreferredChildrenCount
        {
            get { return preferredChildrenCount; }
            set { preferredChildrenCount = value; }
        }

        public Direction Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        public HierarchyBranchStyle HierarchyBranchStyle
        {
            get { return hierarchyBranchStyle; }
            set { hierarchyBranchStyle = value; }
        }

        public bool ShowOrganizationChartUserInterface
        {
            get { return showOrganizationChartUserInterface; }
            set { showOrganizationChartUserInterface = value; }
        }

        public ShapeResizeStyle ShapeResizeStyle
        {
            get { return shapeResizeStyle; }
            set { shapeResizeStyle = value; }
        }
    }
}
