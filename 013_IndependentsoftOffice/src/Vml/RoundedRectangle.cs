using System;
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents the <see cref="RoundedRectangle"/> element that defines a visual shape consisting of a rectangle with rounded corners that can be displayed in a document.
    /// <para>This type implements the interfaces: <see cref="IGroupElement"/>, <see cref="IContentElement"/>, <see cref="IVmlElement"/>.</para>
    /// </summary>
    public class RoundedRectangle : IVmlElement, IContentElement, IGroupElement
    {
        private bool allowInCell;
        private bool allowOverlap;
        private string alternateText;
        private string bottomBorderColor;
        private string leftBorderColor;
        private string rightBorderColor;
        private string topBorderColor;
        private bool isGraphicalBullet;
        private bool enableButtonPressBehavior;
        private BlackWhiteMode blackWhiteMode=BlackWhiteMode.None;
        private BlackWhiteMode normalBlackWhiteMode=BlackWhiteMode.None;
        private BlackWhiteMode pureBlackWhiteMode=BlackWhiteMode.None;
        private string chromaKey;
        private string cssReference;
        private bool enableClipping;
        private bool clipToWrap;
        private ConnectorType connectorType= ConnectorType.None;
        private string coordinateSpaceOrigin;
        private string coordinateSpaceSize;             
        private int diagramNodeLayoutID = -1;
        private int diagramNodeRecentLayoutID = -1;
        private int diagramNodeID = -1;
        private bool enableDoubleClickNotification;
        private string fillColor;
        private bool isFilled = true;
        private bool forceDash;
        private bool isHorizontalRule;
        private HorizontalAlignmentType horizontalRuleAlignment = HorizontalAlignmentType.None;
        private double horizontalRuleLengthPercentage = -1;
        private string hyperlinkTarget;      
        private bool enableHorizontalRule3DShading;     
        private bool enableHorizontalRuleStandardDisplay;        
        private string id;
        private InsetMode textInsetMode=InsetMode.None;
        private bool insetBorderFromPath;
        private bool isEmbeddedObject;       
        private bool displayEmbeddedObjectAsIcon;
        private bool hideShapeHandle;
        private string opacity;
        private bool preferRelativeResize;
        private bool print;
        private int regroupID = -1;        
        private string optionalStringID;
        private double optionalNumberID = -1;        
        private string strokeColor;
        private bool isStroked = true;
        private string strokeWeight;               
        private string roundedCornerArcSize;        
        private ShapeStyle style;
        private string target;
        private string title;
        private bool existsInMasterSlide;
        private bool hideScriptAnchor;       
        private string boundingPolygon;        
        private IList<IShapeElement> content = new List<IShapeElement>();
        
        /// <summary>
        /// Constructor.
        /// </summary>
        public RoundedRectangle()
        {

        }

        /// <summary>
        /// Expects the reader to be positioned on the roundrect start element, so the attributes
        /// read in Parse belong to this shape and not to a child.
        /// </summary>
        internal RoundedRectangle(XmlParser parser)
        {
            Parse(parser);
        }

        /// <summary>
        /// Reads every attribute first and then walks the child elements. The attributes are only
        /// readable while the reader is still on the opening tag, so the attribute block has to
        /// stay ahead of the loop.
        /// </summary>
        private void Parse(XmlParser parser)
        {
            // GetAttribute returns null when the attribute is absent, so a missing attribute
            // leaves the field at its default.
            if (parser.Reader.GetAttribute("adj") != null)
            {
                roundedCornerArcSize = parser.Reader.GetAttribute("adj");
            }

            if (parser.Reader.GetAttribute("borderbottomcolor", "urn:schemas-microsoft-com:office:office") != null)
            {
                bottomBorderColor = parser.Reader.GetAttribute("borderbottomcolor", "urn:schemas-microsoft-com:office:office");
            }

            if (parser.Reader.GetAttribute("borderleftcolor", "urn:schemas-microsoft-com:office:office") != null)
            {
                leftBorderColor = parser.Reader.GetAttribute("borderleftcolor", "urn:schemas-microsoft-com:office:office");
            }

            if (parser.Reader.GetAttribute("borderrightcolor", "urn:schemas-microsoft-com:office:office") != null)
            {
                rightBorderColor = parser.Reader.GetAttribute("borderrightcolor", "urn:schemas-microsoft-com:office:office");
            }

            if (parser.Reader.GetAttribute("bordertopcolor", "urn:schemas-microsoft-com:office:office") != null)
            {
                topBorderColor = parser.Reader.GetAttribute("bordertopcolor", "urn:schemas-microsoft-com:office:office");
            }                

            // For boolean and enum attributes, an empty value is treated like a missing one and
            // the field keeps its default. For plain string attributes such as fillcolor, an empty
            // value is stored as is and is written back later.
            if (parser.Reader.GetAttribute("bullet", "urn:schemas-microsoft-com:office:office") != null)
            {
                string value = parser.Reader.GetAttribute("bullet", "urn:schemas-microsoft-com:office:office");

                if (value != null && value.Length > 0)
                {
                    isGraphicalBullet = VmlConverter.ParseBoolean(value);
                }
            }

            if (parser.Reader.GetAttribute("button", "urn:schemas-microsoft-com:office:office") != null)
            {
                string value = parser.Reader.GetAttribute("button", "urn:schemas-microsoft-com:office:office");

                if (value != null && value.Length > 0)
                {
                    enableButtonPressBehavior = VmlConverter.ParseBoolean(value);
                }
            }

            if (parser.Reader.GetAttribute("cliptowrap", "urn:schemas-microsoft-com:office:office") != null)
            {
                string value = parser.Reader.GetAttribute("cliptowrap", "urn:schemas-microsoft-com:office:office");

                if (value != null && value.Length > 0)
                {
                    clipToWrap = VmlConverter.ParseBoolean(value);
                }
            }

            if (parser.Reader.GetAttribute("clip", "urn:schemas-microsoft-com:office:office") != null)
            {
                string value = parser.Reader.GetAttribute("clip", "urn:schemas-microsoft-com:office:office");

                if (value != null && value.Length > 0)
                {
                    enableClipping = VmlConverter.ParseBoolean(value);
                }
            }

            if (parser.Reader.GetAttribute("bwmode", "urn:schemas-microsoft-com:office:office") != null)
            {
                string value = parser.Reader.GetAttribute("bwmode", "urn:schemas-microsoft-com:office:office");

                if (value != null && value.Length > 0)
                {
                    blackWhiteMode = VmlConverter.ParseBlackWhiteMode(value);
                }			
            }

            if (parser.Reader.GetAttribute("bwnormal", "urn:schemas-microsoft-com:office:office") != null)
            {
                string value = parser.Reader.GetAttribute("bwnormal", "urn:schemas-microsoft-com:office:office");

                if (value != null && value.Length > 0)
                {
                    normalBlackWhiteMode = VmlConverter.ParseBlackWhiteMode(value);
                }			
            }

            if (parser.Reader.GetAttribute("bwpure", "urn:schemas-microsoft-com:office:office") != null)
            {
                string value = parser.Reader.GetAttribute("bwpure", "urn:schemas-microsoft-com:office:office");

                if (value != null && value.Length > 0)
                {
                    pureBlackWhiteMode = VmlConverter.ParseBlackWhiteMode(value);
                }			
            }       

            if (parser.Reader.GetAttribute("chromakey") != null)
            {
                chromaKey = parser.Reader.GetAttribute("chromakey");
            }

            if (parser.Reader.GetAttribute("cssreference") != null)
            {
                cssReference = parser.Reader.GetAttribute("cssreference");
            }

            if (parser.Reader.GetAttribute("connectortype", "urn:schemas-microsoft-com:office:office") != null)
            {
                string value = parser.Reader.GetAttribute("connectortype", "urn:schemas-microsoft-com:office:office");

                if (value != null && value.Length > 0)
                {
                    connectorType =VmlConverter.ParseConnectorType(value);
                }
            }

            // int.Parse uses the current culture and throws on non-numeric text or on values
            // outside the int range. A value of -1 read from the file matches the "absent"
            // sentinel, so it is not written back.
            if (parser.Reader.GetAttribute("dgmlayout", "urn:schemas-microsoft-com:office:office") != null)
            {
                string value = parser.Reader.GetAttribute("dgmlayout", "urn:schemas-microsoft-com:office:office");

                if (value != null && value.Length > 0)
                {
                    diagramNodeLayoutID = int.Parse(value);
                }
            }

            if (parser.Reader.GetAttribute("dgmlayoutmru", "urn:schemas-microsoft-com:office:office") != null)
            {
                string value = parser.Reader.GetAttribute("dgmlayoutmru", "urn:schemas-microsoft-com:office:office");

                if (value != null && value.Length > 0)
                {
                    diagramNodeRecentLayoutID = int.Parse(value);
                }
            }

            if (parser.Reader.GetAttribute("dgmnodekind", "urn:schemas-microsoft-com:office:office") != null)
            {
                string value = parser.Reader.GetAttribute("dgmnodekind", "urn:schemas-microsoft-com:office:office");

                if (value != null && value.Length > 0)
                {
                    diagramNodeID = int.Parse(value);
                }
            }

            if (parser.Reader.GetAttribute("dblclicknotify", "urn:schemas-microsoft-com:office:office") != null)
            {
                string value = parser.Reader.GetAttribute("dblclicknotify", "urn:schemas-microsoft-com:office:office");

                if (value != null && value.Length > 0)
                {
                    enableDoubleClickNotification = VmlConverter.ParseBoolean(value);
                }
            }

            // isFilled starts as true, so only an explicit false value changes the result of
            // Parse.
            if (parser.Reader.GetAttribute("filled") != null)
            {
                string value = parser.Reader.GetAttribute("filled");

                if (value != null && value.Length > 0)
                {
                    isFilled = VmlConverter.ParseBoolean(value);
                }
            }
               
            if (parser.Reader.GetAttribute("fillcolor") != null)
            {
                fillColor = parser.Reader.GetAttribute("fillcolor");
            }

            if (parser.Reader.GetAttribute("forcedash", "urn:schemas-microsoft-com:office:office") != null)
            {
                string value = parser.Reader.GetAttribute("forcedash", "urn:schemas-microsoft-com:office:office");

                if (value != null && value.Length > 0)
                {
                    forceDash = VmlConverter.ParseBoolean(value);
                }
            }

            if (parser.Reader.GetAttribute("hr", "urn:schemas-microsoft-com:office:office") != null)
            {
                string value = parser.Reader.GetAttribute("hr", "urn:schemas-microsoft-com:office:office");

                if (value != null && value.Length > 0)
                {
                    isHorizontalRule = VmlConverter.ParseBoolean(value);
                }
            }

            if (parser.Reader.GetAttribute("hralign", "urn:schemas-microsoft-com:office:office") != null)
            {
                string value = parser.Reader.GetAttribute("hralign", "urn:schemas-microsoft-com:office:office");

                if (value != null && value.Length > 0)
                {
                    horizontalRuleAlignment = VmlConverter.ParseHorizontalAlignmentType(value);
                }
            }   

            if (parser.Reader.GetAttribute("hrnoshade", "urn:schemas-microsoft-com:office:office") != null)
            {
                string value = parser.Reader.GetAttribute("hrnoshade", "urn:schemas-microsoft-com:office:office");

                if (value != null && value.Length > 0)
                {
                    enableHorizontalRule3DShading = VmlConverter.ParseBoolean(value);
                }
            }

            // The invariant culture makes "12.5" parse the same way on every machine. A
            // comma-decimal locale would otherwise misread it or reject it.
            if (parser.Reader.GetAttribute("hrpct", "urn:schemas-microsoft-com:office:office") != null)
            {
                string hrpct = parser.Reader.GetAttribute("hrpct", "urn:schemas-microsoft-com:office:office");

                if (hrpct != null && hrpct.Length > 0)
                {
                    horizontalRuleLengthPercentage = double.Parse(hrpct, CultureInfo.InvariantCulture);
                }
            }

            if (parser.Reader.GetAttribute("hrstd", "urn:schemas-microsoft-com:office:office") != null)
            {
                string value = parser.Reader.GetAttribute("hrstd", "urn:schemas-microsoft-com:office:office");

                if (value != null && value.Length > 0)
                {
                    enableHorizontalRuleStandardDisplay = VmlConverter.ParseBoolean(value);
                }
            }

            if (parser.Reader.GetAttribute("insetpen") != null)
            {
                string value = parser.Reader.GetAttribute("insetpen");

                if (value != null && value.Length > 0)
                {
                    insetBorderFromPath = VmlConverter.ParseBoolean(value);
                }
            }

            if (parser.Reader.GetAttribute("insetmode", "urn:schemas-microsoft-com:office:office") != null)
            {
                string value = parser.Reader.GetAttribute("insetmode", "urn:schemas-microsoft-com:office:office");

                if (value != null && value.Length > 0)
                {
                    textInsetMode = VmlConverter.ParseInsetMode(value);
                }
            }

            if (parser.Reader.GetAttribute("oleicon", "urn:schemas-microsoft-com:office:office") != null)
            {
                string value = parser.Reader.GetAttribute("oleicon", "urn:schemas-microsoft-com:office:office");

                if (value != null && value.Length > 0)
                {
                    displayEmbeddedObjectAsIcon = VmlConverter.ParseBoolean(value);
                }
            }

            if (parser.Reader.GetAttribute("ole", "urn:schemas-microsoft-com:office:office") != null)
            {
                string value = parser.Reader.GetAttribute("ole", "urn:schemas-microsoft-com:office:office");

                if (value != null && value.Length > 0)
                {
                    isEmbeddedObject = VmlConverter.ParseBoolean(value);
                }
            }

            if (parser.Reader.GetAttribute("allowincell", "urn:schemas-microsoft-com:office:office") != null)
            {
                string value = parser.Reader.GetAttribute("allowincell", "urn:schemas-microsoft-com:office:office");

                if (value != null && value.Length > 0)
                {
                    allowInCell = VmlConverter.ParseBoolean(value);
                }
            }

            if (parser.Reader.GetAttribute("allowoverlap", "urn:schemas-microsoft-com:office:office") != null)
            {
                string value = parser.Reader.GetAttribute("allowoverlap", "urn:schemas-microsoft-com:office:office");

                if (value != null && value.Length > 0)
                {
                    allowOverlap = VmlConverter.ParseBoolean(value);
                }
            }

            if (parser.Reader.GetAttribute("alt") != null)
            {
                alternateText = parser.Reader.GetAttribute("alt");
            }

            if (parser.Reader.GetAttribute("coordsize") != null)
            {
                coordinateSpaceSize = parser.Reader.GetAttribute("coordsize");
            }

            if (parser.Reader.GetAttribute("coordorigin") != null)
            {
                coordinateSpaceOrigin = parser.Reader.GetAttribute("coordorigin");
            }

            if (parser.Reader.GetAttribute("href") != null)
            {
                hyperlinkTarget = parser.Reader.GetAttribute("href");
            }

            if (parser.Reader.GetAttribute("id") != null)
            {
                id = parser.Reader.GetAttribute("id");
            }

            if (parser.Reader.GetAttribute("preferrelative",  "urn:schemas-microsoft-com:office:office") != null)
            {
                string value = parser.Reader.GetAttribute("preferrelative", "urn:schemas-microsoft-com:office:office");

                if (value != null && value.Length > 0)
                {
                    preferRelativeResize = VmlConverter.ParseBoolean(value);
                }
            }

            if (parser.Reader.GetAttribute("o:print") != null)
            {
                string value = parser.Reader.GetAttribute("o:print");

                if (value != null && value.Length > 0)
                {
                    print = VmlConverter.ParseBoolean(value);
                }
            }

            if (parser.Reader.GetAttribute("opacity") != null)
            {
                opacity = parser.Reader.GetAttribute("opacity");
            }

            if (parser.Reader.GetAttribute("strokecolor") != null)
            {
                strokeColor = parser.Reader.GetAttribute("strokecolor");
            }

            // isStroked starts as true, like isFilled, and ToString writes stroked only when it is
            // false.
            if (parser.Reader.GetAttribute("stroked") != null)
            {
                string value = parser.Reader.GetAttribute("stroked");

                if (value != null && value.Length > 0)
                {
                    isStroked = VmlConverter.ParseBoolean(value);
                }
            }

            if (parser.Reader.GetAttribute("strokeweight") != null)
            {
                strokeWeight = parser.Reader.GetAttribute("strokeweight");
            }

            // The style text is passed to ShapeStyle to be split into its parts. An empty style
            // attribute leaves style null.
            if (parser.Reader.GetAttribute("style") != null)
            {
                string value = parser.Reader.GetAttribute("style");

                if (value != null && value.Length > 0)
                {
                    style = new ShapeStyle(value);
                }
            }

            if (parser.Reader.GetAttribute("target") != null)
            {
                target = parser.Reader.GetAttribute("target");
            }

            if (parser.Reader.GetAttribute("title") != null)
            {
                title = parser.Reader.GetAttribute("title");
            }

            if (parser.Reader.GetAttribute("althtml",  "urn:schemas-microsoft-com:office:office") != null)
            {
                optionalStringID = parser.Reader.GetAttribute("althtml", "urn:schemas-microsoft-com:office:office");
            }

            if (parser.Reader.GetAttribute("targetscreensize") != null)
            {
                boundingPolygon = parser.Reader.GetAttribute("targetscreensize");
            }

            // This is a double with -1 as the "absent" sentinel, so any parsed value above -1 is
            // written back by ToString.
            if (parser.Reader.GetAttribute("oldfillcolor", "urn:schemas-microsoft-com:office:office") != null)
            {
                string value = parser.Reader.GetAttribute("oldfillcolor", "urn:schemas-microsoft-com:office:office");

                if (value != null && value.Length > 0)
                {
                    optionalNumberID = double.Parse(value, CultureInfo.InvariantCulture);
                }
            }

            if (parser.Reader.GetAttribute("regroupid", "urn:schemas-microsoft-com:office:office") != null)
            {
                string value = parser.Reader.GetAttribute("regroupid", "urn:schemas-microsoft-com:office:office");

                if (value != null && value.Length > 0)
                {
                    // This reads the attribute a second time instead of reusing value. The result
                    // is the same because the attribute does not change between the two reads.
                    regroupID = int.Parse(parser.Reader.GetAttribute("regroupid", "urn:schemas-microsoft-com:office:office"));
                }
            }

            if (parser.Reader.GetAttribute("hidden", "urn:schemas-microsoft-com:office:office") != null)
            {
                string value = parser.Reader.GetAttribute("hidden", "urn:schemas-microsoft-com:office:office");

                if (value != null && value.Length > 0)
                {
                    hideShapeHandle = VmlConverter.ParseBoolean(value);
                }
            }

            if (parser.Reader.GetAttribute("hiddenbysid", "urn:schemas-microsoft-com:office:office") != null)
            {
                string value = parser.Reader.GetAttribute("hiddenbysid", "urn:schemas-microsoft-com:office:office");

                if (value != null && value.Length > 0)
                {
                    existsInMasterSlide = VmlConverter.ParseBoolean(value);
                }
            }

            if (parser.Reader.GetAttribute("hidebysid", "urn:schemas-microsoft-com:office:office") != null)
            {
                string value = parser.Reader.GetAttribute("hidebysid", "urn:schemas-microsoft-com:office:office");

                if (value != null && value.Length > 0)
                {
                    hideScriptAnchor = VmlConverter.ParseBoolean(value);
                }
            }
          
            // The loop runs until the closing roundrect tag, or until an empty roundrect tag, is
            // reached. Each pass either builds one known child from the current node or skips that
            // node. Unknown elements, text and whitespace are skipped without being stored.
            while (true)
            {
                // Every branch matches both the local name and the namespace URI, so an element
                // with the same name in another namespace is skipped. The vml, office, excel and
                // word namespaces each supply different children.
                if (parser.Reader.IsStartElement() == true && parser.Reader.LocalName == "fill" && parser.Reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    Fill fill = new Fill(parser);
                    content.Add(fill);

                }
                else if (parser.Reader.IsStartElement() == true && parser.Reader.LocalName == "formulas" && parser.Reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    FormulaSet formula = new FormulaSet(parser);
                    content.Add(formula);
                }
                else if (parser.Reader.IsStartElement() == true && parser.Reader.LocalName == "handles" && parser.Reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    HandleSet handle = new HandleSet(parser);
                    content.Add(handle);
                }
                else if (parser.Reader.LocalName == "path" && parser.Reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    if (parser.Reader.IsStartElement() == true)
                    {
                        ShapePath path = new ShapePath(parser);
                        content.Add(path);
                    }
                }
                else if (parser.Reader.IsStartElement() == true && parser.Reader.LocalName == "stroke" && parser.Reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    Stroke stroke = new Stroke(parser);
                    content.Add(stroke);
                }
                else if (parser.Reader.IsStartElement() == true && parser.Reader.LocalName == "shadow" && parser.Reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    Shadow shadow = new Shadow(parser);
                    content.Add(shadow);
                }
                else if (parser.Reader.IsStartElement() == true && parser.Reader.LocalName == "textbox" && parser.Reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    TextBox textBox = new TextBox(parser);
                    content.Add(textBox);
                }
                else if (parser.Reader.IsStartElement() == true && parser.Reader.LocalName == "textpath" && parser.Reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    TextPath path = new TextPath(parser);
                    content.Add(path);
                }           
                else if (parser.Reader.IsStartElement() == true && parser.Reader.LocalName == "imagedata" && parser.Reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    Image image = new Image(parser);
                    content.Add(image);
                }
                else if (parser.Reader.IsStartElement() == true && parser.Reader.LocalName == "skew" && parser.Reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Skew skew = new Skew(parser);
                    content.Add(skew);
                }
                else if (parser.Reader.IsStartElement() == true && parser.Reader.LocalName == "extrusion" && parser.Reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Extrusion extrusion = new Extrusion(parser);
                    content.Add(extrusion);
                }
                else if (parser.Reader.IsStartElement() == true && parser.Reader.LocalName == "callout" && parser.Reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Callout callout = new Callout(parser);
                    content.Add(callout);
                }
                else if (parser.Reader.IsStartElement() == true && parser.Reader.LocalName == "ClientData" && parser.Reader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    ClientData data = new ClientData(parser);
                    content.Add(data);
                }
                else if (parser.Reader.IsStartElement() == true && parser.Reader.LocalName == "lock" && parser.Reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Lock lockElement = new Lock(parser);
                    content.Add(lockElement);
                }
                else if (parser.Reader.IsStartElement() == true && parser.Reader.LocalName == "wrap" && parser.Reader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    Wrap wrap = new Wrap(parser);
                    content.Add(wrap);
                }
                else if (parser.Reader.IsStartElement() == true && parser.Reader.LocalName == "top" && parser.Reader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    TopBorder topBorder = new TopBorder(parser);
                    content.Add(topBorder);
                }
                else if (parser.Reader.IsStartElement() == true && parser.Reader.LocalName == "bottom" && parser.Reader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    BottomBorder bottomBorder = new BottomBorder(parser);
                    content.Add(bottomBorder);
                }
                else if (parser.Reader.IsStartElement() == true && parser.Reader.LocalName == "right" && parser.Reader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    RightBorder rightBorder = new RightBorder(parser);
                    content.Add(rightBorder);
                }
                else if (parser.Reader.IsStartElement() == true && parser.Reader.LocalName == "left" && parser.Reader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    LeftBorder leftBorder = new LeftBorder(parser);
                    content.Add(leftBorder);
                }
                else if (parser.Reader.IsStartElement() == true && parser.Reader.LocalName == "anchorlock" && parser.Reader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    // AnchorLock is built without the parser and reads nothing from the reader, so
                    // any attributes on the anchorlock element are not kept.
                    AnchorLock anchorLock = new AnchorLock();
                    content.Add(anchorLock);
                }                    

                // This check runs after the child dispatch on every pass. The closing tag ends the
                // loop, and so does a self-closing roundrect element, which has no closing tag.
                if (parser.Reader.LocalName == "roundrect" && parser.Reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    if (parser.Reader.NodeType == System.Xml.XmlNodeType.EndElement)
                    {
                        break;
                    }

                    // On the opening roundrect tag of a self-closing element, IsEmptyElement is
                    // true and the loop ends before the reader moves past it.
                    if (parser.Reader.IsEmptyElement) break;
                }

                // Moves on to the next node. Without this call the loop would keep examining the
                // same node and never end.
                parser.Reader.Read();
            }
        }   

        /// <summary>
        /// Returns content element list.
        /// </summary>
        /// <returns>Content element list</returns>
        public IList<IContentElement> GetContentElements()
        {
            // Builds a flat list in document order. Each direct child is added and is followed
            // straight away by everything that child reports as its own content. For example,
            // children A and B, where A holds A1, give the list A, A1, B.
            IList<IContentElement> contentList = new List<IContentElement>();

            foreach (IShapeElement shapeElement in content)
            {
                // An IShapeElement is added to a list of IContentElement, so every shape element
                // is also usable as a content element.
                contentList.Add(shapeElement);

                foreach (IContentElement item in shapeElement.GetContentElements())
                {
                    contentList.Add(item);
                }
            }

            return contentList;
        }

        /// <summary>
        /// Creates a new copy of this <see cref="RoundedRectangle"/> instance.
        /// </summary>
        /// <returns>A new copy of this object</returns>
        public RoundedRectangle Clone()
        {
            // Builds an independent copy. Strings and value types are copied directly, while child
            // elements and the style are cloned so that edits to the copy do not reach the
            // original.
            RoundedRectangle clone = new RoundedRectangle();   
            clone.allowInCell = allowInCell;
            clone.allowOverlap = allowOverlap;
            clone.alternateText = alternateText;
            clone.bottomBorderColor = bottomBorderColor;
            clone.leftBorderColor = leftBorderColor;
            clone.rightBorderColor = rightBorderColor;
            clone.topBorderColor = topBorderColor;
            clone.isGraphicalBullet = isGraphicalBullet;
            clone.enableButtonPressBehavior = enableButtonPressBehavior;
            clone.blackWhiteMode = blackWhiteMode;
            clone.normalBlackWhiteMode = normalBlackWhiteMode;
            clone.pureBlackWhiteMode = pureBlackWhiteMode;
            clone.chromaKey = chromaKey;
            clone.cssReference = cssReference;
            clone.enableClipping = enableClipping;
            clone.clipToWrap = clipToWrap;
            clone.connectorType = connectorType;

            // Each child is cloned through its own Clone method. The copy gets new child objects
            // in the same order, not references to the original children.
            foreach (IShapeElement item in content)
            {
                clone.content.Add(item.Clone());
            }

            clone.coordinateSpaceOrigin = coordinateSpaceOrigin;
            clone.coordinateSpaceSize = coordinateSpaceSize;
            clone.diagramNodeID = diagramNodeID;
            clone.diagramNodeRecentLayoutID = diagramNodeRecentLayoutID;
            clone.diagramNodeLayoutID = diagramNodeLayoutID;
            clone.displayEmbeddedObjectAsIcon = displayEmbeddedObjectAsIcon;
            clone.enableDoubleClickNotification = enableDoubleClickNotification;      
            clone.hideShapeHandle = hideShapeHandle;
            clone.isFilled = isFilled;
            clone.forceDash = forceDash;
            clone.isHorizontalRule = isHorizontalRule;
            clone.hyperlinkTarget = hyperlinkTarget;
            clone.horizontalRuleAlignment = horizontalRuleAlignment;
            clone.horizontalRuleLengthPercentage = horizontalRuleLengthPercentage;
            clone.enableHorizontalRule3DShading = enableHorizontalRule3DShading;
            clone.enableHorizontalRuleStandardDisplay = enableHorizontalRuleStandardDisplay;
            clone.id = id;
            clone.isEmbeddedObject = isEmbeddedObject;
            clone.preferRelativeResize = preferRelativeResize;
            clone.boundingPolygon = boundingPolygon;
            clone.textInsetMode = textInsetMode;
            clone.insetBorderFromPath = insetBorderFromPath;
            clone.print = print;
            clone.roundedCornerArcSize = roundedCornerArcSize;
            clone.opacity = opacity;
            clone.regroupID= regroupID;
            clone.optionalStringID = optionalStringID;
            clone.optionalNumberID = optionalNumberID;
            clone.fillColor = fillColor;
            clone.strokeColor = strokeColor;
            clone.isStroked = isStroked;
            clone.strokeWeight = strokeWeight;
            
            // A null style stays null in the copy because the new instance starts with a null
            // style.
            if (style != null)
            {
                clone.style = style.Clone();
            }

            clone.target = target;
            clone.title = title;
            clone.existsInMasterSlide = existsInMasterSlide;
            clone.hideScriptAnchor = hideScriptAnchor;

            return clone;
        }

        /// <summary>
        /// The explicit interface implementations return the same deep copy as the public Clone.
        /// Callers that only hold an IGroupElement or an IVmlElement still get a RoundedRectangle.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return Clone();                 
        }
        
        IVmlElement IVmlElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        ///  Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object</returns>
        public override string ToString()
        {
            string element = "";

            // Null string fields are left out entirely, while an empty string still produces an
            // attribute with an empty value. String values are XML-encoded so that quotes and
            // angle brackets cannot break the markup.
            if (roundedCornerArcSize != null)
            {
                element = element + " " + "adj=\"" + Util.EncodeToXmlString(roundedCornerArcSize) + "\" ";
            }

            if (alternateText != null)
            {
                element = element + " " + "alt=\"" + Util.EncodeToXmlString(alternateText) + "\" ";
            }

            if (bottomBorderColor != null)
            {
                element = element + " " + "borderbottomcolor=\"" + Util.EncodeToXmlString(bottomBorderColor) + "\" ";
            }

            if (leftBorderColor != null)
            {
                element = element + " " + "borderleftcolor=\"" + Util.EncodeToXmlString(leftBorderColor) + "\" ";
            }

            if (rightBorderColor != null)
            {
                element = element + " " + "borderrightcolor=\"" + Util.EncodeToXmlString(rightBorderColor) + "\" ";
            }

            if (topBorderColor != null)
            {
                element = element + " " + "bordertopcolor=\"" + Util.EncodeToXmlString(topBorderColor) + "\" ";
            }            

            if (chromaKey != null)
            {
                element = element + " " + "chromakey=\"" + Util.EncodeToXmlString(chromaKey) + "\" ";
            }

            if (cssReference != null)
            {
                element = element + " " + "o:cssreference=\"" + Util.EncodeToXmlString(cssReference) + "\" ";
            }

            if (coordinateSpaceOrigin != null)
            {
                element = element + " " + "coordorigin=\"" + Util.EncodeToXmlString(coordinateSpaceOrigin) + "\" ";
            }

            if (coordinateSpaceSize != null)
            {
                element = element + " " + "coordsize=\"" + Util.EncodeToXmlString(coordinateSpaceSize) + "\" ";
            }

            if (fillColor != null)
            {
                element = element + " " + "fillcolor=\"" + Util.EncodeToXmlString(fillColor) + "\" ";
            }

            if (hyperlinkTarget != null)
            {
                element = element + " " + "href=\"" + Util.EncodeToXmlString(hyperlinkTarget) + "\" ";
            }

            if (id != null)
            {
                element = element + " " + "id=\"" + Util.EncodeToXmlString(id) + "\" ";
            }

            if (opacity != null)
            {
                element = element + " " + "opacity=\"" + Util.EncodeToXmlString(opacity) + "\" ";
            }

            if (optionalStringID != null)
            {
                element = element + " " + "o:althtml=\"" + Util.EncodeToXmlString(optionalStringID) + "\" ";
            }

            if (strokeColor != null)
            {
                element = element + " " + "strokecolor=\"" + Util.EncodeToXmlString(strokeColor) + "\" ";
            }

            if (strokeWeight != null)
            {
                element = element + " " + "strokeweight=\"" + Util.EncodeToXmlString(strokeWeight) + "\" ";
            }

            // The style text is written without encoding, and an empty style produces no attribute
            // at all.
            if (style != null && style.ToString().Length > 0)
            {
                element = element + " " + "style=\"" + style.ToString() + "\" ";
            }

            if (target != null)
            {
                element = element + " " + "target=\"" + Util.EncodeToXmlString(target) + "\" ";
            }

            if (title != null)
            {
                element = element + " " + "o:title=\"" + Util.EncodeToXmlString(title) + "\" ";
            }

            if (boundingPolygon != null)
            {
                element = element + " " + "o:targetscreensize=\"" + Util.EncodeToXmlString(boundingPolygon) + "\" ";
            }

            // Boolean flags whose default is false are written only when they are true, as "t". A
            // false flag produces no attribute.
            if (allowInCell)
            {
                element = element + " " + "allowincell=\"t\"";
            }

            if (allowOverlap)
            {
                element = element + " " + "allowoverlap=\"t\"";
            }

            if (isGraphicalBullet)
            {
                element = element + " " + "o:bullet=\"t\"";
            }

            if (enableButtonPressBehavior)
            {
                element = element + " " + "o:button=\"t\"";
            }

            // An enum value of None counts as "not set" and is left out.
            if (blackWhiteMode != BlackWhiteMode.None)
            {
                element = element + " bwmode=\"" + VmlConverter.ConvertBlackWhiteModeEnum(blackWhiteMode) + "\" ";
            }

            if (normalBlackWhiteMode != BlackWhiteMode.None)
            {
                element = element + " bwnormal=\"" + VmlConverter.ConvertBlackWhiteModeEnum(normalBlackWhiteMode) + "\" ";
            }

            if (pureBlackWhiteMode != BlackWhiteMode.None)
            {
                element = element + " bwpure=\"" + VmlConverter.ConvertBlackWhiteModeEnum(pureBlackWhiteMode) + "\" ";
            }

            if (enableClipping)
            {
                element = element + " " + "o:clip=\"t\"";
            }

            if (clipToWrap)
            {
                element = element + " " + "o:cliptowrap=\"t\"";
            }

            if (connectorType != ConnectorType.None)
            {
                element = element + " " + "connectortype=\"" + VmlConverter.ConvertConnectorTypeEnum(connectorType) + "\" ";
            }

            // The integer fields use -1 as "not set", so only values of 0 or more are written.
            // int.ToString with no arguments uses the current culture.
            if (diagramNodeLayoutID > -1)
            {
                element = element + " " + "o:dgmlayout=\"" + diagramNodeLayoutID.ToString() + "\" ";
            }

            if (diagramNodeRecentLayoutID > -1)
            {
                element = element + " " + "o:dgmlayoutmru=\"" + diagramNodeRecentLayoutID.ToString() + "\" ";
            }

            if (diagramNodeID > -1)
            {
                element = element + " " + "o:dgmnodekind=\"" + diagramNodeID.ToString() + "\" ";
            }

            if (enableDoubleClickNotification)
            {
                element = element + " " + "dblclicknotify=\"t\"";
            }

            // These two flags default to true, so only the non-default "f" is written. A parse
            // followed by a write therefore keeps an explicit false.
            if (!isFilled)
            {
                element = element + " " + "filled=\"f\"";
            }

            if (forceDash)
            {
                element = element + " " + "o:forcedash=\"t\"";
            }

            if (isHorizontalRule)
            {
                element = element + " " + "hr=\"t\"";
            }

            if (horizontalRuleAlignment != HorizontalAlignmentType.None)
            {
                element = element + " " + "hralign=\"" + VmlConverter.ConvertHorizontalAlignmentType(horizontalRuleAlignment) + "\" ";
            }

            if (enableHorizontalRule3DShading)
            {
                element = element + " " + "o:hrnoshade=\"t\"";
            }

            // This is written with the invariant culture to match the way Parse reads it. For
            // example, 50.5 is written as "50.5" in every locale.
            if (horizontalRuleLengthPercentage > -1)
            {
                element = element + " " + "hrpct=\"" + horizontalRuleLengthPercentage.ToString(CultureInfo.InvariantCulture) + "\" ";
            }

            if (enableHorizontalRuleStandardDisplay)
            {
                element = element + " " + "hrstd=\"t\"";
            }

            if (textInsetMode != InsetMode.None)
            {
                element = element + " o:insetmode=\"" + VmlConverter.ConvertInsetMode(textInsetMode) + "\" ";
            }

            if (insetBorderFromPath)
            {
                element = element + " " + "o:insetpen=\"t\"";
            }

            if (isEmbeddedObject)
            {
                element = element + " " + "o:ole=\"t\"";
            }

            if (displayEmbeddedObjectAsIcon)
            {
                element = element + " " + "o:oleicon=\"t\"";
            }

            if (hideShapeHandle)
            {
                element = element + " " + "o:hidden=\"t\"";
            }

            if (preferRelativeResize)
            {
                element = element + " " + "o:preferrelative=\"t\"";
            }

            if (print)
            {
                element = element + " " + "o:print=\"t\"";
            }

            if (regroupID > -1)
            {
                element = element + " " + "o:regroupid=\"" + regroupID.ToString() + "\" ";
            }

            // The double is compared against the same -1 sentinel that its field starts with.
            if (optionalNumberID > -1d)
            {
                element = element + " " + "o:oldfillcolor=\"" + optionalNumberID.ToString(CultureInfo.InvariantCulture) + "\" ";
            }

            if (!isStroked)
            {
                element = element + " " + "stroked=\"f\"";
            }

            if (existsInMasterSlide)
            {
                element = element + " " + "o:hiddenbysid=\"t\"";
            }

            if (hideScriptAnchor)
            {
                element = element + " " + "o:hidebysid=\"t\"";
            }
      
            // Every attribute fragment begins with a space, so joining them straight after the tag
            // name yields valid spacing.
            string returnValue = "<v:roundrect" + element + ">";

            for (int i = 0; i < content.Count; i++)
            {
                // Null entries can enter through the public Content list, and they are skipped
                // here instead of being written out.
                if (content[i] != null)
                {
                    returnValue = returnValue + content[i].ToString();
                }
            }

            returnValue = returnValue + "</v:roundrect>";

            return returnValue;
        }

        /// <summary>
        /// Gets or sets a value that determines whether the object is represented by the best blend of two specified numbers' white points. 
        /// </summary>
        public BlackWhiteMode BlackWhiteMode
        {
            get { return blackWhiteMode; }
            set { blackWhiteMode = value; }
        }

        /// <summary>
        ///  Gets or sets a value that represents the mode in which this object is displayed when a viewer is in normal view. 
        /// </summary>
        public BlackWhiteMode NormalBlackWhiteMode
        {
            get { return normalBlackWhiteMode; }
            set { normalBlackWhiteMode = value; }
        }

        /// <summary>
        ///  Gets or sets a value that represents the mode in which this object is displayed when a viewer is in "pure" black and white mode. 
        /// </summary>
        public BlackWhiteMode PureBlackWhiteMode
        {
            get { return pureBlackWhiteMode; }
            set { pureBlackWhiteMode = value; }
        }      
 
        /// <summary>
        /// Gets or sets the color that WordProcessingML treats as if it is the alpha (or transparent) channel for an image. 
        /// </summary>
        public string ChromaKey
        {
            get { return chromaKey; }
            set { chromaKey = value; }
        }

        /// <summary>
        /// Gets or sets a reference to a Cascading Style Sheet formula in the form [style-sheet-local-path]#[style-name]@[style-selector]. This maps to the Cascading Style Sheets cssr element.
        /// </summary>
        public string CssReference
        {
            get { return cssReference; }
            set { cssReference = value; }
        }

        /// <summary>
        /// Gets the collection of content elements.
        /// </summary>
        public IList<IShapeElement> Content
        {
            // This returns the live list rather than a copy, so entries a caller adds or removes
            // appear in ToString, Clone and GetContentElements.
            get { return content; }
        }

        /// <summary>
        /// Gets or sets a value that determines whether the rounded rectangle should be treated as a connector or connector table.
        /// </summary>
        public ConnectorType ConnectorType
        {
            get { return connectorType; }
            set { connectorType = value; }
        } 

        /// <summary>
        /// Gets or sets the origin of the local coordinate system for the rounded rectangle. The value is a coordinate pair separated by commas, for example "200,700". 
        /// </summary>
        public string CoordinateSpaceOrigin
        {
            get { return coordinateSpaceOrigin; }
            set { coordinateSpaceOrigin = value; }
        }

        /// <summary>
        /// Gets or sets the extents of the local coordinate system for the shape. The value is a coordinate pair separated by commas, for example "200,100". 
        /// </summary> 
        public string CoordinateSpaceSize
        {
            get { return coordinateSpaceSize; }
            set { coordinateSpaceSize = value; }
        }

        /// <summary>
        ///  Gets or sets the order ID of the node relative to its clip art gallery layout parent.
        /// </summary>
        public int DiagramNodeLayoutID
        {
            // A value of -1 means "not set": the field is then left out of ToString.
            get { return diagramNodeLayoutID; }
            set { diagramNodeLayoutID = value; }
        }

        /// <summary>
        /// Gets or sets the most recently selected layout type index. 
        /// </summary>      
        public int DiagramNodeRecentLayoutID
        {
            get { return diagramNodeRecentLayoutID; }
            set { diagramNodeRecentLayoutID = value; }
        }

        /// <summary>
        /// Gets or sets the type of a clip art gallery node. 
        /// </summary>      
        public int DiagramNodeID
        {
            get { return diagramNodeID; }
            set { diagramNodeID = value; }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether VML should generate an event-discovery action when the user double-clicks on the shape. (VML does not display any user interface that reflects this discovery.)
        /// </summary>
        public bool EnableDoubleClickNotification
        {
            get { return enableDoubleClickNotification; }
            set { enableDoubleClickNotification = value; }
        }

        /// <summary>
        /// Gets or sets a color to use for filling the inside of the shape.
        /// </summary>      
        public string FillColor
        {
            get { return fillColor; }
            set { fillColor = value; }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the rounded rectangle is filled.
        /// </summary>
        public bool IsFilled
        {
            get { return isFilled; }
            set { isFilled = value; }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether VML should render the shape with a dashed pattern, even in the presence of a solid stroke that has the same color as the alternating space in the fill. 
        /// </summary>
        public bool ForceDash
        {
            get { return forceDash; }
            set { forceDash = value; }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the rounded rectangle represents a horizontal rule.
        /// </summary>
        public bool IsHorizontalRule
        {
            get { return isHorizontalRule; }
            set { isHorizontalRule = value; }
        }        

        /// <summary>
        /// Gets or sets a value that represents the horizontal rule alignment.
        /// </summary>
        public HorizontalAlignmentType HorizontalRuleAlignment
        {
            get { return horizontalRuleAlignment; }
            set { horizontalRuleAlignment = value; }
        }

        /// <summary>
        /// Gets or sets the screen size that the object is authored to be compatible with.
        /// </summary>
        public string BoundingPolygon
        {
            get { return boundingPolygon; }
            set { boundingPolygon = value; }
        }

        /// <summary>
        /// Gets or sets a value that represents the percent of space in word wrap layout that a horizontal line should occupy. 
        /// </summary>
        public double HorizontalRuleLengthPercentage
        {
            // A value of -1 means "not set". Any value above -1 is written out as hrpct.
            get { return horizontalRuleLengthPercentage; }
            set { horizontalRuleLengthPercentage = value; }
        }

        /// <summary>
        ///  Gets or sets a value that indicates whether the horizontal rule should be rendered using a standard geometric appearance.
        /// </summary>
        public bool EnableHorizontalRuleStandardDisplay
        {
            get { return enableHorizontalRuleStandardDisplay; }
            set { enableHorizontalRuleStandardDisplay = value; }
        }

        /// <summary>
        /// Gets or sets the hyperlink target.
        /// </summary>
        public string HyperlinkTarget
        {
            get { return hyperlinkTarget; }
            set { hyperlinkTarget = value; }
        }

        /// <summary>
        /// Gets or sets a string ID for the rounded rectangle.
        /// </summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Gets or sets a number associated with the shape. 
        /// </summary>
        public double OptionalNumberID
        {
            // A value of -1 means "not set". Any value above -1 is written out as o:oldfillcolor.
            get { return optionalNumberID; }
            set { optionalNumberID = value; }
        }

        /// <summary>
        /// Gets or sets a string associated with the rounded rectangle.
        /// </summary>
        public string OptionalStringID
        {
            get { return optionalStringID; }
            set { optionalStringID = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies the opacity of the shape.
        /// </summary>
        public string Opacity
        {
            get { return opacity; }
            set { opacity = value; }
        }

        /// <summary>
        /// Gets or sets a value that determines the 3-D shading of the horizontal rule.
        /// </summary>
        public bool EnableHorizontalRule3DShading
        {
            get { return enableHorizontalRule3DShading; }
            set { enableHorizontalRule3DShading = value; }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether clipping is enabled for the shape.
        /// </summary>
        public bool EnableClipping
        {
            get { return enableClipping; }
            set { enableClipping = value; }
        }


        /// <summary>
        /// Gets or sets a value that determines whether the shape is clipped to its wrapping boundary.
        /// </summary>
        public bool ClipToWrap
        {
            get { return clipToWrap; }
            set { clipToWrap = value; }
        }


        /// <summary>
        /// Gets or sets a Boolean value that determines whether the object is to be imported into a document as an embedded object.
        /// </summary>
        public bool IsEmbeddedObject
        {
            get { return isEmbeddedObject; }
            set { isEmbeddedObject = value; }
        }
   
        /// <summary>
        /// Gets or sets a value that specifies whether the graphic element should be displayed as an icon when imported to a document.
        /// </summary>
        public bool DisplayEmbeddedObjectAsIcon
        {
            get { return displayEmbeddedObjectAsIcon; }
            set { displayEmbeddedObjectAsIcon = value; }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the shape handles (adjustment handles, docking ports, and rotation handles) are hidden when the shape is selected. Adjustment handles are click-and-drag endpoints you can use to adjust the appearance of the shape.
        /// </summary>
        public bool HideShapeHandle
        {
            get { return hideShapeHandle; }
            set { hideShapeHandle = value; }
        }

        /// <summary>
        /// Gets or sets a value that represents the text inset mode.
        /// </summary>
        public InsetMode TextInsetMode
        {
            get { return textInsetMode; }
            set { textInsetMode = value; }
        }

        /// <summary>
        /// Gets or sets a value that determines whether VML should inset the text by the thickness of the border around the shape.
        /// </summary>
        public bool InsetBorderFromPath
        {
            get { return insetBorderFromPath; }
            set { insetBorderFromPath = value; }
        }

        /// <summary>
        /// Gets or sets a value that determines whether the shape keeps its aspect ratio when it is resized.
        /// </summary>
        public bool PreferRelativeResize
        {
            get { return preferRelativeResize; }
            set { preferRelativeResize = value; }
        }

        /// <summary>
        /// Gets or sets a value that determines whether the object is to be printed with the document.
        /// </summary>
        public bool Print
        {
            get { return print; }
            set { print = value; }
        }

        /// <summary>
        /// Gets or sets a mapping of ungrouped shapes in the JPK structure to ungrouped shapes nested in PPT 9 group structures. 
        /// </summary>
        public int RegroupID
        {
            // A value of -1 means "not set", and only values of 0 or more are written.
            get { return regroupID; }
            set { regroupID = value; }
        }

        /// <summary>
        /// Gets or sets the color to use for the border. 
        /// </summary>
        public string StrokeColor
        {
            get { return strokeColor; }
            set { strokeColor = value; }
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the border is drawn.
        /// </summary>
        public bool IsStroked
        {
            get { return isStroked; }
            set { isStroked = value; }
        }

        /// <summary>
        /// Gets or sets the thickness of the border, in either points (as measured in the document) or pixels. If no unit of measurement is provided, the unit of measurement is inherited from the context in which the pixel is used. 
        /// </summary>
        public string StrokeWeight
        {
            get { return strokeWeight; }
            set { strokeWeight = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies the rounded portion of the rectangle's corners. ["0.01" (rounded corner covers 1% of the width of side) "1.0" (rounded corner covers 100% of the width of the side)]. 
        /// </summary>
        public string RoundedCornerArcSize
        {
            get { return roundedCornerArcSize; }
            set { roundedCornerArcSize = value; }
        }

        /// <summary>
        /// Gets or sets a value that determines whether the shape can be placed in a table cell. 
        /// </summary>
        public bool AllowInCell
        {
            get { return allowInCell; }
            set { allowInCell = value; }
        }

        /// <summary>
        /// Gets or sets a value that determines whether the VML exporter can allow a shape to overlap. 
        /// </summary>
        public bool AllowOverlap
        {
            get { return allowOverlap; }
            set { allowOverlap = value; }
        }

        /// <summary>
        /// Gets or sets a value that determines whether the shape is a graphical bullet.
        /// </summary>
        public bool IsGraphicalBullet
        {
            get { return isGraphicalBullet; }
            set { isGraphicalBullet = value; }
        }

        /// <summary>
        /// Gets or sets a value that determines whether the shape behaves like a button when it is clicked.
        /// </summary>
        public bool EnableButtonPressBehavior
        {
            get { return enableButtonPressBehavior; }
            set { enableButtonPressBehavior = value; }
        }

        /// <summary>
        /// Gets or sets a value that represents the style of the shape. 
        /// </summary>
        public ShapeStyle Style
        {
            // The style is held by reference. Unlike Clone, this setter does not copy it, so later
            // changes to the assigned object appear in this shape.
            get { return style; }
            set { style = value; }
        }

        /// <summary>
        /// Gets or sets the target frame of the hyperlink.
        /// </summary>
        public string Target
        {
            get { return target; }
            set { target = value; }
        }

        /// <summary>
        /// Gets or sets an HTML title, which can be displayed when a pointer is placed over or near the shape. 
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Gets or sets the alternate text associated with the object.
        /// </summary>
        public string AlternateText
        {
            get { return alternateText; }
            set { alternateText = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies the color to use to shade the bottom border of a rounded rectangle.
        /// </summary>
        public string BottomBorderColor
        {
            get { return bottomBorderColor; }
            set { bottomBorderColor = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies the color to use to shade the left border of a rounded rectangle.
        /// </summary>
        public string LeftBorderColor
        {
            get { return leftBorderColor; }
            set { leftBorderColor = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies the color to use to shade the right border of a rounded rectangle.
        /// </summary>
        public string RightBorderColor
        {
            get { return rightBorderColor; }
            set { rightBorderColor = value; }
        }

        /// <summary>
        /// Gets or sets a value that specifies the color to use to shade the top border of a rounded rectangle.
        /// </summary>
        public string TopBorderColor
        {
            get { return topBorderColor; }
            set { topBorderColor = value; }
        }

        /// <summary>
        /// Gets or sets a value that determines whether the object should always appear in front of the master slide.
        /// </summary>
        public bool ExistsInMasterSlide
        {
            get { return existsInMasterSlide; }
            set { existsInMasterSlide = value; }
        }

        /// <summary>
        /// Gets or sets a value that determines whether the script anchor is hidden.
        /// </summary>
        public bool HideScriptAnchor
        {
            get { return hideScriptAnchor; }
            set { hideScriptAnchor = value; }
        }
    }
}
