/*
 * Reads, holds, copies and writes one VML rectangle element. The internal constructor fills the
 * fields from the attributes of the rect start element under the reader. It then walks forward and
 * gathers the child elements it recognises into the content list until the matching end of the
 * rectangle. Every field has a default that also means "not set": null for strings, -1 for
 * numbers, None for enums, true for filled and stroked, and false for the other flags. ToString
 * writes an attribute only when its field holds something other than that default. Clone copies
 * field by field, and GetContentElements flattens the children.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Shape element for v:rect, usable both in VML content and as a member of a group; the public
	/// properties below read and write the fields with no checks or conversions.
	/// </summary>
	public class Rectangle : IVmlElement, IContentElement, IGroupElement
	{
		private bool allowInCell;
		private bool allowOverlap;
		private string alternateText;
		/// <summary>
		/// None is the "not set" value: Parse keeps it when bwmode is absent or empty, and ToString
		/// writes no o:bwmode attribute while it holds.
		/// </summary>
		private BlackWhiteMode blackWhiteMode = BlackWhiteMode.None;
		private string bottomBorderColor;
		private string leftBorderColor;
		private string rightBorderColor;
		private string topBorderColor;
		private bool isGraphicalBullet;
		private bool enableButtonPressBehavior;
		private BlackWhiteMode normalBlackWhiteMode = BlackWhiteMode.None;
		private BlackWhiteMode pureBlackWhiteMode = BlackWhiteMode.None;
		private string chromaKey;
		private string cssReference;
		private bool enableClipping;
		private bool clipToWrap;
		private ConnectorType connectorType = ConnectorType.None;
		private string coordinateSpaceOrigin;
		private string coordinateSpaceSize;
		/// <summary>
		/// The three diagram fields use -1 as "not set"; ToString writes them only when greater
		/// than -1, so any negative value is left out of the output.
		/// </summary>
		private int diagramNodeLayoutID = -1;
		private int diagramNodeRecentLayoutID = -1;
		private int diagramNodeID = -1;
		private bool enableDoubleClickNotification;
		private string fillColor;
		/// <summary>
		/// Starts as true, unlike the other flags, so a rectangle is filled unless the source says
		/// otherwise; ToString only ever writes filled="f".
		/// </summary>
		private bool isFilled = true;
		private bool forceDash;
		private bool isHorizontalRule;
		private HorizontalAlignmentType horizontalRuleAlignment = HorizontalAlignmentType.None;
		private string hyperlinkTarget;
		private bool enableHorizontalRule3DShading;
		/// <summary>
		/// -1 marks "not set"; 0 and positive values are written as o:hrpct.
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
		/// -1 marks "not set"; ToString writes o:regroupid only for values above -1.
		/// </summary>
		private int regroupID = -1;
		private string optionalStringID;
		/// <summary>
		/// Held as a double and parsed with the invariant culture; -1 marks "not set" for o:spt.
		/// </summary>
		private double optionalNumberID = -1;
		private string strokeColor;
		/// <summary>
		/// Starts as true like isFilled, so ToString writes stroked only when it is false, as "f".
		/// </summary>
		private bool isStroked = true;
		private string strokeWeight;
		/// <summary>
		/// Stays null unless a non-empty style attribute was read or a value is assigned; null
		/// means no style attribute is written.
		/// </summary>
		private ShapeStyle style;
		private string target;
		private string title;
		private bool existsInMasterSlide;
		private bool hideScriptAnchor;
		private string boundingPolygon;
		private string gfxData;
		/// <summary>
		/// Created at construction so Parse, Clone and callers of Content can add to it without a
		/// null check. It holds the recognised child elements in the order they were read or added.
		/// </summary>
		private IList<IShapeElement> content = new List<IShapeElement>();

		/// <summary>
		/// Leaves every field at its default and content empty, so ToString on a new instance
		/// returns exactly "&lt;v:rect&gt;&lt;/v:rect&gt;" with no attributes.
		/// </summary>
		public Rectangle()
		{
		}

		/// <summary>
		/// The reader must be on the v:rect start element, because Parse reads all attributes from
		/// the current node before it moves on.
		/// </summary>
		internal Rectangle(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Works in two phases: first the attributes of the current element, then a forward scan
		/// over the following nodes for known children. The attributes must be read first, since
		/// the reader leaves the rect element as soon as the scan begins.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			// Compared with each node's local name, together with the VML namespace, to spot where
			// this rectangle ends.
			string localName = "rect";
			
			// String attributes are stored exactly as found, with no validation; an absent
			// attribute gives null, and ToString then leaves it out. Unprefixed names are looked
			// up with no namespace, and o: attributes by the office namespace URI, so any prefix
			// bound to that URI matches.
			alternateText = reader.XmlReader.GetAttribute("alt");
			bottomBorderColor = reader.XmlReader.GetAttribute("borderbottomcolor", "urn:schemas-microsoft-com:office:office");
			leftBorderColor = reader.XmlReader.GetAttribute("borderleftcolor", "urn:schemas-microsoft-com:office:office");						
			rightBorderColor = reader.XmlReader.GetAttribute("borderrightcolor", "urn:schemas-microsoft-com:office:office");
			topBorderColor = reader.XmlReader.GetAttribute("bordertopcolor", "urn:schemas-microsoft-com:office:office");						
			chromaKey = reader.XmlReader.GetAttribute("chromakey");
			cssReference = reader.XmlReader.GetAttribute("class");
			coordinateSpaceOrigin = reader.XmlReader.GetAttribute("coordorigin");
			coordinateSpaceSize = reader.XmlReader.GetAttribute("coordsize");															
			fillColor = reader.XmlReader.GetAttribute("fillcolor");			
			hyperlinkTarget = reader.XmlReader.GetAttribute("href");			
			id = reader.XmlReader.GetAttribute("id");			
			opacity = reader.XmlReader.GetAttribute("opacity");
			optionalStringID = reader.XmlReader.GetAttribute("spid", "urn:schemas-microsoft-com:office:office");
			strokeColor = reader.XmlReader.GetAttribute("strokecolor");
			strokeWeight = reader.XmlReader.GetAttribute("strokeweight");			
			target = reader.XmlReader.GetAttribute("target");			
			title = reader.XmlReader.GetAttribute("title");
			boundingPolygon = reader.XmlReader.GetAttribute("wrapcoords");
			gfxData = reader.XmlReader.GetAttribute("gfxdata", "urn:schemas-microsoft-com:office:office");
						
			// Flag, number and enum attributes are first read as raw strings into locals that
			// share the field names. That is why the assignments below must use "this." to reach
			// the fields.
			string allowInCell = reader.XmlReader.GetAttribute("allowincell", "urn:schemas-microsoft-com:office:office");
			string allowOverlap = reader.XmlReader.GetAttribute("allowoverlap", "urn:schemas-microsoft-com:office:office");			
			string isGraphicalBullet = reader.XmlReader.GetAttribute("bullet", "urn:schemas-microsoft-com:office:office");		
			string enableButtonPressBehavior = reader.XmlReader.GetAttribute("button", "urn:schemas-microsoft-com:office:office");			
			string blackWhiteMode = reader.XmlReader.GetAttribute("bwmode", "urn:schemas-microsoft-com:office:office");
			string normalBlackWhiteMode = reader.XmlReader.GetAttribute("bwnormal", "urn:schemas-microsoft-com:office:office");
			string pureBlackWhiteMode = reader.XmlReader.GetAttribute("bwpure", "urn:schemas-microsoft-com:office:office");								
			string enableClipping = reader.XmlReader.GetAttribute("clip", "urn:schemas-microsoft-com:office:office");
			string clipToWrap = reader.XmlReader.GetAttribute("cliptowrap", "urn:schemas-microsoft-com:office:office");			
			string connectorType = reader.XmlReader.GetAttribute("connectortype", "urn:schemas-microsoft-com:office:office");			
			string diagramNodeLayoutID = reader.XmlReader.GetAttribute("dgmlayout", "urn:schemas-microsoft-com:office:office");
			string diagramNodeRecentLayoutID = reader.XmlReader.GetAttribute("dgmlayoutmru", "urn:schemas-microsoft-com:office:office");
			string diagramNodeID = reader.XmlReader.GetAttribute("dgmnodekind", "urn:schemas-microsoft-com:office:office");			
			string enableDoubleClickNotification = reader.XmlReader.GetAttribute("doubleclicknotify", "urn:schemas-microsoft-com:office:office");			
			string isFilled = reader.XmlReader.GetAttribute("filled");
			string forceDash = reader.XmlReader.GetAttribute("forcedash", "urn:schemas-microsoft-com:office:office");
			string isHorizontalRule = reader.XmlReader.GetAttribute("hr", "urn:schemas-microsoft-com:office:office");			
			string horizontalRuleAlignment = reader.XmlReader.GetAttribute("hralign", "urn:schemas-microsoft-com:office:office");
			string enableHorizontalRule3DShading = reader.XmlReader.GetAttribute("hrnoshade", "urn:schemas-microsoft-com:office:office");
			string horizontalRuleLengthPercentage = reader.XmlReader.GetAttribute("hrpct", "urn:schemas-microsoft-com:office:office");
			string enableHorizontalRuleStandardDisplay = reader.XmlReader.GetAttribute("hrstd", "urn:schemas-microsoft-com:office:office");			
			string textInsetMode = reader.XmlReader.GetAttribute("insetmode", "urn:schemas-microsoft-com:office:office");
			string insetBorderFromPath = reader.XmlReader.GetAttribute("insetpen", "urn:schemas-microsoft-com:office:office");
			string isEmbeddedObject = reader.XmlReader.GetAttribute("ole", "urn:schemas-microsoft-com:office:office");
			string displayEmbeddedObjectAsIcon = reader.XmlReader.GetAttribute("oleicon", "urn:schemas-microsoft-com:office:office");			
			string hideShapeHandle = reader.XmlReader.GetAttribute("oned", "urn:schemas-microsoft-com:office:office");
			string preferRelativeResize = reader.XmlReader.GetAttribute("preferrelative", "urn:schemas-microsoft-com:office:office");			
			string print = reader.XmlReader.GetAttribute("print");
			string regroupID = reader.XmlReader.GetAttribute("regroupid", "urn:schemas-microsoft-com:office:office");
			string optionalNumberID = reader.XmlReader.GetAttribute("spt", "urn:schemas-microsoft-com:office:office");
			string isStroked = reader.XmlReader.GetAttribute("stroked");			
			string existsInMasterSlide = reader.XmlReader.GetAttribute("userdrawn", "urn:schemas-microsoft-com:office:office");
			string hideScriptAnchor = reader.XmlReader.GetAttribute("userhidden", "urn:schemas-microsoft-com:office:office");
			string shapeStyle = reader.XmlReader.GetAttribute("style");
			
			// Each conversion runs only for a non-null, non-empty string; otherwise the field
			// keeps its default. For example, filled="" leaves isFilled true, and an absent
			// dgmlayout leaves -1.
			if (allowInCell != null && allowInCell.Length > 0)
			{
				this.allowInCell = VmlEnumUtil.ParseTrueFalse(allowInCell);
			}

			if (allowOverlap != null && allowOverlap.Length > 0)
			{
				this.allowOverlap = VmlEnumUtil.ParseTrueFalse(allowOverlap);
			}			
			if (isGraphicalBullet != null && isGraphicalBullet.Length > 0)
			{
				this.isGraphicalBullet = VmlEnumUtil.ParseTrueFalse(isGraphicalBullet);
			}

			if (enableButtonPressBehavior != null && enableButtonPressBehavior.Length > 0)
			{
				this.enableButtonPressBehavior = VmlEnumUtil.ParseTrueFalse(enableButtonPressBehavior);
			}
			if (blackWhiteMode != null && blackWhiteMode.Length > 0)
			{
				this.blackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(blackWhiteMode);
			}

			if (normalBlackWhiteMode != null && normalBlackWhiteMode.Length > 0)
			{
				this.normalBlackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(normalBlackWhiteMode);
			}

			if (pureBlackWhiteMode != null && pureBlackWhiteMode.Length > 0)
			{
				this.pureBlackWhiteMode = VmlEnumUtil.ParseBlackWhiteMode(pureBlackWhiteMode);
			}

			if (enableClipping != null && enableClipping.Length > 0)
			{
				this.enableClipping = VmlEnumUtil.ParseTrueFalse(enableClipping);
			}

			if (clipToWrap != null && clipToWrap.Length > 0)
			{
				this.clipToWrap = VmlEnumUtil.ParseTrueFalse(clipToWrap);
			}
			if (connectorType != null && connectorType.Length > 0)
			{
				this.connectorType = VmlEnumUtil.ParseConnectorType(connectorType);
			}
			if (diagramNodeLayoutID != null && diagramNodeLayoutID.Length > 0)
			{
				// Int32.Parse uses the current culture and has no fallback: text such as "1.5"
				// raises FormatException, and values beyond the int range raise OverflowException.
				// Either exception leaves the constructor.
				this.diagramNodeLayoutID = Int32.Parse(diagramNodeLayoutID);
			}

			if (diagramNodeRecentLayoutID != null && diagramNodeRecentLayoutID.Length > 0)
			{
				this.diagramNodeRecentLayoutID = Int32.Parse(diagramNodeRecentLayoutID);
			}

			if (diagramNodeID != null && diagramNodeID.Length > 0)
			{
				this.diagramNodeID = Int32.Parse(diagramNodeID);
			}

			if (enableDoubleClickNotification != null && enableDoubleClickNotification.Length > 0)
			{
				this.enableDoubleClickNotification = VmlEnumUtil.ParseTrueFalse(enableDoubleClickNotification);
			}
			if (isFilled != null && isFilled.Length > 0)
			{
				this.isFilled = VmlEnumUtil.ParseTrueFalse(isFilled);
			}
			if (forceDash != null && forceDash.Length > 0)
			{
				this.forceDash = VmlEnumUtil.ParseTrueFalse(forceDash);
			}

			if (isHorizontalRule != null && isHorizontalRule.Length > 0)
			{
				this.isHorizontalRule = VmlEnumUtil.ParseTrueFalse(isHorizontalRule);
			}

			if (horizontalRuleAlignment != null && horizontalRuleAlignment.Length > 0)
			{
				this.horizontalRuleAlignment = VmlEnumUtil.ParseHorizontalAlignmentType(horizontalRuleAlignment);
			}

			if (enableHorizontalRule3DShading != null && enableHorizontalRule3DShading.Length > 0)
			{
				this.enableHorizontalRule3DShading = VmlEnumUtil.ParseTrueFalse(enableHorizontalRule3DShading);
			}

			if (horizontalRuleLengthPercentage != null && horizontalRuleLengthPercentage.Length > 0)
			{
				// The invariant culture makes "50.5" parse as 50.5 on any machine locale, matching
				// the invariant formatting ToString uses when writing o:hrpct.
				this.horizontalRuleLengthPercentage = Double.Parse(horizontalRuleLengthPercentage, CultureInfo.InvariantCulture);
			}

			if (enableHorizontalRuleStandardDisplay != null && enableHorizontalRuleStandardDisplay.Length > 0)
			{
				this.enableHorizontalRuleStandardDisplay = VmlEnumUtil.ParseTrueFalse(enableHorizontalRuleStandardDisplay);
			}			
			if (textInsetMode != null && textInsetMode.Length > 0)
			{
				this.textInsetMode = VmlEnumUtil.ParseInsetMode(textInsetMode);
			}
			if (insetBorderFromPath != null && insetBorderFromPath.Length > 0)
			{
				this.insetBorderFromPath = VmlEnumUtil.ParseTrueFalse(insetBorderFromPath);
			}
			if (isEmbeddedObject != null && isEmbeddedObject.Length > 0)
			{
				this.isEmbeddedObject = VmlEnumUtil.ParseTrueFalse(isEmbeddedObject);
			}

			if (displayEmbeddedObjectAsIcon != null && displayEmbeddedObjectAsIcon.Length > 0)
			{
				this.displayEmbeddedObjectAsIcon = VmlEnumUtil.ParseTrueFalse(displayEmbeddedObjectAsIcon);
			}
			if (hideShapeHandle != null && hideShapeHandle.Length > 0)
			{
				this.hideShapeHandle = VmlEnumUtil.ParseTrueFalse(hideShapeHandle);
			}

			if (preferRelativeResize != null && preferRelativeResize.Length > 0)
			{
				this.preferRelativeResize = VmlEnumUtil.ParseTrueFalse(preferRelativeResize);
			}

			if (print != null && print.Length > 0)
			{
				this.print = VmlEnumUtil.ParseTrueFalse(print);
			}
			if (regroupID != null && regroupID.Length > 0)
			{
				this.regroupID = Int32.Parse(regroupID);
			}
						
			if (optionalNumberID != null && optionalNumberID.Length > 0)
			{
				// Parsed as a double with the invariant culture, so o:spt accepts fractional text
				// as well as whole numbers.
				this.optionalNumberID = Double.Parse(optionalNumberID, CultureInfo.InvariantCulture);
			}
			if (isStroked != null && isStroked.Length > 0)
			{
				this.isStroked = VmlEnumUtil.ParseTrueFalse(isStroked);
			}
			
			if (existsInMasterSlide != null && existsInMasterSlide.Length > 0)
			{
				this.existsInMasterSlide = VmlEnumUtil.ParseTrueFalse(existsInMasterSlide);
			}
			if (hideScriptAnchor != null && hideScriptAnchor.Length > 0)
			{
				this.hideScriptAnchor = VmlEnumUtil.ParseTrueFalse(hideScriptAnchor);
			}
			if (shapeStyle != null && shapeStyle.Length > 0)
			{
				// The raw style text goes to the ShapeStyle constructor; what it keeps of that
				// text depends on that class.
				this.style = new ShapeStyle(shapeStyle);
			}
			

			// The first pass looks at the rect element itself, where no child branch matches, and
			// then reaches the end test. Each later pass looks at the node the reader has moved
			// to. A recognised child start element is handed, with the shared reader, to its own
			// class constructor. All other nodes, such as whitespace, text and unknown elements,
			// are only stepped over by Read.
			while (true)
			{
				// A child counts only if both its local name and its namespace URI match, so an
				// element named fill in some other namespace is skipped.
				if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "fill" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
				{
					Fill fill = new Fill(reader);
					content.Add(fill);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "formulas" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
				{
					FormulaSet formulaSet = new FormulaSet(reader);
					content.Add(formulaSet);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "handles" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
				{
					HandleSet handleSet = new HandleSet(reader);
					content.Add(handleSet);
				}
				else if (reader.XmlReader.LocalName == "path" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && reader.XmlReader.IsStartElement())
				{
					ShapePath shapePath = new ShapePath(reader);
					content.Add(shapePath);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "stroke" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
				{
					Stroke stroke = new Stroke(reader);
					content.Add(stroke);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "shadow" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
				{
					Shadow shadow = new Shadow(reader);
					content.Add(shadow);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "textbox" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
				{
					TextBox textBox = new TextBox(reader);
					content.Add(textBox);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "textpath" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
				{
					TextPath textPath = new TextPath(reader);
					content.Add(textPath);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "imagedata" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml")
				{
					Image image = new Image(reader);
					content.Add(image);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "skew" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
				{
					Skew skew = new Skew(reader);
					content.Add(skew);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "extrusion" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
				{
					Extrusion extrusion = new Extrusion(reader);
					content.Add(extrusion);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "callout" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
				{
					Callout callout = new Callout(reader);
					content.Add(callout);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "ClientData" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:excel")
				{
					ClientData clientData = new ClientData(reader);
					content.Add(clientData);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "lock" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
				{
					Lock lOck = new Lock(reader);
					content.Add(lOck);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "wrap" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
				{
					Wrap wrap = new Wrap(reader);
					content.Add(wrap);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "bordertop" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
				{
					TopBorder topBorder = new TopBorder(reader);
					content.Add(topBorder);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "borderbottom" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
				{
					BottomBorder bottomBorder = new BottomBorder(reader);
					content.Add(bottomBorder);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "borderright" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
				{
					RightBorder rightBorder = new RightBorder(reader);
					content.Add(rightBorder);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "borderleft" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
				{
					LeftBorder leftBorder = new LeftBorder(reader);
					content.Add(leftBorder);
				}
				else if (reader.XmlReader.IsStartElement() && reader.XmlReader.LocalName == "anchorlock" && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:word")
				{
					// AnchorLock is built without the reader, so it takes nothing from the element
					// and the reader is not moved here.
					AnchorLock anchorLock = new AnchorLock();
					content.Add(anchorLock);
				}
				
				// Ends the scan on this rectangle's end tag, or at once when the rect element
				// itself is empty. For example, with <v:rect fillcolor="red"/> the first pass
				// finds IsEmptyElement true and stops without reading past the element.
				if (reader.XmlReader.LocalName == localName && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:vml" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}
				// Moves on by one node before the next pass, so each node is examined once by the
				// branch tests and once by the end test.
				reader.XmlReader.Read();
			}		
		}

		/// <summary>
		/// Returns a new list on each call, so adding to or removing from it does not change
		/// content. The elements in it are the same objects as in content, not copies.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> copy = new List<IContentElement>();

			// Each direct child is followed at once by whatever its own GetContentElements
			// returns. For example, children [Fill, TextBox] where the TextBox returns [A, B] give
			// [Fill, the Fill's own items, TextBox, A, B].
			foreach (IContentElement element in content)
			{
				copy.Add(element);
				foreach (IContentElement item in element.GetContentElements())
				{
					copy.Add(item);
				}
			}

			return copy;
		}

		/// <summary>
		/// Copies every field of this class. Strings and value types are assigned directly, the
		/// style gets its own Clone, and each child is replaced by the result of its own Clone, so
		/// the new content list is a separate list.
		/// </summary>
		public Rectangle Clone()
		{
			Rectangle copy = new Rectangle();

			copy.allowInCell = this.allowInCell;
			copy.allowOverlap = this.allowOverlap;			
			copy.alternateText = this.alternateText;
			copy.blackWhiteMode = this.blackWhiteMode;
			copy.bottomBorderColor = this.bottomBorderColor;			
			copy.boundingPolygon = this.boundingPolygon;
			copy.gfxData = this.gfxData;
			copy.chromaKey = this.chromaKey;
			copy.clipToWrap = this.clipToWrap;
			copy.connectorType = this.connectorType;

			// The position among the field copies does not matter, since nothing else in Clone
			// reads content.
			foreach (IShapeElement element in content)
			{
				copy.content.Add(element.Clone());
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
			copy.normalBlackWhiteMode = this.normalBlackWhiteMode;
			copy.opacity = this.opacity;
			copy.optionalNumberID = this.optionalNumberID;
			copy.optionalStringID = this.optionalStringID;
			copy.preferRelativeResize = this.preferRelativeResize;
			copy.print = this.print;
			copy.pureBlackWhiteMode = this.pureBlackWhiteMode;
			copy.regroupID = this.regroupID;
			copy.rightBorderColor = this.rightBorderColor;
			copy.strokeColor = this.strokeColor;
			copy.strokeWeight = this.strokeWeight;
            // When style is null the copy keeps its own default, which is also null.
            if(this.style != null)
            {
                copy.style = this.style.Clone();
            }
			copy.target = this.target;
			copy.textInsetMode = this.textInsetMode;
			copy.title = this.title;
			copy.topBorderColor = this.topBorderColor;
			
			return copy;
		}

		/// <summary>
		/// Explicit interface forms so that code holding an IGroupElement or IVmlElement still
		/// receives a Rectangle produced by the typed Clone.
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
		/// Builds the whole element as one string. v collects the attributes, each starting with a
		/// space, and the children are then placed between an explicit start tag and end tag. For
		/// example, fillColor "red", isFilled false and regroupID 3 give &lt;v:rect fillcolor="red"
		/// filled="f" o:regroupid="3"&gt;&lt;/v:rect&gt;. The attributes follow the order of the
		/// tests below, not the order they had in the source.
		/// </summary>
		public override string ToString()
		{
			string v = "";
			// Each string field is written only when non-null and goes through
			// Util.EncodeEscapeCharacters. An empty string is therefore still written, as an
			// attribute with an empty value.
			if (alternateText != null)
			{
				v = v + " alt=\"" + Util.EncodeEscapeCharacters(alternateText) + "\"";
			}
						
			if (bottomBorderColor != null)
			{
				// The v: and o: prefixes are written literally; they are not derived from any
				// namespace URI.
				v = v + " o:borderbottomcolor=\"" + Util.EncodeEscapeCharacters(bottomBorderColor) + "\"";
			}

			if (leftBorderColor != null)
			{
				v = v + " o:borderleftcolor=\"" + Util.EncodeEscapeCharacters(leftBorderColor) + "\"";
			}

			if (rightBorderColor != null)
			{
				v = v + " o:borderrightcolor=\"" + Util.EncodeEscapeCharacters(rightBorderColor) + "\"";
			}

			if (topBorderColor != null)
			{
				v = v + " o:bordertopcolor=\"" + Util.EncodeEscapeCharacters(topBorderColor) + "\"";
			}						
			if (chromaKey != null)
			{
				v = v + " chromakey=\"" + Util.EncodeEscapeCharacters(chromaKey) + "\"";
			}
			if (cssReference != null)
			{
				v = v + " class=\"" + Util.EncodeEscapeCharacters(cssReference) + "\"";
			}
			if (coordinateSpaceOrigin != null)
			{
				v = v + " coordorigin=\"" + Util.EncodeEscapeCharacters(coordinateSpaceOrigin) + "\"";
			}
			if (coordinateSpaceSize != null)
			{
				v = v + " coordsize=\"" + Util.EncodeEscapeCharacters(coordinateSpaceSize) + "\"";
			}									
			if (fillColor != null)
			{
				v = v + " fillcolor=\"" + Util.EncodeEscapeCharacters(fillColor) + "\"";
			}			
			if (gfxData != null)
			{
				v = v + " o:gfxdata=\"" + Util.EncodeEscapeCharacters(gfxData) + "\"";
			}
			if (hyperlinkTarget != null)
			{
				v = v + " href=\"" + Util.EncodeEscapeCharacters(hyperlinkTarget) + "\"";
			}			
			if (id != null)
			{
				v = v + " id=\"" + Util.EncodeEscapeCharacters(id) + "\"";
			}			
			if (opacity != null)
			{
				v = v + " opacity=\"" + Util.EncodeEscapeCharacters(opacity) + "\"";
			}
			if (optionalStringID != null)
			{
				v = v + " o:spid=\"" + Util.EncodeEscapeCharacters(optionalStringID) + "\"";
			}
			if (strokeColor != null)
			{
				v = v + " strokecolor=\"" + Util.EncodeEscapeCharacters(strokeColor) + "\"";
			}
			if (strokeWeight != null)
			{
				v = v + " strokeweight=\"" + Util.EncodeEscapeCharacters(strokeWeight) + "\"";
			}
			
			// The style text is inserted exactly as ShapeStyle.ToString returns it, without the
			// escaping applied to the other strings. It is left out when that text is empty, even
			// if a ShapeStyle object is present.
			if (style != null && style.ToString().Length > 0)
			{
				v = v + " style=\"" + style.ToString() + "\"";
			}			
			if (target != null)
			{
				v = v + " target=\"" + Util.EncodeEscapeCharacters(target) + "\"";
			}			
			if (title != null)
			{
				v = v + " title=\"" + Util.EncodeEscapeCharacters(title) + "\"";
			}
			if (boundingPolygon != null)
			{
				v = v + " wrapcoords=\"" + Util.EncodeEscapeCharacters(boundingPolygon) + "\"";
			}

			// Flags with a false default are written only when true, and always as "t". A false
			// flag therefore produces the same output as an absent attribute.
			if (allowInCell)
			{
				v = v + " o:allowincell=\"t\"";
			}

			if (allowOverlap)
			{
				v = v + " o:allowoverlap=\"t\"";
			}
			if (isGraphicalBullet)
			{
				v = v + " o:bullet=\"t\"";
			}

			if (enableButtonPressBehavior)
			{
				v = v + " o:button=\"t\"";
			}

			if (blackWhiteMode != BlackWhiteMode.None)
			{
				// This overload of ParseBlackWhiteMode takes the enum and returns the attribute
				// text, the reverse of the string overload used in Parse.
				v = v + " o:bwmode=\"" + VmlEnumUtil.ParseBlackWhiteMode(blackWhiteMode) + "\"";
			}

			if (normalBlackWhiteMode != BlackWhiteMode.None)
			{
				v = v + " o:bwnormal=\"" + VmlEnumUtil.ParseBlackWhiteMode(normalBlackWhiteMode) + "\"";
			}

			if (pureBlackWhiteMode != BlackWhiteMode.None)
			{
				v = v + " o:bwpure=\"" + VmlEnumUtil.ParseBlackWhiteMode(pureBlackWhiteMode) + "\"";
			}

			if (enableClipping)
			{
				v = v + " o:clip=\"t\"";
			}

			if (clipToWrap)
			{
				v = v + " o:cliptowrap=\"t\"";
			}
			if (connectorType != ConnectorType.None)
			{
				v = v + " o:connectortype=\"" + VmlEnumUtil.ParseConnectorType(connectorType) + "\"";
			}
			// The test is greater than -1, so 0 is written as o:dgmlayout="0", while -1 or any
			// lower value is left out.
			if (diagramNodeLayoutID > -1)
			{
				v = v + " o:dgmlayout=\"" + diagramNodeLayoutID.ToString() + "\"";
			}

			if (diagramNodeRecentLayoutID > -1)
			{
				v = v + " o:dgmlayoutmru=\"" + diagramNodeRecentLayoutID.ToString() + "\"";
			}

			if (diagramNodeID > -1)
			{
				v = v + " o:dgmnodekind=\"" + diagramNodeID.ToString() + "\"";
			}

			if (enableDoubleClickNotification)
			{
				v = v + " o:doubleclicknotify=\"t\"";
			}
			// filled defaults to true, so only the false case appears in the output.
			if (!isFilled)
			{
				v = v + " filled=\"f\"";
			}

			if (forceDash)
			{
				v = v + " o:forcedash=\"t\"";
			}

			if (isHorizontalRule)
			{
				v = v + " o:hr=\"t\"";
			}

			if (horizontalRuleAlignment != HorizontalAlignmentType.None)
			{
				v = v + " o:hralign=\"" + VmlEnumUtil.ParseHorizontalAlignmentType(horizontalRuleAlignment) + "\"";
			}

			if (enableHorizontalRule3DShading)
			{
				v = v + " o:hrnoshade=\"t\"";
			}

			if (horizontalRuleLengthPercentage > -1)
			{
				// The invariant culture writes 50.5 as "50.5" rather than a locale form such as
				// "50,5", which keeps the value readable by Parse.
				v = v + " o:hrpct=\"" + horizontalRuleLengthPercentage.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			if (enableHorizontalRuleStandardDisplay)
			{
				v = v + " o:hrstd=\"t\"";
			}			
			if (textInsetMode != InsetMode.None)
			{
				v = v + " o:insetmode=\"" + VmlEnumUtil.ParseInsetMode(textInsetMode) + "\"";
			}
			if (insetBorderFromPath)
			{
				v = v + " o:insetpen=\"t\"";
			}
			if (isEmbeddedObject)
			{
				v = v + " o:ole=\"t\"";
			}

			if (displayEmbeddedObjectAsIcon)
			{
				v = v + " o:oleicon=\"t\"";
			}
			if (hideShapeHandle)
			{
                v = v + " o:oned=\"t\"";
			}

			if (preferRelativeResize)
			{
				v = v + " o:preferrelative=\"t\"";
			}

			if (print)
			{
				v = v + " print=\"t\"";
			}
			if (regroupID > -1)
			{
				// int.ToString with no format argument; it writes the number for any value above
				// -1, including 0.
				v = v + " o:regroupid=\"" + regroupID.ToString() + "\"";
			}
						
			if (optionalNumberID > -1)
			{
				v = v + " o:spt=\"" + optionalNumberID.ToString(CultureInfo.InvariantCulture) + "\"";
			}
			// Mirrors filled: only a false isStroked is written, as stroked="f".
			if (!isStroked)
			{
				v = v + " stroked=\"f\"";
			}
			
			if (existsInMasterSlide)
			{
				v = v + " o:userdrawn=\"t\"";
			}
			if (hideScriptAnchor)
			{
				v = v + " o:userhidden=\"t\"";
			}
			

			// The tag is always written with a separate closing tag, never in self-closing form,
			// even when content is empty.
			string s = "<v:rect" + v + ">";

			// Children are written in list order by their own ToString. Null entries are skipped,
			// since callers can add anything to the list through Content.
			for (int i = 0; i < content.Count; i++)
			{
				if (content[i] != null)
				{
					s = s + content[i].ToString();
				}
			}
			
			s = s + "</v:rect>";

			return s;
		}

		public bool AllowInCell
		{
			get { return allowInCell; }
			set { allowInCell = value; }
		}

		public bool AllowOverlap
		{
			get { return allowOverlap; }
			set { allowOverlap = value; }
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
		/// A value of -1 or below means not set; assigning one removes o:dgmlayout from the
		/// ToString output.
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
		/// Starts as true; setting it to false is the only way to get filled="f" in the output.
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
		/// Negative values below 0 but above -1 are still written by ToString; only -1 and lower
		/// count as not set.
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

		public int RegroupID
		{
			get { return regroupID; }
			set { regroupID = value; }
		}
		public string OptionalStringID
		{
			get { return optionalStringID; }
			set { optionalStringID = value; }
		}

		/// <summary>
		/// -1 or below means not set; any other double, fractional ones included, is written as
		/// o:spt using the invariant culture.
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
		/// Assigning null removes the style attribute from the output. An assigned object is kept
		/// by reference, so later changes to it show up in ToString.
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
		public string BoundingPolygon
		{
			get { return boundingPolygon; }
			set { boundingPolygon = value; }
		}
		public string GfxData
		{
			get { return gfxData; }
			set { gfxData = value; }
		}
		/// <summary>
		/// Returns the live list rather than a copy: anything added or removed here changes what
		/// ToString writes and what Clone copies. With no setter, the list object itself cannot be
		/// replaced.
		/// </summary>
		public IList<IShapeElement> Content
		{
			get { return content; }
		}
	}
}
