/*
 * Sends WebDAV requests for an Exchange resource: it releases locks, saves the changed properties
 * and attachments of an item, and sends mail, meeting requests and meeting cancellations. Sending
 * follows one pattern each time: the item is created or copied at a drafts or copy address, its
 * properties are set, and it is then moved to the mailbox's mail submission address, and that move
 * is what submits it. The public overloads fill in the resource's own Mailbox and wrap single
 * custom properties into arrays before they reach the private methods. The unlock path uses the
 * shared setContentLength and encoding settings and stores the response headers in
 * responseHeaders.
 */
using System;
using System.IO;
using System.Net;
using System.Collections;
using Independentsoft.Webdav.Exchange.Methods;
using Independentsoft.Webdav.Exchange.Properties;

namespace Independentsoft.Webdav.Exchange
{
	public partial class Resource
	{
		/// <summary>
		/// Releases a lock from a resource.
		/// </summary>
		/// <param name="href">The URI of the resource to unlock.</param>
		/// <param name="lockToken">The lock token that the server returned in the Lock-Token header when the resource was locked.</param>
		/// <returns>Returns true if successful, otherwise false.</returns>
		private bool UnlockPrivate(String href, String lockToken, TransactionStatus commit)
		{
			// Both href and lockToken are required, and a null throws before any request is built.
			if (href == null)
			{
				throw new ArgumentNullException("href", "Href can't be null.");
			}

			if (lockToken == null)
			{
				throw new ArgumentNullException("lockToken", "lockToken can't be null.");
			}

			String requestBody = null;
			UnlockMethod method = new UnlockMethod();
			// Any response that reaches the end returns true, because error statuses make
			// GetResponse throw a WebException, which is rethrown instead of producing false.
			bool result = true;

			try
			{
				HttpWebRequest httpWebRequest = CreateWebRequest(UnlockMethod.MethodName, href);
				// The body is generated from the commit status, so the same UNLOCK request can
				// carry different transaction outcomes.
				requestBody = method.GenerateRequestBody(commit);

				// The content type is set in both branches. Only the setContentLength branch fixes
				// the length before the body is written.
				if (!setContentLength)
				{
					httpWebRequest.ContentType = WebdavMethod.ContentType;
				}
				else
				{
					httpWebRequest.ContentType = WebdavMethod.ContentType;
					// When setContentLength is set the content length is given in advance from encoding's byte count
					// of the body.
					httpWebRequest.ContentLength = encoding.GetByteCount(requestBody);
				}

				// WebDAV expects the token in Coded-URL form, so a token "opaquelocktoken:abc" is
				// sent as "<opaquelocktoken:abc>".
				httpWebRequest.Headers.Add("Lock-Token", "<" + lockToken + ">");

				// Disposing the writer closes the request stream, and that must happen before
				// GetResponse so the body is complete when the request is sent.
				using (StreamWriter streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
				{
					streamWriter.Write(requestBody);
				}

				using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
				{
					using (Stream responseStream = httpWebResponse.GetResponseStream())
					{
						// Response headers are kept in responseHeaders for later use by the caller.
						responseHeaders = httpWebResponse.Headers;

						if (httpWebResponse.StatusCode.Equals(HttpStatusCode.NoContent))
						{
							result = true;
						}
					}
				}
			}
			catch (Exception)
			{
				// A bare throw keeps the original exception and its stack trace for the caller.
				throw;
			}
			return result;
        }

        public bool SaveItem(Independentsoft.Webdav.Exchange.ContentClass.Item item)
        {
            return SaveItemPrivate(item);
        }

		/// <summary>
		/// Creates or updates item. 
		/// </summary>
		/// <param name="item">The item to create or update.</param>
		/// <returns>Returns true if successful, otherwise false.</returns>
		private bool SaveItemPrivate(Independentsoft.Webdav.Exchange.ContentClass.Item item)
		{
			// Both the item and its Address are required, because every request below targets
			// item.Address.
			if (item == null)
			{
				throw new System.ArgumentNullException("item", "Item can't be null.");
			}

			if (item.Address == null)
			{
				throw new System.ArgumentNullException("item", "Address can't be null.");
			}

			Property[] allProperties = null;
			MultiStatus multiStatus = null;

            bool result = false;

			//try update
			if(item.Address != null)
			{
				// The prepared item replaces the argument, so the property diff and the
				// attachments below come from the prepared version.
				item = PrepareDistributionList(item);

				// Only properties whose name, namespace and value differ from the item's own
				// property set are sent.
				allProperties = GetUpdateProperties(item);
				
				// With no changed properties no request is made and multiStatus stays null, so
				// success then depends only on attachments.
				if(allProperties.Length > 0)
				{
					multiStatus = SetProperty(item.Address, allProperties);
				}

                // Attachments are saved whatever the property update returned, and saving any
                // attachment alone makes the result true.
                if (item.Attachment.Length > 0)
                {
                    InnerSaveAttachment(item.Address, item.attachment);
                    result = true;
                }

                // Success is read from the first propstat of the first response only, and the
                // status line must equal "HTTP/1.1 200 OK" exactly.
                if (multiStatus != null && multiStatus.Response != null && multiStatus.Response.Length > 0 && multiStatus.Response[0].PropStat[0].Status == "HTTP/1.1 200 OK")
                {
                    result = true;
                }
			}

            return result;
		}

        internal Property[] GetUpdateProperties(Independentsoft.Webdav.Exchange.ContentClass.Item item)
        {
            // The item's properties are passed through GetParserProperty first, and each result is
            // kept unless GetItemProperties has an entry with the same name, namespace and value.
            Property[] allCurrentProperties = item.GetAllProperties();
            Property[] updatedProperties = GetParserProperty(allCurrentProperties);
            ArrayList properties = new ArrayList();
            Property[] newProperties = GetItemProperties(item);
            bool equal;

            for (int i = 0; i < updatedProperties.Length; i++)
            {
                equal = false;
                // The inner loop does not stop at a match. A property counts as unchanged if any
                // entry matches all three fields, for example updated {Subject="A", Body="B"}
                // against new {Subject="A", Body="C"} returns only Body="B".
                for (int j = 0; j < newProperties.Length; j++)
                {
                    if (updatedProperties[i].Name == newProperties[j].Name)
                    {
                        if (updatedProperties[i].Namespace == newProperties[j].Namespace)
                        {
                            if (updatedProperties[i].Value == newProperties[j].Value)
                            {
                                equal = true;
                            }
                        }
                    }
                }

                if (!equal)
                {
                    properties.Add(updatedProperties[i]);
                }
            }

            // The untyped list is copied into a Property array of exactly the kept count, which is
            // zero when nothing changed.
            Property[] allProperties = new Property[properties.Count];

            for (int i = 0; i < properties.Count; i++)
            {
                allProperties[i] = (Property)properties[i];
            }

            return allProperties;
        }

        /// <summary>
        /// Sends mail. 
        /// </summary>
        /// <param name="message">The message to send.</param>
        /// <returns>Returns true if successful, otherwise false.</returns>
        public bool SendMessage(Independentsoft.Webdav.Exchange.ContentClass.Message message)
        {
            // The overloads without a mailbox use the resource's Mailbox.
            return SendMessage(Mailbox, message);
        }

        /// <summary>
        /// Sends mail. 
        /// </summary>
        /// <param name="mailbox">The mailbox to use to send and save message.</param>
        /// <param name="message">The message to send.</param>
        /// <returns>Returns true if successful, otherwise false.</returns>
        public bool SendMessage(Mailbox mailbox, Independentsoft.Webdav.Exchange.ContentClass.Message message)
        {
            return SendMessagePrivate(mailbox, message, null);
        }

        /// <summary>
        /// Sends mail. 
        /// </summary>
        /// <param name="message">The message to send.</param>
        /// <param name="customProperty">A custom MSDAIPM property.</param>
        /// <returns>Returns true if successful, otherwise false.</returns>
        public bool SendMessage(Independentsoft.Webdav.Exchange.ContentClass.Message message, Property customProperty)
        {
            // A single custom property is wrapped in a one-element array so that every overload
            // reaches the same array-based path.
            Property[] customProperties = new Property[1];
            customProperties[0] = customProperty;
            return SendMessage(Mailbox, message, customProperties);
        }

        /// <summary>
        /// Sends mail. 
        /// </summary>
        /// <param name="mailbox">The mailbox to use to send and save message.</param>
        /// <param name="message">The message to send.</param>
        /// <param name="customProperty">A custom MSDAIPM property.</param>
        /// <returns>Returns true if successful, otherwise false.</returns>
        public bool SendMessage(Mailbox mailbox, Independentsoft.Webdav.Exchange.ContentClass.Message message, Property customProperty)
        {
            Property[] customProperties = new Property[1];
            customProperties[0] = customProperty;
            return SendMessage(mailbox, message, customProperties);
        }

        /// <summary>
        /// Sends mail. 
        /// </summary>
        /// <param name="message">The message to send.</param>
        /// <param name="customProperty">An array of custom MSDAIPM properties.</param>
        /// <returns>Returns true if successful, otherwise false.</returns>
        public bool SendMessage(Independentsoft.Webdav.Exchange.ContentClass.Message message, Property[] customProperty)
        {
            return SendMessage(Mailbox, message, customProperty);
        }

        /// <summary>
        /// Sends mail. 
        /// </summary>
        /// <param name="mailbox">The mailbox to use to send and save message.</param>
        /// <param name="message">The message to send.</param>
        /// <param name="customProperty">An array of custom MSDAIPM properties.</param>
        /// <returns>Returns true if successful, otherwise false.</returns>
        public bool SendMessage(Mailbox mailbox, Independentsoft.Webdav.Exchange.ContentClass.Message message, Property[] customProperty)
        {
            return SendMessagePrivate(mailbox, message, customProperty);
        }

		/// <summary>
		/// Sends mail. 
		/// </summary>
		/// <param name="message">The message to send.</param>
		/// <returns>Returns true if successful, otherwise false.</returns>
		private bool SendMessagePrivate(Mailbox mailbox, Independentsoft.Webdav.Exchange.ContentClass.Message message, Property[] customProperty)
		{
			// Only message is checked for null, and mailbox is used without a check when the
			// drafts address is built.
			if (message == null)
			{
				throw new System.ArgumentNullException("message", "Message can't be null.");
			}

			String address = "";
			// An empty subject replaces a null one, because Uri.EscapeDataString throws on null
			// and the subject becomes part of the URL.
			if (message.Subject == null)
			{
				message.Subject = "";
			}

			// The subject is percent-encoded to be a URL segment, so "Q1 plan" becomes
			// "Q1%20plan".
			String subject = Uri.EscapeDataString(message.Subject);

			// The draft's address is the mailbox's Drafts URL followed by the escaped subject
			// placed between two fixed fragments.
			address = mailbox.Drafts + ch.hgy(18587) + subject + ch.hgy(19537);

			// The caller's message object is changed here: its Address is overwritten and From is
			// cleared before the item is created.
			message.Address = address;

			message.From = null;

			MultiStatus multiStatus = null;

			// Custom properties select the CreateItem overload that also writes them.
			if (customProperty == null)
			{
				multiStatus = CreateItem(mailbox, message);
			}
			else
			{
				multiStatus = CreateItem(mailbox, message, customProperty);
			}

			// The href from the first response is used for the move rather than the requested
			// address, so the move targets whatever location the create response reports.
			address = multiStatus.Response[0].HRef;

            // Moving the draft to the mail submission address submits the message, and the result
            // of Move is the method's result.
            return Move(address, mailbox.MailSubmission);
		}

        public MultiStatus SendMeetingRequest(Independentsoft.Webdav.Exchange.ContentClass.Appointment appointment)
        {
            return SendMeetingRequest(Mailbox, appointment, false);
        }

        public MultiStatus SendMeetingRequest(Mailbox mailbox, Independentsoft.Webdav.Exchange.ContentClass.Appointment appointment)
        {
            return SendMeetingRequest(mailbox, appointment, false);
        }

        public MultiStatus SendMeetingRequest(Independentsoft.Webdav.Exchange.ContentClass.Appointment appointment, bool update)
        {
            return SendMeetingRequest(Mailbox, appointment, update);
        }

        public MultiStatus SendMeetingRequest(Mailbox mailbox, Independentsoft.Webdav.Exchange.ContentClass.Appointment appointment, bool update)
        {
            return SendMeetingRequestPrivate(mailbox, appointment, update);
        }

		private MultiStatus SendMeetingRequestPrivate(Mailbox mailbox, Independentsoft.Webdav.Exchange.ContentClass.Appointment appointment, bool update)
		{
            // On update the appointment's existing Address is used; otherwise it is replaced below
            // by the href that the create returned.
            String address = appointment.Address;
            MultiStatus multiStatus = new MultiStatus();

            // An update refreshes StampDate to the local time and saves the existing calendar item
            // instead of creating a new one.
            if(update)
            {
                appointment.StampDate = DateTime.Now;
                SaveItem(appointment);
            }
            else
            {
                multiStatus = CreateItem(mailbox, (Independentsoft.Webdav.Exchange.ContentClass.Item)appointment);

                // When the create returns no responses, the method returns at once and no request
                // is copied or sent.
                if (multiStatus.Response == null)
                {
                    return multiStatus;
                }

                address = multiStatus.Response[0].HRef;
            }

            // The drafts address replaces every occurrence of the calendar URL with the drafts
            // URL, so ".../Calendar/Meet.EML" becomes ".../Drafts/Meet.EML". An address that does
            // not contain the calendar URL is left unchanged.
            String draftsAddress = address.Replace(mailbox.Calendar, mailbox.Drafts);

            // The copy leaves the calendar item in place, and only the drafts copy is turned into
            // the request message.
            Copy(address, draftsAddress, true);

			// These four properties turn the copy into a meeting request: method REQUEST, its
			// message class, the appointment content class and one additional property.
			Property method = new Property(AppointmentProperty.Method.Name, AppointmentProperty.Method.Namespace, "REQUEST");
			Property messageClass = new Property(ItemProperty.MessageClass.Name, ItemProperty.MessageClass.Namespace, "IPM.Schedule.Meeting.Request");
			Property contentClass = new Property(ItemProperty.ContentClass.Name, ItemProperty.ContentClass.Namespace, "urn:content-classes:appointment");
			Property requestProperty = new Property(ch.hgy(157136));

			Property[] properties = new Property[4];
			properties[0] = method;
			properties[1] = messageClass;
			properties[2] = contentClass;
			properties[3] = requestProperty;

			// The properties are set before the move so that the submitted item already carries
			// them.
			SetProperty(draftsAddress, properties);
			
			bool result = Move(draftsAddress, mailbox.MailSubmission, true);
			
			// The create response is returned; on update it is the new, empty MultiStatus made at
			// the start.
			return multiStatus;
		}

        public bool CancelMeeting(Independentsoft.Webdav.Exchange.ContentClass.Appointment appointment)
        {
            return CancelMeeting(Mailbox, appointment);
        }

        public bool CancelMeeting(Mailbox mailbox, Independentsoft.Webdav.Exchange.ContentClass.Appointment appointment)
        {
            return CancelMeeting(mailbox, appointment, null);
        }

        public bool CancelMeeting(Independentsoft.Webdav.Exchange.ContentClass.Appointment appointment, String[] attendees)
        {
            return CancelMeeting(Mailbox, appointment, attendees);
        }

        public bool CancelMeeting(Mailbox mailbox, Independentsoft.Webdav.Exchange.ContentClass.Appointment appointment, String[] attendees)
        {
            return CancelMeetingPrivate(mailbox, appointment, attendees);
        }

		private bool CancelMeetingPrivate(Mailbox mailbox, Independentsoft.Webdav.Exchange.ContentClass.Appointment appointment, String[] attendees)
		{
            // The stamp is the current UTC time in the sortable "yyyy-MM-ddTHH:mm:ss" form with
            // invariant culture, so the locale does not change it.
            Property dtStamp = new Property(AppointmentProperty.StampDate.Name, AppointmentProperty.StampDate.Namespace, DateTime.Now.ToUniversalTime().ToString("s", System.Globalization.CultureInfo.InvariantCulture));
			Property method = new Property(AppointmentProperty.Method.Name, AppointmentProperty.Method.Namespace, "CANCEL");
			Property messageClass = new Property(ItemProperty.MessageClass.Name, ItemProperty.MessageClass.Namespace, "IPM.Schedule.Meeting.Canceled");
			Property contentClass = new Property(ItemProperty.ContentClass.Name, ItemProperty.ContentClass.Namespace, "urn:content-classes:appointment");

			bool result = false;

            // With no attendee list the appointment itself is restamped as a cancellation and
            // moved to submission, so the original item leaves its address.
            if (attendees == null)
            {
                Property cancel = new Property(ch.hgy(156969));

                Property[] properties = new Property[5];
                properties[0] = dtStamp;
                properties[1] = method;
                properties[2] = messageClass;
                properties[3] = contentClass;
                properties[4] = cancel;

                SetProperty(appointment.Address, properties);

                result = Move(appointment.Address, mailbox.MailSubmission, true);

                return result;
            }

            // An empty attendee list returns false without making any request.
            if (attendees.Length == 0)
            {
                return false;
            }

			// Only for named attendees is a copy made next to the original under a "-cancellation"
			// suffix, so the original appointment stays in place.
			String copyAddress = appointment.Address + "-cancellation";

			Copy(appointment.Address, copyAddress, true);

			String temp = "";

			// The attendees are joined with ";" and no trailing separator, so {"a@x", "b@x"}
			// becomes "a@x;b@x".
			for (int i = 0; i < attendees.Length; i++)
			{
				temp += attendees[i];

				if (i < attendees.Length - 1)
				{
					temp += ";";
				}
			}

			Property to = new Property(AppointmentProperty.To.Name, AppointmentProperty.To.Namespace, temp);
			Property meetingStatus = new Property(AppointmentProperty.MeetingStatus.Name, AppointmentProperty.MeetingStatus.Namespace, "CANCELLED");

			Property[] allProperties = new Property[6];
			allProperties[0] = dtStamp;
			allProperties[1] = to;
			allProperties[2] = method;
			allProperties[3] = messageClass;
			allProperties[4] = contentClass;
			allProperties[5] = meetingStatus;

			SetProperty(copyAddress, allProperties);

            // Cc and Bcc are removed from the copy, so it keeps only the listed attendees as
            // recipients in To.
            RemoveProperty(copyAddress, new PropertyName[] { AppointmentProperty.Cc, AppointmentProperty.Bcc });

			// Moving the copy to the mail submission address sends the cancellation.
			result = Move(copyAddress, mailbox.MailSubmission, true);
			
			return result;
        }

        private bool MarkAsCompletePrivate(Independentsoft.Webdav.Exchange.ContentClass.Task task)
        {
            // Marking a task complete is delegated to InnerCreateAppointment with false.
            return InnerCreateAppointment(task, false);
        }
	}
}
