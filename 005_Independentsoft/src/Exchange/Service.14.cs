/*
 * Fetches attachments and items from an Exchange Web Services endpoint. Attachments are fetched by
 * building a GetAttachment SOAP envelope through string concatenation, sending it through
 * GetResponse and parsing the reply with GetAttachmentResponse. A reply whose class is Error
 * becomes a ServiceRequestException. Each typed item getter (meeting cancellations, responses,
 * requests and messages, posts, distribution lists, journals, notes, tasks, appointments,
 * contacts, messages) has eight overloads that meet in one place: a string id is wrapped in an
 * ItemId, and property paths or a shape type are wrapped in an ItemShape. The final overload casts
 * the result of GetItem, which wraps the single id in a list for GetItems and
 * GetItemsWithServerVersion.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;


namespace Independentsoft.Exchange
{
    public partial class Service
    {
		/// <summary>
		/// Wraps the one id in a single-element list, runs the batch path and returns element 0 of
		/// the result. It depends on the reply holding at least one attachment, and it reports
		/// nothing about any others.
		/// </summary>
		public Attachment GetAttachment(string attachmentId, AttachmentShape attachmentShape)
		{
			IList<string> attachmentIds = new List<string>();

			attachmentIds.Add(attachmentId);

			IList<Attachment> attachments = GetAttachments(attachmentIds, attachmentShape);

			return attachments[0];
		}


		/// <summary>
		/// Passing a null shape means the request carries no AttachmentShape element at all,
		/// because the builder writes the shape only when it is non-null.
		/// </summary>
		public IList<Attachment> GetAttachments(IList<string> attachmentIds)
		{
			return GetAttachments(attachmentIds, null);
		}


		/// <summary>
		/// Public entry point for the batch request. All of the work, including validation, happens
		/// in the private builder below.
		/// </summary>
		public IList<Attachment> GetAttachments(IList<string> attachmentIds, AttachmentShape attachmentShape)
		{
			return GetAttachmentsWithServerVersion(attachmentIds, attachmentShape);
		}


		/// <summary>
		/// Builds the complete SOAP request as one string, posts it, and either returns the parsed
		/// attachments or throws. The returned list is whatever GetAttachmentResponse parsed, in
		/// the order it parsed them.
		/// </summary>
		private IList<Attachment> GetAttachmentsWithServerVersion(IList<string> attachmentIds, AttachmentShape attachmentShape)
		{
            // The null check runs before any XML is built. An empty list is not rejected, and it
            // produces an AttachmentIds element with no children.
            if (attachmentIds == null)
            {
                throw new ArgumentNullException("attachmentIds");
            }

			// The envelope declares the soap, xsd, xsi, messages (ex) and types (t) namespaces.
			// Fragments appended later may use these prefixes.
			string requestXml = "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:ex=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\">";

			requestXml += "<soap:Header>";
			// The request announces the server version the service is configured for, as every
			// other request does.
			requestXml += "<t:RequestServerVersion Version=\"" + EnumConverter.ConvertBack(requestServerVersion) + "\"/>";
			requestXml += "</soap:Header>";

			requestXml += "<soap:Body>";
			// The operation element makes the messages namespace its default and declares the t
			// prefix again, so that the shape fragment and the id elements resolve under it.
			requestXml += "<GetAttachment xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\" xmlns:t=\"http://schemas.microsoft.com/exchange/services/2006/types\">";

			// The shape's ToString supplies its XML fragment. It is written before AttachmentIds
			// because the GetAttachment element expects the optional shape first and the id list
			// second.
			if (attachmentShape != null)
			{
				requestXml += attachmentShape.ToString();
			}

			// Opens the id list. Every id appended inside it becomes one AttachmentId child.
			requestXml += "<AttachmentIds xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\">";
			
            // Ids are written in list order, so three input ids give three AttachmentId elements
            // in the same order. Each id passes through Util.EscapeXml because it is placed inside
            // a double-quoted Id attribute.
            for (int i=0; i<attachmentIds.Count; i++)
			{
				requestXml += "<AttachmentId xmlns=\"http://schemas.microsoft.com/exchange/services/2006/messages\" Id=\"" + Util.EscapeXml(attachmentIds[i]) + "\"/>";
			}

			// Closes the id list, the operation, the body and the envelope in the reverse order of
			// how they were opened, which keeps the document well formed.
			requestXml += "</AttachmentIds>";
			requestXml += "</GetAttachment>";
			requestXml += "</soap:Body>";
			requestXml += "</soap:Envelope>";

			// Only WebException gets special handling. Everything else goes back to the caller
			// unchanged.
			try
            {
                // Both the HTTP response and its stream sit in using blocks, so they are disposed
                // whether the method returns normally or throws partway through parsing.
                using (HttpWebResponse response = GetResponse(requestXml))
                {
                    using (Stream stream = response.GetResponseStream())
                    {
					    // The whole response body is read from the stream into the response object
					    // while the stream is still open. Nothing reads the stream after the using
					    // block ends.
					    GetAttachmentResponse getAttachmentResponse = new GetAttachmentResponse(stream);

					    // Only the Error class is turned into an exception. Any other response
					    // class falls through, and the parsed attachments are returned.
					    if (getAttachmentResponse.ResponseClass == ResponseClass.Error)
					    {
						    // The readable text comes from a lookup on the response code. The
						    // exception also carries the server's message, the raw reply XML, the
						    // request XML just sent and the server version info, so a failure can
						    // be traced back to the exact request.
						    string exceptionFullErrorMessageText = ResponseErrors.GetMessage(getAttachmentResponse.ResponseCode);
						    ServiceRequestException serviceRequestException = new ServiceRequestException(exceptionFullErrorMessageText, getAttachmentResponse.Message, getAttachmentResponse.XmlMessage, requestXml, getAttachmentResponse.ServerVersionInfo);

						    throw serviceRequestException;
					    }

					    // Returning from inside the using blocks still disposes the stream and
					    // then the response before control reaches the caller.
					    return getAttachmentResponse.Attachments;
				    }
			    }
            }
			catch (WebException webException)
			{
                // HandleWebException receives the request XML as well as the web error, and the
                // exception it builds replaces the original one.
                Exception exception = HandleWebException(webException, requestXml);
                throw exception;
            }
            catch (Exception)
            {               
                // The bare throw rethrows the caught exception and keeps its original stack trace,
                // instead of restarting the trace here as throw with a variable would.
                throw;
            }
		}


		/// <summary>
		/// With no shape given, the request asks for every property path listed for meeting
		/// cancellations. The string-id and ItemId overload sets below follow this same pattern.
		/// </summary>
		public MeetingCancellation GetMeetingCancellation(string itemId)
		{
			return GetMeetingCancellation(itemId, new ItemShape(MeetingCancellationPropertyPath.AllPropertyPaths));
		}


		public MeetingCancellation GetMeetingCancellation(string itemId, IList<PropertyPath> propertyPaths)
		{
			return GetMeetingCancellation(itemId, new ItemShape(propertyPaths));
		}


		public MeetingCancellation GetMeetingCancellation(string itemId, ShapeType shapeType)
		{
			return GetMeetingCancellation(itemId, new ItemShape(shapeType));
		}


		/// <summary>
		/// The raw string is wrapped in an ItemId, so all string-id overloads end up in the ItemId
		/// overload with the same shape.
		/// </summary>
		public MeetingCancellation GetMeetingCancellation(string itemId, ItemShape itemShape)
		{
			ItemId id = new ItemId(itemId);

			return GetMeetingCancellation(id, itemShape);
		}


		public MeetingCancellation GetMeetingCancellation(ItemId itemId)
		{
			return GetMeetingCancellation(itemId, new ItemShape(MeetingCancellationPropertyPath.AllPropertyPaths));
		}


		public MeetingCancellation GetMeetingCancellation(ItemId itemId, IList<PropertyPath> propertyPaths)
		{
			return GetMeetingCancellation(itemId, new ItemShape(propertyPaths));
		}


		public MeetingCancellation GetMeetingCancellation(ItemId itemId, ShapeType shapeType)
		{
			return GetMeetingCancellation(itemId, new ItemShape(shapeType));
		}


		/// <summary>
		/// The direct cast throws InvalidCastException if the id refers to an item of another type.
		/// A null item passes through the cast as null.
		/// </summary>
		public MeetingCancellation GetMeetingCancellation(ItemId itemId, ItemShape itemShape)
		{
			return (MeetingCancellation)GetItem(itemId, itemShape);
		}


		/// <summary>
		/// The default shape covers all meeting-response property paths. The other overloads let
		/// the caller narrow it with explicit paths or a ShapeType.
		/// </summary>
		public MeetingResponse GetMeetingResponse(string itemId)
		{
			return GetMeetingResponse(itemId, new ItemShape(MeetingResponsePropertyPath.AllPropertyPaths));
		}


		public MeetingResponse GetMeetingResponse(string itemId, IList<PropertyPath> propertyPaths)
		{
			return GetMeetingResponse(itemId, new ItemShape(propertyPaths));
		}


		public MeetingResponse GetMeetingResponse(string itemId, ShapeType shapeType)
		{
			return GetMeetingResponse(itemId, new ItemShape(shapeType));
		}


		public MeetingResponse GetMeetingResponse(string itemId, ItemShape itemShape)
		{
			ItemId id = new ItemId(itemId);

			return GetMeetingResponse(id, itemShape);
		}


		public MeetingResponse GetMeetingResponse(ItemId itemId)
		{
			return GetMeetingResponse(itemId, new ItemShape(MeetingResponsePropertyPath.AllPropertyPaths));
		}


		public MeetingResponse GetMeetingResponse(ItemId itemId, IList<PropertyPath> propertyPaths)
		{
			return GetMeetingResponse(itemId, new ItemShape(propertyPaths));
		}


		public MeetingResponse GetMeetingResponse(ItemId itemId, ShapeType shapeType)
		{
			return GetMeetingResponse(itemId, new ItemShape(shapeType));
		}


		/// <summary>
		/// Casts the generic item to MeetingResponse, which fails if the stored item is of a
		/// different kind.
		/// </summary>
		public MeetingResponse GetMeetingResponse(ItemId itemId, ItemShape itemShape)
		{
			return (MeetingResponse)GetItem(itemId, itemShape);
		}
		

		/// <summary>
		/// Same overload pattern as above, with MeetingRequestPropertyPath.AllPropertyPaths as the
		/// default shape.
		/// </summary>
		public MeetingRequest GetMeetingRequest(string itemId)
		{
			return GetMeetingRequest(itemId, new ItemShape(MeetingRequestPropertyPath.AllPropertyPaths));
		}


		public MeetingRequest GetMeetingRequest(string itemId, IList<PropertyPath> propertyPaths)
		{
			return GetMeetingRequest(itemId, new ItemShape(propertyPaths));
		}


		public MeetingRequest GetMeetingRequest(string itemId, ShapeType shapeType)
		{
			return GetMeetingRequest(itemId, new ItemShape(shapeType));
		}


		public MeetingRequest GetMeetingRequest(string itemId, ItemShape itemShape)
		{
			ItemId id = new ItemId(itemId);

			return GetMeetingRequest(id, itemShape);
		}


		public MeetingRequest GetMeetingRequest(ItemId itemId)
		{
			return GetMeetingRequest(itemId, new ItemShape(MeetingRequestPropertyPath.AllPropertyPaths));
		}


		public MeetingRequest GetMeetingRequest(ItemId itemId, IList<PropertyPath> propertyPaths)
		{
			return GetMeetingRequest(itemId, new ItemShape(propertyPaths));
		}


		public MeetingRequest GetMeetingRequest(ItemId itemId, ShapeType shapeType)
		{
			return GetMeetingRequest(itemId, new ItemShape(shapeType));
		}


		/// <summary>
		/// Casts the GetItem result to MeetingRequest. Type mismatches surface here as a cast
		/// exception, not as a service error.
		/// </summary>
		public MeetingRequest GetMeetingRequest(ItemId itemId, ItemShape itemShape)
		{
			return (MeetingRequest)GetItem(itemId, itemShape);
		}


		/// <summary>
		/// MeetingMessage overloads, with all MeetingMessagePropertyPath paths as the default.
		/// </summary>
		public MeetingMessage GetMeetingMessage(string itemId)
		{
			return GetMeetingMessage(itemId, new ItemShape(MeetingMessagePropertyPath.AllPropertyPaths));
		}


		public MeetingMessage GetMeetingMessage(string itemId, IList<PropertyPath> propertyPaths)
		{
			return GetMeetingMessage(itemId, new ItemShape(propertyPaths));
		}


		public MeetingMessage GetMeetingMessage(string itemId, ShapeType shapeType)
		{
			return GetMeetingMessage(itemId, new ItemShape(shapeType));
		}


		public MeetingMessage GetMeetingMessage(string itemId, ItemShape itemShape)
		{
			ItemId id = new ItemId(itemId);

			return GetMeetingMessage(id, itemShape);
		}


		public MeetingMessage GetMeetingMessage(ItemId itemId)
		{
			return GetMeetingMessage(itemId, new ItemShape(MeetingMessagePropertyPath.AllPropertyPaths));
		}


		public MeetingMessage GetMeetingMessage(ItemId itemId, IList<PropertyPath> propertyPaths)
		{
			return GetMeetingMessage(itemId, new ItemShape(propertyPaths));
		}


		public MeetingMessage GetMeetingMessage(ItemId itemId, ShapeType shapeType)
		{
			return GetMeetingMessage(itemId, new ItemShape(shapeType));
		}


		/// <summary>
		/// Casts to MeetingMessage. Any concrete item that is not assignable to MeetingMessage
		/// makes the cast throw.
		/// </summary>
		public MeetingMessage GetMeetingMessage(ItemId itemId, ItemShape itemShape)
		{
			return (MeetingMessage)GetItem(itemId, itemShape);
		}


		/// <summary>
		/// Post overloads. When no shape is given, the default requests all PostPropertyPath paths.
		/// </summary>
		public Post GetPost(string itemId)
		{
			return GetPost(itemId, new ItemShape(PostPropertyPath.AllPropertyPaths));
		}


		public Post GetPost(string itemId, IList<PropertyPath> propertyPaths)
		{
			return GetPost(itemId, new ItemShape(propertyPaths));
		}


		public Post GetPost(string itemId, ShapeType shapeType)
		{
			return GetPost(itemId, new ItemShape(shapeType));
		}


		public Post GetPost(string itemId, ItemShape itemShape)
		{
			ItemId id = new ItemId(itemId);

			return GetPost(id, itemShape);
		}


		public Post GetPost(ItemId itemId)
		{
			return GetPost(itemId, new ItemShape(PostPropertyPath.AllPropertyPaths));
		}


		public Post GetPost(ItemId itemId, IList<PropertyPath> propertyPaths)
		{
			return GetPost(itemId, new ItemShape(propertyPaths));
		}


		public Post GetPost(ItemId itemId, ShapeType shapeType)
		{
			return GetPost(itemId, new ItemShape(shapeType));
		}


		public Post GetPost(ItemId itemId, ItemShape itemShape)
		{
			// Casts the single fetched item to Post.
			return (Post)GetItem(itemId, itemShape);
		}


		/// <summary>
		/// DistributionList overloads, with all DistributionListPropertyPath paths as the default
		/// shape.
		/// </summary>
		public DistributionList GetDistributionList(string itemId)
		{
			return GetDistributionList(itemId, new ItemShape(DistributionListPropertyPath.AllPropertyPaths));
		}


		public DistributionList GetDistributionList(string itemId, IList<PropertyPath> propertyPaths)
		{
			return GetDistributionList(itemId, new ItemShape(propertyPaths));
		}


		public DistributionList GetDistributionList(string itemId, ShapeType shapeType)
		{
			return GetDistributionList(itemId, new ItemShape(shapeType));
		}


		public DistributionList GetDistributionList(string itemId, ItemShape itemShape)
		{
			ItemId id = new ItemId(itemId);

			return GetDistributionList(id, itemShape);
		}


		public DistributionList GetDistributionList(ItemId itemId)
		{
			return GetDistributionList(itemId, new ItemShape(DistributionListPropertyPath.AllPropertyPaths));
		}


		public DistributionList GetDistributionList(ItemId itemId, IList<PropertyPath> propertyPaths)
		{
			return GetDistributionList(itemId, new ItemShape(propertyPaths));
		}


		public DistributionList GetDistributionList(ItemId itemId, ShapeType shapeType)
		{
			return GetDistributionList(itemId, new ItemShape(shapeType));
		}


		public DistributionList GetDistributionList(ItemId itemId, ItemShape itemShape)
		{
			// Casts the fetched item to DistributionList. A mismatched id throws
			// InvalidCastException.
			return (DistributionList)GetItem(itemId, itemShape);
		}


		/// <summary>
		/// Journal overloads. Each one builds an ItemShape and forwards it to the ItemId and
		/// ItemShape overload.
		/// </summary>
		public Journal GetJournal(string itemId)
		{
			return GetJournal(itemId, new ItemShape(JournalPropertyPath.AllPropertyPaths));
		}


		public Journal GetJournal(string itemId, IList<PropertyPath> propertyPaths)
		{
			return GetJournal(itemId, new ItemShape(propertyPaths));
		}


		public Journal GetJournal(string itemId, ShapeType shapeType)
		{
			return GetJournal(itemId, new ItemShape(shapeType));
		}


		public Journal GetJournal(string itemId, ItemShape itemShape)
		{
			ItemId id = new ItemId(itemId);

			return GetJournal(id, itemShape);
		}


		public Journal GetJournal(ItemId itemId)
		{
			return GetJournal(itemId, new ItemShape(JournalPropertyPath.AllPropertyPaths));
		}


		public Journal GetJournal(ItemId itemId, IList<PropertyPath> propertyPaths)
		{
			return GetJournal(itemId, new ItemShape(propertyPaths));
		}


		public Journal GetJournal(ItemId itemId, ShapeType shapeType)
		{
			return GetJournal(itemId, new ItemShape(shapeType));
		}


		public Journal GetJournal(ItemId itemId, ItemShape itemShape)
		{
			// Casts the generic item to Journal.
			return (Journal)GetItem(itemId, itemShape);
		}


		/// <summary>
		/// Note overloads, with all NotePropertyPath paths as the default shape.
		/// </summary>
		public Note GetNote(string itemId)
		{
			return GetNote(itemId, new ItemShape(NotePropertyPath.AllPropertyPaths));
		}


		public Note GetNote(string itemId, IList<PropertyPath> propertyPaths)
		{
			return GetNote(itemId, new ItemShape(propertyPaths));
		}


		public Note GetNote(string itemId, ShapeType shapeType)
		{
			return GetNote(itemId, new ItemShape(shapeType));
		}


		public Note GetNote(string itemId, ItemShape itemShape)
		{
			ItemId id = new ItemId(itemId);

			return GetNote(id, itemShape);
		}


		public Note GetNote(ItemId itemId)
		{
			return GetNote(itemId, new ItemShape(NotePropertyPath.AllPropertyPaths));
		}


		public Note GetNote(ItemId itemId, IList<PropertyPath> propertyPaths)
		{
			return GetNote(itemId, new ItemShape(propertyPaths));
		}


		public Note GetNote(ItemId itemId, ShapeType shapeType)
		{
			return GetNote(itemId, new ItemShape(shapeType));
		}


		public Note GetNote(ItemId itemId, ItemShape itemShape)
		{
			// Casts the fetched item to Note.
			return (Note)GetItem(itemId, itemShape);
		}


		/// <summary>
		/// Task here is the library's own item type returned by this service, and the default shape
		/// lists all TaskPropertyPath paths.
		/// </summary>
		public Task GetTask(string itemId)
		{
			return GetTask(itemId, new ItemShape(TaskPropertyPath.AllPropertyPaths));
		}


		public Task GetTask(string itemId, IList<PropertyPath> propertyPaths)
		{
			return GetTask(itemId, new ItemShape(propertyPaths));
		}


		public Task GetTask(string itemId, ShapeType shapeType)
		{
			return GetTask(itemId, new ItemShape(shapeType));
		}


		public Task GetTask(string itemId, ItemShape itemShape)
		{
			ItemId id = new ItemId(itemId);

			return GetTask(id, itemShape);
		}


		public Task GetTask(ItemId itemId)
		{
			return GetTask(itemId, new ItemShape(TaskPropertyPath.AllPropertyPaths));
		}


		public Task GetTask(ItemId itemId, IList<PropertyPath> propertyPaths)
		{
			return GetTask(itemId, new ItemShape(propertyPaths));
		}


		public Task GetTask(ItemId itemId, ShapeType shapeType)
		{
			return GetTask(itemId, new ItemShape(shapeType));
		}


		public Task GetTask(ItemId itemId, ItemShape itemShape)
		{
			// Casts the fetched item to the library's Task type.
			return (Task)GetItem(itemId, itemShape);
		}


		/// <summary>
		/// Appointment overloads, with all AppointmentPropertyPath paths as the default shape.
		/// </summary>
		public Appointment GetAppointment(string itemId)
		{
			return GetAppointment(itemId, new ItemShape(AppointmentPropertyPath.AllPropertyPaths));
		}


		public Appointment GetAppointment(string itemId, IList<PropertyPath> propertyPaths)
		{
			return GetAppointment(itemId, new ItemShape(propertyPaths));
		}


		public Appointment GetAppointment(string itemId, ShapeType shapeType)
		{
			return GetAppointment(itemId, new ItemShape(shapeType));
		}


		public Appointment GetAppointment(string itemId, ItemShape itemShape)
		{
			ItemId id = new ItemId(itemId);

			return GetAppointment(id, itemShape);
		}


		public Appointment GetAppointment(ItemId itemId)
		{
			return GetAppointment(itemId, new ItemShape(AppointmentPropertyPath.AllPropertyPaths));
		}


		public Appointment GetAppointment(ItemId itemId, IList<PropertyPath> propertyPaths)
		{
			return GetAppointment(itemId, new ItemShape(propertyPaths));
		}


		public Appointment GetAppointment(ItemId itemId, ShapeType shapeType)
		{
			return GetAppointment(itemId, new ItemShape(shapeType));
		}


		public Appointment GetAppointment(ItemId itemId, ItemShape itemShape)
		{
			// Casts the fetched item to Appointment.
			return (Appointment)GetItem(itemId, itemShape);
		}


		/// <summary>
		/// Contact overloads, with all ContactPropertyPath paths as the default shape.
		/// </summary>
		public Contact GetContact(string itemId)
		{
			return GetContact(itemId, new ItemShape(ContactPropertyPath.AllPropertyPaths));
		}


		public Contact GetContact(string itemId, IList<PropertyPath> propertyPaths)
		{
			return GetContact(itemId, new ItemShape(propertyPaths));
		}


		public Contact GetContact(string itemId, ShapeType shapeType)
		{
			return GetContact(itemId, new ItemShape(shapeType));
		}


		public Contact GetContact(string itemId, ItemShape itemShape)
		{
			ItemId id = new ItemId(itemId);

			return GetContact(id, itemShape);
		}


		public Contact GetContact(ItemId itemId)
		{
			return GetContact(itemId, new ItemShape(ContactPropertyPath.AllPropertyPaths));
		}


		public Contact GetContact(ItemId itemId, IList<PropertyPath> propertyPaths)
		{
			return GetContact(itemId, new ItemShape(propertyPaths));
		}


		public Contact GetContact(ItemId itemId, ShapeType shapeType)
		{
			return GetContact(itemId, new ItemShape(shapeType));
		}


		public Contact GetContact(ItemId itemId, ItemShape itemShape)
		{
			// Casts the fetched item to Contact.
			return (Contact)GetItem(itemId, itemShape);
		}


		/// <summary>
		/// Message overloads, with all MessagePropertyPath paths as the default shape.
		/// </summary>
		public Message GetMessage(string itemId)
		{
			return GetMessage(itemId, new ItemShape(MessagePropertyPath.AllPropertyPaths));
		}


		public Message GetMessage(string itemId, IList<PropertyPath> propertyPaths)
		{
			return GetMessage(itemId, new ItemShape(propertyPaths));
		}


		public Message GetMessage(string itemId, ShapeType shapeType)
		{
			return GetMessage(itemId, new ItemShape(shapeType));
		}


		public Message GetMessage(string itemId, ItemShape itemShape)
		{
			ItemId id = new ItemId(itemId);

			return GetMessage(id, itemShape);
		}


		public Message GetMessage(ItemId itemId)
		{
			return GetMessage(itemId, new ItemShape(MessagePropertyPath.AllPropertyPaths));
		}


		public Message GetMessage(ItemId itemId, IList<PropertyPath> propertyPaths)
		{
			return GetMessage(itemId, new ItemShape(propertyPaths));
		}


		public Message GetMessage(ItemId itemId, ShapeType shapeType)
		{
			return GetMessage(itemId, new ItemShape(shapeType));
		}


		public Message GetMessage(ItemId itemId, ItemShape itemShape)
		{
			// Casts the fetched item to Message. Every typed getter in this set ends in the same
			// single GetItem call.
			return (Message)GetItem(itemId, itemShape);
		}


		/// <summary>
		/// Untyped overloads. The default shape uses ItemPropertyPath.AllPropertyPaths, the generic
		/// item paths, not those of a specific subtype.
		/// </summary>
		public Item GetItem(string itemId)
		{
			return GetItem(itemId, new ItemShape(ItemPropertyPath.AllPropertyPaths));
		}


		public Item GetItem(string itemId, IList<PropertyPath> propertyPaths)
		{
			return GetItem(itemId, new ItemShape(propertyPaths));
		}


		public Item GetItem(string itemId, ShapeType shapeType)
		{
			return GetItem(itemId, new ItemShape(shapeType));
		}


		public Item GetItem(string itemId, ItemShape itemShape)
		{
			ItemId id = new ItemId(itemId);

			return GetItem(id, itemShape);
		}


		public Item GetItem(ItemId itemId)
		{
			return GetItem(itemId, new ItemShape(ItemPropertyPath.AllPropertyPaths));
		}


		public Item GetItem(ItemId itemId, IList<PropertyPath> propertyPaths)
		{
			return GetItem(itemId, new ItemShape(propertyPaths));
		}


		public Item GetItem(ItemId itemId, ShapeType shapeType)
		{
			return GetItem(itemId, new ItemShape(shapeType));
		}


		/// <summary>
		/// Every typed getter goes through this method. It sends a one-element id list and takes
		/// the first item of the first response, for example the Items[0] of responses[0] for a
		/// single id. It depends on the reply holding at least one response with at least one item.
		/// </summary>
		public Item GetItem(ItemId itemId, ItemShape itemShape)
		{
			IList<ItemId> items = new List<ItemId>();

			items.Add(itemId);

			IList<ItemInfoResponse> itemInfoResponses = GetItems(items, itemShape);

			return itemInfoResponses[0].Items[0];
		}


		/// <summary>
		/// Batch overloads, with the same generic default shape as the single-item GetItem.
		/// </summary>
		public IList<ItemInfoResponse> GetItems(IList<ItemId> items)
		{
			return GetItems(items, new ItemShape(ItemPropertyPath.AllPropertyPaths));
		}


		public IList<ItemInfoResponse> GetItems(IList<ItemId> items, IList<PropertyPath> propertyPaths)
		{
			return GetItems(items, new ItemShape(propertyPaths));
		}


		public IList<ItemInfoResponse> GetItems(IList<ItemId> items, ShapeType shapeType)
		{
			return GetItems(items, new ItemShape(shapeType));
		}


		/// <summary>
		/// Passes the ids and shape unchanged to GetItemsWithServerVersion, which returns the
		/// response list that GetItem indexes.
		/// </summary>
		public IList<ItemInfoResponse> GetItems(IList<ItemId> items, ItemShape itemShape)
		{
			return GetItemsWithServerVersion(items, itemShape);
		}
    }
}
