/*
 * Reads, copies and writes one stroke-settings element for the bottom edge of a text box, in the
 * office word namespace. The reading constructor takes each attribute off the current XmlReader
 * node and stores it in the properties inherited from StrokeChild. Missing or empty values become
 * null, None, false or -1.0, and the constructor then moves the reader to the element's end. Clone
 * copies those same properties into a fresh instance. ToString writes them back as a self-closing
 * w10:bottom tag, leaving out each one still at its empty marker, so an unset property round-trips
 * as absent.
 */
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Office.Vml;

/// <summary>
/// All of this element's state lives in the StrokeChild properties and it holds no nested content,
/// so it is a leaf wherever it sits among content elements.
/// </summary>
public class TextBoxBottomStroke : StrokeChild, IVmlElement, IContentElement
{
	/// <summary>
	/// Leaves every property at its default (null, None, false, 0); Clone builds its copy on this
	/// constructor.
	/// </summary>
	public TextBoxBottomStroke()
	{
	}

	/// <summary>
	/// Expects the reader to be on the start tag of the bottom element, because GetAttribute reads
	/// from the current node. All attributes are therefore taken before the loop at the end calls
	/// Read.
	/// </summary>
	internal TextBoxBottomStroke(XmlReaderWrapper reader)
	{
		// Plain string attributes are kept exactly as read. A missing one gives null and ToString
		// later omits it, while a present but empty one stays an empty string and is written back
		// as attr="".
		AlternateImageReferenceLocation = reader.reader.GetAttribute("althref");
		Color = reader.reader.GetAttribute("color");
		AlternatePatternColor = reader.reader.GetAttribute("color2");
		DashPattern = reader.reader.GetAttribute("dashstyle");
		// href and ext are looked up in the office word namespace; every other attribute here is
		// read without a namespace.
		ImageUrl = reader.reader.GetAttribute("href", "urn:schemas-microsoft-com:office:word");
		ImageSize = reader.reader.GetAttribute("size");
		Opacity = reader.reader.GetAttribute("opacity");
		Source = reader.reader.GetAttribute("src");
		Title = reader.reader.GetAttribute("title");
		Weight = reader.reader.GetAttribute("weight");
		string attribute;
		// Each typed attribute becomes its enum only when present and non-empty, otherwise None,
		// the same marker ToString uses to skip it. So endarrow="" and a missing endarrow both
		// read as None.
		StrokeArrowType value = (attribute = reader.reader.GetAttribute("endarrow")) != null && attribute.Length > 0 ? Util.ToStrokeArrowType(attribute) : StrokeArrowType.None;
		string attribute2;
		StrokeArrowLength value2 = (attribute2 = reader.reader.GetAttribute("endarrowlength")) != null && attribute2.Length > 0 ? Util.ToStrokeArrowLength(attribute2) : StrokeArrowLength.None;
		string attribute3;
		StrokeArrowWidth value3 = (attribute3 = reader.reader.GetAttribute("endarrowwidth")) != null && attribute3.Length > 0 ? Util.ToStrokeArrowWidth(attribute3) : StrokeArrowWidth.None;
		string attribute4;
		StrokeEndCapType value4 = (attribute4 = reader.reader.GetAttribute("endcap")) != null && attribute4.Length > 0 ? Util.ToStrokeEndCapType(attribute4) : StrokeEndCapType.None;
		string attribute5;
		ExtensionHandlingBehavior value5 = (attribute5 = reader.reader.GetAttribute("ext", "urn:schemas-microsoft-com:office:word")) != null && attribute5.Length > 0 ? Util.ToExtensionHandlingBehavior(attribute5) : ExtensionHandlingBehavior.None;
		string attribute6;
		FillType value6 = (attribute6 = reader.reader.GetAttribute("filltype")) != null && attribute6.Length > 0 ? Util.ToFillType(attribute6) : FillType.None;
		string attribute7;
		// Flags are false when absent or empty and otherwise follow Util.ToBool; ToString writes
		// only the true case, as "t".
		bool value7 = (attribute7 = reader.reader.GetAttribute("forcedash")) != null && attribute7.Length > 0 && Util.ToBool(attribute7);
		string attribute8;
		bool value8 = (attribute8 = reader.reader.GetAttribute("imageAlignShape")) != null && attribute8.Length > 0 && Util.ToBool(attribute8);
		string attribute9;
		ImageAspect value9 = (attribute9 = reader.reader.GetAttribute("imageAspect")) != null && attribute9.Length > 0 ? Util.ToImageAspect(attribute9) : ImageAspect.None;
		string attribute10;
		bool value10 = (attribute10 = reader.reader.GetAttribute("insetpen")) != null && attribute10.Length > 0 && Util.ToBool(attribute10);
		string attribute11;
		StrokeJoinStyle value11 = (attribute11 = reader.reader.GetAttribute("joinstyle")) != null && attribute11.Length > 0 ? Util.ToStrokeJoinStyle(attribute11) : StrokeJoinStyle.None;
		string attribute12;
		StrokeLineStyle value12 = (attribute12 = reader.reader.GetAttribute("linestyle")) != null && attribute12.Length > 0 ? Util.ToStrokeLineStyle(attribute12) : StrokeLineStyle.None;
		string attribute13;
		// The invariant culture makes "1.5" parse to 1.5 whatever the machine's culture, and a
		// non-numeric value makes double.Parse throw. An absent value becomes -1.0, which ToString
		// treats as unset.
		double value13 = (attribute13 = reader.reader.GetAttribute("miterlimit")) != null && attribute13.Length > 0 ? double.Parse(attribute13, System.Globalization.CultureInfo.InvariantCulture) : (-1.0);
		string attribute14;
		bool value14 = (attribute14 = reader.reader.GetAttribute("on")) != null && attribute14.Length > 0 && Util.ToBool(attribute14);
		string attribute15;
		StrokeArrowType value15 = (attribute15 = reader.reader.GetAttribute("startarrow")) != null && attribute15.Length > 0 ? Util.ToStrokeArrowType(attribute15) : StrokeArrowType.None;
		string attribute16;
		StrokeArrowLength value16 = (attribute16 = reader.reader.GetAttribute("startarrowlength")) != null && attribute16.Length > 0 ? Util.ToStrokeArrowLength(attribute16) : StrokeArrowLength.None;
		string attribute17;
		StrokeArrowWidth value17 = (attribute17 = reader.reader.GetAttribute("startarrowwidth")) != null && attribute17.Length > 0 ? Util.ToStrokeArrowWidth(attribute17) : StrokeArrowWidth.None;
		// These seventeen assignments run only after every typed attribute above has been
		// converted, so a conversion that throws stops before any of them is set.
		EndArrow = value;
		EndArrowLength = value2;
		EndArrowWidth = value3;
		EndCap = value4;
		ExtensionHandlingBehavior = value5;
		FillType = value6;
		ForceDash = value7;
		ImageAlignment = value8;
		ImageAspectRatio = value9;
		InsetBorderFromPath = value10;
		JoinStyle = value11;
		LineStyle = value12;
		MiterLimit = value13;
		Display = value14;
		StartArrow = value15;
		StartArrowLength = value16;
		StartArrowWidth = value17;
		// Advances node by node until it stands on the word-namespace bottom end tag, or on a
		// bottom element that is empty. For <w10:bottom/> the start node already matches, so Read
		// is never called. Any child nodes in between are passed over and not stored, and the
		// reader is left on this element's last node for the caller to continue from.
		while (!(reader.reader.LocalName == "bottom" && reader.reader.NamespaceURI == "urn:schemas-microsoft-com:office:word" && (reader.reader.NodeType == XmlNodeType.EndElement || reader.reader.IsEmptyElement)))
		{
			reader.reader.Read();
		}
	}

