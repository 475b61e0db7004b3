/*
 * Converts task delegation numbers 0 to 4 to TaskDelegationState and back. The stored order
 * differs from the enum order: 0 is Owned, 1 OwnNew, 2 Accepted, 3 Declined and 4 NoMatch. For
 * that reason, never cast the enum to or from the number.
 */
using System;

namespace Independentsoft.Msg
{
	/// <summary>
	/// Delegation state of the Task object.
	/// </summary>
    public enum TaskDelegationState
    {
        None,
        /// <summary>
        /// No matching.
        /// </summary>
        NoMatch,
        /// <summary>
        /// Not owned.
        /// </summary>
        OwnNew,
        /// <summary>
        /// Owned task.
        /// </summary>
        Owned,
        /// <summary>
        /// Declined task.
        /// </summary>
        Declined,
        /// <summary>
        /// Accepted task.
        /// </summary>
        Accepted
    }

    internal static class TaskDelegationStateHelper
    {
        internal static TaskDelegationState GetTaskDelegationState(uint status)
        {
            switch (status)
            {
                case 0:
                    return TaskDelegationState.Owned;
                case 1:
                    return TaskDelegationState.OwnNew;
                case 2:
                    return TaskDelegationState.Accepted;
                case 3:
                    return TaskDelegationState.Declined;
                case 4:
                    return TaskDelegationState.NoMatch;
                // Any value above 4 returns None.
                default:
                    return TaskDelegationState.None;
            }
        }

        internal static uint Convert(TaskDelegationState status)
        {
            switch (status)
            {
                // The cases are listed out of numeric order. Only the pairing with
                // GetTaskDelegationState matters, and both switches must be changed together.
                case TaskDelegationState.OwnNew:
                    return 1;
                case TaskDelegationState.Owned:
                    return 0;
                case TaskDelegationState.Accepted:
                    return 2;
                case TaskDelegationState.Declined:
                    return 3;
                case TaskDelegationState.NoMatch:
                    return 4;
                // None shares 0 with Owned, so writing None and reading it back yields Owned.
                default:
                    return 0;
            }
        }
    }
}
