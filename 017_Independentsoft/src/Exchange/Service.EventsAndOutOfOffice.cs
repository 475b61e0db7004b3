using System;
using System.IO;
using System.Collections.Generic;
using System.Net;
using System.Xml;
using System.Text;



namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents the class providing access to Exchange Web Services operations.
	/// </summary>
	public partial class Service
	{
		/// <summary>
		/// Returns the FreeBusy information for a mailboxes list.
		/// </summary>
		/// <param name="mailboxes">Represents list of a user that access to. This value is required.</param>
		/// <param name="timeZone">Represents the time zone that is used with FreeBusy information. If the time zone is not specified, the current time zone is used. This value is optional.</param>
		/// <param name="freeBusyViewOptions">Represents a value about the FreeBusy view to be used. If free busy view options is spcified the response contains FreeBusy view and FreeBusy information of a user. Otherwise contains only FreeBusy a mailbox information.</param>
		/// <param name="suggestionsViewOptions">Represents a value about the Suggestions view to be used. If suggestions view options is specified the response contains availability suggestions.</param>
		/// <returns>Returns FreeBusy information for a mailboxes list.</returns>
		private AvailabilityResponse InternalGetUserAvailability(IList<MailboxData> mailboxes, SerializableTimeZone timeZone, FreeBusyViewOptions freeBusyViewOptions, SuggestionsViewOptions suggestionsViewOptions)
		{
			if (mailboxes == null)
			{
				throw new ArgumentNullException("mailboxes");
			}

			// The request is built by string concatenation, so elements appear in the order they
			// are appended. The order is time zone, MailboxDataArray, free/busy options, then
			// suggestions options. Keep this order when adding elements.
			string requestXml = "<m:GetUserAvailabilityRequest xmlns=\"http://schemas.microsoft.com/exchange/services/2006/types\" xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\">";

			if (timeZone != null)
			{
				requestXml += timeZone.ToXml();
			}

			requestXml += "<MailboxDataArray>";
			
			// Each mailbox contributes its ToString() output as XML. An empty list still sends an
			// empty MailboxDataArray element.
			for(int i = 0; i < mailboxes.Count; i++)
			{
				 requestXml += mailboxes[i].ToString();
			}

			requestXml += "</MailboxDataArray>";

			if (freeBusyViewOptions != null)
			{
				requestXml += freeBusyViewOptions.ToXml();
			}

			if (suggestionsViewOptions != null)
			{
				requestXml += suggestionsViewOptions.ToXml();
			}

			requestXml += "</m:GetUserAvailabilityRequest>";

			AvailabilityResponse response = null;
			string messageXml = null;
			string messageResponseCode = null;
			ServerVersionInfo serverVersionInfo = null;

			try
			{
				// The HTTP response and its stream are disposed before the result is inspected.
				// The response object must therefore be fully read in its constructor.
				using (HttpWebResponse httpWebResponse = Invoke(requestXml))
				{
					using (Stream responseStream = httpWebResponse.GetResponseStream())
					{
						response = new AvailabilityResponse(responseStream);
					}
				}
			}
			catch (WebException webException)
			{
				throw ParseWebException(webException, requestXml);
			}
			catch (Exception)
			{
				throw;
			}

			// An error is raised here only when exactly one free/busy result came back and it
			// failed. With several mailboxes, a failure for one mailbox does not throw; it stays
			// in FreeBusyResponses for the caller to inspect.
			if (response.FreeBusyResponses.Count == 1 && response.FreeBusyResponses[0].ResponseClass == ResponseClass.Error)
			{
				// Server-side errors become ServiceRequestException carrying the response code,
				// message, both XML payloads and the server version.
				string responseCode = ResponseCodeMessages.GetErrorMessage(response.FreeBusyResponses[0].ResponseCode);
				messageXml = response.FreeBusyResponses[0].XmlMessage;
				messageResponseCode = response.FreeBusyResponses[0].Message;
				serverVersionInfo = response.ServerVersionInfo;

				throw new ServiceRequestException(responseCode, messageResponseCode, messageXml, requestXml, serverVersionInfo);
			}
			else if(response.FreeBusyResponses.Count == 0 && response.SuggestionsResponse != null && response.SuggestionsResponse.ResponseClass == ResponseClass.Error)
			{
				string responseCode = ResponseCodeMessages.GetErrorMessage(response.SuggestionsResponse.ResponseCode);
				messageXml = response.SuggestionsResponse.XmlMessage;
				messageResponseCode = response.SuggestionsResponse.Message;
				serverVersionInfo = response.SuggestionsResponse.ServerVersionInfo;

				throw new ServiceRequestException(responseCode, messageResponseCode, messageXml, requestXml, serverVersionInfo);
			}

			return response;
		}


		/// <summary>
		/// Returns the out of office information for a user.
		/// </summary>
		/// <param name="emailAddress">Represents email address of a user that access to. This value is required.</param>
		/// <returns>Returns the out of office information for a user.</returns>
		public OutOfOfficeResponse GetOutOfOffice(String emailAddress)
		{
			EmailAddress email = new EmailAddress(emailAddress);
			return GetOutOfOffice(email);
		}

		/// <summary>
		/// Returns the out of office information for a user.
		/// </summary>
		/// <param name="emailAddress">Represents email address of a user that access to. This value is required.</param>
		/// <returns>Returns the out of office information for a user.</returns>
		public OutOfOfficeResponse GetOutOfOffice(EmailAddress emailAddress)
        {
            return InternalGetOutOfOffice(emailAddress);
        }

		/// <summary>
		/// Returns the out of office information for a user.
		/// </summary>
		/// <param name="emailAddress">Represents email address of a user that access to. This value is required.</param>
		/// <returns>Returns the out of office information for a user.</returns>
		private OutOfOfficeResponse InternalGetOutOfOffice(EmailAddress emailAddress)
		{
			if(emailAddress == null)
			{
				throw new ArgumentNullException("emailAddress");
			}

			// The mail tip requested is fixed to OutOfOffice. The address is written in the types
			// namespace inside SendingAs.
			string requestXml = "<m:GetMailTipsRequest xmlns=\"http://schemas.microsoft.com/exchange/services/2006/types\" xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\"><SendingAs>" + emailAddress.ToXml("http://schemas.microsoft.com/exchange/services/2006/types");
			requestXml = requestXml + "</SendingAs><MailTipsRequested>OutOfOffice</MailTipsRequested></m:GetMailTipsRequest>";

			OutOfOfficeResponse response = null;
				
			try
			{
				using (HttpWebResponse httpWebResponse = Invoke(requestXml))
				{
					using(Stream responseStream = httpWebResponse.GetResponseStream())
					{				
						response = new OutOfOfficeResponse(responseStream);
					}
				}
			}
			catch (WebException webException)
			{
				throw ParseWebException(webException, requestXml);
			}
			catch (Exception)
			{
				throw;
			}
				
			// A response the server marks as Error is turned into an exception, so a returned
			// value never has ResponseClass.Error.
			if(response.ResponseClass == ResponseClass.Error)
			{
				string responseCode = ResponseCodeMessages.GetErrorMessage(response.ResponseCode);
				string messageXml = response.XmlMessage;
				string messageResponseCode = response.Message;
				ServerVersionInfo serverVersionInfo = response.ServerVersionInfo;
						
				throw new ServiceRequestException(responseCode, messageResponseCode, messageXml, requestXml, serverVersionInfo);
			}

            return response;
		}

		/// <summary>
		/// Sets the out of office information for a user.
		/// </summary>
		/// <param name="outOfOffice">Represents out of office information. This value is required.</param>
		/// <param name="emailAddress">Represents email address of a user that access to. This value is required.</param>
		/// <returns>Returns the result of execution.</returns>
		public Response SetOutOfOffice(OutOfOffice outOfOffice, String emailAddress)
        {
            EmailAddress email = new EmailAddress(emailAddress);
            return SetOutOfOffice(outOfOffice, email);
        }

        /// <summary>
        /// Sets the out of office information for a user.
        /// </summary>
        /// <param name="outOfOffice">Represents out of office information. This value is required.</param>
        /// <param name="emailAddress">Represents email address of a user that access to. This value is required.</param>
        /// <returns>Returns the result of execution.</returns>
        public Response SetOutOfOffice(OutOfOffice outOfOffice, EmailAddress emailAddress)
		{
            return InternalSetOutOfOffice(outOfOffice, emailAddress);
		}

        /// <summary>
        /// Sets the out of office information for a user.
        /// </summary>
        /// <param name="outOfOffice">Represents out of office information. This value is required.</param>
        /// <param name="emailAddress">Represents email address of a user that access to. This value is required.</param>
        /// <returns>Returns the result of execution.</returns>
        private Response InternalSetOutOfOffice(OutOfOffice outOfOffice, EmailAddress emailAddress)
		{
			if(outOfOffice == null)
			{
				throw new ArgumentNullException("outOfOffice");
			}

			if(emailAddress == null)
			{
				throw new ArgumentNullException("emailAddress");
			}

			// The messages namespace uses the exm prefix here, not m as elsewhere. The xsi
			// namespace is declared on the root so nested content can use it.
			string requestXml = "<exm:SetUserOofSettingsRequest xmlns=\"http://schemas.microsoft.com/exchange/services/2006/types\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"";
			requestXml += " xmlns:exm=\"http://schemas.microsoft.com/exchange/services/2006/messages\">";
			// Out-of-office settings are written before the mailbox address.
			requestXml += outOfOffice.ToXml();
			requestXml += emailAddress.ToXml("http://schemas.microsoft.com/exchange/services/2006/types");
			requestXml += "</exm:SetUserOofSettingsRequest>";
				
			Response response = null;
			
			string messageXml = null;
			string messageResponseCode = null;
			ServerVersionInfo serverVersionInfo = null;
			
			try
			{
				using (HttpWebResponse httpWebResponse = Invoke(requestXml))
				{
					using(Stream responseStream = httpWebResponse.GetResponseStream())
					{				
						// Only the first parsed response is used. Any further entries in the
						// collection are ignored.
						IList<Response> responseList = ParseResponses(responseStream, "SetUserOofSettingsResponse");
						response = responseList[0];
					}
				}
			}
			catch (WebException webException)
			{
				throw ParseWebException(webException, requestXml);
			}
			catch (Exception)
			{
				throw;
			}
				
			if(response.ResponseClass == ResponseClass.Error)
			{
				string responseCode = ResponseCodeMessages.GetErrorMessage(response.ResponseCode);
				messageXml = response.XmlMessage;
				messageResponseCode = response.Message;
				serverVersionInfo = response.ServerVersionInfo;
						
				throw new ServiceRequestException(responseCode, messageResponseCode, messageXml, requestXml, serverVersionInfo);
			}

            return response;
		}

		/// <summary>
		/// Parse stream data.
		/// </summary>
		/// <param name="buffer">Parse data. This value is required.</param>
		/// <returns>Returns a value that represents parsed data.</returns>
		public SendNotificationResponse ParseSendNotificationResponse(Byte[] buffer)
		{
			if (buffer == null)
			{
				throw new ArgumentNullException("buffer");
			}

			SendNotificationResponse sendNotificationResponse = null;

			// The whole buffer is decoded as text so the XML start can be found by character
			// index.
			string utf8String = encoding.GetString(buffer, 0, buffer.Length);

			// Parsing begins 4 characters past the first "<?". If no "<?" is present, IndexOf
			// returns -1 and parsing begins at index 3.
			int bufferBeginIndex = utf8String.IndexOf("<?");

			string temp = utf8String.Substring(bufferBeginIndex + 4);

			// Ten characters or fewer after the cut are treated as no payload, and the method
			// returns null.
			if (temp != null && temp.Length > 10)
			{
				// The text is re-encoded with the same encoding that decoded it, so the reader
				// sees the bytes from the cut point onward.
				Byte[] tempBuffer = encoding.GetBytes(temp);

				MemoryStream memoryStream = new MemoryStream(tempBuffer);

				XmlTextReader reader = new XmlTextReader(memoryStream);
				// Setting XmlResolver to null stops the reader from resolving external resources
				// such as DTDs.
				reader.XmlResolver = null;

				// Every matching SendNotificationResult element is parsed. If several occur, the
				// last one wins. If none occur, the result is null.
				while (reader.Read())
				{
					if (reader.IsStartElement() && reader.LocalName == "SendNotificationResult" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/messages")
					{
						sendNotificationResponse = new SendNotificationResponse(reader);
					}
				}
			}

			return sendNotificationResponse;
		}

		/// <summary>
		/// Get events from the specific subsciption and watermark.
		/// </summary>
		/// <param name="subscribeResponse">Represents a result of subscription. This value is required.</param>
		/// <returns>Returns a value that represents events.</returns>
		public GetEventsResponse GetEvents(SubscribeResponse subscribeResponse)
		{
			if (subscribeResponse == null)
			{
				throw new ArgumentNullException("subscribeResponse");
			}

			// The subscription ID and watermark are taken from the Subscribe result, so this
			// overload starts from the subscription's initial watermark.
			return GetEvents(subscribeResponse.SubscriptionId, subscribeResponse.Watermark);
		}


		/// <summary>
		/// Get events from the specific subsciption and watermark.
		/// </summary>
		/// <param name="subscriptionId">Represents subscription ID. This value is is required.</param>
		/// <param name="watermark">A watermark that specifies the status of the subscription. This value is is required.</param>
		/// <returns>Returns a value that represents events.</returns>
		public GetEventsResponse GetEvents(String subscriptionId, String watermark)
		{
            return InternalGetEvents(subscriptionId, watermark);
		}

		/// <summary>
		/// Get events from the specific subsciption and watermark.
		/// </summary>
		/// <param name="subscriptionId">Represents subscription ID. This value is is required.</param>
		/// <param name="watermark">A watermark that specifies the status of the subscription. This value is is required.</param>
		/// <returns>Returns a value that represents events.</returns>
		private GetEventsResponse InternalGetEvents(String subscriptionId, String watermark)
		{
			if (subscriptionId == null)
			{
				throw new ArgumentNullException("subscriptionId");
			}

			if (watermark == null)
			{
				throw new ArgumentNullException("watermark");
			}

			// Both values are escaped before being embedded in the XML text.
			string requestXml = "<m:GetStreamingEvents xmlns=\"http://schemas.microsoft.com/exchange/services/2006/types\" xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\">" + "<m:SubscriptionId>" + Util.EscapeXml(subscriptionId) + "</m:SubscriptionId>" + "<m:Watermark>" + Util.EscapeXml(watermark) + "</m:Watermark>" + "<ConnectionTimeout>" + "30" + "</ConnectionTimeout></m:GetStreamingEvents>";

			GetEventsResponse response = null;

			try
			{

				using (HttpWebResponse httpWebResponse = Invoke(requestXml))
				{
					using (Stream responseStream = httpWebResponse.GetResponseStream())
					{
						response = new GetEventsResponse(responseStream);
					}
				}			
			}
			catch (WebException webException)
			{
				throw ParseWebException(webException, requestXml);
			}
			catch (Exception)
			{
				throw;
			}


			if (response.ResponseClass == ResponseClass.Error)
			{
				string responseCode = ResponseCodeMessages.GetErrorMessage(response.ResponseCode);
				string messageXml = response.XmlMessage;
				string messageResponseCode = response.Message;
				ServerVersionInfo serverVersionInfo = response.ServerVersionInfo;

				throw new ServiceRequestException(responseCode, messageResponseCode, messageXml, requestXml, serverVersionInfo);
			}

			return response;
		}

		/// <summary>
		/// This method returns response stream from service, every event will be added to the stream. Use ParseSendNotificationResponse() for each buffer of the stream.
		/// </summary>
		/// <param name="subscriptionIds">Represents IDs that specify one or more subscriptions to read. This value is required.</param>
		/// <returns>Returns response stream with events from service. Use ParseSendNotificationResponse() for each buffer of the stream.</returns>
		public Stream GetStreamingEvents(String subscriptionIds)
		{	
			// The default connection timeout is 30.
			return GetStreamingEvents(subscriptionIds, 30);
		}

		/// <summary>
		/// This method returns response stream from service, every event will be added to the stream. Use ParseSendNotificationResponse() for each buffer of the stream.
		/// </summary>
		/// <param name="subscriptionIds">Represents IDs that specify one or more subscriptions to read. This value is required.</param>
		/// <param name="connectionTimeout">This value represents connection timeout. You can set connection timeout from 1 to 30. If no value is specified, the default value 30 minutes is used.</param>
		/// <returns>Returns response stream with events from service. Use ParseSendNotificationResponse() for each buffer of the stream.</returns>
		public Stream GetStreamingEvents(String subscriptionIds, int connectionTimeout)
		{
			// A single ID is wrapped in a one-element list so that all overloads share one code
			// path.
			IList<String> ids = new List<String>();
			ids.Add(subscriptionIds);
			return GetStreamingEvents(ids, connectionTimeout);
		}

		/// <summary>
		/// This method returns response stream from service, every event will be added to the stream. Use ParseSendNotificationResponse() for each buffer of the stream.
		/// </summary>
		/// <param name="subscriptionIds">Represents IDs that specify one or more subscriptions to read. This value is required.</param>
		/// <returns>Returns response stream with events from service. Use ParseSendNotificationResponse() for each buffer of the stream.</returns>
		public Stream GetStreamingEvents(IList<String> subscriptionIds)
		{
			return GetStreamingEvents(subscriptionIds, 30);
		}

		/// <summary>
		/// This method returns response stream from service, every event will be added to the stream. Use ParseSendNotificationResponse() for each buffer of the stream.
		/// </summary>
		/// <param name="subscriptionIds">Represents IDs that specify one or more subscriptions to read. This value is required.</param>
		/// <param name="connectionTimeout">This value represents connection timeout. You can set connection timeout from 1 to 30. If no value is specified, the default value 30 minutes is used.</param>
		/// <returns>Returns response stream with events from service. Use ParseSendNotificationResponse() for each buffer of the stream.</returns>
		public Stream GetStreamingEvents(IList<String> subscriptionIds, int connectionTimeout)
		{
            return InternalGetStreamingEvents(subscriptionIds, connectionTimeout);
		}

		/// <summary>
		/// This method returns response stream from service, every event will be added to the stream. Use ParseSendNotificationResponse() for each buffer of the stream.
		/// </summary>
		/// <param name="subscriptionIds">Represents IDs that specify one or more subscriptions to read. This value is required.</param>
		/// <param name="connectionTimeout">This value represents connection timeout. You can set connection timeout from 1 to 30. If no value is specified, the default value 30 minutes is used.</param>
		/// <returns>Returns response stream with events from service. Use ParseSendNotificationResponse() for each buffer of the stream.</returns>
		private Stream InternalGetStreamingEvents(IList<String> subscriptionIds, int connectionTimeout)
		{
			if (subscriptionIds == null)
			{
				throw new ArgumentNullException("subscriptionIds");
			}

			// The timeout is clamped to the range 1 to 30, and out-of-range values fall back to
			// 30. For example, 10 stays 10, 45 becomes 30, and 0 or -5 become 30 rather than 1.
			int timeout = connectionTimeout;

			if (timeout > 30)
			{
				timeout = 30;
			}

			if (timeout < 1)
			{
				timeout = 30;
			}

			string requestXml = "<m:GetStreamingEvents xmlns=\"http://schemas.microsoft.com/exchange/services/2006/types\" xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\"><m:SubscriptionIds>";

			// Each subscription ID is escaped and emitted as its own SubscriptionId element. An
			// empty list sends an empty SubscriptionIds element.
			for (int i = 0; i < subscriptionIds.Count; i++) 
			{
				requestXml += "<SubscriptionId>" + Util.EscapeXml(subscriptionIds[i]) + "</SubscriptionId>";
			}

			requestXml += "</m:SubscriptionIds><ConnectionTimeout>" + timeout + "</ConnectionTimeout></m:GetStreamingEvents>";

			try
			{

				// The HTTP response is deliberately not disposed here, because the returned stream
				// must stay open while events arrive. The caller owns the stream and must close it
				// to release the connection.
				HttpWebResponse httpWebResponse = Invoke(requestXml);

				// No ResponseClass check is made. Errors reported inside the stream reach the
				// caller only through parsing each buffer.
				return httpWebResponse.GetResponseStream();
			}
			catch (WebException webException)
			{
				throw ParseWebException(webException, requestXml);
			}
			catch (Exception)
			{
				throw;
			}
		}

		/// <summary>
		/// Unsubscribes a client from receiving events from the server through either a pull or push subscription.
		/// </summary>
		/// <param name="subscriptionId">Represents subscription ID. This value is required.</param>
		/// <returns>Returns result of the unsubscribing.</returns>
		public Response Unsubscribe(String subscriptionId)
		{
            return InternalUnsubscribe(subscriptionId);
		}

		/// <summary>
		/// Unsubscribes a client from receiving events from the server through either a pull or push subscription.
		/// </summary>
		/// <param name="subscriptionId">Represents subscription ID. This value is required.</param>
		/// <returns>Returns result of the unsubscribing.</returns>
		private Response InternalUnsubscribe(String subscriptionId)
		{
			if (subscriptionId == null)
			{
				throw new ArgumentNullException("subscriptionId");
			}

			// The subscription ID is escaped before being embedded.
			string requestXml = "<m:Unsubscribe xmlns=\"http://schemas.microsoft.com/exchange/services/2006/types\" xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\">" + "<m:SubscriptionId>" + Util.EscapeXml(subscriptionId) + "</m:SubscriptionId></m:Unsubscribe>";
						
			Response response = null;

            string messageXml = null;
            string messageResponseCode = null;
            ServerVersionInfo serverVersionInfo = null;

            try
			{
				using (HttpWebResponse httpWebResponse = Invoke(requestXml))
				{
					using (Stream responseStream = httpWebResponse.GetResponseStream())
					{
						// Only the first UnsubscribeResponse entry is examined.
						IList<Response> responseList = ParseResponses(responseStream, "UnsubscribeResponse");
						response = responseList[0];
					}
				}
			}
			catch (WebException webException)
			{
				throw ParseWebException(webException, requestXml);
			}
			catch (Exception)
			{
				throw;
			}


			// A server-reported error is thrown as ServiceRequestException, so a returned response
			// never has ResponseClass.Error.
			if (response.ResponseClass == ResponseClass.Error)
			{
				string responseCode = ResponseCodeMessages.GetErrorMessage(response.ResponseCode);
                messageXml = response.XmlMessage;
                messageResponseCode = response.Message;
                serverVersionInfo = response.ServerVersionInfo;

				throw new ServiceRequestException(responseCode, messageResponseCode, messageXml, requestXml, serverVersionInfo);
			}

            return response;
		}

		/// <summary>
		/// Subscribes a client to receive events from the server through either a pull or push mechanism.
		/// </summary>
		/// <param name="subscription">Represents subscription to subscribe. This value is required.</param>
		/// <returns>Returns items which were specified by a subscription.</returns>
		public SubscribeResponse Subscribe(Subscription subscription)
		{
            return subscribe(subscription);
		}
	}
}
