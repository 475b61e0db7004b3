/*
 * Models the right-edge stroke of a VML textbox and maps the v:right element's attributes to and
 * from the StrokeChild properties. Loading goes through the internal constructor: it reads
 * attribute text from the shared reader, converts typed values with the Enums parsers or
 * Double.Parse, and then advances the reader past the element. ToString rebuilds a self-closing
 * v:right tag from the properties that are set. Clone copies the values into a new instance, and
 * the element exposes an empty child list. The logic matches TextBoxLeftStroke apart from the
 * element name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using Independentsoft.Office;
using Independentsoft.Office.Word;
using Independentsoft.Office.Vml;
using Independentsoft.Office.Packaging;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Specifies a right stroke of a textbox.
    /// Used only inside a textbox element.
    /// </summary>
    public class TextBoxRightStroke : StrokeChild, IVmlElement, IContentElement
    {
        /// <summary>
        /// Initializes a new instance of the TextBoxRightStroke class.
        /// </summary>
		public TextBoxRightStroke()
        {
        }

        /// <summary>
        /// The caller must position the reader on the v:right start tag before calling. On return
        /// the reader rests on that element's end tag, or on the tag itself when it is
        /// self-closing.
        /// </summary>
        internal TextBoxRightStroke(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Works in two phases: first the attributes of the current node are read, then the reader
        /// is advanced. The order matters, because attributes are only available while the reader
        /// is on the start tag.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // Compared with LocalName in the loop below to recognise where this element finishes.
            String name = "right";

            // GetAttribute yields null when an attribute is missing, which leaves these string
            // properties null. ToString then omits them.
            AlternateImageReferenceLocation = reader.xmlReader.GetAttribute("AlternateImageReferenceLocation");
            Color = reader.xmlReader.GetAttribute("color");
            AlternatePatternColor = reader.xmlReader.GetAttribute("color2");
            DashPattern = reader.xmlReader.GetAttribute("dashstyle");
            // This value comes from the r:id attribute. ToString writes it back as r:id.
            ImageUrl = reader.xmlReader.GetAttribute("r:id");
            ImageSize = reader.xmlReader.GetAttribute("imagesize");
            Opacity = reader.xmlReader.GetAttribute("opacity");
            // Taken from a plain src attribute; the serializer writes the same value under r:src.
            Source = reader.xmlReader.GetAttribute("src");
            // Read from an unprefixed title, while ToString emits this value as w:title.
            Title = reader.xmlReader.GetAttribute("title");
            Weight = reader.xmlReader.GetAttribute("weight");

            // Typed attributes are converted only when present and non-empty, so an empty endarrow
            // keeps EndArrow at its default rather than reaching ParseStrokeArrowType.
            String endArrow = reader.xmlReader.GetAttribute("endarrow");

            if (endArrow != null && endArrow.Length > 0)
            {
                EndArrow = Enums.ParseStrokeArrowType(endArrow);
            }

            String endArrowLength = reader.xmlReader.GetAttribute("endarrowlength");

            if (endArrowLength != null && endArrowLength.Length > 0)
            {
                EndArrowLength = Enums.ParseStrokeArrowLength(endArrowLength);
            }

            String endArrowWidth = reader.xmlReader.GetAttribute("endarrowwidth");

            if (endArrowWidth != null && endArrowWidth.Length > 0)
            {
                EndArrowWidth = Enums.ParseStrokeArrowWidth(endArrowWidth);
            }

            String endCap = reader.xmlReader.GetAttribute("endcap");

            if (endCap != null && endCap.Length > 0)
            {
                EndCap = Enums.ParseStrokeEndCapType(endCap);
            }

            // Looks the attribute up by local name and namespace URI, not by qualified name, so
            // the prefix used in the source document does not matter.
            String extensionHandlingBehavior = reader.xmlReader.GetAttribute("extrusionok", Namespace.o);

            if (extensionHandlingBehavior != null && extensionHandlingBehavior.Length > 0)
            {
                ExtensionHandlingBehavior = Enums.ParseExtensionHandlingBehavior(extensionHandlingBehavior);
            }

            String fillType = reader.xmlReader.GetAttribute("fill");

            if (fillType != null && fillType.Length > 0)
            {
                FillType = Enums.ParseFillType(fillType);
            }

            // The attribute named fillok sets ForceDash, and serialization maps it back to fillok.
            String forceDash = reader.xmlReader.GetAttribute("fillok");

            if (forceDash != null && forceDash.Length > 0)
            {
                ForceDash = Enums.ParseBool(forceDash);
            }

            String imageAlignment = reader.xmlReader.GetAttribute("imagealignshape");

            if (imageAlignment != null && imageAlignment.Length > 0)
            {
                ImageAlignment = Enums.ParseBool(imageAlignment);
            }

            String imageAspectRatio = reader.xmlReader.GetAttribute("imageaspect");

            if (imageAspectRatio != null && imageAspectRatio.Length > 0)
            {
                ImageAspectRatio = Enums.ParseImageAspect(imageAspectRatio);
            }

            String insetBorderFromPath = reader.xmlReader.GetAttribute("insetpen");

            if (insetBorderFromPath != null && insetBorderFromPath.Length > 0)
            {
                InsetBorderFromPath = Enums.ParseBool(insetBorderFromPath);
            }

            String joinStyle = reader.xmlReader.GetAttribute("joinstyle");

            if (joinStyle != null && joinStyle.Length > 0)
            {
                JoinStyle = Enums.ParseStrokeJoinStyle(joinStyle);
            }

            String lineStyle = reader.xmlReader.GetAttribute("linestyle");

            if (lineStyle != null && lineStyle.Length > 0)
            {
                LineStyle = Enums.ParseStrokeLineStyle(lineStyle);
            }

            String miterLimit = reader.xmlReader.GetAttribute("miterlimit");

            if (miterLimit != null && miterLimit.Length > 0)
            {
                // Parsing under the invariant culture accepts "4.5" even where the system uses a
                // comma separator. A malformed value raises FormatException out of the
                // constructor.
                MiterLimit = Double.Parse(miterLimit, CultureInfo.InvariantCulture);
            }

            String onoff = reader.xmlReader.GetAttribute("on");

            // The on attribute fills Display. ToString writes it back without a prefix.
            if (onoff != null && onoff.Length > 0)
            {
                Display = Enums.ParseBool(onoff);
            }

            String startArrow = reader.xmlReader.GetAttribute("startarrow");

            if (startArrow != null && startArrow.Length > 0)
            {
                StartArrow = Enums.ParseStrokeArrowType(startArrow);
            }

            String startArrowLength = reader.xmlReader.GetAttribute("startarrowlength");

            if (startArrowLength != null && startArrowLength.Length > 0)
            {
                StartArrowLength = Enums.ParseStrokeArrowLength(startArrowLength);
            }

            String startArrowWidth = reader.xmlReader.GetAttribute("startarrowwidth");

            if (startArrowWidth != null && startArrowWidth.Length > 0)
            {
                StartArrowWidth = Enums.ParseStrokeArrowWidth(startArrowWidth);
            }

            // Consumes nodes until the close of v:right. A self-closing start tag satisfies the
            // check at once and no read happens. Otherwise nested children are skipped until the
            // end tag appears.
            while (true)
            {
                // Both the local name and the v namespace must match before the node is considered
                // as the stopping point.
                if (reader.xmlReader.LocalName == name && reader.xmlReader.NamespaceURI == Namespace.v)
                {
                    if (reader.xmlReader.NodeType == XmlNodeType.EndElement)
                    {
                        break;
                    }
                    else if (reader.xmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // Advances one node. Every node that is not the stopping point is passed over
                // here.
                reader.xmlReader.Read();
            }
        }

        /// <summary>
        /// Returns all child elements.
        /// </summary>
        /// <returns>The list of child elements</returns>
        public IList<IContentElement> GetContentElements()
        {
            // The element has no child content, so a new empty list comes back each time. Changes
            // a caller makes to it do not affect this object.
            List<IContentElement> list = new List<IContentElement>();
            return list;
        }

        /// <summary>
        /// Returns a copy of this instance.
        /// </summary>
        /// <returns>A copy of this instance. Use the Clone method to duplicate a TextBoxRightStroke instance.</returns>
        public TextBoxRightStroke Clone()
        {
            // Copies every property listed below into a new object. Because the values are
            // strings, enums, booleans and a double, editing the copy does not affect the source.
            TextBoxRightStroke textboxRightStroke = new TextBoxRightStroke();
            textboxRightStroke.AlternateImageReferenceLocation = AlternateImageReferenceLocation;
            textboxRightStroke.AlternatePatternColor = AlternatePatternColor;
            textboxRightStroke.Color = Color;
            textboxRightStroke.DashPattern = DashPattern;
            textboxRightStroke.Display = Display;
            textboxRightStroke.EndArrow = EndArrow;
            textboxRightStroke.EndArrowLength = EndArrowLength;
            textboxRightStroke.EndArrowWidth = EndArrowWidth;
            textboxRightStroke.EndCap = EndCap;
            textboxRightStroke.ExtensionHandlingBehavior = ExtensionHandlingBehavior;
            textboxRightStroke.FillType = FillType;
            textboxRightStroke.ForceDash = ForceDash;
            textboxRightStroke.ImageAlignment = ImageAlignment;
            textboxRightStroke.ImageAspectRatio = ImageAspectRatio;
            textboxRightStroke.ImageSize = ImageSize;
            textboxRightStroke.ImageUrl = ImageUrl;
            textboxRightStroke.InsetBorderFromPath = InsetBorderFromPath;
            textboxRightStroke.JoinStyle = JoinStyle;
            textboxRightStroke.LineStyle = LineStyle;
            textboxRightStroke.MiterLimit = MiterLimit;
            textboxRightStroke.Opacity = Opacity;
            textboxRightStroke.Source = Source;
            textboxRightStroke.StartArrow = StartArrow;
            textboxRightStroke.StartArrowLength = StartArrowLength;
            textboxRightStroke.StartArrowWidth = StartArrowWidth;
            textboxRightStroke.Title = Title;
            textboxRightStroke.Weight = Weight;

            return textboxRightStroke;
        }

        /// <summary>
        /// Satisfies IVmlElement by delegating to the strongly typed Clone.
        /// </summary>
        IVmlElement IVmlElement.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// Converts the value of this instance to a String.
        /// </summary>
        /// <returns>A String that represents the value of this instance.</returns>
        public override String ToString()
        {
            // Concatenates the attributes in a fixed order, then closes the element with "/>" and
            // a CRLF. For example, DashPattern "dash" alone produces <v:right dashstyle="dash"/>.
            String str = "";

            // Enum-backed properties are skipped while they equal None. Otherwise the Enums getter
            // supplies the attribute text.
            if (ExtensionHandlingBehavior != ExtensionHandlingBehavior.None)
            {
                str += " o:extrusionok=\"" + Enums.GetExtensionHandlingBehavior(ExtensionHandlingBehavior) + "\"";
            }

            // When Display is true, the attribute is written with the literal value "t".
            if (Display)
            {
                str += " on=\"t\"";
            }

            // A null string is left out entirely. A non-null value, even empty, is escaped through
            // StringHelper.EncodeXml and written.
            if (Weight != null)
            {
                str += " weight=\"" + StringHelper.EncodeXml(Weight) + "\"";
            }

            if (Color != null)
            {
                str += " color=\"" + StringHelper.EncodeXml(Color) + "\"";
            }

            if (AlternatePatternColor != null)
            {
                str += " color2=\"" + StringHelper.EncodeXml(AlternatePatternColor) + "\"";
            }

            if (Opacity != null)
            {
                str += " opacity=\"" + StringHelper.EncodeXml(Opacity) + "\"";
            }

            if (LineStyle != StrokeLineStyle.None)
            {
                str += " linestyle=\"" + Enums.GetStrokeLineStyle(LineStyle) + "\"";
            }

            // A value of -1 or below is treated as unset. For instance, 10 writes miterlimit="10"
            // using invariant formatting.
            if (MiterLimit > -1)
            {
                str += " miterlimit=\"" + MiterLimit.ToString(CultureInfo.InvariantCulture) + "\"";
            }

            if (JoinStyle != StrokeJoinStyle.None)
            {
                str += " joinstyle=\"" + Enums.GetStrokeJoinStyle(JoinStyle) + "\"";
            }

            if (EndCap != StrokeEndCapType.None)
            {
                str += " endcap=\"" + Enums.GetStrokeEndCapType(EndCap) + "\"";
            }

            if (DashPattern != null)
            {
                str += " dashstyle=\"" + StringHelper.EncodeXml(DashPattern) + "\"";
            }

            // Each true boolean here is written with the literal value "t".
            if (InsetBorderFromPath)
            {
                str += " insetpen=\"t\"";
            }

            if (FillType != FillType.None)
            {
                str += " fill=\"" + Enums.GetFillType(FillType) + "\"";
            }

            if (Source != null)
            {
                str += " r:src=\"" + StringHelper.EncodeXml(Source) + "\"";
            }

            if (ImageAspectRatio != ImageAspect.None)
            {
                str += " imageaspect=\"" + Enums.GetImageAspect(ImageAspectRatio) + "\"";
            }

            if (ImageSize != null)
            {
                str += " imagesize=\"" + StringHelper.EncodeXml(ImageSize) + "\"";
            }

            if (ImageAlignment)
            {
                str += " imagealignshape=\"t\"";
            }

            if (StartArrow != StrokeArrowType.None)
            {
                str += " startarrow=\"" + Enums.GetStrokeArrowType(StartArrow) + "\"";
            }

            if (StartArrowWidth != StrokeArrowWidth.None)
            {
                str += " startarrowwidth=\"" + Enums.GetStrokeArrowWidth(StartArrowWidth) + "\"";
            }

            if (StartArrowLength != StrokeArrowLength.None)
            {
                str += " startarrowlength=\"" + Enums.GetStrokeArrowLength(StartArrowLength) + "\"";
            }

            if (EndArrow != StrokeArrowType.None)
            {
                str += " endarrow=\"" + Enums.GetStrokeArrowType(EndArrow) + "\"";
            }

            if (EndArrowWidth != StrokeArrowWidth.None)
            {
                str += " endarrowwidth=\"" + Enums.GetStrokeArrowWidth(EndArrowWidth) + "\"";
            }

            if (EndArrowLength != StrokeArrowLength.None)
            {
                str += " endarrowlength=\"" + Enums.GetStrokeArrowLength(EndArrowLength) + "\"";
            }

            if (ImageUrl != null)
            {
                str += " r:id=\"" + StringHelper.EncodeXml(ImageUrl) + "\"";
            }

            if (AlternateImageReferenceLocation != null)
            {
                // The literal w prefix requires the surrounding document to declare it, while
                // Parse reads this attribute without a prefix.
                str += " w:AlternateImageReferenceLocation=\"" + StringHelper.EncodeXml(AlternateImageReferenceLocation) + "\"";
            }

            if (Title != null)
            {
                str += " w:title=\"" + StringHelper.EncodeXml(Title) + "\"";
            }

            // Booleans appear only when true, so a false value, whether parsed or default, leaves
            // no attribute in the output.
            if (ForceDash)
            {
                str += " fillok=\"t\"";
            }

            // Every attribute fragment starts with a space, so an instance with nothing set
            // becomes <v:right/> and a CRLF.
            String outString = "<v:right" + str + "/>\r\n";

            return outString;
        }
    }
}
