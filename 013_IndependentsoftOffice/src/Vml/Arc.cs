/*
 * Models a VML arc shape as a set of attribute values plus an ordered list of child shape
 * elements, and converts it between XML and objects. The internal constructor reads the attributes
 * from an XmlReader positioned on the arc start tag. It then steps the reader node by node,
 * building a child object for each recognized fill, stroke, path, text, border or similar tag,
 * until it reaches the arc's end tag or finds the arc tag empty. ToString writes the same state
 * back out as markup, emitting an attribute only when its field differs from the unset default.
 * Clone builds a copy that clones each child and the style, and GetContentElements flattens the
 * children and their own content into one list.
 */
using System.Collections.Generic;
using System.Security;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Specifies an arc.
    /// </summary>
    public class Arc : IVmlElement, IContentElement, IGroupElement
    {
        /// <summary>
        /// Boolean flags start false, and ToString writes them only as "t" when true. A false value
        /// produces no attribute at all, so reading and then writing an explicit "f" leaves that
        /// attribute out of the result.
        /// </summary>
        private bool allowInCell = false;
        private bool allowOverlap = false;
        /// <summary>
        /// String attributes use null to mean absent. The constructor stores any value the reader
        /// returns, including an empty string, and ToString writes any non-null value back escaped,
        /// so an empty value round-trips as attr="".
        /// </summary>
        private string alternateText = null;
        private string bottomBorderColor = null;
        private string leftBorderColor = null;
        private string rightBorderColor = null;
        private string topBorderColor = null;
        private bool isGraphicalBullet = false;
        private bool enableButtonPressBehavior = false;
        /// <summary>
        /// Enum fields use None as the unset value. ToString skips an attribute whose field still
        /// holds None and otherwise asks CommonConverter for its text.
        /// </summary>
        private BlackWhiteMode blackWhiteMode = BlackWhiteMode.None;
        private BlackWhiteMode normalBlackWhiteMode = BlackWhiteMode.None;
        private BlackWhiteMode pureBlackWhiteMode = BlackWhiteMode.None;
        private string chromaKey = null;
        private string cssReference = null;
        private bool enableClipping = false;
        private bool clipToWrap = false;
        private ConnectorType connectorType = ConnectorType.None;
        private string coordinateSpaceOrigin = null;
        private string coordinateSpaceSize = null;
        /// <summary>
        /// Integer and double fields use -1 as unset, and ToString writes them only when they are
        /// greater than -1. So 0 is written, but -1 or any lower value is left out.
        /// </summary>
        private int diagramNodeLayoutID = -1;
        private int diagramNodeRecentLayoutID = -1;
        private int diagramNodeID = -1;
        private bool enableDoubleClickNotification = false;
        private string fillColor = null;
        /// <summary>
        /// Unlike the other flags, isFilled and isStroked default to true, and ToString writes them
        /// only in the false case, as filled="f" or stroked="f".
        /// </summary>
        private bool isFilled = true;
        private bool forceDash = false;
        private bool isHorizontalRule = false;
        private HorizontalAlignmentType horizontalRuleAlignment = HorizontalAlignmentType.None;
        private string hyperlinkTarget = null;
        private bool enableHorizontalRule3DShading = false;
        /// <summary>
        /// Uses the -1 unset marker like the integer IDs, but is parsed and written with the
        /// invariant culture because it is a double.
        /// </summary>
        private double horizontalRuleLengthPercentage = -1;
        private bool enableHorizontalRuleStandardDisplay = false;
        private string id = null;
        private InsetMode textInsetMode = InsetMode.None;
        private bool insetBorderFromPath = false;
        private bool isEmbeddedObject = false;
        private bool displayEmbeddedObjectAsIcon = false;
        private bool hideShapeHandle = false;
        private string opacity = null;
        private bool preferRelativeResize = false;
        private bool print = false;
        private int regroupID = -1;
        private string optionalStringID = null;
        private double optionalNumberID = -1;
        private string strokeColor = null;
        /// <summary>
        /// Defaults to true like isFilled; only a false value reaches the output, as stroked="f".
        /// </summary>
        private bool isStroked = true;
        private string strokeWeight = null;
        /// <summary>
        /// Parsed from the style attribute into a ShapeStyle. Null means there is no style
        /// attribute, and Clone goes through ShapeStyle.Clone rather than assigning this reference
        /// to the copy.
        /// </summary>
        private ShapeStyle style = null;
        private string target = null;
        private string title = null;
        private bool existsInMasterSlide = false;
        private bool hideScriptAnchor = false;
        private string boundingPolygon = null;
        /// <summary>
        /// Arc angles in degrees, with -1 as unset. For example, startangle="90" parses to 90.0 and
        /// is written back as startangle="90", while an angle of -1 or lower is never written.
        /// </summary>
        private double startAngle = -1;
        private double endAngle = -1;
        /// <summary>
        /// Children in document order: parsing appends them as their tags are met, ToString writes
        /// them in this same order, and the Content property hands out this list itself.
        /// </summary>
        private IList<IShapeElement> elements = new List<IShapeElement>();

        /// <summary>
        /// Initializes a new instance of the Arc class.
        /// </summary>
        public Arc()
        {

        }

        /// <summary>
        /// Reads one arc from a reader expected to sit on the arc start tag. It first reads the
        /// attributes through GetAttribute, which does not move the reader, and then reads child
        /// elements by stepping forward with Read. On return the reader rests on the arc end tag,
        /// or on the arc tag itself when that tag is empty, and moving past it is left to the
        /// caller.
        /// </summary>
        internal Arc(XmlReader xmlReader)
        {
            // Reused for each lookup. GetAttribute returns null when the attribute is absent,
            // which is the case every check below tests first.
            string attributeValue;

            // Plain string attributes are taken as they are once present, even when empty, and
            // need no conversion. The typed attributes further down also require a non-empty value
            // before they are converted.
            attributeValue = xmlReader.GetAttribute("alt");
            if (attributeValue != null)
            {
                alternateText = attributeValue;
            }

            // Border colors and the other Namespace.Ms attributes are looked up by local name plus
            // namespace URI. So the prefix written in the source document does not matter, only
            // the namespace that prefix maps to.
            attributeValue = xmlReader.GetAttribute("border-bottom-color", Namespace.Ms);
            if (attributeValue != null)
            {
                bottomBorderColor = attributeValue;
            }

            attributeValue = xmlReader.GetAttribute("border-left-color", Namespace.Ms);
            if (attributeValue != null)
            {
                leftBorderColor = attributeValue;
            }

            attributeValue = xmlReader.GetAttribute("border-right-color", Namespace.Ms);
            if (attributeValue != null)
            {
                rightBorderColor = attributeValue;
            }

            attributeValue = xmlReader.GetAttribute("border-top-color", Namespace.Ms);
            if (attributeValue != null)
            {
                topBorderColor = attributeValue;
            }

            attributeValue = xmlReader.GetAttribute("chromakey");
            if (attributeValue != null)
            {
                chromaKey = attributeValue;
            }

            attributeValue = xmlReader.GetAttribute("class");
            if (attributeValue != null)
            {
                cssReference = attributeValue;
            }

            attributeValue = xmlReader.GetAttribute("coordorigin");
            if (attributeValue != null)
            {
                coordinateSpaceOrigin = attributeValue;
            }

            attributeValue = xmlReader.GetAttribute("coordsize");
            if (attributeValue != null)
            {
                coordinateSpaceSize = attributeValue;
            }

            attributeValue = xmlReader.GetAttribute("fillcolor");
            if (attributeValue != null)
            {
                fillColor = attributeValue;
            }

            attributeValue = xmlReader.GetAttribute("href");
            if (attributeValue != null)
            {
                hyperlinkTarget = attributeValue;
            }

            // The unqualified id and the Namespace.Ms-qualified ID read below are distinct
            // attributes and land in different fields, id and optionalStringID.
            attributeValue = xmlReader.GetAttribute("id");
            if (attributeValue != null)
            {
                id = attributeValue;
            }

            attributeValue = xmlReader.GetAttribute("opacity");
            if (attributeValue != null)
            {
                opacity = attributeValue;
            }

            attributeValue = xmlReader.GetAttribute("ID", Namespace.Ms);
            if (attributeValue != null)
            {
                optionalStringID = attributeValue;
            }

            attributeValue = xmlReader.GetAttribute("strokecolor");
            if (attributeValue != null)
            {
                strokeColor = attributeValue;
            }

            attributeValue = xmlReader.GetAttribute("strokeweight");
            if (attributeValue != null)
            {
                strokeWeight = attributeValue;
            }

            attributeValue = xmlReader.GetAttribute("target");
            if (attributeValue != null)
            {
                target = attributeValue;
            }

            attributeValue = xmlReader.GetAttribute("title");
            if (attributeValue != null)
            {
                title = attributeValue;
            }

            attributeValue = xmlReader.GetAttribute("wrapcoords");
            if (attributeValue != null)
            {
                boundingPolygon = attributeValue;
            }

            // From here on values are converted, so an attribute that is present but empty is
            // ignored. The field then keeps its default instead of an empty string being passed to
            // a converter or parser.
            attributeValue = xmlReader.GetAttribute("allowincell", Namespace.Ms);
            if (attributeValue != null && attributeValue.Length > 0)
            {
                allowInCell = CommonConverter.StringToBoolean(attributeValue);
            }

            attributeValue = xmlReader.GetAttribute("allowoverlap", Namespace.Ms);
            if (attributeValue != null && attributeValue.Length > 0)
            {
                allowOverlap = CommonConverter.StringToBoolean(attributeValue);
            }

            attributeValue = xmlReader.GetAttribute("bullet", Namespace.Ms);
            if (attributeValue != null && attributeValue.Length > 0)
            {
                isGraphicalBullet = CommonConverter.StringToBoolean(attributeValue);
            }

            attributeValue = xmlReader.GetAttribute("buttonpressbehavior", Namespace.Ms);
            if (attributeValue != null && attributeValue.Length > 0)
            {
                enableButtonPressBehavior = CommonConverter.StringToBoolean(attributeValue);
            }

            // The three black-and-white modes come from the separate BW, BWNormal and BWPure
            // attributes, each converted by CommonConverter into its own field.
            attributeValue = xmlReader.GetAttribute("BW", Namespace.Ms);
            if (attributeValue != null && attributeValue.Length > 0)
            {
                blackWhiteMode = CommonConverter.StringToBlackWhiteMode(attributeValue);
            }

            attributeValue = xmlReader.GetAttribute("BWNormal", Namespace.Ms);
            if (attributeValue != null && attributeValue.Length > 0)
            {
                normalBlackWhiteMode = CommonConverter.StringToBlackWhiteMode(attributeValue);
            }

            attributeValue = xmlReader.GetAttribute("BWPure", Namespace.Ms);
            if (attributeValue != null && attributeValue.Length > 0)
            {
                pureBlackWhiteMode = CommonConverter.StringToBlackWhiteMode(attributeValue);
            }

            attributeValue = xmlReader.GetAttribute("clip", Namespace.Ms);
            if (attributeValue != null && attributeValue.Length > 0)
            {
                enableClipping = CommonConverter.StringToBoolean(attributeValue);
            }

            attributeValue = xmlReader.GetAttribute("cliptowrap", Namespace.Ms);
            if (attributeValue != null && attributeValue.Length > 0)
            {
                clipToWrap = CommonConverter.StringToBoolean(attributeValue);
            }

            attributeValue = xmlReader.GetAttribute("connectortype", Namespace.Ms);
            if (attributeValue != null && attributeValue.Length > 0)
            {
                connectorType = CommonConverter.StringToConnectorType(attributeValue);
            }

            // int.Parse throws on text that is not an integer, so a malformed dgmlayout value ends
            // the constructor with an exception. A value such as "2" is stored as 2 and written
            // back unchanged.
            attributeValue = xmlReader.GetAttribute("dgmlayout", Namespace.Ms);
            if (attributeValue != null && attributeValue.Length > 0)
            {
                diagramNodeLayoutID = int.Parse(attributeValue);
            }

            attributeValue = xmlReader.GetAttribute("dgmlayoutmru", Namespace.Ms);
            if (attributeValue != null && attributeValue.Length > 0)
            {
                diagramNodeRecentLayoutID = int.Parse(attributeValue);
            }

            attributeValue = xmlReader.GetAttribute("dgmnodekind", Namespace.Ms);
            if (attributeValue != null && attributeValue.Length > 0)
            {
                diagramNodeID = int.Parse(attributeValue);
            }

            attributeValue = xmlReader.GetAttribute("doubleclicknotify", Namespace.Ms);
            if (attributeValue != null && attributeValue.Length > 0)
            {
                enableDoubleClickNotification = CommonConverter.StringToBoolean(attributeValue);
            }

            // filled is an unqualified attribute, and its converted value replaces the default
            // true; only a false result later changes the output.
            attributeValue = xmlReader.GetAttribute("filled");
            if (attributeValue != null && attributeValue.Length > 0)
            {
                isFilled = CommonConverter.StringToBoolean(attributeValue);
            }

            attributeValue = xmlReader.GetAttribute("forcedash", Namespace.Ms);
            if (attributeValue != null && attributeValue.Length > 0)
            {
                forceDash = CommonConverter.StringToBoolean(attributeValue);
            }

            attributeValue = xmlReader.GetAttribute("hr", Namespace.Ms);
            if (attributeValue != null && attributeValue.Length > 0)
            {
                isHorizontalRule = CommonConverter.StringToBoolean(attributeValue);
            }

            attributeValue = xmlReader.GetAttribute("halign", Namespace.Ms);
            if (attributeValue != null && attributeValue.Length > 0)
            {
                horizontalRuleAlignment = CommonConverter.StringToHorizontalAlignmentType(attributeValue);
            }

            attributeValue = xmlReader.GetAttribute("hrnoshade", Namespace.Ms);
            if (attributeValue != null && attributeValue.Length > 0)
            {
                enableHorizontalRule3DShading = CommonConverter.StringToBoolean(attributeValue);
            }

            // Parsed with the invariant culture, so the decimal separator is always read as a
            // period. For example, hrpct="50.5" gives 50.5 regardless of the machine's locale, and
            // non-numeric text throws.
            attributeValue = xmlReader.GetAttribute("hrpct", Namespace.Ms);
            if (attributeValue != null && attributeValue.Length > 0)
            {
                horizontalRuleLengthPercentage = double.Parse(attributeValue, System.Globalization.CultureInfo.InvariantCulture);
            }

            attributeValue = xmlReader.GetAttribute("hrstd", Namespace.Ms);
            if (attributeValue != null && attributeValue.Length > 0)
            {
                enableHorizontalRuleStandardDisplay = CommonConverter.StringToBoolean(attributeValue);
            }

            attributeValue = xmlReader.GetAttribute("insetrule", Namespace.Ms);
            if (attributeValue != null && attributeValue.Length > 0)
            {
                textInsetMode = CommonConverter.StringToInsetMode(attributeValue);
            }

            // insetpen is read without a namespace, unlike most of the neighbouring flags, which
            // are looked up in Namespace.Ms.
            attributeValue = xmlReader.GetAttribute("insetpen");
            if (attributeValue != null && attributeValue.Length > 0)
            {
                insetBorderFromPath = CommonConverter.StringToBoolean(attributeValue);
            }

            attributeValue = xmlReader.GetAttribute("ole", Namespace.Ms);
            if (attributeValue != null && attributeValue.Length > 0)
            {
                isEmbeddedObject = CommonConverter.StringToBoolean(attributeValue);
            }

            attributeValue = xmlReader.GetAttribute("oleicon", Namespace.Ms);
            if (attributeValue != null && attributeValue.Length > 0)
            {
                displayEmbeddedObjectAsIcon = CommonConverter.StringToBoolean(attributeValue);
            }

            attributeValue = xmlReader.GetAttribute("oned", Namespace.Ms);
            if (attributeValue != null && attributeValue.Length > 0)
            {
                hideShapeHandle = CommonConverter.StringToBoolean(attributeValue);
            }

            attributeValue = xmlReader.GetAttribute("preferrelative", Namespace.Ms);
            if (attributeValue != null && attributeValue.Length > 0)
            {
                preferRelativeResize = CommonConverter.StringToBoolean(attributeValue);
            }

            // print is another unqualified attribute, read into the print flag with the same
            // non-empty rule as the namespaced flags.
            attributeValue = xmlReader.GetAttribute("print");
            if (attributeValue != null && attributeValue.Length > 0)
            {
                print = CommonConverter.StringToBoolean(attributeValue);
            }

            // An absent regroupid leaves -1. The text "0" becomes 0, which ToString still writes
            // because its test is greater than -1.
            attributeValue = xmlReader.GetAttribute("regroupid", Namespace.Ms);
            if (attributeValue != null && attributeValue.Length > 0)
            {
                regroupID = int.Parse(attributeValue);
            }

            // spt is parsed as a double with the invariant culture into optionalNumberID, so "3"
            // becomes 3.0 and is written back as "3".
            attributeValue = xmlReader.GetAttribute("spt", Namespace.Ms);
            if (attributeValue != null && attributeValue.Length > 0)
            {
                optionalNumberID = double.Parse(attributeValue, System.Globalization.CultureInfo.InvariantCulture);
            }

            attributeValue = xmlReader.GetAttribute("stroked");
            if (attributeValue != null && attributeValue.Length > 0)
            {
                isStroked = CommonConverter.StringToBoolean(attributeValue);
            }

            attributeValue = xmlReader.GetAttribute("userdrawn", Namespace.Ms);
            if (attributeValue != null && attributeValue.Length > 0)
            {
                existsInMasterSlide = CommonConverter.StringToBoolean(attributeValue);
            }

            attributeValue = xmlReader.GetAttribute("userhidden", Namespace.Ms);
            if (attributeValue != null && attributeValue.Length > 0)
            {
                hideScriptAnchor = CommonConverter.StringToBoolean(attributeValue);
            }

            // The raw style text is handed to the ShapeStyle constructor for parsing. An absent or
            // empty style attribute leaves style null.
            attributeValue = xmlReader.GetAttribute("style");
            if (attributeValue != null && attributeValue.Length > 0)
            {
                style = new ShapeStyle(attributeValue);
            }

            // endangle is read before startangle. The order has no effect, because each value
            // fills its own field.
            attributeValue = xmlReader.GetAttribute("endangle");
            if (attributeValue != null && attributeValue.Length > 0)
            {
                endAngle = double.Parse(attributeValue, System.Globalization.CultureInfo.InvariantCulture);
            }

            attributeValue = xmlReader.GetAttribute("startangle");
            if (attributeValue != null && attributeValue.Length > 0)
            {
                startAngle = double.Parse(attributeValue, System.Globalization.CultureInfo.InvariantCulture);
            }

            // Child scan: each pass inspects the current node and builds at most one child object
            // if its name and namespace match. It then checks for the end of the arc and only
            // otherwise advances with Read. Text, whitespace and unrecognized tags fall through
            // every test and are simply stepped over.
            while (true)
            {
                // A match needs the local name, the namespace URI and a start tag. The namespace
                // test stops a tag with the same name in another namespace from being taken as
                // this child, and IsStartElement stops an end tag of that name from creating a
                // second object.
                if (xmlReader.LocalName == "fill" && xmlReader.NamespaceURI == Namespace.Vml && xmlReader.IsStartElement())
                {
                    // Each child constructor receives the shared reader while it is on the child's
                    // tag, and the new object is appended, so the list keeps document order.
                    Fill element = new Fill(xmlReader);
                    elements.Add(element);
                }
                else if (xmlReader.LocalName == "f" && xmlReader.NamespaceURI == Namespace.Vml && xmlReader.IsStartElement())
                {
                    FormulaSet element = new FormulaSet(xmlReader);
                    elements.Add(element);
                }
                else if (xmlReader.LocalName == "handles" && xmlReader.NamespaceURI == Namespace.Vml && xmlReader.IsStartElement())
                {
                    HandleSet element = new HandleSet(xmlReader);
                    elements.Add(element);
                }
                else if (xmlReader.LocalName == "path" && xmlReader.NamespaceURI == Namespace.Vml && xmlReader.IsStartElement())
                {
                    ShapePath element = new ShapePath(xmlReader);
                    elements.Add(element);
                }
                else if (xmlReader.LocalName == "stroke" && xmlReader.NamespaceURI == Namespace.Vml && xmlReader.IsStartElement())
                {
                    Stroke element = new Stroke(xmlReader);
                    elements.Add(element);
                }
                else if (xmlReader.LocalName == "shadow" && xmlReader.NamespaceURI == Namespace.Vml && xmlReader.IsStartElement())
                {
                    Shadow element = new Shadow(xmlReader);
                    elements.Add(element);
                }
                else if (xmlReader.LocalName == "textbox" && xmlReader.NamespaceURI == Namespace.Vml && xmlReader.IsStartElement())
                {
                    TextBox element = new TextBox(xmlReader);
                    elements.Add(element);
                }
                else if (xmlReader.LocalName == "textpath" && xmlReader.NamespaceURI == Namespace.Vml && xmlReader.IsStartElement())
                {
                    TextPath element = new TextPath(xmlReader);
                    elements.Add(element);
                }
                else if (xmlReader.LocalName == "imagedata" && xmlReader.NamespaceURI == Namespace.Vml && xmlReader.IsStartElement())
                {
                    Image element = new Image(xmlReader);
                    elements.Add(element);
                }
                else if (xmlReader.LocalName == "skew" && xmlReader.NamespaceURI == Namespace.Ms && xmlReader.IsStartElement())
                {
                    // skew, extrusion, callout and lock are matched in Namespace.Ms, ClientData in
                    // Namespace.Office, and wrap, the four borders and anchorlock in
                    // Namespace.Word. The earlier tags are matched in Namespace.Vml.
                    Skew element = new Skew(xmlReader);
                    elements.Add(element);
                }
                else if (xmlReader.LocalName == "extrusion" && xmlReader.NamespaceURI == Namespace.Ms && xmlReader.IsStartElement())
                {
                    Extrusion element = new Extrusion(xmlReader);
                    elements.Add(element);
                }
                else if (xmlReader.LocalName == "callout" && xmlReader.NamespaceURI == Namespace.Ms && xmlReader.IsStartElement())
                {
                    Callout element = new Callout(xmlReader);
                    elements.Add(element);
                }
                else if (xmlReader.LocalName == "ClientData" && xmlReader.NamespaceURI == Namespace.Office && xmlReader.IsStartElement())
                {
                    // ClientData is matched with a capital C. String equality here is ordinal and
                    // case-sensitive, so a tag with different casing is not recognized.
                    ClientData element = new ClientData(xmlReader);
                    elements.Add(element);
                }
                else if (xmlReader.LocalName == "lock" && xmlReader.NamespaceURI == Namespace.Ms && xmlReader.IsStartElement())
                {
                    Lock element = new Lock(xmlReader);
                    elements.Add(element);
                }
                else if (xmlReader.LocalName == "wrap" && xmlReader.NamespaceURI == Namespace.Word && xmlReader.IsStartElement())
                {
                    Wrap element = new Wrap(xmlReader);
                    elements.Add(element);
                }
                else if (xmlReader.LocalName == "bordertop" && xmlReader.NamespaceURI == Namespace.Word && xmlReader.IsStartElement())
                {
                    // The four border tags each map to their own class, TopBorder, BottomBorder,
                    // RightBorder and LeftBorder, all in Namespace.Word.
                    TopBorder element = new TopBorder(xmlReader);
                    elements.Add(element);
                }
                else if (xmlReader.LocalName == "borderbottom" && xmlReader.NamespaceURI == Namespace.Word && xmlReader.IsStartElement())
                {
                    BottomBorder element = new BottomBorder(xmlReader);
                    elements.Add(element);
                }
                else if (xmlReader.LocalName == "borderright" && xmlReader.NamespaceURI == Namespace.Word && xmlReader.IsStartElement())
                {
                    RightBorder element = new RightBorder(xmlReader);
                    elements.Add(element);
                }
                else if (xmlReader.LocalName == "borderleft" && xmlReader.NamespaceURI == Namespace.Word && xmlReader.IsStartElement())
                {
                    LeftBorder element = new LeftBorder(xmlReader);
                    elements.Add(element);
                }
                else if (xmlReader.LocalName == "anchorlock" && xmlReader.NamespaceURI == Namespace.Word && xmlReader.IsStartElement())
                {
                    // AnchorLock is built without the reader, so nothing from the anchorlock tag's
                    // attributes or content is kept; only its presence is recorded as a child.
                    AnchorLock element = new AnchorLock();
                    elements.Add(element);
                }

                // The only exit from the loop is a Namespace.Vml arc node that is either the
                // closing tag or a self-closing start tag. For an empty arc tag this happens on
                // the very first pass, before any Read, since the reader starts on that tag.
                if (xmlReader.LocalName == "arc" && xmlReader.NamespaceURI == Namespace.Vml)
                {
                    // IsEmptyElement is true only on a self-closing start tag, so a non-empty arc
                    // start tag passes this test and the reader moves on into its children.
                    if (xmlReader.NodeType == XmlNodeType.EndElement || xmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // Advances one node. Apart from the child constructors, this is the only place the
                // loop moves the reader.
                xmlReader.Read();
            }
        }

        /// <summary>
        /// Gets a collection of content elements.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            // Builds a fresh list on each call, so callers may change the result without touching
            // the arc's children. The order is depth-first. For example, children [Fill, TextBox],
            // where TextBox reports [p1, p2] and Fill reports nothing, give [Fill, TextBox, p1,
            // p2].
            IList<IContentElement> contentElements = new List<IContentElement>();

            foreach (IShapeElement shapeElement in elements)
            {
                // The as cast yields null for a child that does not implement IContentElement, and
                // that null is added to the list as it stands.
                contentElements.Add(shapeElement as IContentElement);

                // Delegates to the child's own GetContentElements, which supplies any deeper
                // levels, so this method itself walks only one level of children.
                foreach (IContentElement element in shapeElement.GetContentElements())
                {
                    contentElements.Add(element);
                }
            }

            // An arc with no children returns an empty list, not null.
            return contentElements;
        }

        /// <summary>
        /// Creates a copy of this arc.
        /// </summary>
        /// <returns>A copy of this arc.</returns>
        public Arc Clone()
        {
            // Starts from a default arc, so the copy has its own children list and default values,
            // and then overwrites the fields one by one. The order of the assignments has no
            // effect on the result.
            Arc copy = new Arc();
            // Booleans, enums, numbers and strings are assigned directly. Strings are immutable,
            // so the original and the copy sharing the same string instances has no visible
            // effect.
            copy.allowInCell = this.allowInCell;
            copy.allowOverlap = this.allowOverlap;
            copy.alternateText = this.alternateText;
            copy.blackWhiteMode = this.blackWhiteMode;
            copy.bottomBorderColor = this.bottomBorderColor;
            copy.topBorderColor = this.topBorderColor;
            copy.chromaKey = this.chromaKey;
            copy.clipToWrap = this.clipToWrap;
            copy.connectorType = this.connectorType;

            // Children are cloned one by one through IShapeElement.Clone into the copy's own list.
            // Adding or removing children on either arc later therefore does not change the other
            // arc's list.
            foreach (IShapeElement element in this.elements)
            {
                copy.elements.Add(element.Clone());
            }

            copy.coordinateSpaceOrigin = this.coordinateSpaceOrigin;
            copy.coordinateSpaceSize = this.coordinateSpaceSize;
            copy.cssReference = this.cssReference;
            copy.diagramNodeID = this.diagramNodeID;
            copy.diagramNodeLayoutID = this.diagramNodeLayoutID;
            copy.diagramNodeRecentLayoutID = this.diagramNodeRecentLayoutID;
            copy.displayEmbeddedObjectAsIcon = this.displayEmbeddedObjectAsIcon;
            copy.enableButtonPressBehavior = this.enableButtonPressBehavior;
            copy.enableClipping = this.enableClipping;
            copy.enableDoubleClickNotification = this.enableDoubleClickNotification;
            copy.enableHorizontalRule3DShading = this.enableHorizontalRule3DShading;
            copy.enableHorizontalRuleStandardDisplay = this.enableHorizontalRuleStandardDisplay;
            copy.existsInMasterSlide = this.existsInMasterSlide;
            copy.fillColor = this.fillColor;
            copy.forceDash = this.forceDash;

            // A null style stays null in the copy, since a new Arc starts with style null;
            // otherwise ShapeStyle.Clone supplies the copy's style.
            if (style != null)
            {
                copy.style = style.Clone();
            }

            copy.hideScriptAnchor = this.hideScriptAnchor;
            copy.hideShapeHandle = this.hideShapeHandle;
            copy.horizontalRuleAlignment = this.horizontalRuleAlignment;
            copy.horizontalRuleLengthPercentage = this.horizontalRuleLengthPercentage;
            copy.hyperlinkTarget = this.hyperlinkTarget;
            copy.id = this.id;
            copy.insetBorderFromPath = this.insetBorderFromPath;
            copy.isEmbeddedObject = this.isEmbeddedObject;
            copy.isFilled = this.isFilled;
            copy.isGraphicalBullet = this.isGraphicalBullet;
            copy.isHorizontalRule = this.isHorizontalRule;
            copy.isStroked = this.isStroked;
            copy.leftBorderColor = this.leftBorderColor;
            copy.textInsetMode = this.textInsetMode;
            copy.normalBlackWhiteMode = this.normalBlackWhiteMode;
            copy.opacity = this.opacity;
            copy.optionalStringID = this.optionalStringID;
            copy.optionalNumberID = this.optionalNumberID;
            copy.preferRelativeResize = this.preferRelativeResize;
            copy.print = this.print;
            copy.pureBlackWhiteMode = this.pureBlackWhiteMode;
            copy.regroupID = this.regroupID;
            copy.rightBorderColor = this.rightBorderColor;
            copy.strokeColor = this.strokeColor;
            copy.strokeWeight = this.strokeWeight;
            copy.target = this.target;
            copy.title = this.title;
            copy.boundingPolygon = this.boundingPolygon;
            // The angles keep their -1 unset marker through the copy, so an angle that was unset
            // stays out of the copy's output too.
            copy.startAngle = this.startAngle;
            copy.endAngle = this.endAngle;

            return copy;
        }

        /// <summary>
        /// Explicit IVmlElement implementation that forwards to the public Clone, so code holding
        /// the arc through that interface still gets a full Arc copy.
        /// </summary>
        IVmlElement IVmlElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Same forwarding for callers that use the IGroupElement interface; both interface methods
        /// return the same kind of copy as the public Clone.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Returns the XML representation of this arc.
        /// </summary>
        /// <returns>The XML string.</returns>
        public override string ToString()
        {
            // Collects the attributes first as a string of name="value" pieces, each with a
            // leading space, and only at the end wraps them in the opening tag. So an arc with
            // nothing set yields just the tag name, with no stray space.
            string xml = "";

            // The attribute order is fixed by this sequence of checks, not by the order in the
            // source document, so writing a parsed arc can reorder its attributes.
            if (alternateText != null)
            {
                // SecurityElement.Escape replaces <, >, &, " and ' with XML entities. For example,
                // the alternate text A & "B" is written as alt="A &amp; &quot;B&quot;".
                xml += " " + "alt=\"" + SecurityElement.Escape(alternateText) + "\"";
            }

            if (bottomBorderColor != null)
            {
                // Namespace.Ms attributes are written with a literal o: prefix, while the element
                // name uses Prefix.Vml. The markup only keeps its meaning if o is declared for
                // that namespace wherever the string ends up.
                xml += " " + "o:border-bottom-color=\"" + SecurityElement.Escape(bottomBorderColor) + "\"";
            }

            if (leftBorderColor != null)
            {
                xml += " " + "o:border-left-color=\"" + SecurityElement.Escape(leftBorderColor) + "\"";
            }

            if (rightBorderColor != null)
            {
                xml += " " + "o:border-right-color=\"" + SecurityElement.Escape(rightBorderColor) + "\"";
            }

            if (topBorderColor != null)
            {
                xml += " " + "o:border-top-color=\"" + SecurityElement.Escape(topBorderColor) + "\"";
            }

            if (chromaKey != null)
            {
                xml += " " + "chromakey=\"" + SecurityElement.Escape(chromaKey) + "\"";
            }

            if (cssReference != null)
            {
                xml += " " + "class=\"" + SecurityElement.Escape(cssReference) + "\"";
            }

            if (coordinateSpaceOrigin != null)
            {
                xml += " " + "coordorigin=\"" + SecurityElement.Escape(coordinateSpaceOrigin) + "\"";
            }

            if (coordinateSpaceSize != null)
            {
                xml += " " + "coordsize=\"" + SecurityElement.Escape(coordinateSpaceSize) + "\"";
            }

            if (fillColor != null)
            {
                xml += " " + "fillcolor=\"" + SecurityElement.Escape(fillColor) + "\"";
            }

            if (hyperlinkTarget != null)
            {
                xml += " " + "href=\"" + SecurityElement.Escape(hyperlinkTarget) + "\"";
            }

            if (id != null)
            {
                xml += " " + "id=\"" + SecurityElement.Escape(id) + "\"";
            }

            if (opacity != null)
            {
                xml += " " + "opacity=\"" + SecurityElement.Escape(opacity) + "\"";
            }

            if (optionalStringID != null)
            {
                xml += " " + "o:ID=\"" + SecurityElement.Escape(optionalStringID) + "\"";
            }

            if (strokeColor != null)
            {
                xml += " " + "strokecolor=\"" + SecurityElement.Escape(strokeColor) + "\"";
            }

            if (strokeWeight != null)
            {
                xml += " " + "strokeweight=\"" + SecurityElement.Escape(strokeWeight) + "\"";
            }

            // ShapeStyle.ToString is called once to test for empty text and again to write it, so
            // a style whose text is empty adds no attribute.
            if (style != null && style.ToString().Length > 0)
            {
                xml += " " + "style=\"" + style.ToString() + "\"";
            }

            if (target != null)
            {
                xml += " " + "target=\"" + SecurityElement.Escape(target) + "\"";
            }

            if (title != null)
            {
                xml += " " + "title=\"" + SecurityElement.Escape(title) + "\"";
            }

            if (boundingPolygon != null)
            {
                xml += " " + "wrapcoords=\"" + SecurityElement.Escape(boundingPolygon) + "\"";
            }

            // A true flag is written as "t". A false flag is left out, which the constructor reads
            // back as false, since an absent attribute keeps that default.
            if (allowInCell)
            {
                xml += " " + "o:allowincell=\"t\"";
            }

            if (allowOverlap)
            {
                xml += " " + "o:allowoverlap=\"t\"";
            }

            if (isGraphicalBullet)
            {
                xml += " " + "o:bullet=\"t\"";
            }

            if (enableButtonPressBehavior)
            {
                xml += " " + "o:buttonpressbehavior=\"t\"";
            }

            // Enum values are turned back into text by the CommonConverter counterpart of the
            // converter used when reading, and None suppresses the attribute.
            if (blackWhiteMode != BlackWhiteMode.None)
            {
                xml += " " + "o:BW=\"" + CommonConverter.BlackWhiteModeToString(blackWhiteMode) + "\"";
            }

            if (normalBlackWhiteMode != BlackWhiteMode.None)
            {
                xml += " " + "o:BWNormal=\"" + CommonConverter.BlackWhiteModeToString(normalBlackWhiteMode) + "\"";
            }

            if (pureBlackWhiteMode != BlackWhiteMode.None)
            {
                xml += " " + "o:BWPure=\"" + CommonConverter.BlackWhiteModeToString(pureBlackWhiteMode) + "\"";
            }

            if (enableClipping)
            {
                xml += " " + "o:clip=\"t\"";
            }

            if (clipToWrap)
            {
                xml += " " + "o:cliptowrap=\"t\"";
            }

            if (connectorType != ConnectorType.None)
            {
                xml += " " + "o:connectortype=\"" + CommonConverter.ConnectorTypeToString(connectorType) + "\"";
            }

            // Values of 0 and above are written with int.ToString. The -1 default, and any other
            // negative number set through the property, is left out.
            if (diagramNodeLayoutID > -1)
            {
                xml += " " + "o:dgmlayout=\"" + diagramNodeLayoutID.ToString() + "\"";
            }

            if (diagramNodeRecentLayoutID > -1)
            {
                xml += " " + "o:dgmlayoutmru=\"" + diagramNodeRecentLayoutID.ToString() + "\"";
            }

            if (diagramNodeID > -1)
            {
                xml += " " + "o:dgmnodekind=\"" + diagramNodeID.ToString() + "\"";
            }

            if (enableDoubleClickNotification)
            {
                xml += " " + "o:doubleclicknotify=\"t\"";
            }

            // This reverses the usual flag rule: filled defaults to true, so only the false case
            // needs writing, and the output is filled="f".
            if (isFilled == false)
            {
                xml += " " + "filled=\"f\"";
            }

            if (forceDash)
            {
                xml += " " + "o:forcedash=\"t\"";
            }

            if (isHorizontalRule)
            {
                xml += " " + "o:hr=\"t\"";
            }

            if (horizontalRuleAlignment != HorizontalAlignmentType.None)
            {
                xml += " " + "o:halign=\"" + CommonConverter.HorizontalAlignmentTypeToString(horizontalRuleAlignment) + "\"";
            }

            if (enableHorizontalRule3DShading)
            {
                xml += " " + "o:hrnoshade=\"t\"";
            }

            // Written with the invariant culture to match how it is read, so 50.5 appears as 50.5
            // even under a comma-decimal locale. Any value above -1, such as 0 or -0.5, is
            // written.
            if (horizontalRuleLengthPercentage > -1)
            {
                xml += " " + "o:hrpct=\"" + horizontalRuleLengthPercentage.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            if (enableHorizontalRuleStandardDisplay)
            {
                xml += " " + "o:hrstd=\"t\"";
            }

            if (textInsetMode != InsetMode.None)
            {
                xml += " " + "o:insetrule=\"" + CommonConverter.InsetModeToString(textInsetMode) + "\"";
            }

            if (insetBorderFromPath)
            {
                xml += " " + "insetpen=\"t\"";
            }

            if (isEmbeddedObject)
            {
                xml += " " + "o:ole=\"t\"";
            }

            if (displayEmbeddedObjectAsIcon)
            {
                xml += " " + "o:oleicon=\"t\"";
            }

            if (hideShapeHandle)
            {
                xml += " " + "o:oned=\"t\"";
            }

            if (preferRelativeResize)
            {
                xml += " " + "o:preferrelative=\"t\"";
            }

            if (print)
            {
                xml += " " + "print=\"t\"";
            }

            if (regroupID > -1)
            {
                xml += " " + "o:regroupid=\"" + regroupID.ToString() + "\"";
            }

            // spt comes from the double optionalNumberID and is written with the invariant
            // culture, so a whole number such as 3 appears without a decimal part.
            if (optionalNumberID > -1)
            {
                xml += " " + "o:spt=\"" + optionalNumberID.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            // Same inverted rule as filled: only a false isStroked produces output, as
            // stroked="f".
            if (isStroked == false)
            {
                xml += " " + "stroked=\"f\"";
            }

            if (existsInMasterSlide)
            {
                xml += " " + "o:userdrawn=\"t\"";
            }

            if (hideScriptAnchor)
            {
                xml += " " + "o:userhidden=\"t\"";
            }

            // Both angles are written last, startangle before endangle, and only when above -1.
            // For example, an arc with start 0 and end 90 gets startangle="0" endangle="90".
            if (startAngle > -1)
            {
                xml += " " + "startangle=\"" + startAngle.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            if (endAngle > -1)
            {
                xml += " " + "endangle=\"" + endAngle.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            // Only now is the opening tag built around the collected attributes, using Prefix.Vml
            // for the element name.
            xml = "<" + Prefix.Vml + ":arc" + xml + ">";
            // Children are written in list order between the tags. Each child's ToString text is
            // appended as it is, with no escaping or wrapping added here.
            foreach (IShapeElement shapeElement in elements)
            {
                // Null entries, which the Content list can hold since it is handed out directly,
                // are skipped rather than causing a NullReferenceException.
                if (shapeElement != null)
                {
                    xml += shapeElement.ToString();
                }
            }
            // The closing tag is always written, so even a childless arc comes out as an open and
            // close tag pair rather than a self-closing tag.
            xml += "</" + Prefix.Vml + ":arc>";

            return xml;
        }

        /// <summary>
        /// Specifies that shape may appear in a grid cell.
        /// </summary>
        public bool AllowInCell
        {
            get
            {
                // Stored as given. Its only effect in this class is whether ToString adds
                // o:allowincell="t".
                return allowInCell;
            }
            set
            {
                allowInCell = value;
            }
        }

        /// <summary>
        /// Specifies the whether shapes may overlap.
        /// </summary>
        public bool AllowOverlap
        {
            get
            {
                return allowOverlap;
            }
            set
            {
                allowOverlap = value;
            }
        }

        /// <summary>
        /// Gets or sets alternate text.
        /// </summary>
        public string AlternateText
        {
            get
            {
                // Null removes the alt attribute from the output; any non-null text, including an
                // empty string, is written escaped.
                return alternateText;
            }
            set
            {
                alternateText = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of border below document text.
        /// </summary>
        public string BottomBorderColor
        {
            get
            {
                // The four border colors are kept as raw strings with no format check, and
                // whatever is set is written after escaping.
                return bottomBorderColor;
            }
            set
            {
                bottomBorderColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of border at left of document text.
        /// </summary>
        public string LeftBorderColor
        {
            get
            {
                return leftBorderColor;
            }
            set
            {
                leftBorderColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of border at right of document text.
        /// </summary>
        public string RightBorderColor
        {
            get
            {
                return rightBorderColor;
            }
            set
            {
                rightBorderColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of border above document text.
        /// </summary>
        public string TopBorderColor
        {
            get
            {
                return topBorderColor;
            }
            set
            {
                topBorderColor = value;
            }
        }

        /// <summary>
        /// Gets or sets whether shape is a graphical bullet.
        /// </summary>
        public bool IsGraphicalBullet
        {
            get
            {
                return isGraphicalBullet;
            }
            set
            {
                isGraphicalBullet = value;
            }
        }

        /// <summary>
        /// Gets or sets whether shape will support user interaction that emulates some, but not all, of the behaviors of a native implementation of a VML button.
        /// </summary>
        public bool EnableButtonPressBehavior
        {
            get
            {
                return enableButtonPressBehavior;
            }
            set
            {
                enableButtonPressBehavior = value;
            }
        }

        /// <summary>
        /// Gets or sets the the black-and-white rendering properties.
        /// </summary>
        public BlackWhiteMode BlackWhiteMode
        {
            get
            {
                // Setting BlackWhiteMode.None removes o:BW from the output; any other value goes
                // through CommonConverter.BlackWhiteModeToString.
                return blackWhiteMode;
            }
            set
            {
                blackWhiteMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the the black-and-white rendering normal properties.
        /// </summary>
        public BlackWhiteMode NormalBlackWhiteMode
        {
            get
            {
                return normalBlackWhiteMode;
            }
            set
            {
                normalBlackWhiteMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the the black-and-white rendering pure properties.
        /// </summary>
        public BlackWhiteMode PureBlackWhiteMode
        {
            get
            {
                return pureBlackWhiteMode;
            }
            set
            {
                pureBlackWhiteMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the specified color to be rendered as transparent.
        /// </summary>
        public string ChromaKey
        {
            get
            {
                // Raw text for the chromakey attribute; no color parsing happens in this class.
                return chromaKey;
            }
            set
            {
                chromaKey = value;
            }
        }

        /// <summary>
        /// Gets or sets the reference to a cascading style sheet (CSS).
        /// </summary>
        public string CssReference
        {
            get
            {
                // Stored for the class attribute; no lookup of the referenced style takes place
                // here.
                return cssReference;
            }
            set
            {
                cssReference = value;
            }
        }

        /// <summary>
        /// Gets or sets whether shape path is clippable by the path rectangle.
        /// </summary>
        public bool EnableClipping
        {
            get
            {
                return enableClipping;
            }
            set
            {
                enableClipping = value;
            }
        }

        /// <summary>
        /// Gets or sets shape path is clippable by the wrapping area.
        /// </summary>
        public bool ClipToWrap
        {
            get
            {
                // Only a true value is written, as o:cliptowrap="t"; false and the default look
                // the same in the output.
                return clipToWrap;
            }
            set
            {
                clipToWrap = value;
            }
        }

        /// <summary>
        /// Gets or sets the shape connector type.
        /// </summary>
        public ConnectorType ConnectorType
        {
            get
            {
                // ConnectorType.None leaves o:connectortype out of the output.
                return connectorType;
            }
            set
            {
                connectorType = value;
            }
        }

        /// <summary>
        /// Gets or sets the coordinate origin and shape coordinate space.
        /// </summary>
        public string CoordinateSpaceOrigin
        {
            get
            {
                // Kept as the raw coordorigin text; the arc does not parse it into numbers.
                return coordinateSpaceOrigin;
            }
            set
            {
                coordinateSpaceOrigin = value;
            }
        }

        /// <summary>
        /// Gets or sets the shape coordinate space size.
        /// </summary>
        public string CoordinateSpaceSize
        {
            get
            {
                return coordinateSpaceSize;
            }
            set
            {
                coordinateSpaceSize = value;
            }
        }

        /// <summary>
        /// Gets or sets the current diagram node layout ID.
        /// </summary>
        public int DiagramNodeLayoutID
        {
            get
            {
                // -1 means unset. Any value below 0 is dropped from the output, and values of 0
                // and above are written.
                return diagramNodeLayoutID;
            }
            set
            {
                diagramNodeLayoutID = value;
            }
        }

        /// <summary>
        /// Gets or sets most-recently-used diagram node layout ID.
        /// </summary>
        public int DiagramNodeRecentLayoutID
        {
            get
            {
                return diagramNodeRecentLayoutID;
            }
            set
            {
                diagramNodeRecentLayoutID = value;
            }
        }

        /// <summary>
        /// Gets or sets the diagram node kind that specifies whether a node is a 
        /// regular diagram node, an aide node, or a node used to assist in node placement.
        /// </summary>
        public int DiagramNodeID
        {
            get
            {
                // Holds the integer read from dgmnodekind, with -1 marking it unset, and is
                // written back under that attribute name.
                return diagramNodeID;
            }
            set
            {
                diagramNodeID = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to send double-click events to the application.
        /// </summary>
        public bool EnableDoubleClickNotification
        {
            get
            {
                return enableDoubleClickNotification;
            }
            set
            {
                enableDoubleClickNotification = value;
            }
        }

        /// <summary>
        /// Gets or sets the shape fill color.
        /// </summary>
        public string FillColor
        {
            get
            {
                return fillColor;
            }
            set
            {
                fillColor = value;
            }
        }

        /// <summary>
        /// Specifies whether the interior of shape shall be filled with appropriate color.
        /// </summary>
        public bool IsFilled
        {
            get
            {
                // Defaults to true. Setting false makes ToString write filled="f", and setting
                // true writes nothing.
                return isFilled;
            }
            set
            {
                isFilled = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to use a very low-resolution dashed line.
        /// </summary>
        public bool ForceDash
        {
            get
            {
                return forceDash;
            }
            set
            {
                forceDash = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to treat the shape as a horizontal rule.
        /// </summary>
        public bool IsHorizontalRule
        {
            get
            {
                return isHorizontalRule;
            }
            set
            {
                isHorizontalRule = value;
            }
        }

        /// <summary>
        /// Gets or sets horizontal rule alignment.
        /// </summary>
        public HorizontalAlignmentType HorizontalRuleAlignment
        {
            get
            {
                return horizontalRuleAlignment;
            }
            set
            {
                horizontalRuleAlignment = value;
            }
        }

        /// <summary>
        /// Gets or sets the target name of shape hyperlink.
        /// </summary>
        public string HyperlinkTarget
        {
            get
            {
                return hyperlinkTarget;
            }
            set
            {
                hyperlinkTarget = value;
            }
        }

        /// <summary>
        /// Gets or sets whether "3D" shading effect should be applied to shape to which this attribute applies.
        /// </summary>
        public bool EnableHorizontalRule3DShading
        {
            get
            {
                return enableHorizontalRule3DShading;
            }
            set
            {
                enableHorizontalRule3DShading = value;
            }
        }

        /// <summary>
        /// Gets or sets the length (width) of horizontal rule as percentage of host container width if we have a horizontal rule.
        /// </summary>
        public double HorizontalRuleLengthPercentage
        {
            get
            {
                // Stored as given, with no range check, so a value such as 150 is still written as
                // o:hrpct="150".
                return horizontalRuleLengthPercentage;
            }
            set
            {
                horizontalRuleLengthPercentage = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the horizontal rule uses standard display.
        /// </summary>
        public bool EnableHorizontalRuleStandardDisplay
        {
            get
            {
                return enableHorizontalRuleStandardDisplay;
            }
            set
            {
                enableHorizontalRuleStandardDisplay = value;
            }
        }

        /// <summary>
        /// Gets or sets shape ID.
        /// </summary>
        public string ID
        {
            get
            {
                // Backs the unqualified id attribute; OptionalStringID backs the separate o:ID
                // attribute.
                return id;
            }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// Gets or sets shape "insets" whether to include the text box borders or not.
        /// </summary>
        public InsetMode TextInsetMode
        {
            get
            {
                // InsetMode.None suppresses the o:insetrule attribute.
                return textInsetMode;
            }
            set
            {
                textInsetMode = value;
            }
        }

        /// <summary>
        /// Gets or sets whether text should be wrapped inset from left-most/top-most point of shape rather than from borders.
        /// </summary>
        public bool InsetBorderFromPath
        {
            get
            {
                return insetBorderFromPath;
            }
            set
            {
                insetBorderFromPath = value;
            }
        }

        /// <summary>
        /// Gets or sets whether shape is being used to simulate an embedded object 
        /// (WMF image).
        /// </summary>
        public bool IsEmbeddedObject
        {
            get
            {
                // Only a true value is written, as o:ole="t".
                return isEmbeddedObject;
            }
            set
            {
                isEmbeddedObject = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the embedded object is displayed as an icon.
        /// </summary>
        public bool DisplayEmbeddedObjectAsIcon
        {
            get
            {
                return displayEmbeddedObjectAsIcon;
            }
            set
            {
                displayEmbeddedObjectAsIcon = value;
            }
        }

        /// <summary>
        /// Gets or sets whether shape handle should be hidden.
        /// </summary>
        public bool HideShapeHandle
        {
            get
            {
                return hideShapeHandle;
            }
            set
            {
                hideShapeHandle = value;
            }
        }

        /// <summary>
        /// Gets or sets the amount of opacity enforced across the shape.
        /// </summary>
        public string Opacity
        {
            get
            {
                // Kept as text, so any form of opacity value passes through unparsed.
                return opacity;
            }
            set
            {
                opacity = value;
            }
        }

        /// <summary>
        /// Gets or sets whether layout of shape is relative to physical slide vs. original local placement.
        /// </summary>
        public bool PreferRelativeResize
        {
            get
            {
                return preferRelativeResize;
            }
            set
            {
                preferRelativeResize = value;
            }
        }

        /// <summary>
        /// Specifies whether or not the given shape is printed.
        /// </summary>
        public bool Print
        {
            get
            {
                // Only true is written, as an unqualified print="t" attribute.
                return print;
            }
            set
            {
                print = value;
            }
        }

        /// <summary>
        /// Gets or sets shape regroup ID.
        /// </summary>
        public int RegroupID
        {
            get
            {
                // -1 marks unset; values of 0 and above are written as o:regroupid.
                return regroupID;
            }
            set
            {
                regroupID = value;
            }
        }

        /// <summary>
        /// Gets or sets optional string ID.
        /// </summary>
        public string OptionalStringID
        {
            get
            {
                return optionalStringID;
            }
            set
            {
                optionalStringID = value;
            }
        }

        /// <summary>
        /// Gets or sets optional number ID.
        /// </summary>
        public double OptionalNumberID
        {
            get
            {
                // A double that backs o:spt. -1 marks it unset, and it is written with the
                // invariant culture.
                return optionalNumberID;
            }
            set
            {
                optionalNumberID = value;
            }
        }

        /// <summary>
        /// Gets or sets local override for line (stroke) color if line is rendered.
        /// </summary>
        public string StrokeColor
        {
            get
            {
                return strokeColor;
            }
            set
            {
                strokeColor = value;
            }
        }

        /// <summary>
        /// Gets or sets whether shape outline is to be drawn.
        /// </summary>
        public bool IsStroked
        {
            get
            {
                // Defaults to true; false writes stroked="f".
                return isStroked;
            }
            set
            {
                isStroked = value;
            }
        }

        /// <summary>
        /// Gets or sets local override for stroke width if line is rendered.
        /// </summary>
        public string StrokeWeight
        {
            get
            {
                // Raw text for strokeweight; its units and format are not checked here.
                return strokeWeight;
            }
            set
            {
                strokeWeight = value;
            }
        }

        /// <summary>
        /// Gets or sets shape style.
        /// </summary>
        public ShapeStyle Style
        {
            get
            {
                // Returns the stored ShapeStyle reference, so edits made through it change this
                // arc's output directly.
                return style;
            }
            set
            {
                // Null removes the style attribute. The instance is stored as given, so the same
                // object can end up shared with other arcs unless it is cloned first.
                style = value;
            }
        }

        /// <summary>
        /// Gets or sets the target of the shape.
        /// </summary>
        public string Target
        {
            get
            {
                return target;
            }
            set
            {
                target = value;
            }
        }

        /// <summary>
        /// Gets or sets shape title.
        /// </summary>
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }

        /// <summary>
        /// Gets or sets whether shape exists in master slide and an option should be provided to restore clipart.
        /// </summary>
        public bool ExistsInMasterSlide
        {
            get
            {
                // Only true is written, as o:userdrawn="t".
                return existsInMasterSlide;
            }
            set
            {
                existsInMasterSlide = value;
            }
        }

        /// <summary>
        /// Gets or sets whether shape anchor should be hidden.
        /// </summary>
        public bool HideScriptAnchor
        {
            get
            {
                return hideScriptAnchor;
            }
            set
            {
                hideScriptAnchor = value;
            }
        }

        /// <summary>
        /// Gets or sets shape bounding polygon.
        /// </summary>
        public string BoundingPolygon
        {
            get
            {
                // Raw wrapcoords text, written back escaped; this class does not parse it into
                // points.
                return boundingPolygon;
            }
            set
            {
                boundingPolygon = value;
            }
        }

        /// <summary>
        /// Gets or sets the angle in degrees of the arc’s start.
        /// </summary>
        public double StartAngle
        {
            get
            {
                // No range check: any value is stored, but only values above -1 reach the output.
                return startAngle;
            }
            set
            {
                startAngle = value;
            }
        }

        /// <summary>
        /// Gets or sets the angle in degrees of the arc’s end.
        /// </summary>
        public double EndAngle
        {
            get
            {
                // Same rule as StartAngle: stored as given, and written only when above -1.
                return endAngle;
            }
            set
            {
                endAngle = value;
            }
        }

        /// <summary>
        /// Gets a list of child elements.
        /// </summary>
        public IList<IShapeElement> Content
        {
            get
            {
                // Returns the arc's own list rather than a copy, so callers add or remove children
                // here. There is no setter and the field is assigned only at its declaration, so
                // this list instance stays the same for the arc's lifetime.
                return elements;
            }
        }
    }
}
