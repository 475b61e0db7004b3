/*
 * Synchronizes one resource's calendar with an Exchange mailbox through the Independentsoft EWS
 * client. Run drives the work in order: Setup builds and probes a Service, GetExternalEvents reads
 * appointments between StartDate and EndDate (or, in delete mode, removes tagged items instead),
 * and a Worker compares those events with its own data and returns created, updated and deleted
 * lists. Run writes the WorkBook items from those lists back to Exchange and reports each one
 * through Worker.UpdateTask. The exchService and mbFolder fields are shared state, so Setup and
 * GetExternalEvents must run before AddEvent, UpdateEvent or DeleteEvent.
 */
using CalendarSync.Base;
using CalendarEvent = CalendarSync.Base.CalendarEvent;
using CalendarSync.Help;
using Independentsoft.Exchange;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Diagnostics;

namespace CalendarSync.Provider
{
    internal class Exchange : ProviderBase
    {
        /// <summary>
        /// Assigned by Setup through GetService; every Exchange call in this class goes through it.
        /// </summary>
        Service exchService;
        /// <summary>
        /// Assigned in GetExternalEvents and used by AddEvent as the target folder of CreateItem,
        /// so events are created in the same mailbox that was read.
        /// </summary>
        StandardFolderId mbFolder;

        /// <summary>
        /// Returns the Exchange item id for the event. If the event already carries an EventId that
        /// GetItem can resolve, that id comes back unchanged and nothing is created. A failed
        /// lookup is swallowed, so the event is created anew. Run compares the returned id with the
        /// old one to decide whether to log a creation.
        /// </summary>
        protected override string AddEvent(CalendarEvent calendarEvent)
        {
            Item item = null;
            if (!string.IsNullOrEmpty(calendarEvent.EventId))
            {
                try
                {
                    item = exchService.GetItem(calendarEvent.EventId);
                }
                catch { }
            }
            if (item == null)
            {
                Appointment newAppointment = new Appointment();
                var extendedProperty = new ExtendedProperty();
                extendedProperty.PropertyPath = MapiPropertyTag.PR_STORE_ENTRYID;
                extendedProperty.Value = calendarEvent.TaskId.ToString();

                // Every created appointment carries WorkBookTag, which is the category
                // DeleteWorkBookItems filters on. The absence and pipeline tags are added on top.
                List<string> list = new List<string>();
                list.Add(Extension.WorkBookTag);
                if (calendarEvent.IsAbsence)
                {
                    list.Add(Extension.WorkBookAbsenceTag);
                }
                if (calendarEvent.IsPipeline)
                {
                    list.Add(Extension.WorkBookPipelineTag);
                }

                //Set Properties Subject,....
                newAppointment.Subject = calendarEvent.Subject;
                newAppointment.Body = new Body(calendarEvent.Body);
                // A missing start or end date becomes DateTime's default value rather than raising
                // an error.
                newAppointment.StartTime = calendarEvent.StartDate.GetValueOrDefault();
                newAppointment.EndTime = calendarEvent.EndDate.GetValueOrDefault();
                newAppointment.Location = calendarEvent.Location;
                foreach (string category in list) newAppointment.Categories.Add(category);
                if (calendarEvent.IsPipeline)
                {
                    // Only pipeline events get a reminder, fixed at 15 minutes before the start.
                    newAppointment.ReminderIsSet = true;
                    newAppointment.ReminderMinutesBeforeStart = 15;
                }

                ItemId itemId = exchService.CreateItem(newAppointment, mbFolder);
                // The item is read back so the returned id is the one the server assigned.
                item = exchService.GetItem(itemId);
            }

            return item.ItemId.Id;
        }

