using Independentsoft.Office.Word.Drawing;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// This class specifies a DrawingML object data within a run.
    /// </summary>
    public class DrawingObject : IRunContent, IContentElement
    {
        private Anchor anchor;
        private Inline inline;

        /// <summary>
        /// Creates a new DrawingObject instance.
        /// </summary>
        public DrawingObject()
        {
        }

        /// <summary>
        /// Creates a new DrawingObject instance.
        /// </summary>
        /// <param name="anchor">Anchor element.</param>
        public DrawingObject(Anchor anchor)
        {
            this.anchor = anchor;
        }

        /// <summary>
        /// Creates a new DrawingObject instance.
        /// </summary>
        /// <param name="inline">Inline element.</param>
        public DrawingObject(Inline inline)
        {
            this.inline = inline;
        }

        /// <summary>
        /// Reads w:drawing until its end tag. An anchor or inline child is parsed by its own
        /// constructor, which is given the same reader. If several of the same kind appear, the
        /// last one is kept.
        /// </summary>
        internal DrawingObject(InternalXmlReader reader)
        {
            while (true)
            {
                if (reader.XmlReader.LocalName == "anchor" && reader.XmlReader.NamespaceURI == Namespace.WP && reader.XmlReader.IsStartElement())
                {
                    anchor = new Anchor(reader);
                }
                else
                {
                    if (reader.XmlReader.LocalName == "inline" && reader.XmlReader.NamespaceURI == Namespace.WP && reader.XmlReader.IsStartElement())
                    {
                        inline = new Inline(reader);
                    }
                }

                if (reader.XmlReader.LocalName == "drawing" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Gets all content elements for the specific object.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            // Inline content is listed before anchor content. Each container is listed first,
            // followed by its own nested elements.
            IList<IContentElement> contentElements = new List<IContentElement>();
            if (inline != null)
            {
                contentElements.Add((IContentElement)inline);

                foreach (IContentElement element in inline.GetContentElements())
                {
                    contentElements.Add(element);
                }
            }

            if (anchor != null)
            {
                contentElements.Add((IContentElement)anchor);

                foreach (IContentElement element in anchor.GetContentElements())
                {
                    contentElements.Add(element);
                }
            }
            return contentElements;
        }

        /// <summary>
        /// Creates a copy of this instance.
        /// </summary>
        public DrawingObject Clone()
        {
            // Anchor and inline are cloned deeply, so the copy shares no objects with this
            // instance.
            DrawingObject copy = new DrawingObject();
            if (anchor != null)
            {
                copy.anchor = anchor.Clone();
            }

            if (inline != null)
            {
                copy.inline = inline.Clone();
            }

            return copy;
        }

        /// <summary>
        /// Explicit IRunContent implementation, so a run can copy its content without knowing the
        /// concrete type.
        /// </summary>
        IRunContent IRunContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns the string that represents this instance.
        /// </summary>
        public override string ToString()
        {
            // Only one child is written. When both are set, the anchor is written and the inline
            // is left out, even though GetContentElements reports both.
            string returnValue = "<w:drawing>";
            if (anchor != null)
            {
                returnValue = returnValue + anchor.ToString();
            }
            else
            {
                if (inline != null)
                {
                    returnValue = returnValue + inline.ToString();
                }
            }
            returnValue = returnValue + "</w:drawing>";
            return returnValue;
        }

        /// <summary>
        /// Gets or sets a container for a DrawingML object anchored in the document.
        /// </summary>
        public Anchor Anchor
        {
            get
            {
                return anchor;
            }
            set
            {
                anchor = value;
            }
        }
        /// <summary>
        /// Gets or sets a container for DrawingML objects that are in line with text.
        /// </summary>
        public Inline Inline
        {
            get
            {
                return inline;
            }
            set
            {
                inline = value;
            }
        }
    }
}
