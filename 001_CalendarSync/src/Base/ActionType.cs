namespace CalendarSync.Base
{
    /// <summary>
    /// What a sync run does with an item: for WorkBook's own items, what the provider applies to the
    /// external calendar; for imported items, what the scheduler applies to its tasks.
    /// </summary>
    public enum ActionType
    {
        None,
        Created,
        Updated,
        Deleted
    }
}
