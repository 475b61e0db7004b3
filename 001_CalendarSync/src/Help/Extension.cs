/*
 * Converts calendar entries between WorkBook import records (CalendarImport), the shared
 * CalendarEvent model, Exchange appointments and Google Calendar events, and also provides a few
 * string helpers. The two CalendarImport conversions shift times by the same hour offset in
 * opposite directions, so converting one way and then back restores the original times. When
 * Exchange and Google entries are read into CalendarEvent, their WorkBook, absence, pipeline, task
 * and tentative markers are taken from categories, busy status, transparency or extended
 * properties. CustomizeEventId makes an event ID unique per start time by appending a UTC
 * timestamp, and DecryptString undoes a passphrase-based TripleDES encoding.
 */
using Google.Apis.Calendar.v3.Data;
using Independentsoft.Exchange;
using CalendarSync.Base;
using CalendarEvent = CalendarSync.Base.CalendarEvent;
using Event = Google.Apis.Calendar.v3.Data.Event;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CalendarSync.Help
{
    public static class Extension
    {
        /// <summary>
        /// These category names are written to Exchange appointments and matched again when they
        /// are read back. The absence and pipeline names both contain this one, so the substring
        /// check in the appointment conversion also sets IsWorkBook for either of them.
        /// </summary>
        public const string WorkBookTag = "WorkBook";
        public const string WorkBookAbsenceTag = "WorkBook Absence";
        public const string WorkBookPipelineTag = "WorkBook Pipeline";

        /// <summary>
        /// Adds the offset in hours to both dates; offset 1.5 turns a 10:00 start into 11:30, and
        /// null dates stay null. The three Do flags collapse into a single ActionType, where create
        /// wins over update and update wins over delete.
        /// </summary>
        public static CalendarEvent Convert(this CalendarImport ci, decimal offset)
        {
            return new CalendarEvent()
            {
                Body = ci.Body,
                Subject = ci.Subject,
                EndDate = ci.EndDate == null? ci.EndDate : ci.EndDate.Value.AddHours(decimal.ToDouble(offset)),
                StartDate = ci.StartDate == null ? ci.StartDate : ci.StartDate.Value.AddHours(decimal.ToDouble(offset)),
                IsPrivate = ci.IsPrivat,
                EventId = ci.EventId,
                ResourceId = ci.ResourceId,
                AllDayEvent = ci.AllDay,
                RecordId = ci.RecordId,
                TaskId = ci.TaskId,
                IsTask = false,
                ActionType = ci.DoCreate ? ActionType.Created :
                             ci.DoUpdate ? ActionType.Updated :
                             ci.DoDelete ? ActionType.Deleted :
                             ActionType.None,
                IsWorkBook = ci.IsWorkBook,
                IsAbsence = ci.IsAbsence,
                AbsenceId = ci.AbsenceId,
                IsPipeline = ci.IsPipelineActivity,
                PipelineActivityId = ci.PipelineActivityId
            };
        }

        /// <summary>
        /// Inverse of the import conversion: it subtracts the offset hours, so with offset 1.5 an
        /// 11:30 start goes back to 10:00.
        /// </summary>
        public static CalendarImport Convert(this CalendarEvent cEvent, decimal offset)
        {
            CalendarImport importItem = new CalendarImport()
            {
                Body = cEvent.Body,
                Subject = cEvent.Subject,
                StartDate = cEvent.StartDate == null ? cEvent.StartDate : cEvent.StartDate.Value.AddHours(decimal.ToDouble(-offset)),
                EndDate = cEvent.EndDate == null ? cEvent.EndDate : cEvent.EndDate.Value.AddHours(decimal.ToDouble(-offset)),
                EventId = cEvent.EventId
            };

            // For WorkBook events the three Do flags keep the values a new CalendarImport starts
            // with. Only non-WorkBook events carry their ActionType into them.
            if (!cEvent.IsWorkBook)
            {
                importItem.DoDelete = cEvent.ActionType == ActionType.Deleted ? true : false;
                importItem.DoUpdate = cEvent.ActionType == ActionType.Updated ? true : false;
                importItem.DoCreate = cEvent.ActionType == ActionType.Created ? true : false;
            }

            importItem.IsPrivat = cEvent.IsPrivate;
            importItem.AppointmentCreated = cEvent.Created;
            importItem.TaskId = cEvent.TaskId;
            importItem.ResourceId = cEvent.ResourceId;
            importItem.AllDay = cEvent.AllDayEvent;
            importItem.IsRepeating = cEvent.IsRepeating;
            importItem.IsWorkBook = cEvent.IsWorkBook;
            importItem.IsTask = cEvent.IsTask;
            importItem.Priority = cEvent.Priority;
            importItem.IsAbsence = cEvent.IsAbsence;
            importItem.AbsenceId = cEvent.AbsenceId;
            importItem.IsPipelineActivity = cEvent.IsPipeline;
            importItem.PipelineActivityId = cEvent.PipelineActivityId;

            //For AllDatEvents remove one day
            if (importItem.AllDay)
            {
                // The stored end is treated as the last day itself. An all-day event ending at
                // midnight after its final day is stored as midnight of that final day.
                if (importItem.EndDate != null)
                    importItem.EndDate = importItem.EndDate.Value.AddDays(-1);
            }

            return importItem;
        }

        public static CalendarEvent Convert(this Independentsoft.Exchange.Appointment appointment, int ressId)
        {
            // Joins the categories with ';' and drops the trailing separator, so "WorkBook" and
            // "Private" give "WorkBook;Private". The three WorkBook flags below are substring
            // checks on that joined string.
            var category = appointment.Categories.Aggregate(string.Empty, (current, c) => current + (c + ";"));
            category = category.EndsWith(";") ? category.Remove(category.Length - 1) : category;
            CalendarEvent item = new CalendarEvent()
            {
                Body = appointment.BodyPlainText,
                Subject = appointment.Subject,
                EndDate = appointment.EndTime,
                StartDate = appointment.StartTime,
                IsPrivate = appointment.IsPrivate,
                EventId = appointment.ItemId.Id,
                Categori = category,
                ResourceId = ressId,
                AllDayEvent = appointment.IsAllDayEvent,
                ModifiedDate = appointment.LastModifiedTime,
                IsTask = appointment.BusyStatus == BusyStatus.Free ? true : false,
                IsWorkBook = category.Contains(Extension.WorkBookTag),
                IsAbsence = category.Contains(Extension.WorkBookAbsenceTag),
                IsPipeline = category.Contains(Extension.WorkBookPipelineTag),
                ActionType = ActionType.None
            };

            // Tentative appointments get priority 3 and a "TENTATIVE - " subject prefix. Google
            // events with tentative status are marked the same way.
            if (appointment.BusyStatus == BusyStatus.Tentative)
            {
                item.Priority = 3;
                item.Subject = "TENTATIVE - " + item.Subject;
            }

            return item;
        }

        /// <summary>
        /// Bulk Google conversion. It skips entries whose ID starts with "Weeknum" and copies only
        /// text, times, resource and ID. All-day events have no DateTime, so here they come out
        /// with null dates, unlike in the single-event overload.
        /// </summary>
        public static List<CalendarEvent> Convert(this List<Event> items, int ressId)
        {
            return items.Where(item => !item.Id.StartsWith("Weeknum")).Select(item => new CalendarEvent()
            {
                Body = item.Description,
                Subject = item.Summary,
                StartDate = item.Start.DateTime,
                EndDate = item.End.DateTime,
                ResourceId = ressId,
                EventId = item.Id
            }
            ).ToList(); //Wrap IEnumerable in a List
        }

        public static CalendarEvent Convert(this Event item, int ressId)
        {
            // Returns null for "Weeknum" entries, so callers have to skip null results.
            if (item.Id.StartsWith("Weeknum"))
            {
                return null;
            }

            // All-day events carry only a date string, which is parsed as a fallback, and the
            // missing Start.DateTime is what sets AllDayEvent. Transparent events count as tasks,
            // and a missing PrivateCopy means not private.
            CalendarEvent convertReturn = new CalendarEvent()
            {
                Body = item.Description,
                Subject = item.Summary,
                StartDate = item.Start.DateTime ?? System.DateTime.Parse(item.Start.Date),
                EndDate = item.End.DateTime ?? System.DateTime.Parse(item.End.Date),
                ResourceId = ressId,
                EventId = item.Id,
                AllDayEvent = item.Start.DateTime == null,
                IsPrivate = item.PrivateCopy ?? false,
                IsTask = item.Transparency == "transparent" ? true : false
            };

            // An event counts as WorkBook only when its private extended properties hold a TaskId
            // that parses as an integer. An empty or non-numeric value leaves both TaskId and
            // IsWorkBook untouched.
            if (item.ExtendedProperties != null &&
                item.ExtendedProperties.Private != null &&
                item.ExtendedProperties.Private.ContainsKey("TaskId") &&
                !string.IsNullOrEmpty(item.ExtendedProperties.Private["TaskId"]))
            {
                int taskId = 0;
                if (int.TryParse(item.ExtendedProperties.Private["TaskId"], out taskId))
                {
                    convertReturn.TaskId = taskId;
                    convertReturn.IsWorkBook = true;
                }
            }

            if (item.Status == "tentative")
            {
                convertReturn.Priority = 3;
                convertReturn.Subject = "TENTATIVE - " + convertReturn.Subject;
            }

            return convertReturn;
        }

        /// <summary>
        /// Customize the eventId
        /// When the Item is recurring, add the start date to the ID
        /// </summary>
        /// <param name="eventId"></param>
        /// <param name="start"></param>
        /// <returns></returns>
        public static string CustomizeEventId(this string eventId, DateTime start)
        {
            //Customize the EventID
            string[] checkCustom = eventId.Split('_');
            DateTime checkDate = start;
            // Tests the last '_'-separated segment as a timestamp. If it already parses in the
            // yyyyMMddTHHmmssZ layout, the ID is returned unchanged, so applying this twice never
            // appends a second stamp.
            if (DateTime.TryParseExact(checkCustom[checkCustom.Count() - 1], "yyyyMMddTHHmmssZ", null, System.Globalization.DateTimeStyles.None, out checkDate))
            {
                return eventId;
            }
            else
            {
                // Appends the start converted to UTC. For example, "abc" with a start of 14:30:00
                // UTC becomes "abc_" followed by the eight date digits and then "T143000Z".
                return eventId + "_" + start.ToUniversalTime().ToString("yyyyMMddTHHmmssZ");
            }
        }

        public static List<string> ConvertToList(this string item)
        {
            // A null string yields an empty list. Any other string is split on ';' with empty
            // segments kept, so "" gives one empty entry and "a;;b" gives three.
            if (item == null)
            {
                return new List<string>();
            }
            var items = item.Split(';');
            return items.ToList();
        }

        /// <summary>
        /// Decodes the input from Base64, decrypts it with TripleDES in ECB mode keyed by the MD5
        /// hash of the UTF-8 passphrase, and passes the decrypted text back into itself. The
        /// recursion stops once the text is no longer Base64 or no longer decrypts, and that last
        /// text is returned, so plain input comes back unchanged.
        /// </summary>
        public static string DecryptString(this string message, string passphrase)
        {
            byte[] results;

            // Step 1. We hash the passphrase using MD5
            // We use the MD5 hash generator as the result is a 128 bit byte array
            // which is a valid length for the TripleDES encoder we use below

            System.Security.Cryptography.MD5CryptoServiceProvider hashProvider = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] tdesKey = hashProvider.ComputeHash(new System.Text.UTF8Encoding().GetBytes(passphrase));
            
            // Step 2. Create a new TripleDESCryptoServiceProvider object
            System.Security.Cryptography.TripleDESCryptoServiceProvider tdesAlgorithm = new System.Security.Cryptography.TripleDESCryptoServiceProvider();
            // Step 3. Setup the decoder
            tdesAlgorithm.Key = tdesKey;
            tdesAlgorithm.Mode = System.Security.Cryptography.CipherMode.ECB;
            tdesAlgorithm.Padding = System.Security.Cryptography.PaddingMode.PKCS7;

            // Step 4. Convert the input string to a byte[]
            byte[] DataToDecrypt;
            try
            {
                // Input that is not valid Base64 is treated as not encrypted and returned as is.
                DataToDecrypt = System.Convert.FromBase64String(message);
            }
            catch (Exception)
            {
                //in case of disabeld
                return message;
            }

            // Step 5. Attempt to decrypt the string
            try
            {
                System.Security.Cryptography.ICryptoTransform encryptor = tdesAlgorithm.CreateDecryptor();
                // A padding or block-length error during decryption also returns the input
                // unchanged instead of throwing.
                results = encryptor.TransformFinalBlock(DataToDecrypt, 0, DataToDecrypt.Length);
            }
            catch(Exception)
            {
                return message;
            }
            finally
            {
                // Clear the TripleDes and Hashprovider services of any sensitive information
                tdesAlgorithm.Clear();
                hashProvider.Clear();
            }
            // Step 6. Return the decrypted string in UTF8 format
            return DecryptString(new System.Text.UTF8Encoding().GetString(results), passphrase);
        }
    }
}
