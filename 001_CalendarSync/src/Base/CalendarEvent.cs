using System;

namespace CalendarSync.Base
{
    /// <summary>
    /// One calendar item as the providers and the worker pass it: an external event, or a row of the
    /// CalendarImport table that WorkBook wants shown in the external calendar.
    /// </summary>
    public class CalendarEvent
    {
        public string EventId { get; set; }
        public int RecordId { get; set; }
        public int? TaskId { get; set; }
        public int ResourceId { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string Location { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public DateTime? Created { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public bool AllDayEvent { get; set; }
        public bool IsPrivate { get; set; }
        public bool IsRepeating { get; set; }
        public bool IsTask { get; set; }
        public int? Priority { get; set; }
        /// <summary>The item's categories, separated by ';'.</summary>
        public string Categori { get; set; }
        /// <summary>True for items that WorkBook put into the calendar (tagged, or carrying a task id).</summary>
        public bool IsWorkBook { get; set; }
        public bool IsAbsence { get; set; }
        public int? AbsenceId { get; set; }
        public bool IsPipeline { get; set; }
        public int? PipelineActivityId { get; set; }
        public ActionType ActionType { get; set; }
    }
}
