/*
 * Reads and writes the VML stroke element o:bottom, holding its attributes in properties inherited
 * from StrokeChild. The internal constructor fills those properties from the attributes of the
 * element the XmlReader is on. Enumerated and yes/no values are converted through VmlEnumUtil and
 * the miter limit through invariant-culture number parsing. It then moves the reader past the
 * element. ToString turns the same 27 properties back into a self-closing o:bottom tag, leaving
 * out any that hold their skip value, and Clone copies them one by one into a new instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Independentsoft.Office.Vml
{
    /// <summary>
    /// Defines the border of the interior text box.
    /// </summary>
    public class TextBoxBottomStroke : StrokeChild, IVmlElement, IContentElement
    {
        /// <summary>
        /// Initializes a new instance of the TextBoxBottomStroke class.
        /// </summary>
        public TextBoxBottomStroke()
        {
        }

        /// <summary>
        /// Used when loading a document. The reader must be positioned on the o:bottom start tag,
        /// because Parse reads attributes from the current node before it moves on.
        /// </summary>
        internal TextBoxBottomStroke(InternalXmlReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Fills the properties from the current element's attributes, then consumes the reader up
        /// to the end of this element so the caller resumes after it. On return the reader sits on
        /// the closing tag, or on the tag itself when that tag is self-closing.
        /// </summary>
        private void Parse(InternalXmlReader reader)
        {
            // Local name the skipping loop below waits for. It has to agree with the tag name
            // ToString writes, or a read-then-write round trip would change the element.
            string element = "bottom";

            // Free-form attributes are stored exactly as read. XmlReader.GetAttribute returns null
            // for an absent attribute, so a missing one leaves the property null and ToString
            // later omits it.
            this.AlternateImageReferenceLocation = reader.XmlReader.GetAttribute("althref");
            this.Color = reader.XmlReader.GetAttribute("color");
            this.AlternatePatternColor = reader.XmlReader.GetAttribute("color2");
            this.DashPattern = reader.XmlReader.GetAttribute("dashstyle");
            // Of these plain attributes, only href is looked up in the office namespace, which is
            // why ToString writes it back with the o: prefix; the rest are looked up without a
            // namespace.
            this.ImageUrl = reader.XmlReader.GetAttribute("href", "urn:schemas-microsoft-com:office:office");
            this.ImageSize = reader.XmlReader.GetAttribute("imagesize");
            this.Opacity = reader.XmlReader.GetAttribute("opacity");
            this.Source = reader.XmlReader.GetAttribute("src");
            this.Title = reader.XmlReader.GetAttribute("title");
            this.Weight = reader.XmlReader.GetAttribute("weight");

            // Typed attributes are first captured as raw strings, so each can be converted only
            // when it is present and non-empty.
            string endArrow = reader.XmlReader.GetAttribute("endarrow");
            string endArrowLength = reader.XmlReader.GetAttribute("endarrowlength");
            string endArrowWidth = reader.XmlReader.GetAttribute("endarrowwidth");
            string endCap = reader.XmlReader.GetAttribute("endcap");
            // ext is looked up in the VML namespace, matching the v: prefix that ToString writes.
            string ext = reader.XmlReader.GetAttribute("ext", "urn:schemas-microsoft-com:vml");
            string filltype = reader.XmlReader.GetAttribute("filltype");
            string forceDash = reader.XmlReader.GetAttribute("forcedash");
            string imagealign = reader.XmlReader.GetAttribute("imagealignshape");
            string imageaspect = reader.XmlReader.GetAttribute("imageaspect");
            string insetPen = reader.XmlReader.GetAttribute("insetpen");
            string joinStyle = reader.XmlReader.GetAttribute("joinstyle");
            string lineStyle = reader.XmlReader.GetAttribute("linestyle");
            string miterlimit = reader.XmlReader.GetAttribute("miterlimit");
            string on = reader.XmlReader.GetAttribute("on");
            string startArrow = reader.XmlReader.GetAttribute("startarrow");
            string startArrowLength = reader.XmlReader.GetAttribute("startarrowlength");
            string startArrowWidth = reader.XmlReader.GetAttribute("startarrowwidth");

            // An absent or empty attribute leaves the property as it was instead of passing an
            // empty string to the converter. The same guard is repeated for every typed attribute
            // below.
            if (endArrow != null && endArrow.Length > 0)
            {
                this.EndArrow = VmlEnumUtil.ParseStrokeArrowType(endArrow);
            }

            if (endArrowLength != null && endArrowLength.Length > 0)
            {
                this.EndArrowLength = VmlEnumUtil.ParseStrokeArrowLength(endArrowLength);
            }

            if (endArrowWidth != null && endArrowWidth.Length > 0)
            {
                this.EndArrowWidth = VmlEnumUtil.ParseStrokeArrowWidth(endArrowWidth);
            }

            if (endCap != null && endCap.Length > 0)
            {
                this.EndCap = VmlEnumUtil.ParseStrokeEndCapType(endCap);
            }

            if (ext != null && ext.Length > 0)
            {
                this.ExtensionHandlingBehavior = VmlEnumUtil.ParseExtensionHandlingBehavior(ext);
            }

            if (filltype != null && filltype.Length > 0)
            {
                this.FillType = VmlEnumUtil.ParseFillType(filltype);
            }

            // Yes/no attributes go through VmlEnumUtil.ParseTrueFalse. ToString writes these flags
            // only when true, as "t", so a false value is written out the same as an absent
            // attribute.
            if (forceDash != null && forceDash.Length > 0)
            {
                this.ForceDash = VmlEnumUtil.ParseTrueFalse(forceDash);
            }

            if (imagealign != null && imagealign.Length > 0)
            {
                this.ImageAlignment = VmlEnumUtil.ParseTrueFalse(imagealign);
            }

            if (imageaspect != null && imageaspect.Length > 0)
            {
                this.ImageAspectRatio = VmlEnumUtil.ParseImageAspect(imageaspect);
            }

            if (insetPen != null && insetPen.Length > 0)
            {
                this.InsetBorderFromPath = VmlEnumUtil.ParseTrueFalse(insetPen);
            }

            if (joinStyle != null && joinStyle.Length > 0)
            {
                this.JoinStyle = VmlEnumUtil.ParseStrokeJoinStyle(joinStyle);
            }

            if (lineStyle != null && lineStyle.Length > 0)
            {
                this.LineStyle = VmlEnumUtil.ParseStrokeLineStyle(lineStyle);
            }

            if (miterlimit != null && miterlimit.Length > 0)
            {
                // Invariant culture makes "1.5" parse as one and a half regardless of the
                // machine's culture. A non-numeric value makes Double.Parse throw a
                // FormatException, which aborts parsing of this element.
                this.MiterLimit = Double.Parse(miterlimit, System.Globalization.CultureInfo.InvariantCulture);
            }

            if (on != null && on.Length > 0)
            {
                this.Display = VmlEnumUtil.ParseTrueFalse(on);
            }

            if (startArrow != null && startArrow.Length > 0)
            {
                this.StartArrow = VmlEnumUtil.ParseStrokeArrowType(startArrow);
            }

            if (startArrowLength != null && startArrowLength.Length > 0)
            {
                this.StartArrowLength = VmlEnumUtil.ParseStrokeArrowLength(startArrowLength);
            }

            if (startArrowWidth != null && startArrowWidth.Length > 0)
            {
                this.StartArrowWidth = VmlEnumUtil.ParseStrokeArrowWidth(startArrowWidth);
            }

            // Skips any nested nodes until the reader stands on this element's own end. For a
            // self-closing tag the first check already matches, so no Read happens and the reader
            // stays on the tag.
            while (true)
            {
                // Both the local name and the office namespace must match, so a node named bottom
                // from another namespace does not end the loop.
                if (reader.XmlReader.LocalName == element && reader.XmlReader.NamespaceURI == "urn:schemas-microsoft-com:office:office")
                {
                    // A start tag that is not self-closing does not stop the loop; reading
                    // continues until an end tag with this name is reached.
                    if (reader.XmlReader.NodeType == XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement)
                    {
                        break;
                    }
                }

                // Advances one node per pass.
                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// A stroke has no nested content elements, so each call returns a new empty list; adding
        /// to it has no effect on this object.
        /// </summary>
        public IList<IContentElement> GetContentElements()
        {
            return new List<IContentElement>();
        }

        /// <summary>
        /// Clones the current element and all its content (deep clone).
        /// </summary>
        /// <returns>The cloned TextBoxBottomStroke object</returns>
        public TextBoxBottomStroke Clone()
        {
            // Starts from the parameterless constructor and then assigns the same 27 properties
            // that Parse reads and ToString writes. The string values can be shared because .NET
            // strings are immutable.
            TextBoxBottomStroke clone = new TextBoxBottomStroke();

            clone.AlternateImageReferenceLocation = this.AlternateImageReferenceLocation;
            clone.AlternatePatternColor = this.AlternatePatternColor;
            clone.Color = this.Color;
            clone.DashPattern = this.DashPattern;
            clone.Display = this.Display;
            clone.EndArrow = this.EndArrow;
            clone.EndArrowLength = this.EndArrowLength;
            clone.EndArrowWidth = this.EndArrowWidth;
            clone.EndCap = this.EndCap;
            clone.ExtensionHandlingBehavior = this.ExtensionHandlingBehavior;
            clone.FillType = this.FillType;
            clone.ForceDash = this.ForceDash;
            clone.ImageAlignment = this.ImageAlignment;
            clone.ImageAspectRatio = this.ImageAspectRatio;
            clone.ImageSize = this.ImageSize;
            clone.ImageUrl = this.ImageUrl;
            clone.InsetBorderFromPath = this.InsetBorderFromPath;
            clone.JoinStyle = this.JoinStyle;
            clone.LineStyle = this.LineStyle;
            clone.MiterLimit = this.MiterLimit;
            clone.Opacity = this.Opacity;
            clone.Source = this.Source;
            clone.StartArrow = this.StartArrow;
            clone.StartArrowLength = this.StartArrowLength;
            clone.StartArrowWidth = this.StartArrowWidth;
            clone.Title = this.Title;
            clone.Weight = this.Weight;

            return clone;
        }

        /// <summary>
        /// Explicit interface member, so code holding an IVmlElement gets the same copy as the
        /// typed Clone.
        /// </summary>
        IVmlElement IVmlElement.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Returns a string that represents the current TextBoxBottomStroke.
        /// </summary>
        /// <returns>The string that represents the current TextBoxBottomStroke</returns>
        public override string ToString()
        {
            // Builds the attribute text by appending in a fixed order. Each attribute appears only
            // when its property differs from its skip value: null for strings, None for
            // enumerations, false for flags, and -1 or lower for the miter limit.
            string attributes = "";

            if (this.ExtensionHandlingBehavior != Independentsoft.Office.Vml.ExtensionHandlingBehavior.None)
            {
                // The enum value is turned back into attribute text by the VmlEnumUtil overload
                // that takes the enum, the counterpart of the string overload Parse uses.
                attributes += " v:ext=\"" + VmlEnumUtil.ParseExtensionHandlingBehavior(this.ExtensionHandlingBehavior) + "\"";
            }

            // Flags are written only as "t", so a false flag and a missing attribute give
            // identical output.
            if (this.Display)
            {
                attributes += " on=\"t\"";
            }

            if (this.Weight != null)
            {
                // String values pass through Util.EncodeEscapeCharacters before being placed
                // inside double quotes. An empty but non-null string still produces the attribute,
                // with an empty value.
                attributes += " weight=\"" + Util.EncodeEscapeCharacters(this.Weight) + "\"";
            }

            if (this.Color != null)
            {
                attributes += " color=\"" + Util.EncodeEscapeCharacters(this.Color) + "\"";
            }

            if (this.AlternatePatternColor != null)
            {
                attributes += " color2=\"" + Util.EncodeEscapeCharacters(this.AlternatePatternColor) + "\"";
            }

            if (this.Opacity != null)
            {
                attributes += " opacity=\"" + Util.EncodeEscapeCharacters(this.Opacity) + "\"";
            }

            if (this.LineStyle != StrokeLineStyle.None)
            {
                attributes += " linestyle=\"" + VmlEnumUtil.ParseStrokeLineStyle(this.LineStyle) + "\"";
            }

            // Written only when greater than -1, so 0 comes out as miterlimit="0" while -1
            // suppresses it. Invariant culture keeps a period as the decimal separator.
            if (this.MiterLimit > -1)
            {
                attributes += " miterlimit=\"" + this.MiterLimit.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"";
            }

            if (this.JoinStyle != StrokeJoinStyle.None)
            {
                attributes += " joinstyle=\"" + VmlEnumUtil.ParseStrokeJoinStyle(this.JoinStyle) + "\"";
            }

            if (this.EndCap != StrokeEndCapType.None)
            {
                attributes += " endcap=\"" + VmlEnumUtil.ParseStrokeEndCapType(this.EndCap) + "\"";
            }

            if (this.DashPattern != null)
            {
                attributes += " dashstyle=\"" + Util.EncodeEscapeCharacters(this.DashPattern) + "\"";
            }

            if (this.InsetBorderFromPath)
            {
                attributes += " insetpen=\"t\"";
            }

            if (this.FillType != Independentsoft.Office.Vml.FillType.None)
            {
                attributes += " filltype=\"" + VmlEnumUtil.ParseFillType(this.FillType) + "\"";
            }

            if (this.Source != null)
            {
                attributes += " src=\"" + Util.EncodeEscapeCharacters(this.Source) + "\"";
            }

            if (this.ImageAspectRatio != ImageAspect.None)
            {
                attributes += " imageaspect=\"" + VmlEnumUtil.ParseImageAspect(this.ImageAspectRatio) + "\"";
            }

            if (this.ImageSize != null)
            {
                attributes += " imagesize=\"" + Util.EncodeEscapeCharacters(this.ImageSize) + "\"";
            }

            if (this.ImageAlignment)
            {
                attributes += " imagealignshape=\"t\"";
            }

            if (this.StartArrow != StrokeArrowType.None)
            {
                attributes += " startarrow=\"" + VmlEnumUtil.ParseStrokeArrowType(this.StartArrow) + "\"";
            }

            if (this.StartArrowWidth != StrokeArrowWidth.None)
            {
                attributes += " startarrowwidth=\"" + VmlEnumUtil.ParseStrokeArrowWidth(this.StartArrowWidth) + "\"";
            }

            if (this.StartArrowLength != StrokeArrowLength.None)
            {
                attributes += " startarrowlength=\"" + VmlEnumUtil.ParseStrokeArrowLength(this.StartArrowLength) + "\"";
            }

            if (this.EndArrow != StrokeArrowType.None)
            {
                attributes += " endarrow=\"" + VmlEnumUtil.ParseStrokeArrowType(this.EndArrow) + "\"";
            }

            if (this.EndArrowWidth != StrokeArrowWidth.None)
            {
                attributes += " endarrowwidth=\"" + VmlEnumUtil.ParseStrokeArrowWidth(this.EndArrowWidth) + "\"";
            }

            if (this.EndArrowLength != StrokeArrowLength.None)
            {
                attributes += " endarrowlength=\"" + VmlEnumUtil.ParseStrokeArrowLength(this.EndArrowLength) + "\"";
            }

            if (this.ImageUrl != null)
            {
                // Like v:ext, this attribute carries a prefix that the surrounding markup must
                // bind for the output to be valid namespaced XML.
                attributes += " o:href=\"" + Util.EncodeEscapeCharacters(this.ImageUrl) + "\"";
            }

            if (this.AlternateImageReferenceLocation != null)
            {
                attributes += " althref=\"" + Util.EncodeEscapeCharacters(this.AlternateImageReferenceLocation) + "\"";
            }

            if (this.Title != null)
            {
                attributes += " title=\"" + Util.EncodeEscapeCharacters(this.Title) + "\"";
            }

            if (this.ForceDash)
            {
                attributes += " forcedash=\"t\"";
            }

            // Always self-closing, because the element has no content. Example: with Display true,
            // MiterLimit 8 and every other property at its skip value, the result is <o:bottom
            // on="t" miterlimit="8"/>.
            return "<o:bottom" + attributes + "/>";
        }
    }
}
