/*
 * Models the hlinkMouseOver element: several string attributes, three flags, an optional sound, an
 * optional extension list and a relationship id. Parse reads the attributes and keeps the id only
 * when it points to an external relationship. It then walks the child nodes, building a Sound and
 * an ExtensionList until the element closes. ToXml writes the same data back after a
 * caller-supplied declarations string, and uses a self-closing tag when there are no children.
 * ToString is ToXml with no declarations, and Clone copies the values and clones both children.
 */
using System.Xml;

namespace Independentsoft.Office.Drawing
{
	public class MouseOverHyperlink
	{
        private string action;
        private bool endSounds;
        private bool highlightClick;
        /// <summary>
        /// Nullable so that an absent history attribute can be told apart from an explicit false.
        /// ToXml writes history only when it holds a value.
        /// </summary>
        private bool? history;
        private string invalidUrl;
        private string targetFrame;
        private string tooltip;
        private Sound sound;
        private ExtensionList extensionList;

        /// <summary>
        /// Set only during parsing, from an r:id whose relationship has TargetMode External. There
        /// is no public setter, so objects built in code carry none. Clone copies it.
        /// </summary>
        private string relationshipId;

        internal string RelationshipId
        {
            get { return relationshipId; }
        }

        public MouseOverHyperlink()
		{
		}

