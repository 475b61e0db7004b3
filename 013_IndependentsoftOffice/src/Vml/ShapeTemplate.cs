/*
 * Reads, holds, copies and writes a VML shapetemplate element, which is a set of shape attributes
 * plus an ordered list of child elements. The internal constructor first pulls every attribute off
 * the reader's current element. It converts flag, enum and number strings and keeps field defaults
 * for absent or empty ones. It then walks the reader forward, building one object per recognised
 * child until the matching shapetemplate end tag, or an empty start tag, is reached. ToString
 * reverses this by emitting only the attributes that differ from their defaults, followed by each
 * child's own text. Clone makes a copy of every field, and GetContentElements flattens the
 * children into one list.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Defines a template that shape elements can inherit patterns from.
	/// </summary>
	public class ShapeTemplate : IVmlElement, IContentElement, IGroupElement
    {
        private bool allowInCell;
        private bool allowOverlap;
        /// <summary>
        /// The string fields keep the raw attribute text with no conversion or validation; null
        /// means the attribute was absent, and ToString then leaves it out.
        /// </summary>
        private string alternateText;
        private string bottomBorderColor;
        private string leftBorderColor;
        private string rightBorderColor;
        private string topBorderColor;
        private bool isGraphicalBullet;
        private bool enableButtonPressBehavior;
        /// <summary>
        /// The three black-and-white modes start at None, which ToString treats as unset and never
        /// writes.
        /// </summary>
        private BlackWhiteMode blackWhiteMode = BlackWhiteMode.None;
        private BlackWhiteMode normalBlackWhiteMode = BlackWhiteMode.None;
        private BlackWhiteMode pureBlackWhiteMode = BlackWhiteMode.None;
        private string chromaKey;
        private string cssReference;
        private bool enableClipping;
        private bool clipToWrap;
        /// <summary>
        /// None marks no connector type; Parse replaces it only from a non-empty attribute, and
        /// ToString writes connectortype only when the value is something else.
        /// </summary>
        private ConnectorType connectorType = ConnectorType.None;
        private string coordinateSpaceOrigin;
        private string coordinateSpaceSize;
        /// <summary>
        /// -1 marks the diagram ids as unset. Parse overwrites them only from a non-empty
        /// attribute, and ToString writes them only when they are greater than -1, so 0 is a real
        /// value that gets written.
        /// </summary>
        private int diagramNodeLayoutID = -1;
        private int diagramNodeRecentLayoutID = -1;
        private int diagramNodeID = -1;
        private bool enableDoubleClickNotification;
        private string fillColor;
        /// <summary>
        /// Filled and stroked default to true, unlike the other flags, so ToString writes them only
        /// when false, as f; a parsed value of true leaves no trace in the output because it equals
        /// the default.
        /// </summary>
        private bool isFilled = true;
        private bool forceDash;
        private bool isHorizontalRule;
        /// <summary>
        /// None keeps hralign out of the output until Parse or a caller sets a real alignment.
        /// </summary>
        private HorizontalAlignmentType horizontalRuleAlignment = HorizontalAlignmentType.None;
        /// <summary>
        /// -1 means no length. Any value above -1, including 0 or a fraction such as -0.5, is
        /// written back by ToString.
        /// </summary>
        private double horizontalRuleLengthPercentage = -1;
        /// <summary>
        /// None leaves insetmode unwritten; any other value is emitted through
        /// EnumFactory.GetInsetMode.
        /// </summary>
        private InsetMode textInsetMode = InsetMode.None;
        private string hyperlinkTarget;
        private bool enableHorizontalRule3DShading;
        private string id;
        private bool insetBorderFromPath;
        /// <summary>
        /// -1 means no regroup id; ToString writes regroupid for 0 and every positive value.
        /// </summary>
        private int regroupID = -1;
        private bool isEmbeddedObject;
        private bool displayEmbeddedObjectAsIcon;
        private bool hideShapeHandle;
        private string opacity;
        private string optionalStringID;
        /// <summary>
        /// A double with -1 as its unset marker, parsed and written with the invariant culture so
        /// the decimal point survives any machine locale.
        /// </summary>
        private double optionalNumberID = -1;
        private bool preferRelativeResize;
        private bool print;
        private string strokeColor;
        private bool isStroked = true;
        private string strokeWeight;
        /// <summary>
        /// Null until a non-empty style attribute is parsed or a caller assigns one; ToString and
        /// Clone both check for null before using it.
        /// </summary>
        private ShapeStyle style;
        private string target;
        private bool enableHorizontalRuleStandardDisplay;
        private string title;
        private bool existsInMasterSlide;
        private bool hideScriptAnchor;
        private string boundingPolygon;
        /// <summary>
        /// Held apart from content. At most one is kept, because a later complex child replaces an
        /// earlier one, and ToString writes it after all content items.
        /// </summary>
        private Complex complex;
        private string adjustmentParameters;
        private string edgePath;
        /// <summary>
        /// Created together with the object so it is never null. Content exposes no setter, so
        /// callers change the children by editing this same list instance.
        /// </summary>
        private IList<IShapeElement> content = new List<IShapeElement>();

        /// <summary>
        /// Initializes a new instance of the ShapeTemplate class.
        /// </summary>
        public ShapeTemplate()
	    {

	    }

		/// <summary>
		/// Builds the template from the reader held by p, which must be positioned on the
		/// shapetemplate start element. On return the reader sits on the closing tag, or on the
		/// start tag itself if that tag was empty.
		/// </summary>
		internal ShapeTemplate(ParseHelper p)
		{
			Parse(p);
		}

        /// <summary>
        /// Runs in two phases. Every attribute is read and converted first, and only then does the
        /// loop move the reader through the child nodes.
        /// </summary>
        private void Parse(ParseHelper p)
        {
            // The attributes are read here, before the loop below calls Read, because GetAttribute
            // only sees the element the reader is currently on. Once the reader moves to a child
            // node these values can no longer be reached.
            edgePath = p.reader.GetAttribute("path");
            adjustmentParameters = p.reader.GetAttribute("adj");
            alternateText = p.reader.GetAttribute("alt");
            // These lookups pass the office namespace URI, so an attribute with the same local
            // name but no namespace, or a different one, is not picked up.
            bottomBorderColor = p.reader.GetAttribute("borderbottomcolor", "urn:schemas-microsoft-com:office:office");
            leftBorderColor = p.reader.GetAttribute("borderleftcolor", "urn:schemas-microsoft-com:office:office");
            rightBorderColor = p.reader.GetAttribute("borderrightcolor", "urn:schemas-microsoft-com:office:office");
            topBorderColor = p.reader.GetAttribute("bordertopcolor", "urn:schemas-microsoft-com:office:office");
            chromaKey = p.reader.GetAttribute("chromakey");
            cssReference = p.reader.GetAttribute("cssref");
            coordinateSpaceOrigin = p.reader.GetAttribute("coordorigin");
            coordinateSpaceSize = p.reader.GetAttribute("coordsize");
            fillColor = p.reader.GetAttribute("fillcolor");
            hyperlinkTarget = p.reader.GetAttribute("o_href");
            id = p.reader.GetAttribute("o_spid");
            opacity = p.reader.GetAttribute("opacity");
            optionalStringID = p.reader.GetAttribute("oleid", "urn:schemas-microsoft-com:office:office");
            strokeColor = p.reader.GetAttribute("strokecolor");
            strokeWeight = p.reader.GetAttribute("strokeweight");
            target = p.reader.GetAttribute("target");
            title = p.reader.GetAttribute("title");
            boundingPolygon = p.reader.GetAttribute("bwpolygon");

            // These locals shadow the fields of the same names and hold the raw strings. The
            // blocks below convert each one and assign it through the this. prefix, which is what
            // makes the assignment reach the field rather than the local.
            string allowInCell1 = p.reader.GetAttribute("allowincell", "urn:schemas-microsoft-com:office:office");
            string allowOverlap = p.reader.GetAttribute("allowoverlap", "urn:schemas-microsoft-com:office:office");
            string isGraphicalBullet = p.reader.GetAttribute("bullet", "urn:schemas-microsoft-com:office:office");
            string enableButtonPressBehavior = p.reader.GetAttribute("button", "urn:schemas-microsoft-com:office:office");
            string blackWhiteMode = p.reader.GetAttribute("cliptowrap", "urn:schemas-microsoft-com:office:office");
            string normalBlackWhiteMode = p.reader.GetAttribute("clip", "urn:schemas-microsoft-com:office:office");
            string pureBlackWhiteMode = p.reader.GetAttribute("blackwhite", "urn:schemas-microsoft-com:office:office");
            string enableClipping = p.reader.GetAttribute("enableclipping", "urn:schemas-microsoft-com:office:office");
            string clipToWrap = p.reader.GetAttribute("clipToWrap", "urn:schemas-microsoft-com:office:office");
            string connectorType = p.reader.GetAttribute("connectortype", "urn:schemas-microsoft-com:office:office");
            string diagramNodeLayoutID = p.reader.GetAttribute("dgmlayout", "urn:schemas-microsoft-com:office:office");
            string diagramNodeRecentLayoutID = p.reader.GetAttribute("dgmlayoutmru", "urn:schemas-microsoft-com:office:office");
            string diagramNodeID = p.reader.GetAttribute("dgmnodekind", "urn:schemas-microsoft-com:office:office");
            string enableDoubleClickNotification = p.reader.GetAttribute("dh", "urn:schemas-microsoft-com:office:office");
            // filled, insetpen, print, stroked and style are read without a namespace, like the
            // first group above, while the rest of this group pass the office namespace.
            string isFilled = p.reader.GetAttribute("filled");
            string forceDash = p.reader.GetAttribute("forcedash", "urn:schemas-microsoft-com:office:office");
            string isHorizontalRule = p.reader.GetAttribute("hr", "urn:schemas-microsoft-com:office:office");
            string horizontalRuleAlignment = p.reader.GetAttribute("hralign", "urn:schemas-microsoft-com:office:office");
            string enableHorizontalRule3DShading = p.reader.GetAttribute("hrshade", "urn:schemas-microsoft-com:office:office");
            string horizontalRuleLengthPercentage = p.reader.GetAttribute("hrpct", "urn:schemas-microsoft-com:office:office");
            string enableHorizontalRuleStandardDisplay = p.reader.GetAttribute("hrnoshade", "urn:schemas-microsoft-com:office:office");
            string textInsetMode = p.reader.GetAttribute("insetmode", "urn:schemas-microsoft-com:office:office");
            string insetBorderFromPath = p.reader.GetAttribute("insetpen");
            string isEmbeddedObject = p.reader.GetAttribute("isobullet", "urn:schemas-microsoft-com:office:office");
            string displayEmbeddedObjectAsIcon = p.reader.GetAttribute("isobutton", "urn:schemas-microsoft-com:office:office");
            string hideShapeHandle = p.reader.GetAttribute("hidehandles", "urn:schemas-microsoft-com:office:office");
            string preferRelativeResize = p.reader.GetAttribute("preferrelative", "urn:schemas-microsoft-com:office:office");
            string print = p.reader.GetAttribute("print");
            string regroupID = p.reader.GetAttribute("regroupid", "urn:schemas-microsoft-com:office:office");
            string optionalNumberID = p.reader.GetAttribute("oleidsv", "urn:schemas-microsoft-com:office:office");
            string isStroked = p.reader.GetAttribute("stroked");
            string existsInMasterSlide = p.reader.GetAttribute("userdrawn", "urn:schemas-microsoft-com:office:office");
            string hideScriptAnchor = p.reader.GetAttribute("userhidden", "urn:schemas-microsoft-com:office:office");
            string style = p.reader.GetAttribute("style");

            // Each conversion follows one pattern. A null (absent) or empty attribute leaves the
            // field at its declared default, so allowincell="" behaves exactly as if the attribute
            // were missing; otherwise the string is handed to the matching parser.
            if (allowInCell1 != null)
            {
                if (allowInCell1.Length > 0)
                {
                    // EnumFactory.ParseBoolean decides which spellings count as true; this method
                    // only guarantees it is never called with null or an empty string.
                    this.allowInCell = EnumFactory.ParseBoolean(allowInCell1);
                }
            }

            if (allowOverlap != null)
            {
                if (allowOverlap.Length > 0)
                {
                    this.allowOverlap = EnumFactory.ParseBoolean(allowOverlap);
                }
            }

            if (isGraphicalBullet != null)
            {
                if (isGraphicalBullet.Length > 0)
                {
                    this.isGraphicalBullet = EnumFactory.ParseBoolean(isGraphicalBullet);
                }
            }

            if (enableButtonPressBehavior != null)
            {
                if (enableButtonPressBehavior.Length > 0)
                {
                    this.enableButtonPressBehavior = EnumFactory.ParseBoolean(enableButtonPressBehavior);
                }
            }

            if (blackWhiteMode != null)
            {
                if (blackWhiteMode.Length > 0)
                {
                    // Enum values are parsed only when non-empty, so an empty attribute keeps None
                    // and ToString will then omit it.
                    this.blackWhiteMode = EnumFactory.ParseBlackWhiteMode(blackWhiteMode);
                }
            }

            if (normalBlackWhiteMode != null)
            {
                if (normalBlackWhiteMode.Length > 0)
                {
                    this.normalBlackWhiteMode = EnumFactory.ParseBlackWhiteMode(normalBlackWhiteMode);
                }
            }

            if (pureBlackWhiteMode != null)
            {
                if (pureBlackWhiteMode.Length > 0)
                {
                    this.pureBlackWhiteMode = EnumFactory.ParseBlackWhiteMode(pureBlackWhiteMode);
                }
            }

            if (enableClipping != null)
            {
                if (enableClipping.Length > 0)
                {
                    this.enableClipping = EnumFactory.ParseBoolean(enableClipping);
                }
            }

            if (clipToWrap != null)
            {
                if (clipToWrap.Length > 0)
                {
                    this.clipToWrap = EnumFactory.ParseBoolean(clipToWrap);
                }
            }

            if (connectorType != null)
            {
                if (connectorType.Length > 0)
                {
                    this.connectorType = EnumFactory.ParseConnectorType(connectorType);
                }
            }

            if (diagramNodeLayoutID != null)
            {
                if (diagramNodeLayoutID.Length > 0)
                {
                    // Int32.Parse throws FormatException for non-numeric text and
                    // OverflowException beyond the Int32 range, and either one ends the whole
                    // parse. For dgmlayout="3" the field becomes 3, and ToString writes it back
                    // because 3 > -1.
                    this.diagramNodeLayoutID = Int32.Parse(diagramNodeLayoutID);
                }
            }

            if (diagramNodeRecentLayoutID != null)
            {
                if (diagramNodeRecentLayoutID.Length > 0)
                {
                    this.diagramNodeRecentLayoutID = Int32.Parse(diagramNodeRecentLayoutID);
                }
            }

            if (diagramNodeID != null)
            {
                if (diagramNodeID.Length > 0)
                {
                    this.diagramNodeID = Int32.Parse(diagramNodeID);
                }
            }

            if (enableDoubleClickNotification != null)
            {
                if (enableDoubleClickNotification.Length > 0)
                {
                    this.enableDoubleClickNotification = EnumFactory.ParseBoolean(enableDoubleClickNotification);
                }
            }

            if (isFilled != null)
            {
                if (isFilled.Length > 0)
                {
                    // filled starts true, so only a value that ParseBoolean reads as false changes
                    // anything that ToString later writes.
                    this.isFilled = EnumFactory.ParseBoolean(isFilled);
                }
            }

            if (forceDash != null)
            {
                if (forceDash.Length > 0)
                {
                    this.forceDash = EnumFactory.ParseBoolean(forceDash);
                }
            }

            if (isHorizontalRule != null)
            {
                if (isHorizontalRule.Length > 0)
                {
                    this.isHorizontalRule = EnumFactory.ParseBoolean(isHorizontalRule);
                }
            }

            if (horizontalRuleAlignment != null)
            {
                if (horizontalRuleAlignment.Length > 0)
                {
                    this.horizontalRuleAlignment = EnumFactory.ParseHorizontalAlignmentType(horizontalRuleAlignment);
                }
            }

            if (enableHorizontalRule3DShading != null)
            {
                if (enableHorizontalRule3DShading.Length > 0)
                {
                    this.enableHorizontalRule3DShading = EnumFactory.ParseBoolean(enableHorizontalRule3DShading);
                }
            }

            if (horizontalRuleLengthPercentage != null)
            {
                if (horizontalRuleLengthPercentage.Length > 0)
                {
                    // Parsed with the invariant culture, so hrpct="50.5" gives 50.5 under any
                    // machine locale; ToString writes it back with the same culture, which keeps
                    // the round trip stable.
                    this.horizontalRuleLengthPercentage = Double.Parse(horizontalRuleLengthPercentage, CultureInfo.InvariantCulture);
                }
            }

            if (enableHorizontalRuleStandardDisplay != null)
            {
                if (enableHorizontalRuleStandardDisplay.Length > 0)
                {
                    this.enableHorizontalRuleStandardDisplay = EnumFactory.ParseBoolean(enableHorizontalRuleStandardDisplay);
                }
            }

            if (textInsetMode != null)
            {
                if (textInsetMode.Length > 0)
                {
                    this.textInsetMode = EnumFactory.ParseInsetMode(textInsetMode);
                }
            }

            if (insetBorderFromPath != null)
            {
                if (insetBorderFromPath.Length > 0)
                {
                    this.insetBorderFromPath = EnumFactory.ParseBoolean(insetBorderFromPath);
                }
            }

            if (isEmbeddedObject != null)
            {
                if (isEmbeddedObject.Length > 0)
                {
                    this.isEmbeddedObject = EnumFactory.ParseBoolean(isEmbeddedObject);
                }
            }

            if (displayEmbeddedObjectAsIcon != null)
            {
                if (displayEmbeddedObjectAsIcon.Length > 0)
                {
                    this.displayEmbeddedObjectAsIcon = EnumFactory.ParseBoolean(displayEmbeddedObjectAsIcon);
                }
            }

            if (hideShapeHandle != null)
            {
                if (hideShapeHandle.Length > 0)
                {
                    this.hideShapeHandle = EnumFactory.ParseBoolean(hideShapeHandle);
                }
            }

            if (preferRelativeResize != null)
            {
                if (preferRelativeResize.Length > 0)
                {
                    this.preferRelativeResize = EnumFactory.ParseBoolean(preferRelativeResize);
                }
            }

            if (print != null)
            {
                if (print.Length > 0)
                {
                    this.print = EnumFactory.ParseBoolean(print);
                }
            }

            if (regroupID != null)
            {
                if (regroupID.Length > 0)
                {
                    // A non-empty regroupid must be an integer or Int32.Parse throws. A parsed 0
                    // is kept and later written, since only values of -1 or below are treated as
                    // unset.
                    this.regroupID = Int32.Parse(regroupID);
                }
            }

            if (optionalNumberID != null)
            {
                if (optionalNumberID.Length > 0)
                {
                    // Same invariant-culture parse as hrpct. oleidsv="12" becomes 12.0, and
                    // ToString writes it back as 12.
                    this.optionalNumberID = Double.Parse(optionalNumberID, CultureInfo.InvariantCulture);
                }
            }

            if (isStroked != null)
            {
                if (isStroked.Length > 0)
                {
                    this.isStroked = EnumFactory.ParseBoolean(isStroked);
                }
            }

            if (existsInMasterSlide != null)
            {
                if (existsInMasterSlide.Length > 0)
                {
                    this.existsInMasterSlide = EnumFactory.ParseBoolean(existsInMasterSlide);
                }
            }

            if (hideScriptAnchor != null)
            {
                if (hideScriptAnchor.Length > 0)
                {
                    this.hideScriptAnchor = EnumFactory.ParseBoolean(hideScriptAnchor);
                }
            }

            if (style != null)
            {
                if (style.Length > 0)
                {
                    // The whole style string is handed to ShapeStyle. An empty style attribute
                    // leaves the field null rather than creating an empty style.
                    this.style = new ShapeStyle(style);
                }
            }

			// The first pass sees the shapetemplate start element itself, which matches none of
			// the child branches. If that tag is self-closing, the end check below breaks at once
			// and no children are read.
			while (true)
			{
                // Children are matched on local name and namespace URI together. Each recognised
                // one is built from p and appended to content in document order, duplicates
                // included. Unrecognised nodes match no branch and the reader simply advances, and
                // because Read moves one node at a time, recognised elements nested inside an
                // unrecognised one are still picked up.
                if (p.reader.IsStartElement() && p.reader.LocalName == "fill" && p.reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    // Each child constructor receives p and reads its own element from the shared
                    // reader, so where it leaves the reader decides where the next Read below
                    // starts.
                    Fill fill = new Fill(p);
                    content.Add(fill);
                }
                else if (p.reader.IsStartElement() && p.reader.LocalName == "f" && p.reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    FormulaSet formulaSet = new FormulaSet(p);
                    content.Add(formulaSet);
                }
                else if (p.reader.IsStartElement() && p.reader.LocalName == "h" && p.reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    HandleSet handleSet = new HandleSet(p);
                    content.Add(handleSet);
                }
                else if (p.reader.LocalName == "path" && p.reader.NamespaceURI == "urn:schemas-microsoft-com:vml" && p.reader.IsStartElement())
                {
                    ShapePath path = new ShapePath(p);
                    content.Add(path);
                }
                else if (p.reader.IsStartElement() && p.reader.LocalName == "stroke" && p.reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    Stroke stroke = new Stroke(p);
                    content.Add(stroke);
                }
                else if (p.reader.IsStartElement() && p.reader.LocalName == "shadow" && p.reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    Shadow shadow = new Shadow(p);
                    content.Add(shadow);
                }
                else if (p.reader.IsStartElement() && p.reader.LocalName == "textbox" && p.reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    TextBox textBox = new TextBox(p);
                    content.Add(textBox);
                }
                else if (p.reader.IsStartElement() && p.reader.LocalName == "textpath" && p.reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    TextPath textPath = new TextPath(p);
                    content.Add(textPath);
                }
                else if (p.reader.IsStartElement() && p.reader.LocalName == "imagedata" && p.reader.NamespaceURI == "urn:schemas-microsoft-com:vml")
                {
                    Image image = new Image(p);
                    content.Add(image);
                }
                else if (p.reader.IsStartElement() && p.reader.LocalName == "skew" && p.reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Skew skew = new Skew(p);
                    content.Add(skew);
                }
                else if (p.reader.IsStartElement() && p.reader.LocalName == "extrusion" && p.reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Extrusion extrusion = new Extrusion(p);
                    content.Add(extrusion);
                }
                else if (p.reader.IsStartElement() && p.reader.LocalName == "callout" && p.reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Callout callout = new Callout(p);
                    content.Add(callout);
                }
                else if (p.reader.IsStartElement() && p.reader.LocalName == "ClientData" && p.reader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
                {
                    ClientData clientData = new ClientData(p);
                    content.Add(clientData);
                }
                else if (p.reader.IsStartElement() && p.reader.LocalName == "lock" && p.reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    Lock lock1 = new Lock(p);
                    content.Add(lock1);
                }
                else if (p.reader.IsStartElement() && p.reader.LocalName == "wrap" && p.reader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    Wrap wrap = new Wrap(p);
                    content.Add(wrap);
                }
                else if (p.reader.IsStartElement() && p.reader.LocalName == "bordertop" && p.reader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    TopBorder topBorder = new TopBorder(p);
                    content.Add(topBorder);
                }
                else if (p.reader.IsStartElement() && p.reader.LocalName == "borderbottom" && p.reader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    BottomBorder bottomBorder = new BottomBorder(p);
                    content.Add(bottomBorder);
                }
                else if (p.reader.IsStartElement() && p.reader.LocalName == "borderright" && p.reader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    RightBorder rightBorder = new RightBorder(p);
                    content.Add(rightBorder);
                }
                else if (p.reader.IsStartElement() && p.reader.LocalName == "borderleft" && p.reader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    LeftBorder leftBorder = new LeftBorder(p);
                    content.Add(leftBorder);
                }
                else if (p.reader.IsStartElement() && p.reader.LocalName == "complex" && p.reader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    // Stored in its own field instead of content, so a second complex element
                    // replaces the first. It is not returned by GetContentElements either.
                    complex = new Complex(p);
                }
                else if (p.reader.IsStartElement() && p.reader.LocalName == "anchorlock" && p.reader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
                {
                    AnchorLock anchorLock = new AnchorLock();
                    content.Add(anchorLock);
                }
                
                // The loop ends only on a shapetemplate node in the vml namespace that is an end
                // tag or an empty element. This check runs after the child branches, so on the
                // closing tag no branch matches and the method returns without calling Read,
                // leaving the reader on that tag for the caller.
                if (p.reader.LocalName == "shapetemplate" && p.reader.NamespaceURI == "urn:schemas-microsoft-com:vml" && (p.reader.NodeType == XmlNodeType.EndElement || p.reader.IsEmptyElement))
                {
                    break;
                }
				
				// Advances exactly one node from wherever the current position is, including any
				// position a child constructor above moved to.
				p.reader.Read();
			}
		}

        /// <summary>
        /// Returns a new list on each call, holding every direct child followed immediately by
        /// whatever that child's own GetContentElements returns, in content order. For content
        /// [Fill, TextBox] where TextBox reports [A, B], the result is [Fill, TextBox, A, B].
        /// complex is not in content, so it never appears here.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            IList<IContentElement> elements = new List<IContentElement>();

            // The loop variable shadows the content field, so inside the loop content means the
            // current child, not the list.
            foreach ( IShapeElement content in this.content)
            {
                // Only the new list is changed; this.content stays untouched. The entries are the
                // same objects as the children, not copies, so changes made through them show up
                // in this template.
                elements.Add(content);

                foreach (IContentElement child in content.GetContentElements())
                {
                    elements.Add(child);
                }
            }

            return elements;
        }

        /// <summary>
        /// Deep copy.
        /// </summary>
        /// <returns>Copy.</returns>
		public ShapeTemplate Clone()
		{
			// Starts from the public constructor, so the copy gets its own empty content list and
			// the declared defaults, and every field is then overwritten. Strings and value-type
			// fields are assigned directly, which is enough because strings are immutable. Content
			// items, complex and style go through their own Clone methods rather than being shared
			// by reference.
			ShapeTemplate copy = new ShapeTemplate();
            copy.allowInCell = this.allowInCell;
            copy.allowOverlap = this.allowOverlap;
            copy.alternateText = this.alternateText;
            copy.blackWhiteMode = this.blackWhiteMode;
            copy.bottomBorderColor = this.bottomBorderColor;
            copy.boundingPolygon = this.boundingPolygon;
            copy.chromaKey = this.chromaKey;

            copy.connectorType = this.connectorType;
            
            foreach (IShapeElement item in this.content)
            {
                // Each child is cloned in list order, keeping the sequence that ToString relies
                // on. Clone is called on every entry, so entries in content must be non-null here.
                copy.content.Add(item.Clone());
            }

            copy.coordinateSpaceOrigin = this.coordinateSpaceOrigin;
            copy.coordinateSpaceSize = this.coordinateSpaceSize;
            copy.cssReference = this.cssReference;
            copy.diagramNodeID = this.diagramNodeID;
            copy.diagramNodeLayoutID = this.diagramNodeLayoutID;
            copy.diagramNodeRecentLayoutID = this.diagramNodeRecentLayoutID;
            copy.hideScriptAnchor = this.hideScriptAnchor;
            copy.enableButtonPressBehavior = this.enableButtonPressBehavior;
            copy.clipToWrap = this.clipToWrap;
            copy.enableClipping = this.enableClipping;
            copy.enableDoubleClickNotification = this.enableDoubleClickNotification;
            copy.enableHorizontalRule3DShading = this.enableHorizontalRule3DShading;
            copy.enableHorizontalRuleStandardDisplay = this.enableHorizontalRuleStandardDisplay;
            copy.existsInMasterSlide = this.existsInMasterSlide;
            copy.fillColor = this.fillColor;
            copy.forceDash = this.forceDash;
            copy.horizontalRuleAlignment = this.horizontalRuleAlignment;
            copy.horizontalRuleLengthPercentage = this.horizontalRuleLengthPercentage;
            copy.hyperlinkTarget = this.hyperlinkTarget;
            copy.id = this.id;
            copy.insetBorderFromPath = this.insetBorderFromPath;
            copy.textInsetMode = this.textInsetMode;
            copy.isEmbeddedObject = this.isEmbeddedObject;
            copy.displayEmbeddedObjectAsIcon = this.displayEmbeddedObjectAsIcon;
            copy.isFilled = this.isFilled;
            copy.isGraphicalBullet = this.isGraphicalBullet;
            copy.isHorizontalRule = this.isHorizontalRule;
            copy.isStroked = this.isStroked;
            copy.leftBorderColor = this.leftBorderColor;
            copy.normalBlackWhiteMode = this.normalBlackWhiteMode;
            copy.opacity = this.opacity;
            copy.optionalNumberID = this.optionalNumberID;
            copy.preferRelativeResize = this.preferRelativeResize;
            copy.print = this.print;
            copy.pureBlackWhiteMode = this.pureBlackWhiteMode;
            copy.regroupID = this.regroupID;
            copy.optionalStringID = this.optionalStringID;
            
            // complex and style may be null, and the guards then leave the copy's field null
            // instead of calling Clone on a null reference.
            if (this.complex != null)
            {
                copy.complex = this.complex.Clone();
            }

            copy.hideShapeHandle = this.hideShapeHandle;
            copy.rightBorderColor = this.rightBorderColor;
            copy.strokeColor = this.strokeColor;

            if (this.style != null)
            {
                copy.style = this.style.Clone();
            }

            copy.strokeWeight = this.strokeWeight;
            copy.target = this.target;
            copy.title = this.title;
            copy.topBorderColor = this.topBorderColor;
            copy.adjustmentParameters = this.adjustmentParameters;
            copy.edgePath = this.edgePath;            
            
			return copy;
		}

        /// <summary>
        /// Both explicit interface Clone methods forward to the public Clone, so a copy made
        /// through IGroupElement or IVmlElement is the same full copy, just typed as the interface.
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
        /// Returns a string that represents the current ShapeTemplate.
        /// </summary>
        /// <returns>A string that represents the current ShapeTemplate.</returns>
        public override string ToString()
        {
            // Builds the element as text: attributes first in a fixed order, then the children,
            // always with an explicit closing tag. A template with nothing set therefore gives
            // <shapetemplate></shapetemplate>.
            string xml = "" ;

            string attributes = ""; 

            // Free-text attributes are written only when non-null and pass through
            // XmlTools.EncodeXmlString before being placed inside double quotes. An empty string
            // is non-null, so it still produces an attribute such as alt="".
            if (alternateText != null)
            {
                attributes = attributes + " alt=\"" + XmlTools.EncodeXmlString(alternateText) + "\"";
            }

            if (bottomBorderColor != null)
            {
                attributes = attributes + " borderbottomcolor=\"" + XmlTools.EncodeXmlString(bottomBorderColor) + "\"";
            }

            if (leftBorderColor != null)
            {
                attributes = attributes + " borderleftcolor=\"" + XmlTools.EncodeXmlString(leftBorderColor) + "\"";
            }

            if (rightBorderColor != null)
            {
                attributes = attributes + " borderrightcolor=\"" + XmlTools.EncodeXmlString(rightBorderColor) + "\"";
            }

            if (topBorderColor != null)
            {
                attributes = attributes + " bordertopcolor=\"" + XmlTools.EncodeXmlString(topBorderColor) + "\"";
            }

            if (chromaKey != null)
            {
                attributes = attributes + " chromakey=\"" + XmlTools.EncodeXmlString(chromaKey) + "\"";
            }

            if (cssReference != null)
            {
                attributes = attributes + " cssref=\"" + XmlTools.EncodeXmlString(cssReference) + "\"";
            }

            if (coordinateSpaceOrigin != null)
            {
                attributes = attributes + " coordorigin=\"" + XmlTools.EncodeXmlString(coordinateSpaceOrigin) + "\"";
            }

            if (coordinateSpaceSize != null)
            {
                attributes = attributes + " coordsize=\"" + XmlTools.EncodeXmlString(coordinateSpaceSize) + "\"";
            }

            if (fillColor != null)
            {
                attributes = attributes + " fillcolor=\"" + XmlTools.EncodeXmlString(fillColor) + "\"";
            }

            if (hyperlinkTarget != null)
            {
                attributes = attributes + " o_href=\"" + XmlTools.EncodeXmlString(hyperlinkTarget) + "\"";
            }

            if (id != null)
            {
                attributes = attributes + " o_spid=\"" + XmlTools.EncodeXmlString(id) + "\"";
            }

            if (opacity != null)
            {
                attributes = attributes + " opacity=\"" + XmlTools.EncodeXmlString(opacity) + "\"";
            }

            if (optionalStringID != null)
            {
                attributes = attributes + " oleid=\"" + XmlTools.EncodeXmlString(optionalStringID) + "\"";
            }

            if (strokeColor != null)
            {
                attributes = attributes + " strokecolor=\"" + XmlTools.EncodeXmlString(strokeColor) + "\"";
            }

            if (strokeWeight != null)
            {
                attributes = attributes + " strokeweight=\"" + XmlTools.EncodeXmlString(strokeWeight) + "\"";
            }

            // Style is written exactly as its ToString returns it, and only when that text is
            // non-empty, so a ShapeStyle that holds nothing adds no attribute.
            if (style != null && style.ToString().Length > 0)
            {
                attributes = attributes + " style=\"" + style.ToString() + "\"";
            }

            if (target != null)
            {
                attributes = attributes + " target=\"" + XmlTools.EncodeXmlString(target) + "\"";
            }

            if (title != null)
            {
                attributes = attributes + " title=\"" + XmlTools.EncodeXmlString(title) + "\"";
            }

            if (boundingPolygon != null)
            {
                attributes = attributes + " bwpolygon=\"" + XmlTools.EncodeXmlString(boundingPolygon) + "\"";
            }

            // Flags that default to false are written only when true, always as the letter t.
            // Writing nothing for false matches Parse, which keeps the false default when the
            // attribute is absent.
            if(this.allowInCell == true) 
	        { 	
	            attributes = attributes + " allowincell=\"t\"";
	        }
	        
            if(this.allowOverlap == true) 
	        { 	
	            attributes = attributes + " allowoverlap=\"t\"";
	        }
	        
            if(this.isGraphicalBullet == true) 
	        { 	
	            attributes = attributes + " bullet=\"t\"";
	        }
	        
            if(this.enableButtonPressBehavior == true) 
	        { 	
	            attributes = attributes + " button=\"t\"";
	        }
	        
            // Enum attributes are written only when the value is not None, using the EnumFactory
            // string for that value.
            if(this.blackWhiteMode != BlackWhiteMode.None) 
	        { 	
	            attributes = attributes + " cliptowrap=\"" + EnumFactory.GetBlackWhiteMode(blackWhiteMode) + "\""; 
	        }
	        
            if(this.normalBlackWhiteMode != BlackWhiteMode.None) 
	        { 	
	            attributes = attributes + " clip=\"" + EnumFactory.GetBlackWhiteMode(normalBlackWhiteMode) + "\""; 
	        } 
	        
            if(this.pureBlackWhiteMode != BlackWhiteMode.None) 
	        { 	
	            attributes = attributes + " blackwhite=\"" + EnumFactory.GetBlackWhiteMode(pureBlackWhiteMode) + "\""; 
	        }
	        
            if(this.enableClipping == true) 
	        { 	
	            attributes = attributes + " enableclipping=\"t\"";
	        }
	        
            if(this.clipToWrap == true) 
	        { 	
	            attributes = attributes + " clipToWrap=\"t\"";
	        }
	        
            if(this.connectorType != ConnectorType.None) 
	        { 	
	            attributes = attributes + " connectortype=\"" + EnumFactory.GetConnectorType(connectorType) + "\""; 
	        }
	        
            // Integer ids use -1 as unset. The > -1 test writes 0 and every positive id, so a
            // value of 0 gives dgmlayout="0", while -1 and any other negative value are left out.
            if(this.diagramNodeLayoutID > -1) 
	        { 	
	            attributes = attributes + " dgmlayout=\"" + diagramNodeLayoutID.ToString() + "\""; 
	        }
	        
            if(this.diagramNodeRecentLayoutID > -1) 
	        { 	
	            attributes = attributes + " dgmlayoutmru=\"" + diagramNodeRecentLayoutID.ToString() + "\""; 
	        }
	        
            if(this.diagramNodeID > -1) 
	        { 	
	            attributes = attributes + " dgmnodekind=\"" + diagramNodeID.ToString() + "\""; 
	        }
	        
            if(this.enableDoubleClickNotification == true) 
	        { 	
	            attributes = attributes + " dh=\"t\"";
	        }
	        
            if(this.forceDash == true) 
	        { 	
	            attributes = attributes + " forcedash=\"t\"";
	        }
	        
            if(this.isHorizontalRule == true) 
	        { 	
	            attributes = attributes + " hr=\"t\"";
	        }
	        
            if(this.horizontalRuleAlignment != HorizontalAlignmentType.None) 
	        { 	
	            attributes = attributes + " hralign=\"" + EnumFactory.GetHorizontalAlignmentType(horizontalRuleAlignment) + "\""; 
	        }

            if (this.enableHorizontalRule3DShading == true) 
	        { 	
	            attributes = attributes + " hrshade=\"t\"";
	        }

            // Written with the invariant culture, so 50.5 comes out as 50.5 and never with a
            // comma. A value such as -0.5 passes the > -1 test and is written too.
            if (horizontalRuleLengthPercentage > -1)
            {
                attributes = attributes + " hrpct=\"" + horizontalRuleLengthPercentage.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (this.enableHorizontalRuleStandardDisplay == true) 
	        { 	
	            attributes = attributes + " hrnoshade=\"t\"";
	        }
	        
            if(this.textInsetMode != InsetMode.None) 
	        { 	
	            attributes = attributes + " insetmode=\"" + EnumFactory.GetInsetMode(textInsetMode) + "\""; 
	        }
	        
            if(this.insetBorderFromPath == true) 
	        { 	
	            attributes = attributes + " insetpen=\"t\"";
	        }
	        
            if(this.isEmbeddedObject == true) 
	        { 	
	            attributes = attributes + " isobullet=\"t\"";
	        }
	        
            if(this.displayEmbeddedObjectAsIcon == true) 
	        { 	
	            attributes = attributes + " isobutton=\"t\"";
	        }
	        
            if(this.hideShapeHandle == true) 
	        { 	
	            attributes = attributes + " hidehandles=\"t\"";
	        }
	        
            if(this.preferRelativeResize == true) 
	        { 	
	            attributes = attributes + " preferrelative=\"t\"";
	        }
	        
            if(this.print == true) 
	        { 	
	            attributes = attributes + " print=\"t\"";
	        }
	        
            if(this.regroupID > -1) 
	        { 	
	            attributes = attributes + " regroupid=\"" + regroupID.ToString() + "\""; 
	        }

            // Same rule as hrpct: the invariant culture for the text, and any value above -1 is
            // written, so 0 gives oleidsv="0".
            if (optionalNumberID > -1)
            {
                attributes = attributes + " oleidsv=\"" + optionalNumberID.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (this.existsInMasterSlide == true) 
	        { 	
	            attributes = attributes + " userdrawn=\"t\"";
	        }
	        	        
            if(this.hideScriptAnchor == true) 
	        { 	
	            attributes = attributes + " userhidden=\"t\"";
	        }

            if (adjustmentParameters != null)
            {
                attributes = attributes + " adj=\"" + XmlTools.EncodeXmlString(adjustmentParameters) + "\"";
            }

            if (edgePath != null)
            {
                attributes = attributes + " path=\"" + XmlTools.EncodeXmlString(edgePath) + "\"";
            }

            // filled and stroked default to true, so they are written only when false, as f. True
            // needs no attribute because Parse starts both fields at true.
            if(this.isFilled == false) 
	        { 	
	            attributes = attributes + " filled=\"f\"";
	        }

            if(this.isStroked == false) 
	        { 	
	            attributes = attributes + " stroked=\"f\"";
	        } 

            string xmlElements = "";

            // Children are emitted in list order through their own ToString, and null entries are
            // skipped here; the loop variable again shadows the content field.
            foreach (IShapeElement content in this.content)
            {
                if (content != null)
                {
                    xmlElements += content.ToString(); 
                }
            }

            // complex always comes after all content children, whatever its position was in the
            // parsed XML.
            if (complex != null)
            {
                xmlElements += complex.ToString();
            }

            // Every attribute fragment above starts with its own leading space, so joining them
            // straight after the element name gives spaced output, for example <shapetemplate
            // fillcolor="red" hr="t"> followed by the children and the closing tag.
            xml += "<shapetemplate" + attributes + ">" + xmlElements + "</shapetemplate>";

            return xml;
        }

        /// <summary>
	    /// Specifies a set of sub-paths that shall describe the path around the edge of the shape.
        /// </summary>
        public string EdgePath
        {
            get { return edgePath; }
            // Stored as given with no checks; null removes the path attribute from ToString
            // output.
            set { edgePath = value; }
        }

        /// <summary>
        /// Local definition of shape adjustment values.
        /// </summary>
        public string AdjustmentParameters
        {
            get { return adjustmentParameters; }
            set { adjustmentParameters = value; }
        }

        /// <summary>
        /// Whether to allow the objects to overlap table cells.
        /// </summary>
        public bool AllowInCell
        {
            get { return allowInCell; }
            // Only true reaches the output, as allowincell="t"; false and absent look the same.
            set { allowInCell = value; }
        }

        /// <summary>
        /// Whether to allow the objects to overlap each other.
        /// </summary>
        public bool AllowOverlap
        {
            get { return allowOverlap; }
            set { allowOverlap = value; }
        }

        /// <summary>
        /// Alternate text for the shape.
        /// </summary>
        public string AlternateText
        {
            get { return alternateText; }
            set { alternateText = value; }
        }

        /// <summary>
        /// Color used for the bottom border.
        /// </summary>
        public string BottomBorderColor
        {
            get { return bottomBorderColor; }
            set { bottomBorderColor = value; }
        }

        /// <summary>
        /// Color used for the left border.
        /// </summary>
        public string LeftBorderColor
        {
            get { return leftBorderColor; }
            set { leftBorderColor = value; }
        }

        /// <summary>
        /// Color used for the right border.
        /// </summary>
        public string RightBorderColor
        {
            get { return rightBorderColor; }
            set { rightBorderColor = value; }
        }

        /// <summary>
        /// Color used for the top border.
        /// </summary>
        public string TopBorderColor
        {
            get { return topBorderColor; }
            set { topBorderColor = value; }
        }

        /// <summary>
        /// Whether the shape is a bullet.
        /// </summary>
        public bool IsGraphicalBullet
        {
            get { return isGraphicalBullet; }
            set { isGraphicalBullet = value; }
        }

        /// <summary>
        /// Whether objects have button press behavior when clicked.
        /// </summary>
        public bool EnableButtonPressBehavior
        {
            get { return enableButtonPressBehavior; }
            set { enableButtonPressBehavior = value; }
        }

        /// <summary>
        /// Specifies how to show image when viewed in black and white mode.
        /// </summary>
        public BlackWhiteMode BlackWhiteMode
        {
            get { return blackWhiteMode; }
            // None is the unset value and is never written by ToString; any other value is emitted
            // through EnumFactory.GetBlackWhiteMode.
            set { blackWhiteMode = value; }
        }

        /// <summary>
        /// How to show image when viewed in black and white mode (document grayscale option is checked).
        /// </summary>
        public BlackWhiteMode NormalBlackWhiteMode
        {
            get { return normalBlackWhiteMode; }
            set { normalBlackWhiteMode = value; }
        }

        /// <summary>
        /// How to show image when viewed in black and white mode (document black white option is checked).
        /// </summary>
        public BlackWhiteMode PureBlackWhiteMode
        {
            get { return pureBlackWhiteMode; }
            set { pureBlackWhiteMode = value; }
        }

        /// <summary>
        /// Chroma key used in chroma key conversion.
        /// </summary>
        public string ChromaKey
        {
            get { return chromaKey; }
            set { chromaKey = value; }
        }

        /// <summary>
        /// CSS class name for the shape.
        /// </summary>
        public string CssReference
        {
            get { return cssReference; }
            set { cssReference = value; }
        }

        /// <summary>
        /// Whether clipping is enabled on the image.
        /// </summary>
        public bool EnableClipping
        {
            get { return enableClipping; }
            set { enableClipping = value; }
        }

        /// <summary>
        /// Whether text wraps to the borders of the shape if overlap is disabled between floating WordArt and other anchored objects.
        /// </summary>
        public bool ClipToWrap
        {
            get { return clipToWrap; }
            set { clipToWrap = value; }
        }

        /// <summary>
        /// Type of connector to use when connecting two shapes together.
        /// </summary>
        public ConnectorType ConnectorType
        {
            get { return connectorType; }
            // Leave this at None to keep connectortype out of the output.
            set { connectorType = value; }
        }

        /// <summary>
        /// Top-left corner of the internal coordinate system used by the vector and child elements.
        /// </summary>
        public string CoordinateSpaceOrigin
        {
            // Kept as raw text; nothing in this class parses or checks it, and ToString only
            // XML-encodes it.
            get { return coordinateSpaceOrigin; }
            set { coordinateSpaceOrigin = value; }
        }

        /// <summary>
        /// Width and height of the internal coordinate system used by the vector and child elements.
        /// </summary>
        public string CoordinateSpaceSize
        {
            get { return coordinateSpaceSize; }
            set { coordinateSpaceSize = value; }
        }

        /// <summary>
        /// Indicates the layout the diagram node is currently using while its cursor is hovering over the node.
        /// </summary>
        public int DiagramNodeLayoutID
        {
            get { return diagramNodeLayoutID; }
            // Set -1, or any negative number, to leave dgmlayout out of the output; 0 and above
            // are written.
            set { diagramNodeLayoutID = value; }
        }

        /// <summary>
        /// Current layout the diagram node is using.
        /// </summary>
        public int DiagramNodeRecentLayoutID
        {
            get { return diagramNodeRecentLayoutID; }
            // Same -1 unset rule as DiagramNodeLayoutID; only values above -1 are written as
            // dgmlayoutmru.
            set { diagramNodeRecentLayoutID = value; }
        }

        /// <summary>
        /// Diagram node ID.
        /// </summary>
        public int DiagramNodeID
        {
            get { return diagramNodeID; }
            // Same -1 unset rule; only values above -1 are written as dgmnodekind.
            set { diagramNodeID = value; }
        }

        /// <summary>
        /// Whether user must double-click before shape reacts.
        /// </summary>
        public bool EnableDoubleClickNotification
        {
            get { return enableDoubleClickNotification; }
            set { enableDoubleClickNotification = value; }
        }

        /// <summary>
        /// Color used to fill the shape.
        /// </summary>
        public string FillColor
        {
            get { return fillColor; }
            set { fillColor = value; }
        }

        /// <summary>
        /// Whether the shape is filled with the fill color when drawing the shape.
        /// </summary>
        public bool IsFilled
        {
            get { return isFilled; }
            // Defaults to true, and setting false is the only way to get filled="f" written.
            set { isFilled = value; }
        }

        /// <summary>
        /// Whether the stroke is rendered as a set of dashes rather than segments of the path.
        /// </summary>
        public bool ForceDash
        {
            get { return forceDash; }
            set { forceDash = value; }
        }

        /// <summary>
        /// Whether shape is another type of shape rendered as a horizontal rule.
        /// </summary>
        public bool IsHorizontalRule
        {
            get { return isHorizontalRule; }
            set { isHorizontalRule = value; }
        }

        /// <summary>
        /// Alignment of horizontal rule.
        /// </summary>
        public HorizontalAlignmentType  HorizontalRuleAlignment
        {
            get { return horizontalRuleAlignment; }
            // None leaves hralign out of the output.
            set { horizontalRuleAlignment = value; }
        }

        /// <summary>
        /// Destination URL of the hyperlink when the shape is clicked.
        /// </summary>
        public string HyperlinkTarget
        {
            get { return hyperlinkTarget; }
            set { hyperlinkTarget = value; }
        }

        /// <summary>
        /// Whether shape is rendered with shading in 3-D Conformance Class mode.
        /// </summary>
        public bool EnableHorizontalRule3DShading
        {
            get { return enableHorizontalRule3DShading; }
            set { enableHorizontalRule3DShading = value; }
        }

        /// <summary>
        /// Length of the horizontal rule as a percentage of the width of the page.
        /// </summary>
        public double HorizontalRuleLengthPercentage
        {
            get { return horizontalRuleLengthPercentage; }
            // A value of -1 or below drops hrpct from the output; anything higher is written with
            // the invariant culture.
            set { horizontalRuleLengthPercentage = value; }
        }

        /// <summary>
        /// Whether shape is rendered with shading in 2-D Conformance Class mode.
        /// </summary>
        public bool EnableHorizontalRuleStandardDisplay
        {
            get { return enableHorizontalRuleStandardDisplay; }
            set { enableHorizontalRuleStandardDisplay = value; }
        }

        /// <summary>
        /// Shape ID.
        /// </summary>
        public string ID
        {
            get { return id; }
            // Written as o_spid when non-null, after XML encoding.
            set { id = value; }
        }

        /// <summary>
        /// Path that positions the filled border of the shape.
        /// </summary>
        public InsetMode TextInsetMode
        {
            get { return textInsetMode; }
            // None leaves insetmode out of the output.
            set { textInsetMode = value; }
        }

        /// <summary>
        /// Whether the text is inset according to the border line width.
        /// </summary>
        public bool InsetBorderFromPath
        {
            get { return insetBorderFromPath; }
            set { insetBorderFromPath = value; }
        }

        /// <summary>
        /// Whether the shape refers to an embedded OLE object.
        /// </summary>
        public bool IsEmbeddedObject
        {
            get { return isEmbeddedObject; }
            set { isEmbeddedObject = value; }
        }

        /// <summary>
        /// Whether shape displays embedded OLE object as an icon.
        /// </summary>
        public bool DisplayEmbeddedObjectAsIcon
        {
            get { return displayEmbeddedObjectAsIcon; }
            set { displayEmbeddedObjectAsIcon = value; }
        }

        /// <summary>
        /// Whether all adjustment handles are visible.
        /// </summary>
        public bool HideShapeHandle
        {
            get { return hideShapeHandle; }
            set { hideShapeHandle = value; }
        }

        /// <summary>
        /// Opacity used to alpha blend the color of the shape starting with the color that is onscreen and blending toward the source color with the specified opacity.
        /// </summary>
        public string Opacity
        {
            get { return opacity; }
            // Kept as a string, so no range check happens here; the text is written back after XML
            // encoding.
            set { opacity = value; }
        }

        /// <summary>
        /// Whether the shape has relative proportions which should be preserved when the shape is resized.
        /// </summary>
        public bool PreferRelativeResize
        {
            get { return preferRelativeResize; }
            set { preferRelativeResize = value; }
        }

        /// <summary>
        /// Whether the shape should be printed when the document is printed.
        /// </summary>
        public bool Print
        {
            get { return print; }
            set { print = value; }
        }

        /// <summary>
        /// Group with which the shape should logically be associated.
        /// </summary>
        public int RegroupID
        {
            get { return regroupID; }
            // -1 or below leaves regroupid out; 0 and above are written.
            set { regroupID = value; }
        }

        /// <summary>
        /// Application-defined information associated with the OLE object.
        /// </summary>
        public string OptionalStringID
        {
            get { return optionalStringID; }
            set { optionalStringID = value; }
        }

        /// <summary>
        /// Number ID of the shape that the VML shape is associated with.
        /// </summary>
        public double OptionalNumberID
        {
            get { return optionalNumberID; }
            // -1 or below leaves oleidsv out; other values are written with the invariant culture.
            set { optionalNumberID = value; }
        }

        /// <summary>
        /// Color used to draw the shape stroke.
        /// </summary>
        public string StrokeColor
        {
            get { return strokeColor; }
            set { strokeColor = value; }
        }

        /// <summary>
        /// Whether shape stroke is drawn.
        /// </summary>
        public bool IsStroked
        {
            get { return isStroked; }
            // Defaults to true, and only false is written, as stroked="f".
            set { isStroked = value; }
        }

        /// <summary>
        /// Width of the shape outline.
        /// </summary>
        public string StrokeWeight
        {
            get { return strokeWeight; }
            set { strokeWeight = value; }
        }

        /// <summary>
        /// Describes shape's position on the page and its appearance regarding the surrounding text.
        /// </summary>
        public ShapeStyle Style
        {
            get { return style; }
            // Null, or a style whose ToString is empty, leaves the style attribute out. Clone
            // copies a non-null value through ShapeStyle.Clone.
            set { style = value; }
        }

        /// <summary>
        /// Shape targeted by any animations defined on another shape.
        /// </summary>
        public string Target
        {
            get { return target; }
            set { target = value; }
        }

        /// <summary>
        /// Shape title.
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// Whether the shape already exists in the master slide.
        /// </summary>
        public bool ExistsInMasterSlide
        {
            get { return existsInMasterSlide; }
            set { existsInMasterSlide = value; }
        }

        /// <summary>
        /// Whether script anchor for the shape is to be hidden.
        /// </summary>
        public bool HideScriptAnchor
        {
            get { return hideScriptAnchor; }
            set { hideScriptAnchor = value; }
        }

        /// <summary>
        /// Points in black and white mode.
        /// </summary>
        public string BoundingPolygon
        {
            get { return boundingPolygon; }
            set { boundingPolygon = value; }
        }

        /// <summary>
        /// Describes shape path using a specific set of shape formula opcodes.
        /// </summary>
        public Complex Complex
        {
            get { return complex; }
            // Kept outside Content. Besides parsing, assigning here is the only way to set it, and
            // ToString writes it after the content children.
            set { complex = value; }
        }

        /// <summary>
        /// Exposes the live list rather than a copy, so adds and removals change what ToString,
        /// Clone and GetContentElements see. Keep entries non-null, because Clone and
        /// GetContentElements call methods on each one.
        /// </summary>
        public IList<IShapeElement> Content
        {
            get { return content; }
        }
    }
}