	/// <summary>
	/// Returns a new empty list on each call because this element has no nested content; changing
	/// the returned list affects nothing here.
	/// </summary>
	public IList<IContentElement> GetContentElements()
	{
		return new List<IContentElement>();
	}

	/// <summary>
	/// Copies all 27 properties the reading constructor sets. Strings are immutable and the rest
	/// are enums, bools or a double, so the copy shares no changeable state with the original.
	/// </summary>
	public TextBoxBottomStroke Clone()
	{
		TextBoxBottomStroke textBoxBottomStroke = new TextBoxBottomStroke();
		textBoxBottomStroke.AlternateImageReferenceLocation = AlternateImageReferenceLocation;
		textBoxBottomStroke.AlternatePatternColor = AlternatePatternColor;
		textBoxBottomStroke.Color = Color;
		textBoxBottomStroke.DashPattern = DashPattern;
		textBoxBottomStroke.Display = Display;
		textBoxBottomStroke.EndArrow = EndArrow;
		textBoxBottomStroke.EndArrowLength = EndArrowLength;
		textBoxBottomStroke.EndArrowWidth = EndArrowWidth;
		textBoxBottomStroke.EndCap = EndCap;
		textBoxBottomStroke.ExtensionHandlingBehavior = ExtensionHandlingBehavior;
		textBoxBottomStroke.FillType = FillType;
		textBoxBottomStroke.ForceDash = ForceDash;
		textBoxBottomStroke.ImageAlignment = ImageAlignment;
		textBoxBottomStroke.ImageAspectRatio = ImageAspectRatio;
		textBoxBottomStroke.ImageSize = ImageSize;
		textBoxBottomStroke.ImageUrl = ImageUrl;
		textBoxBottomStroke.InsetBorderFromPath = InsetBorderFromPath;
		textBoxBottomStroke.JoinStyle = JoinStyle;
		textBoxBottomStroke.LineStyle = LineStyle;
		textBoxBottomStroke.MiterLimit = MiterLimit;
		textBoxBottomStroke.Opacity = Opacity;
		textBoxBottomStroke.Source = Source;
		textBoxBottomStroke.StartArrow = StartArrow;
		textBoxBottomStroke.StartArrowLength = StartArrowLength;
		textBoxBottomStroke.StartArrowWidth = StartArrowWidth;
		textBoxBottomStroke.Title = Title;
		textBoxBottomStroke.Weight = Weight;
		return textBoxBottomStroke;
	}

