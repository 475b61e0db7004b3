/*
 * Synchronizes Google Calendar events with WorkBook tasks for one resource, calling the Calendar
 * API synchronously through Execute. Run first builds an authorized CalendarService from the token
 * JSON stored on Ress. It then reads events from the primary calendar and from the three dedicated
 * WorkBook calendars, and hands them to a Worker, which returns the items to create, update and
 * delete. Each of these is applied to Google and reported back through worker.UpdateTask.
 * calendarLookup maps calendar summary to calendar id; it is filled while reading events and when
 * a calendar is created, so GetExternalEvents must run before the add, update and delete methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CalendarSync.Base;
using CalendarSync.Help;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Flows;
using Google.Apis.Auth.OAuth2.Responses;
using Google.Apis.Calendar.v3;
using Google.Apis.Calendar.v3.Data;
using Google.Apis.Json;
using Google.Apis.Services;
using Google.Apis.Util.Store;

namespace CalendarSync.Provider
{
    class Gmail : ProviderBase
    {

        /// <summary>
        /// Stays null until Setup runs, so every API method depends on Run calling Setup first.
        /// </summary>
        CalendarService service = null;

        IEnumerable<Google.Apis.Calendar.v3.Data.Event> gmailEvents;

        /// <summary>
        /// Keys are calendar summaries ("WorkBook", "WorkBook Absence", "WorkBook Pipeline" and the
        /// primary calendar's summary), and values are Google calendar ids.
        /// </summary>
        Dictionary<string, string> calendarLookup = new Dictionary<string, string>();

        private string tmpPostUri;

        /// <summary>
        /// Builds a new Google event from the task and inserts it into the calendar chosen by the
        /// task's flags, creating that calendar if it is not yet in calendarLookup; returns the id
        /// Google assigns.
        /// </summary>
        protected override string AddEvent(CalendarEvent calendarEvent)
        {
            var _event = new Event();
            _event.Summary = calendarEvent.Subject;
            _event.Description = calendarEvent.Body;
            _event.Location = calendarEvent.Location;

            // StartDate.Value and EndDate.Value throw InvalidOperationException when the task has
            // no start or end date.
            _event.Start = new EventDateTime()
            {
                DateTime = calendarEvent.StartDate.Value

            };
            _event.End = new EventDateTime()
            {
                DateTime = calendarEvent.EndDate.Value
            };

            _event.ExtendedProperties = new Event.ExtendedPropertiesData();
            _event.ExtendedProperties.Private = new Dictionary<string, string>();
            // The task id goes into the event's private extended properties, as a string.
            _event.ExtendedProperties.Private.Add(new KeyValuePair<string, string>("TaskId",
                calendarEvent.TaskId.ToString()));

                // The plain "WorkBook" calendar is ensured even when the event ends up in the
                // absence or pipeline calendar.
                if (!calendarLookup.ContainsKey("WorkBook"))
                {
                    CreateCalendar(service, "WorkBook");
                }
                var calId = calendarLookup["WorkBook"];
                // Absence takes precedence: a task with both IsAbsence and IsPipeline set goes to
                // "WorkBook Absence".
                if (calendarEvent.IsAbsence)
                {
                    if (!calendarLookup.ContainsKey("WorkBook Absence"))
                    {
                        CreateCalendar(service, "WorkBook Absence");
                    }
                    calId = calendarLookup["WorkBook Absence"];
                } else if (calendarEvent.IsPipeline)
             {
                 if (!calendarLookup.ContainsKey("WorkBook Pipeline"))
                 {
                     CreateCalendar(service, "WorkBook Pipeline");
                 }
                 calId = calendarLookup["WorkBook Pipeline"];
             }

                if (calendarEvent.IsPipeline)
                {
                    // Pipeline events turn off the calendar's default reminders and get a single
                    // popup reminder 15 minutes before the start.
                    _event.Reminders = new Event.RemindersData() { UseDefault = false, Overrides = new List<EventReminder>() };
                    _event.Reminders.Overrides.Add(new EventReminder(){Method = "popup", Minutes = 15});
                }


                    Event res = service.Events.Insert(_event, calId).Execute();
                return res.Id;
        }

        /// <summary>
        /// Uses the same calendar choice as AddEvent but never creates a calendar, so a missing
        /// lookup entry throws KeyNotFoundException; returns true whenever the API call does not
        /// throw.
        /// </summary>
        protected override bool DeleteEvent(CalendarEvent calendarEvent)
        {
            var calId = calendarLookup["WorkBook"];
            if (calendarEvent.IsAbsence)
            {
                calId = calendarLookup["WorkBook Absence"];
            }
            else if (calendarEvent.IsPipeline)
            {
                calId = calendarLookup["WorkBook Pipeline"];
            }
                service.Events.Delete(calId, calendarEvent.EventId).Execute();
            return true;
        }

        /// <summary>
        /// Fetches the current event and overwrites only its summary, description, start and end
        /// before sending the whole event back; location and reminders keep their stored values.
        /// </summary>
        protected override bool UpdateEvent(CalendarEvent calendarEvent)
        {
            var calId = calendarLookup["WorkBook"];
            if (calendarEvent.IsAbsence)
            {
                calId = calendarLookup["WorkBook Absence"];
            }
            else if (calendarEvent.IsPipeline)
            {
                calId = calendarLookup["WorkBook Pipeline"];
            }
                    var _event = service.Events.Get(calId, calendarEvent.EventId).Execute();

                    _event.Summary = calendarEvent.Subject;
                    _event.Description = calendarEvent.Body;

                    // Nullable dates are assigned as they are, so a missing task date clears the
                    // event's DateTime.
                    _event.Start.DateTime = calendarEvent.StartDate;
                    _event.End.DateTime = calendarEvent.EndDate;

                    service.Events.Update(_event, calId, _event.Id).Execute();
            return true;
        }

        /// <summary>
        /// Collects events in the window from StartDate to one day after EndDate, across the
        /// primary calendar and the three dedicated calendars, and converts each one to a
        /// CalendarEvent tagged with Ress.RessID.
        /// </summary>
        protected override List<CalendarEvent> GetExternalEvents()
        {
            var cal = service.CalendarList.List().Execute();

            var ret = new List<CalendarEvent>();

            foreach (var calendarListEntry in cal.Items)
            {
                
                
                // Every other calendar in the user's list is skipped; the primary calendar passes
                // whatever its summary is.
                if (calendarListEntry.Summary != "WorkBook" && calendarListEntry.Summary != "WorkBook Absence" && calendarListEntry.Summary != "WorkBook Pipeline" && calendarListEntry.Primary != true  )
                    continue;

                // When two calendars share a summary, the first id seen is kept.
                if (!calendarLookup.ContainsKey(calendarListEntry.Summary))
                {
                    calendarLookup.Add(calendarListEntry.Summary, calendarListEntry.Id);
                }

                // With sync action 4, the dedicated calendars are deleted and their events are not
                // read. Their lookup entries are removed so they are created again when needed. The
                // primary calendar is still read.
                if (Ress.CalendarImportSyncAction == (int)CalendarImportSyncAction.deleteWorkBookItems)
                {
                    if (calendarListEntry.Summary == "WorkBook" || calendarListEntry.Summary == "WorkBook Absence" || calendarListEntry.Summary == "WorkBook Pipeline")
                    {
                        service.Calendars.Delete(calendarListEntry.Id).Execute();
                        calendarLookup.Remove(calendarListEntry.Summary);
                        continue;
                    }
                }

                var listRequest = service.Events.List(calendarListEntry.Id);
                listRequest.TimeMin = StartDate;
                // Adding a day keeps events on the final day: an EndDate at midnight on day 10
                // gives a TimeMax of midnight on day 11.
                listRequest.TimeMax = EndDate.Value.AddDays(1);

                var events = listRequest.Execute();
                do
                {
                // OrderBy is stable and sorts false before true, so single events come before
                // recurring series while otherwise keeping the API order.
                foreach (var item in events.Items.OrderBy(x=>x.Recurrence != null))
                {
                    

                    if (item.Status == "cancelled")
                        continue;

                    // A recurring master is expanded into its individual occurrences within the
                    // same window, page by page until no NextPageToken remains.
                    if (item.Recurrence != null)
                    {


                        var instancesRequest = service.Events.Instances(calendarListEntry.Id, item.Id);
                        instancesRequest.TimeMin = StartDate;
                        instancesRequest.TimeMax = EndDate.Value.AddDays(1);
                        Google.Apis.Calendar.v3.Data.Events ev;
                        do
                        {
                        ev = instancesRequest.Execute();
                        foreach (var rItem in ev.Items)
                        {

                            // Events are deduplicated by EventId with a linear scan of ret, so the
                            // cost grows with the square of the event count.
                            if (!ret.Any(x => x.EventId == rItem.Id))
                            {
                                ret.Add(rItem.Convert(Ress.RessID));
                            }
                        }
                        instancesRequest.PageToken = ev.NextPageToken;
                        } while (!String.IsNullOrEmpty(ev.NextPageToken));
                        // The recurring master itself is not added; only its instances are.
                        continue;
                    }
                    if (!ret.Any(x => x.EventId == item.Id))
                    {
                        ret.Add(item.Convert(Ress.RessID));
                    }
                    }
                    listRequest.PageToken = events.NextPageToken;
                    events = listRequest.Execute();
                    

                } while (!String.IsNullOrEmpty(listRequest.PageToken));
            }
            return ret;
        }

        /// <summary>
        /// The order of steps matters: Setup creates the service, reading external events fills
        /// calendarLookup, and only then are the worker's create, update and delete lists applied
        /// to Google.
        /// </summary>
        public override void Run()
        {
            Setup();
            var dt = DateTime.Now;

            List<CalendarEvent> extItems = GetExternalEvents();
            Logger.Debug("GetExternalEvents: " + (DateTime.Now - dt));
            Logger.Debug("External items: " + extItems.Count);
            Logger.Log("External items: " + extItems.Count);

            Worker worker = new Worker();
            worker.IgnoreCats = IgnoreCats;

            worker.SessionId = Logger.SessionId;
            worker.Ress = Ress;
            worker.ConnectionString = ConnectionString;
            worker.StartDate = StartDate;
            worker.EndDate = EndDate;
            worker.AgentId = AgentId;
            worker.Offset = Offset;
            var todo = worker.HandleItems(extItems);

            foreach (var ci in todo.CreatedItems)
            {
                string eventId = AddEvent(ci);
                // Logs a creation only when the new Google id differs from the id the item already
                // carried; the new id is then saved through UpdateTask.
                if (ci.EventId != eventId)
                {
                    Logger.Log("Item created: " + (ci.Subject ?? "<Empty>"));
                }

                ci.EventId = eventId;
                worker.UpdateTask(ci);
            }

            foreach (var ci in todo.UpdatedItems)
            {
               var res = UpdateEvent(ci);
                worker.UpdateTask(ci);
                Logger.Log("Item updated: " + (ci.Subject ?? "<Empty>"));
            }

            foreach (var ci in todo.DeletedItems)
            {
                var res = DeleteEvent(ci);
                worker.UpdateTask(ci);
                Logger.Log("Item deleted: " + (ci.Subject ?? "<Empty>"));
            }

        
        }

        private void Setup()
        {

            service = GetService("");
        }

        /// <summary>
        /// Ress.GoogleCalendarRefreshToken holds a serialized TokenResponse. Its fields are copied
        /// into a SavedDataStore, which seeds the store under the refresh token. AuthorizeAsync is
        /// then given that same refresh token as the user key, so the broker can load the token
        /// from the store. With no stored token, the credential stays null and the service is
        /// created without authorization.
        /// </summary>
        private CalendarService GetService(string applicationName)
        {
            UserCredential credential = null;

            if (!String.IsNullOrEmpty(Ress.GoogleCalendarRefreshToken))
            {

                var key =  NewtonsoftJsonSerializer.Instance.Deserialize<TokenResponse>(Ress.GoogleCalendarRefreshToken);

                 var datastore = new SavedDataStore(new StoredResponse() { access_token = key.AccessToken, refresh_token = key.RefreshToken, expires_in = key.ExpiresInSeconds, Issued = key.Issued, token_type = key.TokenType });
                using (var dc = new WorkBookDataContext(ConnectionString))
                {

                    // The client id and secret come from WorkBook system values read through the
                    // data context.
                    var clientId = dc.GetSysVal("936");
                    var clientSecret = dc.GetSysVal("937");

                    // Result blocks the calling thread until authorization completes.
                    credential = GoogleWebAuthorizationBroker.AuthorizeAsync(
                        new ClientSecrets
                        {
                           ClientId = clientId,
                           ClientSecret = clientSecret
                        },
                        new[] { CalendarService.Scope.Calendar },
                        key.RefreshToken,
                        CancellationToken.None, datastore).Result;

                }
            }

            // Create the service.
            var service = new CalendarService(new BaseClientService.Initializer()
            {
                HttpClientInitializer = credential,
            });

            // An immediate request, so a rejected credential throws here during Setup instead of
            // later.
            var result = service.CalendarList.List().Execute();


            return service;
        }



        /// <summary>
        /// Creates a calendar with the given summary, sets the colour id of its calendar-list
        /// entry, and records its id in calendarLookup. Dictionary.Add throws if the name is
        /// already present, which is why callers check ContainsKey first.
        /// </summary>
        private void CreateCalendar(CalendarService service, string cal)
        {
            Google.Apis.Calendar.v3.Data.Calendar calendar = new Google.Apis.Calendar.v3.Data.Calendar();
            calendar.Summary = cal;
            calendar.Description = "This calendar contains the tasks created through WorkBook";
            Google.Apis.Calendar.v3.Data.Calendar createdCalendar = service.Calendars.Insert(calendar).Execute();
            service.Colors.Get().Execute();
            CalendarListEntry ctmp = service.CalendarList.Get(createdCalendar.Id).Execute();
            ctmp.ColorId = "2";
            service.CalendarList.Update(ctmp, ctmp.Id).Execute();

            calendarLookup.Add(cal, createdCalendar.Id);
        }

    }
}
