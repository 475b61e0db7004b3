/*
 * Models a VML stroke element named right in the Office namespace. It reads the element's
 * attributes from an XML reader, copies them with Clone and writes them back as a self-closing
 * <o:right .../> tag with ToString. The internal constructor passes the reader to Parse. Parse
 * reads every attribute before moving, so the reader must start on the element's start tag; it
 * then advances the reader to the element's end. The stroke values live in inherited StrokeChild
 * properties that Parse, Clone and ToString each handle one by one, so a property added there must
 * be handled in all three to survive a read, copy and write round trip.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Vml
{
	public class TextBoxRightStroke : StrokeChild, IVmlElement, IContentElement
	{
		/// <summary>
		/// Sets nothing itself, so every property keeps the value StrokeChild gives it until
		/// assigned.
		/// </summary>
		public TextBoxRightStroke()
		{
		}	

		/// <summary>
		/// The reader must already sit on this element's start tag, because Parse reads attributes
		/// from the current node before advancing.
		/// </summary>
		internal TextBoxRightStroke(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			// Local name the closing loop waits for. It is matched together with the Office
			// namespace URI, so a right element in another namespace does not end the loop.
			string endElement = "right";
				
			// String-valued attributes are stored exactly as read. A missing attribute gives null,
			// which ToString treats as absent. An empty one stays an empty string and is written
			// back as attr="".
			AlternateImageReferenceLocation = reader.XmlReader.GetAttribute("althref");
			Color = reader.XmlReader.GetAttribute("color");
			AlternatePatternColor = reader.XmlReader.GetAttribute("color2");
			DashPattern = reader.XmlReader.GetAttribute("dashstyle");
			// href is looked up by namespace URI rather than by prefix, so any prefix bound to the
			// Office namespace matches; ToString writes it back with the o: prefix.
			ImageUrl = reader.XmlReader.GetAttribute("href", "urn:schemas-microsoft-com:office:office");
			ImageSize = reader.XmlReader.GetAttribute("imagesize");
			Opacity = reader.XmlReader.GetAttribute("opacity");
			Source = reader.XmlReader.GetAttribute("src");
			Title = reader.XmlReader.GetAttribute("title");
			Weight = reader.XmlReader.GetAttribute("weight");

			// These attributes are read into locals first and converted below only when present
			// and non-empty, so an absent or empty attribute leaves the inherited property
			// unchanged instead of being parsed.
			string endArrow = reader.XmlReader.GetAttribute("endarrow");
			string endArrowLength = reader.XmlReader.GetAttribute("endarrowlength");
			string endArrowWidth = reader.XmlReader.GetAttribute("endarrowwidth");
			string endCap = reader.XmlReader.GetAttribute("endcap");
			// ext is matched by the VML namespace URI and is written back by ToString as v:ext.
			string extendedHandlingBehavior = reader.XmlReader.GetAttribute("ext", "urn:schemas-microsoft-com:vml");
			string fillType = reader.XmlReader.GetAttribute("filltype");
			string forceDash = reader.XmlReader.GetAttribute("forcedash");
			string imageAlignment = reader.XmlReader.GetAttribute("imagealignshape");
			string imageAspect = reader.XmlReader.GetAttribute("imageaspect");
			string insertPen = reader.XmlReader.GetAttribute("insetpen");
			string joinStyle = reader.XmlReader.GetAttribute("joinstyle");
			string lineStyle = reader.XmlReader.GetAttribute("linestyle");
			string limit = reader.XmlReader.GetAttribute("miterlimit");
			string display = reader.XmlReader.GetAttribute("on");
			string startArrow = reader.XmlReader.GetAttribute("startarrow");
			string startArrowLength = reader.XmlReader.GetAttribute("startarrowlength");
			string startArrowWidth = reader.XmlReader.GetAttribute("startarrowwidth");

			if(endArrow != null && endArrow.Length > 0)
			{
				EndArrow = VmlEnumUtil.ParseStrokeArrowType(endArrow);
			}

			if(endArrowLength != null && endArrowLength.Length > 0)
			{
				EndArrowLength = VmlEnumUtil.ParseStrokeArrowLength(endArrowLength);
			}

			if(endArrowWidth != null && endArrowWidth.Length > 0)
			{
				EndArrowWidth = VmlEnumUtil.ParseStrokeArrowWidth(endArrowWidth);
			}

			if(endCap != null && endCap.Length > 0)
			{
				EndCap = VmlEnumUtil.ParseStrokeEndCapType(endCap);
			}
			
			if(extendedHandlingBehavior != null && extendedHandlingBehavior.Length > 0)
			{
				this.ExtensionHandlingBehavior = VmlEnumUtil.ParseExtensionHandlingBehavior(extendedHandlingBehavior);
			}

			if(fillType != null && fillType.Length > 0)
			{
				this.FillType = VmlEnumUtil.ParseFillType(fillType);
			}

			if(forceDash != null && forceDash.Length > 0)
			{
				ForceDash = VmlEnumUtil.ParseTrueFalse(forceDash);
			}

			if(imageAlignment != null && imageAlignment.Length > 0)
			{
				ImageAlignment = VmlEnumUtil.ParseTrueFalse(imageAlignment);
			}

			if(imageAspect != null && imageAspect.Length > 0)
			{
				ImageAspectRatio = VmlEnumUtil.ParseImageAspect(imageAspect);
			}

			if(insertPen != null && insertPen.Length > 0)
			{
				InsetBorderFromPath = VmlEnumUtil.ParseTrueFalse(insertPen);
			}

			if(joinStyle != null && joinStyle.Length > 0)
			{
				JoinStyle = VmlEnumUtil.ParseStrokeJoinStyle(joinStyle);
			}

			if(lineStyle != null && lineStyle.Length > 0)
			{
				LineStyle = VmlEnumUtil.ParseStrokeLineStyle(lineStyle);
			}

			if(limit != null && limit.Length > 0)
			{
				// Parsed with the invariant culture, so "1.5" is read as one and a half whatever
				// the thread culture is. A non-numeric value makes Double.Parse throw
				// FormatException.
				MiterLimit = Double.Parse(limit, CultureInfo.InvariantCulture.NumberFormat);
			}

			if(display != null && display.Length > 0)
			{
				Display = VmlEnumUtil.ParseTrueFalse(display);
			}

			if(startArrow != null && startArrow.Length > 0)
			{
				StartArrow = VmlEnumUtil.ParseStrokeArrowType(startArrow);
			}

			if(startArrowLength != null && startArrowLength.Length > 0)
			{
				StartArrowLength = VmlEnumUtil.ParseStrokeArrowLength(startArrowLength);
			}

			if(startArrowWidth != null && startArrowWidth.Length > 0)
			{
				StartArrowWidth = VmlEnumUtil.ParseStrokeArrowWidth(startArrowWidth);
			}



			// Advances the reader until it sits on this element's end tag. If the start tag is
			// self-closing (IsEmptyElement is true there), the loop breaks at once without
			// reading. Either way the reader ends on the last node of this element, and any child
			// nodes are passed over unread.
			while(true)
			{
				if(reader.XmlReader.LocalName == endElement && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office" && (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
				{
					break;
				}

				reader.XmlReader.Read();
			}
		}

		/// <summary>
		/// The element carries no child content, so each call returns a new empty list; adding to
		/// it does not change this object.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		/// <summary>
		/// Builds a new instance and assigns each property that Parse and ToString use. A property
		/// left out here would keep its default in the copy.
		/// </summary>
		public TextBoxRightStroke Clone()
		{
			TextBoxRightStroke tempTextBoxRightStroke = new TextBoxRightStroke();
			tempTextBoxRightStroke.AlternateImageReferenceLocation = AlternateImageReferenceLocation;
			tempTextBoxRightStroke.AlternatePatternColor = AlternatePatternColor;		
			tempTextBoxRightStroke.Color = Color;
			tempTextBoxRightStroke.DashPattern = DashPattern;
			tempTextBoxRightStroke.Display = Display;
			tempTextBoxRightStroke.EndArrow = EndArrow;
			tempTextBoxRightStroke.EndArrowLength = EndArrowLength;
			tempTextBoxRightStroke.EndArrowWidth = EndArrowWidth;
			tempTextBoxRightStroke.EndCap = EndCap;
			tempTextBoxRightStroke.ExtensionHandlingBehavior = this.ExtensionHandlingBehavior;
			tempTextBoxRightStroke.FillType = this.FillType;
			tempTextBoxRightStroke.ForceDash = ForceDash;
			tempTextBoxRightStroke.ImageAlignment = ImageAlignment;
			tempTextBoxRightStroke.ImageAspectRatio = ImageAspectRatio;
			tempTextBoxRightStroke.ImageSize = ImageSize;
			tempTextBoxRightStroke.ImageUrl = ImageUrl;
			tempTextBoxRightStroke.InsetBorderFromPath = InsetBorderFromPath;
			tempTextBoxRightStroke.JoinStyle = JoinStyle;
			tempTextBoxRightStroke.LineStyle = LineStyle;
			tempTextBoxRightStroke.MiterLimit = MiterLimit;
			tempTextBoxRightStroke.Opacity = Opacity;
			tempTextBoxRightStroke.Source = Source;
			tempTextBoxRightStroke.StartArrow = StartArrow;
			tempTextBoxRightStroke.StartArrowLength = StartArrowLength;
			tempTextBoxRightStroke.StartArrowWidth = StartArrowWidth;
			tempTextBoxRightStroke.Title = Title;
			tempTextBoxRightStroke.Weight = Weight;
			

			return tempTextBoxRightStroke;
		}

		/// <summary>
		/// Explicit interface implementation, so code holding an IVmlElement gets the typed copy
		/// from the public Clone.
		/// </summary>
		IVmlElement IVmlElement.Clone()
		{
			return Clone();
		}
	
		/// <summary>
		/// Appends attributes in a fixed order, skipping null strings, enum values equal to None
		/// and false flags. Example: with Display true, Color "red", every other string null, every
		/// enum None and MiterLimit not above -1, the result is &lt;o:right on="t"
		/// color="red"/&gt;.
		/// </summary>
		public override string ToString()
		{
			string outputString = "";
		
			if(this.ExtensionHandlingBehavior != ExtensionHandlingBehavior.None)
			{
				outputString += " v:ext=\"" + VmlEnumUtil.ParseExtensionHandlingBehavior(this.ExtensionHandlingBehavior) + "\"";
			}

			// Flag attributes are written only when true, as "t"; a false value is expressed by
			// leaving the attribute out.
			if(Display)
			{
				outputString += " on=\"t\"";
			}

			if(Weight != null)
			{
				// Free-text values pass through Util.EncodeEscapeCharacters before being placed
				// inside the quotes, while enum values are turned into text by VmlEnumUtil.
				outputString += " weight=\"" + Util.EncodeEscapeCharacters(Weight) + "\"";
			}

			if(Color != null)
			{
				outputString += " color=\"" + Util.EncodeEscapeCharacters(Color) + "\"";
			}

			if(AlternatePatternColor != null)
			{
				outputString += " color2=\"" + Util.EncodeEscapeCharacters(AlternatePatternColor) + "\"";
			}

			if(Opacity != null)
			{
				outputString += " opacity=\"" + Util.EncodeEscapeCharacters(Opacity) + "\"";
			}

			if (LineStyle != StrokeLineStyle.None)
			{
				outputString += " linestyle=\"" + VmlEnumUtil.ParseStrokeLineStyle(LineStyle) + "\"";
			}

			// Any value above -1 is written, including 0; -1 or lower leaves the attribute out.
			// The invariant culture keeps a period as the decimal mark, which matches how Parse
			// reads it.
			if (MiterLimit > -1)
			{
				outputString += " miterlimit=\"" + MiterLimit.ToString(CultureInfo.InvariantCulture) + "\"";
			}

			if (JoinStyle != StrokeJoinStyle.None)
			{
				outputString += " joinstyle=\"" + VmlEnumUtil.ParseStrokeJoinStyle(JoinStyle) + "\"";
			}

			if(EndCap != StrokeEndCapType.None)
			{
				outputString += " endcap=\"" + VmlEnumUtil.ParseStrokeEndCapType(EndCap) + "\"";
			}

			if(DashPattern != null)
			{
				outputString += " dashstyle=\"" + Util.EncodeEscapeCharacters(DashPattern) + "\"";
			}

			if(InsetBorderFromPath)
			{
				outputString += " insetpen=\"t\"";
			}

			if(this.FillType != FillType.None)
			{
				outputString += " filltype=\"" + VmlEnumUtil.ParseFillType(this.FillType) + "\"";
			}

			if(Source != null)
			{
				outputString += " src=\"" + Util.EncodeEscapeCharacters(Source) + "\"";
			}

			if(ImageAspectRatio != ImageAspect.None)
			{
				outputString += " imageaspect=\"" + VmlEnumUtil.ParseImageAspect(ImageAspectRatio) + "\"";
			}

			if(ImageSize != null)
			{
				outputString += " imagesize=\"" + Util.EncodeEscapeCharacters(ImageSize) + "\"";
			}

			if(ImageAlignment)
			{
				outputString += " imagealignshape=\"t\"";
			}

			if (StartArrow != StrokeArrowType.None)
			{
				outputString += " startarrow=\"" + VmlEnumUtil.ParseStrokeArrowType(StartArrow) + "\"";
			}

			if (StartArrowWidth != StrokeArrowWidth.None)
			{
				outputString += " startarrowwidth=\"" + VmlEnumUtil.ParseStrokeArrowWidth(StartArrowWidth) + "\"";
			}

			if (StartArrowLength != StrokeArrowLength.None)
			{
				outputString += " startarrowlength=\"" + VmlEnumUtil.ParseStrokeArrowLength(StartArrowLength) + "\"";
			}

			if (EndArrow != StrokeArrowType.None)
			{
				outputString += " endarrow=\"" + VmlEnumUtil.ParseStrokeArrowType(EndArrow) + "\"";
			}
			
			if (EndArrowWidth != StrokeArrowWidth.None)
			{
				outputString += " endarrowwidth=\"" + VmlEnumUtil.ParseStrokeArrowWidth(EndArrowWidth) + "\"";
			}

			if (EndArrowLength != StrokeArrowLength.None)
			{
				outputString += " endarrowlength=\"" + VmlEnumUtil.ParseStrokeArrowLength(EndArrowLength) + "\"";
			}

			if(ImageUrl != null)
			{
				outputString += " o:href=\"" + Util.EncodeEscapeCharacters(ImageUrl) + "\"";
			}

			if(AlternateImageReferenceLocation != null)
			{
				outputString += " althref=\"" + Util.EncodeEscapeCharacters(AlternateImageReferenceLocation) + "\"";
			}			

			if(Title != null)
			{
				outputString += " title=\"" + Util.EncodeEscapeCharacters(Title) + "\"";
			}

			if(ForceDash)
			{
				outputString += " forcedash=\"t\"";
			}

			// The element is always written self-closing with the fixed o: prefix, so no child
			// content is emitted.
			return "<o:right" + outputString + "/>";
		}
	}
}
