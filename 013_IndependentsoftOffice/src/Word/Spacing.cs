using System;

namespace Independentsoft.Office.Word
{
    /// <summary> 
    /// Represents the space before or after text in the text flow.
    /// </summary>
    public class Spacing
    {
        /// <summary>
        /// -1 means unset for every integer spacing value; ToString prints only values of 0 or
        /// more, so 0 is a real spacing.
        /// </summary>
        private int after    = -1;
        /// <summary>
        /// False is the default and is left out of the debug string; only True, or any other
        /// ExtendedBoolean value, is written.
        /// </summary>
        private ExtendedBoolean afterAutospacing = ExtendedBoolean.False;
        private int afterLines = -1;
        private int before   = -1;
        private ExtendedBoolean beforeAutospacing = ExtendedBoolean.False;
        private int beforeLines = -1;
        private int line = -1;
        private LineSpacingRule lineRule = LineSpacingRule.None;
       
        /// <summary>
        /// Initializes a new instance of the Spacing class.
        /// </summary>
        public Spacing()
        {
        }
        
        /// <summary>
        /// Returns a deep copy of the Spacing object.
        /// </summary>
        /// <returns></returns>
        public Spacing Clone()
		{
			return new Spacing(){ after = this.after, afterAutospacing =  this.afterAutospacing, afterLines = this.afterLines, before = this.before, beforeAutospacing = this.beforeAutospacing, beforeLines = this.beforeLines, line = this.line, lineRule = this.lineRule};
		}

        /// <summary>        
        /// Convert to string representation for debugging.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
			string element = "";
			
			if (after > -1)
			{
				element = element + "<after value=\"" + after.ToString() + "\"/>";
			}
			
			// Any value other than False or True is printed as "0", so a third ExtendedBoolean
			// state cannot be told apart from false in this output.
			if (afterAutospacing != ExtendedBoolean.False)
			{
				if (afterAutospacing == ExtendedBoolean.True)
				{
					element = element + "<afterAutospacing value=\"1\"/>";
				}
				else
				{
					element = element + "<afterAutospacing value=\"0\"/>";
				}
			}
			
			if (afterLines > -1)
			{
				element = element + "<afterLines value=\"" + afterLines.ToString() + "\"/>";
			}
			
			if (before > -1)
			{
				element = element + "<before value=\"" + before.ToString() + "\"/>";
			}
			
			if (beforeAutospacing != ExtendedBoolean.False)
			{
				if (beforeAutospacing == ExtendedBoolean.True)
				{
					element = element + "<beforeAutospacing value=\"1\"/>";
				}
				else
				{
					element = element + "<beforeAutospacing value=\"0\"/>";
				}
			}
			
			if (beforeLines > -1)
			{
				element = element + "<beforeLines value=\"" + beforeLines.ToString() + "\"/>";
			}
			
			// Line is printed on its own, without any check against lineRule, so either one may
			// appear without the other.
			if (line > -1)
			{
				element = element + "<line value=\"" + line.ToString() + "\"/>";
			}
			
			if (lineRule != LineSpacingRule.None)
			{
				element = element + "<lineRule value=\"" + global::WordEnumConverter.LineSpacingRuleToString(lineRule) + "\"/>";
			}

			return "<spacing>" + element + "</spacing>";
        }

        /// <summary>
        /// Gets or sets the amount of spacing, in twentieths of a point, to add after each text paragraph.
        /// </summary>
        public int After
        {
            get
            {
                return after;
            }
            set
            {
                after = value;
            }
        }

        /// <summary>
        /// Gets or sets whether word automatically determined how much space to add after each text paragraph.
        /// </summary>
        public ExtendedBoolean AfterAutospacing
        {
            get
            {
                return afterAutospacing;
            }
            set
            {
                afterAutospacing = value;
            }
        }

        /// <summary>
        /// Gets or sets the amount of spacing (in hundredths of a line) to add after each text paragraph.
        /// </summary>
        public int AfterLines
        {
            get
            {
                return afterLines;
            }
            set
            {
                afterLines = value;
            }
        }

        /// <summary>
        /// Gets or sets the amount of spacing, in twentieths of a point, to add before each text paragraph.
        /// </summary>
        public int Before
        {
            get
            {
                return before;
            }
            set
            {
                before = value;
            }
        }

        /// <summary>
        /// Gets or sets whether word automatically determined how much space to add before each text paragraph.
        /// </summary>
        public ExtendedBoolean BeforeAutospacing
        {
            get
            {
                return beforeAutospacing;
            }
            set
            {
                beforeAutospacing = value;
            }
        }

        /// <summary>
        /// Gets or sets the amount of spacing (in hundredths of a line) to add before each text paragraph.
        /// </summary>
        public int BeforeLines
        {
            get
            {
                return beforeLines;
            }
            set
            {
                beforeLines = value;
            }
        }

        /// <summary>
        /// Gets or sets the amount of space to insert between the lines of text in a paragraph.
        /// </summary>
        public int Line
        {
            get
            {
                return line;
            }
            set
            {
                line = value;
            }
        }
      
        /// <summary>
        /// Gets or sets the measurement of space when specifying the amount of space.
        /// </summary>
        public LineSpacingRule LineRule
        {
            get
            {
                return lineRule;
            }
            set
            {
                lineRule = value;
            }
        }
    }
}
