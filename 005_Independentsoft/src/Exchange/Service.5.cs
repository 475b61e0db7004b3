/*
 * Builds Exchange Web Services SOAP requests as XML strings and sends them. The requests cover
 * message tracking searches and reports, externally shared folders and their sharing metadata,
 * folder refresh, MailTips and user configuration lookups. The public overloads fill in default
 * arguments and pass down to one private Execute method per operation. Each Execute method
 * concatenates an envelope with only the optional elements whose arguments are set, then sends it
 * through GetResponse and parses the returned stream into a typed response. A WebException becomes
 * the exception built by GetWebException, and a parsed response whose ResponseClass is Error
 * becomes a ServiceRequestException that carries the request text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.IO;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Represents a service binding.
	/// </summary>
	public partial class Service
	{        
        /// <summary>
        /// Finds message tracking reports for a specified sender and recipient over a specified period.
        /// </summary>
        /// <param name="scope">Service scope.</param>
        /// <param name="trackingProgress">Tracking progress.</param>
        /// <param name="sender">The sender filter.</param>
        /// <param name="recipient">The recipient filter.</param>
        /// <param name="originalRecipient">Original recipient filter.</param>
        /// <param name="messageSubject">Message subject filter.</param>
        /// <param name="start">Start period.</param>
        /// <param name="end">End period</param>
        /// <param name="internetMessageId">Specifies the value of the Internet Message Identifier (MessageId) header for the message tracking report.</param>
        /// <param name="source">The mailbox filter.</param>
        /// <param name="diagnosticsLevel">Diagnostics level.</param>
        /// <returns>Response.</returns>
		private FindMessageTrackingReportResponse ExecuteFindMessageTrackingReport(MessageTrackingScope scope, string trackingProgress, Mailbox sender, Mailbox recipient, Mailbox originalRecipient, string messageSubject, DateTime start, DateTime end, string internetMessageId, Mailbox source, string diagnosticsLevel)
        {
            // Assigned only inside the try block below. Both catch blocks end in a throw, so the
            // compiler can prove the variable is set when the ResponseClass check runs.
            FindMessageTrackingReportResponse response;
            // These three stay null unless an error response supplies a value. They are handed to
            // ServiceRequestException as they are.
            string responseMessage = null;
            string responseXmlMessage = null;
            ServerVersionInfo serverVersionInfo = null;

            // The start tag is left open after the fixed ReportTemplate attribute so that the
            // TrackingScope attribute can be appended next. In this operation the template is
            // always the literal TrackingReport, not a caller argument.
            string request = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + "<soap:Envelope xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">" + "<soap:Body><m:FindMessageTrackingReport ReportTemplate=\"TrackingReport\"";

            // Util.ToString turns the scope enum into its wire text, and the trailing quote and
            // bracket close the start tag. Every child element below must come after this line.
            request += " TrackingScope=\"" + Util.ToString(scope) + "\">";

            // A null argument leaves the element out entirely. Util.EncodeXml escapes the caller's
            // text so it cannot break the surrounding markup.
            if (trackingProgress != null)
            {
                request += "<m:TrackingProgress>" + Util.EncodeXml(trackingProgress) + "</m:TrackingProgress>";
            }

            // Mailbox.ToXml takes the element name, so the same mailbox type can be written as
            // Sender, Recipient, OriginalRecipient or SourceServerFilter.
            if (sender != null)
            {
                request += sender.ToXml("m:Sender");
            }

            if (recipient != null)
            {
                request += recipient.ToXml("m:Recipient");
            }

            if (originalRecipient != null)
            {
                request += originalRecipient.ToXml("m:OriginalRecipient");
            }

            // Free text is encoded before insertion, the same way as every other caller-supplied
            // string in this method.
            if (messageSubject != null)
            {
                request += "<m:MessageSubject>" + Util.EncodeXml(messageSubject) + "</m:MessageSubject>";
            }

            // DateTime.MinValue, which is also default(DateTime), means "no start bound", and only
            // a later value writes the element. The invariant culture keeps digits and separators
            // independent of the thread's current culture.
            if (start.CompareTo(DateTime.MinValue) > 0)
            {
                request += "<m:PeriodStartDate>" + start.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture) + "</m:PeriodStartDate>";
            }

            // Uses the same MinValue sentinel and format as the start date, so either bound can be
            // sent alone.
            if (end.CompareTo(DateTime.MinValue) > 0)
            {
                request += "<m:PeriodEndDate>" + end.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", CultureInfo.InvariantCulture) + "</m:PeriodEndDate>";
            }

            // Skipped when null. The elements appear in the request in the order these statements
            // append them.
            if (internetMessageId != null)
            {
                request += "<m:InternetMessageId>" + Util.EncodeXml(internetMessageId) + "</m:InternetMessageId>";
            }

            // The source mailbox goes into the element named SourceServerFilter.
            if (source != null)
            {
                request += source.ToXml("m:SourceServerFilter");
            }

            // Diagnostics text is only encoded and inserted here. This method does not check its
            // value.
            if (diagnosticsLevel != null)
            {
                request += "<m:DiagnosticsLevel>" + Util.EncodeXml(diagnosticsLevel) + "</m:DiagnosticsLevel>";
            }

            // Closes the operation, body and envelope in the reverse order of opening. Every path
            // through the method reaches this line, so the document is always closed.
            request += "</m:FindMessageTrackingReport></soap:Body></soap:Envelope>";

            try
            {
                // GetResponse sends the built request. The nested using blocks dispose both the
                // stream and the HTTP response even when parsing throws.
                using (HttpWebResponse webResponse = GetResponse(request))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        // The response type's constructor reads and parses the whole stream while
                        // it is still open.
                        response = new FindMessageTrackingReportResponse(stream);
                    }
                }
            }
            catch (WebException webException)
            {
                // The transport failure is replaced by the exception that GetWebException builds
                // from it and the request text, so the caller sees that exception instead of the
                // raw WebException.
                Exception cexception = GetWebException(webException, request);
                throw cexception;
            }
            catch (Exception)
            {
                // Any other failure, including a parse error, is rethrown with a bare throw, which
                // keeps its original stack trace.
                throw;
            }

            // A successful HTTP exchange can still carry an Error response class. Only Error is
            // turned into an exception, and any other class is returned to the caller.
            if (response.ResponseClass == ResponseClass.Error)
            {
                // Util.GetResponseCodeText turns the response code into the text stored in the
                // exception.
                string code = Util.GetResponseCodeText(response.ResponseCode);

                // Message, XML message and server version are copied only when present, so any
                // that are absent reach the exception as null.
                if (response.Message != null)
                {
                    responseMessage = response.Message;
                }

                if (response.XmlMessage != null)
                {
                    responseXmlMessage = response.XmlMessage;
                }

                if (response.ServerVersionInfo != null)
                {
                    serverVersionInfo = response.ServerVersionInfo;
                }

                // The exception keeps the request string alongside the server's details, so the
                // exact XML sent can be inspected after a failure.
                ServiceRequestException exception = new ServiceRequestException(code, responseMessage, responseXmlMessage, request, serverVersionInfo);
                throw exception;
            }

            // Reached only when the response class is not Error.
            return response;
        }

        /// <summary>
        /// Gets message tracking reports.
        /// </summary>
        /// <param name="scope">Service scope.</param>
        /// <param name="template">Report template.</param>
        /// <param name="messageTrackingReportId">Message tracking report id.</param>
        /// <returns>Response.</returns>
        public GetMessageTrackingReportResponse GetMessageTrackingReport(MessageTrackingScope scope, MessageTrackingReportTemplate template, string messageTrackingReportId)
        {
            // The null is cast to Mailbox so it binds to the recipient-filter parameter. No
            // RecipientFilter element is written.
            return GetMessageTrackingReport(scope, template, messageTrackingReportId, (Mailbox)null);
        }

        /// <summary>
        /// Gets message tracking reports.
        /// </summary>
        /// <param name="scope">Service scope.</param>
        /// <param name="template">Report template.</param>
        /// <param name="messageTrackingReportId">Message tracking report id.</param>
        /// <param name="recipientFilter">Recipient filter email.</param>
        /// <returns>Response.</returns>
        public GetMessageTrackingReportResponse GetMessageTrackingReport(MessageTrackingScope scope, MessageTrackingReportTemplate template, string messageTrackingReportId, Mailbox recipientFilter)
        {
            // Queue events default to false, which writes no ReturnQueueEvents element.
            return GetMessageTrackingReport(scope, template, messageTrackingReportId, recipientFilter, false);
        }

        /// <summary>
        /// Gets message tracking reports.
        /// </summary>
        /// <param name="scope">Service scope.</param>
        /// <param name="template">Report template.</param>
        /// <param name="messageTrackingReportId">Message tracking report id.</param>
        /// <param name="recipientFilter">Recipient filter email.</param>
        /// <param name="returnQueueEvents">Return queue events.</param>
        /// <returns>Response.</returns>
        public GetMessageTrackingReportResponse GetMessageTrackingReport(MessageTrackingScope scope, MessageTrackingReportTemplate template, string messageTrackingReportId, Mailbox recipientFilter, bool returnQueueEvents)
        {
            // A null diagnostics level leaves the DiagnosticsLevel element out of the request.
            return GetMessageTrackingReport(scope, template, messageTrackingReportId, recipientFilter, returnQueueEvents, null);
        }

        /// <summary>
        /// Gets message tracking reports.
        /// </summary>
        /// <param name="scope">Service scope.</param>
        /// <param name="template">Report template.</param>
        /// <param name="messageTrackingReportId">Message tracking report id.</param>
        /// <param name="recipientFilter">Recipient filter email.</param>
        /// <param name="returnQueueEvents">Return queue events.</param>
        /// <param name="diagnosticsLevel">Diagnostics level.</param>
        /// <returns>Response.</returns>
        public GetMessageTrackingReportResponse GetMessageTrackingReport(MessageTrackingScope scope, MessageTrackingReportTemplate template, string messageTrackingReportId, Mailbox recipientFilter, bool returnQueueEvents, string diagnosticsLevel)
        {
            // Every GetMessageTrackingReport overload ends here, with the unspecified arguments
            // already defaulted.
            return ExecuteGetMessageTrackingReport(scope, template, messageTrackingReportId, recipientFilter, returnQueueEvents, diagnosticsLevel);
        }

        /// <summary>
        /// Follows the same build, send, parse and error-check sequence as
        /// ExecuteFindMessageTrackingReport, with a different element set.
        /// </summary>
        private GetMessageTrackingReportResponse ExecuteGetMessageTrackingReport(MessageTrackingScope scope, MessageTrackingReportTemplate template, string messageTrackingReportId, Mailbox recipientFilter, bool returnQueueEvents, string diagnosticsLevel)
        {
            GetMessageTrackingReportResponse response;
            string responseMessage = null;
            string responseXmlMessage = null;
            ServerVersionInfo serverVersionInfo = null;

            string request = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + "<soap:Envelope xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">" + "<soap:Body><m:GetMessageTrackingReport";

            // The start tag stays open until the scope attribute is added, just as in the find
            // request.
            request += " TrackingScope=\"" + Util.ToString(scope) + "\">";

            // Unlike the find request, the template here comes from the caller and is always
            // written as a child element.
            request += "<m:ReportTemplate>" + Util.ToString(template) + "</m:ReportTemplate>";

            // RecipientFilter is appended before ReportId. The order of these statements fixes the
            // order of the child elements in the request.
            if (recipientFilter != null)
            {
                request += recipientFilter.ToXml("m:RecipientFilter");
            }

            // A null report id leaves out the ReportId element.
            if (messageTrackingReportId != null)
            {
                request += "<m:ReportId>" + Util.EncodeXml(messageTrackingReportId) + "</m:ReportId>";
            }

            // Only true writes the element. False is expressed by leaving it out, not by sending
            // false.
            if (returnQueueEvents)
            {
                request += "<m:ReturnQueueEvents>true</m:ReturnQueueEvents>";
            }

            // Encoded and written only when supplied.
            if(diagnosticsLevel!=null)
            {
                request += "<m:DiagnosticsLevel>" + Util.EncodeXml(diagnosticsLevel) + "</m:DiagnosticsLevel>";
            }

            // The request is complete here and is not changed again. The same string is later
            // passed to the exceptions.
            request += "</m:GetMessageTrackingReport></soap:Body></soap:Envelope>";

            try
            {
                // The HTTP exchange and its parsing sit inside the try, so the catches cover both.
                using (HttpWebResponse webResponse =  GetResponse(request))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        response = new GetMessageTrackingReportResponse(stream);
                    }
                }
            }
            catch (WebException webException)
            {
                // As in the other Execute methods, the WebException is swapped for the exception
                // from GetWebException.
                Exception cexception = GetWebException(webException, request);
                throw cexception;
            }
            catch (Exception)
            {
                throw;
            }

           
            // The error check runs after the using blocks close, so the stream is already disposed
            // when an exception is thrown.
            if (response.ResponseClass == ResponseClass.Error)
            {
                string code = Util.GetResponseCodeText(response.ResponseCode);

                if (response.Message != null)
                {
                    responseMessage = response.Message;
                }

                if (response.XmlMessage != null)
                {
                    responseXmlMessage = response.XmlMessage;
                }

                if (response.ServerVersionInfo != null)
                {
                    serverVersionInfo = response.ServerVersionInfo;
                }

                // Carries the code text, the server's messages, the request and the server
                // version.
                ServiceRequestException exception = new ServiceRequestException(code, responseMessage, responseXmlMessage, request, serverVersionInfo);
                throw exception;
            }

            return response;
        }

        /// <summary>
        /// Gets information about an externally shared folder.
        /// </summary>
        /// <param name="smtpAddress">The SMTP address for the owner of the shared folder for which to retrieve information.</param>
        /// <param name="type">The type of data to retrieve for the shared folder.</param>
        /// <returns>Response.</returns>
        public GetSharingFolderResponse GetSharingFolder(string smtpAddress, SharingDataType type)
        {
            // Passes a null folder id, so only the address and the data type are sent.
            return GetSharingFolder(smtpAddress, type, null);
        }

        /// <summary>
        /// Gets information about an externally shared folder.
        /// </summary>
        /// <param name="smtpAddress">The SMTP address for the owner of the shared folder for which to retrieve information.</param>
        /// <param name="sharedFolderId">The unique identifier of the shared folder for which to retrieve information.</param>
        /// <returns>Response.</returns>
        public GetSharingFolderResponse GetSharingFolder(string smtpAddress, string sharedFolderId)
        {
            // SharingDataType.None acts as "not set", so this overload sends the address and
            // folder id without a DataType element.
            return GetSharingFolder(smtpAddress, SharingDataType.None, sharedFolderId);
        }

        /// <summary>
        /// Gets information about an externally shared folder.
        /// </summary>
        /// <param name="smtpAddress">The SMTP address for the owner of the shared folder for which to retrieve information.</param>
        /// <param name="type">The type of data to retrieve for the shared folder.</param>
        /// <param name="sharedFolderId">The unique identifier of the shared folder for which to retrieve information.</param>
        /// <returns>Response.</returns>
        public GetSharingFolderResponse GetSharingFolder(string smtpAddress, SharingDataType type, string sharedFolderId)
        {
            // All three overloads reach ExecuteGetSharingFolder. An argument left at its sentinel,
            // null or None, drops its element.
            return ExecuteGetSharingFolder(smtpAddress, type, sharedFolderId);
        }

        private GetSharingFolderResponse ExecuteGetSharingFolder(string smtpAddress, SharingDataType type, string sharedFolderId)
        {
            GetSharingFolderResponse response;
            string responseMessage = null;
            string responseXmlMessage = null;
            ServerVersionInfo serverVersionInfo = null;

            // This operation has no attributes, so the start tag is closed in the header string
            // itself.
            string request = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + "<soap:Envelope xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">" + "<soap:Body><m:GetSharingFolder>";

            // A null address leaves out SmtpAddress. The request is still sent, with whatever
            // other elements are set.
            if (smtpAddress != null)
            {
                request += "<m:SmtpAddress>" + Util.EncodeXml(smtpAddress) + "</m:SmtpAddress>";
            }

            // None is the only value that suppresses DataType. Any other enum value is written
            // through Util.ToString.
            if(type != SharingDataType.None)
            {
                request += "<m:DataType>" + Util.ToString(type) + "</m:DataType>";
            }

            // The folder id is written as encoded text, not through a FolderId object.
            if (sharedFolderId != null)
            {
                request += "<m:SharedFolderId>" + Util.EncodeXml(sharedFolderId) + "</m:SharedFolderId>";
            }

            // Closes the GetSharingFolder element, the body and the envelope.
            request += "</m:GetSharingFolder></soap:Body></soap:Envelope>";

            try
            {
                using (HttpWebResponse webResponse =  GetResponse(request))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        // GetSharingFolderResponse parses the stream in its constructor.
                        response = new GetSharingFolderResponse(stream);
                    }
                }
            }
            catch (WebException webException)
            {
                Exception cexception = GetWebException(webException, request);
                throw cexception;
            }
            catch (Exception)
            {
                throw;
            }

            // Same error conversion as the other operations. Only an Error class throws.
            if (response.ResponseClass == ResponseClass.Error)
            {
                string code = Util.GetResponseCodeText(response.ResponseCode);

                if (response.Message != null)
                {
                    responseMessage = response.Message;
                }

                if (response.XmlMessage != null)
                {
                    responseXmlMessage = response.XmlMessage;
                }

                if (response.ServerVersionInfo != null)
                {
                    serverVersionInfo = response.ServerVersionInfo;
                }

                ServiceRequestException exception = new ServiceRequestException(code, responseMessage, responseXmlMessage, request, serverVersionInfo);
                throw exception;
            }

            return response;
        }

        /// <summary>
        /// Gets a sharing folder attachment, permissions, recipients, and sharing message associated with an externally shared folder.
        /// </summary>
        /// <param name="folderId">The folder identifier of the shared folder for which to retrieve information.</param>
        /// <param name="senderSmtpAddress">The sender identifier of the shared folder for which to retrieve information.</param>
        /// <param name="recipients">The recipients identifier of the shared folder for which to retrieve information.</param>
        /// <returns>Response.</returns>
        public GetSharingMetadataResponse GetSharingMetadata(FolderId folderId, string senderSmtpAddress, IList<string> recipients)
        {
            // The single public entry point. It passes all arguments through unchanged.
            return ExecuteGetSharingMetadata(folderId, senderSmtpAddress, recipients);
        }

        /// <summary>
        /// Builds GetSharingMetadata from an optional folder id, an optional sender address and a
        /// recipient list.
        /// </summary>
        private GetSharingMetadataResponse ExecuteGetSharingMetadata(FolderId folderId, string senderSmtpAddress, IList<string> recipients)
        {
            GetSharingMetadataResponse response;
            string responseMessage = null;
            string responseXmlMessage = null;
            ServerVersionInfo serverVersionInfo = null;

            string request = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + "<soap:Envelope xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">" + "<soap:Body><m:GetSharingMetadata>";

            if (folderId != null)
            {
                // FolderId.ToXml writes the id under the element name IdOfFolderToShare.
                request += folderId.ToXml("m:IdOfFolderToShare");
            }

            if (senderSmtpAddress != null)
            {
                // Encoded and written only when a sender address is supplied.
                request += "<m:SenderSmtpAddress>" + Util.EncodeXml(senderSmtpAddress) + "</m:SenderSmtpAddress>"; 
            }

            // A null or empty list writes no Recipients element. A non-empty list whose entries
            // are all null still writes an empty Recipients element.
            if (recipients != null && recipients.Count > 0)
            {
                request += "<m:Recipients>";
                // Walks the list by index. Null entries are skipped, so for the list ["a", null,
                // "b"] exactly two SmtpAddress children are written.
                for (int i = 0; i < recipients.Count; i++)
                {
                    if (recipients[i] != null)
                    {
                        // The child elements use the t prefix, which the envelope binds to the
                        // types namespace, while Recipients itself uses the messages prefix m.
                        request += "<t:SmtpAddress>" + Util.EncodeXml(recipients[i]) + "</t:SmtpAddress>";
                    }
                }
                request += "</m:Recipients>";
            }

            // Closes the GetSharingMetadata element, the body and the envelope.
            request += "</m:GetSharingMetadata></soap:Body></soap:Envelope>";

            try
            {
                using (HttpWebResponse webResponse =  GetResponse(request))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        // GetSharingMetadataResponse parses the stream in its constructor.
                        response = new GetSharingMetadataResponse(stream);
                    }
                }
            }
            catch (WebException webException)
            {
                Exception cexception = GetWebException(webException, request);
                throw cexception;
            }
            catch (Exception)
            {
                throw;
            }

            // Same error conversion as the other operations. Only an Error class throws.
            if (response.ResponseClass == ResponseClass.Error)
            {
                string code = Util.GetResponseCodeText(response.ResponseCode);

                if (response.Message != null)
                {
                    responseMessage = response.Message;
                }

                if (response.XmlMessage != null)
                {
                    responseXmlMessage = response.XmlMessage;
                }

                if (response.ServerVersionInfo != null)
                {
                    serverVersionInfo = response.ServerVersionInfo;
                }

                ServiceRequestException exception = new ServiceRequestException(code, responseMessage, responseXmlMessage, request, serverVersionInfo);
                throw exception;
            }

            return response;
        }

        /// <summary>
        /// Refreshes the contents of an externally shared folder.
        /// </summary>
        /// <param name="folderId">The folder identifier of the shared folder for which to retrieve information.</param>
        /// <returns>Response.</returns>
        public Response RefreshSharingFolder(FolderId folderId)
        {
            // Passes the folder id straight to ExecuteRefreshSharingFolder.
            return ExecuteRefreshSharingFolder(folderId);
        }

        private Response ExecuteRefreshSharingFolder(FolderId folderId)
        {
            Response response;
            string responseMessage = null;
            string responseXmlMessage = null;
            ServerVersionInfo serverVersionInfo = null;

            string request = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + "<soap:Envelope xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">" + "<soap:Body><m:RefreshSharingFolder>";

            if (folderId != null)
            {
                // When folderId is null the operation element is sent with no children.
                request += folderId.ToXml("m:SharingFolderId");
            }

            request += "</m:RefreshSharingFolder></soap:Body></soap:Envelope>";

            try
            {
                using (HttpWebResponse webResponse =  GetResponse(request))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        // ParseResponseMessages collects each response message with this element
                        // name into a list of plain Response objects, not a dedicated response
                        // type.
                        IList<Response> responses = ParseResponseMessages(stream, "RefreshSharingFolderResponseMessage");
                        // Only the first parsed message is used. If the list is empty, the index
                        // fails and that exception is rethrown unchanged by the general catch.
                        response = responses[0];
                    }
                }
            }
            catch (WebException webException)
            {
                Exception cexception = GetWebException(webException, request);
                throw cexception;
            }
            catch (Exception)
            {
                throw;
            }

            // The error check applies to the single message taken from the list.
            if (response.ResponseClass == ResponseClass.Error)
            {
                string code = Util.GetResponseCodeText(response.ResponseCode);

                if (response.Message != null)
                {
                    responseMessage = response.Message;
                }

                if (response.XmlMessage != null)
                {
                    responseXmlMessage = response.XmlMessage;
                }

                if (response.ServerVersionInfo != null)
                {
                    serverVersionInfo = response.ServerVersionInfo;
                }

                ServiceRequestException exception = new ServiceRequestException(code, responseMessage, responseXmlMessage, request, serverVersionInfo);
                throw exception;
            }

            // Returns the base Response type, since this operation has no dedicated response class
            // here.
            return response;
        }

        /// <summary>
        /// Gets the MailTip information of recipients.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="recipients">Recipients.</param>
        /// <returns>Response.</returns>
        public GetMailTipsResponse GetMailTips(Mailbox sender, IList<Mailbox> recipients)
        {
            // Without a type, every MailTip kind is requested through MailTipType.All.
            return GetMailTips(sender, recipients, MailTipType.All);
        }

        /// <summary>
        /// Gets the MailTip information of recipients.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="recipients">Recipients.</param>
        /// <param name="type">MailTip type.</param>
        /// <returns>Response.</returns>
        public GetMailTipsResponse GetMailTips(Mailbox sender, IList<Mailbox> recipients, MailTipType type)
        {
            // Passes sender, recipients and type unchanged to ExecuteGetMailTips.
            return ExecuteGetMailTips(sender, recipients, type);
        }

        /// <summary>
        /// Builds GetMailTips from an optional sending mailbox, a recipient list and the requested
        /// MailTip type.
        /// </summary>
        private GetMailTipsResponse ExecuteGetMailTips(Mailbox sender, IList<Mailbox> recipients, MailTipType type)
        {
            GetMailTipsResponse response;
            string responseMessage = null;
            string responseXmlMessage = null;
            ServerVersionInfo serverVersionInfo = null;

            string request = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + "<soap:Envelope xmlns:m=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\" xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">" + "<soap:Body><m:GetMailTips>";

            if (sender != null)
            {
                // The sender is written as the SendingAs element.
                request += sender.ToXml("m:SendingAs");
            }

            // Follows the same list rules as sharing metadata: no element for a null or empty
            // list, and null entries skipped. Here each recipient is written through Mailbox.ToXml
            // as t:Mailbox.
            if (recipients != null && recipients.Count > 0)
            {
                request += "<m:Recipients>";
                for (int i = 0; i < recipients.Count; i++)
                {
                    if (recipients[i] != null)
                    {
                        request += recipients[i].ToXml("t:Mailbox");
                    }
                }
                request += "</m:Recipients>";
            }
            // MailTipsRequested is always written, even when no sender or recipients were added.
            // This statement also closes the operation, body and envelope.
            request += "<m:MailTipsRequested>" + Util.ToString(type) + "</m:MailTipsRequested></m:GetMailTips></soap:Body></soap:Envelope>";

            try
            {
                using (HttpWebResponse webResponse =  GetResponse(request))
                {
                    using (Stream stream = webResponse.GetResponseStream())
                    {
                        // GetMailTipsResponse parses the stream in its constructor.
                        response = new GetMailTipsResponse(stream);
                    }
                }
            }
            catch (WebException webException)
            {
                Exception cexception = GetWebException(webException, request);
                throw cexception;
            }
            catch (Exception)
            {
                throw;
            }

            // Same error conversion as the other operations. Only an Error class throws.
            if (response.ResponseClass == ResponseClass.Error)
            {
                string code = Util.GetResponseCodeText(response.ResponseCode);

                if (response.Message != null)
                {
                    responseMessage = response.Message;
                }

                if (response.XmlMessage != null)
                {
                    responseXmlMessage = response.XmlMessage;
                }

                if (response.ServerVersionInfo != null)
                {
                    serverVersionInfo = response.ServerVersionInfo;
                }

                ServiceRequestException exception = new ServiceRequestException(code, responseMessage, responseXmlMessage, request, serverVersionInfo);
                throw exception;
            }

            return response;
        }

        /// <summary>
        /// Gets UserConfiguration item properties.
        /// </summary>
        /// <param name="name">User configuration name.</param>
        /// <returns>Response.</returns>
        public GetUserConfigurationResponse GetUserConfiguration(UserConfigurationName name)
        {
            // The one-argument overload goes straight to ExecuteGetUserConfiguration with
            // UserConfigurationProperty.All, not through the two-argument overload.
            return ExecuteGetUserConfiguration(name, UserConfigurationProperty.All);
        }

        /// <summary>
        /// Gets UserConfiguration item properties.
        /// </summary>
        /// <param name="name">User configuration name.</param>
        /// <param name="property">User configuration property.</param>
        /// <returns>Response.</returns>
        public GetUserConfigurationResponse GetUserConfiguration(UserConfigurationName name, UserConfigurationProperty property)
        {
            // Passes the name and the chosen property set to ExecuteGetUserConfiguration
            // unchanged.
            return ExecuteGetUserConfiguration(name, property);
        }
	}
}