	/// <summary>
	/// The explicit interface version hands IVmlElement callers the same copy, typed as the
	/// interface.
	/// </summary>
	IVmlElement IVmlElement.Clone()
	{
		return Clone();
	}

	/// <summary>
	/// Builds the attribute text in a fixed order, not the order of the source, and starts each
	/// piece with a space. With only Display and InsetBorderFromPath set the result is
	/// &lt;w10:bottom on="t" insetpen="t" /&gt;; with nothing set it is &lt;w10:bottom /&gt;.
	/// </summary>
	public override string ToString()
	{
		string text = "";
		if (ExtensionHandlingBehavior != ExtensionHandlingBehavior.None)
		{
			text = text + " ext=\"" + Util.ToString(ExtensionHandlingBehavior) + "\"";
		}
		if (Display)
		{
			text += " on=\"t\"";
		}
		if (Weight != null)
		{
			// Free-text values go through Util.EscapeString before being placed inside the double
			// quotes; enum values come from Util.ToString instead.
			text = text + " weight=\"" + Util.EscapeString(Weight) + "\"";
		}
		if (Color != null)
		{
			text = text + " color=\"" + Util.EscapeString(Color) + "\"";
		}
		if (AlternatePatternColor != null)
		{
			text = text + " color2=\"" + Util.EscapeString(AlternatePatternColor) + "\"";
		}
		if (Opacity != null)
		{
			text = text + " opacity=\"" + Util.EscapeString(Opacity) + "\"";
		}
		if (LineStyle != StrokeLineStyle.None)
		{
			text = text + " linestyle=\"" + Util.ToString(LineStyle) + "\"";
		}
		// Only values above -1.0 are written, so a parsed miterlimit of 8 comes back as
		// miterlimit="8", while -1.0 or anything lower is dropped as unset.
		if (MiterLimit > -1.0)
		{
			text = text + " miterlimit=\"" + MiterLimit.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
		}
		if (JoinStyle != StrokeJoinStyle.None)
		{
			text = text + " joinstyle=\"" + Util.ToString(JoinStyle) + "\"";
		}
		if (EndCap != StrokeEndCapType.None)
		{
			text = text + " endcap=\"" + Util.ToString(EndCap) + "\"";
		}
		if (DashPattern != null)
		{
			text = text + " dashstyle=\"" + Util.EscapeString(DashPattern) + "\"";
		}
		if (InsetBorderFromPath)
		{
			text += " insetpen=\"t\"";
		}
		if (FillType != FillType.None)
		{
			text = text + " filltype=\"" + Util.ToString(FillType) + "\"";
		}
		if (Source != null)
		{
			text = text + " src=\"" + Util.EscapeString(Source) + "\"";
		}
		if (ImageAspectRatio != ImageAspect.None)
		{
			text = text + " imageAspect=\"" + Util.ToString(ImageAspectRatio) + "\"";
		}
		if (ImageSize != null)
		{
			text = text + " size=\"" + Util.EscapeString(ImageSize) + "\"";
		}
		if (ImageAlignment)
		{
			text += " imageAlignShape=\"t\"";
		}
		if (StartArrow != StrokeArrowType.None)
		{
			text = text + " startarrow=\"" + Util.ToString(StartArrow) + "\"";
		}
		if (StartArrowWidth != StrokeArrowWidth.None)
		{
			text = text + " startarrowwidth=\"" + Util.ToString(StartArrowWidth) + "\"";
		}
		if (StartArrowLength != StrokeArrowLength.None)
		{
			text = text + " startarrowlength=\"" + Util.ToString(StartArrowLength) + "\"";
		}
		if (EndArrow != StrokeArrowType.None)
		{
			text = text + " endarrow=\"" + Util.ToString(EndArrow) + "\"";
		}
		if (EndArrowWidth != StrokeArrowWidth.None)
		{
			text = text + " endarrowwidth=\"" + Util.ToString(EndArrowWidth) + "\"";
		}
		if (EndArrowLength != StrokeArrowLength.None)
		{
			text = text + " endarrowlength=\"" + Util.ToString(EndArrowLength) + "\"";
		}
		if (ImageUrl != null)
		{
			text = text + " href=\"" + Util.EscapeString(ImageUrl) + "\"";
		}
		if (AlternateImageReferenceLocation != null)
		{
			text = text + " althref=\"" + Util.EscapeString(AlternateImageReferenceLocation) + "\"";
		}
		if (Title != null)
		{
			text = text + " title=\"" + Util.EscapeString(Title) + "\"";
		}
		if (ForceDash)
		{
			text += " forcedash=\"t\"";
		}
		// The tag is always self-closing, in line with GetContentElements having no children to
		// write.
		return "<w10:bottom" + text + " />";
	}
}
