/*
 * Holds the attributes of a style:background-fill element. Parse reads the draw:fill mode, the two
 * fill colors and the named gradient, hatch and image references from the element the reader is
 * on, and ToString writes them back as a self-closing element. fillStyleSet records whether a fill
 * mode was given, apart from the enum value, because the enum's default cannot tell an absent
 * attribute from a set one. Clone copies each field into a new instance, and the string fields
 * need no deeper copy.
 */
using System.Xml;

namespace Independentsoft.Office.Odf.Styles
{
    public class BackgroundFill
    {
        private FillStyle fillStyle;
        private bool fillStyleSet;
        private string fillColor;
        private string fillGradientStyle;
        private string fillHatchStyle;
        private string fillImage;
        private string secondaryFillColor;

        public BackgroundFill()
        {
        }

        /// <summary>
        /// Reads only attributes of the element the reader is positioned on and does not move the
        /// reader, so the caller decides where reading continues.
        /// </summary>
        internal BackgroundFill(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string fillValue = reader.XmlReader.GetAttribute("fill", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            fillColor = reader.XmlReader.GetAttribute("fill-color", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            fillGradientStyle = reader.XmlReader.GetAttribute("fill-gradient-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            fillHatchStyle = reader.XmlReader.GetAttribute("fill-hatch-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            fillImage = reader.XmlReader.GetAttribute("fill-image-name", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");
            secondaryFillColor = reader.XmlReader.GetAttribute("secondary-fill-color", "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0");

            // An absent or empty draw:fill leaves fillStyle at its default and FillStyleSpecified
            // false. Any other value is mapped through EnumUtil and marks the fill as specified.
            if (fillValue != null && fillValue.Length > 0)
            {
                fillStyleSet = true;
                fillStyle = EnumUtil.ParseFillStyle(fillValue);
            }
        }

        public BackgroundFill Clone()
        {
            BackgroundFill backgroundFill = new BackgroundFill();
            backgroundFill.fillStyle = fillStyle;
            backgroundFill.fillStyleSet = fillStyleSet;
            backgroundFill.fillColor = fillColor;
            backgroundFill.fillGradientStyle = fillGradientStyle;
            backgroundFill.fillHatchStyle = fillHatchStyle;
            backgroundFill.fillImage = fillImage;
            backgroundFill.secondaryFillColor = secondaryFillColor;

            return backgroundFill;
        }

        public override string ToString()
        {
            string value = "";

            // Output keys on the enum value, not on fillStyleSet, so a fill read or set as
            // FillStyle.None writes no draw:fill attribute.
            if (fillStyle != FillStyle.None)
            {
                value += " draw:fill=\"" + EnumUtil.ParseFillStyle(fillStyle) + "\"";
            }
            // Each string attribute is written only when non-null. An empty string still yields
            // the attribute with an empty value.
            if (fillColor != null)
            {
                value += " draw:fill-color=\"" + Util.EncodeEscapeCharacters(fillColor) + "\"";
            }
            if (secondaryFillColor != null)
            {
                value += " draw:secondary-fill-color=\"" + Util.EncodeEscapeCharacters(secondaryFillColor) + "\"";
            }
            if (fillGradientStyle != null)
            {
                value += " draw:fill-gradient-name=\"" + Util.EncodeEscapeCharacters(fillGradientStyle) + "\"";
            }
            if (fillHatchStyle != null)
            {
                value += " draw:fill-hatch-name=\"" + Util.EncodeEscapeCharacters(fillHatchStyle) + "\"";
            }
            if (fillImage != null)
            {
                value += " draw:fill-image-name=\"" + Util.EncodeEscapeCharacters(fillImage) + "\"";
            }

            return "<style:background-fill" + value + "/>";
        }

        public FillStyle FillStyle
        {
            get { return fillStyle; }
            // Assigning any value, FillStyle.None included, marks the fill style as specified.
            set { fillStyle = value; fillStyleSet = true; }
        }

        public bool FillStyleSpecified
        {
            get { return fillStyleSet; }
            set { fillStyleSet = value; }
        }

        public string FillColor
        {
            get { return fillColor; }
            set { fillColor = value; }
        }

        public string SecondaryFillColor
        {
            get { return secondaryFillColor; }
            set { secondaryFillColor = value; }
        }

        public string FillGradientStyle
        {
            get { return fillGradientStyle; }
            set { fillGradientStyle = value; }
        }

        public string FillHatchStyle
        {
            get { return fillHatchStyle; }
            set { fillHatchStyle = value; }
        }

        public string FillImage
        {
            get { return fillImage; }
            set { fillImage = value; }
        }
    }
}
