/*
 * Holds one chart sheet view's tab selection, workbook view id, zoom scale and zoom-to-fit flag,
 * and maps them to and from a sheetView element. Parse reads the four attributes and moves the
 * reader to the element's end. ToString writes each attribute only when it is set: -1 means unset
 * for the integers, and false means unset for the flags.
 */
namespace Independentsoft.Office.Spreadsheet
{
    /// <summary>
    /// Represents chart sheet view
    /// </summary>
	public class ChartSheetView
    {
        private bool tabSelected;
        /// <summary>
        /// -1 means no workbookViewId. Because ToString tests for a value above -1, an id of 0 is
        /// still written.
        /// </summary>
        private int workbookViewID = -1;
        private bool zoomToFit;
        /// <summary>
        /// -1 means no zoomScale attribute; any value from 0 upward is written as given.
        /// </summary>
        private int zoomScale = -1;

        /// <summary>
        /// Creates a new chart sheet view
        /// </summary>
        public ChartSheetView()
        {

        }

        internal ChartSheetView(InternalXmlReader reader)
        {
            Parse(reader);
        }

        private void Parse(InternalXmlReader reader)
        {
            string element = "sheetView";

            string tempTabSelected = reader.XmlReader.GetAttribute("tabSelected");
            string tempWorkbookViewID = reader.XmlReader.GetAttribute("workbookViewId");
            string tempZoomScale = reader.XmlReader.GetAttribute("zoomScale");
            string tempZoomToFit = reader.XmlReader.GetAttribute("zoomToFit");

            if (tempTabSelected != null && tempTabSelected.Length > 0)
            {
                tabSelected = SpreadsheetEnumUtil.ParseBoolean(tempTabSelected);
            }

            if (tempWorkbookViewID != null && tempWorkbookViewID.Length > 0)
            {
                // int.Parse throws if the attribute is not an integer, and the same applies to
                // zoomScale.
                workbookViewID = int.Parse(tempWorkbookViewID);
            }

            if (tempZoomScale != null && tempZoomScale.Length > 0)
            {
                zoomScale = int.Parse(tempZoomScale);
            }

            if (tempZoomToFit != null && tempZoomToFit.Length > 0)
            {
                zoomToFit = SpreadsheetEnumUtil.ParseBoolean(tempZoomToFit);
            }

            // Leaves the reader on the closing sheetView tag, or on the element itself when it is
            // self-closing, so ChartSheet's sheetViews loop can go on from there.
            while (true)
            {
                if (reader.XmlReader.LocalName == element && reader.XmlReader.NamespaceURI == Util.S && (reader.XmlReader.NodeType == System.Xml.XmlNodeType.EndElement || reader.XmlReader.IsEmptyElement))
                {
                    break;
                }

                reader.XmlReader.Read();
            }
        }

        /// <summary>
        /// Clones the chart sheet view
        /// </summary>
        /// <returns>A copy of the current chart sheet view</returns>
        public ChartSheetView Clone()
        {
            return new ChartSheetView
            {
                tabSelected = this.tabSelected,
                workbookViewID = this.workbookViewID,
                zoomScale = this.zoomScale,
                zoomToFit = this.zoomToFit
            };
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            string xml = "";

            if (tabSelected)
            {
                xml += " tabSelected=\"1\"";
            }

            if (workbookViewID > -1)
            {
                xml += " workbookViewId=\"" + workbookViewID.ToString() + "\"";
            }

            if (zoomScale > -1)
            {
                xml += " zoomScale=\"" + zoomScale.ToString() + "\"";
            }

            if (zoomToFit)
            {
                xml += " zoomToFit=\"1\"";
            }

            // With WorkbookViewID 0 and ZoomScale 100, for example, the element carries
            // workbookViewId="0" and zoomScale="100", and the flag attributes are left out.
            return "<sheetView" + xml + "/>";
        }

        public bool IsTabSelected
        {
            get { return tabSelected; }
            set { tabSelected = value; }
        }

        public int WorkbookViewID
        {
            get { return workbookViewID; }
            set { workbookViewID = value; }
        }

        public int ZoomScale
        {
            get { return zoomScale; }
            set { zoomScale = value; }
        }

        public bool ZoomToFit
        {
            get { return zoomToFit; }
            set { zoomToFit = value; }
        }
    }
}
