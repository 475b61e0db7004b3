namespace Independentsoft.Office.Word.Tables
{
    /// <summary>
    /// Represents the floating positioning of a table. Table properties defined at this level are used to move the table around in a wrapping zone, without changing the positioning of the table content.
    /// </summary>
    public class FloatingTablePositioning
    {
        /// <summary>
        /// A value of -1 means unset, and ToString omits that attribute. Any other negative value
        /// is treated the same way.
        /// </summary>
        private int bottomFromText = -1;
        private int topFromText = -1;
        private int leftFromText = -1;
        private int rightFromText = -1;
        private int x = -1;
        /// <summary>
        /// None means unset, and ToString omits the matching attribute.
        /// </summary>
        private HorizontalAlignmentLocation horizontalAlignment = HorizontalAlignmentLocation.None;
        private int y = -1;
        private VerticalAlignmentLocation verticalAlignment = VerticalAlignmentLocation.None;
        private AnchorLocation horizontalAnchor = AnchorLocation.None;
        private AnchorLocation verticalAnchor = AnchorLocation.None;

        /// <summary>
        /// Initializes a new instance of the FloatingTablePositioning class.
        /// </summary>
        public FloatingTablePositioning()
        {
        }

        /// <summary>
        /// Copy this instance of FloatingTablePositioning class.
        /// </summary>
        public FloatingTablePositioning Clone()
        {
            // All fields are value types, so this copy shares no state with the original.
            return new FloatingTablePositioning()
            {
                x = this.x,
                y = this.y,
                bottomFromText = this.bottomFromText,
                horizontalAnchor = this.horizontalAnchor,
                leftFromText = this.leftFromText,
                horizontalAlignment = this.horizontalAlignment,
                verticalAlignment = this.verticalAlignment,
                rightFromText = this.rightFromText,
                topFromText = this.topFromText,
                verticalAnchor = this.verticalAnchor
            };
        }

        /// <summary>
        /// Returns a formatted string representation of this instance.
        /// </summary>
        public override string ToString()
        {
            string value = "<w:tblpPr";

            // Each attribute is written only when its field is set. A value of 0 is still written,
            // so only negative values are left out.
            if (BottomFromText > -1)
            {
                value += " w:bottomFromText=\"" + BottomFromText.ToString() + "\"";
            }

            if (TopFromText > -1)
            {
                value += " w:topFromText=\"" + TopFromText.ToString() + "\"";
            }

            if (LeftFromText > -1)
            {
                value += " w:leftFromText=\"" + LeftFromText.ToString() + "\"";
            }

            if (RightFromText > -1)
            {
                value += " w:rightFromText=\"" + RightFromText.ToString() + "\"";
            }

            // The absolute position and the relative position are written independently, so both
            // can appear on the same element if both are set.
            if (AbsoluteHorizontalPosition > -1)
            {
                value += " w:tblpX=\"" + AbsoluteHorizontalPosition.ToString() + "\"";
            }

            if (RelativeHorizontalPosition != HorizontalAlignmentLocation.None)
            {
                // The enum value is mapped to its markup token, not written with its .NET name.
                value += " w:tblpXSpec=\"" + WordEnumUtil.FormatHorizontalAlignment(RelativeHorizontalPosition) + "\"";
            }

            if (AbsoluteVerticalPosition > -1)
            {
                value += " w:tblpY=\"" + AbsoluteVerticalPosition.ToString() + "\"";
            }

            if (RelativeVerticalPosition != VerticalAlignmentLocation.None)
            {
                value += " w:tblpYSpec=\"" + WordEnumUtil.FormatVerticalAlignment(RelativeVerticalPosition) + "\"";
            }


            if (HorizontalAnchor != AnchorLocation.None)
            {
                value += " w:horzAnchor=\"" + global::WordEnumConverter.AnchorLocationToString(HorizontalAnchor) + "\"";
            }

            if (VerticalAnchor != AnchorLocation.None)
            {
                value += " w:vertAnchor=\"" + global::WordEnumConverter.AnchorLocationToString(VerticalAnchor) + "\"";
            }


            // With nothing set, this writes a bare self-closing element with no attributes.
            value += " />";
            return value;
        }

        /// <summary>
        /// Gets or sets the  distance between text and the bottom of this table. This distance must not be negative.
        /// </summary>
        public int BottomFromText
        {
            get { return bottomFromText; }
            set { bottomFromText = value; }
        }

        /// <summary>
        /// Gets or sets the distance between the top of this table and that text.This distance must not be negative.
        /// </summary>
        public int TopFromText
        {
            get { return topFromText; }
            set { topFromText = value; }
        }

        /// <summary>
        /// Gets or sets the the distance between the left side of this table and that text. This distance must not be negative.
        /// </summary>
        public int LeftFromText
        {
            get { return leftFromText; }
            set { leftFromText = value; }
        }

        /// <summary>
        /// Gets or sets the distance between the right side of this table and that text.This distance must not be negative.
        /// </summary>
        public int RightFromText
        {
            get { return rightFromText; }
            set { rightFromText = value; }
        }

        /// <summary>
        /// Gets or sets the absolute position of the left side of the table relative to its horizontal anchor.
        /// </summary>
        public int AbsoluteHorizontalPosition
        {
            get { return x; }
            set { x = value; }
        }

        /// <summary>
        /// Gets or sets the position of the left side of the table relative to its horizontal anchor.
        /// </summary>
        public HorizontalAlignmentLocation RelativeHorizontalPosition
        {
            get { return horizontalAlignment; }
            set { horizontalAlignment = value; }
        }

        /// <summary>
        /// Gets or sets the absolute position of the top of the table relative to its vertical anchor.
        /// </summary>
        public int AbsoluteVerticalPosition
        {
            get { return y; }
            set { y = value; }
        }

        /// <summary>
        /// Gets or sets the position of the top of the table relative to its vertical anchor.
        /// </summary>
        public VerticalAlignmentLocation RelativeVerticalPosition
        {
            get { return verticalAlignment; }
            set { verticalAlignment = value; }
        }

        /// <summary>
        /// Gets or sets the position of the left side of the table.
        /// </summary>
        public AnchorLocation HorizontalAnchor
        {
            get { return horizontalAnchor; }
            set { horizontalAnchor = value; }
        }

        /// <summary>
        /// Gets or sets the position of the top of the table .
        /// </summary>
        public AnchorLocation VerticalAnchor
        {
            get { return verticalAnchor; }
            set { verticalAnchor = value; }
        }
    }
}
