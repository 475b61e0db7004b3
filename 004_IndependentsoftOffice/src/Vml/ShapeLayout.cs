/*
 * Holds the Office shape-layout settings: an optional ID map, regroup table and rule set, plus an
 * extension-handling value. The internal constructor reads them from an XML reader positioned on
 * the shapelayout start element. It hands each recognised child element to that child type's own
 * reader constructor. ToString writes the values back as markup in a fixed order. Clone copies
 * each present child through its own Clone, so the copy shares no child objects with the source.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Items that are specific to the Office Open XML Schema of the Office Art Formatting are grouped in this element.
    /// </summary>
    public class ShapeLayout : IVmlElement, IContentElement
    {
        private IDMap idMap;
        private RegroupTable regroupTable;
        private RuleSet ruleSet;
        /// <summary>
        /// None stands for an ext attribute that was absent or empty, and ToString then leaves
        /// v:ext out.
        /// </summary>
        private ExtensionHandlingBehavior extensionHandlingBehavior = Independentsoft.Office.Vml.ExtensionHandlingBehavior.None;

        public ShapeLayout()
        {
        }

        internal ShapeLayout(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string parent = "shapelayout";

            // The ext attribute is looked up in the VML namespace, although the element itself is
            // matched in the Office namespace; an empty value is treated like a missing one.
            string extValue = reader.XmlReader.GetAttribute("ext", "urn:schemas-microsoft-com:vml");

            if (extValue != null && extValue.Length > 0)
            {
                this.extensionHandlingBehavior = VmlEnumUtil.ParseExtensionHandlingBehavior(extValue);
            }

            // Walks node by node until the closing shapelayout tag, or until the start tag itself
            // when it is self-closing. Each child constructor reads on from the current position.
            // A child that appears twice replaces the earlier one, and any unrecognised node is
            // passed over by the Read at the bottom of the loop.
            while (true)
            {
                if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "idmap" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    this.idMap = new IDMap(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "regrouptable" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    this.regroupTable = new RegroupTable(reader);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "rules" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    this.ruleSet = new RuleSet(reader);
                }

                // Checked after the child branches, so an empty <o:shapelayout/> ends on the first
                // pass without reading past it.
                if (reader.XmlReader.LocalName == parent && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public IList<IContentElement> GetContentElements()
        {
            // Returns a fresh empty list on every call; the children are reached only through the
            // properties.
            return new List<IContentElement>();
        }

        /// <summary>
        /// Child objects are cloned, not shared, and a null child stays null in the copy.
        /// </summary>
        public ShapeLayout Clone()
        {
            ShapeLayout shapelayout = new ShapeLayout();

            if (this.idMap != null)
            {
                shapelayout.idMap = this.idMap.Clone();
            }

            if (this.regroupTable != null)
            {
                shapelayout.regroupTable = this.regroupTable.Clone();
            }

            if (this.ruleSet != null)
            {
                shapelayout.ruleSet = this.ruleSet.Clone();
            }

            shapelayout.extensionHandlingBehavior = this.extensionHandlingBehavior;

            return shapelayout;
        }

        IVmlElement IVmlElement.Clone()
        {
            return Clone();
        }

        public override string ToString()
        {
            // The o: and v: prefixes are written without namespace declarations, so the output
            // relies on surrounding markup to declare them. Start and end tags are always written,
            // even with no children. Children follow in the order ID map, regroup table, rules,
            // whatever order they were read in.
            string att = "";

            if (this.extensionHandlingBehavior != Independentsoft.Office.Vml.ExtensionHandlingBehavior.None)
            {
                att = att + " v:ext=\"" + VmlEnumUtil.ParseExtensionHandlingBehavior(this.extensionHandlingBehavior) + "\"";
            }

            string value = "<o:shapelayout" + att + ">";

            if (this.idMap != null)
            {
                value = value + this.idMap.ToString();
            }

            if (this.regroupTable != null)
            {
                value = value + this.regroupTable.ToString();
            }

            if (this.ruleSet != null)
            {
                value = value + this.ruleSet.ToString();
            }

            value = value + "</o:shapelayout>";

            return value;
        }

        /// <summary>
        /// Gets or sets ID map.
        /// </summary>
        public IDMap IDMap
        {
            get { return this.idMap; }
            set { this.idMap = value; }
        }

        /// <summary>
        /// Gets or sets regroup table.
        /// </summary>
        public RegroupTable RegroupTable
        {
            get { return this.regroupTable; }
            set { this.regroupTable = value; }
        }

        /// <summary>
        /// Gets or sets rule set.
        /// </summary>
        public RuleSet RuleSet
        {
            get { return this.ruleSet; }
            set { this.ruleSet = value; }
        }

        /// <summary>
        /// Gets or sets extension handling behavior.
        /// </summary>
        public ExtensionHandlingBehavior ExtensionHandlingBehavior
        {
            get { return this.extensionHandlingBehavior; }
            set { this.extensionHandlingBehavior = value; }
        }
    }
}
