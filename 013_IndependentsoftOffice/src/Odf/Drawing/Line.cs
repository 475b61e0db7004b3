/*
 * Models an ODF draw:line element. Its attributes and children are read from an OdfReader
 * positioned on the start tag, held in memory, and written back as an XML string by ToString.
 * Coordinates, sizes and names stay as raw strings. Z-index, anchor type and anchor page number
 * are converted to typed values and written only when they differ from their unset values.
 * Paragraphs and lists, script event listeners and glue points go into three lists that the
 * properties return directly, so anything a caller adds to them shows up in ToString output; Clone
 * copies each child through the child's own Clone.
 */
using Independentsoft.Office.Odf.Styles;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Odf.Drawing
{
    /// <summary>
    /// Represents a simple drawn line.
    /// </summary>
    public class Line : Shape
    {
        /// <summary>
        /// Endpoint coordinates are kept as the raw attribute text, unit included (for example
        /// "2cm"). A null value means ToString leaves that attribute out.
        /// </summary>
        string x1;
        string y1;
        string x2;
        string y2;
        /// <summary>
        /// None marks an unset anchor, and while it holds, ToString writes no text:anchor-type
        /// attribute.
        /// </summary>
        AnchorType anchorType = AnchorType.None;
        /// <summary>
        /// Zero means unset. ToString writes the attribute only when the value is above 0, so
        /// negative values are dropped from output as well.
        /// </summary>
        int anchorPageNumber;
        /// <summary>
        /// The three child lists are created with the object and never reassigned, so every call to
        /// the matching property returns the same live list.
        /// </summary>
        IList<IEventListener> eventListeners = new List<IEventListener>();
        IList<GluePoint> gluePoints = new List<GluePoint>();
        /// <summary>
        /// Holds paragraphs, lists and any other IDrawText children in the order they were read or
        /// added; ToString writes them after the glue points.
        /// </summary>
        IList<IDrawText> drawTexts = new List<IDrawText>();

        /// <summary>
        /// Creates a new line.
        /// </summary>
        public Line()
        {
        }

        /// <summary>
        /// The reader must sit on the draw:line start tag, because Parse takes the attributes from
        /// the current node before walking the children.
        /// </summary>
        internal Line(OdfReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Adds a list element to the line.
        /// </summary>
        /// <param name="list">A list element</param>
        public void Add(List list)
        {
            // All three Add overloads append to the same list that the Content property returns.
            drawTexts.Add(list);
        }

        /// <summary>
        /// Adds a paragraph element to the line.
        /// </summary>
        /// <param name="paragraph">A paragraph element</param>
        public void Add(Paragraph paragraph)
        {
            drawTexts.Add(paragraph);
        }

        /// <summary>
        /// Adds a draw text element to the line.
        /// </summary>
        /// <param name="drawText">A draw text element</param>
        public void Add(IDrawText drawText)
        {
            drawTexts.Add(drawText);
        }

        /// <summary>
        /// Reads attributes first and then consumes child nodes until the end of this draw:line,
        /// leaving the reader on its end tag or on the empty element itself.
        /// </summary>
        void Parse(OdfReader reader)
        {
            // Name, style and layer come from the draw namespace and the size and endpoints come from
            // the svg namespace. All of them are kept as raw strings, units included, so they
            // round-trip without conversion.
            name = reader.Reader.GetAttribute("name", PrefixTable.GetNamespace("draw", OdfVersion.Odf12));
            // The text style name is read here but written after draw:style-name in ToString, so
            // attribute order can change on a round trip.
            textStyleName = reader.Reader.GetAttribute("text-style-name", PrefixTable.GetNamespace("draw", OdfVersion.Odf12));
            width = reader.Reader.GetAttribute("width", PrefixTable.GetNamespace("svg", OdfVersion.Odf12));
            height = reader.Reader.GetAttribute("height", PrefixTable.GetNamespace("svg", OdfVersion.Odf12));
            layer = reader.Reader.GetAttribute("layer", PrefixTable.GetNamespace("draw", OdfVersion.Odf12));
            styleName = reader.Reader.GetAttribute("style-name", PrefixTable.GetNamespace("draw", OdfVersion.Odf12));

            x1 = reader.Reader.GetAttribute("x1", PrefixTable.GetNamespace("svg", OdfVersion.Odf12));
            y1 = reader.Reader.GetAttribute("y1", PrefixTable.GetNamespace("svg", OdfVersion.Odf12));
            x2 = reader.Reader.GetAttribute("x2", PrefixTable.GetNamespace("svg", OdfVersion.Odf12));
            y2 = reader.Reader.GetAttribute("y2", PrefixTable.GetNamespace("svg", OdfVersion.Odf12));

            // These three are read as strings first because they need conversion, and GetAttribute
            // returns null when an attribute is absent.
            string parserZindexValue = reader.Reader.GetAttribute("z-index", PrefixTable.GetNamespace("draw", OdfVersion.Odf12));
            string parserAnchorTypeValue = reader.Reader.GetAttribute("anchor-type", PrefixTable.GetNamespace("text", OdfVersion.Odf12));
            string parserAnchorPageNumberValue = reader.Reader.GetAttribute("anchor-page-number", PrefixTable.GetNamespace("text", OdfVersion.Odf12));
          
            // A missing or empty z-index leaves zindex at the value it already held.
            if (parserZindexValue != null && parserZindexValue.Length > 0)
            {
                zindex = DittoTransformer.ParseInt(parserZindexValue);
            }

            // A missing anchor type leaves anchorType at None, so ToString omits it again on
            // output.
            if (parserAnchorTypeValue != null && parserAnchorTypeValue.Length > 0)
            {
                anchorType = AnchorTypeHelper.Parse(parserAnchorTypeValue);
            }

            // A missing page number leaves anchorPageNumber at 0, which ToString also treats as
            // unset.
            if (parserAnchorPageNumberValue != null && parserAnchorPageNumberValue.Length > 0)
            {
                anchorPageNumber = DittoTransformer.ParseInt(parserAnchorPageNumberValue);
            }

            // The loop stops on the draw:line end tag or on an empty draw:line element. For an
            // input like <draw:line svg:x1="0cm"/> it exits at once, without reading past the
            // element.
            while (!(reader.Reader.LocalName == "line" && reader.Reader.NamespaceURI == PrefixTable.GetNamespace("draw", OdfVersion.Odf12) &&
                 (reader.Reader.NodeType == XmlNodeType.EndElement || reader.Reader.IsEmptyElement)))
            {
                // Each recognised child is built from the same shared reader; anything
                // unrecognised is simply stepped over by the Read at the end of the loop.
                if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "p" && reader.Reader.NamespaceURI == PrefixTable.GetNamespace("text", OdfVersion.Odf12))
                {
                    Paragraph item = new Paragraph(reader);
                    drawTexts.Add(item);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "list" && reader.Reader.NamespaceURI == PrefixTable.GetNamespace("text", OdfVersion.Odf12))
                {
                    List item = new List(reader);
                    drawTexts.Add(item);
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "event-listeners" && reader.Reader.NamespaceURI == PrefixTable.GetNamespace("office", OdfVersion.Odf12))
                {
                    // The inner loop runs until the office:event-listeners end tag, or stops at
                    // once if the wrapper is empty. Only script:script children become listeners;
                    // other listener kinds are skipped.
                    while (!(reader.Reader.NodeType == XmlNodeType.EndElement && reader.Reader.LocalName == "event-listeners" && reader.Reader.NamespaceURI == PrefixTable.GetNamespace("office", OdfVersion.Odf12)) &&
                        !(reader.Reader.IsEmptyElement && reader.Reader.LocalName == "event-listeners" && reader.Reader.NamespaceURI == PrefixTable.GetNamespace("office", OdfVersion.Odf12)))
                    {

                        if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "script" && reader.Reader.NamespaceURI == PrefixTable.GetNamespace("script", OdfVersion.Odf12))
                        {
                            ScriptEventListener item = new ScriptEventListener(reader);
                            eventListeners.Add(item);
                        }

                        // Advances inside the wrapper. After the inner loop ends, the outer Read
                        // moves past the wrapper's end tag.
                        reader.Reader.Read();
                    }
                }
                else if (reader.Reader.IsStartElement() && reader.Reader.LocalName == "glue-point" && reader.Reader.NamespaceURI == PrefixTable.GetNamespace("draw", OdfVersion.Odf12))
                {
                    GluePoint item = new GluePoint(reader);
                    gluePoints.Add(item);
                }

                // Moves the reader one node per pass; without this step the loop would examine the
                // same node forever.
                reader.Reader.Read();
            }
        }

        /// <summary>
        /// Gets content elements from the document.
        /// </summary>
        /// <returns>An element array</returns>
        public override IList<IContentElement> GetContentElements()
        {
            // Flattens the content depth-first: each draw text is followed by the elements its own
            // GetContentElements returns. For example, one paragraph that reports two inner
            // elements yields three entries.
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach (IDrawText item in drawTexts)
            {
                // As a side effect, every enumerated text gets this line as its parent, including
                // texts added through Add or the Content list.
                item.SetParent(this);
                contentElements.Add(item);

                foreach (IContentElement textElement in item.GetContentElements())
                {
                    contentElements.Add(textElement);
                }
            }

            return contentElements;
        }

        /// <summary>
        /// Gets the parent of this element. This could be a cell, a text box, a table or the document body.
        /// </summary>
        /// <returns>A content element</returns>
        public override IContentElement GetParent()
        {
            // Returns the inherited parent field as it stands; this class never assigns it.
            return parent;
        }

        /// <summary>
        /// Returns a deep copy of this line object.
        /// </summary>
        /// <returns>A line object</returns>
        public Line Clone()
        {
            // The new line starts with its own empty lists, so the clone shares no collections
            // with this object. The string fields can be shared as-is because strings are
            // immutable.
            Line line = new Line();
            line.anchorType = anchorType;
            line.anchorPageNumber = anchorPageNumber;

            foreach (IDrawText item in drawTexts)
            {
                line.drawTexts.Add(item.Clone());
            }

            foreach (IEventListener item in eventListeners)
            {
                line.eventListeners.Add(item.Clone());
            }

            foreach (GluePoint item in gluePoints)
            {
                line.gluePoints.Add(item.Clone());
            }

            line.name = name;
            line.width = width;
            line.zindex = zindex;
            line.height = height;
            line.layer = layer;
            line.styleName = styleName;

            line.textStyleName = textStyleName;

            line.x1 = x1;
            line.y1 = y1;
            line.x2 = x2;
            line.y2 = y2;
            return line;
        }

        internal override Shape InternalClone()
        {
            // Routes the base-class clone hook to the typed Clone, so the copy is a full Line.
            return Clone();
        }

        /// <summary>
        /// Returns the string representation of the line.
        /// </summary>
        /// <returns>XML data string</returns>
        public override string ToString()
        {
            // Each attribute is appended with a leading space. String values pass through
            // DittoTransformer.Encode; numbers and the anchor type are written without encoding.
            string parserAttributeText = "";

            if (name != null)
            {
                parserAttributeText = parserAttributeText + " " + "draw:name=\"" + DittoTransformer.Encode(name) + "\"";
            }

            if (styleName != null)
            {
                parserAttributeText = parserAttributeText + " " + "draw:style-name=\"" + DittoTransformer.Encode(styleName) + "\"";
            }

            if (textStyleName != null)
            {
                parserAttributeText = parserAttributeText + " " + "draw:text-style-name=\"" + DittoTransformer.Encode(textStyleName) + "\"";
            }

            if (width != null)
            {
                parserAttributeText = parserAttributeText + " " + "svg:width=\"" + DittoTransformer.Encode(width) + "\"";
            }

            if (height != null)
            {
                parserAttributeText = parserAttributeText + " " + "svg:height=\"" + DittoTransformer.Encode(height) + "\"";
            }

            // The test is above -1, so a z-index of 0 is still written.
            if (zindex > -1)
            {
                parserAttributeText = parserAttributeText + " " + "draw:z-index=\"" + zindex.ToString() + "\"";
            }

            if (layer != null)
            {
                parserAttributeText = parserAttributeText + " " + "draw:layer=\"" + DittoTransformer.Encode(layer) + "\"";
            }

            if (x1 != null)
            {
                parserAttributeText = parserAttributeText + " " + "svg:x1=\"" + DittoTransformer.Encode(x1) + "\"";
            }

            if (y1 != null)
            {
                parserAttributeText = parserAttributeText + " " + "svg:y1=\"" + DittoTransformer.Encode(y1) + "\"";
            }

            if (x2 != null)
            {
                parserAttributeText = parserAttributeText + " " + "svg:x2=\"" + DittoTransformer.Encode(x2) + "\"";
            }

            if (y2 != null)
            {
                parserAttributeText = parserAttributeText + " " + "svg:y2=\"" + DittoTransformer.Encode(y2) + "\"";
            }

            if (anchorType != AnchorType.None)
            {
                parserAttributeText = parserAttributeText + " " + "text:anchor-type=\"" + AnchorTypeHelper.ToOdfString(anchorType) + "\"";
            }

            if (anchorPageNumber > 0)
            {
                // For example, an anchorPageNumber of 3 produces text:anchor-page-number="3".
                parserAttributeText = parserAttributeText + " " + "text:anchor-page-number=\"" + anchorPageNumber.ToString() + "\"";
            }

            // An explicit start tag and end tag are always written, even with no children, giving
            // <draw:line ...></draw:line> rather than a self-closing element.
            string s = "<draw:line" + parserAttributeText + ">";

            // The office:event-listeners wrapper is emitted only when at least one listener
            // exists.
            if (eventListeners.Count > 0)
            {
                s += "<office:event-listeners>";

                for (int i = 0; i < eventListeners.Count; i++)
                {
                    s += eventListeners[i].ToString();
                }
                s += "</office:event-listeners>";
            }

            // Output order is fixed as listeners, then glue points, then texts, whatever order
            // they had in the source.
            for (int i = 0; i < gluePoints.Count; i++)
            {
                s += gluePoints[i].ToString();
            }

            for (int i = 0; i < drawTexts.Count; i++)
            {
                s += drawTexts[i].ToString();
            }

            s += "</draw:line>";

            return s;
        }

        /// <summary>
        /// Gets the content of this line.
        /// </summary>
        public IList<IDrawText> Content
        {
            // Returns the live list, so edits made through it change what ToString and Clone
            // produce.
            get { return drawTexts; }
        }

        /// <summary>
        /// Gets a collection of event listeners on this line.
        /// </summary>
        public IList<IEventListener> EventListeners
        {
            get { return eventListeners; }
        }

        /// <summary>
        /// Gets a collection of glue points on this line.
        /// </summary>
        public IList<GluePoint> GluePoints
        {
            get { return gluePoints; }
        }

        /// <summary>
        /// Gets or sets the start x-coordinate of this line.
        /// </summary>
        public string X1
        {
            // No format check is done; the value is written back exactly as set, apart from
            // encoding.
            get { return x1; }
            set { x1 = value; }
        }

        /// <summary>
        /// Gets or sets the start y-coordinate of this line.
        /// </summary>
        public string Y1
        {
            get { return y1; }
            set { y1 = value; }
        }

        /// <summary>
        /// Gets or sets the end x-coordinate of this line.
        /// </summary>
        public string X2
        {
            get { return x2; }
            set { x2 = value; }
        }

        /// <summary>
        /// Gets or sets the end y-coordinate of this line.
        /// </summary>
        public string Y2
        {
            get { return y2; }
            set { y2 = value; }
        }

        /// <summary>
        /// Gets or sets the anchor type of this line.
        /// </summary>
        public AnchorType AnchorType
        {
            get { return anchorType; }
            // Setting this to None removes text:anchor-type from the output.
            set { anchorType = value; }
        }

        /// <summary>
        /// Gets or sets the anchor page number of this line.
        /// </summary>
        public int AnchorPageNumber
        {
            get { return anchorPageNumber; }
            // Values of 0 or below are kept in memory but are not written by ToString.
            set { anchorPageNumber = value; }
        }
    }
}
