namespace Independentsoft.Office.Word
{ 
	/// <summary>
	/// Represents a frame property.
	/// </summary>
	public class TextFrame
	{
        /// <summary>
        /// Each field starts at the value that ToString treats as unset, so a new frame writes an
        /// empty w:framePr element. Changing a default changes which attributes appear.
        /// </summary>
        private ExtendedBoolean anchorLock = ExtendedBoolean.False;
        private DropCap dropCap = DropCap.None;
        /// <summary>
        /// Sizes, spacing and the line count use -1 as unset. ToString writes zero or any larger
        /// value and leaves out every negative one.
        /// </summary>
        private int height = -1;
        private AnchorLocation horizontalAnchor = AnchorLocation.None;
        private AnchorLocation verticalAnchor = AnchorLocation.None;
        private HeightRule heightRule = HeightRule.None;
        private int horizontalSpace = -1;
        private int verticalSpace = -1;
        private int lines = -1;
        private int width = -1;
        private FrameWrap wrap = FrameWrap.None;
        /// <summary>
        /// Positions use int.MinValue as unset rather than -1, so negative offsets can still be
        /// written. Only int.MinValue itself is never emitted.
        /// </summary>
        private int absoluteHorizontalPosition = int.MinValue;
        private HorizontalAlignmentLocation relativeHorizontalPosition = HorizontalAlignmentLocation.None;
        private int absoluteVerticalPosition = int.MinValue;
        private VerticalAlignmentLocation relativeVerticalPosition = VerticalAlignmentLocation.None;

        /// <summary>
        /// Gets or sets a value indicating whether the frame is anchored to an area in the document.
        /// </summary>
        public ExtendedBoolean AnchorLock
        {
            get { return anchorLock; }
            set { anchorLock = value; }
        }

        /// <summary>
        /// Gets or sets the dropped character. 
        /// </summary>
        public DropCap DropCap
        {
            get { return dropCap; }
            set { dropCap = value; }
        }

        /// <summary>
        /// Gets or sets the height of the frame.
        /// </summary>
        public int Height
        {
            get { return height; }
            // There is no range check, so setting a negative value drops w:h from the output
            // without any error.
            set { height = value; }
        }

        /// <summary>
        /// Gets or sets the frame horizontal reference. 
        /// </summary>
        public AnchorLocation HorizontalAnchor
        {
            get { return horizontalAnchor; }
            set { horizontalAnchor = value; }
        }

        /// <summary>
        /// Gets or sets the frame vertical reference. 
        /// </summary>
        public AnchorLocation VerticalAnchor
        {
            get { return verticalAnchor; }
            set { verticalAnchor = value; }
        }

        /// <summary>
        /// Gets or sets the rule for determining the height of the frame. 
        /// </summary>
        public HeightRule HeightRule
        {
            get { return heightRule; }
            set { heightRule = value; }
        }

        /// <summary>
        /// Gets or sets the horizontal distance maintained between the frame and surrounding text.  
        /// </summary>
        public int HorizontalSpace
        {
            get { return horizontalSpace; }
            set { horizontalSpace = value; }
        }

        /// <summary>
        /// Gets or sets the vertical distance maintained between the frame and surrounding text. 
        /// </summary>
        public int VerticalSpace
        {
            get { return verticalSpace; }
            set { verticalSpace = value; }
        }

        /// <summary>
        /// Gets or sets the height of an initial capital letter in terms of the number of lines used. 
        /// </summary>
        public int Lines
        {
            get { return lines; }
            set { lines = value; }
        }

        /// <summary>
        /// Gets or sets the width of the frame. 
        /// </summary>
        public int Width
        {
            get { return width; }
            set { width = value; }
        }

        /// <summary>
        /// Gets or sets of the frame has text wrapped around it.
        /// </summary>
        public FrameWrap Wrap
        {
            get { return wrap; }
            set { wrap = value; }
        }

        /// <summary>
        /// Gets or sets the horizontal distance from the reference specified (or implied) by the style name attribute.
        /// </summary>
        public int AbsoluteHorizontalPosition
        {
            get { return absoluteHorizontalPosition; }
            set {absoluteHorizontalPosition = value; }
        }

        /// <summary>
        /// Gets or sets the horizontal position of a frame as measured from the stated relativeToo attributes reference.
        /// </summary>
        public HorizontalAlignmentLocation RelativeHorizontalPosition
        {
            get { return relativeHorizontalPosition; }
            set { relativeHorizontalPosition = value; }
        }

        /// <summary>
        /// Gets or sets the vertical distance from the reference specified (or implied) by the style name attribute.
        /// </summary>
        public int AbsoluteVerticalPosition
        {
            get { return absoluteVerticalPosition; }
            set { absoluteVerticalPosition = value; }
        }

