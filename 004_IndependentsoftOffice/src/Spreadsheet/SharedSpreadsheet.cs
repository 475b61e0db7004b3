/*
 * Keeps one lazily created holder per thread, because the field is ThreadStatic, for the current
 * Workbook and Worksheet, so code on that thread can reach them without passing them along.
 */
using System;

namespace Independentsoft.Office.Spreadsheet
{
    class SharedSpreadsheet
    {
        [ThreadStatic] static SharedSpreadsheet instance;
        internal Workbook Workbook;
        internal Worksheet CurrentWorksheet;

        private SharedSpreadsheet()
        {
        }

        internal static SharedSpreadsheet GetInstance()
        {
            if (instance == null)
            {
                instance = new SharedSpreadsheet();
            }

            return instance;
        }
    }
}
