/*
 * Maps an ODF draw:a hyperlink element that wraps one drawing Frame to an object and back to XML.
 * The internal constructor reads the link attributes from the current element, then walks forward
 * through the reader, building a Frame from a draw:frame child, until draw:a closes. ToString
 * writes the same attributes and the frame back out as markup. Clone makes an independent copy,
 * and GetContentElements exposes the frame to tree walkers and links it back to this object as its
 * parent.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Drawing
{
    /// <summary>
    /// Each of the content interfaces lets the hyperlink sit in a different container, and every
    /// interface Clone returns the same deep copy.
    /// </summary>
    public class HyperlinkFrame : ITextContent, IIndexContent, IContentElement, ICellContent, IParagraphContent
    {
        private string name;
        /// <summary>
        /// Holds the xlink:href target of the link.
        /// </summary>
        private string location;           //href
        private string type;
        private string show;
        private string actuate;
        private string targetFrame;
        private string title;
        /// <summary>
        /// Stays false unless a non-empty server-map attribute is parsed or the property is set,
        /// and ToString writes it only when true.
        /// </summary>
        private bool isServerSideImageMap;
        /// <summary>
        /// Holds at most one child frame; null produces an empty draw:a on output.
        /// </summary>
        private Frame frame;
        /// <summary>
        /// Set only through the explicit IContentElement.SetParent; the Frame property and Clone
        /// leave it unset.
        /// </summary>
        private IContentElement parent;

        public HyperlinkFrame()
        {
        }

        /// <summary>
        /// The reader must sit on the draw:a start element, because attributes are read from the
        /// current node before any Read call.
        /// </summary>
        internal HyperlinkFrame(OdfReader reader)
        {
            ParseHyperlinkFrame(reader);
        }

        private void ParseHyperlinkFrame(OdfReader reader)
        {
            // The name is read from and written back to the office namespace.
            name = reader.XmlReader.GetAttribute("name", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            // GetAttribute returns null for a missing attribute, and ToString treats null as
            // "omit", so absent attributes stay absent on output.
            location = reader.XmlReader.GetAttribute("href", "http://www.w3.org/1999/xlink");
            type = reader.XmlReader.GetAttribute("type", "http://www.w3.org/1999/xlink");
            show = reader.XmlReader.GetAttribute("show", "http://www.w3.org/1999/xlink");
            actuate = reader.XmlReader.GetAttribute("actuate", "http://www.w3.org/1999/xlink");
            targetFrame = reader.XmlReader.GetAttribute("target-frame-name", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");
            // The title is read from and written back to the office namespace.
            title = reader.XmlReader.GetAttribute("title", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");

            string serverMap = reader.XmlReader.GetAttribute("server-map", "urn:oasis:names:tc:opendocument:xmlns:office:1.0");

            // A missing or empty server-map leaves the flag at its default of false instead of
            // parsing an empty string.
            if (serverMap != null && serverMap.Length > 0)
            {
                isServerSideImageMap = OdfEncoder.ParseBoolean(serverMap);
            }

            // Each pass inspects the current node and then reads one more, so the loop ends only
            // on the draw:a end tag or on a self-closing draw:a.
            while (true)
            {
                if (reader.XmlReader.IsStartElement())
                {
                    // The frame field is overwritten for each matching child, so if several
                    // draw:frame children appear only the last one is kept.
                    if (reader.XmlReader.LocalName == "frame" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                    {
                        frame = new Frame(reader);
                    }
                }

                // The empty-element check is needed because a self-closing draw:a never yields an
                // EndElement node, and without it the loop would read past the hyperlink.
                if (reader.XmlReader.LocalName == "a" && reader.XmlReader.NamespaceURI == "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0")
                {
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }

                    if (reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                reader.XmlReader.Read();
            }
        }

        public System.Collections.Generic.IList<IContentElement> GetContentElements()
        {
            System.Collections.Generic.IList<IContentElement> contentElements = new List<IContentElement>();

            if (frame != null)
            {
                // The parent link is set here, at enumeration time, so a frame assigned through
                // the Frame property gets its parent only once this method runs.
                frame.parent = this;
                // Only the frame itself is added; its own descendants are not collected here.
                contentElements.Add(frame);
            }

            return contentElements;
        }

        public IContentElement GetParent()
        {
            return parent;
        }

        void IContentElement.SetParent(IContentElement parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// Strings are shared, which is harmless because they are immutable, while the frame is
        /// copied through Frame.Clone, so the copies never share a child; the parent is not copied
        /// and stays null.
        /// </summary>
        public HyperlinkFrame Clone()
        {
            HyperlinkFrame newHyperlinkFrame = new HyperlinkFrame();

            newHyperlinkFrame.name = name;

            newHyperlinkFrame.location = location;
            newHyperlinkFrame.type = type;
            newHyperlinkFrame.show = show;
            newHyperlinkFrame.actuate = actuate;
            newHyperlinkFrame.targetFrame = targetFrame;
            newHyperlinkFrame.title = title;
            newHyperlinkFrame.isServerSideImageMap = isServerSideImageMap;

            if (frame != null)
            {
                newHyperlinkFrame.frame = frame.Clone();
            }

            return newHyperlinkFrame;
        }

        /// <summary>
        /// The explicit interface Clones forward to the typed Clone, so every container gets the
        /// same deep copy.
        /// </summary>
        IParagraphContent IParagraphContent.Clone()
        {
            return Clone();
        }

        ITextContent ITextContent.Clone()
        {
            return Clone();
        }

        ICellContent ICellContent.Clone()
        {
            return Clone();
        }

        IIndexContent IIndexContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Builds the element by string concatenation, adding each non-null attribute with its
        /// value passed through EncodeString; with only Location set and no frame the result has
        /// the form &lt;draw:a xlink:href="..."&gt;&lt;/draw:a&gt;.
        /// </summary>
        public override string ToString()
        {
            string value = "";

            string attributes = "";

            if (name != null)
            {
                attributes = attributes + " office:name=\"" + OdfEncoder.EncodeString(name) + "\"";
            }

            if (location != null)
            {
                attributes = attributes + " xlink:href=\"" + OdfEncoder.EncodeString(location) + "\"";
            }

            if (type != null)
            {
                attributes = attributes + " xlink:type=\"" + OdfEncoder.EncodeString(type) + "\"";
            }

            if (show != null)
            {
                attributes = attributes + " xlink:show=\"" + OdfEncoder.EncodeString(show) + "\"";
            }

            if (actuate != null)
            {
                attributes = attributes + " xlink:actuate=\"" + OdfEncoder.EncodeString(actuate) + "\"";
            }

            if (targetFrame != null)
            {
                attributes = attributes + " office:target-frame-name=\"" + OdfEncoder.EncodeString(targetFrame) + "\"";
            }

            if (title != null)
            {
                attributes = attributes + " office:title=\"" + OdfEncoder.EncodeString(title) + "\"";
            }

            // A false value is left out, which the parser reads back as the default false, so a
            // round trip keeps the flag.
            if (isServerSideImageMap)
            {
                attributes += " office:server-map=\"true\"";
            }

            // The element is always written as a separate start and end tag, never self-closed,
            // even when there is no frame.
            value = "<draw:a" + attributes + ">";

            if (frame != null)
            {
                value += frame.ToString();
            }

            value += "</draw:a>";

            return value;
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        /// <value>The location.</value>
        public string Location
        {
            get { return location; }
            set { location = value; }
        }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>The type.</value>
        public string Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// Gets or sets the show.
        /// </summary>
        /// <value>The show.</value>
        public string Show
        {
            get { return show; }
            set { show = value; }
        }

        /// <summary>
        /// Gets or sets the actuate.
        /// </summary>
        /// <value>The actuate.</value>
        public string Actuate
        {
            get { return actuate; }
            set { actuate = value; }
        }

        /// <summary>
        /// Gets or sets the target frame.
        /// </summary>
        /// <value>The target frame.</value>
        public string TargetFrame
        {
            get { return targetFrame; }
            set { targetFrame = value; }
        }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is server side image map.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is server side image map; otherwise, <c>false</c>.
        /// </value>
        public bool IsServerSideImageMap
        {
            get { return isServerSideImageMap; }
            set { isServerSideImageMap = value; }
        }

        /// <summary>
        /// Gets or sets the frame.
        /// </summary>
        /// <value>The frame.</value>
        public Frame Frame
        {
            get { return frame; }
            // Assigning a frame here does not set its parent; that happens in GetContentElements.
            set { frame = value; }
        }
    }
}
