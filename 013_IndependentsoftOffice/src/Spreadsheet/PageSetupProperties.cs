namespace Independentsoft.Office.Spreadsheet
{

    /// <summary>Represents page setup (Page Setup) properties.</summary>
    public class PageSetupProperties
    {
        private bool autoPageBreaks = true;
        private bool fitToPage;

        /// <summary>Represents page setup (Page Setup) properties.</summary>
        public PageSetupProperties()
        {
        }

        /// <summary>Returns a deep copy of the current object.</summary>
        public PageSetupProperties Clone()
        {
            // Both fields are plain bools, so copying them by value gives a fully independent
            // object.
            return new PageSetupProperties() { autoPageBreaks = autoPageBreaks, fitToPage = fitToPage };
        }

        /// <summary>Returns XML representation of the page setup (Page Setup) properties.</summary>
        public override string ToString()
        {
            // fitToPage is written only when true, as "1". autoPageBreaks is written only when
            // false, as "0", because its format default is true.
            string content = "";
            if (autoPageBreaks == false)
            {
                content = content + " autoPageBreaks=\"0\"";
            }

            if (fitToPage == true)
            {
                content = content + " fitToPage=\"1\"";
            }

            return "<pageSetUpPr" + content + "/>";
        }

        /// <summary>
        /// Compares the local name only, and the comparison is case-sensitive. The namespace is not
        /// checked here.
        /// </summary>
        internal static bool IsMatch(string tag)
        {
            if (tag == "pageSetUpPr")
            {
                return true;
            }

            return false;
        }

        /// <summary>Specifies that automatic page breaks shall be shown on the specified sheet.</summary>
        public bool ShowAutoPageBreaks
        {
            get { return autoPageBreaks; }
            set { autoPageBreaks = value; }
        }

        /// <summary>Specifies if the current sheet’s print setup shall be optimized during printing (exporting) so that the data fits on a single page without having to worry about specifying exact page breaks. This does not affect the Page Break Preview interactions.</summary>
        public bool FitToPage
        {
            get { return fitToPage; }
            set { fitToPage = value; }
        }
    }
}
