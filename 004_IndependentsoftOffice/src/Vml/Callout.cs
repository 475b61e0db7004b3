using System;
using System.Collections.Generic;
using System.Xml;
namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Single leader line (similar to a pointer) with candidate locations, used to explain objects or provide annotations.
	/// </summary>
	public class Callout : IShapeElement, IGroupElement, IContentElement, IVmlElement
	{
		/// <summary>
		/// All boolean fields default to false and are written only when true, so an explicit "f"
		/// in the source is not kept.
		/// </summary>
		private bool hasAccentBar;
		private CalloutAngle angle = CalloutAngle.None;
		private Unit dropDistance;
		private string dropPosition;
		private bool hasAutoDrop;
		private ExtensionHandlingBehavior extensionHandlingBehavior = ExtensionHandlingBehavior.None;
		private Unit gap;
		private Unit length;
		private bool isLengthSpecified;
		private bool hasFlipX;
		private bool hasFlipY;
		private bool display;
		private bool hasTextBorder;
		private CalloutType type = CalloutType.None;

		public Callout()
		{
		}

		internal Callout(InternalXmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads every attribute up front, while the reader is on the start tag, before the loop
		/// below advances it.
		/// </summary>
		private void Parse(InternalXmlReader reader)
		{
			string elementName = "callout";

			// The drop value is kept as the raw string without checking it; absent stays null and
			// is then left out of the output.
			dropPosition = reader.XmlReader.GetAttribute("drop");

			string accentBar = reader.XmlReader.GetAttribute("accentbar");
			string angleValue = reader.XmlReader.GetAttribute("angle");
			string dropAuto = reader.XmlReader.GetAttribute("dropauto");
			// Only ext is read from the VML namespace; the other attributes have no namespace.
			string extension = reader.XmlReader.GetAttribute("ext", "urn:schemas-microsoft-com:vml");
			string lengthSpecified = reader.XmlReader.GetAttribute("lengthspecified");
			string minusX = reader.XmlReader.GetAttribute("minusx");
			string minusY = reader.XmlReader.GetAttribute("minusy");
			string onValue = reader.XmlReader.GetAttribute("on");
			string textBorder = reader.XmlReader.GetAttribute("textborder");
			string typeValue = reader.XmlReader.GetAttribute("type");
			string distance = reader.XmlReader.GetAttribute("distance");
			string gapValue = reader.XmlReader.GetAttribute("gap");
			string lengthValue = reader.XmlReader.GetAttribute("length");

			if (accentBar != null && accentBar.Length > 0)
			{
				this.hasAccentBar = VmlEnumUtil.ParseTrueFalse(accentBar);
			}

			if (angleValue != null && angleValue.Length > 0)
			{
				this.angle = VmlEnumUtil.ParseCalloutAngle(angleValue);
			}

			if (dropAuto != null && dropAuto.Length > 0)
			{
				this.hasAutoDrop = VmlEnumUtil.ParseTrueFalse(dropAuto);
			}

			if (extension != null && extension.Length > 0)
			{
				this.extensionHandlingBehavior = VmlEnumUtil.ParseExtensionHandlingBehavior(extension);
			}

			if (lengthSpecified != null && lengthSpecified.Length > 0)
			{
				this.isLengthSpecified = VmlEnumUtil.ParseTrueFalse(lengthSpecified);
			}

			if (minusX != null && minusX.Length > 0)
			{
				this.hasFlipX = VmlEnumUtil.ParseTrueFalse(minusX);
			}

			if (minusY != null && minusY.Length > 0)
			{
				this.hasFlipY = VmlEnumUtil.ParseTrueFalse(minusY);
			}

			if (onValue != null && onValue.Length > 0)
			{
				this.display = VmlEnumUtil.ParseTrueFalse(onValue);
			}

			if (textBorder != null && textBorder.Length > 0)
			{
				this.hasTextBorder = VmlEnumUtil.ParseTrueFalse(textBorder);
			}

			if (typeValue != null && typeValue.Length > 0)
			{
				this.type = VmlEnumUtil.ParseCalloutType(typeValue);
			}

			// Distance, gap and length stay null unless present, and null means they are left out
			// of the output.
			if (distance != null && distance.Length > 0)
			{
				this.dropDistance = new Unit(distance);
			}

			if (gapValue != null && gapValue.Length > 0)
			{
				this.gap = new Unit(gapValue);
			}

			if (lengthValue != null && lengthValue.Length > 0)
			{
				this.length = new Unit(lengthValue);
			}

			// Skips forward to the o:callout end tag, or stops at once when the element is
			// self-closing; any child content is discarded.
			while (true)
			{
				if (reader.XmlReader.LocalName == elementName && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		public IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		/// <summary>
		/// The Unit values are deep-copied so that changing the copy's measurements leaves the
		/// original alone; the rest are value types or strings.
		/// </summary>
		public Callout Clone()
		{
			Callout copy = new Callout();
			copy.angle = this.angle;
			copy.display = this.display;
			if (this.dropDistance != null)
			{
				copy.dropDistance = this.dropDistance.Clone();
			}
			copy.dropPosition = this.dropPosition;
			copy.extensionHandlingBehavior = this.extensionHandlingBehavior;
			if (this.gap != null)
			{
				copy.gap = this.gap.Clone();
			}
			copy.hasAccentBar = this.hasAccentBar;
			copy.hasAutoDrop = this.hasAutoDrop;
			copy.hasFlipX = this.hasFlipX;
			copy.hasFlipY = this.hasFlipY;
			copy.hasTextBorder = this.hasTextBorder;
			copy.isLengthSpecified = this.isLengthSpecified;
			if (this.length != null)
			{
				copy.length = this.length.Clone();
			}
			copy.type = this.type;
			return copy;
		}

		IGroupElement IGroupElement.Clone()
		{
			return Clone();
		}

		IVmlElement IVmlElement.Clone()
		{
			return Clone();
		}

		IShapeElement IShapeElement.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Attributes are written in a fixed order that does not follow the order they are read in;
		/// only values that are set or true are written.
		/// </summary>
		public override string ToString()
		{
			string attributes = "";

			if (this.extensionHandlingBehavior != ExtensionHandlingBehavior.None)
			{
				attributes = attributes + " v:ext=\"" + VmlEnumUtil.ParseExtensionHandlingBehavior(this.extensionHandlingBehavior) + "\"";
			}

			if (this.display)
			{
				attributes = attributes + " on=\"t\"";
			}

			if (this.type != CalloutType.None)
			{
				attributes = attributes + " type=\"" + VmlEnumUtil.ParseCalloutType(this.type) + "\"";
			}

			// The three Unit values are written in English Metric Units, so what comes out may not
			// match the unit text that was read in.
			if (this.gap != null)
			{
				attributes = attributes + " gap=\"" + this.gap.ToEnglishMetricUnit().ToString() + "\"";
			}

			if (this.angle != CalloutAngle.None)
			{
				attributes = attributes + " angle=\"" + VmlEnumUtil.ParseCalloutAngle(this.angle) + "\"";
			}

			if (this.hasAutoDrop)
			{
				attributes = attributes + " dropauto=\"t\"";
			}

			// drop is escaped because it holds free text from the source, and it ends up inside
			// quotes.
			if (this.dropPosition != null)
			{
				attributes = attributes + " drop=\"" + Util.EncodeEscapeCharacters(this.dropPosition) + "\"";
			}

			if (this.dropDistance != null)
			{
				attributes = attributes + " distance=\"" + this.dropDistance.ToEnglishMetricUnit().ToString() + "\"";
			}

			if (this.isLengthSpecified)
			{
				attributes = attributes + " lengthspecified=\"t\"";
			}

			if (this.length != null)
			{
				attributes = attributes + " length=\"" + this.length.ToEnglishMetricUnit().ToString() + "\"";
			}

			if (this.hasAccentBar)
			{
				attributes = attributes + " accentbar=\"t\"";
			}

			if (this.hasTextBorder)
			{
				attributes = attributes + " textborder=\"t\"";
			}

			if (this.hasFlipX)
			{
				attributes = attributes + " minusx=\"t\"";
			}

			if (this.hasFlipY)
			{
				attributes = attributes + " minusy=\"t\"";
			}

			// Always self-closing because the callout keeps no child content.
			return "<o:callout" + attributes + "/>";
		}

		/// <summary>
		/// Gets or sets a Boolean value that specifies whether the callout should have an accent bar.
		/// The default value for this attribute is "f".
		/// </summary>
		public bool HasAccentBar
		{
			get { return hasAccentBar; }
			set { hasAccentBar = value; }
		}

		/// <summary>
		/// Gets or sets a CalloutAngle instance that specifies the preferred angles of the callout lines connecting to the callout textbox. 
		/// Any lines that connect at an angle other than these angles are slanted to the closest preferred angle.
		/// </summary>
		public CalloutAngle Angle
		{
			get { return angle; }
			set { angle = value; }
		}

		/// <summary>
		/// Gets or sets an Independentsoft.Office.Vml.Unit instance that detemrines the callout's maximum distance away from the corners of its callout box.
		/// This distance is measured in callout box coordinates.
		/// </summary>
		public Unit DropDistance
		{
			get { return dropDistance; }
			set { dropDistance = value; }
		}

		/// <summary>
		/// Gets or sets a value that specifies the preferred candidate positions of the specified callout relative to its callout text (callout textboxes are treated as rectangular boxes).
		/// The candidate position "Calculated-Z" is not available for polyline (arrowhead) callouts; "Calculated-Orthogonal"  is not available for two-segment rectangular or single (no-border) callouts.
		/// </summary>
		public string DropPosition
		{
			get { return dropPosition; }
			set { dropPosition = value; }
		}

		/// <summary>
		/// Gets or sets a Boolean value that specifies whether the vector shape should maintain a right angle between its callout text box
		/// and callout line as the callout text box is adjusted. The default value for this attribute is "f".
		/// </summary>
		public bool HasAutoDrop
		{
			get { return hasAutoDrop; }
			set { hasAutoDrop = value; }
		}

		/// <summary>
		/// Gets or sets an ExtensionHandlingBehavior instance that specifies how an application should handle this element being present when the parent element
		/// did not define a "ext" attribute.
		/// </summary>
		public ExtensionHandlingBehavior ExtensionHandlingBehavior
		{
			get { return extensionHandlingBehavior; }
			set { extensionHandlingBehavior = value; }
		}

		/// <summary>
		/// Gets or sets an Independentsoft.Office.Vml.Unit instance that specifies the space between the end of the callout line and the rectunagular callout textbox, in Points.
		/// </summary>
		public Unit Gap
		{
			get { return gap; }
			set { gap = value; }
		}

		/// <summary>
		/// Gets or sets an Independentsoft.Office.Vml.Unit instance that specifies the length of a callout's first segment, measured in callout box coordinates.
		/// </summary>
		public Unit Length
		{
			get { return length; }
			set { length = value; }
		}

		/// <summary>
		/// Gets or sets Boolean value that determines whether or not the length of the callout's first segment is exactly the length specified in the "length" attribute.
		/// The default value of this attribute is "f".
		/// </summary>
		public bool IsLengthSpecified
		{
			get { return isLengthSpecified; }
			set { isLengthSpecified = value; }
		}

		/// <summary>
		/// Gets or sets a Boolean value that specifies whether the callout bar's axis is flipped to the opposite side of the callout textbox.
		/// This selection is used if both sides are valid, and the first segment of the callout line points vertically (to the top or bottom of the textbox). Also, set this property to true if the values assigned to the left and right margins are the same, and those to the top and bottom margins are the same. The default value for this attribute is "f".
		/// </summary>
		public bool HasFlipX
		{
			get { return hasFlipX; }
			set { hasFlipX = value; }
		}

		/// <summary>
		/// Gets or sets a Boolean value that specifies whether the callout bar's axis is flipped to the opposite side of the callout textbox.
		/// Use this option if both sides are valid, and the first segment of the callout line points vertically (to the top or bottom of the textbox). Also, use this option if the values assigned to the left and right margins are the same, and those assigned to the top and bottom margins are the same. The default value for this attribute is "f".
		/// </summary>
		public bool HasFlipY
		{
			get { return hasFlipY; }
			set { hasFlipY = value; }
		}

		/// <summary>
		/// Gets or sets a Boolean value that specifies whether the callout's text box and lines are displayed for the specified callout.
		/// </summary>
		public bool Display
		{
			get { return display; }
			set { display = value; }
		}

		/// <summary>
		/// Gets or sets a Boolean value that specifies whether the textbox for the specified callout has borders. The default value for this attribute is "f".
		/// </summary>
		public bool HasTextBorder
		{
			get { return hasTextBorder; }
			set { hasTextBorder = value; }
		}

		/// <summary>
		/// Gets or sets a CalloutType instance that specifies the type of the callout.
		/// </summary>
		public CalloutType Type
		{
			get { return type; }
			set { type = value; }
		}
	}
}
