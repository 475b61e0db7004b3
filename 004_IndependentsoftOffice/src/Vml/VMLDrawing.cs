/*
 * Turns the raw bytes of a VML drawing part into an ordered list of element objects, and writes
 * that list back out as markup. Parse decodes the bytes, rewrites bare <br> tags so the text is
 * well-formed XML, then walks the nodes with an InternalXmlReader. Each recognized start element
 * is handed, with the shared reader, to the constructor of its element class, and the result is
 * appended to content. Whether nested elements also become separate entries depends on how far
 * each constructor advances that shared reader. GetContentElements, Clone and ToString all read
 * the same content list in its stored order.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Holds the top-level elements of one VML drawing, in the order they appeared in the parsed
    /// markup or were added through Content.
    /// </summary>
    internal class VmlDrawing
    {
        /// <summary>
        /// Entries keep document order, and that order is the serialization order used by ToString.
        /// The list starts empty, so a drawing built with the parameterless constructor serializes
        /// to an empty &lt;xml&gt; wrapper.
        /// </summary>
        private IList<IVmlElement> content = new List<IVmlElement>();

        /// <summary>
        /// Creates a drawing with no elements; Clone uses it and then fills the copy's list
        /// directly.
        /// </summary>
        internal VmlDrawing()
        { 
        }

        /// <summary>
        /// Fills content from buffer straight away. buffer must not be null, since Parse reads
        /// buffer.Length before doing anything else.
        /// </summary>
        internal VmlDrawing(byte[] buffer, Relationship relationship)
        {
            Parse(buffer, relationship);
        }

        private void Parse(byte[] buffer, Relationship relationship)
        {
            // The whole buffer is decoded as UTF-8 text so the string replacement below can run
            // before any XML parsing.
            string vml = Encoding.UTF8.GetString(buffer, 0, buffer.Length);
            // A bare <br> is an open tag with no matching end tag, so an XML reader would reject
            // the markup; turning it into the self-closing <br/> keeps the text well-formed, e.g.
            // "a<br>b" becomes "a<br/>b". Only this exact lowercase form is matched; "<BR>" or
            // "<br >" are left unchanged.
            vml = vml.Replace("<br>", "<br/>");

            // GetByteCount gives the exact size of the re-encoded text (for example "é" counts as
            // 2 bytes), so the stream holds no trailing zero bytes after the markup.
            byte[] newBuffer = new byte[Encoding.UTF8.GetByteCount(vml)];
            Encoding.UTF8.GetBytes(vml, 0, vml.Length, newBuffer, 0);

            // The stream is disposed when the loop ends, so all reading of it has to happen inside
            // this block.
            using (MemoryStream stream = new MemoryStream(newBuffer))
            {
                // The relationship is passed into the reader, so every element constructor below
                // receives it through the reader rather than as its own argument.
                InternalXmlReader reader = new InternalXmlReader(stream, relationship);

                // Each pass advances one node. A constructor called in the previous pass may
                // already have moved the reader further, and the next Read carries on from
                // wherever it left off.
                while (reader.XmlReader.Read())
                {
                    // Nodes for which the reader's IsNonStructuralNode returns true are passed
                    // over without any dispatch.
                    if (!reader.IsNonStructuralNode())
                    {
                        // Matching uses the local name and the namespace URI, not the prefix, so
                        // any prefix bound to the VML namespace is accepted. Because the name test
                        // comes first here, an end tag such as </v:background> matches the name
                        // but fails IsStartElement and falls through every branch.
                        if (reader.XmlReader.LocalName == "background" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && reader.XmlReader.IsStartElement())
                        {
                            // The constructor receives the reader positioned on the start tag;
                            // content.Add then records the resulting element in document order.
                            Background background = new Background(reader);
                            content.Add(background);
                            // Each matched branch ends here and goes back to Read; a node that
                            // matches no branch is simply ignored.
                            continue;
                        }
                        else if (reader.XmlReader.LocalName == "arc" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && reader.XmlReader.IsStartElement())
                        {
                            Arc arc = new Arc(reader);
                            content.Add(arc);
                            continue;
                        }
                        else if (reader.XmlReader.LocalName == "curve" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && reader.XmlReader.IsStartElement())
                        {
                            Curve curve = new Curve(reader);
                            content.Add(curve);
                            continue;
                        }
                        else if (reader.XmlReader.LocalName == "fill" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && reader.XmlReader.IsStartElement())
                        {
                            // This fill is the one in the VML namespace; a fill element in the
                            // Office namespace is routed further down to FillExtendedProperties.
                            Fill fill = new Fill(reader);
                            content.Add(fill);
                            continue;
                        }
                        else if (reader.XmlReader.LocalName == "formulas" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && reader.XmlReader.IsStartElement())
                        {
                            // The VML formulas element is stored as a FormulaSet object.
                            FormulaSet formulaSet = new FormulaSet(reader);
                            content.Add(formulaSet);
                            continue;
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "handles" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                        {
                            // Here IsStartElement is tested before the name, unlike most branches;
                            // the element is stored as a HandleSet.
                            HandleSet handleSet = new HandleSet(reader);
                            content.Add(handleSet);
                            continue;
                        }
                        else if (reader.XmlReader.LocalName == "path" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && reader.XmlReader.IsStartElement())
                        {
                            // The VML path element is stored as a ShapePath object.
                            ShapePath path = new ShapePath(reader);
                            content.Add(path);
                            continue;
                        }
                        else if (reader.XmlReader.LocalName == "image" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && reader.XmlReader.IsStartElement())
                        {
                            // The VML image element maps to ImageFile, while imagedata further
                            // down maps to Image.
                            ImageFile imageFile = new ImageFile(reader);
                            content.Add(imageFile);
                            continue;
                        }
                        else if (reader.XmlReader.LocalName == "line" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && reader.XmlReader.IsStartElement())
                        {
                            Line line = new Line(reader);
                            content.Add(line);
                            continue;
                        }
                        else if (reader.XmlReader.LocalName == "polyline" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && reader.XmlReader.IsStartElement())
                        {
                            PolyLine polyLine = new PolyLine(reader);
                            content.Add(polyLine);
                            continue;
                        }
                        else if (reader.XmlReader.LocalName == "oval" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && reader.XmlReader.IsStartElement())
                        {
                            Oval oval = new Oval(reader);
                            content.Add(oval);
                            continue;
                        }
                        else if (reader.XmlReader.LocalName == "rect" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && reader.XmlReader.IsStartElement())
                        {
                            Rectangle rectangle = new Rectangle(reader);
                            content.Add(rectangle);
                            continue;
                        }                    
                        else if (reader.XmlReader.LocalName == "roundrect" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && reader.XmlReader.IsStartElement())
                        {
                            RoundedRectangle roundedRectangle = new RoundedRectangle(reader);
                            content.Add(roundedRectangle);
                            continue;
                        }
                        else if (reader.XmlReader.LocalName == "shadow" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && reader.XmlReader.IsStartElement())
                        {
                            Shadow shadow = new Shadow(reader);
                            content.Add(shadow);
                            continue;
                        }
                        else if (reader.XmlReader.LocalName == "shape" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && reader.XmlReader.IsStartElement())
                        {
                            // A shape element becomes a Shape, and shapetype just below becomes a
                            // ShapeTemplate; the two are kept as separate entries in content.
                            Shape shape = new Shape(reader);
                            content.Add(shape);
                            continue;
                        }
                        else if (reader.XmlReader.LocalName == "shapetype" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && reader.XmlReader.IsStartElement())
                        {
                            ShapeTemplate shapeTemplate = new ShapeTemplate(reader);
                            content.Add(shapeTemplate);
                            continue;
                        }
                        else if (reader.XmlReader.LocalName == "shapelayout" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office" && reader.XmlReader.IsStartElement())
                        {
                            // shapelayout is matched in the Office namespace, not the VML one.
                            ShapeLayout shapeLayout = new ShapeLayout(reader);
                            content.Add(shapeLayout);
                            continue;
                        }
                        else if (reader.XmlReader.LocalName == "stroke" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && reader.XmlReader.IsStartElement())
                        {
                            // The VML stroke element is stored as a Stroke object.
                            Stroke stroke = new Stroke(reader);
                            content.Add(stroke);
                            continue;
                        }
                        else if (reader.XmlReader.LocalName == "textbox" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && reader.XmlReader.IsStartElement())
                        {
                            TextBox textbox = new TextBox(reader);
                            content.Add(textbox);
                            continue;
                        }                   
                        else if (reader.XmlReader.LocalName == "textpath" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && reader.XmlReader.IsStartElement())
                        {
                            TextPath textPath = new TextPath(reader);
                            content.Add(textPath);
                            continue;
                        }                
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "imagedata" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                        {
                            // imagedata in the VML namespace is stored as an Image object.
                            Image image = new Image(reader);
                            content.Add(image);
                            continue;
                        }
                        else if (reader.XmlReader.LocalName == "bottom" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office" && reader.XmlReader.IsStartElement())
                        {
                            // bottom, column, left, right and top in the Office namespace each map
                            // to their own text box stroke class.
                            TextBoxBottomStroke bottomStroke = new TextBoxBottomStroke(reader);
                            content.Add(bottomStroke);
                            continue;
                        }
                        else if (reader.XmlReader.LocalName == "callout" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office" && reader.XmlReader.IsStartElement())
                        {
                            Callout callout = new Callout(reader);
                            content.Add(callout);
                            continue;
                        }
                        else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lock" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                        {
                            // Here too IsStartElement is tested before the name; the Office lock
                            // element becomes a Lock.
                            Lock shapeLock = new Lock(reader);
                            content.Add(shapeLock);
                            continue;
                        }                    
                        else if (reader.XmlReader.LocalName == "column" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office" && reader.XmlReader.IsStartElement())
                        {
                            TextBoxInteriorStroke textBoxInteriorStroke = new TextBoxInteriorStroke(reader);
                            content.Add(textBoxInteriorStroke);
                            continue;
                        }
                        else if (reader.XmlReader.LocalName == "extrusion" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office" && reader.XmlReader.IsStartElement())
                        {
                            Extrusion extrusion = new Extrusion(reader);
                            content.Add(extrusion);
                            continue;
                        }
                        else if (reader.XmlReader.LocalName == "fill" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office" && reader.XmlReader.IsStartElement())
                        {
                            // Same local name as the VML fill above; only the Office namespace URI
                            // sends it here.
                            FillExtendedProperties fillExtendedProperties = new FillExtendedProperties(reader);
                            content.Add(fillExtendedProperties);
                            continue;
                        }
                        else if (reader.XmlReader.LocalName == "left" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office" && reader.XmlReader.IsStartElement())
                        {
                            TextBoxLeftStroke textBoxLeftStroke = new TextBoxLeftStroke(reader);
                            content.Add(textBoxLeftStroke);
                            continue;
                        }
                        else if (reader.XmlReader.LocalName == "right" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office" && reader.XmlReader.IsStartElement())
                        {
                            TextBoxRightStroke textBoxRightStroke = new TextBoxRightStroke(reader);
                            content.Add(textBoxRightStroke);
                            continue;
                        }
                        else if (reader.XmlReader.LocalName == "skew" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office" && reader.XmlReader.IsStartElement())
                        {
                            Skew skew = new Skew(reader);
                            content.Add(skew);
                            continue;
                        }
                        else if (reader.XmlReader.LocalName == "top" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office" && reader.XmlReader.IsStartElement())
                        {
                            TextBoxTopStroke topStroke = new TextBoxTopStroke(reader);
                            content.Add(topStroke);
                            continue;
                        }
                        else if (reader.XmlReader.LocalName == "OLEObject" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office" && reader.XmlReader.IsStartElement())
                        {
                            // The name comparison is case-sensitive, so only "OLEObject" exactly
                            // is matched.
                            EmbeddedOleObject embeddedOleObject = new EmbeddedOleObject(reader);
                            content.Add(embeddedOleObject);
                            continue;
                        }
                        else if (reader.XmlReader.LocalName == "group" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && reader.XmlReader.IsStartElement())
                        {
                            // A VML group element is stored as a single Group entry like every
                            // other matched element.
                            Group group = new Group(reader);
                            content.Add(group);
                            continue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a flat list in which each top-level element is followed by the elements its own
        /// GetContentElements returns. For example, content [A, D], where A reports children [B,
        /// C], yields [A, B, C, D]. Each entry in content must also implement IContentElement,
        /// because the foreach casts every item and throws InvalidCastException otherwise.
        /// </summary>
        internal IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach (IContentElement element in content)
            {
                contentElements.Add(element);

                // Only what each element's GetContentElements returns is added here; whether that
                // includes deeper descendants is decided by the element itself.
                foreach (IContentElement childElement in element.GetContentElements())
                {
                    contentElements.Add(childElement);
                }
            }

            return contentElements;
        }
     
        /// <summary>
        /// Builds a new drawing whose list holds the Clone of each element in the same order. How
        /// deep each copy goes is decided by each element's Clone implementation.
        /// </summary>
        internal VmlDrawing Clone()
        {
            VmlDrawing drawing = new VmlDrawing();

            foreach (IVmlElement element in content)
            {
                // The copy's list is filled directly through the private field, which avoids
                // running Parse again.
                drawing.content.Add(element.Clone());
            }

            return drawing;
        }

        /// <summary>
        /// Wraps the serialized elements in an &lt;xml&gt; root that declares the v, o, x, w10 and
        /// r prefixes, so element output that uses those prefixes is namespace-bound. With no
        /// elements the result is the opening tag followed directly by "&lt;/xml&gt;".
        /// </summary>
        public override string ToString()
        {
            string xml = @"<xml xmlns:v=""urn:schemas-microsoft-com:vml"" xmlns:o=""urn:schemas-microsoft-com:office:office"" xmlns:x=""urn:schemas-microsoft-com:office:excel"" xmlns:w10=""urn:schemas-microsoft-com:office:word"" xmlns:r=""http://schemas.openxmlformats.org/officeDocument/2006/relationships"">";
            for (int i = 0; i < content.Count; i++)
            {
                // Null entries, which can come in through the Content list, are skipped instead of
                // being serialized.
                if (content[i] != null)
                {
                    // Elements are appended in list order, so the output keeps the order in which
                    // they were parsed or added.
                    xml += content[i].ToString();
                }
            }
            xml += "</xml>";
            return xml;
        }

        /// <summary>
        /// Returns the live list and not a copy, so changes made through it are seen by ToString,
        /// Clone and GetContentElements.
        /// </summary>
        internal IList<IVmlElement> Content
        {
            get { return this.content; }
        }
    }
}
