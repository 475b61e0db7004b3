using System;
using System.Collections.Generic;
using System.Linq;
using CalendarSync.Help;

namespace CalendarSync.Base
{
    /// <summary>
    /// The sync itself. HandleItems compares a resource's external items with its CalendarImport rows in
    /// the window: external items that are not WorkBook's own are stored (or flagged as updated or
    /// deleted) for the scheduler to take over, and WorkBook's rows flagged for creation, update or
    /// deletion are handed back for the provider to apply. UpdateTask records what the provider did.
    /// </summary>
    public class Worker
    {
        public List<string> IgnoreCats { get; set; }
        public string SessionId { get; set; }
        public Ress Ress { get; set; }
        public string ConnectionString { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public int AgentId { get; set; }
        public decimal Offset { get; set; }

        public class WorkItems
        {
            public List<CalendarEvent> CreatedItems = new List<CalendarEvent>();
            public List<CalendarEvent> UpdatedItems = new List<CalendarEvent>();
            public List<CalendarEvent> DeletedItems = new List<CalendarEvent>();
        }

        public WorkItems HandleItems(List<CalendarEvent> externalItems)
        {
            var todo = new WorkItems();
            // While WorkBook's items are being removed from the calendar nothing is imported or created.
            if (Ress.CalendarImportSyncAction == (int)CalendarImportSyncAction.deleteWorkBookItems)
                return todo;

            // The window is the one the providers read: EndDate's day is included. Rows are stored shifted
            // by the offset (Convert(Offset)), so the window that selects them is shifted the same way.
            DateTime from = StartDate.GetValueOrDefault().AddHours(decimal.ToDouble(-Offset));
            DateTime to = EndDate.GetValueOrDefault().AddDays(1).AddHours(decimal.ToDouble(-Offset));
            var external = externalItems.Where(x => x != null).ToList();

            using (var dc = new WorkBookDataContext(ConnectionString))
            {
                List<CalendarImport> stored = dc.CalendarImports
                    .Where(x => x.ResourceId == Ress.RessID && x.StartDate < to && x.EndDate >= from).ToList();

                foreach (var item in external.Where(x => !x.IsWorkBook && !IsIgnored(x)))
                {
                    var row = stored.SingleOrDefault(x => !x.IsWorkBook && x.EventId == item.EventId);
                    if (row == null)
                    {
                        item.ActionType = ActionType.Created;
                        dc.CalendarImports.InsertOnSubmit(item.Convert(Offset));
                        continue;
                    }
                    var changed = item.Convert(Offset);
                    if (row.Subject != changed.Subject || row.Body != changed.Body || row.StartDate != changed.StartDate ||
                        row.EndDate != changed.EndDate || row.AllDay != changed.AllDay || row.IsPrivat != changed.IsPrivat)
                    {
                        item.ActionType = ActionType.Updated;
                        row.Subject = changed.Subject;
                        row.Body = changed.Body;
                        row.StartDate = changed.StartDate;
                        row.EndDate = changed.EndDate;
                        row.AllDay = changed.AllDay;
                        row.IsPrivat = changed.IsPrivat;
                        row.DoUpdate = true;
                    }
                }

                // Imported items no longer in the calendar are flagged for deletion.
                foreach (var row in stored.Where(x => !x.IsWorkBook && !x.DoDelete && !external.Any(e => e.EventId == x.EventId)))
                {
                    row.DoDelete = true;
                }

                foreach (var row in stored.Where(x => x.IsWorkBook))
                {
                    var item = row.Convert(Offset);
                    if (item.ActionType == ActionType.Created) todo.CreatedItems.Add(item);
                    else if (item.ActionType == ActionType.Updated) todo.UpdatedItems.Add(item);
                    else if (item.ActionType == ActionType.Deleted) todo.DeletedItems.Add(item);
                }

                dc.SubmitChanges();
            }
            return todo;
        }

        /// <summary>
        /// Records that the provider applied a WorkBook item: the row keeps the event id and loses its
        /// flags (a deleted item's row goes), and the task's link to the event is kept in
        /// ResourceActivityExternalLink.
        /// </summary>
        public void UpdateTask(CalendarEvent item)
        {
            using (var dc = new WorkBookDataContext(ConnectionString))
            {
                var row = dc.CalendarImports.SingleOrDefault(x => x.RecordId == item.RecordId);
                var links = dc.ResourceActivityExternalLinks.Where(x => x.ResourceId == item.ResourceId && x.RessourceActivityId == item.TaskId).ToList();
                if (item.ActionType == ActionType.Deleted)
                {
                    if (row != null) dc.CalendarImports.DeleteOnSubmit(row);
                    dc.ResourceActivityExternalLinks.DeleteAllOnSubmit(links);
                }
                else
                {
                    if (row != null)
                    {
                        row.EventId = item.EventId;
                        row.DoCreate = false;
                        row.DoUpdate = false;
                    }
                    if (item.TaskId.HasValue)
                    {
                        var link = links.SingleOrDefault();
                        if (link == null)
                        {
                            link = new ResourceActivityExternalLink { ResourceId = item.ResourceId, RessourceActivityId = item.TaskId.Value };
                            dc.ResourceActivityExternalLinks.InsertOnSubmit(link);
                        }
                        link.EventId = item.EventId;
                    }
                }
                dc.SubmitChanges();
            }
        }

        private bool IsIgnored(CalendarEvent item)
        {
            return IgnoreCats != null && !string.IsNullOrEmpty(item.Categori) &&
                   item.Categori.Split(';').Any(c => c.Length > 0 && IgnoreCats.Contains(c));
        }
    }
}
