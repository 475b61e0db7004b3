using System;

namespace Independentsoft.Msg
{
	/// <summary>
	/// A task ownership contains current status of the Task object.
	/// </summary>
    public enum TaskOwnership
    {
        /// <summary>
        /// None has no code. It is used only for codes above 2, because 0 means New.
        /// </summary>
        None,
        /// <summary>
        /// Not assigned.
        /// </summary>
        New,
        /// <summary>
        /// Delegated task.
        /// </summary>
        Delegated,
        /// <summary>
        /// Task belongs to the user.
        /// </summary>
        Own
    }

    /// <summary>
    /// Maps task ownership to stored codes 0 to 2.
    /// </summary>
    internal static class TaskOwnershipHelper
    {
        internal static TaskOwnership GetOwnership(uint status)
        {
            switch (status)
            {
                case 0:
                    return TaskOwnership.New;
                case 1:
                    return TaskOwnership.Delegated;
                case 2:
                    return TaskOwnership.Own;
                default:
                    return TaskOwnership.None;
            }
        }

        internal static uint Convert(TaskOwnership status)
        {
            switch (status)
            {
                case TaskOwnership.New:
                    return 0;
                case TaskOwnership.Delegated:
                    return 1;
                case TaskOwnership.Own:
                    return 2;
                // None is written as 0, so it reads back as New.
                default:
                    return 0;
            }
        }
    }
}
