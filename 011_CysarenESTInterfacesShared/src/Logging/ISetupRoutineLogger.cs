/*
 * Records setup progress per SetupRoutine: a new log is begun, each routine is marked started,
 * completed or failed, and ReadFailedRoutines returns failures keyed by routine.
 */
namespace Cysaren.EST.Interfaces.Shared.Logging {
    using System.Collections.Generic;

    public interface ISetupRoutineLogger {
        #region Interface methods

        void StartNewLog();

        void LogRoutineStart(SetupRoutine pProcedureName);

        void LogInfo(string pMessage); 

        void LogError(string pMessage);

        void LogRoutineComplete(SetupRoutine pSetupRoutine);

        void LogRoutineError(SetupRoutine pSetupRoutine, string pErrorMsg);

        Dictionary<SetupRoutine, string> ReadFailedRoutines();

        #endregion
    }

}
