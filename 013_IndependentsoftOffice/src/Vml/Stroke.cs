using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Vml
{
	/// <summary>
	/// Specifies the presentation properties which shall be applied to the "stroke" (or outline) of a vector graphics shape when
	/// rendering. 
	/// </summary>
	public class Stroke : IShapeElement, IGroupElement, IContentElement, IVmlElement
	{
		private TextBoxBottomStroke bottom;
		private TextBoxInteriorStroke interior;
		private TextBoxLeftStroke left;
		private TextBoxRightStroke right;
		private TextBoxTopStroke top;
		private string alternateImageReferenceLocation;
		private string color;
		private string alternatePatternColor;
		private string dashPattern;
		private StrokeArrowType endArrow = StrokeArrowType.None;
		private StrokeArrowLength endArrowLength = StrokeArrowLength.None;
		private StrokeArrowWidth endArrowWidth = StrokeArrowWidth.None;
		private StrokeEndCapType endCap = StrokeEndCapType.None;
		private ExtensionHandlingBehavior extensionHandlingBehavior = ExtensionHandlingBehavior.None;
		private FillType fillType = FillType.None;
		private bool forceDash = false;
		private string imageUrl;
		private bool imageAlignment = false;
		private ImageAspect imageAspectRatio = ImageAspect.None;
		private string imageSize;
		private bool insetBorderFromPath = false;
		private StrokeJoinStyle joinStyle = StrokeJoinStyle.None;
		private StrokeLineStyle lineStyle = StrokeLineStyle.None;
		/// <summary>
		/// A value of -1 means no miter limit was set. ToString writes the attribute only when the
		/// value is greater than -1.
		/// </summary>
		private double miterLimit = -1d;
		private bool display;
		private string opacity;
		private string source;
		private StrokeArrowType startArrow = StrokeArrowType.None;
		private StrokeArrowLength startArrowLength = StrokeArrowLength.None;
		private StrokeArrowWidth startArrowWidth = StrokeArrowWidth.None;
		private string title;
		private string weight;

		/// <summary>
		/// Initializes a new instance the Stroke class.
		/// </summary>
		public Stroke()
		{
		}

		/// <summary>
		/// Expects the reader at or before the stroke element. The reader is left on the stroke end
		/// tag, or on the element itself if it is self-closing.
		/// </summary>
		internal Stroke(XmlReader reader)
		{
			Parse(reader);
		}

		/// <summary>
		/// Reads the stroke attributes from the start element, then the per-side child strokes,
		/// until the matching end tag. Any attribute that is absent or empty leaves its field at
		/// the initial value.
		/// </summary>
		private void Parse(XmlReader reader)
		{
			string strokeLocalName = "stroke";

			// The loop ends only on an end element whose name and namespace both match the stroke
			// element.
			while (reader.LocalName != strokeLocalName || reader.NamespaceURI != Namespace.Vml || reader.NodeType != XmlNodeType.EndElement)
			{
				if (reader.LocalName == strokeLocalName && reader.NamespaceURI == Namespace.Vml)
				{
					string alternateImageReferenceLocation = reader.GetAttribute("href");

					if (alternateImageReferenceLocation != null)
					{
						AlternateImageReferenceLocation = alternateImageReferenceLocation;
					}

					string color = reader.GetAttribute("color");

					if (color != null)
					{
						Color = color;
					}

					string alternatePatternColor = reader.GetAttribute("color2");

					if (alternatePatternColor != null)
					{
						AlternatePatternColor = alternatePatternColor;
					}

					string dashPattern = reader.GetAttribute("dashstyle");

					if (dashPattern != null)
					{
						DashPattern = dashPattern;
					}

					string opacity = reader.GetAttribute("opacity");

					if (opacity != null)
					{
						Opacity = opacity;
					}

					string title = reader.GetAttribute("title");

					if (title != null)
					{
						Title = title;
					}

					string weight = reader.GetAttribute("weight");

					if (weight != null)
					{
						Weight = weight;
					}

					// Enum and boolean attributes are converted only when non-empty, so the
					// converters never receive an empty string. Plain string attributes, by
					// contrast, keep an empty value as given.
					string endArrow = reader.GetAttribute("endarrow");

					if (endArrow != null && endArrow.Length > 0)
					{
						EndArrow = Util.VmlConverter.ParseStrokeArrowTypeEnum(endArrow);
					}

					string endArrowLength = reader.GetAttribute("endarrowlength");

					if (endArrowLength != null && endArrowLength.Length > 0)
					{
						EndArrowLength = Util.VmlConverter.ParseStrokeArrowLengthEnum(endArrowLength);
					}

					string endArrowWidth = reader.GetAttribute("endarrowwidth");

					if (endArrowWidth != null && endArrowWidth.Length > 0)
					{
						EndArrowWidth = Util.VmlConverter.ParseStrokeArrowWidthEnum(endArrowWidth);
					}

					string endCap = reader.GetAttribute("endcap");

					if (endCap != null && endCap.Length > 0)
					{
						EndCap = Util.VmlConverter.ParseStrokeEndCapEnum(endCap);
					}

					string extensionHandlingBehavior = reader.GetAttribute("ext", Namespace.Vml);

					if (extensionHandlingBehavior != null && extensionHandlingBehavior.Length > 0)
					{
						ExtensionHandlingBehavior = Util.VmlConverter.ParseExtensionHandlingBehaviorEnum(extensionHandlingBehavior);
					}

					string fillType = reader.GetAttribute("type");

					if (fillType != null && fillType.Length > 0)
					{
						FillType = Util.VmlConverter.ParseFillTypeEnum(fillType);
					}

					string forceDash = reader.GetAttribute("forcedash");

					if (forceDash != null && forceDash.Length > 0)
					{
						ForceDash = Util.VmlConverter.ParseSkewBooleanEnum(forceDash);
					}

					// This "href" is the one qualified with the Office namespace. The unqualified
					// "href" read above goes into AlternateImageReferenceLocation instead.
					string imageUrl = reader.GetAttribute("href", Namespace.Office);

					if (imageUrl != null)
					{
						ImageUrl = imageUrl;
					}

					string imageAlignment = reader.GetAttribute("althref");

					if (imageAlignment != null && imageAlignment.Length > 0)
					{
						ImageAlignment = Util.VmlConverter.ParseSkewBooleanEnum(imageAlignment);
					}

					string imageAspectRatio = reader.GetAttribute("imageaspect");

					if (imageAspectRatio != null && imageAspectRatio.Length > 0)
					{
						ImageAspectRatio = Util.VmlConverter.ParseImageAspectEnum(imageAspectRatio);
					}

					string imageSize = reader.GetAttribute("size");

					if (imageSize != null)
					{
						ImageSize = imageSize;
					}

					string insetBorderFromPath = reader.GetAttribute("insetpen");

					if (insetBorderFromPath != null && insetBorderFromPath.Length > 0)
					{
						InsetBorderFromPath = Util.VmlConverter.ParseSkewBooleanEnum(insetBorderFromPath);
					}

					string joinStyle = reader.GetAttribute("joinstyle");

					if (joinStyle != null && joinStyle.Length > 0)
					{
						JoinStyle = Util.VmlConverter.ParseStrokeJoinStyleEnum(joinStyle);
					}

					string lineStyle = reader.GetAttribute("linestyle");

					if (lineStyle != null && lineStyle.Length > 0)
					{
						LineStyle = Util.VmlConverter.ParseStrokeLineStyleEnum(lineStyle);
					}

					// Parsed with the invariant culture, so "1.5" reads the same under every
					// locale.
					string miterLimit = reader.GetAttribute("miterlimit");

					if (miterLimit != null && miterLimit.Length > 0)
					{
						// A value that does not convert is ignored, and MiterLimit keeps its
						// earlier value (-1 unless set).
						try
						{
							MiterLimit = Convert.ToDouble(miterLimit, System.Globalization.CultureInfo.InvariantCulture);
						}
						catch (Exception)
						{
						}
					}

					string display = reader.GetAttribute("on");

					if (display != null && display.Length > 0)
					{
						Display = Util.VmlConverter.ParseSkewBooleanEnum(display);
					}

					string source = reader.GetAttribute("src");

					if (source != null)
					{
						Source = source;
					}

					string startArrow = reader.GetAttribute("startarrow");

					if (startArrow != null && startArrow.Length > 0)
					{
						StartArrow = Util.VmlConverter.ParseStrokeArrowTypeEnum(startArrow);
					}

					string startArrowLength = reader.GetAttribute("startarrowlength");

					if (startArrowLength != null && startArrowLength.Length > 0)
					{
						StartArrowLength = Util.VmlConverter.ParseStrokeArrowLengthEnum(startArrowLength);
					}

					string startArrowWidth = reader.GetAttribute("startarrowwidth");

					if (startArrowWidth != null && startArrowWidth.Length > 0)
					{
						StartArrowWidth = Util.VmlConverter.ParseStrokeArrowWidthEnum(startArrowWidth);
					}
				}
				else if (reader.LocalName == Schema.Vml.LocalNameBottom && reader.NamespaceURI == Namespace.Office && reader.IsStartElement())
				{
					bottom = new TextBoxBottomStroke(reader);
				}
				else if (reader.LocalName == Schema.Vml.LocalNameInterior && reader.NamespaceURI == Namespace.Office && reader.IsStartElement())
				{
					interior = new TextBoxInteriorStroke(reader);
				}
				else if (reader.LocalName == Schema.Vml.LocalNameLeft && reader.NamespaceURI == Namespace.Office && reader.IsStartElement())
				{
					left = new TextBoxLeftStroke(reader);
				}
				else if (reader.LocalName == Schema.Vml.LocalNameRight && reader.NamespaceURI == Namespace.Office && reader.IsStartElement())
				{
					right = new TextBoxRightStroke(reader);
				}
				else if (reader.LocalName == Schema.Vml.LocalNameTop && reader.NamespaceURI == Namespace.Office && reader.IsStartElement())
				{
					top = new TextBoxTopStroke(reader);
				}

				// A self-closing stroke has no end tag, so the loop must stop here. Otherwise it
				// would keep reading past the element.
				if (reader.LocalName == strokeLocalName && reader.NamespaceURI == Namespace.Vml && reader.IsEmptyElement)
				{
					break;
				}

				reader.Read();
			}
		}

		/// <summary>
		/// Stroke exposes no content elements, so the list is always new and empty. The per-side
		/// strokes are reached through their properties instead.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			IList<IContentElement> elements = new List<IContentElement>();

			return elements;
		}

		/// <summary>
		/// Creates a new Stroke instance that is a copy of the current instance.
		/// </summary>
		/// <returns>A new Stroke instance that is a copy of this instance.</returns>
		public Stroke Clone()
		{
			// Per-side strokes are cloned, so changing one in the copy never changes the original.
			// A null side stays null. All other fields are value types or immutable strings.
			Stroke copy = new Stroke();

			copy.alternateImageReferenceLocation = alternateImageReferenceLocation;
			
			if (bottom != null)
			{		
				copy.bottom = bottom.Clone();
			}
			
			copy.color = color;
			copy.dashPattern = dashPattern;
			copy.display = display;
			copy.endArrow = endArrow;
			copy.endArrowLength = endArrowLength;
			copy.endArrowWidth = endArrowWidth;
			copy.endCap = endCap;
			copy.extensionHandlingBehavior = extensionHandlingBehavior;
			copy.fillType = fillType;
			copy.forceDash = forceDash;
			copy.imageUrl = imageUrl;
			copy.insetBorderFromPath = insetBorderFromPath;
			
			if (interior != null)
			{		
				copy.interior = interior.Clone();
			}

			copy.joinStyle = joinStyle;
			
			if (left != null)
			{		
				copy.left = left.Clone();
			}

			copy.lineStyle = lineStyle;
			copy.miterLimit = miterLimit;
			copy.alternatePatternColor = alternatePatternColor;
			copy.opacity = opacity;
			
			if (right != null)
			{		
				copy.right = right.Clone();
			}

			copy.source = source;
			copy.startArrow = startArrow;
			copy.startArrowLength = startArrowLength;
			copy.startArrowWidth = startArrowWidth;
			copy.title = title;

			if (top != null)
			{		
				copy.top = top.Clone();
			}

			copy.imageAlignment = imageAlignment;
			copy.imageAspectRatio = imageAspectRatio;
			copy.imageSize = imageSize;
			copy.weight = weight;

			return copy;
		}

		IVmlElement IVmlElement.Clone()
		{
			return Clone();
		}

		IGroupElement IGroupElement.Clone()
		{
			return Clone();
		}

		IShapeElement IShapeElement.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// Attributes are written in a fixed order that does not depend on the order they were
		/// parsed in. Each is written only when it differs from its unset value: not null, not
		/// None, or true.
		/// </summary>
		public override string ToString()
		{
			string attributes = "";
			string elements = "";

			if (extensionHandlingBehavior != ExtensionHandlingBehavior.None)
			{
				attributes = attributes + " v:ext=" + "\"" + Util.VmlConverter.ToString(extensionHandlingBehavior) + "\"";
			}

			// Booleans are written only when true, and always as "t". A false value and an absent
			// attribute produce the same output.
			if (display)
			{
				attributes = attributes + " on=\"t\"";
			}

			if (weight != null)
			{
				attributes = attributes + " weight=" + "\"" + Util.StringEncoder.EncodeXmlAttribute(weight) + "\"";
			}

			if (color != null)
			{
				attributes = attributes + " color=" + "\"" + Util.StringEncoder.EncodeXmlAttribute(color) + "\"";
			}

			if (alternatePatternColor != null)
			{
				attributes = attributes + " color2=" + "\"" + Util.StringEncoder.EncodeXmlAttribute(alternatePatternColor) + "\"";
			}

			if (opacity != null)
			{
				attributes = attributes + " opacity=" + "\"" + Util.StringEncoder.EncodeXmlAttribute(opacity) + "\"";
			}

			if (lineStyle != StrokeLineStyle.None)
			{
				attributes = attributes + " linestyle=" + "\"" + Util.VmlConverter.ToString(lineStyle) + "\"";
			}

			// Zero and every positive value are written, while -1 and anything below are left out.
			// For example, 8 gives miterlimit="8", formatted with the invariant culture.
			if (miterLimit > -1)
			{
				attributes = attributes + " miterlimit=" + "\"" + miterLimit.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
			}

			if (joinStyle != StrokeJoinStyle.None)
			{
				attributes = attributes + " joinstyle=" + "\"" + Util.VmlConverter.ToString(joinStyle) + "\"";
			}

			if (endCap != StrokeEndCapType.None)
			{
				attributes = attributes + " endcap=" + "\"" + Util.VmlConverter.ToString(endCap) + "\"";
			}

			if (dashPattern != null)
			{
				attributes = attributes + " dashstyle=" + "\"" + Util.StringEncoder.EncodeXmlAttribute(dashPattern) + "\"";
			}

			if (insetBorderFromPath)
			{
				attributes = attributes + " insetpen=\"t\"";
			}

			if (fillType != FillType.None)
			{
				attributes = attributes + " type=" + "\"" + Util.VmlConverter.ToString(fillType) + "\"";
			}

			if (source != null)
			{
				attributes = attributes + " src=" + "\"" + Util.StringEncoder.EncodeXmlAttribute(source) + "\"";
			}

			if (imageAspectRatio != ImageAspect.None)
			{
				attributes = attributes + " imageaspect=" + "\"" + Util.VmlConverter.ToString(imageAspectRatio) + "\"";
			}

			if (imageSize != null)
			{
				attributes = attributes + " size=" + "\"" + Util.StringEncoder.EncodeXmlAttribute(imageSize) + "\"";
			}

			if (imageAlignment)
			{
				attributes = attributes + " althref=\"t\"";
			}

			if (startArrow != StrokeArrowType.None)
			{
				attributes = attributes + " startarrow=" + "\"" + Util.VmlConverter.ToString(startArrow) + "\"";
			}

			if (startArrowWidth != StrokeArrowWidth.None)
			{
				attributes = attributes + " startarrowwidth=" + "\"" + Util.VmlConverter.ToString(startArrowWidth) + "\"";
			}

			if (startArrowLength != StrokeArrowLength.None)
			{
				attributes = attributes + " startarrowlength=" + "\"" + Util.VmlConverter.ToString(startArrowLength) + "\"";
			}

			if (endArrow != StrokeArrowType.None)
			{
				attributes = attributes + " endarrow=" + "\"" + Util.VmlConverter.ToString(endArrow) + "\"";
			}

			if (endArrowWidth != StrokeArrowWidth.None)
			{
				attributes = attributes + " endarrowwidth=" + "\"" + Util.VmlConverter.ToString(endArrowWidth) + "\"";
			}

			if (endArrowLength != StrokeArrowLength.None)
			{
				attributes = attributes + " endarrowlength=" + "\"" + Util.VmlConverter.ToString(endArrowLength) + "\"";
			}

			if (imageUrl != null)
			{
				attributes = attributes + " href=" + "\"" + Util.StringEncoder.EncodeXmlAttribute(imageUrl) + "\"";
			}

			if (alternateImageReferenceLocation != null)
			{
				attributes = attributes + " r:href=" + "\"" + Util.StringEncoder.EncodeXmlAttribute(alternateImageReferenceLocation) + "\"";
			}

			if (title != null)
			{
				attributes = attributes + " title=" + "\"" + Util.StringEncoder.EncodeXmlAttribute(title) + "\"";
			}

			if (forceDash)
			{
				attributes = attributes + " forcedash=\"t\"";
			}

			// Unlike Skew, the stroke always gets separate open and close tags, even when it has
			// no children.
			string result = "<v:stroke" + attributes + ">";

			// Children are written in the order left, top, right, bottom, interior, whatever order
			// they appeared in when read.
			if (left != null)
			{
				result = result + left.ToString();
			}

			if (top != null)
			{
				result = result + top.ToString();
			}

			if (right != null)
			{
				result = result + right.ToString();
			}

			if (bottom != null)
			{
				result = result + bottom.ToString();
			}

			if (interior != null)
			{
				result = result + interior.ToString();
			}

			result = result + "</v:stroke>";

			return result;
		}

		/// <summary>
		/// Gets or sets the stroke for the bottom border.
		/// </summary>
		public TextBoxBottomStroke Bottom
		{
			get{return bottom;}
			set{bottom = value;}
		}

		/// <summary>
		/// Gets or sets the stroke for the interior borders.
		/// </summary>
		public TextBoxInteriorStroke Interior
		{
			get{return interior;}
			set{interior = value;}
		}

		/// <summary>
		/// Gets or sets the stroke for the left border.
		/// </summary>
		public TextBoxLeftStroke Left
		{
			get{return left;}
			set{left = value;}
		}

		/// <summary>
		/// Gets or sets the stroke for the right border.
		/// </summary>
		public TextBoxRightStroke Right
		{
			get{return right;}
			set{right = value;}
		}

		/// <summary>
		/// Gets or sets the stroke for the top border.
		/// </summary>
		public TextBoxTopStroke Top
		{
			get{return top;}
			set{top = value;}
		}

		/// <summary>
		/// Gets or sets the alternate reference.
		/// </summary>
		public string AlternateImageReferenceLocation
		{
			get{return alternateImageReferenceLocation;}
			set{alternateImageReferenceLocation = value;}
		}

		/// <summary>
		/// Gets or sets the stroke color.
		/// </summary>
		public string Color
		{
			get{return color;}
			set{color = value;}
		}

		/// <summary>
		/// Gets or sets the alternate pattern color.
		/// </summary>
		public string AlternatePatternColor
		{
			get{return alternatePatternColor;}
			set{alternatePatternColor = value;}
		}

		/// <summary>
		/// Gets or sets the stroke dash pattern.
		/// </summary>
		public string DashPattern
		{
			get{return dashPattern;}
			set{dashPattern = value;}
		}

		/// <summary>
		/// Gets or sets the type of arrowhead on stroke ending.
		/// </summary>
		public StrokeArrowType EndArrow
		{
			get{return endArrow;}
			set{endArrow = value;}
		}

		/// <summary>
		/// Gets or sets the length of arrowhead on stroke ending.
		/// </summary>
		public StrokeArrowLength EndArrowLength
		{
			get{return endArrowLength;}
			set{endArrowLength = value;}
		}

		/// <summary>
		/// Gets or sets the width of arrowhead on stroke ending.
		/// </summary>
		public StrokeArrowWidth EndArrowWidth
		{
			get{return endArrowWidth;}
			set{endArrowWidth = value;}
		}

		/// <summary>
		/// Gets or sets the segment endpoint style.
		/// </summary>
		public StrokeEndCapType EndCap
		{
			get{return endCap;}
			set{endCap = value;}
		}

		/// <summary>
		/// Gets or sets the extension handling.
		/// </summary>
		public ExtensionHandlingBehavior ExtensionHandlingBehavior
		{
			get{return extensionHandlingBehavior;}
			set{extensionHandlingBehavior = value;}
		}

		/// <summary>
		/// Gets or sets the stroke fill type.
		/// </summary>
		public FillType FillType
		{
			get{return fillType;}
			set{fillType = value;}
		}

		/// <summary>
		/// Gets or sets whether to start each dash with a dot or line.
		/// </summary>
		public bool ForceDash
		{
			get{return forceDash;}
			set{forceDash = value;}
		}

		/// <summary>
		/// Gets or sets the image URL.
		/// </summary>
		public string ImageUrl
		{
			get{return imageUrl;}
			set{imageUrl = value;}
		}

		/// <summary>
		/// Gets or sets the ImageAlignment.
		/// </summary>
		public bool ImageAlignment
		{
			get{return imageAlignment;}
			set{imageAlignment = value;}
		}

		/// <summary>
		/// Gets or sets the stroke image aspect ratio.
		/// </summary>
		public ImageAspect ImageAspectRatio
		{
			get{return imageAspectRatio;}
			set{imageAspectRatio = value;}
		}

		/// <summary>
		/// Gets or sets the stroke image size.
		/// </summary>
		public string ImageSize
		{
			get{return imageSize;}
			set{imageSize = value;}
		}

		/// <summary>
		/// Gets or sets the inset the border within the stroke width.
		/// </summary>
		public bool InsetBorderFromPath
		{
			get{return insetBorderFromPath;}
			set{insetBorderFromPath = value;}
		}

		/// <summary>
		/// Gets or sets the stroke center line join determination.
		/// </summary>
		public StrokeJoinStyle JoinStyle
		{
			get{return joinStyle;}
			set{joinStyle = value;}
		}

		/// <summary>
		/// Gets or sets the stroke line style.
		/// </summary>
		public StrokeLineStyle LineStyle
		{
			get{return lineStyle;}
			set{lineStyle = value;}
		}

		/// <summary>
		/// Gets or sets the stroke miter limit.
		/// </summary>
		public double MiterLimit
		{
			get{return miterLimit;}
			set{miterLimit = value;}
		}

		/// <summary>
		/// Gets or sets whether the stroke is displayed.
		/// </summary>
		public bool Display
		{
			get{return display;}
			set{display = value;}
		}

		/// <summary>
		/// Gets or sets opacity of stroke foreground color.
		/// </summary>
		public string Opacity
		{
			get{return opacity;}
			set{opacity = value;}
		}

		/// <summary>
		/// Gets or sets the image data for the stroke.
		/// </summary>
		public string Source
		{
			get{return source;}
			set{source = value;}
		}

		/// <summary>
		/// Gets or sets the arrowhead on stroke beginning.
		/// </summary>
		public StrokeArrowType StartArrow
		{
			get{return startArrow;}
			set{startArrow = value;}
		}

		/// <summary>
		/// Gets or sets the length of arrowhead on stroke beginning.
		/// </summary>
		public StrokeArrowLength StartArrowLength
		{
			get{return startArrowLength;}
			set{startArrowLength = value;}
		}

		/// <summary>
		/// Gets or sets the width of arrowhead on stroke beginning.
		/// </summary>
		public StrokeArrowWidth StartArrowWidth
		{
			get{return startArrowWidth;}
			set{startArrowWidth = value;}
		}

		/// <summary>
		/// Gets or sets the stroke name.
		/// </summary>
		public string Title
		{
			get{return title;}
			set{title = value;}
		}

		/// <summary>
		/// Gets or sets the line width for stroke.
		/// </summary>
		public string Weight
		{
			get{return weight;}
			set{weight = value;}
		}
	}
}
