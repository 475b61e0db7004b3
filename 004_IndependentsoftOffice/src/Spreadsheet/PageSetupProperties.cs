/*
 * Holds two optional page-setup flags and writes them as a pageSetUpPr element, emitting each only
 * when it was explicitly set. IsEmpty detects the output with neither flag set.
 */
namespace Independentsoft.Office.Spreadsheet
{
    public class PageSetupProperties
    {
        private System.Boolean? showAutoPageBreaks;

        private System.Boolean? fitToPage;

        /// <summary>
        /// Internal flag copied by Clone and otherwise not used in this class.
        /// </summary>
        internal bool present;

        public PageSetupProperties()
        {
        }

        public PageSetupProperties Clone()
        {
            return new PageSetupProperties
            {
                showAutoPageBreaks = showAutoPageBreaks,
                fitToPage          = fitToPage,
                present            = present
            };
        }

        public override string ToString()
        {
            string attributesValue = "";

            if (showAutoPageBreaks.HasValue)
            {
                // showAutoPageBreaks is written under the attribute name autoPageBreaks, as 1 or
                // 0.
                attributesValue = attributesValue + " autoPageBreaks=\"" + (showAutoPageBreaks.Value ? "1" : "0") + "\"";
            }

            if (fitToPage.HasValue)
            {
                attributesValue = attributesValue + " fitToPage=\"" + (fitToPage.Value ? "1" : "0") + "\"";
            }

            return "<pageSetUpPr" + attributesValue + "/>";
        }

        internal static bool IsEmpty(string value)
        {
            if (value == "<pageSetUpPr/>")
            {
                return true;
            }

            return false;
        }

        public bool ShowAutoPageBreaks
        {
            // Unset reads as true here but as false for FitToPage. Setting either value explicitly
            // makes ToString write it.
            get { return showAutoPageBreaks.GetValueOrDefault(true); }
            set { showAutoPageBreaks = value; }
        }

        public bool FitToPage
        {
            get { return fitToPage.GetValueOrDefault(); }
            set { fitToPage = value; }
        }
    }
}
