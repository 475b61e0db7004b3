using System;

namespace Independentsoft.Msg
{
	/// <summary>
	/// A task status refers to the state of a task which is represented by the Task object.
	/// </summary>
    public enum TaskStatus
    {
        /// <summary>
        /// None has no code. It is used only for codes above 4.
        /// </summary>
        None,
        /// <summary>
        /// The folder assistant or task owner has not begun this task.
        /// </summary>
        NotStarted,
        /// <summary>
        /// The folder assistant or task owner is working on this task.
        /// </summary>
        InProgress,
        /// <summary>
        /// The folder assistant or task owner has completed this task.
        /// </summary>
        Completed,
        /// <summary>
        /// The task is blocked waiting for someone else.
        /// </summary>
        WaitingOnOthers,
        /// <summary>
        /// The task has been postponed until some later time.
        /// </summary>
        Deferred
    }

    /// <summary>
    /// Maps task status to stored codes 0 to 4, in enum order after None.
    /// </summary>
    internal static class TaskStatusHelper
    {
        /// <summary>
        /// 0 is NotStarted, not None. Only codes above 4 read as None.
        /// </summary>
        internal static TaskStatus GetTaskStatus(uint status)
        {
            switch (status)
            {
                case 0:
                    return TaskStatus.NotStarted;
                case 1:
                    return TaskStatus.InProgress;
                case 2:
                    return TaskStatus.Completed;
                case 3:
                    return TaskStatus.WaitingOnOthers;
                case 4:
                    return TaskStatus.Deferred;
                default:
                    return TaskStatus.None;
            }
        }

        internal static uint Convert(TaskStatus status)
        {
            switch (status)
            {
                case TaskStatus.NotStarted:
                    return 0;
                case TaskStatus.InProgress:
                    return 1;
                case TaskStatus.Completed:
                    return 2;
                case TaskStatus.WaitingOnOthers:
                    return 3;
                case TaskStatus.Deferred:
                    return 4;
                // None is written as 0, so it reads back as NotStarted.
                default:
                    return 0;
            }
        }
    }
}
