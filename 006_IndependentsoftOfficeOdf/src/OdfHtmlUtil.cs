/*
 * Turns parsed ODF style objects into CSS declaration text and HTML fragments. The Append methods
 * add "name: value; " pairs to a StringBuilder the caller supplies. One builder can collect text,
 * paragraph and cell properties for an element, and StyleAttribute then trims and HTML-encodes it
 * into a style attribute. Most lengths are written as Size.ToString gives them, while
 * SizeToCssLength converts to pixels. The border, font-fallback and escape helpers feed the Append
 * methods, and the image helpers choose a MIME type and decide whether raw bytes can go straight
 * into an img element. When a builder holds two declarations of the same property, the browser
 * applies the later one, so the order of appends decides which value wins.
 */
using System;
using System.Text;
using Independentsoft.Office;
using Independentsoft.Office.Odf.Styles;

#pragma warning disable CS1591

namespace Independentsoft.Office.Odf
{
    /// <summary>
    /// Stateless helpers: every method works only on its arguments, so calls can be made in any
    /// order and from any thread.
    /// </summary>
    internal static class OdfHtmlUtil
    {
        /// <summary>
        /// Converts a length to points at 72 points per inch; for example 2.5 cm gives 2.5 × 28.35
        /// = 70.875 pt. A null size or a percentage gives 0, because a percentage has no absolute
        /// length, and an unknown unit passes its number through unchanged.
        /// </summary>
        internal static double SizeToPoints(Size size)
        {
            if (size == null)
                return 0;

            double value = size.Value;
            switch (size.Unit)
            {
                case Unit.Inch: return value * 72;
                case Unit.Centimeter: return value * 28.35;
                case Unit.Millimeter: return value * 2.835;
                case Unit.Point: return value;
                case Unit.Pica: return value * 12;
                case Unit.Pixel: return value * 0.75;
                case Unit.Percentage: return 0;
                default: return value;
            }
        }

        /// <summary>
        /// Returns a CSS pixel length, the raw percentage text, or null. Null means the caller has
        /// no usable length to emit.
        /// </summary>
        internal static string SizeToCssLength(Size size)
        {
            if (size == null)
                return null;

            // Percentages are relative, so they are returned as written instead of being converted
            // to points.
            if (size.Unit == Unit.Percentage)
                return size.ToString();

            // No parsed value: fall back to the raw text when it starts like a number
            if (size.Value == double.MinValue)
            {
                // Text such as "12pt" is returned as written, while text starting with a letter or
                // sign, or empty text, gives null.
                string rawText = size.ToString();
                if (!string.IsNullOrEmpty(rawText) && (char.IsDigit(rawText[0]) || rawText[0] == '.'))
                    return rawText;
                return null;
            }

            // CSS uses 96 px per inch against 72 pt, so 1 inch gives 72 pt and then 96 px, and 2.5
            // cm gives 70.875 pt and then "94.5px".
            double ptValue = SizeToPoints(size);
            double pxValue = ptValue * 96.0 / 72.0;
            // The "0.##" format uses the invariant culture, so 10.5px always prints with a dot
            // as the decimal separator.
            return pxValue.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) + "px";
        }

        /// <summary>
        /// Builds a CSS border shorthand of width, style and optional color. For example, a Dashed
        /// border with no width and color "#ff0000" gives "1px dashed #ff0000".
        /// </summary>
        internal static string FormatBorderCss(Border border)
        {
            // A border with an undefined style and no width carries nothing to draw, so it is
            // treated the same as an explicit None.
            if (border == null || border.Style == BorderStyle.None || (border.Style == BorderStyle.NotDefined && border.Width == null))
                return "none";

            StringBuilder sb = new StringBuilder();
            // The width keeps its own unit text. A missing width falls back to 1px so the
            // shorthand still has a visible line.
            if (border.Width != null)
                sb.Append(border.Width.ToString());
            else
                sb.Append("1px");

            sb.Append(" ");
            switch (border.Style)
            {
                case BorderStyle.Solid: sb.Append("solid"); break;
                case BorderStyle.Dotted: sb.Append("dotted"); break;
                case BorderStyle.Dashed: sb.Append("dashed"); break;
                case BorderStyle.Double: sb.Append("double"); break;
                case BorderStyle.Groove: sb.Append("groove"); break;
                case BorderStyle.Ridge: sb.Append("ridge"); break;
                case BorderStyle.Inset: sb.Append("inset"); break;
                case BorderStyle.Outset: sb.Append("outset"); break;
                // NotDefined with a width, and any style not listed here, is drawn solid.
                default: sb.Append("solid"); break;
            }

            if (!string.IsNullOrEmpty(border.Color))
                sb.Append(" " + border.Color);

            return sb.ToString();
        }

