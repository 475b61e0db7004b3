/*
 * Models a VML shape element as a set of optional attributes plus an ordered list of typed child
 * elements, and writes it back out as markup. The internal reader constructor first reads every
 * attribute off the shape element. It then scans forward through the children, building one typed
 * object per recognised child and keeping signatureline elements as raw XML text. Unset values are
 * held as null strings, -1 numbers, None enum members or false flags. ToString writes an attribute
 * only when its value differs from that default, and filled and stroked work the other way round
 * because they default to true. Clone copies every field and gives the copy its own style and
 * child objects, while GetContentElements flattens the child tree into one list.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Vml shape.
    /// </summary>
    public class Shape : IVmlElement, IContentElement, IGroupElement
    {
        /// <summary>
        /// Boolean flags default to false and ToString writes them, as "t", only when true, so a
        /// false flag and an absent attribute produce the same output.
        /// </summary>
        private bool allowInCell;
        private bool allowOverlap;
        /// <summary>
        /// String attributes stay null when absent and ToString skips null ones, but an empty
        /// string is still written as an empty attribute because the test is only for null.
        /// </summary>
        private string alternateTextValue;
        private string bottomBorderColorValue;
        private string leftBorderColorValue;
        private string rightBorderColorValue;
        private string topBorderColorValue;
        private bool isGraphicalBullet;
        private bool enableButtonPressBehavior;
        /// <summary>
        /// None marks the three black-and-white modes as unset: parsing replaces it only for a
        /// non-empty attribute, and ToString omits the attribute while it stays None.
        /// </summary>
        private BlackWhiteMode blackWhiteModeValue = BlackWhiteMode.None;
        private BlackWhiteMode normalBlackWhiteMode = BlackWhiteMode.None;
        private BlackWhiteMode pureBlackWhiteMode = BlackWhiteMode.None;
        private string chromaKeyValue;
        private string cssReferenceValue;
        private bool enableClippingValue;
        private bool clipToWrap;
        /// <summary>
        /// None means no connector type was given and keeps connectortype out of the output.
        /// </summary>
        private ConnectorType connectorTypeValue = ConnectorType.None;
        private string coordinateSpaceOriginValue;
        private string coordinateSpaceSizeValue;
        /// <summary>
        /// -1 marks these diagram IDs as unset; ToString writes any value above -1, so 0 becomes
        /// dgmlayout="0" while -1 and lower values are dropped.
        /// </summary>
        private int diagramNodeLayoutID = -1;
        private int diagramNodeRecentLayoutID = -1;
        private int diagramNodeID = -1;
        private bool enableDoubleClickNotificationValue;
        private string fillColorValue;
        /// <summary>
        /// Starts true, so a shape with no filled attribute counts as filled; only a false value is
        /// written back, as filled="f".
        /// </summary>
        private bool isFilled = true;
        private bool forceDashValue;
        private bool isHorizontalRule;
        private HorizontalAlignmentType horizontalRuleAlignment = HorizontalAlignmentType.None;
        private string hyperlinkTargetValue;
        private bool enableHorizontalRule3DShading;
        /// <summary>
        /// -1 means no hrpct value; a parsed "50" becomes 50.0 and is written back as hrpct="50"
        /// through the invariant culture.
        /// </summary>
        private double horizontalRuleLengthPercentage = -1;
        private bool enableHorizontalRuleStandardDisplay;
        private string idValue;
        private InsetMode textInsetMode = InsetMode.None;
        private bool insetBorderFromPath;
        private bool isEmbeddedObject;
        private bool displayEmbeddedObjectAsIcon;
        private bool hideShapeHandle;
        private string opacityValue;
        private bool preferRelativeResize;
        private bool print;
        /// <summary>
        /// -1 means no regroupid; any value of 0 or above is written back.
        /// </summary>
        private int regroupID = -1;
        private string optionalStringID;
        /// <summary>
        /// Parsed from the spt attribute as a double; -1 means absent and keeps spt out of the
        /// output.
        /// </summary>
        private double optionalNumberID = -1;
        private string strokeColor;
        /// <summary>
        /// Starts true like isFilled; only false is written, as stroked="f".
        /// </summary>
        private bool isStroked = true;
        private string strokeWeight;
        /// <summary>
        /// Null when no non-empty style attribute was read and none was assigned; ToString and
        /// Clone both check for null before using it.
        /// </summary>
        private ShapeStyle style;
        private string targetValue;
        private string title;
        private bool existsInMasterSlide;
        private bool hideScriptAnchor;
        private string boundingPolygon;
        private string typeReference;
        private string edgePath;
        private string adjustmentParameters;
        private string gfxData;
        /// <summary>
        /// Child elements in document order; the list is created once here and handed out directly
        /// by Content, so callers add and remove children on this same instance.
        /// </summary>
        private IList<IShapeElement> content = new List<IShapeElement>();
        /// <summary>
        /// Raw XML of signatureline children, joined in the order met and appended verbatim after
        /// the typed children by ToString; null means there is none.
        /// </summary>
        private string extensionXml;

        /// <summary>
        /// Initialize Shape.
        /// </summary>
        public Shape()
        {
        }

        /// <summary>
        /// Initialize Shape.
        /// </summary>
        /// <param name="style">Shape style.</param>
        public Shape(ShapeStyle style)
        {
            // The given style is stored by reference, not copied, so later changes to that
            // ShapeStyle object show up in this shape.
            this.style = style;
        }

        /// <summary>
        /// Expects the reader on the shape's start element; on return it sits on the shape's end
        /// tag, or still on the element itself when the shape was written as an empty element.
        /// </summary>
        internal Shape(XmlReader reader)
        {
            ParseAttributes(reader);
        }

        /// <summary>
        /// Works in two phases: all attributes are read first, then the reader is advanced through
        /// the children. The order matters because the child loop moves the reader off the shape
        /// element, after which GetAttribute no longer sees the shape's attributes.
        /// </summary>
        private void ParseAttributes(XmlReader reader)
        {
            // Plain string attributes are copied as read; GetAttribute yields null for an absent
            // attribute, which leaves the field null and so keeps it out of ToString.
            adjustmentParameters = reader.GetAttribute("adj");
            // These two go through their property setters, which only store the value, so the
            // effect is the same as the direct field assignments around them.
            TypeReference = reader.GetAttribute("type");
            EdgePath = reader.GetAttribute("path");
            alternateTextValue = reader.GetAttribute("alt");
            // The four border colours, spid and gfxdata are looked up in the Office namespace, so
            // an attribute with the same local name but no namespace is not picked up.
            bottomBorderColorValue = reader.GetAttribute("borderbottomcolor", "urn:schemas-microsoft-com:office:office");
            leftBorderColorValue = reader.GetAttribute("borderleftcolor", "urn:schemas-microsoft-com:office:office");
            rightBorderColorValue = reader.GetAttribute("borderrightcolor", "urn:schemas-microsoft-com:office:office");
            topBorderColorValue = reader.GetAttribute("bordertopcolor", "urn:schemas-microsoft-com:office:office");
            chromaKeyValue = reader.GetAttribute("chromakey");
            cssReferenceValue = reader.GetAttribute("cssText");
            coordinateSpaceOriginValue = reader.GetAttribute("coordorigin");
            coordinateSpaceSizeValue = reader.GetAttribute("coordsize");
            fillColorValue = reader.GetAttribute("fillcolor");
            hyperlinkTargetValue = reader.GetAttribute("href");
            idValue = reader.GetAttribute("id");
            opacityValue = reader.GetAttribute("opacity");
            optionalStringID = reader.GetAttribute("spid", "urn:schemas-microsoft-com:office:office");
            strokeColor = reader.GetAttribute("strokecolor");
            strokeWeight = reader.GetAttribute("strokeweight");
            targetValue = reader.GetAttribute("target");
            title = reader.GetAttribute("title");
            boundingPolygon = reader.GetAttribute("wrapcoords");
            gfxData = reader.GetAttribute("gfxdata", "urn:schemas-microsoft-com:office:office");

            // Typed attributes are first fetched as text and converted below only when present and
            // non-empty, so an absent or empty attribute leaves the field's default in place.
            // filled, insetpen, print, stroked and style are read without a namespace; the others
            // in this block use the Office namespace.
            string allowincell = reader.GetAttribute("allowincell", "urn:schemas-microsoft-com:office:office");
            string allowoverlap = reader.GetAttribute("allowoverlap", "urn:schemas-microsoft-com:office:office");
            string bullet = reader.GetAttribute("bullet", "urn:schemas-microsoft-com:office:office");
            string button = reader.GetAttribute("button", "urn:schemas-microsoft-com:office:office");
            string bwmode = reader.GetAttribute("bwmode", "urn:schemas-microsoft-com:office:office");
            string bwnormal = reader.GetAttribute("bwnormal", "urn:schemas-microsoft-com:office:office");
            string bwpure = reader.GetAttribute("bwpure", "urn:schemas-microsoft-com:office:office");
            string clip = reader.GetAttribute("clip", "urn:schemas-microsoft-com:office:office");
            string cliptowrap = reader.GetAttribute("cliptowrap", "urn:schemas-microsoft-com:office:office");
            string connectortype = reader.GetAttribute("connectortype", "urn:schemas-microsoft-com:office:office");
            string dgmlayout = reader.GetAttribute("dgmlayout", "urn:schemas-microsoft-com:office:office");
            string dgmlayoutmru = reader.GetAttribute("dgmlayoutmru", "urn:schemas-microsoft-com:office:office");
            string dgmnodekind = reader.GetAttribute("dgmnodekind", "urn:schemas-microsoft-com:office:office");
            string doubleclicknotify = reader.GetAttribute("doubleclicknotify", "urn:schemas-microsoft-com:office:office");
            string filled = reader.GetAttribute("filled");
            string forcedash = reader.GetAttribute("forcedash", "urn:schemas-microsoft-com:office:office");
            string hr = reader.GetAttribute("hr", "urn:schemas-microsoft-com:office:office");
            string hralign = reader.GetAttribute("hralign", "urn:schemas-microsoft-com:office:office");
            string hrnoshade = reader.GetAttribute("hrnoshade", "urn:schemas-microsoft-com:office:office");
            string hrpct = reader.GetAttribute("hrpct", "urn:schemas-microsoft-com:office:office");
            string hrstd = reader.GetAttribute("hrstd", "urn:schemas-microsoft-com:office:office");
            string insetmode = reader.GetAttribute("insetmode", "urn:schemas-microsoft-com:office:office");
            string insetPen = reader.GetAttribute("insetpen");
            string ole = reader.GetAttribute("ole", "urn:schemas-microsoft-com:office:office");
            string oleicon = reader.GetAttribute("oleicon", "urn:schemas-microsoft-com:office:office");
            string oh = reader.GetAttribute("oh", "urn:schemas-microsoft-com:office:office");
            string preferrelative = reader.GetAttribute("preferrelative", "urn:schemas-microsoft-com:office:office");
            // This local shadows the print field, which is why the conversion further down has to
            // assign through this.print.
            string print = reader.GetAttribute("print");
            string regroupid = reader.GetAttribute("regroupid", "urn:schemas-microsoft-com:office:office");
            string spt = reader.GetAttribute("spt", "urn:schemas-microsoft-com:office:office");
            string stroked = reader.GetAttribute("stroked");
            string masterslideobject = reader.GetAttribute("masterslideobject", "urn:schemas-microsoft-com:office:office");
            string scriptanchor = reader.GetAttribute("oscriptanchor", "urn:schemas-microsoft-com:office:office");
            // This local shadows the style field; the ShapeStyle built from it is stored through
            // this.style.
            string style = reader.GetAttribute("style");

            // For example, allowincell="t" sets allowInCell to what Constants.ToBoolean returns
            // for "t"; allowincell="" skips the call and the flag stays false.
            if (allowincell != null && allowincell.Length > 0)
            {
                allowInCell = Constants.ToBoolean(allowincell);
            }

            if (allowoverlap != null && allowoverlap.Length > 0)
            {
                allowOverlap = Constants.ToBoolean(allowoverlap);
            }

            if (bullet != null && bullet.Length > 0)
            {
                isGraphicalBullet = Constants.ToBoolean(bullet);
            }

            if (button != null && button.Length > 0)
            {
                enableButtonPressBehavior = Constants.ToBoolean(button);
            }

            // A missing or empty bwmode keeps BlackWhiteMode.None, which ToString treats as unset;
            // the same applies to bwnormal and bwpure below.
            if (bwmode != null && bwmode.Length > 0)
            {
                blackWhiteModeValue = Constants.ParseBlackWhiteMode(bwmode);
            }

            if (bwnormal != null && bwnormal.Length > 0)
            {
                normalBlackWhiteMode = Constants.ParseBlackWhiteMode(bwnormal);
            }

            if (bwpure != null && bwpure.Length > 0)
            {
                pureBlackWhiteMode = Constants.ParseBlackWhiteMode(bwpure);
            }

            if (clip != null && clip.Length > 0)
            {
                enableClippingValue = Constants.ToBoolean(clip);
            }

            if (cliptowrap != null && cliptowrap.Length > 0)
            {
                clipToWrap = Constants.ToBoolean(cliptowrap);
            }

            if (connectortype != null && connectortype.Length > 0)
            {
                connectorTypeValue = Constants.ParseConnectorType(connectortype);
            }

            // int.Parse throws FormatException or OverflowException on non-numeric or out-of-range
            // text, which ends the whole shape parse. An explicit -1 in the file cannot be told
            // apart from a missing attribute afterwards.
            if (dgmlayout != null && dgmlayout.Length > 0)
            {
                diagramNodeLayoutID = int.Parse(dgmlayout);
            }
            
            if (dgmlayoutmru != null && dgmlayoutmru.Length > 0)
            {
                diagramNodeRecentLayoutID = int.Parse(dgmlayoutmru);
            }

            if (dgmnodekind != null && dgmnodekind.Length > 0)
            {
                diagramNodeID = int.Parse(dgmnodekind);
            }

            if (doubleclicknotify != null && doubleclicknotify.Length > 0)
            {
                enableDoubleClickNotificationValue = Constants.ToBoolean(doubleclicknotify);
            }

            // Only an explicit value can turn the default true into false; an absent filled
            // attribute leaves the shape filled.
            if (filled != null && filled.Length > 0)
            {
                isFilled = Constants.ToBoolean(filled);
            }

            if (forcedash != null && forcedash.Length > 0)
            {
                forceDashValue = Constants.ToBoolean(forcedash);
            }

            if (hr != null && hr.Length > 0)
            {
                isHorizontalRule = Constants.ToBoolean(hr);
            }

            if (hralign != null && hralign.Length > 0)
            {
                horizontalRuleAlignment = Constants.ParseHorizontalAlignment(hralign);
            }

            if (hrnoshade != null && hrnoshade.Length > 0)
            {
                enableHorizontalRule3DShading = Constants.ToBoolean(hrnoshade);
            }

            // hrpct is parsed with the invariant culture, so "12.5" is 12.5 whatever the thread
            // culture; the integer attributes use int.Parse without a culture argument.
            if (hrpct != null && hrpct.Length > 0)
            {
                horizontalRuleLengthPercentage = double.Parse(hrpct, CultureInfo.InvariantCulture);
            }

            if (hrstd != null && hrstd.Length > 0)
            {
                enableHorizontalRuleStandardDisplay = Constants.ToBoolean(hrstd);
            }

            if (insetmode != null && insetmode.Length > 0)
            {
                textInsetMode = Constants.ParseInsetMode(insetmode);
            }

            if (insetPen != null && insetPen.Length > 0)
            {
                insetBorderFromPath = Constants.ToBoolean(insetPen);
            }

            if (ole != null && ole.Length > 0)
            {
                isEmbeddedObject = Constants.ToBoolean(ole);
            }

            if (oleicon != null && oleicon.Length > 0)
            {
                displayEmbeddedObjectAsIcon = Constants.ToBoolean(oleicon);
            }

            if (oh != null && oh.Length > 0)
            {
                hideShapeHandle = Constants.ToBoolean(oh);
            }

            if (preferrelative != null && preferrelative.Length > 0)
            {
                preferRelativeResize = Constants.ToBoolean(preferrelative);
            }

            // this.print targets the field because the local string named print hides it.
            if (print != null && print.Length > 0)
            {
                this.print = Constants.ToBoolean(print);
            }

            if (regroupid != null && regroupid.Length > 0)
            {
                regroupID = int.Parse(regroupid);
            }

            // spt is parsed as a double with the invariant culture; for example "202" becomes
            // 202.0 and is written back as spt="202".
            if (spt != null && spt.Length > 0)
            {
                optionalNumberID = double.Parse(spt, CultureInfo.InvariantCulture);
            }
            
            if (stroked != null && stroked.Length > 0)
            {
                isStroked = Constants.ToBoolean(stroked);
            }

            if (masterslideobject != null && masterslideobject.Length > 0)
            {
                existsInMasterSlide = Constants.ToBoolean(masterslideobject);
            }

            if (scriptanchor != null && scriptanchor.Length > 0)
            {
                hideScriptAnchor = Constants.ToBoolean(scriptanchor);
            }

            // The raw style text goes to ShapeStyle's constructor; a missing or empty style
            // attribute leaves this.style null.
            if (style != null && style.Length > 0)
            {
                this.style = new ShapeStyle(style);
            }

            // Scans forward node by node, starting from the shape element itself. Each branch
            // recognises one child by local name and namespace, builds the typed object from the
            // reader and appends it to content, so content keeps document order. Unrecognised
            // nodes fall through to the end check and reader.Read().
            while (true)
            {
                // IsStartElement moves the reader to the next content node before testing,
                // skipping whitespace and comments, so the name test is made on an element rather
                // than on a text node.
                if (reader.IsStartElement() && reader.LocalName == "fill" && reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    // The child constructor receives the reader and reads from it; where it leaves
                    // the reader decides where the scan resumes after the reader.Read() at the
                    // bottom of the loop.
                    Fill currentElement = new Fill(reader);
                    content.Add(currentElement);
                }
                else if (reader.IsStartElement() && reader.LocalName == "formulas" && reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    FormulaSet currentElement = new FormulaSet(reader);
                    content.Add(currentElement);
                }
                else if (reader.IsStartElement() && reader.LocalName == "handles" && reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    HandleSet currentElement = new HandleSet(reader);
                    content.Add(currentElement);
                }
                else if (reader.LocalName == "path" && reader.NamespaceURI == "urn:schemas-microsoft-com:vml" && reader.IsStartElement())
                {
                    ShapePath currentElement = new ShapePath(reader);
                    content.Add(currentElement);
                }
                else if (reader.IsStartElement() && reader.LocalName == "stroke" && reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    Stroke currentElement = new Stroke(reader);
                    content.Add(currentElement);
                }
                else if (reader.IsStartElement() && reader.LocalName == "shadow" && reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    Shadow currentElement = new Shadow(reader);
                    content.Add(currentElement);
                }
                else if (reader.IsStartElement() && reader.LocalName == "textbox" && reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    TextBox currentElement = new TextBox(reader);
                    content.Add(currentElement);
                }
                else if (reader.IsStartElement() && reader.LocalName == "textpath" && reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    TextPath currentElement = new TextPath(reader);
                    content.Add(currentElement);
                }
                else if (reader.IsStartElement() && reader.LocalName == "imagedata" && reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    Image currentElement = new Image(reader);
                    content.Add(currentElement);
                }
                else if (reader.IsStartElement() && reader.LocalName == "skew" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    // skew, extrusion, callout, lock and signatureline children come from the
                    // Office namespace, wrap, anchorlock and the four borders from the Word
                    // namespace, and ClientData from the Excel namespace; a matching name in
                    // another namespace is not recognised.
                    Skew currentElement = new Skew(reader);
                    content.Add(currentElement);
                }
                else if (reader.IsStartElement() && reader.LocalName == "extrusion" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Extrusion currentElement = new Extrusion(reader);
                    content.Add(currentElement);
                }
                else if (reader.IsStartElement() && reader.LocalName == "callout" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Callout currentElement = new Callout(reader);
                    content.Add(currentElement);
                }
                else if (reader.IsStartElement() && reader.LocalName == "ClientData" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    ClientData currentElement = new ClientData(reader);
                    content.Add(currentElement);
                }
                else if (reader.IsStartElement() && reader.LocalName == "lock" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Lock currentElement = new Lock(reader);
                    content.Add(currentElement);
                }
                else if (reader.IsStartElement() && reader.LocalName == "wrap" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    Wrap currentElement = new Wrap(reader);
                    content.Add(currentElement);
                }
                else if (reader.IsStartElement() && reader.LocalName == "topBorder" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    TopBorder currentElement = new TopBorder(reader);
                    content.Add(currentElement);
                }
                else if (reader.IsStartElement() && reader.LocalName == "bottomBorder" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    BottomBorder currentElement = new BottomBorder(reader);
                    content.Add(currentElement);
                }
                else if (reader.IsStartElement() && reader.LocalName == "rightBorder" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    RightBorder currentElement = new RightBorder(reader);
                    content.Add(currentElement);
                }
                else if (reader.IsStartElement() && reader.LocalName == "leftBorder" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    LeftBorder currentElement = new LeftBorder(reader);
                    content.Add(currentElement);
                }
                else if (reader.IsStartElement() && reader.LocalName == "anchorlock" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    // AnchorLock is created without the reader, so nothing from the anchorlock
                    // element itself is read into it.
                    AnchorLock currentElement = new AnchorLock();
                    content.Add(currentElement);
                }
                else if (reader.IsStartElement() && reader.LocalName == "signatureline" && reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    // ReadOuterXml returns the whole signatureline element as text and leaves the
                    // reader on the node after it. += appends to any earlier signatureline text,
                    // and the first time, when extensionXml is null, the concatenation starts from
                    // empty.
                    extensionXml += reader.ReadOuterXml();
                    // continue skips the end check and reader.Read(): the reader already sits on
                    // the next node, and a further Read would step over that node without
                    // examining it.
                    continue;
                }

                // Stops on the closing VML shape tag, or on the shape element itself when it is
                // empty. An empty shape therefore breaks on the very first pass, without reading
                // past it.
                if (reader.LocalName == "shape" && reader.NamespaceURI == "urn:schemas-microsoft-com:vml" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                // Advances to the next node in document order; for an unrecognised element this
                // descends into its children, so they pass through the same name checks.
                reader.Read();
            }
        }

        /// <summary>
        /// Returns all content elements.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            // A fresh list is built on each call, so adding to or removing from the result does
            // not change content.
            IList<IContentElement> elements = new List<IContentElement>();

            // Each direct child is added first, followed by every element its own
            // GetContentElements returns. With content [Fill, TextBox], Fill reporting no inner
            // elements and TextBox reporting two, the result is Fill, TextBox, inner1, inner2.
            foreach (IShapeElement shapeElement in content)
            {
                // IShapeElement converts implicitly to IContentElement here, so every shape child
                // is also reported as a content element.
                IContentElement contentElement = shapeElement;

                elements.Add(contentElement);

                foreach (IContentElement childElement in contentElement.GetContentElements())
                {
                    elements.Add(childElement);
                }
            }

            return elements;
        }

        /// <summary>
        /// Creates a deep copy of Shape.
        /// </summary>
        public Shape Clone()
        {
            // Starts from the parameterless constructor and then overwrites its defaults field by
            // field; a field added to the class but not listed here would keep its default in the
            // copy.
            Shape shape = new Shape();

            shape.allowInCell = allowInCell;
            shape.allowOverlap = allowOverlap;
            shape.alternateTextValue = alternateTextValue;
            shape.blackWhiteModeValue = blackWhiteModeValue;
            shape.bottomBorderColorValue = bottomBorderColorValue;
            shape.boundingPolygon = boundingPolygon;
            shape.chromaKeyValue = chromaKeyValue;
            shape.clipToWrap = clipToWrap;
            shape.connectorTypeValue = connectorTypeValue;

            // The copy's list holds what each child's Clone returns, in the same order, rather
            // than the original child objects; the string fields copied around this loop are
            // shared, which is harmless because strings are immutable.
            foreach (IShapeElement element in content)
            {
                shape.content.Add(element.Clone());
            }

            shape.coordinateSpaceOriginValue = coordinateSpaceOriginValue;
            shape.coordinateSpaceSizeValue = coordinateSpaceSizeValue;
            shape.cssReferenceValue = cssReferenceValue;
            shape.diagramNodeRecentLayoutID = diagramNodeRecentLayoutID;
            shape.diagramNodeLayoutID = diagramNodeLayoutID;
            shape.diagramNodeID = diagramNodeID;
            shape.displayEmbeddedObjectAsIcon = displayEmbeddedObjectAsIcon;
            shape.enableButtonPressBehavior = enableButtonPressBehavior;
            shape.enableClippingValue = enableClippingValue;
            shape.enableDoubleClickNotificationValue = enableDoubleClickNotificationValue;
            shape.enableHorizontalRule3DShading = enableHorizontalRule3DShading;
            shape.enableHorizontalRuleStandardDisplay = enableHorizontalRuleStandardDisplay;
            shape.existsInMasterSlide = existsInMasterSlide;
            shape.fillColorValue = fillColorValue;
            shape.forceDashValue = forceDashValue;
            shape.horizontalRuleAlignment = horizontalRuleAlignment;
            shape.horizontalRuleLengthPercentage = horizontalRuleLengthPercentage;
            shape.hyperlinkTargetValue = hyperlinkTargetValue;
            shape.idValue = idValue;
            shape.isEmbeddedObject = isEmbeddedObject;
            shape.insetBorderFromPath = insetBorderFromPath;
            shape.isFilled = isFilled;
            shape.isGraphicalBullet = isGraphicalBullet;
            shape.isHorizontalRule = isHorizontalRule;
            shape.leftBorderColorValue = leftBorderColorValue;
            shape.normalBlackWhiteMode = normalBlackWhiteMode;
            shape.opacityValue = opacityValue;
            shape.optionalNumberID = optionalNumberID;
            shape.optionalStringID = optionalStringID;

            // A null style stays null in the copy; otherwise the copy gets its own ShapeStyle from
            // Clone, so editing one shape's style does not affect the other.
            if (style != null)
            {
                shape.style = style.Clone();
            }

            shape.targetValue = targetValue;
            shape.textInsetMode = textInsetMode;
            shape.title = title;
            shape.topBorderColorValue = topBorderColorValue;
            shape.pureBlackWhiteMode = pureBlackWhiteMode;
            shape.preferRelativeResize = preferRelativeResize;
            shape.hideScriptAnchor = hideScriptAnchor;
            shape.print = print;
            shape.regroupID = regroupID;
            shape.rightBorderColorValue = rightBorderColorValue;
            shape.isStroked = isStroked;
            shape.hideShapeHandle = hideShapeHandle;
            shape.strokeColor = strokeColor;
            shape.strokeWeight = strokeWeight;
            shape.typeReference = typeReference;
            shape.edgePath = edgePath;
            // extensionXml is a plain string, so the copy carries the same raw signatureline text.
            shape.extensionXml = extensionXml;
            shape.adjustmentParameters = adjustmentParameters;
            shape.gfxData = gfxData;

            return shape;
        }

        /// <summary>
        /// These explicit interface implementations let a shape be copied through IGroupElement or
        /// IVmlElement; both return the same full copy as the public Clone.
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
        /// Returns  a string that represents the current Shape.
        /// </summary>
        public override string ToString()
        {
            // Attributes are collected in a string first and wrapped in the start tag at the end;
            // the order here fixes the output order, whatever the order in the source.
            string xml = "";

            // Each string attribute is emitted only when non-null and is passed through
            // Util.EscapeAttribute before being quoted.
            if (alternateTextValue != null)
            {
                xml = xml + " alt=\"" + Util.EscapeAttribute(alternateTextValue) + "\"";
            }

            if (bottomBorderColorValue != null)
            {
                xml = xml + " borderbottomcolor=\"" + Util.EscapeAttribute(bottomBorderColorValue) + "\"";
            }

            if (leftBorderColorValue != null)
            {
                xml = xml + " borderleftcolor=\"" + Util.EscapeAttribute(leftBorderColorValue) + "\"";
            }

            if (rightBorderColorValue != null)
            {
                xml = xml + " borderrightcolor=\"" + Util.EscapeAttribute(rightBorderColorValue) + "\"";
            }

            if (topBorderColorValue != null)
            {
                xml = xml + " bordertopcolor=\"" + Util.EscapeAttribute(topBorderColorValue) + "\"";
            }

            if (chromaKeyValue != null)
            {
                xml = xml + " chromakey=\"" + Util.EscapeAttribute(chromaKeyValue) + "\"";
            }

            if (cssReferenceValue != null)
            {
                xml = xml + " cssText=\"" + Util.EscapeAttribute(cssReferenceValue) + "\"";
            }

            if (coordinateSpaceOriginValue != null)
            {
                xml = xml + " coordorigin=\"" + Util.EscapeAttribute(coordinateSpaceOriginValue) + "\"";
            }

            if (coordinateSpaceSizeValue != null)
            {
                xml = xml + " coordsize=\"" + Util.EscapeAttribute(coordinateSpaceSizeValue) + "\"";
            }

            if (fillColorValue != null)
            {
                xml = xml + " fillcolor=\"" + Util.EscapeAttribute(fillColorValue) + "\"";
            }

            if (gfxData != null)
            {
                xml = xml + " gfxdata=\"" + Util.EscapeAttribute(gfxData) + "\"";
            }

            if (hyperlinkTargetValue != null)
            {
                xml = xml + " href=\"" + Util.EscapeAttribute(hyperlinkTargetValue) + "\"";
            }

            if (idValue != null)
            {
                xml = xml + " id=\"" + Util.EscapeAttribute(idValue) + "\"";
            }

            if (typeReference != null)
            {
                xml = xml + " type=\"" + Util.EscapeAttribute(typeReference) + "\"";
            }

            if (opacityValue != null)
            {
                xml = xml + " opacity=\"" + Util.EscapeAttribute(opacityValue) + "\"";
            }

            if (optionalStringID != null)
            {
                xml = xml + " spid=\"" + Util.EscapeAttribute(optionalStringID) + "\"";
            }

            if (strokeColor != null)
            {
                xml = xml + " strokecolor=\"" + Util.EscapeAttribute(strokeColor) + "\"";
            }

            if (strokeWeight != null)
            {
                xml = xml + " strokeweight=\"" + Util.EscapeAttribute(strokeWeight) + "\"";
            }
            
            // The style is written only when its text is non-empty, so a ShapeStyle with no
            // properties produces no style attribute at all.
            if (style != null && style.ToString().Length > 0)
            {
                xml = xml + " style=\"" + style.ToString() + "\"";
            }

            if (targetValue != null)
            {
                xml = xml + " target=\"" + Util.EscapeAttribute(targetValue) + "\"";
            }

            if (title != null)
            {
                xml = xml + " title=\"" + Util.EscapeAttribute(title) + "\"";
            }

            if (boundingPolygon != null)
            {
                xml = xml + " wrapcoords=\"" + Util.EscapeAttribute(boundingPolygon) + "\"";
            }

            // Boolean flags appear only when true, as "t"; a false flag writes nothing, which
            // matches the reader leaving these flags false when the attribute is absent.
            if (allowInCell)
            {
                xml += " allowincell=\"t\"";
            }
            
            if (allowOverlap)
            {
                xml += " allowoverlap=\"t\"";
            }

            if (isGraphicalBullet)
            {
                xml += " bullet=\"t\"";
            }

            if (enableButtonPressBehavior)
            {
                xml += " button=\"t\"";
            }

            // Enum values are written through the Constants converters only when they differ from
            // None.
            if (blackWhiteModeValue != BlackWhiteMode.None)
            {
                xml = xml + " bwmode=\"" + Constants.ConvertBlackWhiteModeToString(blackWhiteModeValue) + "\"";
            }

            if (normalBlackWhiteMode != BlackWhiteMode.None)
            {
                xml = xml + " bwnormal=\"" + Constants.ConvertBlackWhiteModeToString(normalBlackWhiteMode) + "\"";
            }

            if (pureBlackWhiteMode != BlackWhiteMode.None)
            {
                xml = xml + " bwpure=\"" + Constants.ConvertBlackWhiteModeToString(pureBlackWhiteMode) + "\"";
            }

            if (enableClippingValue)
            {
                xml += " clip=\"t\"";
            }

            if (clipToWrap)
            {
                xml += " cliptowrap=\"t\"";
            }

            if (connectorTypeValue != ConnectorType.None)
            {
                xml = xml + " connectortype=\"" + Constants.ConvertConnectorTypeToString(connectorTypeValue) + "\"";
            }

            // -1 is the unset marker: 0 and positive IDs are written, so a diagramNodeLayoutID of
            // 3 produces dgmlayout="3".
            if (diagramNodeLayoutID > -1)
            {
                xml = xml + " dgmlayout=\"" + diagramNodeLayoutID.ToString() + "\"";
            }

            if (diagramNodeRecentLayoutID > -1)
            {
                xml = xml + " dgmlayoutmru=\"" + diagramNodeRecentLayoutID.ToString() + "\"";
            }

            if (diagramNodeID > -1)
            {
                xml = xml + " dgmnodekind=\"" + diagramNodeID.ToString() + "\"";
            }

            if (enableDoubleClickNotificationValue)
            {
                xml += " doubleclicknotify=\"t\"";
            }

            // filled and stroked work the other way round from the other flags: they default to
            // true, so only false is written, as "f".
            if (!isFilled)
            {
                xml += " filled=\"f\"";
            }

            if (forceDashValue)
            {
                xml += " forcedash=\"t\"";
            }
            
            if (isHorizontalRule)
            {
                xml += " hr=\"t\"";
            }

            if (horizontalRuleAlignment != HorizontalAlignmentType.None)
            {
                xml = xml + " hralign=\"" + Constants.ConvertHorizontalAlignmentTypeToString(horizontalRuleAlignment) + "\"";
            }

            if (enableHorizontalRule3DShading)
            {
                xml += " hrnoshade=\"t\"";
            }

            // Uses the invariant culture so 12.5 is written with a dot as the decimal separator,
            // whatever the thread culture.
            if (horizontalRuleLengthPercentage > -1)
            {
                xml = xml + " hrpct=\"" + horizontalRuleLengthPercentage.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (enableHorizontalRuleStandardDisplay)
            {
                xml += " hrstd=\"t\"";
            }

            if (textInsetMode != InsetMode.None)
            {
                xml = xml + " insetmode=\"" + Constants.ConvertInsetModeTypeToString(textInsetMode) + "\"";
            }

            if (insetBorderFromPath)
            {
                xml += " insetpen=\"t\"";
            }

            if (isEmbeddedObject)
            {
                xml += " ole=\"t\"";
            }

            if (displayEmbeddedObjectAsIcon)
            {
                xml += " oleicon=\"t\"";
            }

            if (hideShapeHandle)
            {
                xml += " oh=\"t\"";
            }

            if (preferRelativeResize)
            {
                xml += " preferrelative=\"t\"";
            }

            if (print)
            {
                xml += " print=\"t\"";
            }

            // Same -1 rule as the diagram IDs: a regroupID of 0 is written, -1 is not.
            if (regroupID > -1)
            {
                xml = xml + " regroupid=\"" + regroupID.ToString() + "\"";
            }

            if (optionalNumberID > -1)
            {
                // Written with the invariant culture; a whole number such as 202.0 appears as
                // "202".
                xml = xml + " spt=\"" + optionalNumberID.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (!isStroked)
            {
                xml += " stroked=\"f\"";
            }

            if (existsInMasterSlide)
            {
                xml += " masterslideobject=\"t\"";
            }

            if (hideScriptAnchor)
            {
                xml += " oscriptanchor=\"t\"";
            }

            if (edgePath != null)
            {
                xml = xml + " path=\"" + Util.EscapeAttribute(edgePath) + "\"";
            }

            if (adjustmentParameters != null)
            {
                xml = xml + " adj=\"" + Util.EscapeAttribute(adjustmentParameters) + "\"";
            }

            // Wraps the collected attributes in the start tag with the vml prefix, so the
            // surrounding document must declare that prefix for the result to be valid XML.
            xml = " <vml:shape" + xml + ">";

            // Children are written in list order through their own ToString; null entries in the
            // list are skipped here.
            for (int i = 0; i < content.Count; i++)
            {
                if (content[i] != null)
                {
                    xml += content[i].ToString();
                }
            }

            // Raw signatureline XML follows the typed children, so on output it comes after them
            // even if it sat between them in the source.
            if (extensionXml != null)
            {
                xml += extensionXml;
            }

            // An explicit end tag is always written, even with no children, so an empty shape
            // comes out as a start and end tag pair.
            xml += "</vml:shape>";

            return xml;
        }

        /// <summary>
        /// Type reference. Reference to a custom shape's shape type.
        /// </summary>
        public string TypeReference
        {
            get
            {
                return typeReference;
            }
            // Written by ToString as the type attribute after escaping; setting null removes it.
            set
            {
                typeReference = value;
            }
        }

        /// <summary>
        /// Shape edge coordinate information.
        /// </summary>
        public string EdgePath
        {
            get
            {
                return edgePath;
            }
            // Written as the path attribute; this string is separate from any ShapePath child kept
            // in Content.
            set
            {
                edgePath = value;
            }
        }

        /// <summary>
        /// Whether shape is allowed in a table cell.
        /// </summary>
        public bool AllowInCell
        {
            get
            {
                return allowInCell;
            }
            // Setting true makes ToString write allowincell="t"; false writes nothing.
            set
            {
                allowInCell = value;
            }
        }

        /// <summary>
        /// Whether shape is allowed to overlap.
        /// </summary>
        public bool AllowOverlap
        {
            get
            {
                return allowOverlap;
            }
            // Setting true makes ToString write allowoverlap="t".
            set
            {
                allowOverlap = value;
            }
        }

        /// <summary>
        /// A string containing alternate text that should be displayed in addition to the picture.
        /// </summary>
        public string AlternateText
        {
            get
            {
                return alternateTextValue;
            }
            // Null omits the alt attribute; special characters are escaped only when written, not
            // when set.
            set
            {
                alternateTextValue = value;
            }
        }

        /// <summary>
        /// Bottom border color.
        /// </summary>
        public string BottomBorderColor
        {
            get
            {
                return bottomBorderColorValue;
            }
            // Kept as raw text with no colour check and written back as borderbottomcolor; the
            // other three border colours behave the same way.
            set
            {
                bottomBorderColorValue = value;
            }
        }

        /// <summary>
        /// Left border color.
        /// </summary>
        public string LeftBorderColor
        {
            get
            {
                return leftBorderColorValue;
            }
            set
            {
                leftBorderColorValue = value;
            }
        }

        /// <summary>
        /// Right border color.
        /// </summary>
        public string RightBorderColor
        {
            get
            {
                return rightBorderColorValue;
            }
            set
            {
                rightBorderColorValue = value;
            }
        }

        /// <summary>
        /// Top border color.
        /// </summary>
        public string TopBorderColor
        {
            get
            {
                return topBorderColorValue;
            }
            set
            {
                topBorderColorValue = value;
            }
        }

        /// <summary>
        /// Whether shape is a graphical bullet.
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
        /// Whether the shape has a button press behavior, which can run custom scripts.
        /// </summary>
        public bool EnableButtonPressBehavior
        {
            get
            {
                return enableButtonPressBehavior;
            }
            // Setting true makes ToString write button="t".
            set
            {
                enableButtonPressBehavior = value;
            }
        }

        /// <summary>
        /// Specifies how the shape shall be treated when the output device has black and white display capabilities.
        /// </summary>
        public BlackWhiteMode BlackWhiteMode
        {
            get
            {
                return blackWhiteModeValue;
            }
            // Setting None removes bwmode from the output.
            set
            {
                blackWhiteModeValue = value;
            }
        }

        /// <summary>
        /// Similar to BlackWhiteMode, but adds the gray color to the fill color options.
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
        /// Similar to BlackWhiteMode, but this attribute also sets other shape attributes, such as colors and values, to their pure values.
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
        /// Picture color to the fill in.
        /// </summary>
        public string ChromaKey
        {
            get
            {
                return chromaKeyValue;
            }
            // Kept as text and written back as chromakey unchanged apart from escaping.
            set
            {
                chromaKeyValue = value;
            }
        }

        /// <summary>
        /// Css style properties to apply to the shape.
        /// </summary>
        public string CssReference
        {
            get
            {
                return cssReferenceValue;
            }
            // Written as the cssText attribute; it is not parsed into Style.
            set
            {
                cssReferenceValue = value;
            }
        }

        /// <summary>
        /// Whether overlapping shapes can be clipped.
        /// </summary>
        public bool EnableClipping
        {
            get
            {
                return enableClippingValue;
            }
            // Written as clip="t" when true.
            set
            {
                enableClippingValue = value;
            }
        }

        /// <summary>
        /// Whether the shape will be constrained to the extent of the wrapping polygon after being recalculated.
        /// </summary>
        public bool ClipToWrap
        {
            get
            {
                return clipToWrap;
            }
            set
            {
                clipToWrap = value;
            }
        }

        /// <summary>
        /// Shape connector routing style type.
        /// </summary>
        public ConnectorType ConnectorType
        {
            get
            {
                return connectorTypeValue;
            }
            // Setting None keeps connectortype out of the output.
            set
            {
                connectorTypeValue = value;
            }
        }
        
        /// <summary>
        /// Coordinate origin of the shape. While coordsize is the scale of the shape, coordorigin is used to translate the origin.
        /// </summary>
        public string CoordinateSpaceOrigin
        {
            get
            {
                return coordinateSpaceOriginValue;
            }
            // Kept as text, not split into numbers, and written back as coordorigin unchanged
            // apart from escaping; CoordinateSpaceSize works the same way with coordsize.
            set
            {
                coordinateSpaceOriginValue = value;
            }
        }

        /// <summary>
        /// Coordinate size of the shape.
        /// </summary>
        public string CoordinateSpaceSize
        {
            get
            {
                return coordinateSpaceSizeValue;
            }
            set
            {
                coordinateSpaceSizeValue = value;
            }
        }

        /// <summary>
        /// Unique Diagram layout ID.
        /// </summary>
        public int DiagramNodeLayoutID
        {
            get
            {
                return diagramNodeLayoutID;
            }
            // Any value below 0 drops dgmlayout from the output; -1 is the unset default.
            set
            {
                diagramNodeLayoutID = value;
            }
        }

        /// <summary>
        /// GUI of the master layout used for the most recent update of a Diagram.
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
        /// GUI uniquely identifying this instance of a diagram node. 
        /// </summary>
        public int DiagramNodeID
        {
            get
            {
                return diagramNodeID;
            }
            // Any value below 0 drops dgmnodekind from the output; -1 is the unset default.
            set
            {
                diagramNodeID = value;
            }
        }

        /// <summary>
        /// Whether double click notification is enabled for the shape.
        /// </summary>
        public bool EnableDoubleClickNotification
        {
            get
            {
                return enableDoubleClickNotificationValue;
            }
            set
            {
                enableDoubleClickNotificationValue = value;
            }
        }

        /// <summary>
        /// Fill color.
        /// </summary>
        public string FillColor
        {
            get
            {
                return fillColorValue;
            }
            set
            {
                fillColorValue = value;
            }
        }

        /// <summary>
        /// Whether object is filled.
        /// </summary>
        public bool IsFilled
        {
            get
            {
                return isFilled;
            }
            // Setting false adds filled="f"; setting true removes the attribute, since true is the
            // default.
            set
            {
                isFilled = value;
            }
        }

        /// <summary>
        /// Whether dashed border line shall be retained when the shape is rendered as a horizontal rule.
        /// </summary>
        public bool ForceDash
        {
            get
            {
                return forceDashValue;
            }
            set
            {
                forceDashValue = value;
            }
        }

        /// <summary>
        /// Whether shape is a horizontal rule line.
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
        /// Horizontal rule alignment.
        /// </summary>
        public HorizontalAlignmentType HorizontalRuleAlignment
        {
            get
            {
                return horizontalRuleAlignment;
            }
            // Setting None omits hralign.
            set
            {
                horizontalRuleAlignment = value;
            }
        }

        /// <summary>
        /// Fragment identifier or full URI of a hyperlink.
        /// </summary>
        public string HyperlinkTarget
        {
            get
            {
                return hyperlinkTargetValue;
            }
            set
            {
                hyperlinkTargetValue = value;
            }
        }

        /// <summary>
        /// Whether to display horizontal rule 3d shading.
        /// </summary>
        public bool EnableHorizontalRule3DShading
        {
            get
            {
                return enableHorizontalRule3DShading;
            }
            // Mapped to the hrnoshade attribute both when reading and when writing.
            set
            {
                enableHorizontalRule3DShading = value;
            }
        }


        /// <summary>
        /// Horizontal rule length expressed as a percentage of container length.
        /// </summary>
        public double HorizontalRuleLengthPercentage
        {
            get
            {
                return horizontalRuleLengthPercentage;
            }
            // Values above -1 are written, so -0.5 still produces hrpct="-0.5"; -1 or less omits
            // hrpct.
            set
            {
                horizontalRuleLengthPercentage = value;
            }
        }

        /// <summary>
        /// Whether the horizontal rule appearance is independent of the hr element value.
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
        /// Shape identifier.
        /// </summary>
        public string ID
        {
            get
            {
                return idValue;
            }
            // Not checked for uniqueness here; written as id after escaping.
            set
            {
                idValue = value;
            }
        }

        /// <summary>
        /// Text insertion mode for shape.
        /// </summary>
        public InsetMode TextInsetMode
        {
            get
            {
                return textInsetMode;
            }
            // Setting None omits insetmode.
            set
            {
                textInsetMode = value;
            }
        }

        /// <summary>
        /// Whether the border insets are determined by the shape path.
        /// </summary>
        public bool InsetBorderFromPath
        {
            get
            {
                return insetBorderFromPath;
            }
            set
            {
                // Written as insetpen="t" when true.
                insetBorderFromPath = value;
            }
        }

        /// <summary>
        /// Whether shape is an embedded object.
        /// </summary>
        public bool IsEmbeddedObject
        {
            get
            {
                return isEmbeddedObject;
            }
            set
            {
                // Written as ole="t" when true.
                isEmbeddedObject = value;
            }
        }
        
        /// <summary>
        /// Whether shape is displayed as an icon.
        /// </summary>
        public bool DisplayEmbeddedObjectAsIcon
        {
            get
            {
                return displayEmbeddedObjectAsIcon;
            }
            set
            {
                // Written as oleicon="t" when true.
                displayEmbeddedObjectAsIcon = value;
            }
        }

        /// <summary>
        /// Whether editing handles are displayed for custom shapes.
        /// </summary>
        public bool HideShapeHandle
        {
            get
            {
                return hideShapeHandle;
            }
            set
            {
                // Mapped to the oh attribute both when reading and when writing.
                hideShapeHandle = value;
            }
        }
        
        /// <summary>
        /// Line/Fill transparency.
        /// </summary>
        public string Opacity
        {
            get
            {
                return opacityValue;
            }
            // Kept as text, so the value is written back as opacity exactly as set apart from
            // escaping.
            set
            {
                opacityValue = value;
            }
        }

        /// <summary>
        /// Whether the relative resize is a preferred resize.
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
        /// Whether the shape prints.
        /// </summary>
        public bool Print
        {
            get
            {
                return print;
            }
            // Default false; only true is written, as print="t".
            set
            {
                print = value;
            }
        }

        /// <summary>
        ///  Identifier for the shape's parent regroup object.
        /// </summary>
        public int RegroupID
        {
            get
            {
                return regroupID;
            }
            // Any value below 0 drops regroupid from the output.
            set
            {
                regroupID = value;
            }
        }

        /// <summary>
        /// Optional string ID value.
        /// </summary>
        public string OptionalStringID
        {
            get
            {
                return optionalStringID;
            }
            set
            {
                // Written as the spid attribute after escaping.
                optionalStringID = value;
            }
        }

        /// <summary>
        /// Optional numeric ID value.
        /// </summary>
        public double OptionalNumberID
        {
            get
            {
                return optionalNumberID;
            }
            set
            {
                // Stored as a double and written as spt with the invariant culture; -1 or less
                // omits it.
                optionalNumberID = value;
            }
        }

        /// <summary>
        /// Line color.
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
        /// Whether object has a border.
        /// </summary>
        public bool IsStroked
        {
            get
            {
                return isStroked;
            }
            set
            {
                // Setting false adds stroked="f"; setting true removes the attribute, since true
                // is the default.
                isStroked = value;
            }
        }

        /// <summary>
        /// Line width.
        /// </summary>
        public string StrokeWeight
        {
            get
            {
                return strokeWeight;
            }
            set
            {
                // Kept as text and written back as strokeweight unchanged apart from escaping.
                strokeWeight = value;
            }
        }

        /// <summary>
        /// Shape style.
        /// </summary>
        public ShapeStyle Style
        {
            get
            {
                return style;
            }
            set
            {
                // Stored by reference; null, or a style whose text is empty, writes no style
                // attribute, and Clone copies it through ShapeStyle.Clone.
                style = value;
            }
        }

        /// <summary>
        /// Fragment identifier or full URI of a hyperlink.
        /// </summary>
        public string Target
        {
            get
            {
                return targetValue;
            }
            set
            {
                // Written as the target attribute after escaping.
                targetValue = value;
            }
        }

        /// <summary>
        /// Shape title.
        /// </summary>
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                // Written as the title attribute after escaping.
                title = value;
            }
        }

        /// <summary>
        /// Whether the shape exists in master slide.
        /// </summary>
        public bool ExistsInMasterSlide
        {
            get
            {
                return existsInMasterSlide;
            }
            set
            {
                // Written as masterslideobject="t" when true.
                existsInMasterSlide = value;
            }
        }

        /// <summary>
        /// Whether to display script anchor.
        /// </summary>
        public bool HideScriptAnchor
        {
            get
            {
                return hideScriptAnchor;
            }
            set
            {
                // Mapped to the oscriptanchor attribute; written as "t" when true.
                hideScriptAnchor = value;
            }
        }

        /// <summary>
        /// Bounding polygon of the shape.
        /// </summary>
        public string BoundingPolygon
        {
            get
            {
                return boundingPolygon;
            }
            set
            {
                // Written as the wrapcoords attribute after escaping.
                boundingPolygon = value;
            }
        }

        /// <summary>
        /// Adjustment formula.
        /// </summary>
        public string AdjustmentParameters
        {
            get
            {
                return adjustmentParameters;
            }
            set
            {
                // Written last among the attributes, as adj, right after path.
                adjustmentParameters = value;
            }
        }

        /// <summary>
        /// Preprocessed information to speed-up rendering.
        /// </summary>
        public string GfxData
        {
            get
            {
                return gfxData;
            }
            set
            {
                // Carried as an opaque string and written back as gfxdata unchanged apart from
                // escaping.
                gfxData = value;
            }
        }

        /// <summary>
        /// Content.
        /// </summary>
        public IList<IShapeElement> Content
        {
            // There is no setter, so the list instance never changes, but its items can; any
            // IShapeElement added here is written by ToString, copied by Clone and reported by
            // GetContentElements.
            get
            {
                return content;
            }
        }

        /// <summary>
        /// Extension xml processed after content.
        /// </summary>
        public string ExtensionXml
        {
            get
            {
                return extensionXml;
            }
            // Appended verbatim after the children by ToString, without escaping or checking, so
            // it must already be well-formed XML to keep the output valid.
            set
            {
                extensionXml = value;
            }
        }
    }
}
