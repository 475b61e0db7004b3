/*
 * Holds the draw fill settings of a style: the fill kind, two colours, and the names of gradient,
 * hatch and image definitions. It reads these from the attributes of the current element of an
 * OdfReader and writes them back as one self-closing background-fill tag. The fill style carries a
 * changed flag, so a None that was chosen explicitly is still written. Each string setting is
 * written only when it is not null.
 */
namespace Independentsoft.Office.Odf.Styles
{
	public class BackgroundFill
	{
        public BackgroundFill()
        {
        }
        
        /// <summary>
        /// Used when parsing: the reader must already be on the element that holds the draw
        /// attributes. Load only reads attributes and does not move the reader.
        /// </summary>
        internal BackgroundFill(OdfReader reader)
        {
            Load(reader);
        }

        private void Load(OdfReader reader)
        {
            // An absent or empty draw:fill leaves fillStyle at None and the changed flag false.
            // ToString then omits the attribute unless the FillStyle setter is used later.
            string fillStyleString = reader.Reader.GetAttribute("draw:fill", OdfStyleReader.DrawUri);

            if (fillStyleString != null && fillStyleString.Length > 0)
            {
                isFillChanged = true;
                fillStyle = Independentsoft.Office.Odf.Styles.OdfTypes.ToFillStyle(fillStyleString);
            }

            // Each of these stays null when its attribute is absent, and ToString checks for null
            // to leave it out.
            fillColor = reader.Reader.GetAttribute("draw:fill-color", OdfStyleReader.DrawUri);
            fillGradientStyle = reader.Reader.GetAttribute("draw:fill-gradient-name", OdfStyleReader.DrawUri);
            fillHatchStyle = reader.Reader.GetAttribute("draw:fill-hatch-name", OdfStyleReader.DrawUri);
            fillImage = reader.Reader.GetAttribute("draw:fill-image-name", OdfStyleReader.DrawUri);
            secondaryFillColor = reader.Reader.GetAttribute("draw:secondary-fill-color", OdfStyleReader.DrawUri);          
        }

        /// <summary>
        /// Set by Load when draw:fill is present and by every FillStyle assignment. It lets
        /// ToString tell an explicit None apart from the default.
        /// </summary>
        private bool isFillChanged = false;
        private FillStyle fillStyle = FillStyle.None;

        public FillStyle FillStyle
        {
            get
            {
                return fillStyle;
            }

            set
            {
                isFillChanged = true;
                fillStyle = value;
            }
        }

        string fillColor;

        public string FillColor
        {
            get
            {
                return fillColor;
            }

            set
            {
                fillColor = value;
            }
        }

        string secondaryFillColor;

        public string SecondaryFillColor
        {
            get
            {
                return secondaryFillColor;
            }

            set
            {
                secondaryFillColor = value;
            }
        }

        string fillGradientStyle;

        public string FillGradientStyle
        {
            get
            {
                return fillGradientStyle;
            }

            set
            {
                fillGradientStyle = value;
            }
        }

        string fillHatchStyle;

        public string FillHatchStyle
        {
            get
            {
                return fillHatchStyle;
            }

            set
            {
                fillHatchStyle = value;
            }
        }

        string fillImage;

        public string FillImage
        {
            get
            {
                return fillImage;
            }

            set
            {
                fillImage = value;
            }
        }

        /// <summary>
        /// Strings are immutable, so copying the references gives an independent copy. The changed
        /// flag is carried over so the clone serializes the same way.
        /// </summary>
        public BackgroundFill Clone()
        {
            return new BackgroundFill()
            {
                fillStyle = this.fillStyle,
                isFillChanged = this.isFillChanged,
                fillColor = this.fillColor,
                fillGradientStyle = this.fillGradientStyle,
                fillHatchStyle = this.fillHatchStyle,
                fillImage = this.fillImage,
                secondaryFillColor = this.secondaryFillColor
            };
        }

        public override string ToString()
        {
            string x = "";

            // For example, after FillStyle = FillStyle.None the flag is true, so fillStyle is
            // still written. On a fresh instance neither condition holds and it is skipped.
            if (isFillChanged || fillStyle != FillStyle.None)
            {
                x += " fillStyle=\"" + OdfTypes.ToString(fillStyle) + "\"";
            }

            // String values pass through the writer encoding before being quoted. A null value
            // writes no attribute at all, while an empty string writes an empty one.
            if (fillColor != null)
            {
                x += " fillColor=\"" + OdfStyleReader.GetWriterEncodedAttributeValue(fillColor) + "\"";
            }

            if (secondaryFillColor != null)
            {
                x += " secondaryFillColor=\"" + OdfStyleReader.GetWriterEncodedAttributeValue(secondaryFillColor) + "\"";
            }

            if (fillGradientStyle != null)
            {
                x += " fillGradientStyle=\"" + OdfStyleReader.GetWriterEncodedAttributeValue(fillGradientStyle) + "\"";
            }

            if (fillHatchStyle != null)
            {
                x += " fillHatchStyle=\"" + OdfStyleReader.GetWriterEncodedAttributeValue(fillHatchStyle) + "\"";
            }

            if (fillImage != null)
            {
                x += " fillImage=\"" + OdfStyleReader.GetWriterEncodedAttributeValue(fillImage) + "\"";
            }

            return "<background-fill" + x + "/>";
        }

    }
}
