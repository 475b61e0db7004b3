/*
 * Points the Windows event log base type, closed over LogData, at the ExchangeServerToolbox log,
 * with EstCommonUtils.LogAlternativeName as its alternative name.
 */
using Cysaren.Diagnostics;

namespace Cysaren.EST.Interfaces
{
    /// <summary>
    /// Description of LogData.
    /// </summary>
    public class LogData : LogObjectAdapterWindowsEventLog
    {
        static LogData()
        {
            LogObjectBaseWindowsEventLog<LogData>.WindowsEventLogName = "ExchangeServerToolbox";
            LogObjectBaseWindowsEventLog<LogData>.AlternativeWindowEventLogName = EstCommonUtils.LogAlternativeName;
        }
    }
}
