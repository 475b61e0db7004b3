/*
 * Models a VML stroke element named top in the Office namespace. It reads the element's attributes
 * from an XML reader, duplicates them with Clone and serializes them as a self-closing <o:top
 * .../> tag with ToString. Parse takes every attribute from the reader's current node before
 * moving, so the reader must be on the start tag when the internal constructor runs; Parse then
 * advances the reader to the element's end. The values are inherited StrokeChild properties that
 * Parse, Clone and ToString each list by hand, so a new property needs all three updated to
 * round-trip.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Vml
{
	public class TextBoxTopStroke : StrokeChild, IVmlElement, IContentElement
	{
		/// <summary>
		/// Assigns nothing, so each property holds the value StrokeChild gives it until set.
		/// </summary>
		public TextBoxTopStroke()
		{
		}	

		/// <summary>
		/// Expects the reader on this element's start tag, since Parse reads attributes from the
		/// current node first.
		/// </summary>
		internal TextBoxTopStroke(InternalXmlReader reader)
		{
			Parse(reader);
		}

		private void Parse(InternalXmlReader reader)
		{
			// Matched with the Office namespace URI in the loop below, so only o:top-style
			// elements in that namespace end it.
			string endElement = "top";
				
			// Plain string attributes are kept as read: null when missing, which ToString skips,
			// and an empty string when empty, which ToString writes back as attr="".
			AlternateImageReferenceLocation = reader.XmlReader.GetAttribute("althref");
			Color = reader.XmlReader.GetAttribute("color");
			AlternatePatternColor = reader.XmlReader.GetAttribute("color2");
			DashPattern = reader.XmlReader.GetAttribute("dashstyle");
			// Looked up by namespace URI, so any prefix bound to the Office namespace matches;
			// output always uses o:href.
			ImageUrl = reader.XmlReader.GetAttribute("href", "urn:schemas-microsoft-com:office:office");
			ImageSize = reader.XmlReader.GetAttribute("imagesize");
			Opacity = reader.XmlReader.GetAttribute("opacity");
			Source = reader.XmlReader.GetAttribute("src");
			Title = reader.XmlReader.GetAttribute("title");
			Weight = reader.XmlReader.GetAttribute("weight");

			// Converted below only when present and non-empty, so an absent or empty attribute
			// leaves the inherited value as it was.
			string endArrow = reader.XmlReader.GetAttribute("endarrow");
			string endArrowLength = reader.XmlReader.GetAttribute("endarrowlength");
			string endArrowWidth = reader.XmlReader.GetAttribute("endarrowwidth");
			string endCap = reader.XmlReader.GetAttribute("endcap");
			// Found through the VML namespace URI and written back as v:ext.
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
				// The invariant culture makes "0.5" parse as a half regardless of thread culture.
				// Text that is not a number makes Double.Parse throw FormatException.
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



			// Moves the reader forward until it rests on the top end tag. A self-closing start tag
			// satisfies IsEmptyElement and stops the loop without a Read. Nested children are
			// stepped over without being processed.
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
		/// No child content exists, so a fresh empty list is returned on every call and changes to
		/// it do not reach this object.
		/// </summary>
		public IList<IContentElement> GetContentElements()
		{
			return new List<IContentElement>();
		}

		/// <summary>
		/// Copies each property one at a time into a new instance. Any property omitted here keeps
		/// its default in the copy rather than this instance's value.
		/// </summary>
		public TextBoxTopStroke Clone()
		{
			TextBoxTopStroke tempTextBoxTopStroke = new TextBoxTopStroke();
			tempTextBoxTopStroke.AlternateImageReferenceLocation = AlternateImageReferenceLocation;
			tempTextBoxTopStroke.AlternatePatternColor = AlternatePatternColor;		
			tempTextBoxTopStroke.Color = Color;
			tempTextBoxTopStroke.DashPattern = DashPattern;
			tempTextBoxTopStroke.Display = Display;
			tempTextBoxTopStroke.EndArrow = EndArrow;
			tempTextBoxTopStroke.EndArrowLength = EndArrowLength;
			tempTextBoxTopStroke.EndArrowWidth = EndArrowWidth;
			tempTextBoxTopStroke.EndCap = EndCap;
			tempTextBoxTopStroke.ExtensionHandlingBehavior = this.ExtensionHandlingBehavior;
			tempTextBoxTopStroke.FillType = this.FillType;
			tempTextBoxTopStroke.ForceDash = ForceDash;
			tempTextBoxTopStroke.ImageAlignment = ImageAlignment;
			tempTextBoxTopStroke.ImageAspectRatio = ImageAspectRatio;
			tempTextBoxTopStroke.ImageSize = ImageSize;
			tempTextBoxTopStroke.ImageUrl = ImageUrl;
			tempTextBoxTopStroke.InsetBorderFromPath = InsetBorderFromPath;
			tempTextBoxTopStroke.JoinStyle = JoinStyle;
			tempTextBoxTopStroke.LineStyle = LineStyle;
			tempTextBoxTopStroke.MiterLimit = MiterLimit;
			tempTextBoxTopStroke.Opacity = Opacity;
			tempTextBoxTopStroke.Source = Source;
			tempTextBoxTopStroke.StartArrow = StartArrow;
			tempTextBoxTopStroke.StartArrowLength = StartArrowLength;
			tempTextBoxTopStroke.StartArrowWidth = StartArrowWidth;
			tempTextBoxTopStroke.Title = Title;
			tempTextBoxTopStroke.Weight = Weight;
			

			return tempTextBoxTopStroke;
		}

		/// <summary>
		/// Lets code typed as IVmlElement reach the typed Clone.
		/// </summary>
		IVmlElement IVmlElement.Clone()
		{
			return Clone();
		}
	
		/// <summary>
		/// Writes attributes in a fixed order. Null strings, None enum values and false flags are
		/// left out. Example: Weight "2pt" with nothing else set and MiterLimit not above -1 yields
		/// &lt;o:top weight="2pt"/&gt;.
		/// </summary>
		public override string ToString()
		{
			string outputString = "";
		
			if(this.ExtensionHandlingBehavior != ExtensionHandlingBehavior.None)
			{
				outputString += " v:ext=\"" + VmlEnumUtil.ParseExtensionHandlingBehavior(this.ExtensionHandlingBehavior) + "\"";
			}

			// True flags are written as "t", and false ones are dropped rather than written.
			if(Display)
			{
				outputString += " on=\"t\"";
			}

			if(Weight != null)
			{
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

			// Writes the value when above -1, including 0. The invariant culture keeps the output
			// readable by Parse.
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

			// Always self-closing with the fixed o: prefix; no children are written.
			return "<o:top" + outputString + "/>";
		}
	}
}
