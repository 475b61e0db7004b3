using Cysaren.Diagnostics;

namespace Cysaren.EST.Interfaces
{
    /// <summary>
    /// Description of LogWindowsEventLog.
    /// </summary>
    public class LogWindowsEventLog : LogObjectBaseWindowsEventLog<LogData>
    {
        /// <summary>
        /// Initializes a new instance of the LogWindowsEventLog class.
        /// </summary>
        public LogWindowsEventLog()
            : base()
        {}
    }
}
