using System;
using System.Xml;

namespace Independentsoft.Office.Drawing
{
    /// <summary>
    /// <c>Click Hyperlink</c> element.
    /// </summary>
    public class ClickHyperlink
    {
        private string action;
        private bool endSounds;
        private bool highlightClick;
        private bool history;
        private string invalidUrl;
        private string targetFrame;
        private string tooltip;
        private string extensionListXml;

        /// <summary>
        /// Represents the <c>Click Hyperlink</c> element.
        /// </summary>
        public ClickHyperlink()
        {
        }

        internal ClickHyperlink(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// All attributes are read while the reader is on hlinkClick itself, since the loop below
        /// moves it off. An absent boolean attribute leaves its flag false.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            ClickHyperlink clickHyperlink = this;

            clickHyperlink.action = reader.XmlReader.GetAttribute("action");

            string value = reader.XmlReader.GetAttribute("endSnd");

            if (value != null && value.Length > 0)
            {
                endSounds = Util.ParseBoolean(value);
            }

            value = reader.XmlReader.GetAttribute("highlightClick");

            if (value != null && value.Length > 0)
            {
                highlightClick = Util.ParseBoolean(value);
            }

            value = reader.XmlReader.GetAttribute("history");

            if (value != null && value.Length > 0)
            {
                history = Util.ParseBoolean(value);
            }

            targetFrame = reader.XmlReader.GetAttribute("tgtFrame");

            invalidUrl = reader.XmlReader.GetAttribute("invalidUrl");

            tooltip = reader.XmlReader.GetAttribute("tooltip");

            // Only extLst content is captured. Other children are stepped over until the
            // hlinkClick end tag.
            while (true)
            {
                if (reader.XmlReader.LocalName == "extLst" &&
                    reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main")
                {
                    if (reader.XmlReader.IsStartElement())
                    {
                        // Skip and ReadInnerXml both already move the reader past extLst. The
                        // continue prevents a further Read that would jump over the following
                        // node.
                        if (reader.XmlReader.IsEmptyElement)
                        {
                            reader.XmlReader.Skip();
                        }
                        else
                        {
                            // Stores the inner markup of extLst as raw text, without parsing it.
                            extensionListXml = reader.XmlReader.ReadInnerXml();
                        }
                        continue;
                    }
                }
                else if (reader.XmlReader.LocalName == "hlinkClick" && reader.XmlReader.NamespaceURI == "http://schemas.openxmlformats.org/drawingml/2006/main"
				    && reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement)
                {
                    break;
                }
            
                if (reader.XmlReader.IsEmptyElement && reader.XmlReader.LocalName == "hlinkClick")
                {
                    break;
                }
			
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>ClickHyperlink</returns>
        public ClickHyperlink Clone()
        {
            return new ClickHyperlink()
            {
                action = action,
                invalidUrl = invalidUrl,
                targetFrame = targetFrame,
                tooltip = tooltip,
                endSounds = endSounds,
                highlightClick = highlightClick,
                history = history,
                extensionListXml = extensionListXml
            };
        }

        /// <summary>
        /// Returns string that represents the current object.
        /// </summary>
        /// <returns>String that represents the current object.</returns>
        public override string ToString()
        {
            // Booleans are written only when true, so a false flag and a missing attribute read
            // back the same. String attributes are XML-encoded, and null drops them.
            string str = "";

            if (invalidUrl != null)
            {
                str += " invalidUrl=\"" + Util.EncodeXml(invalidUrl) + "\"";
            }

            if (action != null)
            {
                str += " action=\"" + Util.EncodeXml(action) + "\"";
            }

            if (targetFrame != null)
            {
                str += " tgtFrame=\"" + Util.EncodeXml(targetFrame) + "\"";
            }

            if (tooltip != null)
            {
                str += " tooltip=\"" + Util.EncodeXml(tooltip) + "\"";
            }

            if (history)
            {
                str += " history=\"1\"";
            }

            if (highlightClick)
            {
                str += " highlightClick=\"1\"";
            }

            if (endSounds)
            {
                str += " endSnd=\"1\"";
            }

            // The stored extension XML is written back verbatim inside an extLst element.
            // When it is null, a self-closing hlinkClick is written instead.
            if (extensionListXml != null)
            {
                return "<a:hlinkClick" + str + "><a:extLst>" + extensionListXml + "</a:extLst></a:hlinkClick>";
            }
            else
            {
                return "<a:hlinkClick" + str + "/>";
            }
        }

        /// <summary>
        /// XML content of the extension list element.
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
        /// Specifies the action that shall be taken when the object is clicked.
        /// </summary>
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

        /// <summary>
        /// Specifies whether to stop any sound when an object with this action is clicked.
        /// </summary>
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

        /// <summary>
        /// Specifies whether to highlight an object with this action when clicked.
        /// </summary>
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
        /// Specifies whether to include an object with this action in history.
        /// </summary>
        public bool History
        {
            get
            {
                return history;
            }
            set
            {
                history = value;
            }
        }

        /// <summary>
        /// Specifies a URL that is invalid when used to navigate backward through history.
        /// </summary>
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

        /// <summary>
        /// Specifies the target frame for any navigation.
        /// </summary>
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

        /// <summary>
        /// Specifies the tooltip that shall be displayed for an object with this action.
        /// </summary>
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
