/*
 * Holds four optional outline settings and writes them as an outlinePr element. Each setting is
 * nullable, so ToString emits only those set explicitly. For unset ones, the public properties
 * report a default: false for ApplyStyles and true for the other three.
 */
namespace Independentsoft.Office.Spreadsheet
{
    public class OutlineProperties
    {
        private System.Boolean? applyStyles;

        private System.Boolean? showOutlineSymbols;

        private System.Boolean? summaryBelow;

        private System.Boolean? summaryRight;

        /// <summary>
        /// Internal flag carried along by Clone; nothing else in this class sets or reads it.
        /// </summary>
        internal bool present;

        public OutlineProperties()
        {
        }

        public OutlineProperties Clone()
        {
            return new OutlineProperties
            {
                applyStyles        = applyStyles,
                showOutlineSymbols = showOutlineSymbols,
                summaryBelow       = summaryBelow,
                summaryRight       = summaryRight,
                present            = present
            };
        }

        public override string ToString()
        {
            string attributesValue = "";

            if (applyStyles.HasValue)
            {
                attributesValue = attributesValue + " applyStyles=\"" + (applyStyles.Value ? "1" : "0") + "\"";
            }

            if (showOutlineSymbols.HasValue)
            {
                attributesValue = attributesValue + " showOutlineSymbols=\"" + (showOutlineSymbols.Value ? "1" : "0") + "\"";
            }

            if (summaryBelow.HasValue)
            {
                attributesValue = attributesValue + " summaryBelow=\"" + (summaryBelow.Value ? "1" : "0") + "\"";
            }

            if (summaryRight.HasValue)
            {
                attributesValue = attributesValue + " summaryRight=\"" + (summaryRight.Value ? "1" : "0") + "\"";
            }

            return "<outlinePr" + attributesValue + "/>";
        }

        /// <summary>
        /// Matches the exact output ToString gives when none of the four settings is set. Any set
        /// attribute, even one equal to its default, makes the text non-empty.
        /// </summary>
        internal static bool IsEmpty(string value)
        {
            if (value == "<outlinePr/>")
            {
                return true;
            }

            return false;
        }

        public bool ApplyStyles
        {
            get { return applyStyles.GetValueOrDefault(); }
            set { applyStyles = value; }
        }

        public bool ShowOutlineSymbols
        {
            get { return showOutlineSymbols.GetValueOrDefault(true); }
            set { showOutlineSymbols = value; }
        }

        /// <summary>
        /// Setting true stores it explicitly, so summaryBelow="1" is written even though the getter
        /// already reported true.
        /// </summary>
        public bool SummaryBelow
        {
            get { return summaryBelow.GetValueOrDefault(true); }
            set { summaryBelow = value; }
        }

        public bool SummaryRight
        {
            get { return summaryRight.GetValueOrDefault(true); }
            set { summaryRight = value; }
        }
    }
}
