/*
 * Carries the workbook application's calculation mode, parsed by exact enum name from the JSON
 * calculationMode key. When the key is absent, the field keeps the enum's zero value.
 */
using Independentsoft.Json.Parser;
using System;

namespace Independentsoft.Graph.Workbooks
{
    public class WorkbookApplication
    {
        public CalculationMode CalculationMode;

        public WorkbookApplication()
        {

        }

        internal WorkbookApplication(JsonObject jsonObject)
        {
            var calculationModeStr = jsonObject.GetStringValue("calculationMode");

            if (calculationModeStr != null)
            {
                CalculationMode = (CalculationMode)Enum.Parse(typeof(CalculationMode), calculationModeStr);
            }
        }
    }
}
