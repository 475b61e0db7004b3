/*
 * Holds a workbook table's settings as read from JSON. The id and legacy id are read-only once the
 * internal constructor sets them. The name, style and seven display flags are public fields a
 * caller may change. The parameterless constructor leaves every flag false and the strings null.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Workbooks
{
    public class Table
    {
        private readonly string id;
        public string Name;
        public bool ShowHeaders;
        public bool ShowTotals;
        public string Style;
        public bool HighlightFirstColumn;
        public bool HighlightLastColumn;
        public bool ShowBandedColumns;
        public bool ShowBandedRows;
        public bool ShowFilterButton;
        private readonly string legacyId;

        public string Id
        {
            get
            {
                return id;
            }
        }

        public string LegacyId
        {
            get
            {
                return legacyId;
            }
        }

        public Table()
        {

        }

        /// <summary>
        /// Each flag comes from GetBooleanValue under its camel-case key. What an absent key yields
        /// depends on that getter.
        /// </summary>
        internal Table(JsonObject jsonObject)
        {
            id = jsonObject.GetStringValue("id");
            Name = jsonObject.GetStringValue("name");
            ShowHeaders = jsonObject.GetBooleanValue("showHeaders");
            ShowTotals = jsonObject.GetBooleanValue("showTotals");
            Style = jsonObject.GetStringValue("style");
            HighlightFirstColumn = jsonObject.GetBooleanValue("highlightFirstColumn");
            HighlightLastColumn = jsonObject.GetBooleanValue("highlightLastColumn");
            ShowBandedColumns = jsonObject.GetBooleanValue("showBandedColumns");
            ShowBandedRows = jsonObject.GetBooleanValue("showBandedRows");
            ShowFilterButton = jsonObject.GetBooleanValue("showFilterButton");
            legacyId = jsonObject.GetStringValue("legacyId");
        }
    }
}
