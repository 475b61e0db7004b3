namespace Independentsoft.Office.Word
{
    /// <summary>
    /// Represents indentation settings for a given paragraph.
    /// </summary>
    public class Indentation
    {
        /// <summary>
        /// int.MinValue marks a setting as unset, so ToString leaves its attribute out. Assigning
        /// int.MinValue to any property clears it again; every other value, zero and negatives
        /// included, is written.
        /// </summary>
        private int firstLine = int.MinValue;
        private int firstLineChars = int.MinValue;
        private int hanging = int.MinValue;
        private int hangingChars = int.MinValue;
        private int left = int.MinValue;
        private int leftChars = int.MinValue;
        private int right = int.MinValue;
        private int rightChars = int.MinValue;
        private bool usesStartEnd;

        /// <summary>
        /// A twips measurement (any milliseconds that fall outside of whole twips are simply discarded) for the first line in the parent paragraph. 
        /// This value shall only be used when there is no val attribute specified and a firstLineChars attribute is also specified. 
        /// This value can be thought of as an additional increment to the left indent for the first line only. This value can also be negative.
        /// </summary>
        public int FirstLine
        {
            get
            {
                return firstLine;
            }
            set
            {
                firstLine = value;
            }
        }

        /// <summary>
        /// A measurement (multiples of 1/100th of a character with any additional milliseconds discarded) that represents the total indentation for the first line in the 
        /// parent paragraph. This value can be thought of as an additional increment to the left indent for the first line only. Negative values are also allowed.
        /// </summary>
        public int FirstLineChars
        {
            get { return firstLineChars; }
            set { firstLineChars = value; }
        }

        /// <summary>
        /// A twips measurement (any milliseconds that fall outside of whole twips are simply discarded) for the hanging indent in the parent paragraph. 
        /// A hanging indent is applied to all lines of the paragraph after the first line and is specified as the incremental indent from the first line. 
        /// Since this value is incremental, it shall always be nonnegative. Since incremental, it is not dependent on the partStart/partEnd bidi attribute 
        /// nor the w:start/w:end attributes for rendering left to right or right to left.
        /// </summary>
        public int Hanging
        {
            get
            {
                return hanging;
            }
            set
            {
                hanging = value;
            }
        }

        /// <summary>
        /// A measurement (multiples of 1/100th of a character with any additional milliseconds discarded) that represents the total indentation for all paragraph lines after the first line. 
        /// Since this value is incremental, it always represents a nonnegative value.
        /// </summary>
        public int HangingChars
        {
            get { return hangingChars; }
            set { hangingChars = value; }
        }

        /// <summary>
        /// A twips measurement (any milliseconds that fall outside of whole twips are simply discarded) for the left indentation.
        /// </summary>
        public int Left
        {
            get
            {
                return left;
            }
            set
            {
                left = value;
            }
        }

        /// <summary>
        /// A measurement (multiples of 1/100th of a character with any additional milliseconds discarded) that represents the left indentation for all paragraph lines (before the text begins).
        /// </summary>
        public int LeftChars
        {
            get { return leftChars; }
            set { leftChars = value; }
        }

        /// <summary>
        /// A twips measurement (any milliseconds that fall outside of whole twips are simply discarded) for the right indentation.
        /// </summary>
        public int Right
        {
            get
            {
                return right;
            }
            set
            {
                right = value;
            }
        }

        /// <summary>
        /// A measurement (multiples of 1/100th of a character with any additional milliseconds discarded) of how much indentation should be provided after the end of the text for all paragraph lines.
        /// </summary>
        public int RightChars
        {
            get { return rightChars; }
            set { rightChars = value; }
        }

        /// <summary>
        /// Gets or sets If this value is set to '1' or 'true', then the start or end attributes shall be treated as left or right, respectively if the bidi element is set to '0' or
        /// 'false', and vice-versa if the bidi element is '1' or 'true'. If false or off, then leave the values for start and end as-is.
        /// </summary>
        public bool UsesStartEnd
        {
            get { return usesStartEnd; }
            set { usesStartEnd = value; }
        }

        /// <summary>
        /// Indentation CTOR
        /// </summary>
        public Indentation()
        {

        }

        /// <summary>
        /// Creates a new instance that is a copy of the current instance.
        /// </summary>
        public Indentation Clone()
        {
            Indentation copy = new Indentation();

            // The fields are copied directly, so the copy keeps unset settings and emits the same
            // attributes as the original.
            copy.firstLine = firstLine;
            copy.firstLineChars = firstLineChars;
            copy.hanging = hanging;
            copy.hangingChars = hangingChars;
            copy.left = left;
            copy.leftChars = leftChars;
            copy.right = right;
            copy.rightChars = rightChars;
            copy.usesStartEnd = usesStartEnd;

            return copy;
        }

        /// <summary>
        /// Returns the string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            // The result has no element name or opening bracket. It is only the attribute list
            // plus the closing "/>", so the caller must write the element start before it.
            string value = "";

            // Attributes are written in a fixed order: firstLine, firstLineChars, hanging,
            // hangingChars, then the left, right and character variants. Both firstLine and
            // hanging are emitted when both are set, without choosing between them.
            if (firstLine > int.MinValue)
            {
                value = value + " w:firstLine=\"" + firstLine.ToString() + "\"";
            }
            if (firstLineChars > int.MinValue)
            {
                value = value + " w:firstLineChars=\"" + firstLineChars.ToString() + "\"";
            }
            if (hanging > int.MinValue)
            {
                value = value + " w:hanging=\"" + hanging.ToString() + "\"";
            }
            if (hangingChars > int.MinValue)
            {
                value = value + " w:hangingChars=\"" + hangingChars.ToString() + "\"";
            }
            if (left > int.MinValue)
            {
                // UsesStartEnd changes only the attribute names, start and end instead of left and
                // right. The values are written unchanged, so Left = 720 becomes w:start="720".
                value = value + (usesStartEnd ? " w:start" : " w:left") + "=\"" + left.ToString() + "\"";
            }
            if (leftChars > int.MinValue)
            {
                value = value + (usesStartEnd ? " w:startChars" : " w:leftChars") + "=\"" + leftChars.ToString() + "\"";
            }
            if (right > int.MinValue)
            {
                value = value + (usesStartEnd ? " w:end" : " w:right") + "=\"" + right.ToString() + "\"";
            }
            if (rightChars > int.MinValue)
            {
                value = value + (usesStartEnd ? " w:endChars" : " w:rightChars") + "=\"" + rightChars.ToString() + "\"";
            }

            // With every setting unset the result is just "/>", which still closes an empty
            // element.
            value = value + "/>";

            return value;
        }
    }
}