        /// <summary>
        /// Chooses a data MIME type from the file extension alone, ignoring case. An empty name, a
        /// name without an extension, or an unknown extension all give "image/png".
        /// </summary>
        internal static string GetImageMimeType(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return "image/png";

            string ext = System.IO.Path.GetExtension(fileName).ToLowerInvariant();
            switch (ext)
            {
                case ".jpg":
                case ".jpeg": return "image/jpeg";
                case ".png": return "image/png";
                case ".gif": return "image/gif";
                case ".bmp": return "image/bmp";
                case ".svg": return "image/svg+xml";
                case ".webp": return "image/webp";
                default: return "image/png";
            }
        }

        /// <summary>
        /// Browsers render WebP, JPEG, PNG, GIF, BMP (and related) natively.
        /// Other bytes — WMF/EMF/TIFF/SVM — are not safe as a direct <c>&lt;img src&gt;</c>.
        /// </summary>
        internal static bool IsBrowserSupportedImage(string fileName, byte[] buffer)
        {
            // Byte signatures are checked before the extension, so a file named ".wmf" whose bytes
            // match one of the first four signatures still returns true. Null buffers and buffers
            // shorter than 4 bytes skip straight to the extension check.
            if (buffer != null && buffer.Length >= 4)
            {
                // These four signatures are accepted at once, before any of the metafile checks
                // below.
                if (buffer[0] == 0x89 && buffer[1] == 0x50 && buffer[2] == 0x4E && buffer[3] == 0x47)
                    return true;
                if (buffer[0] == 0xFF && buffer[1] == 0xD8)
                    return true;
                if (buffer[0] == 0x47 && buffer[1] == 0x49 && buffer[2] == 0x46)
                    return true;
                if (buffer[0] == 0x42 && buffer[1] == 0x4D)
                    return true;

                // WMF "Aldus Placeable Metafile" magic.
                if (buffer[0] == 0xD7 && buffer[1] == 0xCD)
                    return false;

                // WMF standard header
                if (buffer[0] == 0x01 && buffer[1] == 0x00 && buffer[2] == 0x09 && buffer[3] == 0x00)
                    return false;

                // EMF header record
                if (buffer.Length >= 44 && buffer[0] == 0x01 && buffer[1] == 0x00 && buffer[2] == 0x00 && buffer[3] == 0x00)
                    return false;
                // SVM
                if (buffer[0] == 0x56 && buffer[1] == 0x43 && buffer[2] == 0x4C)
                    return false;
            }

            // Bytes that match no signature are judged by extension. Any extension not in the
            // list, including none at all, counts as supported.
            string ext = System.IO.Path.GetExtension(fileName ?? "").ToLowerInvariant();
            switch (ext)
            {
                case ".wmf":
                case ".emf":
                case ".svm":
                case ".tif":
                case ".pct":
                case ".tiff":
                case ".pict":
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Maps the numeric weight members to CSS numbers. Every other value, Bold included, gives
        /// "normal", which is why the caller handles Bold and Normal before calling this.
        /// </summary>
        internal static string FontWeightToCssValue(FontWeight fontWeight)
        {
            switch (fontWeight)
            {
                case FontWeight.Weight100: return "100";
                case FontWeight.Weight200: return "200";
                case FontWeight.Weight300: return "300";
                case FontWeight.Weight400: return "400";
                case FontWeight.Weight500: return "500";
                case FontWeight.Weight600: return "600";
                case FontWeight.Weight700: return "700";
                case FontWeight.Weight800: return "800";
                case FontWeight.Weight900: return "900";
                default: return "normal";
            }
        }

        /// <summary>
        /// The underline type decides first, so a double underline gives "double" whatever its line
        /// style. Solid and unlisted styles give null, and the caller then leaves
        /// text-decoration-style unset.
        /// </summary>
        internal static string GetTextDecorationStyle(TextProperties textProps)
        {
            if (textProps.UnderlineType == UnderlineType.Double)
                return "double";

            switch (textProps.UnderlineStyle)
            {
                case UnderlineStyle.Dotted: return "dotted";
                case UnderlineStyle.Dash:
                case UnderlineStyle.LongDash:
                case UnderlineStyle.DotDash:
                case UnderlineStyle.DotDotDash:
                    return "dashed";
                case UnderlineStyle.Wave: return "wavy";
                default: return null;
            }
        }

        /// <summary>
        /// Returns a CSS generic family name ("serif", "sans-serif", "monospace",
        /// "cursive", "fantasy") for the first font declaration matching
        /// <paramref name="fontName"/>, or null when no sensible fallback applies.
        /// </summary>
        internal static string GetGenericFontFallback(System.Collections.Generic.IList<Independentsoft.Office.Odf.Styles.Font> fonts, string fontName)
        {
            // Only the first font whose name matches exactly (ordinal, case-sensitive) is
            // examined. The loop breaks after it even when neither its family nor its pitch gives
            // a fallback.
            if (fonts == null) return null;
            foreach (Independentsoft.Office.Odf.Styles.Font font in fonts)
            {
                if (font.Name != fontName) continue;
                // The generic family is checked before pitch, so a fixed-pitch font marked Swiss
                // still gets "sans-serif".
                switch (font.GenericFontFamily)
                {
                    case Independentsoft.Office.Odf.Styles.GenericFontFamily.Roman: return "serif";
                    case Independentsoft.Office.Odf.Styles.GenericFontFamily.Swiss: return "sans-serif";
                    case Independentsoft.Office.Odf.Styles.GenericFontFamily.Modern: return "monospace";
                    case Independentsoft.Office.Odf.Styles.GenericFontFamily.Script: return "cursive";
                    case Independentsoft.Office.Odf.Styles.GenericFontFamily.Decorative: return "fantasy";
                    case Independentsoft.Office.Odf.Styles.GenericFontFamily.System: return "sans-serif";
                }
                if (font.Pitch == Independentsoft.Office.Odf.Styles.FontPitch.Fixed)
                    return "monospace";
                break;
            }
            return null;
        }

        /// <summary>
        /// Quotes the name in single quotes and escapes it with CssEscape, so "O'Neil Sans" becomes
        /// 'O\'Neil Sans'. The generic fallback, when there is one, follows it so the browser has
        /// somewhere to fall back.
        /// </summary>
        internal static void AppendFontFamilyCss(System.Text.StringBuilder css,
            string fontName,
            System.Collections.Generic.IList<Independentsoft.Office.Odf.Styles.Font> fonts)
        {
            css.Append("font-family: '" + CssEscape(fontName) + "'");
            string fallback = GetGenericFontFallback(fonts, fontName);
            if (fallback != null) css.Append(", " + fallback);
            css.Append("; ");
        }

        /// <summary>
        /// Same as the four-argument overload with decorations enabled.
        /// </summary>
        internal static void AppendTextPropertiesToCss(StringBuilder css, TextProperties textProps,
            System.Collections.Generic.IList<Independentsoft.Office.Odf.Styles.Font> fonts)
        {
            AppendTextPropertiesToCss(css, textProps, false, fonts);
        }

        /// <summary>
        /// Appends all CSS derived from the text properties; a null object appends nothing. With
        /// suppressDecorations true, no underline or line-through declarations are written.
        /// </summary>
        internal static void AppendTextPropertiesToCss(StringBuilder css, TextProperties textProps, bool suppressDecorations,
            System.Collections.Generic.IList<Independentsoft.Office.Odf.Styles.Font> fonts)
        {
            if (textProps == null) return;

            // A font declaration name goes through quoting and fallback lookup. The FontFamily
            // text is only used when no such name exists, and it is appended without quoting or
            // escaping.
            if (!string.IsNullOrEmpty(textProps.Font))
                AppendFontFamilyCss(css, textProps.Font, fonts);
            else if (!string.IsNullOrEmpty(textProps.FontFamily))
                css.Append("font-family: " + textProps.FontFamily + "; ");

            if (textProps.FontSize != null) css.Append("font-size: " + textProps.FontSize.ToString() + "; ");

            // Both 0 and None count as unset. Bold and Normal map to keywords, and the numbered
            // weights go through FontWeightToCssValue.
            if (textProps.FontWeight != 0 && textProps.FontWeight != FontWeight.None)
            {
                if (textProps.FontWeight == FontWeight.Bold)       css.Append("font-weight: bold; ");
                else if (textProps.FontWeight == FontWeight.Normal) css.Append("font-weight: normal; ");
                else                                                 css.Append("font-weight: " + FontWeightToCssValue(textProps.FontWeight) + "; ");
            }

            // Only Italic and Oblique produce output, so any other style value adds nothing.
            if (textProps.FontStyleType != 0 && textProps.FontStyleType != FontStyleType.None)
            {
                if (textProps.FontStyleType == FontStyleType.Italic)    css.Append("font-style: italic; ");
                else if (textProps.FontStyleType == FontStyleType.Oblique) css.Append("font-style: oblique; ");
            }

            if (!string.IsNullOrEmpty(textProps.Color))              css.Append("color: " + textProps.Color + "; ");
            if (!string.IsNullOrEmpty(textProps.BackgroundColor))    css.Append("background-color: " + textProps.BackgroundColor + "; ");

            if (!suppressDecorations)
            {
                // Underline and line-through are collected into a single text-decoration
                // declaration, because two separate declarations would let the second override the
                // first. Both together give "text-decoration: underline line-through; ".
                System.Collections.Generic.IList<string> deco = new System.Collections.Generic.List<string>();
                if (textProps.UnderlineStyle != 0 && textProps.UnderlineStyle != UnderlineStyle.None)
                    deco.Add("underline");
                if ((textProps.TextLineThrough != 0 && textProps.TextLineThrough != LineType.None) ||
                    (textProps.TextLineThroughStyle != 0 && textProps.TextLineThroughStyle != LineStyle.None))
                    deco.Add("line-through");
                if (deco.Count > 0)
                {
                    string[] arr = new string[deco.Count];
                    deco.CopyTo(arr, 0);
                    css.Append("text-decoration: " + string.Join(" ", arr) + "; ");
                }

                if (textProps.UnderlineStyle != 0 && textProps.UnderlineStyle != UnderlineStyle.None && !string.IsNullOrEmpty(textProps.UnderlineColor))
                    css.Append("text-decoration-color: " + textProps.UnderlineColor + "; ");
                // The line-through color is appended after the underline color. When both are
                // present the browser keeps the later one, and text-decoration-color applies to
                // every decoration line.
                if ((textProps.TextLineThrough != 0 && textProps.TextLineThrough != LineType.None) ||
                    (textProps.TextLineThroughStyle != 0 && textProps.TextLineThroughStyle != LineStyle.None))
                {
                    if (!string.IsNullOrEmpty(textProps.TextLineThroughColor))
                        css.Append("text-decoration-color: " + textProps.TextLineThroughColor + "; ");
                }

                // The decoration style is taken only from the underline settings, so a
                // line-through with no underline gets no text-decoration-style.
                if (textProps.UnderlineStyle != 0 && textProps.UnderlineStyle != UnderlineStyle.None)
                {
                    string decoStyle = GetTextDecorationStyle(textProps);
                    if (decoStyle != null)
                        css.Append("text-decoration-style: " + decoStyle + "; ");
                }
            }

            if (textProps.TextPosition != null && !string.IsNullOrEmpty(textProps.TextPosition.VerticalPosition))
            {
                // VerticalPosition holds a shift and an optional size, separated by spaces or
                // tabs, for example "super 58%". Text made only of whitespace splits into no
                // tokens, leaves direction empty, and adds nothing.
                string[] vp = textProps.TextPosition.VerticalPosition.Trim().Split(
                    new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);

                string direction = vp.Length > 0 ? vp[0] : "";
                bool emittedShiftCss = false;

                if (direction == "super")
                {
                    css.Append("vertical-align: super; ");
                    emittedShiftCss = true;
                }
                else if (direction == "sub")
                {
                    css.Append("vertical-align: sub; ");
                    emittedShiftCss = true;
                }
                else if (direction.EndsWith("%"))
                {
                    // A numeric shift is parsed with the invariant culture. Zero or unparsable
                    // text adds nothing, while "-33%" gives "vertical-align: -33%; ".
                    double pctVal;
                    bool parsed = double.TryParse(direction.Substring(0, direction.Length - 1),
                        System.Globalization.NumberStyles.Float,
                        System.Globalization.CultureInfo.InvariantCulture,
                        out pctVal);
                    if (parsed && pctVal != 0)
                    {
                        css.Append("vertical-align: " + direction + "; ");
                        emittedShiftCss = true;
                    }
                }

                // The size token is applied only when a shift was written. A percentage other than
                // 100% is copied; a missing token defaults to 0.75em; "100%" or a non-percentage
                // adds nothing. This font-size comes after the one from FontSize, so it overrides
                // it.
                if (emittedShiftCss)
                {
                    string fontSizeHint = vp.Length > 1 ? vp[1] : null;
                    if (!string.IsNullOrEmpty(fontSizeHint) && fontSizeHint.EndsWith("%") && fontSizeHint != "100%")
                        css.Append("font-size: " + fontSizeHint + "; ");
                    else if (fontSizeHint == null)
                        css.Append("font-size: 0.75em; ");
                }
            }

            // Letter spacing the properties report as normal is left out, even when a length is
            // present.
            if (textProps.LetterSpacing != null && !textProps.IsLetterSpacingNormal)
                css.Append("letter-spacing: " + textProps.LetterSpacing.ToString() + "; ");

            // Values other than the three listed add no text-transform.
            if (textProps.TextTransformation != 0 && textProps.TextTransformation != TextTransformation.None)
            {
                switch (textProps.TextTransformation)
                {
                    case TextTransformation.UpperCase:  css.Append("text-transform: uppercase; "); break;
                    case TextTransformation.LowerCase:  css.Append("text-transform: lowercase; "); break;
                    case TextTransformation.Capitalize: css.Append("text-transform: capitalize; "); break;
                }
            }

            if (textProps.FontVariant == FontVariant.SmallCaps)
                css.Append("font-variant: small-caps; ");

            if (!string.IsNullOrEmpty(textProps.Shadow))
                css.Append("text-shadow: " + textProps.Shadow + "; ");

            // Adds a 1px stroke in currentColor and a transparent color. The color comes after any
            // earlier color declaration, so it takes precedence over it.
            if (textProps.TextOutline)
                css.Append("-webkit-text-stroke: 1px currentColor; color: transparent; ");

            // The relief shadows are appended after any explicit Shadow, so the relief takes
            // precedence when both are present.
            if (textProps.FontRelief == FontRelief.Embossed)
                css.Append("text-shadow: 1px 1px 1px rgba(255,255,255,0.5), -1px -1px 1px rgba(0,0,0,0.3); ");
            else if (textProps.FontRelief == FontRelief.Engraved)
                css.Append("text-shadow: -1px -1px 1px rgba(255,255,255,0.5), 1px 1px 1px rgba(0,0,0,0.3); ");

            string scaleCss = "", rotateCss = "";
            // A scale of 0 or below, or exactly 100, adds nothing. For example, 150 gives
            // "scaleX(1.50)", formatted with the invariant culture so a dot is always the decimal
            // separator.
            if (textProps.TextScale > 0 && textProps.TextScale != 100)
                scaleCss = "scaleX(" + (textProps.TextScale / 100.0).ToString("F2", System.Globalization.CultureInfo.InvariantCulture) + ")";
            // int.MinValue marks an unset angle. CSS rotate() turns clockwise for positive angles,
            // so the angle is negated and 90 becomes "rotate(-90deg)".
            if (textProps.TextRotationAngle != 0 && textProps.TextRotationAngle != int.MinValue)
            {
                int cssRotation = -(textProps.TextRotationAngle);
                rotateCss = "rotate(" + cssRotation.ToString() + "deg)";
            }
            // Scale and rotation share one transform declaration, joined by a space only when both
            // exist, for example "transform: scaleX(1.50) rotate(-90deg); ". inline-block is added
            // because CSS transforms have no effect on plain inline boxes.
            if (!string.IsNullOrEmpty(scaleCss) || !string.IsNullOrEmpty(rotateCss))
                css.Append("transform: " + scaleCss + (scaleCss.Length > 0 && rotateCss.Length > 0 ? " " : "") + rotateCss + "; display: inline-block; ");
        }

        /// <summary>
        /// Appends block-level CSS for a paragraph; a null object appends nothing. Lengths are
        /// written through Size.ToString, so they keep their original units.
        /// </summary>
        internal static void AppendParagraphPropertiesToCss(StringBuilder css, ParagraphProperties paraProps)
        {
            if (paraProps == null) return;

            if (paraProps.TextAlignment != 0)
            {
                string align = "";
                // Alignment values outside these four leave align empty, and no text-align is
                // written.
                switch (paraProps.TextAlignment)
                {
                    case TextAlignment.Left:    align = "left"; break;
                    case TextAlignment.Right:   align = "right"; break;
                    case TextAlignment.Center:  align = "center"; break;
                    case TextAlignment.Justify: align = "justify"; break;
                }
                if (!string.IsNullOrEmpty(align)) css.Append("text-align: " + align + "; ");
            }

            if (paraProps.TopMargin != null)    css.Append("margin-top: " + paraProps.TopMargin.ToString() + "; ");
            if (paraProps.BottomMargin != null) css.Append("margin-bottom: " + paraProps.BottomMargin.ToString() + "; ");
            if (paraProps.LeftMargin != null)   css.Append("margin-left: " + paraProps.LeftMargin.ToString() + "; ");
            if (paraProps.RightMargin != null)  css.Append("margin-right: " + paraProps.RightMargin.ToString() + "; ");
            if (paraProps.TextIndent != null)   css.Append("text-indent: " + paraProps.TextIndent.ToString() + "; ");

            if (!string.IsNullOrEmpty(paraProps.BackgroundColor)) css.Append("background-color: " + paraProps.BackgroundColor + "; ");

            // A fixed line height takes precedence; the minimum line height is used only when
            // there is no fixed value.
            if (!string.IsNullOrEmpty(paraProps.FixedLineHeight))
                css.Append("line-height: " + paraProps.FixedLineHeight + "; ");
            else if (paraProps.MinimumLineHeight != null)
                css.Append("line-height: " + paraProps.MinimumLineHeight.ToString() + "; ");

            // The all-sides border replaces the per-side borders: the side values are read only
            // when there is no shorthand. Padding below follows the same rule.
            if (paraProps.Border != null)
                css.Append("border: " + FormatBorderCss(paraProps.Border) + "; ");
            else
            {
                if (paraProps.TopBorder != null)    css.Append("border-top: " + FormatBorderCss(paraProps.TopBorder) + "; ");
                if (paraProps.BottomBorder != null)  css.Append("border-bottom: " + FormatBorderCss(paraProps.BottomBorder) + "; ");
                if (paraProps.LeftBorder != null)    css.Append("border-left: " + FormatBorderCss(paraProps.LeftBorder) + "; ");
                if (paraProps.RightBorder != null)   css.Append("border-right: " + FormatBorderCss(paraProps.RightBorder) + "; ");
            }

            if (paraProps.Padding != null)
                css.Append("padding: " + paraProps.Padding.ToString() + "; ");
            else
            {
                if (paraProps.TopPadding != null)    css.Append("padding-top: " + paraProps.TopPadding.ToString() + "; ");
                if (paraProps.BottomPadding != null)  css.Append("padding-bottom: " + paraProps.BottomPadding.ToString() + "; ");
                if (paraProps.LeftPadding != null)    css.Append("padding-left: " + paraProps.LeftPadding.ToString() + "; ");
                if (paraProps.RightPadding != null)   css.Append("padding-right: " + paraProps.RightPadding.ToString() + "; ");
            }

            // A page break after is appended after the keep-with-next rule, so when both are set
            // the browser keeps "always".
            if (paraProps.KeepWithNext == KeepTogether.Always) css.Append("page-break-after: avoid; ");
            if (paraProps.BreakBefore == Break.Page) css.Append("page-break-before: always; ");
            if (paraProps.BreakAfter == Break.Page) css.Append("page-break-after: always; ");

            if (!string.IsNullOrEmpty(paraProps.Shadow)) css.Append("box-shadow: " + paraProps.Shadow + "; ");

            // Zero or negative widow and orphan counts add nothing.
            if (paraProps.Widows > 0) css.Append("widows: " + paraProps.Widows.ToString() + "; ");
            if (paraProps.Orphans > 0) css.Append("orphans: " + paraProps.Orphans.ToString() + "; ");

            if (paraProps.WritingMode != 0 && paraProps.WritingMode != WritingMode.None)
                AppendWritingModeToCss(css, paraProps.WritingMode);
        }

        /// <summary>
        /// Horizontal modes set both direction and horizontal-tb. Vertical modes set only
        /// writing-mode, and unlisted values add nothing.
        /// </summary>
        internal static void AppendWritingModeToCss(StringBuilder css, WritingMode writingMode)
        {
            switch (writingMode)
            {
                case WritingMode.LeftRightTopBottom:
                case WritingMode.LeftRight:         css.Append("direction: ltr; writing-mode: horizontal-tb; "); break;
                case WritingMode.RightLeftTopBottom:
                case WritingMode.RightLeft:         css.Append("direction: rtl; writing-mode: horizontal-tb; "); break;
                case WritingMode.TopBottomRightLeft: css.Append("writing-mode: vertical-rl; "); break;
                case WritingMode.TopBottomLeftRight:
                case WritingMode.TopBottom:         css.Append("writing-mode: vertical-lr; "); break;
            }
        }

        /// <summary>
        /// Appends table-cell CSS; a null object appends nothing. Borders and padding follow the
        /// same shorthand-first rule as paragraphs.
        /// </summary>
        internal static void AppendCellPropertiesToCss(StringBuilder css, CellProperties cellProps)
        {
            if (cellProps == null) return;

            if (!string.IsNullOrEmpty(cellProps.BackgroundColor)) css.Append("background-color: " + cellProps.BackgroundColor + "; ");

            if (cellProps.VerticalAlignment != 0 && cellProps.VerticalAlignment != CellVerticalAlignment.None)
            {
                // A vertical alignment that is set but not Top, Middle or Bottom still produces
                // "middle", because va starts with that value.
                string va = "middle";
                switch (cellProps.VerticalAlignment)
                {
                    case CellVerticalAlignment.Top:    va = "top"; break;
                    case CellVerticalAlignment.Middle:  va = "middle"; break;
                    case CellVerticalAlignment.Bottom:  va = "bottom"; break;
                }
                css.Append("vertical-align: " + va + "; ");
            }

            if (cellProps.Border != null)
                css.Append("border: " + FormatBorderCss(cellProps.Border) + "; ");
            else
            {
                if (cellProps.TopBorder != null)    css.Append("border-top: " + FormatBorderCss(cellProps.TopBorder) + "; ");
                if (cellProps.BottomBorder != null)  css.Append("border-bottom: " + FormatBorderCss(cellProps.BottomBorder) + "; ");
                if (cellProps.LeftBorder != null)    css.Append("border-left: " + FormatBorderCss(cellProps.LeftBorder) + "; ");
                if (cellProps.RightBorder != null)   css.Append("border-right: " + FormatBorderCss(cellProps.RightBorder) + "; ");
            }

            if (cellProps.Padding != null)
                css.Append("padding: " + cellProps.Padding.ToString() + "; ");
            else
            {
                if (cellProps.TopPadding != null)    css.Append("padding-top: " + cellProps.TopPadding.ToString() + "; ");
                if (cellProps.BottomPadding != null)  css.Append("padding-bottom: " + cellProps.BottomPadding.ToString() + "; ");
                if (cellProps.LeftPadding != null)    css.Append("padding-left: " + cellProps.LeftPadding.ToString() + "; ");
                if (cellProps.RightPadding != null)   css.Append("padding-right: " + cellProps.RightPadding.ToString() + "; ");
            }

            if (cellProps.EnableWrap) css.Append("word-wrap: break-word; ");
        }

        /// <summary>
        /// Backslashes are doubled before quotes are escaped, so the backslashes added for quotes
        /// are not doubled again; a\b'c becomes a\\b\'c. Null gives an empty string.
        /// </summary>
        internal static string CssEscape(string text)
        {
            if (string.IsNullOrEmpty(text)) return "";
            return text.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// Trims the trailing "; " space and HTML-encodes the text, so quotes inside the CSS cannot
        /// close the attribute early. "color: red; " becomes ` style="color: red;"`, and empty CSS
        /// gives no attribute at all.
        /// </summary>
        internal static string StyleAttribute(string css)
        {
            if (string.IsNullOrEmpty(css)) return "";
            return " style=\"" + HtmlEncode(css.TrimEnd()) + "\"";
        }

        /// <summary>
        /// Ampersands are replaced first so the entities produced by the later replacements are not
        /// encoded a second time. Null or empty input gives an empty string.
        /// </summary>
        internal static string HtmlEncode(string text)
        {
            if (string.IsNullOrEmpty(text)) return "";
            return text.Replace("&", "&amp;")
                       .Replace("<", "&lt;")
                       .Replace(">", "&gt;")
                       .Replace("\"", "&quot;")
                       .Replace("'", "&#39;");
        }
    }
}
#pragma warning restore CS1591
