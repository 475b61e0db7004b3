/*
 * Represents a VML line shape: it reads the shape from an XML reader, holds its attributes and
 * child elements in memory, and writes them back out as markup. The internal constructor reads the
 * attributes of the current element, then walks the child nodes and turns each recognised child
 * into an element object in the content list. Unset values are held as null strings, false flags,
 * None enums or -1 numbers, and ToString writes an attribute only when its value differs from that
 * default. Clone copies every field and deep-copies the children and the style, so the copy can be
 * changed without touching the source.
 */
using System.Xml;
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// A shape element that can sit in group and content trees; its state is a set of optional
	/// attribute fields plus an ordered list of child shape elements.
	/// </summary>
	public class Line : IVmlElement, IContentElement, IGroupElement
	{
		/// <summary>
		/// Plain flags default to false and are written by ToString as "t" only when true, so a
		/// false flag leaves no attribute in the output.
		/// </summary>
		private bool allowInCell;
		private bool allowOverlap;
		private string alternateText;		
		private string bottomBorderColor;
		private string leftBorderColor;
		private string rightBorderColor;
		private string topBorderColor;		
		private bool doubleClickNotification;
        private bool isGraphicalBullet;		
		private bool displayButtonAsIcon;		
		private string fillColor;
		/// <summary>
		/// Enum fields start at None, which ToString treats as "not set" and omits.
		/// </summary>
		private BlackWhiteMode blackWhiteMode = BlackWhiteMode.None;
		private string chromaKey;
		private string cssReference;
		private bool enableClipping;
		private bool clipToWrap;
		private ConnectorType connectorType = ConnectorType.None;
		/// <summary>
		/// Coordinate origin and size are kept as the raw attribute text and written back unchanged
		/// apart from escaping.
		/// </summary>
		private string coordinateSpaceOrigin;
		private string coordinateSpaceSize;		
		/// <summary>
		/// Unlike most flags, this one defaults to true and is read from the unprefixed "filled"
		/// attribute; ToString writes filled="f" only when it is false.
		/// </summary>
		private bool connectorIsFilled = true;
		private HorizontalAlignmentType horizontalRuleAlignment = HorizontalAlignmentType.None;
		private string hyperlinkTarget;
		/// <summary>
		/// The -1 default marks these diagram values as unset; ToString writes them only when
		/// greater than -1, so 0 is written but any negative value is dropped.
		/// </summary>
		private int dgmLayout = -1;
		private int dgmLayoutMRU = -1;
		private int dgmNodeKind = -1;
		/// <summary>
		/// Also uses -1 as "unset"; a value of 0 is still written as hrpct="0".
		/// </summary>
		private double horizontalRuleLengthPercentage = -1;
		private InsetMode textInsetMode = InsetMode.None;
		private string id;
		private BlackWhiteMode normalBlackWhiteMode = BlackWhiteMode.None;
		private string opacity;
		private string optionalStringId;
		private BlackWhiteMode pureBlackWhiteMode = BlackWhiteMode.None;
		private int regroupId = -1;
		private string strokeColor;
		/// <summary>
		/// Holds the number parsed from the Office "adj" attribute, with -1 as the unset marker.
		/// </summary>
		private double optionalNumberId = -1;
		/// <summary>
		/// Raw text of the "stroke" attribute, exposed publicly as StrokeWeight.
		/// </summary>
		private string stroke;
		/// <summary>
		/// Stays null when the style attribute is missing or empty, and ToString checks for null
		/// before using it.
		/// </summary>
		private ShapeStyle style;
		private string target;		
		private string title;
		private bool existsInMasterSlide;
		private bool preferRelativeResize;
		private bool insetBorderFromPath;
		private bool isEmbeddedObject;
		private bool displayEmbeddedObjectAsIcon;
		private bool hideShapeHandle;
		private bool print;
		private bool hideScriptAnchor;
		private bool horizontalRule;
		private bool horizontalRule3DShading;
		private bool horizontalRuleStandardDisplay;
		/// <summary>
		/// Defaults to true like the filled flag; only a false value is written, as isstroked="f".
		/// </summary>
		private bool isStroked = true;
		private bool forceDash;
		/// <summary>
		/// Line endpoints and the bounding polygon are stored as attribute text with no parsing.
		/// </summary>
		private string boundingPolygon;
        private string from;
		private string to;

		/// <summary>
		/// Child elements in document order; ToString writes them in this order and Clone copies
		/// each one.
		/// </summary>
		private IList<IShapeElement> content = new List<IShapeElement>();
		
		/// <summary>
		/// Creates a line with every field at its default and no children, so ToString yields just
		/// "&lt;line&gt;&lt;/line&gt;".
		/// </summary>
		public Line()
		{
		}

		/// <summary>
		/// Builds the line from the reader's current node, which must be the line start element,
		/// since every attribute is read from that node before any child is visited.
		/// </summary>
		internal Line(ContentHandler handler)
		{
			Use(handler);
		}

		/// <summary>
		/// Reads all attributes of the current element, then walks forward until it reaches the end
		/// of this line element, adding known children to the content list; when it returns the
		/// reader sits on the line's end tag or on the empty line element itself.
		/// </summary>
		private void Use(ContentHandler handler)
		{
			// Local name that, together with the VML namespace, marks where the child walk stops.
			string endElement = "line";

			// The overload with one argument matches the attribute's qualified name, so these find
			// only unprefixed attributes; "imagevm:href" is matched only when the document uses
			// exactly that prefix.
			alternateText = handler.Reader.GetAttribute("alt");
			// The two-argument overload matches by local name and namespace, so any prefix bound
			// to the Office namespace is found.
			bottomBorderColor = handler.Reader.GetAttribute("borderbottomcolor", Namespace.Office);
			leftBorderColor = handler.Reader.GetAttribute("borderleftcolor", Namespace.Office);
			rightBorderColor = handler.Reader.GetAttribute("borderrightcolor", Namespace.Office);
			topBorderColor = handler.Reader.GetAttribute("bordertopcolor", Namespace.Office);
			chromaKey = handler.Reader.GetAttribute("chromakey");
			cssReference = handler.Reader.GetAttribute("href");
			coordinateSpaceOrigin = handler.Reader.GetAttribute("coordorigin");
			coordinateSpaceSize = handler.Reader.GetAttribute("coordsize");
			fillColor = handler.Reader.GetAttribute("fillcolor");
			hyperlinkTarget = handler.Reader.GetAttribute("imagevm:href");
			id = handler.Reader.GetAttribute("id");
			opacity = handler.Reader.GetAttribute("opacity");
			optionalStringId = handler.Reader.GetAttribute("spid", Namespace.Office);
			strokeColor = handler.Reader.GetAttribute("strokecolor");
			stroke = handler.Reader.GetAttribute("stroke");
			target = handler.Reader.GetAttribute("target");
			title = handler.Reader.GetAttribute("title");
			boundingPolygon = handler.Reader.GetAttribute("boundingpolygon");
			from = handler.Reader.GetAttribute("from");
			to = handler.Reader.GetAttribute("to");

			// Typed values are first captured as raw strings and converted below only when present
			// and non-empty.
			string allowInCellValue = handler.Reader.GetAttribute("allowincell", Namespace.Office);
			string allowOverlapValue = handler.Reader.GetAttribute("allowoverlap", Namespace.Office);
			string bulletValue = handler.Reader.GetAttribute("bullet", Namespace.Office);
			string buttonValue = handler.Reader.GetAttribute("nonbullet", Namespace.Office);
			string blackWhiteModeValue = handler.Reader.GetAttribute("BW", Namespace.Office);
			string normalBlackWhiteModeValue = handler.Reader.GetAttribute("BWNormal", Namespace.Office);
			string pureBlackWhiteModeValue = handler.Reader.GetAttribute("BWPure", Namespace.Office);
			// XML attribute names are case-sensitive, so lowercase "cliptowrap" feeds
			// enableClipping while "ClipToWrap" on the next line feeds clipToWrap.
			string enableClippingValue = handler.Reader.GetAttribute("cliptowrap", Namespace.Office);
			string clipToWrapValue = handler.Reader.GetAttribute("ClipToWrap", Namespace.Office);
			string connectorTypeValue = handler.Reader.GetAttribute("connectortype", Namespace.Office);
			string dgmLayoutValue = handler.Reader.GetAttribute("dgmlayout", Namespace.Office);
			string dgmLayoutMRUValue = handler.Reader.GetAttribute("dgmlayoutmru", Namespace.Office);
			string dgmNodeKindValue = handler.Reader.GetAttribute("dgmnodekind", Namespace.Office);
			string doubleClickNotificationValue = handler.Reader.GetAttribute("dblclicknotify", Namespace.Office);
			string filledValue = handler.Reader.GetAttribute("filled");
			string forceDashValue = handler.Reader.GetAttribute("forcedash", Namespace.Office);
			string horizontalRuleValue = handler.Reader.GetAttribute("hr", Namespace.Office);
			string horizontalRuleAlignmentValue = handler.Reader.GetAttribute("halign", Namespace.Office);
			string horizontalRule3DShadingValue = handler.Reader.GetAttribute("hrshade", Namespace.Office);
			string horizontalRuleLengthPercentageValue = handler.Reader.GetAttribute("hrpct", Namespace.Office);
			string horizontalRuleStandardDisplayValue = handler.Reader.GetAttribute("hrstd", Namespace.Office);
			string textInsetModeValue = handler.Reader.GetAttribute("inset", Namespace.Office);
			// These lookups (insetpen, print, isstroked, filled) carry no namespace, unlike the
			// Office-namespace flags around them.
			string insetBorderFromPathValue = handler.Reader.GetAttribute("insetpen");
			string isEmbeddedObjectValue = handler.Reader.GetAttribute("isembedobjecton", Namespace.Office);
			string displayEmbeddedObjectAsIconValue = handler.Reader.GetAttribute("oleicon", Namespace.Office);
			string hideShapeHandleValue = handler.Reader.GetAttribute("ishandle", Namespace.Office);
			string preferRelativeResizeValue = handler.Reader.GetAttribute("preferrelative", Namespace.Office);
			string printValue = handler.Reader.GetAttribute("print");
			string regroupIdValue = handler.Reader.GetAttribute("regroupid", Namespace.Office);
			string optionalNumberIdValue = handler.Reader.GetAttribute("adj", Namespace.Office);
			string isStrokedValue = handler.Reader.GetAttribute("isstroked");
			string existsInMasterSlideValue = handler.Reader.GetAttribute("ismasterslide", Namespace.Office);
			string hideScriptAnchorValue = handler.Reader.GetAttribute("hidescriptanchor", Namespace.Office);
			string styleValue = handler.Reader.GetAttribute("style");

			// A null string means the attribute is absent and an empty string means it is present
			// but blank; in both cases the field keeps its default.
			if (allowInCellValue != null && allowInCellValue.Length > 0)
			{
				allowInCell = VmlConverter.ParseBoolean(allowInCellValue);
			}

			if (allowOverlapValue != null && allowOverlapValue.Length > 0)
			{
				allowOverlap = VmlConverter.ParseBoolean(allowOverlapValue);
			}

			if (bulletValue != null && bulletValue.Length > 0)
			{
				isGraphicalBullet = VmlConverter.ParseBoolean(bulletValue);
			}

			if (buttonValue != null && buttonValue.Length > 0)
			{
				displayButtonAsIcon = VmlConverter.ParseBoolean(buttonValue);
			}

			if (blackWhiteModeValue != null && blackWhiteModeValue.Length > 0)
			{
				blackWhiteMode = VmlConverter.ParseBlackWhiteMode(blackWhiteModeValue);
			}

			if (normalBlackWhiteModeValue != null && normalBlackWhiteModeValue.Length > 0)
			{
				normalBlackWhiteMode = VmlConverter.ParseBlackWhiteMode(normalBlackWhiteModeValue);
			}

			if (pureBlackWhiteModeValue != null && pureBlackWhiteModeValue.Length > 0)
			{
				pureBlackWhiteMode = VmlConverter.ParseBlackWhiteMode(pureBlackWhiteModeValue);
			}

			if (enableClippingValue != null && enableClippingValue.Length > 0)
			{
				enableClipping = VmlConverter.ParseBoolean(enableClippingValue);
			}

			if (clipToWrapValue != null && clipToWrapValue.Length > 0)
			{
				clipToWrap = VmlConverter.ParseBoolean(clipToWrapValue);
			}

			if (connectorTypeValue != null && connectorTypeValue.Length > 0)
			{
				connectorType = VmlConverter.ParseConnectorType(connectorTypeValue);
			}

			// int.Parse uses the current culture and throws on bad text, so dgmlayout="abc" raises
			// FormatException and "3000000000" raises OverflowException, stopping the whole read.
			if (dgmLayoutValue != null && dgmLayoutValue.Length > 0)
			{
				dgmLayout = int.Parse(dgmLayoutValue);
			}

			if (dgmLayoutMRUValue != null && dgmLayoutMRUValue.Length > 0)
			{
				dgmLayoutMRU = int.Parse(dgmLayoutMRUValue);
			}

			if (dgmNodeKindValue != null && dgmNodeKindValue.Length > 0)
			{
				dgmNodeKind = int.Parse(dgmNodeKindValue);
			}

			if (doubleClickNotificationValue != null && doubleClickNotificationValue.Length > 0)
			{
				doubleClickNotification = VmlConverter.ParseBoolean(doubleClickNotificationValue);
			}

			if (filledValue != null && filledValue.Length > 0)
			{
				connectorIsFilled = VmlConverter.ParseBoolean(filledValue);
			}

			if (forceDashValue != null && forceDashValue.Length > 0)
			{
				forceDash = VmlConverter.ParseBoolean(forceDashValue);
			}

			if (horizontalRuleValue != null && horizontalRuleValue.Length > 0)
			{
				horizontalRule = VmlConverter.ParseBoolean(horizontalRuleValue);
			}

			if (horizontalRuleAlignmentValue != null && horizontalRuleAlignmentValue.Length > 0)
			{
				horizontalRuleAlignment = VmlConverter.ParseHorizontalAlignmentType(horizontalRuleAlignmentValue);
			}

			if (horizontalRule3DShadingValue != null && horizontalRule3DShadingValue.Length > 0)
			{
				horizontalRule3DShading = VmlConverter.ParseBoolean(horizontalRule3DShadingValue);
			}

			// Parsed with the invariant culture so hrpct="50.5" gives 50.5 even where the local
			// decimal separator is a comma.
			if (horizontalRuleLengthPercentageValue != null && horizontalRuleLengthPercentageValue.Length > 0)
			{
				horizontalRuleLengthPercentage = double.Parse(horizontalRuleLengthPercentageValue, CultureInfo.InvariantCulture);
			}

			if (horizontalRuleStandardDisplayValue != null && horizontalRuleStandardDisplayValue.Length > 0)
			{
				horizontalRuleStandardDisplay = VmlConverter.ParseBoolean(horizontalRuleStandardDisplayValue);
			}

			if (textInsetModeValue != null && textInsetModeValue.Length > 0)
			{
				textInsetMode = VmlConverter.ParseInsetMode(textInsetModeValue);
			}

			if (insetBorderFromPathValue != null && insetBorderFromPathValue.Length > 0)
			{
				insetBorderFromPath = VmlConverter.ParseBoolean(insetBorderFromPathValue);
			}

			if (isEmbeddedObjectValue != null && isEmbeddedObjectValue.Length > 0)
			{
				isEmbeddedObject = VmlConverter.ParseBoolean(isEmbeddedObjectValue);
			}

			if (displayEmbeddedObjectAsIconValue != null && displayEmbeddedObjectAsIconValue.Length > 0)
			{
				displayEmbeddedObjectAsIcon = VmlConverter.ParseBoolean(displayEmbeddedObjectAsIconValue);
			}

			if (hideShapeHandleValue != null && hideShapeHandleValue.Length > 0)
			{
				hideShapeHandle = VmlConverter.ParseBoolean(hideShapeHandleValue);
			}

			if (preferRelativeResizeValue != null && preferRelativeResizeValue.Length > 0)
			{
				preferRelativeResize = VmlConverter.ParseBoolean(preferRelativeResizeValue);
			}

			if (printValue != null && printValue.Length > 0)
			{
				print = VmlConverter.ParseBoolean(printValue);
			}

			if (regroupIdValue != null && regroupIdValue.Length > 0)
			{
				regroupId = int.Parse(regroupIdValue);
			}

			// The "adj" text becomes the numeric id; for example adj="2" yields 2.0, which
			// ToString writes back as adj="2".
			if (optionalNumberIdValue != null && optionalNumberIdValue.Length > 0)
			{
				optionalNumberId = double.Parse(optionalNumberIdValue, CultureInfo.InvariantCulture);
			}

			if (isStrokedValue != null && isStrokedValue.Length > 0)
			{
				isStroked = VmlConverter.ParseBoolean(isStrokedValue);
			}

			if (existsInMasterSlideValue != null && existsInMasterSlideValue.Length > 0)
			{
				existsInMasterSlide = VmlConverter.ParseBoolean(existsInMasterSlideValue);
			}

			if (hideScriptAnchorValue != null && hideScriptAnchorValue.Length > 0)
			{
				hideScriptAnchor = VmlConverter.ParseBoolean(hideScriptAnchorValue);
			}

			// The style text is handed whole to ShapeStyle, which holds the parsed form; an empty
			// style attribute leaves style null.
			if (styleValue != null && styleValue.Length > 0)
			{
				style = new ShapeStyle(styleValue);
			}

			// Each pass checks the current node against the known child names, then tests for the
			// line's end, then advances one node; unknown nodes, text and whitespace are passed
			// over by the Read at the bottom.
			while (true)
			{
				// Matching needs both the exact local name (case-sensitive) and the namespace; the
				// same local name in another namespace is not taken.
				if (handler.Reader.IsStartElement() && handler.Reader.LocalName == "Fill" && handler.Reader.NamespaceURI == Namespace.Vml)
				{
					// The child constructor is given the shared handler and reads from the same
					// reader, so the reader's position after it returns is where this loop
					// continues.
					Fill element = new Fill(handler);
					content.Add(element);
				}
				else if (handler.Reader.IsStartElement() && handler.Reader.LocalName == "Formulas" && handler.Reader.NamespaceURI == Namespace.Vml)
				{
					FormulaSet element = new FormulaSet(handler);
					content.Add(element);
				}
				else if (handler.Reader.IsStartElement() && handler.Reader.LocalName == "Handles" && handler.Reader.NamespaceURI == Namespace.Vml)
				{
					HandleSet element = new HandleSet(handler);
					content.Add(element);
				}
				else if (handler.Reader.IsStartElement() && handler.Reader.LocalName == "Stroke" && handler.Reader.NamespaceURI == Namespace.Vml)
				{
					Stroke element = new Stroke(handler);
					content.Add(element);
				}
				else if (handler.Reader.IsStartElement() && handler.Reader.LocalName == "Shadow" && handler.Reader.NamespaceURI == Namespace.Vml)
				{
					Shadow element = new Shadow(handler);
					content.Add(element);
				}
				else if (handler.Reader.IsStartElement() && handler.Reader.LocalName == "Textbox" && handler.Reader.NamespaceURI == Namespace.Vml)
				{
					TextBox element = new TextBox(handler);
					content.Add(element);
				}
				else if (handler.Reader.IsStartElement() && handler.Reader.LocalName == "TextPath" && handler.Reader.NamespaceURI == Namespace.Vml)
				{
					TextPath element = new TextPath(handler);
					content.Add(element);
				}
				else if (handler.Reader.IsStartElement() && handler.Reader.LocalName == "Path" && handler.Reader.NamespaceURI == Namespace.Vml)
				{
					ShapePath element = new ShapePath(handler);
					content.Add(element);
				}
				else if (handler.Reader.IsStartElement() && handler.Reader.LocalName == "Imagedata" && handler.Reader.NamespaceURI == Namespace.Vml)
				{
					Image element = new Image(handler);
					content.Add(element);
				}
				else if (handler.Reader.IsStartElement() && handler.Reader.LocalName == "Skew" && handler.Reader.NamespaceURI == Namespace.Office)
				{
					Skew element = new Skew(handler);
					content.Add(element);
				}
				else if (handler.Reader.IsStartElement() && handler.Reader.LocalName == "Extrusion" && handler.Reader.NamespaceURI == Namespace.Office)
				{
					Extrusion element = new Extrusion(handler);
					content.Add(element);
				}
				else if (handler.Reader.IsStartElement() && handler.Reader.LocalName == "Callout" && handler.Reader.NamespaceURI == Namespace.Office)
				{
					Callout element = new Callout(handler);
					content.Add(element);
				}
				else if (handler.Reader.IsStartElement() && handler.Reader.LocalName == "ClientData" && handler.Reader.NamespaceURI == Namespace.Excel)
				{
					ClientData element = new ClientData(handler);
					content.Add(element);
				}
				else if (handler.Reader.IsStartElement() && handler.Reader.LocalName == "Lock" && handler.Reader.NamespaceURI == Namespace.Office)
				{
					Lock element = new Lock(handler);
					content.Add(element);
				}
				else if (handler.Reader.IsStartElement() && handler.Reader.LocalName == "wrap" && handler.Reader.NamespaceURI == Namespace.Word)
				{
					Wrap element = new Wrap(handler);
					content.Add(element);
				}
				else if (handler.Reader.IsStartElement() && handler.Reader.LocalName == "borderTop" && handler.Reader.NamespaceURI == Namespace.Word)
				{
					TopBorder element = new TopBorder(handler);
					content.Add(element);
				}
				else if (handler.Reader.IsStartElement() && handler.Reader.LocalName == "borderBottom" && handler.Reader.NamespaceURI == Namespace.Word)
				{
					BottomBorder element = new BottomBorder(handler);
					content.Add(element);
				}
				else if (handler.Reader.IsStartElement() && handler.Reader.LocalName == "borderRight" && handler.Reader.NamespaceURI == Namespace.Word)
				{
					RightBorder element = new RightBorder(handler);
					content.Add(element);
				}
				else if (handler.Reader.IsStartElement() && handler.Reader.LocalName == "borderLeft" && handler.Reader.NamespaceURI == Namespace.Word)
				{
					LeftBorder element = new LeftBorder(handler);
					content.Add(element);
				}
				else if (handler.Reader.IsStartElement() && handler.Reader.LocalName == "anchorLock" && handler.Reader.NamespaceURI == Namespace.Word)
				{
					// AnchorLock is built without the handler, so it reads nothing from the reader
					// and the loop's own Read moves past that node.
					AnchorLock element = new AnchorLock();
					content.Add(element);
				}

				// Ends on the line's closing tag, or at once when the line element is written as
				// empty, such as a self-closing line tag; in that case the first pass matches no
				// child and breaks here without reading further.
				if (handler.Reader.LocalName == endElement && handler.Reader.NamespaceURI == Namespace.Vml && (handler.Reader.NodeType == XmlNodeType.EndElement || handler.Reader.IsEmptyElement))
				{
					break;
				}

				// Moves to the next node in document order, which steps into and through the
				// children of any element no branch above took.
				handler.Reader.Read();
			}
		}

	    /// <summary>
	    /// Returns a new flat list: each direct child followed by everything that child reports
	    /// from its own GetContentElements. With content [Fill, TextBox] and a TextBox reporting
	    /// [p1, p2], the result is [Fill, TextBox, p1, p2].
	    /// </summary>
	    public IList<IContentElement> GetContentElements()
	    {
		    // A fresh list each call, so adding to or removing from it does not change this line's
		    // content, although the elements in it are the same objects.
		    IList<IContentElement> elements = new List<IContentElement>();

		    foreach(IShapeElement element in content)
		    {
			    elements.Add(element);

			    // Descendants are taken from the child itself rather than walked here, so how deep
			    // the list goes depends on each child's own implementation.
			    foreach(IContentElement childElement in element.GetContentElements())
			    {
				    elements.Add(childElement);
			    }
		    }

		    return elements;
	    }

        /// <summary>
        /// Builds a new line through the public constructor and copies every field; strings and
        /// enum or number values are assigned directly, while children and style get their own
        /// copies.
        /// </summary>
        public Line Clone()
		{			
			Line clone = new Line();
            clone.allowInCell = allowInCell;
			clone.allowOverlap = allowOverlap;
			clone.alternateText = alternateText;
			clone.bottomBorderColor = bottomBorderColor;
			clone.leftBorderColor = leftBorderColor;
			clone.rightBorderColor = rightBorderColor;
			clone.topBorderColor = topBorderColor;
			clone.blackWhiteMode = blackWhiteMode;
			clone.chromaKey = chromaKey;
			clone.cssReference = cssReference;
			clone.doubleClickNotification = doubleClickNotification;
            clone.isGraphicalBullet = isGraphicalBullet;
			clone.displayButtonAsIcon = displayButtonAsIcon;
			clone.enableClipping = enableClipping;
			clone.clipToWrap = clipToWrap;
			clone.connectorType = connectorType;
			clone.coordinateSpaceOrigin = coordinateSpaceOrigin;
			clone.coordinateSpaceSize = coordinateSpaceSize;

			// Each child is copied with its own Clone, in the same order, so editing a child of
			// the copy leaves the source's child untouched.
			foreach(IShapeElement element in this.content)
			{				
				clone.content.Add(element.Clone());				
			}

			clone.dgmLayout = dgmLayout;
			clone.dgmLayoutMRU = dgmLayoutMRU;
			clone.dgmNodeKind = dgmNodeKind;
			clone.displayEmbeddedObjectAsIcon = displayEmbeddedObjectAsIcon;
			clone.print = print;
			clone.hideScriptAnchor = hideScriptAnchor;
			clone.horizontalRule = horizontalRule;
			clone.isStroked = isStroked;
			clone.forceDash = forceDash;
			clone.horizontalRuleAlignment = horizontalRuleAlignment;
			clone.horizontalRuleLengthPercentage = horizontalRuleLengthPercentage;
			clone.connectorIsFilled = connectorIsFilled;
			clone.horizontalRule3DShading = horizontalRule3DShading;
			clone.horizontalRuleStandardDisplay = horizontalRuleStandardDisplay;
			clone.strokeColor = strokeColor;
			clone.textInsetMode = textInsetMode;
			clone.boundingPolygon = boundingPolygon;
			clone.insetBorderFromPath = insetBorderFromPath;
			clone.isEmbeddedObject = isEmbeddedObject;
			clone.id = id;
			clone.normalBlackWhiteMode = normalBlackWhiteMode;
			clone.opacity = opacity;
			clone.optionalStringId = optionalStringId;
			clone.optionalNumberId = optionalNumberId;
			clone.preferRelativeResize = preferRelativeResize;
			clone.pureBlackWhiteMode = pureBlackWhiteMode;
			clone.regroupId = regroupId;
			clone.stroke = stroke;
			clone.hideShapeHandle = hideShapeHandle;
			clone.dgmLayoutMRU = dgmLayoutMRU;
			clone.dgmNodeKind = dgmNodeKind;
			clone.existsInMasterSlide = existsInMasterSlide;
			clone.hideScriptAnchor = hideScriptAnchor;
			// A null style stays null on the copy; otherwise the copy gets its own ShapeStyle.
			if (style != null)
			{
				clone.style = style.Clone();
			}
			
			clone.target = target;
			clone.title = title;
			clone.hyperlinkTarget = hyperlinkTarget;
            clone.fillColor = fillColor;
            clone.from = from;
            clone.to = to;

            return clone;
		}

		/// <summary>
		/// Explicit interface versions return the same typed copy, so a caller holding the line as
		/// IGroupElement or IVmlElement still gets a Line back.
		/// </summary>
		IGroupElement IGroupElement.Clone()
		{
			return this.Clone();
        }

		IVmlElement IVmlElement.Clone()
		{
			return this.Clone();
		}		

		/// <summary>
		/// Writes the line as markup: the attribute string is built first, then the opening tag,
		/// the children's markup in order, and a separate closing tag, never a self-closing one.
		/// </summary>
		public override string ToString()
		{
			// Each set value adds a leading space and a name="value" pair, so an empty string here
			// means a bare "<line>" tag.
			string attributes = "";

			if(allowOverlap)
			{
				attributes += " allowoverlap=\"t\"";
			}

			if (blackWhiteMode != BlackWhiteMode.None)
			{
				attributes += " BW=\"" + VmlConverter.ToString(blackWhiteMode) + "\"";
			}

			if (clipToWrap)
			{
				attributes += " ClipToWrap=\"t\"";
			}

			if (connectorType != ConnectorType.None)
			{
				attributes += " connectortype=\"" + VmlConverter.ToString(connectorType) + "\"";
			}
			
			// String values go through Util.ConvertEscape before being placed inside the double
			// quotes of the attribute.
			if(alternateText != null)
			{
				attributes += " alt=\"" + Util.ConvertEscape(alternateText) + "\"";					
			}

			if (cssReference != null)
			{
				attributes += " href=\"" + Util.ConvertEscape(cssReference) + "\"";
			}

			if (chromaKey != null)
			{
				attributes += " chromakey=\"" + Util.ConvertEscape(chromaKey) + "\"";
			}

			if (bottomBorderColor != null)
			{
				attributes += " borderbottomcolor=\"" + Util.ConvertEscape(bottomBorderColor) + "\"";
			}

			if (allowInCell)
			{
				attributes += " allowincell=\"t\"";
			}

			if (doubleClickNotification)
			{
				attributes += " dblclicknotify=\"t\"";
			}

			if (isGraphicalBullet)
			{
				attributes += " bullet=\"t\"";
			}

			if (displayButtonAsIcon)
			{
				attributes += " nonbullet=\"t\"";
			}

			if (enableClipping)
			{
				attributes += " cliptowrap=\"t\"";
			}

			if(coordinateSpaceOrigin != null)
			{
				attributes += " coordorigin=\"" + Util.ConvertEscape(coordinateSpaceOrigin) + "\"";
			}

			if(coordinateSpaceSize != null)
			{
				attributes += " coordsize=\"" + Util.ConvertEscape(coordinateSpaceSize)+ "\"";
			}

			// Numbers use -1 as unset; dgmLayout = 3 writes dgmlayout="3", while -1 writes
			// nothing.
			if(dgmLayout > -1)
			{
				attributes += " dgmlayout=\"" + dgmLayout.ToString() + "\"";
			}

			if(dgmLayoutMRU > -1)
			{
				attributes += " dgmlayoutmru=\"" + dgmLayoutMRU.ToString() + "\"";
			}

			if(dgmNodeKind > -1)
			{
				attributes += " dgmnodekind=\"" + dgmNodeKind.ToString() + "\"";
			}

			if (leftBorderColor != null)
			{
				attributes += " borderleftcolor=\"" + Util.ConvertEscape(leftBorderColor) + "\"";
			}

			if (rightBorderColor != null)
			{
				attributes += " borderrightcolor=\"" + Util.ConvertEscape(rightBorderColor) + "\"";
			}

			if (topBorderColor != null)
			{
				attributes += " bordertopcolor=\"" + Util.ConvertEscape(topBorderColor) + "\"";
			}

			if(id != null)
			{
				attributes += " id=\"" + Util.ConvertEscape(id) + "\"";
			}

			if (opacity != null)
			{
				attributes += " opacity=\"" + Util.ConvertEscape(opacity) + "\"";
			}

			if (preferRelativeResize)
			{
				attributes += " preferrelative=\"t\"";
			}

			if (print)
			{
				attributes += " print=\"t\"";
			}

			if (regroupId > -1)
			{
				attributes += " regroupid=\"" + regroupId.ToString() + "\"";
			}

			// This attribute and o:oleicon below are written with an "o:" prefix in the text,
			// while the other Office attributes are written without one.
			if (optionalStringId != null)
			{
				attributes += " o:spid=\"" + Util.ConvertEscape(optionalStringId) + "\"";
			}

			// The invariant culture keeps a dot as decimal separator, so 0.5 is written as
			// adj="0.5" in any locale.
			if (optionalNumberId > -1)
			{
				attributes += " adj=\"" + optionalNumberId.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			if(strokeColor != null)
			{
				attributes += " strokecolor=\"" + Util.ConvertEscape(strokeColor) + "\"";
			}

			if (stroke != null)
			{				
				attributes += " stroke=\"" + Util.ConvertEscape(stroke) + "\"";
			}			

			// The style is written only when its text is non-empty, and that text is inserted as
			// ShapeStyle returns it, without a ConvertEscape pass.
			if (style != null)
			{
				string styleString = style.ToString();

				if (styleString.Length > 0)
				{
					attributes += " style=\"" + style.ToString() + "\"";
				}
			}

			if (target != null)
			{
				attributes += " target=\"" + Util.ConvertEscape(target) + "\"";
			}

			if (title != null)
			{
				attributes += " title=\"" + Util.ConvertEscape(title) + "\"";
			}

			if (boundingPolygon != null)
			{
				attributes += " boundingpolygon=\"" + Util.ConvertEscape(boundingPolygon) + "\"";
			}

			if (forceDash)
			{
				attributes += " forcedash=\"t\"";
			}

			if (horizontalRule)
			{
				attributes += " hr=\"t\"";
			}

			if (horizontalRuleAlignment != HorizontalAlignmentType.None)
			{
				attributes += " halign=\"" + VmlConverter.ToString(horizontalRuleAlignment) + "\"";
			}

			if (horizontalRule3DShading)
			{
				attributes += " hrshade=\"t\"";
			}

			if (horizontalRuleLengthPercentage > -1)
			{
				attributes += " hrpct=\"" + horizontalRuleLengthPercentage.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			if (horizontalRuleStandardDisplay)
			{
				attributes += " hrstd=\"t\"";
			}

			if (textInsetMode != InsetMode.None)
			{
				attributes += " inset=\"" + VmlConverter.ToString(textInsetMode)+ "\"";
			}

			if (insetBorderFromPath)
			{
				attributes += " insetpen=\"t\"";
			}

			if (isEmbeddedObject)
			{
				attributes += " isembedobjecton=\"t\"";
			}

			if (displayEmbeddedObjectAsIcon)
			{
				attributes += " o:oleicon=\"t\"";
			}

			if (hyperlinkTarget != null)
			{
				attributes += " imagevm:href=\"" + Util.ConvertEscape(hyperlinkTarget) + "\"";
			}

			if (hideShapeHandle)
			{
				attributes += " ishandle=\"t\"";
			}

			if (fillColor != null)
			{
				attributes += " fillcolor=\"" + Util.ConvertEscape(fillColor) + "\"";
			}

			if (existsInMasterSlide)
			{
				attributes += " ismasterslide=\"t\"";
			}

			if (hideScriptAnchor)
			{
				attributes += " hidescriptanchor=\"t\"";
			}

			// These two default to true, so only the non-default false value needs writing; a line
			// with IsStroked = false gets isstroked="f".
			if (!isStroked)
			{
				attributes += " isstroked=\"f\"";
			}

			if (!connectorIsFilled)
			{
				attributes += " filled=\"f\"";
			}

			if (pureBlackWhiteMode != BlackWhiteMode.None)
			{
				attributes += " BWPure=\"" + VmlConverter.ToString(pureBlackWhiteMode) + "\"";
			}

			if (normalBlackWhiteMode != BlackWhiteMode.None)
			{
				attributes += " BWNormal=\"" + VmlConverter.ToString(normalBlackWhiteMode) + "\"";
			}

			if (from != null)
			{
				attributes += " from=\"" + Util.ConvertEscape(from) + "\"";
			}

			if (to != null)
			{
				attributes += " to=\"" + Util.ConvertEscape(to) + "\"";
			}

			// The element name is written as "line" with no namespace prefix.
			string xml = "<line" + attributes + ">";
			
			// Null entries in the content list are skipped here, so they add nothing to the
			// output.
			for(int i = 0; i < content.Count; i++)
		    {
                if (content[i] != null)
                {
				    xml += content[i].ToString();
                }
            }		    
           
		    xml += "</line>";
			
			return xml;
		}

        /// <summary>
        /// Maps to the Office "allowincell" attribute; only true is written out.
        /// </summary>
        public bool AllowInCell
        {
            get
            {
                return allowInCell;
            }
            set
            {
                allowInCell = value;
            }
        }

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

		public string AlternateText
        {
			get
            {
				return alternateText;
			}
			set
            {
				alternateText = value;
			}
		}

		public string BottomBorderColor
        {
			get
            {
				return bottomBorderColor;
			}
			set
            {
				bottomBorderColor = value;
			}
		}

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
		/// Backed by the same field that is read from the Office "nonbullet" attribute and written
		/// back as nonbullet="t".
		/// </summary>
		public bool EnableButtonPressBehavior
        {
			get
            {
				return displayButtonAsIcon;
			}
			set
            {
				displayButtonAsIcon = value;
			}
		}

        /// <summary>
        /// Setting BlackWhiteMode.None removes the BW attribute from the output; the normal and
        /// pure variants below behave the same way.
        /// </summary>
        public BlackWhiteMode BlackWhiteMode
        {
            get
            {
                return blackWhiteMode;
            }
            set
            {
                blackWhiteMode = value;
            }
        }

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

		public string ChromaKey
        {
			get
            {
				return chromaKey;
			}
			set
            {
				chromaKey = value;
			}
		}

		public string CssReference
        {
			get
            {
				return cssReference;
			}
			set
            {
				cssReference = value;
			}
		}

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

        public ConnectorType ConnectorType
        {
            get
            {
                return connectorType;
            }
            set
            {
                connectorType = value;
            }
        }

		public string CoordinateSpaceOrigin
        {
			get
            {
				return coordinateSpaceOrigin;
			}
			set
            {
				coordinateSpaceOrigin = value;
			}
		}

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
		/// Backed by the value read from "dgmlayout"; leave it at -1 to keep the attribute out of
		/// the output.
		/// </summary>
		public int DiagramNodeLayoutID
        {
			get
            {
				return dgmLayout;
			}
			set
            {
				dgmLayout = value;
			}
		}

		public int DiagramNodeRecentLayoutID
        {
			get
            {
				return dgmLayoutMRU;
			}
			set
            {
				dgmLayoutMRU = value;
			}
		}

		/// <summary>
		/// Backed by the value read from "dgmnodekind", with -1 meaning unset.
		/// </summary>
		public int DiagramNodeID
        {
			get
            {
				return dgmNodeKind;
			}
			set
            {
				dgmNodeKind = value;
			}
		}		

		public bool EnableDoubleClickNotification
        {
			get
            {
				return doubleClickNotification;
			}
			set
            {
				doubleClickNotification = value;
			}
		}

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
        /// Defaults to true; the value comes from and goes to the unprefixed "filled" attribute.
        /// </summary>
        public bool IsFilled
		{
			get
			{
				return connectorIsFilled;
			}
			set
			{
				connectorIsFilled = value;
			}
		}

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

		public bool IsHorizontalRule
		{
			get
			{
				return horizontalRule;
			}
			set
			{
				horizontalRule = value;
			}
		}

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
		/// Read from and written as the attribute text "imagevm:href".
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

        public bool EnableHorizontalRule3DShading
        {
            get
            {
                return horizontalRule3DShading;
            }
            set
            {
                horizontalRule3DShading = value;
            }
        }

        /// <summary>
        /// -1 marks it unset; any value greater than -1, including 0, is written as hrpct.
        /// </summary>
        public double HorizontalRuleLengthPercentage
        {
            get
            {
                return horizontalRuleLengthPercentage;
            }
            set
            {
                horizontalRuleLengthPercentage = value;
            }
        }	

        public bool EnableHorizontalRuleStandardDisplay
        {
            get
            {
                return horizontalRuleStandardDisplay;
            }
            set
            {
                horizontalRuleStandardDisplay = value;
            }
        }

		public string ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		public InsetMode TextInsetMode
		{
			get
			{
				return textInsetMode;                
			}
			set
			{
				textInsetMode = value;
			}
		}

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

		public bool IsEmbeddedObject
		{
			get
			{
				return isEmbeddedObject;
			}
			set
			{
				isEmbeddedObject = value;
			}
		}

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

		public string Opacity
		{
			get
			{
				return opacity;
			}
			set
			{
				opacity = value;
			}
		}		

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

        public bool Print
        {
			get
            {
				return print;
			}
			set
            {
				print = value;
			}
		}

		/// <summary>
		/// -1 marks the regroup id as unset; a value of 0 or more is written as regroupid.
		/// </summary>
		public int RegroupID
		{
			get
			{
				return regroupId;
			}
			set
			{
				regroupId = value;
			}
		}

		/// <summary>
		/// Read from the Office "spid" attribute and written as o:spid.
		/// </summary>
		public string OptionalStringID
		{
			get
			{
				return optionalStringId;
			}
			set
			{
				optionalStringId = value;
			}
		}

		/// <summary>
		/// Holds the number read from the Office "adj" attribute, with -1 meaning unset.
		/// </summary>
		public double OptionalNumberID
		{
			get
			{
				return optionalNumberId;
			}
			set
			{
				optionalNumberId = value;
			}
		}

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
        /// Defaults to true; only false leaves a trace in the output.
        /// </summary>
        public bool IsStroked
        {
            get
            {
                return isStroked;
            }
            set
            {
                isStroked = value;
            }
        }		

        /// <summary>
        /// Gets and sets the raw "stroke" attribute text, written back as stroke="...".
        /// </summary>
        public string StrokeWeight
        {
			get
            {
				return stroke;
			}
			set
            {
				stroke = value;
			}
		}

        /// <summary>
        /// Assigning null removes the style attribute from the output; a style whose text is empty
        /// is also left out.
        /// </summary>
        public ShapeStyle Style
        {
			get
            {
				return style;
			}
			set
            {
				style = value;
			}
		}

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

		public bool ExistsInMasterSlide
		{
			get
			{
				return existsInMasterSlide;
			}
			set
			{
				existsInMasterSlide = value;
			}
		}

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
        /// Bounding polygon, From and To are held as raw text, escaped only when written.
        /// </summary>
        public string BoundingPolygon
        {
			get
            {
				return boundingPolygon;
			}
			set
            {
				boundingPolygon = value;
			}
		}

        public string From
		{
			get
			{
				return from;
			}
			set
			{
				from = value;
			}
		}

		public string To
		{
			get
			{
				return to;
			}
			set
			{
				to = value;
			}
		}

		/// <summary>
		/// Returns the live list rather than a copy, so items added or removed through it appear in
		/// ToString, Clone and GetContentElements.
		/// </summary>
		public IList<IShapeElement> Content
		{
			get
			{
				return content;
			}
		}
    }
}
