namespace CalendarSync
{
    /// <summary>Values of Ress.CalendarImportType: the calendar a resource is synced with.</summary>
    public enum ProviderType
    {
        ExhangeProvider = 1,
        GmailProvider = 2
    }

    /// <summary>Values of Ress.CalendarImportSyncAction; null syncs as usual.</summary>
    public enum CalendarImportSyncAction
    {
        /// <summary>The resource is not synced (also set after too many failed logins).</summary>
        none = 0,
        /// <summary>WorkBook's items are removed from the resource's calendar.</summary>
        deleteWorkBookItems = 4
    }
}