        /// <summary>
        /// Returns true only when the server answers with ResponseClass.Success. Any exception,
        /// including an unknown EventId, yields false. Run does not check the result.
        /// </summary>
        protected override bool DeleteEvent(CalendarEvent calendarEvent)
        {
            try
            {
                var exchItem = exchService.GetItem(calendarEvent.EventId);
                Response response = exchService.DeleteItem(exchItem.ItemId);

                return response.ResponseClass == ResponseClass.Success ? true : false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Overwrites only start, end, subject and body. Location and categories stay as they are
        /// on the server. The GetItem lookup sits outside the try, so an unknown EventId raises an
        /// exception into Run.
        /// </summary>
        protected override bool UpdateEvent(CalendarEvent calendarEvent)
        {
            ItemId itemId = exchService.GetItem(calendarEvent.EventId).ItemId;
            Property startTime = new Property(AppointmentPropertyPath.StartTime, calendarEvent.StartDate.GetValueOrDefault());
            Property endTime = new Property(AppointmentPropertyPath.EndTime, calendarEvent.EndDate.GetValueOrDefault());
            Property subject = new Property(ItemPropertyPath.Subject, calendarEvent.Subject);
            // A null body is sent as an empty string.
            Property body = new Property(ItemPropertyPath.Body, calendarEvent.Body ?? string.Empty);

            List<Property> options = new List<Property>();
            options.Add(startTime);
            options.Add(endTime);
            options.Add(subject);
            options.Add(body);

            try
            {
                // The id returned by UpdateItem goes only into the local variable; the event's
                // EventId is left as it was.
                itemId = exchService.UpdateItem(itemId, options);
                return true;
            }
            catch (Exception e)
            {
                throw;
            }
        }

        protected override List<CalendarEvent> GetExternalEvents()
        {
            // In delete mode no events are read; the empty list means the Worker receives no
            // external events for this run.
            if (Ress.CalendarImportSyncAction == (int)CalendarImportSyncAction.deleteWorkBookItems && Ress.CalendarImportSyncAction != null)
            {
                return DeleteWorkBookItems();
            }
            List<CalendarEvent> events = new List<CalendarEvent>();
            events = new List<CalendarEvent>();

            mbFolder = new StandardFolderId(StandardFolder.Calendar); //wenn wir keinen admin user haben ist mbFolder.Id mit der richtigen adresse befüllt
            // The view returns at most 1000 appointments in the date range from this single call.
            var calendarView = new CalendarView(StartDate.GetValueOrDefault(), EndDate.GetValueOrDefault(), 1000);
            Logger.Debug(string.Format("Start: {0}, End: {1}, MaxReturned: {2}", calendarView.StartTime, calendarView.EndTime, calendarView.MaxEntriesReturned));
            // AdminUser.IsUsed is set by GetService. In that mode the folder is addressed through
            // the employee's DomainLoginName mailbox instead of the login's own calendar.
            if (AdminUser.IsUsed)
            {
                Logger.Debug("DomainLoginName is used to get events");
                //wenn wir admin user haben muss die adresser der liste übergeben
                mbFolder = new StandardFolderId(StandardFolder.Calendar, new Mailbox(Ress.Emp.DomainLoginName));
            }

            try
            {
                var findResults = exchService.FindItem(mbFolder, AppointmentPropertyPath.AllPropertyPaths, calendarView);
                Logger.Debug(string.Format("Found {0} items, TotalItemsInView: {1}", findResults.Items.Count, findResults.TotalItemsInView));
                // Each result is cast to Appointment and converted with the resource id, so it can
                // be matched against the resource's tasks.
                foreach (Appointment appointment in findResults.Items)
                {
                    CalendarEvent item = appointment.Convert(Ress.RessID);
                    events.Add(item);
                }
            }

            catch (Exception ex)
            {
                Logger.Log("GetExternalEvents", ex);
            }

            return events.ToList<CalendarEvent>();
        }

        /// <summary>
        /// Pages through the default calendar 100 items at a time, collecting the ids of
        /// appointments tagged WorkBookTag, then deletes them all in one batch. For example, with
        /// 250 items the pages start at offsets 0, 100 and 200. After the third page the offset of
        /// 250 reaches TotalItemsInView and the loop stops.
        /// </summary>
        private List<CalendarEvent> DeleteWorkBookItems()
        {
            // This local folder has no Mailbox, so it points at the calendar of the logged-in
            // account even when the admin user is in use.
            StandardFolderId mbFolder = new StandardFolderId(StandardFolder.Calendar);
            List<ItemId> workBookItems = new List<ItemId>();
            
            try
            {
                int c = 0;
                while (true)
                {
                    IndexedPageView view = new IndexedPageView(c, IndexBasePoint.Beginning, 100);
                    FindItemResponse response = exchService.FindItem(mbFolder.Id, AppointmentPropertyPath.AllPropertyPaths, view);

                    for (int i = 0; i < response.Items.Count; i++)
                    {
                        if (response.Items[i] is Appointment)
                        {
                            Appointment workbookAppointment = response.Items[i] as Appointment;
                            if (workbookAppointment.Categories.Contains(Extension.WorkBookTag))
                            {
                                workBookItems.Add(workbookAppointment.ItemId);
                            }
                        }
                    }

                    if (response.IndexedPagingOffset >= response.TotalItemsInView)
                    {
                        break;
                    }

                    // The next page starts where the server says the last one ended.
                    c = response.IndexedPagingOffset;
                }
            }
            catch (ServiceRequestException e)
            {
                Console.WriteLine("Error: " + e.Message);
                Console.WriteLine("Error: " + e.XmlMessage);
                Console.Read();
            }
            catch (System.Net.WebException e)
            {
                Console.WriteLine("Error: " + e.Message);
                Console.Read();
            }

            // The batch delete runs outside the try, so its failures propagate to Run.
            exchService.DeleteItem(workBookItems);
            Logger.Log(String.Format("Deleted {0} items from {1}", workBookItems.Count, Ress.RessNavn), null);

            return new List<CalendarEvent>();
        }

        /// <summary>
        /// Times each phase in debug logs. The Worker decides what to create, update or delete, and
        /// only items flagged IsWorkBook are written back to Exchange.
        /// </summary>
        public override void Run()
        {
            DateTime start = DateTime.Now;
            Setup();
            Logger.Debug("Setup: " + (DateTime.Now - start).ToString());
            start = DateTime.Now;
            var externalEvents = GetExternalEvents();
            Logger.Debug("GetExternalEvents: " + (DateTime.Now - start).ToString());
            Logger.Log("External Items: " + externalEvents.Count, null);
            // The Worker receives this provider's resource, connection and date window so its
            // comparison covers the same range that was read from Exchange.
            Worker worker = new Worker()
            {
                IgnoreCats = this.IgnoreCats,
                SessionId = Logger.SessionId,
                Ress = this.Ress,
                ConnectionString = this.ConnectionString,
                StartDate = this.StartDate,
                EndDate = this.EndDate,
                AgentId = this.AgentId,
                Offset = this.Offset
            };
            var todo = worker.HandleItems(externalEvents);
            Logger.Debug("New items: " + todo.CreatedItems.Count);
            Logger.Debug("Updated items: " + todo.UpdatedItems.Count);
            Logger.Debug("Deleted items: " + todo.DeletedItems.Count);

            foreach (var item in todo.CreatedItems.Where(x => x.IsWorkBook))
            {
                string eventId = AddEvent(item);
                if (item.EventId != eventId)
                {
                    Logger.Log("Item created: " + (item.Subject ?? "<Empty>"), null);
                }
                // Storing the Exchange id on the item lets worker.UpdateTask persist it, so the
                // next run finds the existing appointment instead of creating it again.
                item.EventId = eventId;
                worker.UpdateTask(item);
            }
            foreach (var item in todo.UpdatedItems.Where(x => x.IsWorkBook))
            {
                UpdateEvent(item);
                // UpdateTask runs after the Exchange call; an exception from UpdateEvent stops Run
                // before it is reached.
                worker.UpdateTask(item);
                Logger.Log("Item updated: " + (item.Subject ?? "<Empty>"), null);
            }
            foreach (var item in todo.DeletedItems.Where(x => x.IsWorkBook))
            {
                DeleteEvent(item);
                worker.UpdateTask(item);
                Logger.Log("Item deleted: " + (item.Subject ?? "<Empty>"), null);
            }
        }

        /// <summary>
        /// Creates exchService and probes it. ServiceWorking either returns true or rethrows, so a
        /// failed probe leaves Setup, and Run, through that exception.
        /// </summary>
        void Setup()
        {
            exchService = GetService();
            while (true)
            {
                if (ServiceWorking())
                {
                    break;
                }
                if (AdminUser.IsUsed)
                {
                    throw new Exception("Error while trying to login with admin user");
                }
                else
                {
                    UseAdminUser = true;
                    exchService = GetService();
                }
            }
        }

        /// <summary>
        /// Probes the same calendar that GetExternalEvents will read: the employee's mailbox in
        /// admin mode, the login's own otherwise. Errors are logged and rethrown, and the elapsed
        /// time is logged in every case.
        /// </summary>
        bool ServiceWorking()
        {
            DateTime start = DateTime.Now;
            try
            {
                if (AdminUser.IsUsed)
                {
                    var res = exchService.FindFolder(new StandardFolderId(StandardFolder.Calendar, new Mailbox(Ress.Emp.DomainLoginName)));
                }
                else
                {
                    var res = exchService.FindFolder(new StandardFolderId(StandardFolder.Calendar));
                }
                Logger.Log("Service is running", null);
                return true;
            }
            catch (Exception ex)
            {
                Logger.Log(ex.Message, ex);
                throw ex;
            }
            finally
            {
                Logger.Debug("ServiceWorking: " + (DateTime.Now - start).ToString());
            }
        }

        /// <summary>
        /// The resource's own server URL and version take precedence over the admin user's. An
        /// empty URL falls back to the Office 365 EWS endpoint, and a URL without the
        /// ews/exchange.asmx suffix (checked case-insensitively) gets it appended. The chosen
        /// branch sets AdminUser.IsUsed, which later picks the mailbox that is read.
        /// </summary>
        Service GetService()
        {
            DateTime start = DateTime.Now;
            Service service;
            string url = Ress.CalenderSyncServerURL ?? AdminUser.URL;
            int version = Ress.CalendarSyncServerVersion ?? AdminUser.Version;
            if (string.IsNullOrEmpty(url))
            {
                url = "https://outlook.office365.com/EWS/Exchange.asmx";
            }
            if (!url.ToLower().EndsWith("ews/exchange.asmx"))
            {
                url = Path.Combine(url, @"ews/exchange.asmx");
            }

            // Without a personal username and password but with a DomainLoginName, the admin
            // account is used. If no admin URL is configured, the failed-login counter goes up and
            // an exception is thrown.
            if ((string.IsNullOrEmpty(Username) || string.IsNullOrEmpty(Password)) && !string.IsNullOrEmpty(Ress.Emp.DomainLoginName))
            {
                if (string.IsNullOrEmpty(AdminUser.URL))
                {
                    Ress.CalendarImportFailedLoginAttemptCount++;
                    throw new Exception("Sys variable 878 is not set");
                }
                else
                {
                    AdminUser.IsUsed = true;
                    // Admin connections take their URL and version straight from AdminUser; the
                    // url and version computed above are not used here.
                    service = new Service()
                    {
                        Credentials = new System.Net.NetworkCredential(AdminUser.Username, AdminUser.Password),
                        Url = AdminUser.URL,
                        RequestServerVersion = (RequestServerVersion)AdminUser.Version
                    };
                }
            }
            else
            {
                // UseAdminUser forces the admin account even when personal credentials exist, but
                // it needs the DomainLoginName to address the employee's mailbox.
                if (UseAdminUser)
                {
                    if (string.IsNullOrEmpty(Ress.Emp.DomainLoginName))
                    {
                        throw new Exception("DomainLoginName is not set");
                    }
                    AdminUser.IsUsed = true;
                    service = new Service()
                    {
                        Credentials = new System.Net.NetworkCredential(AdminUser.Username, AdminUser.Password),
                        Url = AdminUser.URL,
                        RequestServerVersion = (RequestServerVersion)AdminUser.Version
                    };
                }
                else
                {
                    // Personal login: uses the resolved URL, and the stored version number is cast
                    // directly to RequestServerVersion.
                    AdminUser.IsUsed = false;
                    service = new Service()
                    {
                        Credentials = new System.Net.NetworkCredential(Username, Password),
                        Url = url,
                        RequestServerVersion = (RequestServerVersion)version
                    };
                }
            }

            Logger.Debug("GetService: " + (DateTime.Now - start).ToString());
            return service;
        }
    }
}
