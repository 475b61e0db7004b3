/*
 * Runs one calendar import pass for every active resource set up for Exchange or Gmail import,
 * over a date window set by week offsets. Run uses one data context to load the eligible resources
 * and shared system values. It hands each resource to the matching provider and records the
 * outcome and last sync time on it, submitting after each resource. Login failures raise a
 * per-resource counter. When the counter reaches system value 877, LoginFailed posts a
 * conversation, notifies sessions through SendToUser and turns the import off.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using CalendarSync.Help;
using CalendarSync.Provider;
using log4net;
using log4net.Config;
using log4net.Appender;
using Google.Apis.Auth.OAuth2.Responses;

namespace CalendarSync
{
	public class Facade
	{	
		private DateTime? startDate;
		private DateTime? endDate;
		private string connectionString;
		private ILog log;
        private int agentId;

		public ILog Log
		{
			set
			{
				log = value;
    			// Also hands the logger to the static Logger, so provider and facade log entries
    			// go through the same log4net instance.
    			Logger.Log4Net = log;
			}
			get { return log; }
		}

        public Facade(string connectionString, Dictionary<int,string> paramters, int agentId)
		{
			ConnectionString = connectionString;
            this.agentId = agentId;

            int start;
            int end;

            // Keys 1 and 2 must exist or the indexer throws; text that fails to parse leaves the
            // offset at 0. Example: "-2" and "52" give a window from today minus 14 days to today
            // plus 364 days.
            int.TryParse(paramters[1], out start);
            int.TryParse(paramters[2], out end);


            StartDate = DateTime.Now.Date.AddDays(start*7);
            EndDate = DateTime.Now.Date.AddDays(end*7);
		}

		public string ConnectionString
		{
			get { return connectionString; }
			set { connectionString = value; }
		}

		public DateTime? EndDate
		{
			// The fallback applies only if EndDate is set to null after construction, since the
			// constructor always assigns both dates.
			get { return endDate != null ? endDate : DateTime.Now.AddDays(364).Date; }
			set { endDate = value; }
		}

		public DateTime? StartDate
		{
			get { return startDate != null ? startDate : DateTime.Now.AddDays(-14).Date; }
			set { startDate = value; }
		}

		public void Run()
		{
			if (string.IsNullOrEmpty(ConnectionString))
			{
				throw new InvalidOperationException("Connection string is not set");
			}

            List<Ress> resses = new List<Ress>();
            List<string> ignoreCats;
            decimal d = 0;
            Exchange exchange;
            Gmail gmail;
            string clientSecret;
            string clientId;
            using (var db = new WorkBookDataContext(ConnectionString))
            {
                // Exchange resources qualify with either an employee domain login or both an
                // import user and password.
                resses.AddRange(db.Resses.Where(x => x.CalendarImportType == (int)ProviderType.ExhangeProvider && ((x.Emp.DomainLoginName != null && x.Emp.DomainLoginName != string.Empty) ||
            ((x.CalendarImportUser != null && x.CalendarImportUser != string.Empty) &&
            (x.CalendarImportPassword != null && x.CalendarImportPassword != string.Empty)))).ToList());
                
                resses.AddRange(db.Resses.Where(x => x.CalendarImportType == (int)ProviderType.GmailProvider && (x.GoogleCalendarRefreshToken != null && x.GoogleCalendarRefreshToken != string.Empty)).ToList());
                
                // A null sync action counts as enabled; only an explicit none is dropped.
                resses = resses.Where(x => x.CalendarImportSyncAction != (int)CalendarImportSyncAction.none || x.CalendarImportSyncAction == null).ToList();
                
                ignoreCats =
                db.GetSysVal("575").ConvertToList();

                d = 0;
                
                decimal.TryParse(db.GetSysVal("862"), out d);
                
                clientSecret = db.GetSysVal("936");
                clientId = db.GetSysVal("937");

                // int.Parse throws on a missing or non-numeric value, which ends the run before
                // any resource is processed.
                int sys877 = int.Parse(db.GetSysVal("877"));

                // Adds two more filters: the resource must be active, and its failed-login count
                // must be below the limit from system value 877.
                foreach (Ress ress in resses.Where(x => (x.CalendarImportSyncAction != (int)CalendarImportSyncAction.none || x.CalendarImportSyncAction == null) && x.RessAktiv == true && x.CalendarImportFailedLoginAttemptCount < sys877))
                {   
                    // Logger keeps static per-resource state, so it is reset here with a fresh
                    // session id before each import.
                    Logger.Ress = ress;
                    Logger.SessionId = Guid.NewGuid().ToString();
                    Logger.ConnectionString = ConnectionString;
                    
                    try
                    {
                        // Success is assumed up front; each catch block sets it back to false.
                        ress.CalenderImportLastSyncSuccessful = true;
                        Logger.Log("Start");
                        
                        // A type value that matches neither case does nothing here, but still logs
                        // success and resets the failure counter.
                        switch ((ProviderType) ress.CalendarImportType.GetValueOrDefault(0))
                        {
                            case ProviderType.ExhangeProvider:
                                exchange = new Exchange();
                                exchange.IgnoreCats = ignoreCats;
                                exchange.ConnectionString = ConnectionString;
                                exchange.Ress = ress;
                                exchange.StartDate = StartDate;
                                exchange.EndDate = EndDate;
                                exchange.AgentId = agentId;

                                // A per-resource offset takes precedence; otherwise system value
                                // 862 is used, or 0 if that value does not parse.
                                exchange.Offset = ress.CalendarImportTimeZoneOffset.HasValue ? ress.CalendarImportTimeZoneOffset.GetValueOrDefault() : d;

                                exchange.Run();
                                break;

                            case ProviderType.GmailProvider:

                                // Without both client values, the Gmail import is skipped and the
                                // resource is still treated as successful.
                                if (!string.IsNullOrEmpty(clientSecret) && !string.IsNullOrEmpty(clientId))
                                {
                                    gmail = new Gmail();
                                    gmail.IgnoreCats = ignoreCats;
                                    gmail.ConnectionString = ConnectionString;
                                    gmail.Ress = ress;
                                    gmail.StartDate = StartDate;
                                    gmail.EndDate = EndDate;
                                    gmail.AgentId = agentId;

                                    gmail.Offset = ress.CalendarImportTimeZoneOffset.HasValue ? ress.CalendarImportTimeZoneOffset.GetValueOrDefault() : d;

                                    gmail.Run();
                                }

                                break;
                        }

                        Logger.Log("Succesfull finish");
                        // The counter is only cleared after a pass that reaches this line, so
                        // failures accumulate across runs.
                        ress.CalendarImportFailedLoginAttemptCount = 0;
                    }


                    catch (Google.Apis.Auth.OAuth2.Responses.TokenResponseException te)
                    {
                        ress.CalenderImportLastSyncSuccessful = false;
                        // An invalid client is rethrown instead of being counted against the user.
                        // The finally block still submits this resource, then the exception leaves
                        // Run and the remaining resources are not processed.
                        if (te.Error.Error == "invalid_client")
                        {
                            throw new Exception("System variable 936 or 937 is incorrect");
                        }
                        Logger.Log("Login failed", te);
                        LoginFailed(ress, db);
                    }

                    catch (System.Net.WebException we)
                    {
                        ress.CalenderImportLastSyncSuccessful = false;
                        // Only a 401 message counts as a failed login; other web errors mark the
                        // sync unsuccessful but leave the counter and last sync key unchanged.
                        if (we.Message == "The remote server returned an error: (401) Unauthorized.")
                        {
                            Logger.Log("Login failed", we);
                            LoginFailed(ress, db);
                        }
                    }

                    catch (Exception ex)
                    {
                        Logger.Log("Finish, but with error", ex);
                        ress.CalenderImportLastSyncSuccessful = false;
                        // Clearing the last sync key is done only for this general failure path.
                        ress.CalendarImportLastSyncKey = null;
                    }

                    finally
                    {
                        try
                        {
                            exchange = null;
                            gmail = null;
                            // The last sync time is stamped whatever the outcome, before the
                            // single submit for this resource.
                            ress.CalendarImportLastSync = DateTime.Now;
                            db.SubmitChanges();
                        }
                        catch (ChangeConflictException e)
                        {
                            Console.WriteLine(e.Message);

      foreach (var conflict in db.ChangeConflicts)
      {
         var table = db.Mapping.GetTable(conflict.Object.GetType());
         var conflictRess = (Ress)conflict.Object;
         Console.WriteLine("Table name: {0}", table.TableName);
         Console.Write("Customer ID: ");
         Console.WriteLine(conflictRess.RessID);
                            }

                            // KeepChanges overwrites conflicting database values with this pass's
                            // values, then submits again; a conflict on this second submit is not
                            // caught here.
                            db.ChangeConflicts.ResolveAll(RefreshMode.KeepChanges);
                            db.SubmitChanges();
                        }
                    }
                }
            }
		}

        /// <summary>
        /// Increments the resource's failed-login count and disables the import once the count
        /// reaches the limit from system value 877. Example: with a limit of 3 and a count of 2,
        /// the count becomes 3 and, since 3 &lt;= 3, the user is notified and the sync action is
        /// set to none.
        /// </summary>
        private void LoginFailed(Ress ress, WorkBookDataContext conn)
	    {
	        ress.CalendarImportFailedLoginAttemptCount += 1;

	         int sys877 = int.Parse(conn.GetSysVal("877"));

            if (sys877 <= ress.CalendarImportFailedLoginAttemptCount)
            {
                string message =
                    "Calendar import has been disabled for your account until you change username, password or server because of to many failed login attempts." +
                    Environment.NewLine + Environment.NewLine +
                    "These settings can be changed from the my settings sidebar";

                int? type = 7;
                int? refId1 = null;
                int? refId2 = null;
                int? refId3 = null;
                int? convId = null;

                // convId is filled by the call through its ref parameter and then sent as text to
                // both notification channels.
                conn.ConversationsAdd(ress.RessID, message, ref type, ref refId1, ref refId2, ref refId3, true, false, null, true,
                                      "CalendarImportMaxFailedLoginAttempt", false, true, ref convId);

                SendToUser(ress.RessID, "ConversationAddNotification", convId.ToString(), conn);
                SendToUser(ress.RessID, "ConversationUpdateNotification", convId.ToString(), conn);
                // Setting the action to none keeps the resource out of both filters in Run on
                // later passes until the action is changed.
                ress.CalendarImportSyncAction = (int)CalendarImportSyncAction.none;
            }
	    }


        /// <summary>
        /// Queues the data for every subscription to the channel whose login session belongs to the
        /// user and was seen within the last minute. Returns true when at least one notification
        /// was queued.
        /// </summary>
        public bool SendToUser(int userId, string channel, string data, WorkBookDataContext dataContext)
        {
            // The cutoff uses UTC, so LastSeen is compared as a UTC time.
            int[] subscriptions =
                dataContext.SessionNotificationSubscriptions.Where(x => x.ChannelName == channel && x.LoginSession.ResourceId == userId)
                    .Where(x => x.LoginSession.LastSeen >
                                (DateTime?) DateTime.UtcNow.AddMinutes(-1)).Select(dbChannel => dbChannel.SubscriptionId)
                    .ToArray();

            foreach (var subscription in subscriptions)
            {
                dataContext.SessionNotifications.InsertOnSubmit(new SessionNotification()
                                                             {
                                                                 SubscriptionId = subscription,
                                                                 Data = data
                                                             });
            }

            // This submits every pending change tracked by the context, including the incremented
            // failure count and sync action on the resource, not just the new notifications.
            dataContext.SubmitChanges();

            return subscriptions.Length > 0;
        }
	}
}