        /// <summary>
        /// Gets or sets the vertical position of a frame as measured from the stated relativeToo attributes reference. 
        /// </summary>
        public VerticalAlignmentLocation RelativeVerticalPosition
        {
            get { return relativeVerticalPosition; }
            set { relativeVerticalPosition = value; }
        }

        /// <summary>
        /// Creates a new copy of the TextFrame.
        /// </summary>
        /// <returns>New copy of the TextFrame</returns>
        public TextFrame Clone()
        {						
            // Fields are copied one by one. A field added to the class must be copied here too, or
            // clones will carry its initial value.
            TextFrame copy = new TextFrame();
            copy.absoluteHorizontalPosition = absoluteHorizontalPosition;
            copy.absoluteVerticalPosition = absoluteVerticalPosition;

            copy.anchorLock = anchorLock;
            copy.dropCap = dropCap;
            copy.height = height;
            copy.heightRule = heightRule;
            copy.horizontalAnchor = horizontalAnchor;
            copy.verticalAnchor = verticalAnchor;
            copy.horizontalSpace = horizontalSpace;
            copy.lines = lines;
            copy.relativeHorizontalPosition = relativeHorizontalPosition;
            copy.relativeVerticalPosition = relativeVerticalPosition;
            copy.verticalSpace = verticalSpace;
            copy.width = width;
            copy.wrap = wrap;

            return copy;
        }

        /// <summary>
        /// Serialises the frame as one w:framePr element and emits only the attributes that differ
        /// from their unset values.
        /// </summary>
        public override string ToString()
        {
            string str = "";

            // False is the unset state and writes nothing. True writes "true", and every other
            // value writes "false", so an explicit off still appears in the output.
            if (anchorLock != ExtendedBoolean.False)
            {
                if (anchorLock == ExtendedBoolean.True)
                {
                    str += " w:anchorLock=\"true\"";
                }
                else
                {
                    str += " w:anchorLock=\"false\"";
                }
            }

            // Enum properties equal to None are left out. All other values are written through
            // EnumConverter.
            if (dropCap != DropCap.None)
            {
                str += " w:dropCap=\"" + global::WordEnumConverter.DropCapToString(dropCap) + "\"";
            }

            if (height > -1)
            {
                str += " w:h=\"" + height.ToString() + "\"";
            }

            if (horizontalAnchor != AnchorLocation.None)
            {
                str += " w:hAnchor=\"" + global::WordEnumConverter.AnchorLocationToString(horizontalAnchor) + "\"";
            }

            if (verticalAnchor != AnchorLocation.None)
            {
                str += " w:vAnchor=\"" + global::WordEnumConverter.AnchorLocationToString(verticalAnchor) + "\"";
            }

            if (heightRule != HeightRule.None)
            {
                str += " w:hRule=\"" + global::WordEnumConverter.HeightRuleToString(heightRule) + "\"";
            }

            if (horizontalSpace > -1)
            {
                str += " w:hSpace=\"" + horizontalSpace.ToString() + "\"";
            }

            if (verticalSpace > -1)
            {
                str += " w:vSpace=\"" + verticalSpace.ToString() + "\"";
            }

            if (lines > -1)
            {
                str += " w:lines=\"" + lines.ToString() + "\"";
            }

            if (width > -1)
            {
                str += " w:w=\"" + width.ToString() + "\"";
            }

            if (wrap != FrameWrap.None)
            {
                str += " w:wrap=\"" + WordEnumUtil.FormatFrameWrap(wrap) + "\"";
            }

            if (absoluteHorizontalPosition > int.MinValue)
            {
                str += " w:x=\"" + absoluteHorizontalPosition.ToString() + "\"";
            }

            if (relativeHorizontalPosition != HorizontalAlignmentLocation.None)
            {
                str += " w:xAlign=\"" + WordEnumUtil.FormatHorizontalAlignment(relativeHorizontalPosition) + "\"";
            }

            if (absoluteVerticalPosition > int.MinValue)
            {
                str += " w:y=\"" + absoluteVerticalPosition.ToString() + "\"";
            }

            if (relativeVerticalPosition != VerticalAlignmentLocation.None)
            {
                str += " w:yAlign=\"" + WordEnumUtil.FormatVerticalAlignment(relativeVerticalPosition) + "\"";
            }

            // Attributes always appear in this fixed order, whichever were set, and the element is
            // self-closing. For example, Height 400 and Lines 3 give <w:framePr w:h="400"
            // w:lines="3" />.
            return "<w:framePr" + str + " />";
        }
	}
}
