/*
 * Holds one VML line shape as plain fields plus an ordered list of child objects, and converts it
 * between XML and objects. The internal constructor runs Parse, which first copies the current
 * element's attributes into fields and keeps each field's default when an attribute is missing or
 * empty. It then walks the children up to the closing line tag, turning each recognised child into
 * an object in content. ToString rebuilds a v:line element from the same fields and children,
 * writing a value only when it differs from its default or sentinel. Clone builds a separate Line,
 * and GetContentElements flattens the children for callers.
 */
using System;
using System.Collections.Generic;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Serves as an IVmlElement, IContentElement and IGroupElement. The same "unset" markers are
    /// shared by Parse, ToString and Clone: null for strings, -1 for numbers and None for enums. A
    /// field holding its marker is never written, so a parsed-then-written line drops attributes
    /// that only carried those values.
    /// </summary>
    public class Line : IVmlElement, IContentElement, IGroupElement
    {
        /// <summary>
        /// Like most boolean fields here, this one defaults to false, and ToString writes
        /// o:allowincell="t" only when it is true. A parsed false and a missing attribute therefore
        /// produce the same output: no attribute.
        /// </summary>
        private bool allowInCell;
        private bool allowOverlap;
        private string alternateText;
        /// <summary>
        /// None means not set. Parse keeps None when o:bwmode is absent or empty, and ToString
        /// emits the attribute only for other values. normalBlackWhiteMode and pureBlackWhiteMode
        /// follow the same rule with o:bwnormal and o:bwpure.
        /// </summary>
        private BlackWhiteMode blackWhiteMode = BlackWhiteMode.None;
        /// <summary>
        /// The four border colours are raw strings from office-namespace attributes. They are never
        /// checked as colours and are written back escaped with the o: prefix; null leaves them
        /// out.
        /// </summary>
        private string bottomBorderColor;
        private string leftBorderColor;
        private string rightBorderColor;
        private string topBorderColor;
        private bool isGraphicalBullet;
        private bool enableButtonPressBehavior;
        private BlackWhiteMode normalBlackWhiteMode = BlackWhiteMode.None;
        private BlackWhiteMode pureBlackWhiteMode = BlackWhiteMode.None;
        private string chromaKey;
        /// <summary>
        /// Holds the raw class attribute, read and written without the o: prefix.
        /// </summary>
        private string cssReference;
        private bool enableClipping;
        private bool clipToWrap;
        /// <summary>
        /// Coordinate origin and size stay unparsed text, so whatever was read is written back
        /// after escaping, with no numeric checks on either side.
        /// </summary>
        private string coordinateSpaceOrigin;
        private string coordinateSpaceSize;
        /// <summary>
        /// None marks the connector type as unset, so ToString only writes o:connectortype for
        /// another value.
        /// </summary>
        private ConnectorType connectorType = ConnectorType.None;
        /// <summary>
        /// -1 marks the three diagram numbers as unset. ToString writes each one only when it is
        /// greater than -1, so 0 counts as a real value: a parsed o:dgmlayout="0" is written back
        /// as o:dgmlayout="0".
        /// </summary>
        private int diagramNodeLayoutID = -1;
        private int diagramNodeRecentLayoutID = -1;
        private int diagramNodeID = -1;
        private bool enableDoubleClickNotification;
        private string fillColor;
        /// <summary>
        /// Defaults to true, unlike the other flags, so ToString writes filled="f" only when this
        /// is false and writes nothing when it is true. isStroked follows the same pattern with
        /// stroked="f".
        /// </summary>
        private bool isFilled = true;
        private bool forceDash;
        private bool isHorizontalRule;
        /// <summary>
        /// None means no o:hralign attribute is read or written.
        /// </summary>
        private HorizontalAlignmentType horizontalRuleAlignment = HorizontalAlignmentType.None;
        private string hyperlinkTarget;
        private bool enableHorizontalRule3DShading;
        /// <summary>
        /// -1 means unset. Parse reads o:hrpct with the invariant culture and ToString writes it
        /// the same way, so "75.5" round-trips as 75.5 whatever the machine's locale. The write
        /// test is &gt; -1, so a value such as -0.5 is still written.
        /// </summary>
        private double horizontalRuleLengthPercentage = -1;
        private bool enableHorizontalRuleStandardDisplay;
        private string id;
        /// <summary>
        /// None means no o:insetmode attribute is read or written.
        /// </summary>
        private InsetMode textInsetMode = InsetMode.None;
        private bool insetBorderFromPath;
        private bool isEmbeddedObject;
        private bool displayEmbeddedObjectAsIcon;
        private bool hideShapeHandle;
        private string opacity;
        private bool preferRelativeResize;
        private bool print;
        /// <summary>
        /// -1 means unset; ToString writes o:regroupid only for values above -1, so 0 is written.
        /// </summary>
        private int regroupID = -1;
        /// <summary>
        /// Read from o:spid. optionalNumberID below comes from the separate o:spt attribute.
        /// </summary>
        private string optionalStringID;
        /// <summary>
        /// -1 means unset. Parse reads o:spt as a double with the invariant culture, and ToString
        /// writes it back with the same culture.
        /// </summary>
        private double optionalNumberID = -1;
        private string strokeColor;
        /// <summary>
        /// Defaults to true, so only a false value reaches the output, as stroked="f".
        /// </summary>
        private bool isStroked = true;
        private string strokeWeight;
        /// <summary>
        /// Built from the style attribute only when that text is non-empty and stays null
        /// otherwise. ToString and Clone both test for null before using it.
        /// </summary>
        private ShapeStyle style;
        private string target;
        private string title;
        private bool existsInMasterSlide;
        private bool hideScriptAnchor;
        /// <summary>
        /// Holds the raw wrapcoords text.
        /// </summary>
        private string boundingPolygon;
        /// <summary>
        /// from and to are kept as unparsed text and are written as the last attributes of the
        /// opening tag.
        /// </summary>
        private string from;
        private string to;

        /// <summary>
        /// Children are kept in document order, because Parse appends as it meets them and ToString
        /// writes them in list order. The Content property hands out this same list, so edits
        /// through it show up in ToString and Clone.
        /// </summary>
        private IList<IShapeElement> content = new List<IShapeElement>();

        /// <summary>
        /// Leaves every field at its initializer default, so ToString on a new instance yields just
        /// &lt;v:line&gt;&lt;/v:line&gt;.
        /// </summary>
        public Line()
        {
        }

        /// <summary>
        /// The reader must be positioned on the line start element, because Parse reads attributes
        /// from the current node before moving. On return, the reader rests on the line end tag, or
        /// on the element itself if it was empty.
        /// </summary>
        internal Line(InternalXmlReader reader)
        {

            // Any exception from attribute conversion or a child constructor leaves this
            // constructor, so no partly built Line reaches the caller.
            Parse(reader);
        }

        /// <summary>
        /// Works in two phases. It reads every attribute first, while the reader still sits on the
        /// line element, because any Read would move off that node and its attributes could no
        /// longer be read. Only then does it step through the child nodes.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // Used by the loop's stop test below to recognise the closing tag of this element.
            string elementName = "line";
            // String attributes are copied as they are. GetAttribute returns null for a missing
            // attribute, and ToString treats null as absent, so a missing attribute stays missing
            // on output.
            this.alternateText = reader.XmlReader.GetAttribute("alt");
            this.bottomBorderColor = reader.XmlReader.GetAttribute("borderbottomcolor", "urn:schemas-microsoft-com:office:office");
            this.leftBorderColor = reader.XmlReader.GetAttribute("borderleftcolor", "urn:schemas-microsoft-com:office:office");
            this.rightBorderColor = reader.XmlReader.GetAttribute("borderrightcolor", "urn:schemas-microsoft-com:office:office");
            this.topBorderColor = reader.XmlReader.GetAttribute("bordertopcolor", "urn:schemas-microsoft-com:office:office");
            this.chromaKey = reader.XmlReader.GetAttribute("chromakey");
            this.cssReference = reader.XmlReader.GetAttribute("class");
            this.coordinateSpaceOrigin = reader.XmlReader.GetAttribute("coordorigin");
            this.coordinateSpaceSize = reader.XmlReader.GetAttribute("coordsize");
            this.fillColor = reader.XmlReader.GetAttribute("fillcolor");
            this.hyperlinkTarget = reader.XmlReader.GetAttribute("href");
            this.id = reader.XmlReader.GetAttribute("id");
            this.opacity = reader.XmlReader.GetAttribute("opacity");
            this.optionalStringID = reader.XmlReader.GetAttribute("spid", "urn:schemas-microsoft-com:office:office");
            this.strokeColor = reader.XmlReader.GetAttribute("strokecolor");
            this.strokeWeight = reader.XmlReader.GetAttribute("strokeweight");
            this.target = reader.XmlReader.GetAttribute("target");
            this.title = reader.XmlReader.GetAttribute("title");
            this.boundingPolygon = reader.XmlReader.GetAttribute("wrapcoords");
            this.from = reader.XmlReader.GetAttribute("from");
            this.to = reader.XmlReader.GetAttribute("to");

            // Typed attributes are first collected as strings and converted further down only when
            // non-null and non-empty. Otherwise the field keeps its initializer default; for
            // example, a missing allowincell leaves allowInCell false.
            string allowInCell = reader.XmlReader.GetAttribute("allowincell", "urn:schemas-microsoft-com:office:office");
            string allowOverlap = reader.XmlReader.GetAttribute("allowoverlap", "urn:schemas-microsoft-com:office:office");
            string bullet = reader.XmlReader.GetAttribute("bullet", "urn:schemas-microsoft-com:office:office");
            string button = reader.XmlReader.GetAttribute("button", "urn:schemas-microsoft-com:office:office");

            string bwMode = reader.XmlReader.GetAttribute("bwmode", "urn:schemas-microsoft-com:office:office");
            string bwNormal = reader.XmlReader.GetAttribute("bwnormal", "urn:schemas-microsoft-com:office:office");
            string bwPure = reader.XmlReader.GetAttribute("bwpure", "urn:schemas-microsoft-com:office:office");

            string clip = reader.XmlReader.GetAttribute("clip", "urn:schemas-microsoft-com:office:office");
            string clipToWrap = reader.XmlReader.GetAttribute("cliptowrap", "urn:schemas-microsoft-com:office:office");
            string connectorType = reader.XmlReader.GetAttribute("connectortype", "urn:schemas-microsoft-com:office:office");

            string dgmLayout = reader.XmlReader.GetAttribute("dgmlayout", "urn:schemas-microsoft-com:office:office");
            string dgmLayoutMru = reader.XmlReader.GetAttribute("dgmlayoutmru", "urn:schemas-microsoft-com:office:office");
            string dgmNodeKind = reader.XmlReader.GetAttribute("dgmnodekind", "urn:schemas-microsoft-com:office:office");

            string doubleClickNotify = reader.XmlReader.GetAttribute("doubleclicknotify", "urn:schemas-microsoft-com:office:office");

            // filled, print and stroked are read without a namespace, and ToString writes them
            // without the o: prefix to match.
            string filled = reader.XmlReader.GetAttribute("filled");
            string forceDash = reader.XmlReader.GetAttribute("forcedash", "urn:schemas-microsoft-com:office:office");

            string hr = reader.XmlReader.GetAttribute("hr", "urn:schemas-microsoft-com:office:office");
            string hrAlign = reader.XmlReader.GetAttribute("hralign", "urn:schemas-microsoft-com:office:office");
            string hrNoShade = reader.XmlReader.GetAttribute("hrnoshade", "urn:schemas-microsoft-com:office:office");
            string hrPct = reader.XmlReader.GetAttribute("hrpct", "urn:schemas-microsoft-com:office:office");
            string hrStd = reader.XmlReader.GetAttribute("hrstd", "urn:schemas-microsoft-com:office:office");

            string insetMode = reader.XmlReader.GetAttribute("insetmode", "urn:schemas-microsoft-com:office:office");
            string insetPen = reader.XmlReader.GetAttribute("insetpen", "urn:schemas-microsoft-com:office:office");

            string ole = reader.XmlReader.GetAttribute("ole", "urn:schemas-microsoft-com:office:office");
            string oleIcon = reader.XmlReader.GetAttribute("oleicon", "urn:schemas-microsoft-com:office:office");
            string oneD = reader.XmlReader.GetAttribute("oned", "urn:schemas-microsoft-com:office:office");

            string preferRelative = reader.XmlReader.GetAttribute("preferrelative", "urn:schemas-microsoft-com:office:office");
            string print = reader.XmlReader.GetAttribute("print");

            string regroupID = reader.XmlReader.GetAttribute("regroupid", "urn:schemas-microsoft-com:office:office");
            string spt = reader.XmlReader.GetAttribute("spt", "urn:schemas-microsoft-com:office:office");
            string stroked = reader.XmlReader.GetAttribute("stroked");

            string userDrawn = reader.XmlReader.GetAttribute("userdrawn", "urn:schemas-microsoft-com:office:office");
            string userHidden = reader.XmlReader.GetAttribute("userhidden", "urn:schemas-microsoft-com:office:office");

            string styleText = reader.XmlReader.GetAttribute("style");

            // Each block converts only a present, non-empty value. Which spellings count as true
            // is decided inside VmlEnumUtil.ParseTrueFalse.
            if (allowInCell != null && allowInCell.Length > 0)
            {
                this.allowInCell = VmlEnumUtil.ParseTrueFalse(allowInCell);
            }

            if (allowOverlap != null && allowOverlap.Length > 0)
            {
                this.allowOverlap = VmlEnumUtil.ParseTrueFalse(allowOverlap);
            }

            if (bullet != null && bullet.Length > 0)
            {
                this.isGraphicalBullet = VmlEnumUtil.ParseTrueFalse(bullet);
            }

            if (button != null && button.Length > 0)
            {
                this.enableButtonPressBehavior = VmlEnumUtil.ParseTrueFalse(button);
            }

            // Enum attributes go through the matching VmlEnumUtil string parser. An empty value
            // never reaches it, so the field stays None.
            if (bwMode != null && bwMode.Length > 0)
            {
                this.blackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(bwMode);
            }

            if (bwNormal != null && bwNormal.Length > 0)
            {
                this.normalBlackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(bwNormal);
            }

            if (bwPure != null && bwPure.Length > 0)
            {
                this.pureBlackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(bwPure);
            }

            if (clip != null && clip.Length > 0)
            {
                this.enableClipping = VmlEnumUtil.ParseTrueFalse(clip);
            }

            if (clipToWrap != null && clipToWrap.Length > 0)
            {
                this.clipToWrap = VmlEnumUtil.ParseTrueFalse(clipToWrap);
            }

            if (connectorType != null && connectorType.Length > 0)
            {
                this.connectorType = VmlEnumUtil.ParseConnectorType(connectorType);
            }

            // Int32.Parse throws FormatException for non-numeric text and OverflowException for
            // values outside the int range, and that exception ends Parse. For example,
            // dgmlayout="2" gives 2.
            if (dgmLayout != null && dgmLayout.Length > 0)
            {
                this.diagramNodeLayoutID = Int32.Parse(dgmLayout);
            }

            if (dgmLayoutMru != null && dgmLayoutMru.Length > 0)
            {
                this.diagramNodeRecentLayoutID = Int32.Parse(dgmLayoutMru);
            }

            if (dgmNodeKind != null && dgmNodeKind.Length > 0)
            {
                this.diagramNodeID = Int32.Parse(dgmNodeKind);
            }

            if (doubleClickNotify != null && doubleClickNotify.Length > 0)
            {
                this.enableDoubleClickNotification = VmlEnumUtil.ParseTrueFalse(doubleClickNotify);
            }

            if (filled != null && filled.Length > 0)
            {
                this.isFilled = VmlEnumUtil.ParseTrueFalse(filled);
            }

            if (forceDash != null && forceDash.Length > 0)
            {
                this.forceDash = VmlEnumUtil.ParseTrueFalse(forceDash);
            }

            if (hr != null && hr.Length > 0)
            {
                this.isHorizontalRule = VmlEnumUtil.ParseTrueFalse(hr);
            }

            if (hrAlign != null && hrAlign.Length > 0)
            {
                this.horizontalRuleAlignment = VmlEnumUtil.ParseHorizontalAlignmentType(hrAlign);
            }

            if (hrNoShade != null && hrNoShade.Length > 0)
            {
                // The o:hrnoshade value is stored as parsed, and ToString writes this field back
                // to o:hrnoshade, so the flag keeps the same value across a round trip.
                this.enableHorizontalRule3DShading = VmlEnumUtil.ParseTrueFalse(hrNoShade);
            }

            if (hrPct != null && hrPct.Length > 0)
            {
                // The invariant culture makes "." the decimal separator here. "33.3" becomes 33.3
                // even on a machine whose culture uses a comma.
                this.horizontalRuleLengthPercentage = Double.Parse(hrPct, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (hrStd != null && hrStd.Length > 0)
            {
                this.enableHorizontalRuleStandardDisplay = VmlEnumUtil.ParseTrueFalse(hrStd);
            }

            if (insetMode != null && insetMode.Length > 0)
            {
                this.textInsetMode = VmlEnumUtil.ParseInsetMode(insetMode);
            }

            if (insetPen != null && insetPen.Length > 0)
            {
                this.insetBorderFromPath = VmlEnumUtil.ParseTrueFalse(insetPen);
            }

            if (ole != null && ole.Length > 0)
            {
                this.isEmbeddedObject = VmlEnumUtil.ParseTrueFalse(ole);
            }

            if (oleIcon != null && oleIcon.Length > 0)
            {
                this.displayEmbeddedObjectAsIcon = VmlEnumUtil.ParseTrueFalse(oleIcon);
            }

            if (oneD != null && oneD.Length > 0)
            {
                this.hideShapeHandle = VmlEnumUtil.ParseTrueFalse(oneD);
            }

            if (preferRelative != null && preferRelative.Length > 0)
            {
                this.preferRelativeResize = VmlEnumUtil.ParseTrueFalse(preferRelative);
            }

            if (print != null && print.Length > 0)
            {
                this.print = VmlEnumUtil.ParseTrueFalse(print);
            }

            if (regroupID != null && regroupID.Length > 0)
            {
                // Same Int32.Parse rules as the diagram numbers: bad or out-of-range text throws
                // and ends parsing.
                this.regroupID = Int32.Parse(regroupID);
            }

            if (spt != null && spt.Length > 0)
            {
                // Parsed as a double rather than an int, so a value such as "20" becomes 20.0 and
                // is written back as "20".
                this.optionalNumberID = Double.Parse(spt, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (stroked != null && stroked.Length > 0)
            {
                this.isStroked = VmlEnumUtil.ParseTrueFalse(stroked);
            }

            if (userDrawn != null && userDrawn.Length > 0)
            {
                this.existsInMasterSlide = VmlEnumUtil.ParseTrueFalse(userDrawn);
            }

            if (userHidden != null && userHidden.Length > 0)
            {
                this.hideScriptAnchor = VmlEnumUtil.ParseTrueFalse(userHidden);
            }

            if (styleText != null && styleText.Length > 0)
            {
                // ShapeStyle receives the whole style text; how it splits the text is up to that
                // class.
                this.style = new ShapeStyle(styleText);
            }

            // Each pass first tests the current node against the known child names.
            // XmlReader.IsStartElement also moves past whitespace and other non-content nodes to
            // the next content node. On the first pass the reader is still on the line start tag,
            // which matches no child name, so nothing is added.
            while (true)
            {
                // A match needs both the local name and the namespace URI, so an element named
                // fill in another namespace is not treated as a VML fill. Each child constructor
                // receives the shared reader and reads from its current position.
                if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "fill") && (reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml"))
                {
                    Fill fill = new Fill(reader);
                    this.content.Add(fill);
                }
                else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "formulas") && (reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml"))
                {
                    FormulaSet formulaSet = new FormulaSet(reader);
                    this.content.Add(formulaSet);
                }
                else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "handles") && (reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml"))
                {
                    HandleSet handleSet = new HandleSet(reader);
                    this.content.Add(handleSet);
                }
                else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "stroke") && (reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml"))
                {
                    Stroke stroke = new Stroke(reader);
                    this.content.Add(stroke);
                }
                else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "shadow") && (reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml"))
                {
                    Shadow shadow = new Shadow(reader);
                    this.content.Add(shadow);
                }
                else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "textbox") && (reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml"))
                {
                    TextBox textBox = new TextBox(reader);
                    this.content.Add(textBox);
                }
                else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "textpath") && (reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml"))
                {
                    TextPath textPath = new TextPath(reader);
                    this.content.Add(textPath);
                }
                else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "path") && (reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml"))
                {
                    ShapePath shapePath = new ShapePath(reader);
                    this.content.Add(shapePath);
                }
                else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "imagedata") && (reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml"))
                {
                    Image image = new Image(reader);
                    this.content.Add(image);
                }
                else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "skew") && (reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office"))
                {
                    Skew skew = new Skew(reader);
                    this.content.Add(skew);
                }
                else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "extrusion") && (reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office"))
                {
                    Extrusion extrusion = new Extrusion(reader);
                    this.content.Add(extrusion);
                }
                else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "callout") && (reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office"))
                {
                    Callout callout = new Callout(reader);
                    this.content.Add(callout);
                }
                else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "ClientData") && (reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel"))
                {
                    ClientData clientData = new ClientData(reader);
                    this.content.Add(clientData);
                }
                else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "lock") && (reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office"))
                {
                    Lock lockElement = new Lock(reader);
                    this.content.Add(lockElement);
                }
                else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "wrap") && (reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word"))
                {
                    Wrap wrap = new Wrap(reader);
                    this.content.Add(wrap);
                }
                else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "bordertop") && (reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word"))
                {
                    TopBorder topBorder = new TopBorder(reader);
                    this.content.Add(topBorder);
                }
                else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "borderbottom") && (reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word"))
                {
                    BottomBorder bottomBorder = new BottomBorder(reader);
                    this.content.Add(bottomBorder);
                }
                else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "borderright") && (reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word"))
                {
                    RightBorder rightBorder = new RightBorder(reader);
                    this.content.Add(rightBorder);
                }
                else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "borderleft") && (reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word"))
                {
                    LeftBorder leftBorder = new LeftBorder(reader);
                    this.content.Add(leftBorder);
                }
                else if (reader.XmlReader.IsStartElement() && (reader.XmlReader.LocalName == "anchorlock") && (reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word"))
                {
                    // AnchorLock is built without the reader, so nothing is read for it. The Read
                    // at the end of the pass moves on from it.
                    AnchorLock anchorLock = new AnchorLock();
                    this.content.Add(anchorLock);
                }

                // Ends the loop on the closing line tag in the VML namespace. It also ends the
                // loop straight away when the line element itself is empty, as in <v:line/>,
                // because no end tag node follows an empty element. The reader is not advanced
                // after the break.
                if ((reader.XmlReader.LocalName == elementName) && (reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml") && ((reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement) || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Advances one node per pass. Nodes that matched no branch, such as unknown
                // elements or text, are passed over this way.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns a new list on each call, so adding to or removing from it leaves content
        /// unchanged, although the element objects are shared. Each child is followed directly by
        /// whatever its own GetContentElements returns. For example, children [fill, textbox],
        /// where textbox reports [X], give [fill, textbox, X].
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> contentElements = new List<IContentElement>();

            // The foreach casts each IShapeElement to IContentElement. Every entry must therefore
            // implement that interface and be non-null, or the cast or the nested call throws.
            foreach (IContentElement element in this.content)
            {
                contentElements.Add(element);

                foreach (IContentElement childElement in element.GetContentElements())
                {
                    contentElements.Add(childElement);
                }
            }

            return contentElements;
        }

        /// <summary>
        /// Copies every field onto an instance made by the parameterless constructor, so the copy
        /// starts from the same defaults. content gets a new list filled with each child's own
        /// Clone result, and style gets ShapeStyle.Clone. The copy never shares the list with the
        /// original; how deep each child copy goes depends on that child's Clone.
        /// </summary>
        public Line Clone()
        {
            Line cloned = new Line();
            cloned.allowInCell = this.allowInCell;
            cloned.allowOverlap = this.allowOverlap;
            cloned.alternateText = this.alternateText;
            cloned.blackWhiteMode = this.blackWhiteMode;
            cloned.bottomBorderColor = this.bottomBorderColor;
            cloned.boundingPolygon = this.boundingPolygon;
            cloned.chromaKey = this.chromaKey;
            cloned.clipToWrap = this.clipToWrap;
            cloned.connectorType = this.connectorType;

            // Children are cloned in list order, so the copy writes them out in the same sequence.
            // A null entry would throw here, because Clone is called on it.
            foreach (IShapeElement element in this.content)
            {
                cloned.content.Add(element.Clone());
            }

            cloned.coordinateSpaceOrigin = this.coordinateSpaceOrigin;
            cloned.coordinateSpaceSize = this.coordinateSpaceSize;
            cloned.cssReference = this.cssReference;
            cloned.diagramNodeID = this.diagramNodeID;
            cloned.diagramNodeLayoutID = this.diagramNodeLayoutID;
            cloned.diagramNodeRecentLayoutID = this.diagramNodeRecentLayoutID;
            cloned.displayEmbeddedObjectAsIcon = this.displayEmbeddedObjectAsIcon;
            cloned.enableButtonPressBehavior = this.enableButtonPressBehavior;
            cloned.enableClipping = this.enableClipping;
            cloned.enableDoubleClickNotification = this.enableDoubleClickNotification;
            cloned.enableHorizontalRule3DShading = this.enableHorizontalRule3DShading;
            cloned.enableHorizontalRuleStandardDisplay = this.enableHorizontalRuleStandardDisplay;
            cloned.existsInMasterSlide = this.existsInMasterSlide;
            cloned.fillColor = this.fillColor;
            cloned.forceDash = this.forceDash;
            cloned.hideScriptAnchor = this.hideScriptAnchor;
            cloned.hideShapeHandle = this.hideShapeHandle;
            cloned.horizontalRuleAlignment = this.horizontalRuleAlignment;
            cloned.horizontalRuleLengthPercentage = this.horizontalRuleLengthPercentage;
            cloned.hyperlinkTarget = this.hyperlinkTarget;
            cloned.id = this.id;
            cloned.insetBorderFromPath = this.insetBorderFromPath;
            cloned.isEmbeddedObject = this.isEmbeddedObject;
            cloned.isFilled = this.isFilled;
            cloned.isGraphicalBullet = this.isGraphicalBullet;
            cloned.isHorizontalRule = this.isHorizontalRule;
            cloned.isStroked = this.isStroked;
            cloned.leftBorderColor = this.leftBorderColor;
            cloned.normalBlackWhiteMode = this.normalBlackWhiteMode;
            cloned.opacity = this.opacity;
            cloned.optionalNumberID = this.optionalNumberID;
            cloned.optionalStringID = this.optionalStringID;
            cloned.preferRelativeResize = this.preferRelativeResize;
            cloned.print = this.print;
            cloned.pureBlackWhiteMode = this.pureBlackWhiteMode;
            cloned.regroupID = this.regroupID;
            cloned.rightBorderColor = this.rightBorderColor;
            cloned.strokeColor = this.strokeColor;
            cloned.strokeWeight = this.strokeWeight;

            // A null style stays null in the copy instead of being cloned.
            if (style != null)
            {
                cloned.style = this.style.Clone();
            }

            cloned.target = this.target;
            cloned.textInsetMode = this.textInsetMode;
            cloned.title = this.title;
            cloned.topBorderColor = this.topBorderColor;
            cloned.from = this.from;
            cloned.to = this.to;
            return cloned;
        }

        /// <summary>
        /// Lets code holding an IGroupElement copy a Line; it returns the same full copy as the
        /// public Clone.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Same as above for code holding an IVmlElement.
        /// </summary>
        IVmlElement IVmlElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Builds the element by string concatenation. Escaped string attributes come first, then
        /// flags, enums and numbers in a fixed order, then from and to, then each non-null child's
        /// ToString between the v:line tags. For example, with isFilled false, regroupID 3 and
        /// everything else default, the result is &lt;v:line filled="f"
        /// o:regroupid="3"&gt;&lt;/v:line&gt;.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // Each string field is written whenever it is non-null and passed through
            // Util.EncodeEscapeCharacters before quoting. Office-namespace fields get the o:
            // prefix, matching where Parse reads them.
            if (this.alternateText != null)
            {
                attributes += " alt=\"" + Util.EncodeEscapeCharacters(this.alternateText) + "\"";
            }

            if (this.bottomBorderColor != null)
            {
                attributes += " o:borderbottomcolor=\"" + Util.EncodeEscapeCharacters(this.bottomBorderColor) + "\"";
            }

            if (this.leftBorderColor != null)
            {
                attributes += " o:borderleftcolor=\"" + Util.EncodeEscapeCharacters(this.leftBorderColor) + "\"";
            }

            if (this.rightBorderColor != null)
            {
                attributes += " o:borderrightcolor=\"" + Util.EncodeEscapeCharacters(this.rightBorderColor) + "\"";
            }

            if (this.topBorderColor != null)
            {
                attributes += " o:bordertopcolor=\"" + Util.EncodeEscapeCharacters(this.topBorderColor) + "\"";
            }

            if (this.chromaKey != null)
            {
                attributes += " chromakey=\"" + Util.EncodeEscapeCharacters(this.chromaKey) + "\"";
            }

            if (this.cssReference != null)
            {
                attributes += " class=\"" + Util.EncodeEscapeCharacters(this.cssReference) + "\"";
            }

            if (this.coordinateSpaceOrigin != null)
            {
                attributes += " coordorigin=\"" + Util.EncodeEscapeCharacters(this.coordinateSpaceOrigin) + "\"";
            }

            if (this.coordinateSpaceSize != null)
            {
                attributes += " coordsize=\"" + Util.EncodeEscapeCharacters(this.coordinateSpaceSize) + "\"";
            }

            if (fillColor != null)
            {
                attributes += " fillcolor=\"" + Util.EncodeEscapeCharacters(this.fillColor) + "\"";
            }

            if (this.hyperlinkTarget != null)
            {
                attributes += " href=\"" + Util.EncodeEscapeCharacters(this.hyperlinkTarget) + "\"";
            }

            if (this.id != null)
            {
                attributes += " id=\"" + Util.EncodeEscapeCharacters(this.id) + "\"";
            }

            if (this.opacity != null)
            {
                attributes += " opacity=\"" + Util.EncodeEscapeCharacters(this.opacity) + "\"";
            }

            if (this.optionalStringID != null)
            {
                attributes += " o:spid=\"" + Util.EncodeEscapeCharacters(this.optionalStringID) + "\"";
            }

            if (this.strokeColor != null)
            {
                attributes += " strokecolor=\"" + Util.EncodeEscapeCharacters(this.strokeColor) + "\"";
            }

            if (this.strokeWeight != null)
            {
                attributes += " strokeweight=\"" + Util.EncodeEscapeCharacters(this.strokeWeight) + "\"";
            }

            // The style is written from ShapeStyle.ToString and skipped when that text is empty,
            // so a ShapeStyle with nothing in it produces no style attribute.
            if (this.style != null && this.style.ToString().Length > 0)
            {
                attributes += " style=\"" + this.style.ToString() + "\"";
            }

            if (this.target != null)
            {
                attributes += " target=\"" + Util.EncodeEscapeCharacters(this.target) + "\"";
            }

            if (this.title != null)
            {
                attributes += " title=\"" + Util.EncodeEscapeCharacters(this.title) + "\"";
            }

            if (this.boundingPolygon != null)
            {
                attributes += " wrapcoords=\"" + Util.EncodeEscapeCharacters(this.boundingPolygon) + "\"";
            }

            // Flags are written only in their non-default state and always as "t". A false flag
            // produces no attribute, so it cannot be told apart from a missing one on the next
            // parse.
            if (this.allowInCell)
            {
                attributes += " o:allowincell=\"t\"";
            }

            if (this.allowOverlap)
            {
                attributes += " o:allowoverlap=\"t\"";
            }

            if (this.isGraphicalBullet)
            {
                attributes += " o:bullet=\"t\"";
            }

            if (this.enableButtonPressBehavior)
            {
                attributes += " o:button=\"t\"";
            }

            // Enum values are written through the VmlEnumUtil.ParseBlackWhiteMode overload that
            // takes the enum value; None is skipped.
            if (this.blackWhiteMode != BlackWhiteMode.None)
            {
                attributes += " o:bwmode=\"" + VmlEnumUtil.ParseBlackWhiteMode(this.blackWhiteMode) + "\"";
            }

            if (this.normalBlackWhiteMode != BlackWhiteMode.None)
            {
                attributes += " o:bwnormal=\"" + VmlEnumUtil.ParseBlackWhiteMode(this.normalBlackWhiteMode) + "\"";
            }

            if (this.pureBlackWhiteMode != BlackWhiteMode.None)
            {
                attributes += " o:bwpure=\"" + VmlEnumUtil.ParseBlackWhiteMode(this.pureBlackWhiteMode) + "\"";
            }

            if (this.enableClipping)
            {
                attributes += " o:clip=\"t\"";
            }

            if (this.clipToWrap)
            {
                attributes += " o:cliptowrap=\"t\"";
            }


            // Same pattern for the connector type: the enum goes through its VmlEnumUtil overload,
            // and None is omitted.
            if (this.connectorType != ConnectorType.None)
            {
                attributes += " o:connectortype=\"" + VmlEnumUtil.ParseConnectorType(this.connectorType) + "\"";
            }

            // The sentinel test lets 0 through. An int is appended in its usual decimal form, so 4
            // becomes o:dgmlayout="4".
            if (this.diagramNodeLayoutID > -1)
            {
                attributes += " o:dgmlayout=\"" + this.diagramNodeLayoutID + "\"";
            }

            if (this.diagramNodeRecentLayoutID > -1)
            {
                attributes += " o:dgmlayoutmru=\"" + this.diagramNodeRecentLayoutID + "\"";
            }

            if (this.diagramNodeID > -1)
            {
                attributes += " o:dgmnodekind=\"" + this.diagramNodeID + "\"";
            }

            if (this.enableDoubleClickNotification)
            {
                attributes += " o:doubleclicknotify=\"t\"";
            }

            // The condition is inverted because isFilled defaults to true, so only an explicit
            // false is worth writing.
            if (!this.isFilled)
            {
                attributes += " filled=\"f\"";
            }

            if (this.forceDash)
            {
                attributes += " o:forcedash=\"t\"";
            }

            if (this.isHorizontalRule)
            {
                attributes += " o:hr=\"t\"";
            }

            if (this.horizontalRuleAlignment != HorizontalAlignmentType.None)
            {
                attributes += " o:hralign=\"" + VmlEnumUtil.ParseHorizontalAlignmentType(this.horizontalRuleAlignment) + "\"";
            }

            if (this.enableHorizontalRule3DShading)
            {
                attributes += " o:hrnoshade=\"t\"";
            }

            // Written with the invariant culture so that Parse, which also uses it, can read the
            // value back; 12.5 becomes o:hrpct="12.5".
            if (this.horizontalRuleLengthPercentage > -1)
            {
                attributes += " o:hrpct=\"" + this.horizontalRuleLengthPercentage.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            if (this.enableHorizontalRuleStandardDisplay)
            {
                attributes += " o:hrstd=\"t\"";
            }

            if (this.textInsetMode != InsetMode.None)
            {
                attributes += " o:insetmode=\"" + VmlEnumUtil.ParseInsetMode(this.textInsetMode) + "\"";
            }

            if (this.insetBorderFromPath)
            {
                attributes += " o:insetpen=\"t\"";
            }

            if (this.isEmbeddedObject)
            {
                attributes += " o:ole=\"t\"";
            }

            if (this.displayEmbeddedObjectAsIcon)
            {
                attributes += " o:oleicon=\"t\"";
            }

            if (this.hideShapeHandle)
            {
                attributes += " o:oned=\"t\"";
            }

            if (this.preferRelativeResize)
            {
                attributes += " o:preferrelative=\"t\"";
            }

            if (this.print)
            {
                attributes += " print=\"t\"";
            }

            if (this.regroupID > -1)
            {
                attributes += " o:regroupid=\"" + this.regroupID + "\"";
            }

            // Invariant culture again, for the same round trip through Parse; 20 is written as
            // o:spt="20".
            if (this.optionalNumberID > -1)
            {
                attributes += " o:spt=\"" + this.optionalNumberID.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            // Inverted for the same reason as filled: only the non-default false is written.
            if (!this.isStroked)
            {
                attributes += " stroked=\"f\"";
            }

            if (this.existsInMasterSlide)
            {
                attributes += " o:userdrawn=\"t\"";
            }

            if (this.hideScriptAnchor)
            {
                attributes += " o:userhidden=\"t\"";
            }

            // from and to are appended after all other attributes; escaping applies as for the
            // other strings.
            if (this.from != null)
            {
                attributes += " from=\"" + Util.EncodeEscapeCharacters(this.from) + "\"";
            }

            if (this.to != null)
            {
                attributes += " to=\"" + Util.EncodeEscapeCharacters(this.to) + "\"";
            }

            // The opening tag always ends with > rather than />, and a separate end tag follows,
            // even when content is empty.
            string retVal = "<v:line" + attributes + ">";

            for (int i = 0; i < this.content.Count; i++)
            {
                // Null entries are skipped here, so a null in the list leaves no mark in the
                // output.
                if (this.content[i] != null)
                {
                    retVal += this.content[i].ToString();
                }
            }

            retVal += "</v:line>";

            return retVal;
        }

        /// <summary>
        /// Plain accessor. Setting true adds o:allowincell="t" to ToString output; false removes
        /// it.
        /// </summary>
        public bool AllowInCell
        {
            get
            {
                return this.allowInCell;
            }
            set
            {
                this.allowInCell = value;
            }
        }

        public bool AllowOverlap
        {
            get
            {
                return this.allowOverlap;
            }
            set
            {
                this.allowOverlap = value;
            }
        }

        /// <summary>
        /// null removes the alt attribute from the output. The value is escaped only when written,
        /// not when set.
        /// </summary>
        public string AlternateText
        {
            get
            {
                return this.alternateText;
            }
            set
            {
                this.alternateText = value;
            }
        }

        public string BottomBorderColor
        {
            get
            {
                return this.bottomBorderColor;
            }
            set
            {
                this.bottomBorderColor = value;
            }
        }

        public string LeftBorderColor
        {
            get
            {
                return this.leftBorderColor;
            }
            set
            {
                this.leftBorderColor = value;
            }
        }

        public string RightBorderColor
        {
            get
            {
                return this.rightBorderColor;
            }
            set
            {
                this.rightBorderColor = value;
            }
        }

        public string TopBorderColor
        {
            get
            {
                return this.topBorderColor;
            }
            set
            {
                this.topBorderColor = value;
            }
        }

        public bool IsGraphicalBullet
        {
            get
            {
                return this.isGraphicalBullet;
            }
            set
            {
                this.isGraphicalBullet = value;
            }
        }

        public bool EnableButtonPressBehavior
        {
            get
            {
                return this.enableButtonPressBehavior;
            }
            set
            {
                this.enableButtonPressBehavior = value;
            }
        }

        /// <summary>
        /// Setting BlackWhiteMode.None drops o:bwmode from the output; any other value is written
        /// through VmlEnumUtil.
        /// </summary>
        public BlackWhiteMode BlackWhiteMode
        {
            get
            {
                return this.blackWhiteMode;
            }
            set
            {
                this.blackWhiteMode = value;
            }
        }

        public BlackWhiteMode NormalBlackWhiteMode
        {
            get
            {
                return this.normalBlackWhiteMode;
            }
            set
            {
                this.normalBlackWhiteMode = value;
            }
        }

        public BlackWhiteMode PureBlackWhiteMode
        {
            get
            {
                return this.pureBlackWhiteMode;
            }
            set
            {
                this.pureBlackWhiteMode = value;
            }
        }

        public string ChromaKey
        {
            get
            {
                return this.chromaKey;
            }
            set
            {
                this.chromaKey = value;
            }
        }

        public string CssReference
        {
            get
            {
                return this.cssReference;
            }
            set
            {
                this.cssReference = value;
            }
        }

        public bool EnableClipping
        {
            get
            {
                return this.enableClipping;
            }
            set
            {
                this.enableClipping = value;
            }
        }

        /// <summary>
        /// Setting true adds o:cliptowrap="t" to the output. This is separate from EnableClipping,
        /// which controls o:clip.
        /// </summary>
        public bool ClipToWrap
        {
            get
            {
                return this.clipToWrap;
            }
            set
            {
                this.clipToWrap = value;
            }
        }

        /// <summary>
        /// ConnectorType.None leaves o:connectortype out of the output.
        /// </summary>
        public ConnectorType ConnectorType
        {
            get
            {
                return this.connectorType;
            }
            set
            {
                this.connectorType = value;
            }
        }

        public string CoordinateSpaceOrigin
        {
            get
            {
                return this.coordinateSpaceOrigin;
            }
            set
            {
                this.coordinateSpaceOrigin = value;
            }
        }

        public string CoordinateSpaceSize
        {
            get
            {
                return this.coordinateSpaceSize;
            }
            set
            {
                this.coordinateSpaceSize = value;
            }
        }

        /// <summary>
        /// Any value of -1 or lower leaves o:dgmlayout out of the output; 0 and above are written.
        /// DiagramNodeRecentLayoutID and DiagramNodeID behave the same way.
        /// </summary>
        public int DiagramNodeLayoutID
        {
            get
            {
                return this.diagramNodeLayoutID;
            }
            set
            {
                this.diagramNodeLayoutID = value;
            }
        }

        public int DiagramNodeRecentLayoutID
        {
            get
            {
                return this.diagramNodeRecentLayoutID;
            }
            set
            {
                this.diagramNodeRecentLayoutID = value;
            }
        }

        public int DiagramNodeID
        {
            get
            {
                return this.diagramNodeID;
            }
            set
            {
                this.diagramNodeID = value;
            }
        }

        public bool EnableDoubleClickNotification
        {
            get
            {
                return this.enableDoubleClickNotification;
            }
            set
            {
                this.enableDoubleClickNotification = value;
            }
        }

        public string FillColor
        {
            get
            {
                return this.fillColor;
            }
            set
            {
                this.fillColor = value;
            }
        }

        /// <summary>
        /// Starts as true. Setting false makes ToString write filled="f"; setting true again
        /// removes it.
        /// </summary>
        public bool IsFilled
        {
            get
            {
                return this.isFilled;
            }
            set
            {
                this.isFilled = value;
            }
        }

        public bool ForceDash
        {
            get
            {
                return this.forceDash;
            }
            set
            {
                this.forceDash = value;
            }
        }

        public bool IsHorizontalRule
        {
            get
            {
                return this.isHorizontalRule;
            }
            set
            {
                this.isHorizontalRule = value;
            }
        }

        public HorizontalAlignmentType HorizontalRuleAlignment
        {
            get
            {
                return this.horizontalRuleAlignment;
            }
            set
            {
                this.horizontalRuleAlignment = value;
            }
        }

        public string HyperlinkTarget
        {
            get
            {
                return this.hyperlinkTarget;
            }
            set
            {
                this.hyperlinkTarget = value;
            }
        }

        public bool EnableHorizontalRule3DShading
        {
            get
            {
                return this.enableHorizontalRule3DShading;
            }
            set
            {
                this.enableHorizontalRule3DShading = value;
            }
        }

        /// <summary>
        /// No range check is applied. Values above -1 are written as o:hrpct in invariant form, and
        /// -1 or lower hides the attribute.
        /// </summary>
        public double HorizontalRuleLengthPercentage
        {
            get
            {
                return this.horizontalRuleLengthPercentage;
            }
            set
            {
                this.horizontalRuleLengthPercentage = value;
            }
        }

        public bool EnableHorizontalRuleStandardDisplay
        {
            get
            {
                return this.enableHorizontalRuleStandardDisplay;
            }
            set
            {
                this.enableHorizontalRuleStandardDisplay = value;
            }
        }

        /// <summary>
        /// Written as the unprefixed id attribute when non-null.
        /// </summary>
        public string ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        public InsetMode TextInsetMode
        {
            get
            {
                return this.textInsetMode;
            }
            set
            {
                this.textInsetMode = value;
            }
        }

        public bool InsetBorderFromPath
        {
            get
            {
                return this.insetBorderFromPath;
            }
            set
            {
                this.insetBorderFromPath = value;
            }
        }

        public bool IsEmbeddedObject
        {
            get
            {
                return this.isEmbeddedObject;
            }
            set
            {
                this.isEmbeddedObject = value;
            }
        }

        public bool DisplayEmbeddedObjectAsIcon
        {
            get
            {
                return this.displayEmbeddedObjectAsIcon;
            }
            set
            {
                this.displayEmbeddedObjectAsIcon = value;
            }
        }

        public bool HideShapeHandle
        {
            get
            {
                return this.hideShapeHandle;
            }
            set
            {
                this.hideShapeHandle = value;
            }
        }

        /// <summary>
        /// Kept as text, so no numeric range is enforced; the string is escaped and written as is.
        /// </summary>
        public string Opacity
        {
            get
            {
                return this.opacity;
            }
            set
            {
                this.opacity = value;
            }
        }

        public bool PreferRelativeResize
        {
            get
            {
                return this.preferRelativeResize;
            }
            set
            {
                this.preferRelativeResize = value;
            }
        }

        /// <summary>
        /// Written unprefixed as print="t" when true, matching the unqualified print attribute
        /// Parse reads.
        /// </summary>
        public bool Print
        {
            get
            {
                return this.print;
            }
            set
            {
                this.print = value;
            }
        }

        /// <summary>
        /// -1 or lower hides o:regroupid; 0 and above are written.
        /// </summary>
        public int RegroupID
        {
            get
            {
                return this.regroupID;
            }
            set
            {
                this.regroupID = value;
            }
        }

        public string OptionalStringID
        {
            get
            {
                return this.optionalStringID;
            }
            set
            {
                this.optionalStringID = value;
            }
        }

        /// <summary>
        /// -1 or lower hides o:spt. Other values are written with the invariant culture, so 202
        /// becomes o:spt="202".
        /// </summary>
        public double OptionalNumberID
        {
            get
            {
                return this.optionalNumberID;
            }
            set
            {
                this.optionalNumberID = value;
            }
        }

        public string StrokeColor
        {
            get
            {
                return this.strokeColor;
            }
            set
            {
                this.strokeColor = value;
            }
        }

        /// <summary>
        /// Starts as true. Only false is written, as stroked="f".
        /// </summary>
        public bool IsStroked
        {
            get
            {
                return this.isStroked;
            }
            set
            {
                this.isStroked = value;
            }
        }

        public string StrokeWeight
        {
            get
            {
                return this.strokeWeight;
            }
            set
            {
                this.strokeWeight = value;
            }
        }

        /// <summary>
        /// Stores the given object as is, so later edits to that object show in ToString. Clone is
        /// the way to get a separate ShapeStyle in a copy, and null removes the style attribute.
        /// </summary>
        public ShapeStyle Style
        {
            get
            {
                return this.style;
            }
            set
            {
                this.style = value;
            }
        }

        public string Target
        {
            get
            {
                return this.target;
            }
            set
            {
                this.target = value;
            }
        }

        public string Title
        {
            get
            {
                return this.title;
            }
            set
            {
                this.title = value;
            }
        }

        public bool ExistsInMasterSlide
        {
            get
            {
                return this.existsInMasterSlide;
            }
            set
            {
                this.existsInMasterSlide = value;
            }
        }

        public bool HideScriptAnchor
        {
            get
            {
                return this.hideScriptAnchor;
            }
            set
            {
                this.hideScriptAnchor = value;
            }
        }

        public string BoundingPolygon
        {
            get
            {
                return this.boundingPolygon;
            }
            set
            {
                this.boundingPolygon = value;
            }
        }

        /// <summary>
        /// Kept as text; no coordinate parsing happens here or in ToString.
        /// </summary>
        public string From
        {
            get
            {
                return this.from;
            }
            set
            {
                this.from = value;
            }
        }

        public string To
        {
            get
            {
                return this.to;
            }
            set
            {
                this.to = value;
            }
        }

        /// <summary>
        /// Get-only, but it returns the live list, so callers add, remove or reorder children
        /// directly. Entries should be non-null and implement IContentElement, or Clone and
        /// GetContentElements throw.
        /// </summary>
        public IList<IShapeElement> Content
        {
            get
            {
                return this.content;
            }
        }
    }
}
