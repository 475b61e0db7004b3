/*
 * Reads an embedded-object element from a WordprocessingML stream into an in-memory model and
 * writes it back out as VML markup. Parse walks the reader forward from the element's start,
 * turning each recognised VML, Office-VML or spreadsheet-namespace child into a typed object in
 * the content list and keeping any w:control markup as raw XML text. The width and height
 * attributes are stored separately, with -1 meaning "absent". ToString, Clone and
 * GetContentElements all work from that one content list, so edits made through the Content
 * property show up in every one of them.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Word
{
    /// <summary>
    /// A run-level object that holds an ordered list of VML elements, an optional raw control XML
    /// string and an original size.
    /// </summary>
    public class EmbeddedObject : IRunContent, IContentElement
    {
        /// <summary>
        /// Creates an empty object: no content, null control XML, and width and height both -1, so
        /// ToString writes an empty style.
        /// </summary>
        public EmbeddedObject()
        {
        }

        /// <summary>
        /// Builds the object from a reader positioned on the start of the w:object element, since
        /// Parse reads the size attributes from the current node before moving on.
        /// </summary>
        internal EmbeddedObject(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Raw outer XML of every w:control child, joined in reading order; it stays null when
        /// there was none.
        /// </summary>
        private string controlXml;
        /// <summary>
        /// VML children in the order they appeared in the source. Parse appends to it, and the
        /// Content property exposes this same list rather than a copy.
        /// </summary>
        IList<Vml.IVmlElement> content = new List<Vml.IVmlElement>();

        /// <summary>
        /// -1 marks a dimension that was not given. ToString only writes values greater than -1.
        /// </summary>
        private int width = -1;
        private int height = -1;

        /// <summary>
        /// Consumes nodes until the matching end of w:object, or stops at once if that element is
        /// empty, so the caller's reader ends up on the object's closing node.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // The attributes are read before the loop moves the reader, while it is still on the
            // w:object start element.
            string name = reader.XmlReader.GetAttribute("dxaOrig", Namespace.W);
            string name2 = reader.XmlReader.GetAttribute("dyaOrig", Namespace.W);

            // A missing or empty attribute leaves the default of -1, so for example dxaOrig=""
            // gives the same result as no dxaOrig at all.
            if (name != null && name.Length > 0)
            {
                width = Util.ParseInt(name);
            }

            if (name2 != null && name2.Length > 0)
            {
                height = Util.ParseInt(name2);
            }

            // On each pass, the current node is tested against the known child elements in order
            // and the first match wins. Each matched child's constructor reads its own subtree
            // from the shared reader. Unmatched nodes are simply stepped over by the Read at the
            // bottom.
            while (true)
            {
                // Both the local name and the namespace are checked, because the same local name,
                // such as "fill", maps to different classes under the V and O namespaces.
                if (reader.XmlReader.LocalName == "background" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Vml.Background item = new Vml.Background(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.LocalName == "arc" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Vml.Arc item = new Vml.Arc(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.LocalName == "curve" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Vml.Curve item = new Vml.Curve(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.LocalName == "fill" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Vml.Fill item = new Vml.Fill(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.LocalName == "formulas" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Vml.FormulaSet item = new Vml.FormulaSet(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "handles" && reader.XmlReader.NamespaceURI == Namespace.V)
                {
                    Vml.HandleSet item = new Vml.HandleSet(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.LocalName == "path" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Vml.ShapePath item = new Vml.ShapePath(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.LocalName == "imagedata" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Vml.ImageFile item = new Vml.ImageFile(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.LocalName == "line" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Vml.Line item = new Vml.Line(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.LocalName == "polyline" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Vml.PolyLine item = new Vml.PolyLine(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.LocalName == "oval" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Vml.Oval item = new Vml.Oval(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.LocalName == "rect" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Vml.Rectangle item = new Vml.Rectangle(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.LocalName == "roundrect" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Vml.RoundedRectangle item = new Vml.RoundedRectangle(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.LocalName == "shadow" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Vml.Shadow item = new Vml.Shadow(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.LocalName == "shape" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Vml.Shape item = new Vml.Shape(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.LocalName == "shapetype" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Vml.ShapeTemplate item = new Vml.ShapeTemplate(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.LocalName == "stroke" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Vml.Stroke item = new Vml.Stroke(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.LocalName == "textbox" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Vml.TextBox item = new Vml.TextBox(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.LocalName == "shapetype" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Vml.Shape item = new Vml.Shape(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "imagedata" && reader.XmlReader.NamespaceURI == Namespace.V)
                {
                    Vml.Image item = new Vml.Image(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.LocalName == "bottom" && reader.XmlReader.NamespaceURI == Namespace.O && reader.XmlReader.IsStartElement())
                {
                    Vml.TextBoxBottomStroke item = new Vml.TextBoxBottomStroke(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.LocalName == "callout" && reader.XmlReader.NamespaceURI == Namespace.O && reader.XmlReader.IsStartElement())
                {
                    Vml.Callout item = new Vml.Callout(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ClientData" && reader.XmlReader.NamespaceURI == Namespace.X)
                {
                    Vml.ClientData item = new Vml.ClientData(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lock" && reader.XmlReader.NamespaceURI == Namespace.O)
                {
                    Vml.Lock item = new Vml.Lock(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.LocalName == "borderleft" && reader.XmlReader.NamespaceURI == Namespace.O && reader.XmlReader.IsStartElement())
                {
                    Vml.TextBoxInteriorStroke item = new Vml.TextBoxInteriorStroke(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.LocalName == "extrusion" && reader.XmlReader.NamespaceURI == Namespace.O && reader.XmlReader.IsStartElement())
                {
                    Vml.Extrusion item = new Vml.Extrusion(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.LocalName == "fill" && reader.XmlReader.NamespaceURI == Namespace.O && reader.XmlReader.IsStartElement())
                {
                    Vml.FillExtendedProperties item = new Vml.FillExtendedProperties(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.LocalName == "locked" && reader.XmlReader.NamespaceURI == Namespace.O && reader.XmlReader.IsStartElement())
                {
                    Vml.TextBoxLeftStroke item = new Vml.TextBoxLeftStroke(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.LocalName == "lock" && reader.XmlReader.NamespaceURI == Namespace.O && reader.XmlReader.IsStartElement())
                {
                    Vml.TextBoxRightStroke item = new Vml.TextBoxRightStroke(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.LocalName == "skew" && reader.XmlReader.NamespaceURI == Namespace.O && reader.XmlReader.IsStartElement())
                {
                    Vml.Skew item = new Vml.Skew(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.LocalName == "top" && reader.XmlReader.NamespaceURI == Namespace.O && reader.XmlReader.IsStartElement())
                {
                    Vml.TextBoxTopStroke item = new Vml.TextBoxTopStroke(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.LocalName == "OLEObject" && reader.XmlReader.NamespaceURI == Namespace.O && reader.XmlReader.IsStartElement())
                {
                    Vml.EmbeddedOleObject item = new Vml.EmbeddedOleObject(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.LocalName == "group" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Vml.Group item = new Vml.Group(reader);
                    content.Add(item);
                }
                else if (reader.XmlReader.LocalName == "control" && reader.XmlReader.NamespaceURI == Namespace.W && reader.XmlReader.IsStartElement())
                {
                    // ReadOuterXml already moves the reader to the node after the control element.
                    // Skipping the Read below with continue keeps the following sibling from being
                    // passed over unexamined. The += on a null string starts the text with the
                    // first control's markup.
                    controlXml += reader.XmlReader.ReadOuterXml();
                    continue;
                }

                // The loop ends on the closing w:object tag, or on a self-closing w:object with no
                // children. Every other node, including the end tags of children, leads to another
                // Read.
                if (reader.XmlReader.LocalName == "object" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }
                else
                {
                    reader.XmlReader.Read();
                }
            }
        }

        /// <summary>
        /// Flattens the tree into one list. Each direct VML element is followed by whatever its own
        /// GetContentElements returns, so with children that do the same, the result is a pre-order
        /// walk, for example shape, then its textbox, then the textbox's contents.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach (Vml.IVmlElement element in content)
            {
                // Each stored VML element is treated as an IContentElement here and asked for its
                // descendants.
                var e = element as IContentElement;
                contentElements.Add(e);

                foreach (IContentElement child in e.GetContentElements())
                {
                    contentElements.Add(child);
                }
            }

            return contentElements;
        }

        /// <summary>
        /// Deep-copies the content by cloning each VML element into a new list, so changes to the
        /// copy's elements do not reach the original. Strings and ints are copied by value or are
        /// immutable, so assignment is enough for them.
        /// </summary>
        public EmbeddedObject Clone()
        {
            EmbeddedObject embeddedObject = new EmbeddedObject();

            foreach (Independentsoft.Office.Vml.IVmlElement element in content)
            {
                embeddedObject.content.Add(element.Clone());
            }

            embeddedObject.height = height;
            embeddedObject.width = width;
            embeddedObject.controlXml = controlXml;

            return embeddedObject;
        }

        /// <summary>
        /// Explicit interface member that returns the strongly typed clone, so callers working with
        /// IRunContent get the same deep copy.
        /// </summary>
        IRunContent IRunContent.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Builds the markup by string concatenation. Only sizes greater than -1 go into the style,
        /// each followed by "pt". For example, width 100 and height -1 give style="width:100pt;",
        /// and all content is written before the closing tag.
        /// </summary>
        public override string ToString()
        {
            string style = "";

            if (width > -1)
            {
                style += "width:" + width.ToString() + "pt;";
            }

            if (height > -1)
            {
                style += "height:" + height.ToString() + "pt;";
            }

            // An empty style attribute is still written when both sizes are unset.
            string value = "<v:shape style=\"" + style + "\">";

            foreach (Vml.IVmlElement element in content)
            {
                // Null entries can only arrive through the writable Content list, and they are
                // skipped instead of being written.
                if (element != null)
                {
                    value += element.ToString();
                }
            }

            // Control markup is always written after all VML elements, whatever its position in
            // the source.
            if (controlXml != null)
            {
                value += controlXml;
            }

            value += "</v:shape>";

            return value;
        }

        /// <summary>
        /// The raw control XML is passed through unchanged by ToString, so whatever is set here
        /// must already be well-formed markup.
        /// </summary>
        public string ControlXml
        {
            get
            {
                return controlXml;
            }
            set
            {
                this.controlXml = value;
            }
        }

        /// <summary>
        /// Accepts any integer. Values of -1 or lower cause ToString to leave the width out, while
        /// 0 is written as "width:0pt;".
        /// </summary>
        public int Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }

        /// <summary>
        /// Same rules as Width: values of -1 or lower are left out of the style, and 0 and above
        /// are written with a "pt" suffix.
        /// </summary>
        public int Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }

        /// <summary>
        /// Returns the live internal list, so adding, removing or reordering items here directly
        /// changes what ToString, Clone and GetContentElements produce.
        /// </summary>
        public IList<Vml.IVmlElement> Content
        {
            get
            {
                return content;
            }
        }
    }
}
