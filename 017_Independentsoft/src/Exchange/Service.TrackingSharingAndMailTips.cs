using System;
using System.Web;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.Authentication;
using System.Net.Security;
using Independentsoft.Webdav;
using Independentsoft.Exchange;
using Independentsoft.Exchange.Autodiscover;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// The EWS service.
	/// </summary>
    public partial class Service
	{
        /// <summary>
        /// Each optional element is appended only when its argument is non-null, in this fixed
        /// order. Reordering the appends changes the element sequence the server receives.
        /// </summary>
        private FindMessageTrackingReportResponse FindMessageTrackingReport_(MessageTrackingScope scope, string reportTemplateName, Mailbox senderFilter, Mailbox recipientFilter, Mailbox messageID, string subject, DateTime startDate, DateTime endDate, string aggregationInterval, Mailbox subjectContains, string diagnosticsLevel)
		{
			string requestString = "<m:FindMessageTrackingReport>";

            // The scope is always sent; there is no way to omit it.
            requestString += "<m:MessageTrackingReportScope>" + EnumUtil.ToString(scope) + "</m:MessageTrackingReportScope>";

			if(reportTemplateName != null)
			{
                // Free-text values are HTML-encoded so that characters such as < or & in them
                // cannot end or corrupt the surrounding XML element.
                requestString += "<m:ReportTemplateName>" + HttpUtility.HtmlEncode(reportTemplateName) + "</m:ReportTemplateName>";
			}

			if(senderFilter != null)
			{
                requestString += senderFilter.ToXml("m:SenderFilter");
			}

			if(recipientFilter != null)
			{
				requestString += recipientFilter.ToXml("m:RecipientFilter");
			}

			if(messageID != null)
			{
				requestString += messageID.ToXml("m:MessageId");
			}

			if(subject != null)
			{
                requestString += "<m:Subject>" + HttpUtility.HtmlEncode(subject) + "</m:Subject>";
			}

			// A DateTime left at its default (DateTime.MinValue) means no start date, so the
			// StartDate element is omitted rather than sent as year 0001. Any later value is
			// written.
			if(startDate.CompareTo(DateTime.MinValue) > 0)
			{
                // A local value is converted to UTC; any other value is written as it stands,
                // and the trailing Z is copied literally. For example, 9:05 in the morning UTC
                // becomes "T09:05:00Z".
                requestString += "<m:StartDate>" + (startDate.Kind == DateTimeKind.Local ? startDate.ToUniversalTime() : startDate).ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "</m:StartDate>";
			}

			// As with the start date, DateTime.MinValue means no end date and suppresses the
			// element.
			if(endDate.CompareTo(DateTime.MinValue) > 0)
			{
                requestString += "<m:EndDate>" + (endDate.Kind == DateTimeKind.Local ? endDate.ToUniversalTime() : endDate).ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture) + "</m:EndDate>";
			}

			if(aggregationInterval != null)
			{
                requestString += "<m:AggregationInterval>" + HttpUtility.HtmlEncode(aggregationInterval) + "</m:AggregationInterval>";
			}

			if(subjectContains != null)
			{
				requestString += subjectContains.ToXml("m:SubjectContains");
			}

			if(diagnosticsLevel != null)
			{
                requestString += "<m:DiagnosticsLevel>" + HttpUtility.HtmlEncode(diagnosticsLevel) + "</m:DiagnosticsLevel>";
			}

            requestString += "</m:FindMessageTrackingReport>";

			HttpWebResponse webResponse = null;
			Stream stream = null;

            try
			{
				webResponse = Invoke(requestString);
                stream = webResponse.GetResponseStream();
                FindMessageTrackingReportResponse response = new FindMessageTrackingReportResponse(stream);

				// A reply that parses but reports ResponseClass.Error still becomes an exception.
				// This method therefore only returns successful responses.
				if (response.ResponseClass == Independentsoft.Exchange.ResponseClass.Error)
				{
					throw new ServiceRequestException(ResponseCodeMessages.GetErrorMessage(response.ResponseCode), response.Message, response.XmlMessage, requestString, response.ServerVersionInfo);
				}

                return response;
			}
			catch(WebException e)
			{
				throw ParseWebException(e, requestString);
			}
			catch (Exception)
			{
				throw;
			}
            finally
			{
				if (stream != null)
				{
					stream.Dispose();
				}

				if (webResponse != null)
				{
                    webResponse.Dispose();
				}
			}	  
        }
		
		/// <summary>
		/// Gets details about a sender or specific message.
		/// </summary>
		/// <param name="scope">A reference that identifies the audit report scope criteria.</param>
		/// <param name="template">Specifies the audit report template to return.</param> 
		/// <param name="messageTrackingReportId">Specifies a unique identifier for the returned list of recipient information.</param>
		/// <returns>A GetMessageTrackingReportResponse object that contains the response from the service.</returns>
		public GetMessageTrackingReportResponse GetMessageTrackingReport(MessageTrackingScope scope, MessageTrackingReportTemplate template, string messageTrackingReportId) 
		{
            // This overload has no recipient filter, does not ask for queue events and sets no
            // diagnostics level.
            return GetMessageTrackingReport(scope, template, messageTrackingReportId, null);
		}

		/// <summary>
		/// Gets details about a sender or specific message.
		/// </summary>
		/// <param name="scope">A reference that identifies the audit report scope criteria.</param>
		/// <param name="template">Specifies the audit report template to return.</param> 
		/// <param name="messageTrackingReportId">Specifies a unique identifier for the returned list of recipient information.</param>
		/// <param name="recipientFilter">Specifies the email address of a recipient to use as a filter. Details about a recipient is returned in the response.</param>
		/// <returns>A GetMessageTrackingReportResponse object that contains the response from the service.</returns>
        public GetMessageTrackingReportResponse GetMessageTrackingReport(MessageTrackingScope scope, MessageTrackingReportTemplate template, string messageTrackingReportId, Mailbox recipientFilter)
		{
            // Queue events default to false, so that element is omitted from the request.
            return GetMessageTrackingReport(scope, template, messageTrackingReportId, recipientFilter, false);
		}

		/// <summary>
		/// Gets details about a sender or specific message.
		/// </summary>
		/// <param name="scope">A reference that identifies the audit report scope criteria.</param>
		/// <param name="template">Specifies the audit report template to return.</param> 
		/// <param name="messageTrackingReportId">Specifies a unique identifier for the returned list of recipient information.</param>
		/// <param name="recipientFilter">Specifies the email address of a recipient to use as a filter. Details about a recipient is returned in the response.</param>
		/// <param name="returnQueueEvents">Whether return queue events.</param>
		/// <returns>A GetMessageTrackingReportResponse object that contains the response from the service.</returns>
        public GetMessageTrackingReportResponse GetMessageTrackingReport(MessageTrackingScope scope, MessageTrackingReportTemplate template, string messageTrackingReportId, Mailbox recipientFilter, bool returnQueueEvents)
		{
            // A null diagnostics level means no DiagnosticsLevel element is sent.
            return GetMessageTrackingReport(scope, template, messageTrackingReportId, recipientFilter, returnQueueEvents, null);
		}

		/// <summary>
		/// Gets details about a sender or specific message.
		/// </summary>
		/// <param name="scope">A reference that identifies the audit report scope criteria.</param>
		/// <param name="template">Specifies the audit report template to return.</param> 
		/// <param name="messageTrackingReportId">Specifies a unique identifier for the returned list of recipient information.</param>
		/// <param name="recipientFilter">Specifies the email address of a recipient to use as a filter. Details about a recipient is returned in the response.</param>
		/// <param name="returnQueueEvents">Whether return queue events.</param>
		/// <param name="diagnosticsLevel">Specifies request support for more detailed error-reporting output in Exchange Online environments.</param>
		/// <returns>A GetMessageTrackingReportResponse object that contains the response from the service.</returns>
        public GetMessageTrackingReportResponse GetMessageTrackingReport(MessageTrackingScope scope, MessageTrackingReportTemplate template,  string messageTrackingReportId, Mailbox recipientFilter, bool returnQueueEvents, string diagnosticsLevel)
		{
			return SendGetMessageTrackingReport(scope, template, messageTrackingReportId, recipientFilter, returnQueueEvents, diagnosticsLevel);
		}

        private GetMessageTrackingReportResponse SendGetMessageTrackingReport(MessageTrackingScope scope, MessageTrackingReportTemplate template, string messageTrackingReportId, Mailbox recipientFilter, bool returnQueueEvents, string diagnosticsLevel)
        {
            string requestString = "<m:GetMessageTrackingReport>";

            requestString += "<m:MessageTrackingReportScope>" + EnumUtil.ToString(scope) + "</m:MessageTrackingReportScope>";
            // Unlike the find request, the report template is always written here, because the
            // template is an enum rather than a nullable string.
            requestString += "<m:ReportTemplateName>" + global::EnumStrings.MessageTrackingReportTemplateToString(template) + "</m:ReportTemplateName>";

			if (recipientFilter != null)
			{
				requestString += recipientFilter.ToXml("m:RecipientFilter");
			} 

			// A null report id omits the element, and the request is still sent.
			if (messageTrackingReportId != null)
			{
				requestString += "<m:MessageTrackingReportId>" + HttpUtility.HtmlEncode(messageTrackingReportId) + "</m:MessageTrackingReportId>";
			}

			// When this is false the element is left out entirely, instead of being sent with the
			// value false.
			if (returnQueueEvents)
			{
                requestString += "<m:ReturnQueueEvents>true</m:ReturnQueueEvents>";
			}

			if (diagnosticsLevel != null)
			{
                requestString += "<m:DiagnosticsLevel>" + HttpUtility.HtmlEncode(diagnosticsLevel) + "</m:DiagnosticsLevel>";
			}

            requestString += "</m:GetMessageTrackingReport>";


            HttpWebResponse webResponse = null;
            Stream stream = null;
			
			try
			{
                webResponse = Invoke(requestString);
                stream = webResponse.GetResponseStream();
                GetMessageTrackingReportResponse response = new GetMessageTrackingReportResponse(stream);

				if (response.ResponseClass == Independentsoft.Exchange.ResponseClass.Error)
				{
					throw new ServiceRequestException(ResponseCodeMessages.GetErrorMessage(response.ResponseCode), response.Message, response.XmlMessage, requestString, response.ServerVersionInfo);
				}

                return response;
			}
			catch(WebException e)
			{
				throw ParseWebException(e, requestString);
			}
			catch (Exception)
			{
				throw;
			}
            finally
			{
				if (stream != null)
				{
					stream.Dispose();
				}

				if (webResponse != null)
				{
                    webResponse.Dispose();
				}
			}
		}

		/// <summary>
		/// Gets information about a shared calendar.
		/// </summary>
		/// <param name="smtpAddress">Specifies the calendar owner's SMTP e-mail address.</param>
		/// <param name="type">Specifies a type for return shared folder metadata.</param>
		/// <returns>A GetSharingFolderResponse object that contains the response from the service.</returns>
		public GetSharingFolderResponse GetSharingFolder(string smtpAddress, SharingDataType type)
		{
			// A null shared folder id leaves the SharedFolderId element out of the request.
			return GetSharingFolder(smtpAddress, type, null);
		}

		/// <summary>
		/// Gets information about a shared calendar.
		/// </summary>
		/// <param name="smtpAddress">Specifies the calendar owner's SMTP e-mail address.</param>
		/// <param name="sharedFolderId">Specifies a unique identifier of the shared folders.</param>
		/// <returns>A GetSharingFolderResponse object that contains the response from the service.</returns>
		public GetSharingFolderResponse GetSharingFolder(string smtpAddress, string sharedFolderId)
		{
            // Passing None here means only the folder id, and no data type, goes into the request.
            return GetSharingFolder(smtpAddress, SharingDataType.None, sharedFolderId);
		}

		/// <summary>
		/// Gets information about a shared calendar.
		/// </summary>
		/// <param name="smtpAddress">Specifies the calendar owner's SMTP e-mail address.</param>
		/// <param name="type">Specifies a type for return shared folder metadata.</param>
		/// <param name="sharedFolderId">Specifies a unique identifier of the shared folders.</param>
		/// <returns>A GetSharingFolderResponse object that contains the response from the service.</returns>
		public GetSharingFolderResponse GetSharingFolder(string smtpAddress, SharingDataType type, string sharedFolderId)
		{
			return SendGetSharingFolder(smtpAddress, type, sharedFolderId);
		}

        private GetSharingFolderResponse SendGetSharingFolder(string smtpAddress, SharingDataType type, string sharedFolderId)
		{
            string requestString = "<m:GetSharingFolder>";

			// A null address omits the Mailbox element; the request is still sent without it.
			if(smtpAddress != null)
			{
                requestString += "<m:Mailbox><t:EmailAddress>" + HttpUtility.HtmlEncode(smtpAddress) + "</t:EmailAddress></m:Mailbox>";
			}
		
			// SharingDataType.None is the marker for not requesting a data type, so the DataType
			// element is omitted. The overload that takes only a folder id passes None.
			if(type != SharingDataType.None)
			{
                requestString += "<m:DataType>" + EnumUtil.ToString(type) + "</m:DataType>";
			}

			if(sharedFolderId != null)
			{
                requestString += "<m:SharedFolderId>" + HttpUtility.HtmlEncode(sharedFolderId) + "</m:SharedFolderId>";
			}

            requestString += "</m:GetSharingFolder>";

			HttpWebResponse webResponse = null;
			Stream stream = null;

            try
			{
				webResponse = Invoke(requestString);
                stream = webResponse.GetResponseStream();
                GetSharingFolderResponse response = new GetSharingFolderResponse(stream);

				if (response.ResponseClass == Independentsoft.Exchange.ResponseClass.Error)
				{
					throw new ServiceRequestException(ResponseCodeMessages.GetErrorMessage(response.ResponseCode), response.Message, response.XmlMessage, requestString, response.ServerVersionInfo);
				}

                return response;
			}
			catch(WebException e)
			{
				throw ParseWebException(e, requestString);
			}
			catch (Exception)
			{
				throw;
			}
            finally
			{
				if (stream != null)
				{
					stream.Dispose();
				}

				if (webResponse != null)
				{
                    webResponse.Dispose();
				}
			}	  
        }

		/// <summary>
		/// Gets sharing message for shared folders.
		/// </summary>
		/// <param name="folderId">Specifies folder id.</param>
		/// <param name="senderSmtpAddress">Specifies sender SMTP address.</param>
		/// <param name="recipients">Specifies recipients SMTP addresses.</param>
		/// <returns>A GetSharingMetadataResponse object that contains the response from the service.</returns>
		public GetSharingMetadataResponse GetSharingMetadata(FolderId folderId, string senderSmtpAddress, IList<string> recipients)
		{
			string requestString = "<m:GetSharingMetadata>";
					
            // A null folder id omits the FolderId element, and the request is still sent.
            if (folderId != null)
			{
                requestString += folderId.ToXml("m:FolderId");
            }
			
			if(senderSmtpAddress != null)
			{
                requestString += "<m:SenderSmtpAddress>" + HttpUtility.HtmlEncode(senderSmtpAddress) + "</m:SenderSmtpAddress>";
			}

			// A null or empty list leaves out the Recipients element. Null entries are skipped, so
			// a list that holds only nulls still produces an empty Recipients element.
			if (recipients != null && recipients.Count > 0)
			{
				requestString += "<m:Recipients>";

				for (int i = 0; i < recipients.Count; i++)
				{
					// Null addresses are skipped rather than written as empty EmailAddress
					// elements.
					if(recipients[i] != null)
					{
						requestString += "<t:EmailAddress>" + HttpUtility.HtmlEncode(recipients[i]) + "</t:EmailAddress>";
					}
				}

				requestString += "</m:Recipients>";
			}

            requestString += "</m:GetSharingMetadata>";

			HttpWebResponse webResponse = null;
			Stream stream = null;

			try
			{
				webResponse = Invoke(requestString);
                stream = webResponse.GetResponseStream();
                GetSharingMetadataResponse response = new GetSharingMetadataResponse(stream);

				if (response.ResponseClass == Independentsoft.Exchange.ResponseClass.Error)
				{
					throw new ServiceRequestException(ResponseCodeMessages.GetErrorMessage(response.ResponseCode), response.Message, response.XmlMessage, requestString, response.ServerVersionInfo);
				}

                return response;
			}
			catch (WebException e)
			{
				throw ParseWebException(e, requestString);
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				if (stream != null)
				{
					stream.Dispose();
				}

				if (webResponse != null)
				{
                    webResponse.Dispose();
				}
			}
		}

		/// <summary>
		/// Refresh shared folders
		/// </summary>
		/// <param name="folderId">Specifies folder id.</param>
		/// <returns>A Response object that contains the response from the service.</returns>
		public Response RefreshSharingFolder(FolderId folderId)
		{
			string requestString = "<m:RefreshSharingFolder>";
					
			// A null folder id sends an empty RefreshSharingFolder element.
			if (folderId != null)
			{
				requestString += folderId.ToXml("m:SharingFolderId");
			}
			
            requestString += "</m:RefreshSharingFolder>";

			HttpWebResponse webResponse = null;
			Stream stream = null;

			try
			{
				webResponse = Invoke(requestString);
                stream = webResponse.GetResponseStream();
                // The element name passed here selects which response messages are read from the
                // stream.
                IList<Response> response = ParseResponses(stream, "RefreshSharingFolderResponseMessage");
                
				// Only the first response message is checked and returned. Any further messages in
				// the list are ignored.
				if (response[0].ResponseClass == Independentsoft.Exchange.ResponseClass.Error)
				{
					throw new ServiceRequestException(ResponseCodeMessages.GetErrorMessage(response[0].ResponseCode), response[0].Message, response[0].XmlMessage, requestString, response[0].ServerVersionInfo);
				}

                return response[0];
			}
			catch (WebException e)
			{
				throw ParseWebException(e, requestString);
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				if (stream != null)
				{
					stream.Dispose();
				}

				if (webResponse != null)
				{
                    webResponse.Dispose();
				}
			}
		}

		/// <summary>
		/// Gets a list of mail tips for a single recipients, a DL expansion of multiple recipients, or a combination of both.
		/// </summary>
		/// <param name="sender">Specifies the email address of the email message originator.</param>
		/// <param name="recipients">Specifies a list of recipient.</param>
		/// <returns>A GetMailTipsResponse object that contains the response from the service.</returns>
		public GetMailTipsResponse GetMailTips(Mailbox sender, IList<Mailbox> recipients)
		{
			return GetMailTips(sender, recipients, MailTipType.All);
		}

		/// <summary>
		/// Gets a list of mail tips for a single recipients, a DL expansion of multiple recipients, or a combination of both.
		/// </summary>
		/// <param name="sender">Specifies the email address of the email message originator.</param>
		/// <param name="recipients">Specifies a list of recipient.</param>
		/// <param name="type">Specifies the for mail tips.</param>
		/// <returns>A GetMailTipsResponse object that contains the response from the service.</returns>
		public GetMailTipsResponse GetMailTips(Mailbox sender, IList<Mailbox> recipients, MailTipType type)
		{
			return SendGetMailTips(sender, recipients, type);
		}

        private GetMailTipsResponse SendGetMailTips(Mailbox sender, IList<Mailbox> recipients, MailTipType type)
        {
			string requestString = "<m:GetMailTips>";

			if (sender != null)
			{
				requestString += sender.ToXml("m:SendingAs");
			}
			
            // A null or empty recipient list omits Recipients. Null entries are skipped, and if
            // every entry is null an empty Recipients element is sent.
            if(recipients != null && recipients.Count > 0)
			{
				requestString += "<m:Recipients>";

				for(int i=0; i<recipients.Count; i++)
				{
					if(recipients[i] != null)
					{
						// Each recipient uses its default element name from ToXml, while the
						// sender above is written as SendingAs.
						requestString += recipients[i].ToXml("t:Mailbox");
					}
				}

				requestString +="</m:Recipients>";
			}

			// The requested tip types are always sent. The shorter overload asks for
			// MailTipType.All.
			requestString += "<m:MailTipsRequested>" + EnumUtil.ToString(type) + "</m:MailTipsRequested>";
            requestString += "</m:GetMailTips>";

			HttpWebResponse webResponse = null;
			Stream stream = null;

			try
			{
				webResponse = Invoke(requestString);
                stream = webResponse.GetResponseStream();
                GetMailTipsResponse response = new GetMailTipsResponse(stream);

				if (response.ResponseClass == Independentsoft.Exchange.ResponseClass.Error)
				{
					throw new ServiceRequestException(ResponseCodeMessages.GetErrorMessage(response.ResponseCode), response.Message, response.XmlMessage, requestString, response.ServerVersionInfo);
				}

                return response;
			}
			catch (WebException e)
			{
				throw ParseWebException(e, requestString);
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				if (stream != null)
				{
					stream.Dispose();
				}

				if (webResponse != null)
				{
                    webResponse.Dispose();
				}
			}
		}

		/// <summary>
		/// Gets a user configuration object.
		/// </summary>
		/// <param name="name">Specifies the name of the User Configuration object to return.</param>
		/// <returns>A GetUserConfigurationResponse object that contains the response from the service.</returns>
		public GetUserConfigurationResponse GetUserConfiguration(UserConfigurationName name)
		{
			// By default every property of the configuration object is requested.
			return GetUserConfiguration(name, UserConfigurationProperty.All);
		}

		/// <summary>
		/// Gets a user configuration object.
		/// </summary>
		/// <param name="name">Specifies the name of the User Configuration object to return.</param>
		/// <param name="property">Specifies which properties to return.</param>
		/// <returns>A GetUserConfigurationResponse object that contains the response from the service.</returns>
		public GetUserConfigurationResponse GetUserConfiguration(UserConfigurationName name, UserConfigurationProperty property)
		{
			return GetUserConfigurationInternal(name, property);
		}
	}
}