        internal MouseOverHyperlink(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string elementName1 = "hlinkMouseOver";

            this.action = reader.XmlReader.GetAttribute("action");
            this.invalidUrl = reader.XmlReader.GetAttribute("invalidUrl");            
            this.targetFrame = reader.XmlReader.GetAttribute("tgtFrame");
            this.tooltip = reader.XmlReader.GetAttribute("tooltip");

            // The id is looked up in the officeDocument relationships namespace, so this reads the
            // r:id attribute, not a plain id.
            string relIdAttribute = reader.XmlReader.GetAttribute("id", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");

            // Needs a relationship collection on the reader. With no collection, with no matching
            // item, or with a target mode other than External, relationshipId stays null.
            if (relIdAttribute != null && relIdAttribute.Length > 0 && reader.Relationship != null)
            {
                RelationshipItem relationshipItem = reader.Relationship.Items[relIdAttribute];

                if (relationshipItem != null && relationshipItem.TargetMode == "External")
                {
                    this.relationshipId = relIdAttribute;
                }
            }

            string endSndAttribute = reader.XmlReader.GetAttribute("endSnd");
            string highlightClickAttribute = reader.XmlReader.GetAttribute("highlightClick");
            string historyAttribute = reader.XmlReader.GetAttribute("history");

            // An absent or empty flag keeps its default: false for endSounds and highlightClick,
            // and null for history.
            if (endSndAttribute != null && endSndAttribute.Length > 0)
            {
                this.endSounds = DrawingEnumUtil.ParseBoolean(endSndAttribute);
            }

            if (highlightClickAttribute != null && highlightClickAttribute.Length > 0)
            {
                this.highlightClick = DrawingEnumUtil.ParseBoolean(highlightClickAttribute);
            }

            if (historyAttribute != null && historyAttribute.Length > 0)
            {
                this.history = DrawingEnumUtil.ParseBoolean(historyAttribute);
            }

            // Each pass checks for a snd or extLst start tag in the DrawingML namespace and hands
            // the reader to that child's parser. The end check still runs on the same pass. The
            // loop stops on the closing or self-closing hlinkMouseOver and leaves the reader
            // there.
            while (true)
            {
                if (reader.XmlReader.LocalName == "snd" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    this.sound = new Sound(reader);
                }
                else if (reader.XmlReader.LocalName == "extLst" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && reader.XmlReader.IsStartElement())
                {
                    this.extensionList = new ExtensionList(reader);
                }

                if (reader.XmlReader.LocalName == elementName1 && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        public MouseOverHyperlink Clone()
        {
            MouseOverHyperlink mouseOverHyperlink = new MouseOverHyperlink();
            mouseOverHyperlink.action = this.action;
            mouseOverHyperlink.invalidUrl = this.invalidUrl;            
            mouseOverHyperlink.targetFrame = this.targetFrame;
            mouseOverHyperlink.tooltip = this.tooltip;
            mouseOverHyperlink.endSounds = this.endSounds;
            mouseOverHyperlink.highlightClick = this.highlightClick;
            mouseOverHyperlink.history = this.history;

            mouseOverHyperlink.relationshipId = this.relationshipId;

            // Child objects go through their own Clone, so the copy does not share the Sound or
            // ExtensionList instances. A null child stays null.
            if (sound != null)
            {
                mouseOverHyperlink.sound = this.sound.Clone();
            }

            if (this.extensionList != null)
            {
                mouseOverHyperlink.extensionList = this.extensionList.Clone();
            }

            return mouseOverHyperlink;
        }

        public override string ToString()
        {
            return ToXml("");
        }

        internal string ToXml(string declarations)
        {
            string attributes = "";

            // r:id is always emitted. When no external relationship was captured it is written
            // with an empty value.
            if (relationshipId != null)
            {
                attributes += " r:id=\"" + Util.EncodeEscapeCharacters(this.relationshipId) + "\"";
            }
            else
            {
                attributes += " r:id=\"\"";
            }

            if (invalidUrl != null)
            {
                attributes += " invalidUrl=\"" + Util.EncodeEscapeCharacters(this.invalidUrl) + "\"";
            }

            if (action != null)
            {
                attributes += " action=\"" + Util.EncodeEscapeCharacters(this.action) + "\"";
            }

            if (targetFrame != null)
            {
                attributes += " tgtFrame=\"" + Util.EncodeEscapeCharacters(this.targetFrame) + "\"";
            }

            if (tooltip != null)
            {
                attributes += " tooltip=\"" + Util.EncodeEscapeCharacters(this.tooltip) + "\"";
            }

            // history is tri-state. Set to true it writes history="1", set to false it writes "0",
            // and never set it is omitted.
            if (history != null)
            {
                attributes += " history=\"" + (history.Value ? "1" : "0") + "\"";
            }

            // These two flags appear only when true, written as "1". A false value is left out
            // entirely.
            if (highlightClick)
            {
                attributes += " highlightClick=\"1\"";
            }

            if (endSounds)
            {
                attributes += " endSnd=\"1\"";
            }

            string returnValue;

            // Example: with a sound and no extension list, the output is the opening tag, the
            // sound's own text, then the closing tag. With neither child, the element self-closes.
            if (sound != null || extensionList != null)
            {
                // declarations is concatenated directly after the element name and before the
                // attributes. Any non-empty value must therefore begin with a space to keep the
                // tag well formed.
                returnValue = "<a:hlinkMouseOver" + declarations + attributes + ">";

                if (sound != null)
                {
                    returnValue += sound.ToString();
                }

                if (extensionList != null)
                {
                    returnValue += extensionList.ToXml("a:extLst");
                }

                returnValue += "</a:hlinkMouseOver>";

            }
            else
            {
                returnValue = "<a:hlinkMouseOver" + declarations + attributes + "/>";
            }

            return returnValue;
        }

        public Sound Sound
        {
            get
            {
                return sound;
            }
            set
            {
                sound = value;
            }
        }

        public ExtensionList ExtensionList
        {
            get
            {
                return extensionList;
            }
            set
            {
                extensionList = value;
            }
        }

        public string Action
        {
            get
            {
                return action;
            }
            set
            {
                action = value;
            }
        }

        public bool EndSounds
        {
            get
            {
                return endSounds;
            }
            set
            {
                endSounds = value;
            }
        }

        public bool HighlightClick
        {
            get
            {
                return highlightClick;
            }
            set
            {
                highlightClick = value;
            }
        }

        /// <summary>
        /// Returns true when no history value was ever parsed or set. That default is not written
        /// out, so reading the property leaves ToXml output unchanged until a value is assigned.
        /// </summary>
        public bool History
        {
            get
            {
                if (history != null)
                {
                    return history.Value;
                }

                return true;
            }
            set
            {
                history = value;
            }
        }

        public string InvalidUrl
        {
            get
            {
                return invalidUrl;
            }
            set
            {
                invalidUrl = value;
            }
        }

        public string TargetFrame
        {
            get
            {
                return targetFrame;
            }
            set
            {
                targetFrame = value; 
            }
        }

        public string Tooltip
        {
            get
            {
                return tooltip;
            }
            set
            {
                tooltip = value;
            }
        }
	}
}
