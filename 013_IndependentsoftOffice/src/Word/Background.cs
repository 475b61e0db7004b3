/*
 * Models the Word document background element. It reads the element's color and theme attributes
 * and any VML drawing children from an XML reader, keeps them in fields, and writes them back as
 * w:background markup. The internal constructor runs ParseAttributes on the reader's current
 * element and then ParseElements, which walks forward to the end of w:background. Clone copies the
 * scalar fields and clones each child element. ToString writes attributes only for values that
 * differ from their unset defaults, followed by the children in list order.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Collections;
using Independentsoft.Office.Vml;

namespace Independentsoft.Office.Word
{
    public class Background
    {
        /// <summary>
        /// Null means no w:color attribute is written. Parsing fills it only from values longer
        /// than five characters.
        /// </summary>
        private string color;
        /// <summary>
        /// None is the unset state, and ToString leaves out w:themeColor while it holds None.
        /// </summary>
        private ThemeColor themeColor = ThemeColor.None;
        /// <summary>
        /// -1 marks an absent shade. Parsing stores 0–255 decoded from two hex digits. ToString
        /// writes only values in 0–255, so any other value set through ThemeShade is dropped on
        /// output.
        /// </summary>
        private int themeShade = -1;
        /// <summary>
        /// Same sentinel and range rule as themeShade, applied to w:themeTint.
        /// </summary>
        private int themeTint = -1;
        /// <summary>
        /// Child VML and Office elements in document order. ToString writes them in this order and
        /// Clone copies them one by one.
        /// </summary>
        private IList<IVmlElement> content = new List<IVmlElement>();

        /// <summary>
        /// Creates an empty background with no color, no theme values and no children.
        /// </summary>
        public Background()
        {

        }
        /// <summary>
        /// The reader must be positioned on the w:background start element. Attributes are read
        /// first because GetAttribute looks at the current node, and ParseElements then moves the
        /// reader away from it.
        /// </summary>
        internal Background(InternalXmlReader reader)
        {
            ParseAttributes(reader);
            ParseElements(reader);
        }
        private void ParseAttributes(InternalXmlReader reader)
        {
            // Attributes are looked up in the W namespace only. An attribute of the same name
            // without that namespace returns null here and leaves the default in place.
            string colorValue = reader.XmlReader.GetAttribute("color", Namespace.W);
            string themeColorValue = reader.XmlReader.GetAttribute("themeColor", Namespace.W);
            string themeShadeValue = reader.XmlReader.GetAttribute("themeShade", Namespace.W);
            string themeTintValue = reader.XmlReader.GetAttribute("themeTint", Namespace.W);

            // A null value or one of five or fewer characters keeps color null, so it round-trips
            // as no attribute.
            if (colorValue != null && colorValue.Length > 5)
            {
                color = colorValue;
            }

            if (themeColorValue != null && themeColorValue.Length > 0)
            {
                // Utils.GetThemeColor maps the string to the enum. A missing or empty attribute
                // leaves None.
                themeColor = Utils.GetThemeColor(themeColorValue);
            }

            // Only exact two-character values are decoded, base 16: "bf" gives 191 and "0a" gives
            // 10. Any other length leaves -1. A two-character value that is not hex makes
            // Convert.ToInt32 throw FormatException.
            if (themeShadeValue != null && themeShadeValue.Length == 2)
            {
                themeShade = Convert.ToInt32(themeShadeValue, 16);
            }

            if (themeTintValue != null && themeTintValue.Length == 2)
            {
                themeTint = Convert.ToInt32(themeTintValue, 16);
            }
        }
        /// <summary>
        /// Scans nodes forward from the current position. Each pass tests the current node against
        /// the child names and builds the matching element, then tests for the end of w:background,
        /// and otherwise reads one node. Unrecognized nodes are passed over by that single Read, so
        /// their descendants are still visited, and recognized elements nested inside them are
        /// collected too.
        /// </summary>
        private void ParseElements(InternalXmlReader reader)
        {
            while (true)
            {
                // Names and namespaces are compared with ordinal string equality. IsStartElement
                // is required so that end tags of children are not taken for new children. The
                // first branch whose name and namespace both match builds the element.
                if (reader.XmlReader.LocalName == "background" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    // Each child constructor receives the shared reader and reads its element from
                    // the reader's current position.
                    Independentsoft.Office.Vml.Background background = new Independentsoft.Office.Vml.Background(reader);
                    content.Add(background);
                }
                else if (reader.XmlReader.LocalName == "arc" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.Arc arc = new Independentsoft.Office.Vml.Arc(reader);
                    content.Add(arc);
                }
                else if (reader.XmlReader.LocalName == "curve" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.Curve curve = new Independentsoft.Office.Vml.Curve(reader);
                    content.Add(curve);
                }
                else if (reader.XmlReader.LocalName == "fill" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.Fill fill = new Independentsoft.Office.Vml.Fill(reader);
                    content.Add(fill);
                }
                else if (reader.XmlReader.LocalName == "f" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.FormulaSet formulaSet = new Independentsoft.Office.Vml.FormulaSet(reader);
                    content.Add(formulaSet);
                }
                else if (reader.XmlReader.LocalName == "formulas" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.HandleSet handleSet = new Independentsoft.Office.Vml.HandleSet(reader);
                    content.Add(handleSet);
                }
                else if (reader.XmlReader.LocalName == "path" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.ShapePath shapePath = new Independentsoft.Office.Vml.ShapePath(reader);
                    content.Add(shapePath);
                }
                else if (reader.XmlReader.LocalName == "imagedata" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.ImageFile imageFile = new Independentsoft.Office.Vml.ImageFile(reader);
                    content.Add(imageFile);
                }
                else if (reader.XmlReader.LocalName == "line" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.Line line = new Independentsoft.Office.Vml.Line(reader);
                    content.Add(line);
                }
                else if (reader.XmlReader.LocalName == "polyline" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.PolyLine polyLine = new Independentsoft.Office.Vml.PolyLine(reader);
                    content.Add(polyLine);
                }
                else if (reader.XmlReader.LocalName == "oval" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.Oval oval = new Independentsoft.Office.Vml.Oval(reader);
                    content.Add(oval);
                }
                else if (reader.XmlReader.LocalName == "rect" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.Rectangle rectangle = new Independentsoft.Office.Vml.Rectangle(reader);
                    content.Add(rectangle);
                }
                else if (reader.XmlReader.LocalName == "roundrect" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.RoundedRectangle roundedRectangle = new Independentsoft.Office.Vml.RoundedRectangle(reader);
                    content.Add(roundedRectangle);
                }
                else if (reader.XmlReader.LocalName == "shadow" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.Shadow shadow = new Independentsoft.Office.Vml.Shadow(reader);
                    content.Add(shadow);
                }
                else if (reader.XmlReader.LocalName == "shape" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.Shape shape = new Independentsoft.Office.Vml.Shape(reader);
                    content.Add(shape);
                }
                else if (reader.XmlReader.LocalName == "shapetemplate" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.ShapeTemplate shapeTemplate = new Independentsoft.Office.Vml.ShapeTemplate(reader);
                    content.Add(shapeTemplate);
                }
                else if (reader.XmlReader.LocalName == "stroke" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.Stroke stroke = new Independentsoft.Office.Vml.Stroke(reader);
                    content.Add(stroke);
                }
                else if (reader.XmlReader.LocalName == "textbox" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.TextBox textBox = new Independentsoft.Office.Vml.TextBox(reader);
                    content.Add(textBox);
                }
                else if (reader.XmlReader.LocalName == "path" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.Shape path = new Independentsoft.Office.Vml.Shape(reader);
                    content.Add(path);
                }
                else if (reader.XmlReader.LocalName == "shape" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.Image image = new Independentsoft.Office.Vml.Image(reader);
                    content.Add(image);
                }
                else if (reader.XmlReader.LocalName == "bottom" && reader.XmlReader.NamespaceURI == Namespace.O && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.TextBoxBottomStroke textboxBottomStroke = new Independentsoft.Office.Vml.TextBoxBottomStroke(reader);
                    content.Add(textboxBottomStroke);
                }
                else if (reader.XmlReader.LocalName == "callout" && reader.XmlReader.NamespaceURI == Namespace.O && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.Callout callout = new Independentsoft.Office.Vml.Callout(reader);
                    content.Add(callout);
                }
                else if (reader.XmlReader.LocalName == "ClientData" && reader.XmlReader.NamespaceURI == Namespace.X && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.ClientData clientData = new Independentsoft.Office.Vml.ClientData(reader);
                    content.Add(clientData);
                }
                else if (reader.XmlReader.LocalName == "lock" && reader.XmlReader.NamespaceURI == Namespace.O && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.Lock vmlLock = new Independentsoft.Office.Vml.Lock(reader);
                    content.Add(vmlLock);
                }
                else if (reader.XmlReader.LocalName == "right" && reader.XmlReader.NamespaceURI == Namespace.O && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.TextBoxInteriorStroke textboxInteriorStroke = new Independentsoft.Office.Vml.TextBoxInteriorStroke(reader);
                    content.Add(textboxInteriorStroke);
                }
                else if (reader.XmlReader.LocalName == "extrusion" && reader.XmlReader.NamespaceURI == Namespace.O && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.Extrusion extrusion = new Independentsoft.Office.Vml.Extrusion(reader);
                    content.Add(extrusion);
                }
                else if (reader.XmlReader.LocalName == "fill" && reader.XmlReader.NamespaceURI == Namespace.O && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.FillExtendedProperties fillExtendedProperties = new Independentsoft.Office.Vml.FillExtendedProperties(reader);
                    content.Add(fillExtendedProperties);
                }
                else if (reader.XmlReader.LocalName == "left" && reader.XmlReader.NamespaceURI == Namespace.O && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.TextBoxLeftStroke textboxLeftStroke = new Independentsoft.Office.Vml.TextBoxLeftStroke(reader);
                    content.Add(textboxLeftStroke);
                }
                else if (reader.XmlReader.LocalName == "right" && reader.XmlReader.NamespaceURI == Namespace.O && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.TextBoxRightStroke textboxRightStroke = new Independentsoft.Office.Vml.TextBoxRightStroke(reader);
                    content.Add(textboxRightStroke);
                }
                else if (reader.XmlReader.LocalName == "skew" && reader.XmlReader.NamespaceURI == Namespace.O && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.Skew skew = new Independentsoft.Office.Vml.Skew(reader);
                    content.Add(skew);
                }
                else if (reader.XmlReader.LocalName == "top" && reader.XmlReader.NamespaceURI == Namespace.O && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.TextBoxTopStroke textboxTopStroke = new Independentsoft.Office.Vml.TextBoxTopStroke(reader);
                    content.Add(textboxTopStroke);
                }
                else if (reader.XmlReader.LocalName == "OLEObject" && reader.XmlReader.NamespaceURI == Namespace.O && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.EmbeddedOleObject embeddedOleObject = new Independentsoft.Office.Vml.EmbeddedOleObject(reader);
                    content.Add(embeddedOleObject);
                }
                else if (reader.XmlReader.LocalName == "group" && reader.XmlReader.NamespaceURI == Namespace.V && reader.XmlReader.IsStartElement())
                {
                    Independentsoft.Office.Vml.Group group = new Independentsoft.Office.Vml.Group(reader);
                    content.Add(group);
                }

                // The stop test uses the W namespace, so a nested v:background does not end the
                // loop. For a self-closing <w:background/>, the start node itself has
                // IsEmptyElement true, so the loop breaks on its first pass. The reader is left on
                // that node, not past it.
                if (reader.XmlReader.LocalName == "background" && reader.XmlReader.NamespaceURI == Namespace.W && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Advances one node after a handled or skipped node. Whatever position a child
                // constructor leaves the shared reader at is where this Read continues from.
                reader.XmlReader.Read();
            }
        }
        /// <summary>
        /// Returns an independent copy. The scalar fields are copied by value, each child is
        /// replaced by its own Clone result, and the copy gets a new list, so editing the copy's
        /// Content does not change this instance's list.
        /// </summary>
        public Background Clone()
        {
            Background copy = new Background();
            copy.color = color;

            foreach (IVmlElement element in content)
            {
                copy.content.Add(element.Clone());
            }

            copy.themeColor = themeColor;
            copy.themeShade = themeShade;
            copy.themeTint = themeTint;

            return copy;
        }

        /// <summary>
        /// Builds the markup by string concatenation. With every field at its default and no
        /// children, the result is &lt;w:background&gt;&lt;/w:background&gt;, because the end tag
        /// is always written separately, even with no children.
        /// </summary>
        public override string ToString()
        {
            string value = "<w:background";

            if(color != null)
            {
                // Only the color passes through Util.EncodeXml. The theme color string is inserted
                // as Utils.GetThemeColorString returns it.
                value += " w:color=\"" + Util.EncodeXml(color) + "\"";
            }

            string themeString = "";

            if (themeColor != ThemeColor.None)
            {
                themeString += " w:themeColor=\"" + Utils.GetThemeColorString(themeColor) + "\"";
            }
            // Values are written as two lowercase hex digits, the form ParseAttributes reads. For
            // example, 191 becomes "bf" and 10 becomes "0a".
            if (themeShade > -1 && themeShade < 256)
            {
                // The range test above keeps the -1 sentinel and larger values out of the output.
                // A value such as 300 would give three hex digits, which ParseAttributes ignores
                // because it accepts only two-character values.
                themeString += " w:themeShade=\"" + Convert.ToString(themeShade, 16).PadLeft(2, '0') + "\"";
            }
            if (themeTint > -1 && themeTint < 256)
            {
                themeString += " w:themeTint=\"" + Convert.ToString(themeTint, 16).PadLeft(2, '0') + "\"";
            }

            value += themeString + ">";

            for (int i = 0; i < content.Count; i++)
            {
                // Null entries in the list are skipped rather than written.
                if (content[i] != null)
                {
                    value += content[i].ToString();
                }
            }

            value += "</w:background>";

            return value;
        }

        /// <summary>
        /// Returns the live list, not a copy. Adding or removing items through it changes what
        /// ToString writes and what Clone copies.
        /// </summary>
        public IList<IVmlElement> Content
        {
            get { return content; }
        }

        /// <summary>
        /// Stored as given. The more-than-five-character check applies only while parsing, and
        /// ToString writes any non-null value.
        /// </summary>
        public string Color
        {
            get{ return color;}
            set{color = value;}
        }
        /// <summary>
        /// Setting None removes w:themeColor from the output.
        /// </summary>
        public ThemeColor ThemeColor
        {
            get { return themeColor; }
            set { themeColor = value; }
        }
        /// <summary>
        /// Only a value from 0 to 255 is serialized. -1 or anything outside that range leaves the
        /// attribute out, while the getter still returns the stored value.
        /// </summary>
        public int ThemeShade
        {
            get { return themeShade; }
            set { themeShade = value; }
        }
        /// <summary>
        /// Follows the same 0–255 output rule as ThemeShade.
        /// </summary>
        public int ThemeTint
        {
            get { return themeTint; }
            set { themeTint = value; }
        }
    }
}
