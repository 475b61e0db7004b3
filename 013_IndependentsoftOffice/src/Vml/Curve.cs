/*
 * Models a VML curve shape. It reads the element's attributes and child elements from an XML
 * reader, keeps them in fields behind plain get/set properties, and writes them back out as markup
 * text. Parse runs once, from the internal constructor. It first reads attributes off the current
 * start element, then walks forward and turns each recognised child element into an IShapeElement
 * in the content list until it reaches the end of the Curve element. Unset values are marked by
 * null strings, -1 numbers, None enums and false flags (true for the filled and stroked flags),
 * and ToString writes only values that differ from those markers.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Both explicit interface Clone methods route to the one public Clone, so a copy made through
    /// any interface is the same deep copy.
    /// </summary>
    public class Curve : IVmlElement, IContentElement, IGroupElement
    {
        /// <summary>
        /// Flags in this block default to false and ToString writes each one as "t" only when it is
        /// true, so a false flag and a missing attribute give the same output.
        /// </summary>
        private bool allowInCell;
        private bool allowOverlap;
        private string alternateText;
        private string bottomBorderColor;
        private string leftBorderColor;
        private string rightBorderColor;
        private string topBorderColor;
        private bool isGraphicalBullet;
        private bool enableButtonPressBehavior;
        /// <summary>
        /// The three black-and-white modes start at None, which ToString treats as unset and leaves
        /// out of the markup.
        /// </summary>
        private BlackWhiteMode blackWhiteMode = Vml.BlackWhiteMode.None;
        private BlackWhiteMode normalBlackWhiteMode = Vml.BlackWhiteMode.None;
        private BlackWhiteMode pureBlackWhiteMode = Vml.BlackWhiteMode.None;
        private string chromaKey;
        private string cssReference;
        private bool enableClipping;
        private bool clipToWrap;
        /// <summary>
        /// None is the unset marker here as well; only another value is written as a ConnectorType
        /// attribute.
        /// </summary>
        private ConnectorType connectorType  = Vml.ConnectorType.None;
        private string coordinateSpaceOrigin;
        private string coordinateSpaceSize;
        /// <summary>
        /// The diagram IDs use -1 as the unset marker. Parse replaces it only when the attribute is
        /// present, and ToString writes the value only when it is above -1, so 0 counts as a real
        /// value and is written out.
        /// </summary>
        private int diagramNodeLayoutID = -1;
        private int diagramNodeRecentLayoutID = -1;
        private int diagramNodeID = -1;
        private bool enableDoubleClickNotification;
        private string fillColor;
        /// <summary>
        /// Unlike most flags this one starts true, so ToString writes Filled="f" only after it has
        /// been turned off and writes nothing while it is true.
        /// </summary>
        private bool isFilled = true;
        private string firstControlPoint;
        private bool forceDash;
        private bool isHorizontalRule;
        private HorizontalAlignmentType horizontalRuleAlignment = HorizontalAlignmentType.None;
        private string hyperlinkTarget;
        private bool enableHorizontalRule3DShading;
        /// <summary>
        /// Uses -1 as unset; any value above -1, including 0, is written back by ToString with the
        /// invariant culture.
        /// </summary>
        private double horizontalRuleLengthPercentage = -1;
        private bool enableHorizontalRuleStandardDisplay;
        private string id;
        private InsetMode textInsetMode = InsetMode.None;
        private bool insetBorderFromPath;
        private bool isEmbeddedObject;
        private bool displayEmbeddedObjectAsIcon;
        private bool hideShapeHandle;
        private string opacity;
        private bool preferRelativeResize;
        private bool print;
        /// <summary>
        /// Same -1 unset convention as the diagram IDs: a value of 0 is written, -1 is not.
        /// </summary>
        private int regroupID = -1;
        private string optionalStringID;
        /// <summary>
        /// Number form of the ID2 pair, held as a double with -1 as unset; the string form sits in
        /// optionalStringID.
        /// </summary>
        private double optionalNumberID = -1;
        private string secondControlPoint;
        private string strokeColor;
        /// <summary>
        /// Starts true like isFilled, so the Stroked attribute only ever appears in output as "f".
        /// </summary>
        private bool isStroked = true;
        private string strokeWeight;
        /// <summary>
        /// Stays null until a non-empty style attribute is parsed or the Style property is set;
        /// Clone and ToString both test for null before using it.
        /// </summary>
        private ShapeStyle style;
        private string target;
        private string title;
        private string from;
        private bool existsInMasterSlide;
        private string to;
        private bool hideScriptAnchor;
        private string boundingPolygon;

        /// <summary>
        /// Child elements in the order Parse met them; ToString writes them in this order. The list
        /// is created here and Content has no setter, so it is never null.
        /// </summary>
        private IList<IShapeElement> content = new List<IShapeElement>();        

        /// <summary>
        /// Creates a curve with every field at its unset marker and an empty content list, for
        /// building a shape in code; Clone also starts from this constructor.
        /// </summary>
        public Curve()
        {

        }

        /// <summary>
        /// Builds a curve from markup. The reader must be positioned on the curve's start element,
        /// because Parse reads attributes from the current node before it moves forward.
        /// </summary>
        internal Curve(InternalXmlReader internalReader)
        {
            Parse(internalReader);
        }

        /// <summary>
        /// Fills the fields in two stages: attribute reads on the current element, then a loop over
        /// the following nodes that collects child elements into content until the curve ends.
        /// </summary>
        private void Parse(InternalXmlReader internalReader)
        {
            XmlReader reader = internalReader.Reader;
            // Local name that stops the child loop below; the comparison with the reader's name is
            // exact, including case.
            string elementName = "Curve";

            // String attributes are copied as read. GetAttribute returns null for a missing
            // attribute, which keeps the field at its unset value for ToString.
            alternateText= reader.GetAttribute("AlternateText");

            // Typed attributes are converted only when present and non-empty, so an absent or
            // empty attribute keeps the field's default instead of reaching the converter. Each
            // attribute is looked up twice, once for the test and once for the value.
            if (!string.IsNullOrEmpty(reader.GetAttribute("AllowInCell", Namespace.Office)))
            {
                allowInCell = ParseHelpers.ParseBoolean(reader.GetAttribute("AllowInCell", Namespace.Office));
            }

            if (!string.IsNullOrEmpty(reader.GetAttribute("AllowOverlap", Namespace.Office)))
            {
                allowOverlap = ParseHelpers.ParseBoolean(reader.GetAttribute("AllowOverlap", Namespace.Office));
            }

            // The four border colors come from the Office namespace and are kept as text with no
            // color parsing.
            bottomBorderColor = reader.GetAttribute("BilevelBottomColor", Namespace.Office);
            leftBorderColor = reader.GetAttribute("BilevelLeftColor", Namespace.Office);
            rightBorderColor = reader.GetAttribute("BilevelRightColor", Namespace.Office);
            topBorderColor = reader.GetAttribute("BilevelTopColor", Namespace.Office);

            if (!string.IsNullOrEmpty(reader.GetAttribute("Bullet", Namespace.Office)))
            {
                isGraphicalBullet = ParseHelpers.ParseBoolean(reader.GetAttribute("Bullet", Namespace.Office));
            }

            if (!string.IsNullOrEmpty(reader.GetAttribute("Button", Namespace.Office)))
            {
                enableButtonPressBehavior = ParseHelpers.ParseBoolean(reader.GetAttribute("Button", Namespace.Office));
            }

            // The three modes are converted from text by ParseHelpers; an absent attribute leaves
            // the field at None.
            if (!string.IsNullOrEmpty(reader.GetAttribute("BlackWhiteMode", Namespace.Office)))
            {
                blackWhiteMode = ParseHelpers.ParseBlackWhiteMode(reader.GetAttribute("BlackWhiteMode", Namespace.Office));
            }

            if (!string.IsNullOrEmpty(reader.GetAttribute("NormalBlackWhiteMode", Namespace.Office)))
            {
                normalBlackWhiteMode = ParseHelpers.ParseBlackWhiteMode(reader.GetAttribute("NormalBlackWhiteMode", Namespace.Office));
            }

            if (!string.IsNullOrEmpty(reader.GetAttribute("PureBlackWhiteMode", Namespace.Office)))
            {
                pureBlackWhiteMode = ParseHelpers.ParseBlackWhiteMode(reader.GetAttribute("PureBlackWhiteMode", Namespace.Office));
            }

            if (!string.IsNullOrEmpty(reader.GetAttribute("Clip", Namespace.Office)))
            {
                enableClipping = ParseHelpers.ParseBoolean(reader.GetAttribute("Clip", Namespace.Office));
            }

            // ChromaKey and CSSEditID are read without a namespace argument, so they are matched
            // by their qualified name alone, unlike the Office-namespace lookups around them.
            chromaKey = reader.GetAttribute("ChromaKey");
            cssReference = reader.GetAttribute("CSSEditID");

            if (!string.IsNullOrEmpty(reader.GetAttribute("ClipToWrap", Namespace.Office)))
            {
                clipToWrap = ParseHelpers.ParseBoolean(reader.GetAttribute("ClipToWrap", Namespace.Office));
            }

            if (!string.IsNullOrEmpty(reader.GetAttribute("ConnectorType", Namespace.Office)))
            {
                connectorType = ParseHelpers.ParseConnectorType(reader.GetAttribute("ConnectorType", Namespace.Office));
            }

            // Coordinate origin and size stay as raw text; nothing here splits them into numbers.
            coordinateSpaceOrigin = reader.GetAttribute("CoordOrigin");
            coordinateSpaceSize = reader.GetAttribute("CoordSize");

            // int.Parse uses the current culture. It throws FormatException for text that is not
            // an integer, such as "2.5", and OverflowException outside the Int32 range; either
            // exception leaves Parse and the constructor.
            if (!string.IsNullOrEmpty(reader.GetAttribute("DgmLayout", Namespace.Office)))
            {
                diagramNodeLayoutID = int.Parse(reader.GetAttribute("DgmLayout", Namespace.Office));
            }

            if (!string.IsNullOrEmpty(reader.GetAttribute("DgmLayoutMRU", Namespace.Office)))
            {
                diagramNodeRecentLayoutID = int.Parse(reader.GetAttribute("DgmLayoutMRU", Namespace.Office));
            }

            if (!string.IsNullOrEmpty(reader.GetAttribute("DgmNodeKind", Namespace.Office)))
            {
                diagramNodeID = int.Parse(reader.GetAttribute("DgmNodeKind", Namespace.Office));
            }

            if (!string.IsNullOrEmpty(reader.GetAttribute("DoubleClickNotify", Namespace.Office)))
            {
                enableDoubleClickNotification = ParseHelpers.ParseBoolean(reader.GetAttribute("DoubleClickNotify", Namespace.Office));
            }

            fillColor = reader.GetAttribute("FillColor");

            // Filled is read without a namespace, and the field is replaced only when the
            // attribute has text, so a missing attribute keeps the default of true.
            if (!string.IsNullOrEmpty(reader.GetAttribute("Filled")))
            {
                isFilled = ParseHelpers.ParseBoolean(reader.GetAttribute("Filled"));
            }

            if (!string.IsNullOrEmpty(reader.GetAttribute("ForceDash", Namespace.Office)))
            {
                forceDash = ParseHelpers.ParseBoolean(reader.GetAttribute("ForceDash", Namespace.Office));
            }

            if (!string.IsNullOrEmpty(reader.GetAttribute("HR", Namespace.Office)))
            {
                isHorizontalRule = ParseHelpers.ParseBoolean(reader.GetAttribute("HR", Namespace.Office));
            }

            if (!string.IsNullOrEmpty(reader.GetAttribute("HRAlign", Namespace.Office)))
            {
                horizontalRuleAlignment = ParseHelpers.ParseHorizontalAlignment(reader.GetAttribute("HRAlign", Namespace.Office));
            }

            hyperlinkTarget = reader.GetAttribute("HRef");

            if (!string.IsNullOrEmpty(reader.GetAttribute("HRStd", Namespace.Office)))
            {
                enableHorizontalRule3DShading = ParseHelpers.ParseBoolean(reader.GetAttribute("HRStd", Namespace.Office));
            }

            // Parsed with the invariant culture, so "50.5" reads as 50.5 whatever the machine's
            // locale; ToString writes it back the same way.
            if (!string.IsNullOrEmpty(reader.GetAttribute("HRPct", Namespace.Office)))
            {
                horizontalRuleLengthPercentage = double.Parse(reader.GetAttribute("HRPct", Namespace.Office), CultureInfo.InvariantCulture);
            }

            if (!string.IsNullOrEmpty(reader.GetAttribute("HRNoShade", Namespace.Office)))
            {
                enableHorizontalRuleStandardDisplay = ParseHelpers.ParseBoolean(reader.GetAttribute("HRNoShade", Namespace.Office));
            }

            // The ControlPoints attribute fills firstControlPoint and SecondControlPoints fills
            // secondControlPoint; both stay as text.
            firstControlPoint = reader.GetAttribute("ControlPoints");
            id = reader.GetAttribute("Id");

            if (!string.IsNullOrEmpty(reader.GetAttribute("InsetMode", Namespace.Office)))
            {
                textInsetMode = ParseHelpers.ParseTextInsetMode(reader.GetAttribute("InsetMode", Namespace.Office));
            }

            if (!string.IsNullOrEmpty(reader.GetAttribute("InsetPen")))
            {
                insetBorderFromPath = ParseHelpers.ParseBoolean(reader.GetAttribute("InsetPen"));
            }

            if (!string.IsNullOrEmpty(reader.GetAttribute("OLE", Namespace.Office)))
            {
                isEmbeddedObject = ParseHelpers.ParseBoolean(reader.GetAttribute("OLE", Namespace.Office));
            }

            if (!string.IsNullOrEmpty(reader.GetAttribute("OLEIcon", Namespace.Office)))
            {
                displayEmbeddedObjectAsIcon = ParseHelpers.ParseBoolean(reader.GetAttribute("OLEIcon", Namespace.Office));
            }

            if (!string.IsNullOrEmpty(reader.GetAttribute("ObjectHandlesHidden", Namespace.Office)))
            {
                hideShapeHandle = ParseHelpers.ParseBoolean(reader.GetAttribute("ObjectHandlesHidden", Namespace.Office));
            }

            opacity = reader.GetAttribute("Opacity");

            if (!string.IsNullOrEmpty(reader.GetAttribute("PreferRelative", Namespace.Office)))
            {
                preferRelativeResize = ParseHelpers.ParseBoolean(reader.GetAttribute("PreferRelative", Namespace.Office));
            }

            if (!string.IsNullOrEmpty(reader.GetAttribute("Print")))
            {
                print = ParseHelpers.ParseBoolean(reader.GetAttribute("Print"));
            }

            if (!string.IsNullOrEmpty(reader.GetAttribute("RegroupID", Namespace.Office)))
            {
                regroupID = int.Parse(reader.GetAttribute("RegroupID", Namespace.Office));
            }
           
            // ID2 is kept as a string, while ID2_2 is parsed as a double with the invariant
            // culture below.
            optionalStringID = reader.GetAttribute("ID2", Namespace.Office);

            if (!string.IsNullOrEmpty(reader.GetAttribute("ID2_2", Namespace.Office)))
            {
                optionalNumberID = double.Parse(reader.GetAttribute("ID2_2", Namespace.Office), CultureInfo.InvariantCulture);
            }

            secondControlPoint = reader.GetAttribute("SecondControlPoints");
            strokeColor = reader.GetAttribute("StrokeColor");

            // Stroked has no namespace, like Filled, and replaces the default of true only when
            // the attribute has text.
            if (!string.IsNullOrEmpty(reader.GetAttribute("Stroked")))
            {
                isStroked = ParseHelpers.ParseBoolean(reader.GetAttribute("Stroked"));
            }

            strokeWeight = reader.GetAttribute("StrokeWeight");

            // The style text is handed to ShapeStyle only when non-empty, so style="" leaves the
            // field null instead of creating an empty style object.
            if (!string.IsNullOrEmpty(reader.GetAttribute("style")))
            {
                style = new ShapeStyle(reader.GetAttribute("style"));
            }

            target = reader.GetAttribute("Target");
            title = reader.GetAttribute("Title");
            from = reader.GetAttribute("From");

            if (!string.IsNullOrEmpty(reader.GetAttribute("UserDrawn", Namespace.Office)))
            {
                existsInMasterSlide = ParseHelpers.ParseBoolean(reader.GetAttribute("UserDrawn", Namespace.Office));
            }

            if (!string.IsNullOrEmpty(reader.GetAttribute("HideScriptAnchor", Namespace.Office)))
            {
                hideScriptAnchor = ParseHelpers.ParseBoolean(reader.GetAttribute("HideScriptAnchor", Namespace.Office));
            }

            // Polygon and To are the last attributes read; after this the reader has not moved
            // from the curve's start element.
            boundingPolygon = reader.GetAttribute("Polygon");
            to = reader.GetAttribute("To");                        

            // Each pass tests the current node against the known children, then checks for the end
            // of the curve, then advances one node. On the first pass the reader is still on the
            // curve's own start element, which matches no child name; if that element is empty,
            // such as <Curve Id="a"/>, the end test succeeds at once and nothing further is read.
            // Child constructors share internalReader, so the reader's position after a child is
            // where the next Read continues.
            while (true)
            {
                // Children are matched by local name plus namespace URI, so a known name in
                // another namespace falls through and is passed over by the Read at the bottom.
                // IsStartElement first moves the reader to content, stepping over whitespace and
                // comments.
                if (reader.IsStartElement() && reader.LocalName == "fill" && reader.NamespaceURI == Namespace.ShapeTypes)
                {
                    Fill fill = new Fill(internalReader);
                    content.Add(fill);
                }
                else if (reader.IsStartElement() && reader.LocalName == "f" && reader.NamespaceURI == Namespace.ShapeTypes)
                {
                    FormulaSet formulaSet = new FormulaSet(internalReader);
                    content.Add(formulaSet);
                }
                else if (reader.IsStartElement() && reader.LocalName == "formulas" && reader.NamespaceURI == Namespace.ShapeTypes)
                {
                    HandleSet handleSet = new HandleSet(internalReader);
                    content.Add(handleSet);
                }
                else if (reader.LocalName == "path" && reader.NamespaceURI == Namespace.ShapeTypes && reader.IsStartElement())
                {
                    ShapePath shapePath = new ShapePath(internalReader);
                    content.Add(shapePath);
                }
                else if (reader.IsStartElement() && reader.LocalName == "stroke" && reader.NamespaceURI == Namespace.ShapeTypes)
                {
                    Stroke stroke = new Stroke(internalReader);
                    content.Add(stroke);
                }
                else if (reader.IsStartElement() && reader.LocalName == "shadow" && reader.NamespaceURI == Namespace.ShapeTypes)
                {
                    Shadow shadow = new Shadow(internalReader);
                    content.Add(shadow);
                }
                else if (reader.IsStartElement() && reader.LocalName == "textbox" && reader.NamespaceURI == Namespace.ShapeTypes)
                {
                    TextBox textBox = new TextBox(internalReader);
                    content.Add(textBox);
                }
                else if (reader.IsStartElement() && reader.LocalName == "textpath" && reader.NamespaceURI == Namespace.ShapeTypes)
                {
                    TextPath textPath = new TextPath(internalReader);
                    content.Add(textPath);
                }
                else if (reader.IsStartElement() && reader.LocalName == "imagedata" && reader.NamespaceURI == Namespace.ShapeTypes)
                {
                    Image image = new Image(internalReader);
                    content.Add(image);
                }
                else if (reader.IsStartElement() && reader.LocalName == "skew" && reader.NamespaceURI == Namespace.Office)
                {
                    Skew skew = new Skew(internalReader);
                    content.Add(skew);
                }
                else if (reader.IsStartElement() && reader.LocalName == "extrusion" && reader.NamespaceURI == Namespace.Office)
                {
                    Extrusion extrusion = new Extrusion(internalReader);
                    content.Add(extrusion);
                }
                else if (reader.IsStartElement() && reader.LocalName == "callout" && reader.NamespaceURI == Office.Namespace.Office)
                {
                    Callout callout = new Callout(internalReader);
                    content.Add(callout);
                }
                else if (reader.IsStartElement() && reader.LocalName == "ClientData" && reader.NamespaceURI == Office.Namespace.Excel)
                {
                    ClientData clientData = new ClientData(internalReader);
                    content.Add(clientData);                    
                }              
                else if (reader.IsStartElement() && reader.LocalName == "lock" && reader.NamespaceURI == Office.Namespace.Office)
                {
                    Lock lockObject = new Lock(internalReader);
                    content.Add(lockObject);                    
                }                
                else if (reader.LocalName == "wrap" && reader.NamespaceURI == Namespace.Word && reader.IsStartElement())
                {
                    Wrap wrap = new Wrap(internalReader);
                    content.Add(wrap);
                }                             
                else if (reader.LocalName == "top" && reader.NamespaceURI == Namespace.Word && reader.IsStartElement())
                {
                    TopBorder topBorder = new TopBorder(internalReader);
                    content.Add(topBorder);
                }                
                else if (reader.LocalName == "bottom" && reader.NamespaceURI == Namespace.Word && reader.IsStartElement())
                {
                    BottomBorder bottomBorder = new BottomBorder(internalReader);
                    content.Add(bottomBorder);
                }
                else if (reader.LocalName == "right" && reader.NamespaceURI == Namespace.Word && reader.IsStartElement())
                {
                    RightBorder rightBorder = new RightBorder(internalReader);
                    content.Add(rightBorder);
                }
                else if (reader.LocalName == "left" && reader.NamespaceURI == Namespace.Word && reader.IsStartElement())
                {
                    LeftBorder leftBorder = new LeftBorder(internalReader);
                    content.Add(leftBorder);
                }
                else if (reader.IsStartElement() && reader.LocalName == "anchorlock" && reader.NamespaceURI == Namespace.Word)
                {
                    // AnchorLock is built without the reader, so nothing is read from the element;
                    // the object in content only records that the element was present.
                    AnchorLock anchorLock = new AnchorLock();
                    content.Add(anchorLock);
                }

                // The loop ends on the curve's own end tag, or on its start tag when that tag is
                // empty. The namespace test stops an element with the same name in another
                // namespace from ending it. This check runs after the child dispatch, so if a
                // child constructor leaves the reader on the curve's end tag, the loop still ends
                // in that pass.
                if (reader.LocalName == elementName && reader.NamespaceURI == Namespace.ShapeTypes && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                // Moves one node forward; the next pass tests that node against the child names
                // and the end condition.
                reader.Read();
            }
        }

        /// <summary>
        /// Returns a new flat list: each direct child, followed by whatever that child's own
        /// GetContentElements returns. For content [fill, textbox] where the textbox returns [a,
        /// b], the result is [fill, textbox, a, b]. The list is rebuilt on each call, so changing
        /// it does not change content.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> childElements = new List<IContentElement>();

            foreach(IShapeElement elem in content)
            {
                childElements.Add(elem);

                foreach (IContentElement child in elem.GetContentElements())
                {
                    childElements.Add(child);
                }
            }

            return childElements;
        }

        /// <summary>
        /// Copies every field onto a new curve. Strings and enums are copied by assignment, while
        /// the style and each child are copied through their own Clone, so edits to the copy's
        /// style or children do not reach this instance.
        /// </summary>
        public Curve Clone()
        {
            Curve copy = new Curve();

            copy.allowInCell = this.allowInCell;
            copy.allowOverlap = this.allowOverlap;
            copy.alternateText = this.alternateText;
            copy.bottomBorderColor = this.bottomBorderColor;
            copy.leftBorderColor = this.leftBorderColor;
            copy.rightBorderColor = this.rightBorderColor;
            copy.topBorderColor = this.topBorderColor;
            copy.isGraphicalBullet = this.isGraphicalBullet;
            copy.enableButtonPressBehavior = this.enableButtonPressBehavior;
            copy.blackWhiteMode = this.blackWhiteMode;
            copy.normalBlackWhiteMode = this.normalBlackWhiteMode;
            copy.pureBlackWhiteMode = this.pureBlackWhiteMode;
            copy.chromaKey = this.chromaKey;
            copy.cssReference = this.cssReference;
            copy.enableClipping = this.enableClipping;
            copy.clipToWrap = this.clipToWrap;
            copy.connectorType = this.connectorType;
            copy.coordinateSpaceOrigin = this.coordinateSpaceOrigin;
            copy.coordinateSpaceSize = this.coordinateSpaceSize;

            // Children are cloned in list order, so the copy writes its children in the same order
            // as the original.
            foreach (IShapeElement element in this.content)
            {
                copy.content.Add(element.Clone());
            }

            copy.diagramNodeRecentLayoutID = this.diagramNodeRecentLayoutID;
            copy.diagramNodeLayoutID = this.diagramNodeLayoutID;
            copy.diagramNodeID = this.diagramNodeID;
            copy.print = this.print;
            copy.isEmbeddedObject = this.isEmbeddedObject;
            copy.isStroked = this.isStroked;
            copy.enableDoubleClickNotification = this.enableDoubleClickNotification;
            copy.fillColor = this.fillColor;
            copy.forceDash = this.forceDash;
            copy.displayEmbeddedObjectAsIcon = this.displayEmbeddedObjectAsIcon;
            copy.enableHorizontalRule3DShading = this.enableHorizontalRule3DShading;
            copy.horizontalRuleLengthPercentage = this.horizontalRuleLengthPercentage;
            copy.strokeColor = this.strokeColor;
            copy.id = this.id;
            copy.optionalNumberID = this.optionalNumberID;
            copy.optionalStringID = this.optionalStringID;
            copy.isFilled = this.isFilled;
            copy.regroupID = this.regroupID;
            copy.opacity = this.opacity;

            // A null style stays null in the copy; otherwise the copy gets its own ShapeStyle.
            if (this.style != null)
            {
                copy.style = this.style.Clone();
            }

            copy.target = this.target;
            copy.textInsetMode = this.textInsetMode;
            copy.title = this.title;
            copy.boundingPolygon = this.boundingPolygon;
            copy.firstControlPoint = this.firstControlPoint;
            copy.secondControlPoint = this.secondControlPoint;
            copy.from = this.from;
            copy.to = this.to;
            copy.enableHorizontalRuleStandardDisplay = this.enableHorizontalRuleStandardDisplay;
            copy.existsInMasterSlide = this.existsInMasterSlide;
            copy.hideScriptAnchor = this.hideScriptAnchor;
            copy.hideShapeHandle = this.hideShapeHandle;
            copy.horizontalRuleAlignment = this.horizontalRuleAlignment;
            copy.hyperlinkTarget = this.hyperlinkTarget;
            copy.insetBorderFromPath = this.insetBorderFromPath;
            copy.isHorizontalRule = this.isHorizontalRule;
            copy.preferRelativeResize = this.preferRelativeResize;
            copy.strokeWeight = this.strokeWeight;

            return copy;
        }

        /// <summary>
        /// Explicit IVmlElement implementation that returns the same deep copy as the public Clone.
        /// </summary>
        IVmlElement IVmlElement.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Explicit IGroupElement implementation, also forwarding to the public Clone.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return this.Clone(); 
        }

        /// <summary>
        /// Builds the markup as a string: an attribute list, then each non-null child's ToString in
        /// content order, inside &lt;v:curve ...&gt; and &lt;/v:curve&gt;. Attributes are written
        /// in a fixed order whatever order they were parsed or set in, and only when they differ
        /// from their unset markers. For example, a new Curve with IsFilled false and RegroupID 0
        /// gives &lt;v:curve Filled="f" RegroupID="0"&gt;&lt;/v:curve&gt;.
        /// </summary>
        public override string ToString()
        {
            // Attributes are appended one at a time, each starting with a space, so the finished
            // string can follow the element name directly.
            string attributes = "";

            if (alternateText != null)
            {
                // String values pass through XmlHelpers.ParseEscape before going between the
                // quotes. An empty string is not null, so it is still written, as an empty
                // attribute value.
                attributes += " AlternateText=\"" + XmlHelpers.ParseEscape(alternateText) + "\"";
            }

            if (bottomBorderColor != null)
            {
                attributes += " BilevelBottomColor=\"" + XmlHelpers.ParseEscape(bottomBorderColor) + "\"";
            }

            if (leftBorderColor != null)
            {
                attributes += " BilevelLeftColor=\"" + XmlHelpers.ParseEscape(leftBorderColor) + "\"";
            }

            if (rightBorderColor != null)
            {
                attributes += " BilevelRightColor=\"" + XmlHelpers.ParseEscape(rightBorderColor) + "\"";
            }

            if (topBorderColor != null)
            {
                attributes += " BilevelTopColor=\"" + XmlHelpers.ParseEscape(topBorderColor) + "\"";
            }            

            if (chromaKey != null)
            {
                attributes += " ChromaKey=\"" + XmlHelpers.ParseEscape(chromaKey) + "\"";
            }

            if (cssReference != null)
            {
                attributes += " CSSEditID=\"" + XmlHelpers.ParseEscape(cssReference) + "\"";
            }

            if (coordinateSpaceOrigin != null)
            {
                attributes += " CoordOrigin=\"" + XmlHelpers.ParseEscape(coordinateSpaceOrigin) + "\"";
            }

            if (coordinateSpaceSize != null)
            {
                attributes += " CoordSize=\"" + XmlHelpers.ParseEscape(coordinateSpaceSize) + "\"";
            }

            if (fillColor != null)
            {
                attributes += " FillColor=\"" + XmlHelpers.ParseEscape(fillColor) + "\"";
            }            

            if (hyperlinkTarget != null)
            {
                attributes += " HRef=\"" + XmlHelpers.ParseEscape(hyperlinkTarget) + "\"";
            }                     

            if (id != null)
            {
                attributes += " Id=\"" + XmlHelpers.ParseEscape(id) + "\"";
            }            

            if (opacity != null)
            {
                attributes += " Opacity=\"" + XmlHelpers.ParseEscape(opacity) + "\"";
            }

            if (optionalStringID != null)
            {
                attributes += " ID2=\"" + XmlHelpers.ParseEscape(optionalStringID) + "\"";
            }

            if (strokeColor != null)
            {
                attributes += " StrokeColor=\"" + XmlHelpers.ParseEscape(strokeColor) + "\"";
            }

            if (strokeWeight != null)
            {
                attributes += " StrokeWeight=\"" + XmlHelpers.ParseEscape(strokeWeight) + "\"";
            }

            // Style is written only when its text is non-empty, so a ShapeStyle with nothing set
            // adds no attribute; its text is inserted as returned.
            if (style != null && style.ToString().Length > 0)
            {
                attributes += " style=\"" + style.ToString() + "\"";
            }            

            if (target != null)
            {
                attributes += " Target=\"" + XmlHelpers.ParseEscape(target) + "\"";
            }            

            if (title != null)
            {
                attributes += " Title=\"" + XmlHelpers.ParseEscape(title) + "\"";
            }

            if (boundingPolygon != null)
            {
                attributes += " Polygon=\"" + XmlHelpers.ParseEscape(boundingPolygon) + "\"";
            }

            // From here the flags are written as "t" only when true; a false flag adds nothing.
            if (allowInCell)
            {
                attributes += " AllowInCell=\"t\"";
            }

            if (allowOverlap)
            {
                attributes += " AllowOverlap=\"t\"";
            }

            if (isGraphicalBullet)
            {
                attributes += " Bullet=\"t\"";
            }

            if (enableButtonPressBehavior)
            {
                attributes += " Button=\"t\"";
            }            

            // Enum values are turned back into text by the matching ParseHelpers overload, and
            // only when they are not None.
            if (blackWhiteMode != Vml.BlackWhiteMode.None)
            {
                attributes += " BlackWhiteMode=\"" + ParseHelpers.ParseBlackWhiteMode(blackWhiteMode) + "\"";
            }

            if (normalBlackWhiteMode != Vml.BlackWhiteMode.None)
            {
                attributes += " NormalBlackWhiteMode=\"" + ParseHelpers.ParseBlackWhiteMode(normalBlackWhiteMode) + "\"";
            }

            if (pureBlackWhiteMode != Vml.BlackWhiteMode.None)
            {
                attributes += " PureBlackWhiteMode=\"" + ParseHelpers.ParseBlackWhiteMode(pureBlackWhiteMode) + "\"";
            }

            if (enableClipping)
            {
                attributes += " Clip=\"t\"";
            }            

            if (clipToWrap)
            {
                attributes += " ClipToWrap=\"t\"";
            }

            if (connectorType != Vml.ConnectorType.None)
            {
                attributes += " ConnectorType=\"" + ParseHelpers.ParseConnectorType(connectorType) + "\"";
            }            

            // The > -1 test skips the -1 unset marker but writes 0 and any positive ID. A negative
            // value set through the property, such as -5, is also left out.
            if (diagramNodeLayoutID > -1)
            {
                attributes += " DgmLayout=\"" + diagramNodeLayoutID.ToString() + "\"";
            }

            if (diagramNodeRecentLayoutID > -1)
            {
                attributes += " DgmLayoutMRU=\"" + diagramNodeRecentLayoutID.ToString() + "\"";
            }

            if (diagramNodeID > -1)
            {
                attributes += " DgmNodeKind=\"" + diagramNodeID.ToString() + "\"";
            }            

            if (enableDoubleClickNotification)
            {
                attributes += " DoubleClickNotify=\"f\"";
            }            

            // Filled and Stroked default to true, so only the false case is written, as "f".
            if (!isFilled)
            {
                attributes += " Filled=\"f\"";
            }

            if (forceDash)
            {
                attributes += " ForceDash=\"t\"";
            }            

            if (isHorizontalRule)
            {
                attributes += " HR=\"t\"";
            }

            if (horizontalRuleAlignment != HorizontalAlignmentType.None)
            {
                attributes += " HRAlign=\"" + ParseHelpers.ParseHorizontalAlignment(horizontalRuleAlignment) + "\"";
            }            

            if (enableHorizontalRule3DShading)
            {
                attributes += " HRStd=\"t\"";
            }

            // Written with the invariant culture, so 12.5 becomes "12.5" rather than "12,5" under
            // a comma-decimal locale, matching how Parse reads it.
            if (horizontalRuleLengthPercentage > -1)
            {
                attributes += " HRPct=\"" + horizontalRuleLengthPercentage.ToString(CultureInfo.InvariantCulture) + "\"";
            }            

            if (enableHorizontalRuleStandardDisplay)
            {
                attributes += " HRNoShade=\"t\"";
            }            

            if (textInsetMode != InsetMode.None)
            {
                attributes += " InsetMode=\"" + ParseHelpers.ParseInsetMode(textInsetMode) + "\"";
            }            

            if (insetBorderFromPath)
            {
                attributes += " InsetPen=\"t\"";
            }

            if (isEmbeddedObject)
            {
                attributes += " OLE=\"t\"";
            }

            if (displayEmbeddedObjectAsIcon)
            {
                attributes += " OLEIcon=\"t\"";
            }

            if (hideShapeHandle)
            {
                attributes += " ObjectHandlesHidden=\"t\"";
            }

            if (preferRelativeResize)
            {
                attributes += " PreferRelative=\"t\"";
            }

            if (print)
            {
                attributes += " Print=\"t\"";
            }            

            // Same -1 rule as the diagram IDs: RegroupID 0 is written as RegroupID="0", and -1 is
            // omitted.
            if (regroupID > -1)
            {
                attributes += " RegroupID=\"" + regroupID.ToString() + "\"";
            }

            // ID2_2 follows the same rule with a double, formatted with the invariant culture.
            if (optionalNumberID > -1)
            {
                attributes += " ID2_2=\"" + optionalNumberID.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (!isStroked)
            {
                attributes += " Stroked=\"f\"";
            }

            if (existsInMasterSlide)
            {
                attributes += " UserDrawn=\"t\"";
            }

            if (hideScriptAnchor)
            {
                attributes += " HideScriptAnchor=\"t\"";
            }

            // Control points, From and To come last in the attribute list, each escaped like the
            // other strings.
            if (firstControlPoint != null)
            {
                attributes += " ControlPoints=\"" + XmlHelpers.ParseEscape(firstControlPoint) + "\"";
            }

            if (secondControlPoint != null)
            {
                attributes += " SecondControlPoints=\"" + XmlHelpers.ParseEscape(secondControlPoint) + "\"";
            }           

            if (from != null)
            {
                attributes += " From=\"" + XmlHelpers.ParseEscape(from) + "\"";
            }

            if (to != null)
            {
                attributes += " To=\"" + XmlHelpers.ParseEscape(to) + "\"";
            }

            // The element always gets an explicit end tag, even when content is empty.
            string value = "<v:curve" + attributes + ">";

            // Null entries are skipped; the list can hold them because Content exposes it
            // directly.
            for(int i = 0; i < content.Count; i++)
            {
                if (content[i] != null)
                {
                    value += content[i].ToString();
                }
            }

            value += "</v:curve>";

            return value;
        }

        /// <summary>
        /// The properties read and write the fields directly with no checks. Whatever is set here
        /// is what ToString writes, subject to its unset markers.
        /// </summary>
        public bool AllowInCell
        {
            get { return allowInCell;}
            set { allowInCell = value;}
        }

        public bool AllowOverlap
        {
            get { return allowOverlap;}
            set { allowOverlap = value;}
        }

        public string AlternateText
        {
            get { return alternateText; }
            set { alternateText = value; }
        }

        public string BottomBorderColor
        {
            get { return bottomBorderColor; }
            set { bottomBorderColor = value; }
        }

        public string LeftBorderColor
        {
            get { return leftBorderColor; }
            set { leftBorderColor = value; }
        }

        public string RightBorderColor
        {
            get { return rightBorderColor; }
            set { rightBorderColor = value; }
        }

        public string TopBorderColor
        {
            get { return topBorderColor; }
            set { topBorderColor = value; }
        }

        public bool IsGraphicalBullet
        {
            get { return isGraphicalBullet; }
            set { isGraphicalBullet = value; }
        }

        public bool EnableButtonPressBehavior
        {
            get { return enableButtonPressBehavior; }
            set { enableButtonPressBehavior = value; }
        }

        /// <summary>
        /// Setting None removes the BlackWhiteMode attribute from ToString output; the other two
        /// mode properties work the same way.
        /// </summary>
        public BlackWhiteMode BlackWhiteMode
        {
            get { return blackWhiteMode; }
            set { blackWhiteMode = value; }
        }

        public BlackWhiteMode NormalBlackWhiteMode
        {
            get { return normalBlackWhiteMode; }
            set { normalBlackWhiteMode = value; }
        }

        public BlackWhiteMode PureBlackWhiteMode
        {
            get { return pureBlackWhiteMode; }
            set { pureBlackWhiteMode = value; }
        }

        public string ChromaKey
        {
            get { return chromaKey; }
            set { chromaKey = value; }
        }

        /// <summary>
        /// Maps to the CSSEditID attribute.
        /// </summary>
        public string CssReference
        {
            get { return cssReference; }
            set { cssReference = value; }
        }

        public bool EnableClipping
        {
            get { return enableClipping; }
            set { enableClipping = value; }
        }

        public bool ClipToWrap
        {
            get { return clipToWrap; }
            set { clipToWrap = value; }
        }

        public ConnectorType ConnectorType
        {
            get { return connectorType; }
            set { connectorType = value; }
        }

        public string CoordinateSpaceOrigin
        {
            get { return coordinateSpaceOrigin; }
            set { coordinateSpaceOrigin = value; }
        }

        public string CoordinateSpaceSize
        {
            get { return coordinateSpaceSize; }
            set { coordinateSpaceSize = value; }
        }

        /// <summary>
        /// Maps to DgmLayout; set -1 or any negative value to leave the attribute out of ToString
        /// output.
        /// </summary>
        public int DiagramNodeLayoutID
        {
            get { return diagramNodeLayoutID; }
            set { diagramNodeLayoutID = value; }
        }

        public int DiagramNodeRecentLayoutID
        {
            get { return diagramNodeRecentLayoutID; }
            set { diagramNodeRecentLayoutID = value; }
        }

        /// <summary>
        /// Maps to DgmNodeKind and uses the same -1 unset rule.
        /// </summary>
        public int DiagramNodeID
        {
            get { return diagramNodeID; }
            set { diagramNodeID = value; }
        }

        public bool EnableDoubleClickNotification
        {
            get { return enableDoubleClickNotification; }
            set { enableDoubleClickNotification = value; }
        }

        public string FillColor
        {
            get { return fillColor; }
            set { fillColor = value; }
        }

        /// <summary>
        /// Defaults to true; setting false makes ToString write Filled="f".
        /// </summary>
        public bool IsFilled
        {
            get { return isFilled; }
            set { isFilled = value; }
        }

        public bool ForceDash
        {
            get { return forceDash; }
            set { forceDash = value; }
        }

        public bool IsHorizontalRule
        {
            get { return isHorizontalRule; }
            set { isHorizontalRule = value; }
        }

        public HorizontalAlignmentType HorizontalRuleAlignment
        {
            get { return horizontalRuleAlignment; }
            set { horizontalRuleAlignment = value; }
        }

        /// <summary>
        /// Maps to the HRef attribute.
        /// </summary>
        public string HyperlinkTarget
        {
            get { return hyperlinkTarget; }
            set { hyperlinkTarget = value; }
        }
       
        public bool EnableHorizontalRule3DShading
        {
            get { return enableHorizontalRule3DShading; }
            set { enableHorizontalRule3DShading = value; }
        }

        /// <summary>
        /// Maps to HRPct; -1 means unset, and other values are written with the invariant culture.
        /// </summary>
        public double HorizontalRuleLengthPercentage
        {
            get { return horizontalRuleLengthPercentage; }
            set { horizontalRuleLengthPercentage = value; }
        }

        public bool EnableHorizontalRuleStandardDisplay
        {
            get { return enableHorizontalRuleStandardDisplay; }
            set { enableHorizontalRuleStandardDisplay = value; }
        }

        /// <summary>
        /// Maps to the Id attribute; null leaves it out.
        /// </summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        public InsetMode TextInsetMode
        {
            get { return textInsetMode; }
            set { textInsetMode = value; }
        }

        public bool InsetBorderFromPath
        {
            get { return insetBorderFromPath; }
            set { insetBorderFromPath = value; }
        }

        public bool IsEmbeddedObject
        {
            get { return isEmbeddedObject; }
            set { isEmbeddedObject = value; }
        }

        public bool DisplayEmbeddedObjectAsIcon
        {
            get { return displayEmbeddedObjectAsIcon; }
            set { displayEmbeddedObjectAsIcon = value; }
        }

        public bool HideShapeHandle
        {
            get { return hideShapeHandle; }
            set { hideShapeHandle = value; }
        }

        public string Opacity
        {
            get { return opacity; }
            set { opacity = value; }
        }

        public bool PreferRelativeResize
        {
            get { return preferRelativeResize; }
            set { preferRelativeResize = value; }
        }

        public bool Print
        {
            get { return print; }
            set { print = value; }
        }

        /// <summary>
        /// Maps to RegroupID; -1 means unset.
        /// </summary>
        public int RegroupID
        {
            get { return regroupID; }
            set { regroupID = value; }
        }

        /// <summary>
        /// Maps to ID2; the number form is OptionalNumberID.
        /// </summary>
        public string OptionalStringID
        {
            get { return optionalStringID; }
            set { optionalStringID = value; }
        }

        /// <summary>
        /// Maps to ID2_2; -1 means unset.
        /// </summary>
        public double OptionalNumberID
        {
            get { return optionalNumberID; }
            set { optionalNumberID = value; }
        }

        public string StrokeColor
        {
            get { return strokeColor; }
            set { strokeColor = value; }
        }

        /// <summary>
        /// Defaults to true; setting false makes ToString write Stroked="f".
        /// </summary>
        public bool IsStroked
        {
            get { return isStroked; }
            set { isStroked = value; }
        }

        public string StrokeWeight
        {
            get { return strokeWeight; }
            set { strokeWeight = value; }
        }

        /// <summary>
        /// May be null; setting null drops the style attribute from ToString and leaves the style
        /// of any later Clone null. The object is stored as given, so later changes to it show up
        /// in this curve's output.
        /// </summary>
        public ShapeStyle Style
        {
            get { return style; }
            set { style = value; }
        }

        public string Target
        {
            get { return target; }
            set { target = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Maps to the UserDrawn attribute in the Office namespace.
        /// </summary>
        public bool ExistsInMasterSlide
        {
            get { return existsInMasterSlide; }
            set { existsInMasterSlide = value; }
        }

        public bool HideScriptAnchor
        {
            get { return hideScriptAnchor; }
            set { hideScriptAnchor = value; }
        }

        /// <summary>
        /// Maps to the Polygon attribute, kept as text.
        /// </summary>
        public string BoundingPolygon
        {
            get { return boundingPolygon; }
            set { boundingPolygon = value; }
        }

        /// <summary>
        /// Maps to the ControlPoints attribute; SecondControlPoint maps to SecondControlPoints.
        /// </summary>
        public string FirstControlPoint
        {
            get { return firstControlPoint; }
            set { firstControlPoint = value; }
        }

        public string SecondControlPoint
        {
            get { return secondControlPoint; }
            set { secondControlPoint = value; }
        }

        /// <summary>
        /// From and To are plain text, written back unchanged apart from escaping.
        /// </summary>
        public string From
        {
            get { return from; }
            set { from = value; }
        }

        public string To
        {
            get { return to; }
            set { to = value; }
        } 

        /// <summary>
        /// Returns the live list, not a copy: adding, removing or reordering through it changes
        /// what ToString writes and what Clone copies. The list itself can't be replaced.
        /// </summary>
        public IList<IShapeElement> Content
        {
            get { return this.content; }
        }
    }
}
