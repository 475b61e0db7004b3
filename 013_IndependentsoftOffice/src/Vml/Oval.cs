using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Represents an oval shape.
    /// </summary>
    public class Oval : IVmlElement, IContentElement, IGroupElement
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
        private BlackWhiteMode blackWhiteMode = BlackWhiteMode.None;
        private BlackWhiteMode normalBlackWhiteMode = BlackWhiteMode.None;
        private BlackWhiteMode pureBlackWhiteMode = BlackWhiteMode.None;
        private string chromaKey;
        private string cssReference;
        private bool enableClipping;
        private bool clipToWrap;
        private ConnectorType connectorType = ConnectorType.None;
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
        private string hyperlinkTarget;
        private bool enableHorizontalRule3DShading;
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
        private int regroupID = -1;
        private string optionalStringID;
        private double optionalNumberID = -1;
        private string strokeColor;
        private bool isStroked = true;
        private string strokeWeight;
        private ShapeStyle style;
        private string target;
        private string title;
        private bool existsInMasterSlide;
        private bool hideScriptAnchor;
        private string boundingPolygon;
        private IList<IShapeElement> content = new List<IShapeElement>();

        public Oval()
        {

        }

        internal Oval(VmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Attributes are read first while the reader still sits on the oval start tag, because the
        /// child loop below advances the reader past it. A missing attribute leaves its field null
        /// or at the field's initial default.
        /// </summary>
        private void Parse(VmlReader reader)
        {
            alternateText = reader.XmlReader.GetAttribute("alt");
            bottomBorderColor = reader.XmlReader.GetAttribute("borderbottomcolor", "urn:schemas-microsoft-com:office:office");
            leftBorderColor = reader.XmlReader.GetAttribute("borderleftcolor", "urn:schemas-microsoft-com:office:office");
            rightBorderColor = reader.XmlReader.GetAttribute("borderrightcolor", "urn:schemas-microsoft-com:office:office");
            topBorderColor = reader.XmlReader.GetAttribute("bordertopcolor", "urn:schemas-microsoft-com:office:office");
            chromaKey = reader.XmlReader.GetAttribute("chromakey");
            cssReference = reader.XmlReader.GetAttribute("cssRe");
            coordinateSpaceOrigin = reader.XmlReader.GetAttribute("coordorigin");
            coordinateSpaceSize = reader.XmlReader.GetAttribute("coordsize");
            fillColor = reader.XmlReader.GetAttribute("fillcolor");
            hyperlinkTarget = reader.XmlReader.GetAttribute("href");
            id = reader.XmlReader.GetAttribute("id");
            // This lookup uses the prefixed name "o:opacity" rather than a namespace URI, so it
            // matches only when the document binds the office namespace to the prefix o.
            opacity = reader.XmlReader.GetAttribute("o:opacity");
            optionalStringID = reader.XmlReader.GetAttribute("spid", "urn:schemas-microsoft-com:office:office");
            strokeColor = reader.XmlReader.GetAttribute("strokecolor");
            strokeWeight = reader.XmlReader.GetAttribute("strokeweight");
            target = reader.XmlReader.GetAttribute("target");
            title = reader.XmlReader.GetAttribute("title");
            boundingPolygon = reader.XmlReader.GetAttribute("boundingpolygon");

            // Optional attributes that need conversion are read as strings first; a null or empty
            // string keeps the field's default.
            string allowInCellValue = reader.XmlReader.GetAttribute("allowincell", "urn:schemas-microsoft-com:office:office");
            string allowOverlapValue = reader.XmlReader.GetAttribute("allowoverlap", "urn:schemas-microsoft-com:office:office");
            string bulletValue = reader.XmlReader.GetAttribute("bullet", "urn:schemas-microsoft-com:office:office");
            string buttonValue = reader.XmlReader.GetAttribute("button", "urn:schemas-microsoft-com:office:office");
            string blackWhiteModeValue = reader.XmlReader.GetAttribute("blacklevel", "urn:schemas-microsoft-com:office:office");
            string normalBlackWhiteModeValue = reader.XmlReader.GetAttribute("normalbw", "urn:schemas-microsoft-com:office:office");
            string pureBlackWhiteModeValue = reader.XmlReader.GetAttribute("purebw", "urn:schemas-microsoft-com:office:office");
            string clipValue = reader.XmlReader.GetAttribute("clip", "urn:schemas-microsoft-com:office:office");
            string clipToWrapValue = reader.XmlReader.GetAttribute("cliptowrap", "urn:schemas-microsoft-com:office:office");
            string connectorTypeValue = reader.XmlReader.GetAttribute("connectortype", "urn:schemas-microsoft-com:office:office");
            string diagramNodeLayoutValue = reader.XmlReader.GetAttribute("dgmlayout", "urn:schemas-microsoft-com:office:office");
            string diagramNodeRecentLayoutValue = reader.XmlReader.GetAttribute("dgmlayoutmru", "urn:schemas-microsoft-com:office:office");
            string diagramNodeKindValue = reader.XmlReader.GetAttribute("dgmnodekind", "urn:schemas-microsoft-com:office:office");
            string doubleClickNotifyValue = reader.XmlReader.GetAttribute("doubleclicknotify", "urn:schemas-microsoft-com:office:office");
            string filledValue = reader.XmlReader.GetAttribute("filled");
            string forceDashValue = reader.XmlReader.GetAttribute("forcedash", "urn:schemas-microsoft-com:office:office");
            string horizontalRuleValue = reader.XmlReader.GetAttribute("hr", "urn:schemas-microsoft-com:office:office");
            string horizontalRuleAlignmentValue = reader.XmlReader.GetAttribute("hralign", "urn:schemas-microsoft-com:office:office");
            string horizontalRuleNoShadeValue = reader.XmlReader.GetAttribute("hrnoshade", "urn:schemas-microsoft-com:office:office");
            string horizontalRulePercentageValue = reader.XmlReader.GetAttribute("hrpct", "urn:schemas-microsoft-com:office:office");
            string horizontalRuleStandardValue = reader.XmlReader.GetAttribute("hrstd", "urn:schemas-microsoft-com:office:office");
            string insetModeValue = reader.XmlReader.GetAttribute("insetmode", "urn:schemas-microsoft-com:office:office");
            string inset3DValue = reader.XmlReader.GetAttribute("inset3d");
            string embeddedObjectValue = reader.XmlReader.GetAttribute("isolemb", "urn:schemas-microsoft-com:office:office");
            string embeddedObjectAsIconValue = reader.XmlReader.GetAttribute("isolmtlsymbol", "urn:schemas-microsoft-com:office:office");
            string hideShapeHandleValue = reader.XmlReader.GetAttribute("gfxdata", "urn:schemas-microsoft-com:office:office");
            string preferRelativeValue = reader.XmlReader.GetAttribute("preferrelative", "urn:schemas-microsoft-com:office:office");
            string printValue = reader.XmlReader.GetAttribute("print");
            string regroupIDValue = reader.XmlReader.GetAttribute("regroupid", "urn:schemas-microsoft-com:office:office");
            string optionalNumberIDValue = reader.XmlReader.GetAttribute("optionalnumberid", "urn:schemas-microsoft-com:office:office");
            string strokedValue = reader.XmlReader.GetAttribute("stroked");
            string userHiddenValue = reader.XmlReader.GetAttribute("userhidden", "urn:schemas-microsoft-com:office:office");
            string hideScriptAnchorValue = reader.XmlReader.GetAttribute("hideobp", "urn:schemas-microsoft-com:office:office");
            string styleValue = reader.XmlReader.GetAttribute("style");

            if (allowInCellValue != null && allowInCellValue.Length > 0)
            {
                allowInCell = Util.ParseBoolean(allowInCellValue);
            }

            if (allowOverlapValue != null && allowOverlapValue.Length > 0)
            {
                allowOverlap = Util.ParseBoolean(allowOverlapValue);
            }

            if (bulletValue != null && bulletValue.Length > 0)
            {
                isGraphicalBullet = Util.ParseBoolean(bulletValue);
            }

            if (buttonValue != null && buttonValue.Length > 0)
            {
                enableButtonPressBehavior = Util.ParseBoolean(buttonValue);
            }

            if (blackWhiteModeValue != null && blackWhiteModeValue.Length > 0)
            {
                blackWhiteMode = Util.ParseBlackWhiteMode(blackWhiteModeValue);
            }

            if (normalBlackWhiteModeValue != null && normalBlackWhiteModeValue.Length > 0)
            {
                normalBlackWhiteMode = Util.ParseBlackWhiteMode(normalBlackWhiteModeValue);
            }

            if (pureBlackWhiteModeValue != null && pureBlackWhiteModeValue.Length > 0)
            {
                pureBlackWhiteMode = Util.ParseBlackWhiteMode(pureBlackWhiteModeValue);
            }

            if (clipValue != null && clipValue.Length > 0)
            {
                enableClipping = Util.ParseBoolean(clipValue);
            }

            if (clipToWrapValue != null && clipToWrapValue.Length > 0)
            {
                clipToWrap = Util.ParseBoolean(clipToWrapValue);
            }

            if (connectorTypeValue != null && connectorTypeValue.Length > 0)
            {
                connectorType = Util.ParseConnectorType(connectorTypeValue);
            }

            // int.Parse uses the current culture and throws FormatException or OverflowException
            // on a value that is not a valid 32-bit integer, which aborts the whole parse.
            if (diagramNodeLayoutValue != null && diagramNodeLayoutValue.Length > 0)
            {
                diagramNodeLayoutID = int.Parse(diagramNodeLayoutValue);
            }

            if (diagramNodeRecentLayoutValue != null && diagramNodeRecentLayoutValue.Length > 0)
            {
                diagramNodeRecentLayoutID = int.Parse(diagramNodeRecentLayoutValue);
            }

            if (diagramNodeKindValue != null && diagramNodeKindValue.Length > 0)
            {
                diagramNodeID = int.Parse(diagramNodeKindValue);
            }

            if (doubleClickNotifyValue != null && doubleClickNotifyValue.Length > 0)
            {
                enableDoubleClickNotification = Util.ParseBoolean(doubleClickNotifyValue);
            }

            // filled and stroked default to true, so only an explicit false value in the markup
            // changes them; ToString writes them back out only when they are false.
            if (filledValue != null && filledValue.Length > 0)
            {
                isFilled = Util.ParseBoolean(filledValue);
            }

            if (forceDashValue != null && forceDashValue.Length > 0)
            {
                forceDash = Util.ParseBoolean(forceDashValue);
            }

            if (horizontalRuleValue != null && horizontalRuleValue.Length > 0)
            {
                isHorizontalRule = Util.ParseBoolean(horizontalRuleValue);
            }

            if (horizontalRuleAlignmentValue != null && horizontalRuleAlignmentValue.Length > 0)
            {
                horizontalRuleAlignment = Util.ParseHorizontalAlignmentType(horizontalRuleAlignmentValue);
            }

            // The hrnoshade value is stored as-is in enableHorizontalRule3DShading, and ToString
            // writes hrnoshade="t" from the same field, so the value survives a round trip
            // unchanged.
            if (horizontalRuleNoShadeValue != null && horizontalRuleNoShadeValue.Length > 0)
            {
                enableHorizontalRule3DShading = Util.ParseBoolean(horizontalRuleNoShadeValue);
            }

            // Invariant culture makes "12.5" parse as 12.5 regardless of the machine's locale. A
            // malformed number throws and aborts the parse.
            if (horizontalRulePercentageValue != null && horizontalRulePercentageValue.Length > 0)
            {
                horizontalRuleLengthPercentage = double.Parse(horizontalRulePercentageValue, CultureInfo.InvariantCulture);
            }

            if (horizontalRuleStandardValue != null && horizontalRuleStandardValue.Length > 0)
            {
                enableHorizontalRuleStandardDisplay = Util.ParseBoolean(horizontalRuleStandardValue);
            }

            if (insetModeValue != null && insetModeValue.Length > 0)
            {
                textInsetMode = Util.ParseInsetMode(insetModeValue);
            }

            if (inset3DValue != null && inset3DValue.Length > 0)
            {
                insetBorderFromPath = Util.ParseBoolean(inset3DValue);
            }

            if (embeddedObjectValue != null && embeddedObjectValue.Length > 0)
            {
                isEmbeddedObject = Util.ParseBoolean(embeddedObjectValue);
            }

            if (embeddedObjectAsIconValue != null && embeddedObjectAsIconValue.Length > 0)
            {
                displayEmbeddedObjectAsIcon = Util.ParseBoolean(embeddedObjectAsIconValue);
            }

            // The gfxdata value is parsed as a boolean into hideShapeHandle, and ToString writes
            // it back as gfxdata="t" when set.
            if (hideShapeHandleValue != null && hideShapeHandleValue.Length > 0)
            {
                hideShapeHandle = Util.ParseBoolean(hideShapeHandleValue);
            }

            if (preferRelativeValue != null && preferRelativeValue.Length > 0)
            {
                preferRelativeResize = Util.ParseBoolean(preferRelativeValue);
            }

            if (printValue != null && printValue.Length > 0)
            {
                print = Util.ParseBoolean(printValue);
            }

            if (regroupIDValue != null && regroupIDValue.Length > 0)
            {
                regroupID = int.Parse(regroupIDValue);
            }

            if (optionalNumberIDValue != null && optionalNumberIDValue.Length > 0)
            {
                optionalNumberID = double.Parse(optionalNumberIDValue, CultureInfo.InvariantCulture);
            }

            if (strokedValue != null && strokedValue.Length > 0)
            {
                isStroked = Util.ParseBoolean(strokedValue);
            }

            if (userHiddenValue != null && userHiddenValue.Length > 0)
            {
                // The userhidden attribute is stored in existsInMasterSlide and written back as
                // userhidden.
                existsInMasterSlide = Util.ParseBoolean(userHiddenValue);
            }

            if (hideScriptAnchorValue != null && hideScriptAnchorValue.Length > 0)
            {
                hideScriptAnchor = Util.ParseBoolean(hideScriptAnchorValue);
            }

            // Style is created only when the attribute is non-empty; otherwise it stays null and
            // ToString omits it.
            if (styleValue != null && styleValue.Length > 0)
            {
                style = new ShapeStyle(styleValue);
            }

            // Walks forward from the oval start tag, collecting known child elements into content
            // until the oval's own end tag, or the oval itself if it is empty, is reached. Unknown
            // children and their descendants are stepped over without being stored.
            while (true)
            {
                // The oval start tag itself is also a start element, but it matches none of the
                // names below, so it is never added as content.
                if (reader.XmlReader.IsStartElement())
                {
                    if (reader.XmlReader.LocalName == "fill" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                    {
                        Fill fill = new Fill(reader);
                        content.Add(fill);
                    }
                    else if (reader.XmlReader.LocalName == "formulas" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                    {
                        FormulaSet formulas = new FormulaSet(reader);
                        content.Add(formulas);
                    }
                    else if (reader.XmlReader.LocalName == "handles" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                    {
                        HandleSet hadles = new HandleSet(reader);
                        content.Add(hadles);
                    }
                    else if (reader.XmlReader.LocalName == "path" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                    {
                        ShapePath path = new ShapePath(reader);
                        content.Add(path);
                    }
                    else if (reader.XmlReader.LocalName == "stroke" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                    {
                        Stroke stroke = new Stroke(reader);
                        content.Add(stroke);
                    }
                    else if (reader.XmlReader.LocalName == "shadow" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                    {
                        Shadow shadow = new Shadow(reader);
                        content.Add(shadow);
                    }
                    else if (reader.XmlReader.LocalName == "textbox" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                    {
                        TextBox textbox = new TextBox(reader);
                        content.Add(textbox);
                    }
                    else if (reader.XmlReader.LocalName == "textpath" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                    {
                        TextPath textPath = new TextPath(reader);
                        content.Add(textPath);
                    }
                    else if (reader.XmlReader.LocalName == "imagedata" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                    {
                        Image image = new Image(reader);
                        content.Add(image);
                    }
                    else if (reader.XmlReader.LocalName == "skew" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                    {
                        Skew skew = new Skew(reader);
                        content.Add(skew);
                    }
                    else if (reader.XmlReader.LocalName == "extrusion" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                    {
                        Extrusion extrusion = new Extrusion(reader);
                        content.Add(extrusion);
                    }
                    else if (reader.XmlReader.LocalName == "callout" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                    {
                        Callout callout = new Callout(reader);
                        content.Add(callout);
                    }
                    else if (reader.XmlReader.LocalName == "ClientData" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                    {
                        ClientData clientData = new ClientData(reader);
                        content.Add(clientData);
                    }
                    else if (reader.XmlReader.LocalName == "lock" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                    {
                        Lock __lock = new Lock(reader);
                        content.Add(__lock);
                    }
                    else if (reader.XmlReader.LocalName == "wrap" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                    {
                        Wrap wrap = new Wrap(reader);
                        content.Add(wrap);
                    }
                    else if (reader.XmlReader.LocalName == "topbdr" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                    {
                        TopBorder top = new TopBorder(reader);
                        content.Add(top);
                    }
                    else if (reader.XmlReader.LocalName == "botbdr" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                    {
                        BottomBorder bottom = new BottomBorder(reader);
                        content.Add(bottom);
                    }
                    else if (reader.XmlReader.LocalName == "rightbdr" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                    {
                        RightBorder right = new RightBorder(reader);
                        content.Add(right);
                    }
                    else if (reader.XmlReader.LocalName == "leftbdr" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                    {
                        LeftBorder left = new LeftBorder(reader);
                        content.Add(left);
                    }
                    else if (reader.XmlReader.LocalName == "anchorlock" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                    {
                        // Unlike the other children, AnchorLock is built without the reader, so
                        // nothing is read from the anchorlock element itself.
                        AnchorLock anchorLock = new AnchorLock();
                        content.Add(anchorLock);
                    }
                }

                // The exit test runs after the child dispatch on the same node, so an empty
                // <v:oval/> ends the loop on its first pass and no further nodes are read. A
                // nested element named oval in the VML namespace that is itself empty or closing
                // would also end the loop here.
                if (reader.XmlReader.LocalName == "oval" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                // Each child constructor is handed the same reader and may advance it; this Read
                // then moves on to the next node. If the input ends without a closing oval tag,
                // Read keeps returning false at end of file and the loop does not end.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Returns all content items in the oval element.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> allElements = new List<IContentElement>();

            foreach (IShapeElement element in content)
            {
                allElements.Add(element);

                foreach (IContentElement childElement in element.GetContentElements())
                {
                    allElements.Add(childElement);
                }
            }

            return allElements;
        }

        /// <summary>
        /// Creates and returns a copy of this Oval object.
        /// </summary>
        public Oval Clone()
        {
            Oval _oval = new Oval();
            _oval.allowInCell = allowInCell;
            _oval.allowOverlap = allowOverlap;
            _oval.alternateText = alternateText;
            _oval.blackWhiteMode = blackWhiteMode;
            _oval.bottomBorderColor = bottomBorderColor;
            _oval.boundingPolygon = boundingPolygon;
            _oval.chromaKey = chromaKey;
            _oval.connectorType = connectorType;

            // content is never null because it is set at declaration and has no setter, so this
            // loop runs safely on an oval with no children.
            foreach (var child in content)
            {
                _oval.content.Add(child.Clone());
            }

            _oval.coordinateSpaceOrigin = coordinateSpaceOrigin;
            _oval.coordinateSpaceSize = coordinateSpaceSize;
            _oval.cssReference = cssReference;
            _oval.diagramNodeID = diagramNodeID;
            _oval.diagramNodeLayoutID = diagramNodeLayoutID;
            _oval.diagramNodeRecentLayoutID = diagramNodeRecentLayoutID;
            _oval.displayEmbeddedObjectAsIcon = displayEmbeddedObjectAsIcon;
            _oval.enableButtonPressBehavior = enableButtonPressBehavior;
            _oval.enableClipping = enableClipping;
            _oval.enableDoubleClickNotification = enableDoubleClickNotification;
            _oval.enableHorizontalRule3DShading = enableHorizontalRule3DShading;
            _oval.enableHorizontalRuleStandardDisplay = enableHorizontalRuleStandardDisplay;
            _oval.existsInMasterSlide = existsInMasterSlide;
            _oval.fillColor = fillColor;
            _oval.forceDash = forceDash;
            _oval.hideScriptAnchor = hideScriptAnchor;
            _oval.horizontalRuleAlignment = horizontalRuleAlignment;
            _oval.horizontalRuleLengthPercentage = horizontalRuleLengthPercentage;
            _oval.hyperlinkTarget = hyperlinkTarget;
            _oval.id = id;
            _oval.insetBorderFromPath = insetBorderFromPath;
            _oval.isEmbeddedObject = isEmbeddedObject;
            _oval.isFilled = isFilled;
            _oval.isGraphicalBullet = isGraphicalBullet;
            _oval.isHorizontalRule = isHorizontalRule;
            _oval.isStroked = isStroked;
            _oval.leftBorderColor = leftBorderColor;
            _oval.clipToWrap = clipToWrap;
            _oval.normalBlackWhiteMode = normalBlackWhiteMode;
            _oval.opacity = opacity;
            _oval.optionalNumberID = optionalNumberID;
            _oval.optionalStringID = optionalStringID;
            _oval.preferRelativeResize = preferRelativeResize;
            _oval.pureBlackWhiteMode = pureBlackWhiteMode;
            _oval.hideShapeHandle = hideShapeHandle;
            _oval.print = print;
            _oval.regroupID = regroupID;
            _oval.rightBorderColor = rightBorderColor;
            _oval.strokeColor = strokeColor;
            _oval.strokeWeight = strokeWeight;

            if (style != null)
            {
                _oval.style = style.Clone();
            }

            _oval.target = target;
            _oval.textInsetMode = textInsetMode;
            _oval.title = title;
            _oval.topBorderColor = topBorderColor;

            return _oval;
        }

        /// <summary>
        /// Explicit interface implementations route both interface Clone calls to the public Clone,
        /// so every clone path produces the same deep copy.
        /// </summary>
        IGroupElement IGroupElement.Clone()
        {
            return (Oval)Clone();
        }

        IVmlElement IVmlElement.Clone()
        {
            return (Oval)Clone();
        }

        /// <summary>
        /// Returns a String that represents the current Object.
        /// </summary>
        public override string ToString()
        {
            string attributes = "";

            // String attribute values go through SecurityElement.Escape, so characters such as &,
            // < and " become entities and cannot break the attribute quoting. For example, a title
            // of a<b is written as title="a&lt;b".
            if (alternateText != null)
            {
                attributes = attributes + " alt=\"" + System.Security.SecurityElement.Escape(alternateText) + "\"";
            }

            if (bottomBorderColor != null)
            {
                attributes = attributes + " borderbottomcolor=\"" + System.Security.SecurityElement.Escape(bottomBorderColor) + "\"";
            }

            if (leftBorderColor != null)
            {
                attributes = attributes + " borderleftcolor=\"" + System.Security.SecurityElement.Escape(leftBorderColor) + "\"";
            }

            if (rightBorderColor != null)
            {
                attributes = attributes + " borderrightcolor=\"" + System.Security.SecurityElement.Escape(rightBorderColor) + "\"";
            }

            if (topBorderColor != null)
            {
                attributes = attributes + " bordertopcolor=\"" + System.Security.SecurityElement.Escape(topBorderColor) + "\"";
            }

            if (chromaKey != null)
            {
                attributes = attributes + " chromakey=\"" + System.Security.SecurityElement.Escape(chromaKey) + "\"";
            }

            if (cssReference != null)
            {
                attributes = attributes + " cssRe=\"" + System.Security.SecurityElement.Escape(cssReference) + "\"";
            }

            if (coordinateSpaceOrigin != null)
            {
                attributes = attributes + " coordorigin=\"" + System.Security.SecurityElement.Escape(coordinateSpaceOrigin) + "\"";
            }

            if (coordinateSpaceSize != null)
            {
                attributes = attributes + " coordsize=\"" + System.Security.SecurityElement.Escape(coordinateSpaceSize) + "\"";
            }

            if (fillColor != null)
            {
                attributes = attributes + " fillcolor=\"" + System.Security.SecurityElement.Escape(fillColor) + "\"";
            }

            if (hyperlinkTarget != null)
            {
                attributes = attributes + " href=\"" + System.Security.SecurityElement.Escape(hyperlinkTarget) + "\"";
            }

            if (id != null)
            {
                attributes = attributes + " id=\"" + System.Security.SecurityElement.Escape(id) + "\"";
            }

            if (opacity != null)
            {
                attributes = attributes + " o:opacity=\"" + System.Security.SecurityElement.Escape(opacity) + "\"";
            }

            if (optionalStringID != null)
            {
                attributes = attributes + " o:spid=\"" + System.Security.SecurityElement.Escape(optionalStringID) + "\"";
            }

            if (strokeColor != null)
            {
                attributes = attributes + " strokecolor=\"" + System.Security.SecurityElement.Escape(strokeColor) + "\"";
            }

            if (strokeWeight != null)
            {
                attributes = attributes + " strokeweight=\"" + System.Security.SecurityElement.Escape(strokeWeight) + "\"";
            }

            // ShapeStyle.ToString is written without escaping, and an empty result is skipped so
            // no empty style attribute appears.
            if (style != null && style.ToString().Length > 0)
            {
                attributes = attributes + " style=\"" + style.ToString() + "\"";
            }

            if (target != null)
            {
                attributes = attributes + " target=\"" + System.Security.SecurityElement.Escape(target) + "\"";
            }

            if (title != null)
            {
                attributes = attributes + " title=\"" + System.Security.SecurityElement.Escape(title) + "\"";
            }

            if (boundingPolygon != null)
            {
                attributes = attributes + " boundingpolygon=\"" + System.Security.SecurityElement.Escape(boundingPolygon) + "\"";
            }

            // Boolean flags are written only in their non-default state, using the t and f tokens,
            // so a round trip keeps true flags without adding attributes that were false.
            if (allowInCell == true)
            {
                attributes = attributes + " allowincell=\"t\"";
            }

            if (allowOverlap == true)
            {
                attributes = attributes + " allowoverlap=\"t\"";
            }

            if (isGraphicalBullet == true)
            {
                attributes = attributes + " bullet=\"t\"";
            }

            if (enableButtonPressBehavior == true)
            {
                attributes = attributes + " button=\"t\"";
            }

            if (blackWhiteMode != BlackWhiteMode.None)
            {
                attributes = attributes + " blacklevel=\"" + Util.GetBlackWhiteModeValue(blackWhiteMode) + "\"";
            }

            if (normalBlackWhiteMode != BlackWhiteMode.None)
            {
                attributes = attributes + " normalbw=\"" + Util.GetBlackWhiteModeValue(normalBlackWhiteMode) + "\"";
            }

            if (pureBlackWhiteMode != BlackWhiteMode.None)
            {
                attributes = attributes + " purebw=\"" + Util.GetBlackWhiteModeValue(pureBlackWhiteMode) + "\"";
            }

            if (enableClipping == true)
            {
                attributes = attributes + " clip=\"t\"";
            }

            if (clipToWrap == true)
            {
                attributes = attributes + " cliptowrap=\"t\"";
            }

            if (connectorType != ConnectorType.None)
            {
                attributes = attributes + " connectortype=\"" + Util.GetConnectorTypeValue(connectorType) + "\"";
            }

            // -1 marks an unset identifier, so 0 and positive values are written and anything at
            // or below -1 is left out. For example, a parsed dgmlayout of 0 is written back as
            // dgmlayout="0".
            if (diagramNodeLayoutID > -1)
            {
                attributes = attributes + " dgmlayout=\"" + diagramNodeLayoutID.ToString() + "\"";
            }

            if (diagramNodeRecentLayoutID > -1)
            {
                attributes = attributes + " dgmlayoutmru=\"" + diagramNodeRecentLayoutID.ToString() + "\"";
            }

            if (diagramNodeID > -1)
            {
                attributes = attributes + " dgmnodekind=\"" + diagramNodeID.ToString() + "\"";
            }

            if (enableDoubleClickNotification == true)
            {
                attributes = attributes + " doubleclicknotify=\"t\"";
            }

            if (isFilled == false)
            {
                attributes = attributes + " filled=\"f\"";
            }

            if (forceDash == true)
            {
                attributes = attributes + " forcedash=\"t\"";
            }

            if (isHorizontalRule == true)
            {
                attributes = attributes + " hr=\"t\"";
            }

            if (horizontalRuleAlignment != HorizontalAlignmentType.None)
            {
                attributes = attributes + " hralign=\"" + Util.GetHorizontalAlignmentTypeValue(horizontalRuleAlignment) + "\"";
            }

            if (enableHorizontalRule3DShading == true)
            {
                attributes = attributes + " hrnoshade=\"t\"";
            }

            // The invariant culture keeps the decimal point regardless of locale; 50.5 is written
            // as hrpct="50.5".
            if (horizontalRuleLengthPercentage > -1)
            {
                attributes = attributes + " hrpct=\"" + horizontalRuleLengthPercentage.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (enableHorizontalRuleStandardDisplay == true)
            {
                attributes = attributes + " hrstd=\"t\"";
            }

            if (textInsetMode != InsetMode.None)
            {
                attributes = attributes + " insetmode=\"" + Util.GetInsetModeValue(textInsetMode) + "\"";
            }

            if (insetBorderFromPath == true)
            {
                attributes = attributes + " inset3d=\"t\"";
            }

            if (isEmbeddedObject == true)
            {
                attributes = attributes + " isolemb=\"t\"";
            }

            if (displayEmbeddedObjectAsIcon == true)
            {
                attributes = attributes + " isolmtlsymbol=\"t\"";
            }

            if (hideShapeHandle == true)
            {
                attributes = attributes + " gfxdata=\"t\"";
            }

            if (preferRelativeResize == true)
            {
                attributes = attributes + " preferrelative=\"t\"";
            }

            if (print == true)
            {
                attributes = attributes + " print=\"t\"";
            }

            if (regroupID > -1)
            {
                attributes = attributes + " regroupid=\"" + regroupID.ToString() + "\"";
            }

            // The attribute is written with the o: prefix, while Parse reads optionalnumberid by
            // its office namespace URI.
            if (optionalNumberID > -1)
            {
                attributes = attributes + " o:optionalnumberid=\"" + optionalNumberID.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (isStroked == false)
            {
                attributes = attributes + " stroked=\"f\"";
            }

            if (existsInMasterSlide == true)
            {
                attributes = attributes + " userhidden=\"t\"";
            }

            if (hideScriptAnchor == true)
            {
                attributes = attributes + " hideobp=\"t\"";
            }

            // The element is always written with an explicit closing tag, even when there is no
            // content.
            string s = "<v:oval" + attributes + ">";

            // Null entries, which can be added through the public Content list, are skipped rather
            // than throwing.
            for (int i = 0; i < content.Count; i++)
            {
                if (content[i] != null)
                {
                    s += content[i].ToString();
                }
            }

            s += "</v:oval>";

            return s;
        }

        /// <summary>
        /// Specifies whether the shape can be placed in a table cell.
        /// </summary>
        public bool AllowInCell
        {
            get { return allowInCell; }
            set { allowInCell = value; }
        }

        /// <summary>
        /// Specifies whether this shape can overlap surrounding text if and when the shape is resized within the host application.
        /// </summary>
        public bool AllowOverlap
        {
            get { return allowOverlap; }
            set { allowOverlap = value; }
        }

        /// <summary>
        /// Specifies the alternate text for the containing element, which displays when the element cannot be graphically shown.
        /// </summary>
        public string AlternateText
        {
            get { return alternateText; }
            set { alternateText = value; }
        }

        /// <summary>
        /// Specifies the border color of the shape object at the bottom edge.
        /// </summary>
        public string BottomBorderColor
        {
            get { return bottomBorderColor; }
            set { bottomBorderColor = value; }
        }

        /// <summary>
        /// Specifies the border color of the shape object at the left edge.
        /// </summary>
        public string LeftBorderColor
        {
            get { return leftBorderColor; }
            set { leftBorderColor = value; }
        }

        /// <summary>
        /// Specifies the border color of the shape at the right edge.
        /// </summary>
        public string RightBorderColor
        {
            get { return rightBorderColor; }
            set { rightBorderColor = value; }
        }

        /// <summary>
        /// Specifies the border color of the shape object at the top edge.
        /// </summary>
        public string TopBorderColor
        {
            get { return topBorderColor; }
            set { topBorderColor = value; }
        }

        /// <summary>
        /// Specifies whether this shape corresponds to an image that is to be used as a graphical bullet point.
        /// </summary>
        public bool IsGraphicalBullet
        {
            get { return isGraphicalBullet; }
            set { isGraphicalBullet = value; }
        }

        /// <summary>
        /// Specifies whether an event is raised when the containing shape is pressed by the user.
        /// </summary>
        public bool EnableButtonPressBehavior
        {
            get { return enableButtonPressBehavior; }
            set { enableButtonPressBehavior = value; }
        }

        /// <summary>
        /// Specifies whether the shape is in normal, shadow only, or pure black and white modes, or is hidden.
        /// </summary>
        public BlackWhiteMode BlackWhiteMode
        {
            get { return blackWhiteMode; }
            set { blackWhiteMode = value; }
        }

        /// <summary>
        /// Specifies the normal black and white mode of the shape.
        /// </summary>
        public BlackWhiteMode NormalBlackWhiteMode
        {
            get { return normalBlackWhiteMode; }
            set { normalBlackWhiteMode = value; }
        }

        /// <summary>
        /// Specifies the pure black and white mode of the shape.
        /// </summary>
        public BlackWhiteMode PureBlackWhiteMode
        {
            get { return pureBlackWhiteMode; }
            set { pureBlackWhiteMode = value; }
        }

        /// <summary>
        /// Specifies the color of an object that is to be treated as transparent on the final drawing.
        /// </summary>
        public string ChromaKey
        {
            get { return chromaKey; }
            set { chromaKey = value; }
        }

        /// <summary>
        /// Specifies additional formatting rules to be applied to this VML Shape.
        /// </summary>
        public string CssReference
        {
            get { return cssReference; }
            set { cssReference = value; }
        }

        /// <summary>
        /// Specifies if the object should be clipped when it is outside the bounds specified by its parent element.
        /// </summary>
        public bool EnableClipping
        {
            get { return enableClipping; }
            set { enableClipping = value; }
        }

        /// <summary>
        /// Specifies whether the text of an inline shape is clipped to the inset text boundary.
        /// </summary>
        public bool ClipToWrap
        {
            get { return clipToWrap; }
            set { clipToWrap = value; }
        }

        /// <summary>
        /// Specifies the shape type that the graphical connector object is modeled after.
        /// </summary>
        public ConnectorType ConnectorType
        {
            get { return connectorType; }
            set { connectorType = value; }
        }

        /// <summary>
        /// Specifies the value for the origin of the coordinate space to be used when interpreting the values specified in the shape path.
        /// </summary>
        public string CoordinateSpaceOrigin
        {
            get { return coordinateSpaceOrigin; }
            set { coordinateSpaceOrigin = value; }
        }

        /// <summary>
        /// Specifies the value for the size of the coordinate space to be used when interpreting the values specified in the shape path.
        /// </summary>
        public string CoordinateSpaceSize
        {
            get { return coordinateSpaceSize; }
            set { coordinateSpaceSize = value; }
        }

        /// <summary>
        /// Specifies the type of layout this shape will utilize to position itself within the diagram.
        /// </summary>
        public int DiagramNodeLayoutID
        {
            get { return diagramNodeLayoutID; }
            set { diagramNodeLayoutID = value; }
        }

        /// <summary>
        /// Specifies the type of the previous layout this shape shall utilize to position itself within the diagram.
        /// </summary>
        public int DiagramNodeRecentLayoutID
        {
            get { return diagramNodeRecentLayoutID; }
            set { diagramNodeRecentLayoutID = value; }
        }

        /// <summary>
        /// Specifies the role this graphical node shall embody within the diagram.
        /// </summary>
        public int DiagramNodeID
        {
            get { return diagramNodeID; }
            set { diagramNodeID = value; }
        }

        /// <summary>
        /// Specifies whether this shape has a double click action that can happen and requires an event to be raised.
        /// </summary>
        public bool EnableDoubleClickNotification
        {
            get { return enableDoubleClickNotification; }
            set { enableDoubleClickNotification = value; }
        }

        /// <summary>
        /// Specifies an override fill color at a shape to shape type level.
        /// </summary>
        public string FillColor
        {
            get { return fillColor; }
            set { fillColor = value; }
        }

        /// <summary>
        /// Specifies whether the host application should show this shape as being filled upon display to the user.
        /// 
        /// Default value - true.
        /// </summary>
        public bool IsFilled
        {
            get { return isFilled; }
            set { isFilled = value; }
        }

        /// <summary>
        /// Specifies whether this VML Shape shall use the dashed or dotted features if they already exist.
        /// </summary>
        public bool ForceDash
        {
            get { return forceDash; }
            set { forceDash = value; }
        }

        /// <summary>
        /// Specifies whether this shape is displayed as if it is a horizontal rule graphical element.
        /// </summary>
        public bool IsHorizontalRule
        {
            get { return isHorizontalRule; }
            set { isHorizontalRule = value; }
        }

        /// <summary>
        /// Specifies the horizontal alignment that a horizontal rule shall have.
        /// </summary>
        public HorizontalAlignmentType HorizontalRuleAlignment
        {
            get { return horizontalRuleAlignment; }
            set { horizontalRuleAlignment = value; }
        }

        /// <summary>
        /// Specifies the hyperlink target location.
        /// </summary>
        public string HyperlinkTarget
        {
            get { return hyperlinkTarget; }
            set { hyperlinkTarget = value; }
        }

        /// <summary>
        /// Specifies whether a shape containing a horizontal rule shall not be rendered with any shading or it shall be rendered with the shading selected by the consuming application.
        /// </summary>
        public bool EnableHorizontalRule3DShading
        {
            get { return enableHorizontalRule3DShading; }
            set { enableHorizontalRule3DShading = value; }
        }

        /// <summary>
        /// Specifies the horizontal size of a horizontal rule.
        /// </summary>
        public double HorizontalRuleLengthPercentage
        {
            get { return horizontalRuleLengthPercentage; }
            set { horizontalRuleLengthPercentage = value; }
        }

        /// <summary>
        /// Specifies if a shape with properties set to be displayed as a horizontal rule shall be shown using the rendered display or the stylized display of a horizontal rule.
        /// </summary>
        public bool EnableHorizontalRuleStandardDisplay
        {
            get { return enableHorizontalRuleStandardDisplay; }
            set { enableHorizontalRuleStandardDisplay = value; }
        }

        /// <summary>
        /// Specifies a unique identifier for this shape within the VML document.
        /// </summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Specifies a textbox text inset mode for the VML Oval.
        /// </summary>
        public InsetMode TextInsetMode
        {
            get { return textInsetMode; }
            set { textInsetMode = value; }
        }

        /// <summary>
        /// Specifies how the borders shall be positioned when this element is rendered.
        /// </summary>
        public bool InsetBorderFromPath
        {
            get { return insetBorderFromPath; }
            set { insetBorderFromPath = value; }
        }

        /// <summary>
        /// Specifies whether this shape is an embedded graphical object, such as an OLE 2 object.
        /// </summary>
        public bool IsEmbeddedObject
        {
            get { return isEmbeddedObject; }
            set { isEmbeddedObject = value; }
        }

        /// <summary>
        /// Specifies whether this embedded OLE object is displayed as an icon.
        /// </summary>
        public bool DisplayEmbeddedObjectAsIcon
        {
            get { return displayEmbeddedObjectAsIcon; }
            set { displayEmbeddedObjectAsIcon = value; }
        }

        /// <summary>
        /// Specifies if gradient or texture handles should be visible on the fill of the shape.
        /// </summary>
        public bool HideShapeHandle
        {
            get { return hideShapeHandle; }
            set { hideShapeHandle = value; }
        }

        /// <summary>
        /// Specifies the opacity of the filled color of the oval.
        /// </summary>
        public string Opacity
        {
            get { return opacity; }
            set { opacity = value; }
        }

        /// <summary>
        /// Specifies whether the shape is resized relative to its original size.
        /// </summary>
        public bool PreferRelativeResize
        {
            get { return preferRelativeResize; }
            set { preferRelativeResize = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this Oval can be printed.
        /// </summary>
        public bool Print
        {
            get { return print; }
            set { print = value; }
        }

        /// <summary>
        /// Specifies an identifier value associated with this shape to enable this shape to be part of multiple different logical shape object groups at a given time.
        /// </summary>
        public int RegroupID
        {
            get { return regroupID; }
            set { regroupID = value; }
        }

        /// <summary>
        /// Optional String based identifier value of this shape.
        /// </summary>
        public string OptionalStringID
        {
            get { return optionalStringID; }
            set { optionalStringID = value; }
        }

        /// <summary>
        /// Optional Number based identifier value of this shape.
        /// </summary>
        public double OptionalNumberID
        {
            get { return optionalNumberID; }
            set { optionalNumberID = value; }
        }

        /// <summary>
        /// Specifies the color of a shape's outline when displayed.
        /// </summary>
        public string StrokeColor
        {
            get { return strokeColor; }
            set { strokeColor = value; }
        }

        /// <summary>
        /// Specifies if the shape should have an outline drawn around it.
        /// 
        /// Default value - true.
        /// </summary>
        public bool IsStroked
        {
            get { return isStroked; }
            set { isStroked = value; }
        }

        /// <summary>
        /// Specifies the thickness of the stroke on an object if displayed.
        /// </summary>
        public string StrokeWeight
        {
            get { return strokeWeight; }
            set { strokeWeight = value; }
        }

        /// <summary>
        /// Specifies additional style rules that are applicable when displaying this shape.
        /// </summary>
        public ShapeStyle Style
        {
            get { return style; }
            set { style = value; }
        }

        /// <summary>
        /// Specifies the hyperlink target frame.
        /// </summary>
        public string Target
        {
            get { return target; }
            set { target = value; }
        }

        /// <summary>
        /// Specifies alternate display text for a VML object.
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Specifies whether this shape exists in the master slide of a presentation.
        /// </summary>
        public bool ExistsInMasterSlide
        {
            get { return existsInMasterSlide; }
            set { existsInMasterSlide = value; }
        }

        /// <summary>
        /// Specifies whether the script anchor of this shape is hidden.
        /// </summary>
        public bool HideScriptAnchor
        {
            get { return hideScriptAnchor; }
            set { hideScriptAnchor = value; }
        }

        /// <summary>
        /// Specifies the closed polygon that bounds this shape.
        /// </summary>
        public string BoundingPolygon
        {
            get { return boundingPolygon; }
            set { boundingPolygon = value; }
        }

        /// <summary>
        /// Specifies the content of this element.
        /// 
        /// Oval can contains the following elements:
        /// - Fill - fill element
        /// - FormulaSet - formula
        /// - HandleSet - handles
        /// - ShapePath - the path of the oval
        /// - Stroke - the line of the oval
        /// - Shadow - the shadow of the oval
        /// - TextBox - textbox
        /// - TextPath - text path
        /// - Image - image
        /// - Skew - skew
        /// - Extrusion - extrusion
        /// - Callout - callout
        /// - ClientData - client data element
        /// - Lock - lock
        /// - Wrap - wrap
        /// - TopBorder - top border
        /// - BottomBorder - bottom border
        /// - RightBorder - right border
        /// - LeftBorder - left border
        /// - AnchorLock - anchor lock
        /// </summary>
        public IList<IShapeElement> Content
        {
            get { return content; }
        }
    }
}
