using System;
using System.IO;
using System.Collections.Generic;
using System.Security;
using System.Text;

using System.Net;
using Independentsoft.Webdav;

namespace Independentsoft.Exchange
{
	///<summary>
	///Exchange service is responsible of exchaging messages between client and server. 
	///</summary>
    public partial class Service
    {
		///<summary>
		///Returns an attachment with a specified identifier.
		///</summary>
		///<param name="attachmentId">The identifier of the attachment to return.</param>
		///<param name="attachmentShape">The AttachmentShape with information of how much information to return in the response.</param>
		///<return>Attachment</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
        public Attachment GetAttachment(string attachmentId, AttachmentShape attachmentShape)
        {
            IList<Attachment> attachments = null;

            IList<string> ids = new List<string>();
            ids.Add(attachmentId);

            // This call builds and sends a GetAttachment request that holds this single id.
            attachments = GetAttachments(ids, attachmentShape);

            // Exactly one id is sent, so the first entry is the requested attachment; an empty
            // result list throws ArgumentOutOfRangeException here.
            return attachments[0];
        }
        
		///<summary>
		///Returns attachments with specified identifiers.
		///</summary>
		///<param name="attachmentIds">The list of identifiers of the attachments to return.</param>
		///<return>Attachment collection</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public IList<Attachment> GetAttachments(IList<string> attachmentIds)
		{
			// Passing null means no shape element is written, so the server decides how much of
			// each attachment to return.
			return GetAttachments(attachmentIds, null);
		}

		///<summary>
		///Returns attachments with specified identifiers.
		///</summary>
		///<param name="attachmentIds">The list of identifiers of the attachments to return.</param>
		///<param name="attachmentShape">The AttachmentShape with information of how much information to return in the response.</param>
		///<return>Attachment collection</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public IList<Attachment> GetAttachments(IList<string> attachmentIds, AttachmentShape attachmentShape)
        {
            // A null list fails before any request is built; an empty list is not rejected and
            // still sends a request with an empty AttachmentIds element.
            if(attachmentIds == null)
            {
                throw new ArgumentNullException("attachmentIds");
            }

			string body = "<?xml version='1.0' encoding='utf-8'?><GetAttachment xmlns='http://schemas.microsoft.com/exchange/services/2006/messages' xmlns:t='http://schemas.microsoft.com/exchange/services/2006/types'>";

			// A null shape leaves out the shape element entirely; when present it must come before
			// AttachmentIds.
			if(attachmentShape != null)
			{
				body += attachmentShape.ToString();
			}

              body += "<AttachmentIds>";

              for(int i=0;i<attachmentIds.Count;i++)
              {
				// SecurityElement.Escape turns &, <, >, " and ' into entities, so an id cannot
				// close the single-quoted Id attribute or inject elements into the request.
				body += "<t:AttachmentId Id='" + SecurityElement.Escape(attachmentIds[i]) + "'/>";
           }

			body += "</AttachmentIds>";
     		body += "</GetAttachment>";

           try
            {
                // Both the response and its stream are disposed when the block exits, even when an
                // exception is thrown.
                using (HttpWebResponse response = Invoke(body))
                using (Stream stream = response.GetResponseStream())
				{
					GetAttachmentResponse getAttachmentResponse = new GetAttachmentResponse(stream);

					// An error response still arrives as a readable body, so it is turned into a
					// ServiceRequestException carrying the server's code, message and raw XML plus
					// the request body sent, for diagnosis.
					if (getAttachmentResponse.ResponseClass == ResponseClass.Error)
					{
						string responseCode = ResponseCodeMessages.GetErrorMessage(getAttachmentResponse.ResponseCode);
						throw new ServiceRequestException(responseCode, getAttachmentResponse.Message, getAttachmentResponse.XmlMessage, body, getAttachmentResponse.ServerVersionInfo);
					}

					return getAttachmentResponse.Attachments;

				}
			}
            catch (WebException e)
            {
				// Transport and HTTP-status failures surface as WebException; they are converted
				// here, with the request body, so callers see ArgumentException rather than
				// WebException.
				throw ParseWebException(e, body);
            }
            catch (Exception)
            {
                // A bare throw rethrows other exceptions, including the ServiceRequestException
                // above, with their original stack trace.
                throw;
            }
        }

		///<summary>
		///Returns a meeting cancellation message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting cancellation message to return.</param>
		///<return>MeetingCancellation</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingCancellation GetMeetingCancellation(string itemId)
		{
			// The default shape asks for every property path defined for meeting cancellations.
			return GetMeetingCancellation(itemId, new ItemShape(MeetingCancellationPropertyPath.AllPropertyPaths));
		}

		///<summary>
		///Returns a meeting cancellation message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting cancellation message to return.</param>
		///<param name="propertyPaths">The MeetingCancellationPropertyPath collection to return in the response.</param>
		///<return>MeetingCancellation</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingCancellation GetMeetingCancellation(string itemId, IList<PropertyPath> propertyPaths)
		{
			return GetMeetingCancellation(itemId, new ItemShape(propertyPaths));
		}

		///<summary>
		///Returns a meeting cancellation message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting cancellation message to return.</param>
		///<param name="shapeType">The ShapeType with type of information to return in the response.</param>
		///<return>MeetingCancellation</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingCancellation GetMeetingCancellation(string itemId, ShapeType shapeType)
		{
			return GetMeetingCancellation(itemId, new ItemShape(shapeType));
		}

		///<summary>
		///Returns a meeting cancellation message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting cancellation message to return.</param>
		///<param name="itemShape">The ItemShape with information of how much information to return in the response.</param>
		///<return>MeetingCancellation</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingCancellation GetMeetingCancellation(string itemId, ItemShape itemShape)
		{
			// The string is only wrapped in an ItemId; it is not checked or escaped at this point.
			ItemId id = new ItemId(itemId);

			return GetMeetingCancellation(id, itemShape);
		}

		///<summary>
		///Returns a meeting cancellation message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting cancellation message to return.</param>
		///<return>MeetingCancellation</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingCancellation GetMeetingCancellation(ItemId itemId)
		{
			return GetMeetingCancellation(itemId, new ItemShape(MeetingCancellationPropertyPath.AllPropertyPaths));
		}

		///<summary>
		///Returns a meeting cancellation message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting cancellation message to return.</param>
		///<param name="propertyPaths">The MeetingCancellationPropertyPath collection to return in the response.</param>
		///<return>MeetingCancellation</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingCancellation GetMeetingCancellation(ItemId itemId, IList<PropertyPath> propertyPaths)
		{
			return GetMeetingCancellation(itemId, new ItemShape(propertyPaths));
		}

		///<summary>
		///Returns a meeting cancellation message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting cancellation message to return.</param>
		///<param name="shapeType">The ShapeType with type of information to return in the response.</param>
		///<return>MeetingCancellation</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingCancellation GetMeetingCancellation(ItemId itemId, ShapeType shapeType)
		{
			return GetMeetingCancellation(itemId, new ItemShape(shapeType));
		}

		///<summary>
		///Returns a meeting cancellation message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting cancellation message to return.</param>
		///<param name="itemShape">The ItemShape with information of how much information to return in the response.</param>
		///<return>MeetingCancellation</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingCancellation GetMeetingCancellation(ItemId itemId, ItemShape itemShape)
		{
			// The cast throws InvalidCastException if the id names an item of a different type.
			return (MeetingCancellation)GetItem(itemId, itemShape);
		}

		///<summary>
		///Returns a meeting response message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting response message to return.</param>
		///<return>MeetingResponse</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingResponse GetMeetingResponse(string itemId)
		{
			return GetMeetingResponse(itemId, new ItemShape(MeetingResponsePropertyPath.AllPropertyPaths));
		}

		///<summary>
		///Returns a meeting response message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting response message to return.</param>
		///<param name="propertyPaths">The MeetingResponsePropertyPath collection to return in the response.</param>
		///<return>MeetingResponse</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingResponse GetMeetingResponse(string itemId, IList<PropertyPath> propertyPaths)
		{
			return GetMeetingResponse(itemId, new ItemShape(propertyPaths));
		}

		///<summary>
		///Returns a meeting response message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting response message to return.</param>
		///<param name="shapeType">The ShapeType with type of information to return in the response.</param>
		///<return>MeetingResponse</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingResponse GetMeetingResponse(string itemId, ShapeType shapeType)
		{
			return GetMeetingResponse(itemId, new ItemShape(shapeType));
		}

		///<summary>
		///Returns a meeting response message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting response message to return.</param>
		///<param name="itemShape">The ItemShape with information of how much information to return in the response.</param>
		///<return>MeetingResponse</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingResponse GetMeetingResponse(string itemId, ItemShape itemShape)
		{
			ItemId id = new ItemId(itemId);

			return GetMeetingResponse(id, itemShape);
		}

		///<summary>
		///Returns a meeting response message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting response message to return.</param>
		///<return>MeetingResponse</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingResponse GetMeetingResponse(ItemId itemId)
		{
			return GetMeetingResponse(itemId, new ItemShape(MeetingResponsePropertyPath.AllPropertyPaths));
		}

		///<summary>
		///Returns a meeting response message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting response message to return.</param>
		///<param name="propertyPaths">The MeetingResponsePropertyPath collection to return in the response.</param>
		///<return>MeetingResponse</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingResponse GetMeetingResponse(ItemId itemId, IList<PropertyPath> propertyPaths)
		{
			return GetMeetingResponse(itemId, new ItemShape(propertyPaths));
		}

		///<summary>
		///Returns a meeting response message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting response message to return.</param>
		///<param name="shapeType">The ShapeType with type of information to return in the response.</param>
		///<return>MeetingResponse</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingResponse GetMeetingResponse(ItemId itemId, ShapeType shapeType)
		{
			return GetMeetingResponse(itemId, new ItemShape(shapeType));
		}

		///<summary>
		///Returns a meeting response message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting response message to return.</param>
		///<param name="itemShape">The ItemShape with information of how much information to return in the response.</param>
		///<return>MeetingResponse</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingResponse GetMeetingResponse(ItemId itemId, ItemShape itemShape)
		{
			return (MeetingResponse)GetItem(itemId, itemShape);
		}

		///<summary>
		///Returns a meeting request message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting request message to return.</param>
		///<return>MeetingRequest</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingRequest GetMeetingRequest(string itemId)
		{
			return GetMeetingRequest(itemId, new ItemShape(MeetingRequestPropertyPath.AllPropertyPaths));
		}

		///<summary>
		///Returns a meeting request message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting request message to return.</param>
		///<param name="propertyPaths">The MeetingRequestPropertyPath collection to return in the response.</param>
		///<return>MeetingRequest</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingRequest GetMeetingRequest(string itemId, IList<PropertyPath> propertyPaths)
		{
			return GetMeetingRequest(itemId, new ItemShape(propertyPaths));
		}

		///<summary>
		///Returns a meeting request message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting request message to return.</param>
		///<param name="shapeType">The ShapeType with type of information to return in the response.</param>
		///<return>MeetingRequest</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingRequest GetMeetingRequest(string itemId, ShapeType shapeType)
		{
			return GetMeetingRequest(itemId, new ItemShape(shapeType));
		}

		///<summary>
		///Returns a meeting request message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting request message to return.</param>
		///<param name="itemShape">The ItemShape with information of how much information to return in the response.</param>
		///<return>MeetingRequest</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingRequest GetMeetingRequest(string itemId, ItemShape itemShape)
		{
			ItemId id = new ItemId(itemId);

			return GetMeetingRequest(id, itemShape);
		}

		///<summary>
		///Returns a meeting request message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting request message to return.</param>
		///<return>MeetingRequest</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingRequest GetMeetingRequest(ItemId itemId)
		{
			return GetMeetingRequest(itemId, new ItemShape(MeetingRequestPropertyPath.AllPropertyPaths));
		}

		///<summary>
		///Returns a meeting request message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting request message to return.</param>
		///<param name="propertyPaths">The MeetingRequestPropertyPath collection to return in the response.</param>
		///<return>MeetingRequest</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingRequest GetMeetingRequest(ItemId itemId, IList<PropertyPath> propertyPaths)
		{
			return GetMeetingRequest(itemId, new ItemShape(propertyPaths));
		}

		///<summary>
		///Returns a meeting request message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting request message to return.</param>
		///<param name="shapeType">The ShapeType with type of information to return in the response.</param>
		///<return>MeetingRequest</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingRequest GetMeetingRequest(ItemId itemId, ShapeType shapeType)
		{
			return GetMeetingRequest(itemId, new ItemShape(shapeType));
		}

		///<summary>
		///Returns a meeting request message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting request message to return.</param>
		///<param name="itemShape">The ItemShape with information of how much information to return in the response.</param>
		///<return>MeetingRequest</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingRequest GetMeetingRequest(ItemId itemId, ItemShape itemShape)
		{
			return (MeetingRequest)GetItem(itemId, itemShape);
		}

		///<summary>
		///Returns a meeting message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting message to return.</param>
		///<return>MeetingMessage</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingMessage GetMeetingMessage(string itemId)
		{
			return GetMeetingMessage(itemId, new ItemShape(MeetingMessagePropertyPath.AllPropertyPaths));
		}

		///<summary>
		///Returns a meeting message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting message to return.</param>
		///<param name="propertyPaths">The MeetingMessagePropertyPath collection to return in the response.</param>
		///<return>MeetingMessage</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingMessage GetMeetingMessage(string itemId, IList<PropertyPath> propertyPaths)
		{
			return GetMeetingMessage(itemId, new ItemShape(propertyPaths));
		}

		///<summary>
		///Returns a meeting message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting message to return.</param>
		///<param name="shapeType">The ShapeType with type of information to return in the response.</param>
		///<return>MeetingMessage</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingMessage GetMeetingMessage(string itemId, ShapeType shapeType)
		{
			return GetMeetingMessage(itemId, new ItemShape(shapeType));
		}

		///<summary>
		///Returns a meeting message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting message to return.</param>
		///<param name="itemShape">The ItemShape with information of how much information to return in the response.</param>
		///<return>MeetingMessage</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingMessage GetMeetingMessage(string itemId, ItemShape itemShape)
		{
			ItemId id = new ItemId(itemId);

			return GetMeetingMessage(id, itemShape);
		}

		///<summary>
		///Returns a meeting message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting message to return.</param>
		///<return>MeetingMessage</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingMessage GetMeetingMessage(ItemId itemId)
		{
			return GetMeetingMessage(itemId, new ItemShape(MeetingMessagePropertyPath.AllPropertyPaths));
		}

		///<summary>
		///Returns a meeting message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting message to return.</param>
		///<param name="propertyPaths">The MeetingMessagePropertyPath collection to return in the response.</param>
		///<return>MeetingMessage</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingMessage GetMeetingMessage(ItemId itemId, IList<PropertyPath> propertyPaths)
		{
			return GetMeetingMessage(itemId, new ItemShape(propertyPaths));
		}

		///<summary>
		///Returns a meeting message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting message to return.</param>
		///<param name="shapeType">The ShapeType with type of information to return in the response.</param>
		///<return>MeetingMessage</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingMessage GetMeetingMessage(ItemId itemId, ShapeType shapeType)
		{
			return GetMeetingMessage(itemId, new ItemShape(shapeType));
		}

		///<summary>
		///Returns a meeting message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the meeting message to return.</param>
		///<param name="itemShape">The ItemShape with information of how much information to return in the response.</param>
		///<return>MeetingMessage</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public MeetingMessage GetMeetingMessage(ItemId itemId, ItemShape itemShape)
		{
			return (MeetingMessage)GetItem(itemId, itemShape);
		}

		///<summary>
		///Returns a post with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the post to return.</param>
		///<return>Post</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Post GetPost(string itemId)
		{
			return GetPost(itemId, new ItemShape(PostPropertyPath.AllPropertyPaths));
		}

		///<summary>
		///Returns a post with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the post to return.</param>
		///<param name="propertyPaths">The PostPropertyPath collection to return in the response.</param>
		///<return>Post</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Post GetPost(string itemId, IList<PropertyPath> propertyPaths)
		{
			return GetPost(itemId, new ItemShape(propertyPaths));
		}

		///<summary>
		///Returns a post with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the post to return.</param>
		///<param name="shapeType">The ShapeType with type of information to return in the response.</param>
		///<return>Post</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Post GetPost(string itemId, ShapeType shapeType)
		{
			return GetPost(itemId, new ItemShape(shapeType));
		}

		///<summary>
		///Returns a post with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the post to return.</param>
		///<param name="itemShape">The ItemShape with information of how much information to return in the response.</param>
		///<return>Post</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Post GetPost(string itemId, ItemShape itemShape)
		{
			ItemId id = new ItemId(itemId);

			return GetPost(id, itemShape);
		}

		///<summary>
		///Returns a post with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the post to return.</param>
		///<return>Post</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Post GetPost(ItemId itemId)
		{
			return GetPost(itemId, new ItemShape(PostPropertyPath.AllPropertyPaths));
		}

		///<summary>
		///Returns a post with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the post to return.</param>
		///<param name="propertyPaths">The PostPropertyPath collection to return in the response.</param>
		///<return>Post</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Post GetPost(ItemId itemId, IList<PropertyPath> propertyPaths)
		{
			return GetPost(itemId, new ItemShape(propertyPaths));
		}

		///<summary>
		///Returns a post with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the post to return.</param>
		///<param name="shapeType">The ShapeType with type of information to return in the response.</param>
		///<return>Post</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Post GetPost(ItemId itemId, ShapeType shapeType)
		{
			return GetPost(itemId, new ItemShape(shapeType));
		}

		///<summary>
		///Returns a post with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the post to return.</param>
		///<param name="itemShape">The ItemShape with information of how much information to return in the response.</param>
		///<return>Post</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Post GetPost(ItemId itemId, ItemShape itemShape)
		{
			return (Post)GetItem(itemId, itemShape);
		}

		///<summary>
		///Returns a distribution list with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the distribution list to return.</param>
		///<return>DistributionList</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public DistributionList GetDistributionList(string itemId)
		{
			return GetDistributionList(itemId, new ItemShape(DistributionListPropertyPath.AllPropertyPaths));
		}

		///<summary>
		///Returns a distribution list with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the distribution list to return.</param>
		///<param name="propertyPaths">The DistributionListPropertyPath collection to return in the response.</param>
		///<return>DistributionList</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public DistributionList GetDistributionList(string itemId, IList<PropertyPath> propertyPaths)
		{
			return GetDistributionList(itemId, new ItemShape(propertyPaths));
		}

		///<summary>
		///Returns a distribution list with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the distribution list to return.</param>
		///<param name="shapeType">The ShapeType with type of information to return in the response.</param>
		///<return>DistributionList</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public DistributionList GetDistributionList(string itemId, ShapeType shapeType)
		{
			return GetDistributionList(itemId, new ItemShape(shapeType));
		}

		///<summary>
		///Returns a distribution list with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the distribution list to return.</param>
		///<param name="itemShape">The ItemShape with information of how much information to return in the response.</param>
		///<return>DistributionList</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public DistributionList GetDistributionList(string itemId, ItemShape itemShape)
		{
			ItemId id = new ItemId(itemId);

			return GetDistributionList(id, itemShape);
		}

		///<summary>
		///Returns a distribution list with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the distribution list to return.</param>
		///<return>DistributionList</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public DistributionList GetDistributionList(ItemId itemId)
		{
			return GetDistributionList(itemId, new ItemShape(DistributionListPropertyPath.AllPropertyPaths));
		}

		///<summary>
		///Returns a distribution list with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the distribution list to return.</param>
		///<param name="propertyPaths">The DistributionListPropertyPath collection to return in the response.</param>
		///<return>DistributionList</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public DistributionList GetDistributionList(ItemId itemId, IList<PropertyPath> propertyPaths)
		{
			return GetDistributionList(itemId, new ItemShape(propertyPaths));
		}

		///<summary>
		///Returns a distribution list with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the distribution list to return.</param>
		///<param name="shapeType">The ShapeType with type of information to return in the response.</param>
		///<return>DistributionList</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public DistributionList GetDistributionList(ItemId itemId, ShapeType shapeType)
		{
			return GetDistributionList(itemId, new ItemShape(shapeType));
		}

		///<summary>
		///Returns a distribution list with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the distribution list to return.</param>
		///<param name="itemShape">The ItemShape with information of how much information to return in the response.</param>
		///<return>DistributionList</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public DistributionList GetDistributionList(ItemId itemId, ItemShape itemShape)
		{
			return (DistributionList)GetItem(itemId, itemShape);
		}

		///<summary>
		///Returns a journal with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the journal to return.</param>
		///<return>Journal</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Journal GetJournal(string itemId)
		{
			return GetJournal(itemId, new ItemShape(JournalPropertyPath.AllPropertyPaths));
		}

		///<summary>
		///Returns a journal with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the journal to return.</param>
		///<param name="propertyPaths">The JournalPropertyPath collection to return in the response.</param>
		///<return>Journal</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Journal GetJournal(string itemId, IList<PropertyPath> propertyPaths)
		{
			return GetJournal(itemId, new ItemShape(propertyPaths));
		}

		///<summary>
		///Returns a journal with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the journal to return.</param>
		///<param name="shapeType">The ShapeType with type of information to return in the response.</param>
		///<return>Journal</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Journal GetJournal(string itemId, ShapeType shapeType)
		{
			return GetJournal(itemId, new ItemShape(shapeType));
		}

		///<summary>
		///Returns a journal with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the journal to return.</param>
		///<param name="itemShape">The ItemShape with information of how much information to return in the response.</param>
		///<return>Journal</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Journal GetJournal(string itemId, ItemShape itemShape)
		{
			ItemId id = new ItemId(itemId);

			return GetJournal(id, itemShape);
		}

		///<summary>
		///Returns a journal with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the journal to return.</param>
		///<return>Journal</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Journal GetJournal(ItemId itemId)
		{
			return GetJournal(itemId, new ItemShape(JournalPropertyPath.AllPropertyPaths));
		}

		///<summary>
		///Returns a journal with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the journal to return.</param>
		///<param name="propertyPaths">The JournalPropertyPath collection to return in the response.</param>
		///<return>Journal</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Journal GetJournal(ItemId itemId, IList<PropertyPath> propertyPaths)
		{
			return GetJournal(itemId, new ItemShape(propertyPaths));
		}

		///<summary>
		///Returns a journal with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the journal to return.</param>
		///<param name="shapeType">The ShapeType with type of information to return in the response.</param>
		///<return>Journal</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Journal GetJournal(ItemId itemId, ShapeType shapeType)
		{
			return GetJournal(itemId, new ItemShape(shapeType));
		}

		///<summary>
		///Returns a journal with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the journal to return.</param>
		///<param name="itemShape">The ItemShape with information of how much information to return in the response.</param>
		///<return>Journal</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Journal GetJournal(ItemId itemId, ItemShape itemShape)
		{
			return (Journal)GetItem(itemId, itemShape);
		}

		///<summary>
		///Returns a note with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the note to return.</param>
		///<return>Note</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Note GetNote(string itemId)
		{
			return GetNote(itemId, new ItemShape(NotePropertyPath.AllPropertyPaths));
		}

		///<summary>
		///Returns a note with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the note to return.</param>
		///<param name="propertyPaths">The NotePropertyPath collection to return in the response.</param>
		///<return>Note</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Note GetNote(string itemId, IList<PropertyPath> propertyPaths)
		{
			return GetNote(itemId, new ItemShape(propertyPaths));
		}

		///<summary>
		///Returns a note with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the note to return.</param>
		///<param name="shapeType">The ShapeType with type of information to return in the response.</param>
		///<return>Note</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Note GetNote(string itemId, ShapeType shapeType)
		{
			return GetNote(itemId, new ItemShape(shapeType));
		}

		///<summary>
		///Returns a note with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the note to return.</param>
		///<param name="itemShape">The ItemShape with information of how much information to return in the response.</param>
		///<return>Note</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Note GetNote(string itemId, ItemShape itemShape)
		{
			ItemId id = new ItemId(itemId);

			return GetNote(id, itemShape);
		}

		///<summary>
		///Returns a note with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the note to return.</param>
		///<return>Note</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Note GetNote(ItemId itemId)
		{
			return GetNote(itemId, new ItemShape(NotePropertyPath.AllPropertyPaths));
		}

		///<summary>
		///Returns a note with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the note to return.</param>
		///<param name="propertyPaths">The NotePropertyPath collection to return in the response.</param>
		///<return>Note</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Note GetNote(ItemId itemId, IList<PropertyPath> propertyPaths)
		{
			return GetNote(itemId, new ItemShape(propertyPaths));
		}

		///<summary>
		///Returns a note with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the note to return.</param>
		///<param name="shapeType">The ShapeType with type of information to return in the response.</param>
		///<return>Note</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Note GetNote(ItemId itemId, ShapeType shapeType)
		{
			return GetNote(itemId, new ItemShape(shapeType));
		}

		///<summary>
		///Returns a note with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the note to return.</param>
		///<param name="itemShape">The ItemShape with information of how much information to return in the response.</param>
		///<return>Note</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Note GetNote(ItemId itemId, ItemShape itemShape)
		{
			return (Note)GetItem(itemId, itemShape);
		}

		///<summary>
		///Returns a task with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the task to return.</param>
		///<return>Task</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Task GetTask(string itemId)
		{
			return GetTask(itemId, new ItemShape(TaskPropertyPath.AllPropertyPaths));
		}

		///<summary>
		///Returns a task with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the task to return.</param>
		///<param name="propertyPaths">The TaskPropertyPath collection to return in the response.</param>
		///<return>Task</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Task GetTask(string itemId, IList<PropertyPath> propertyPaths)
		{
			return GetTask(itemId, new ItemShape(propertyPaths));
		}

		///<summary>
		///Returns a task with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the task to return.</param>
		///<param name="shapeType">The ShapeType with type of information to return in the response.</param>
		///<return>Task</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Task GetTask(string itemId, ShapeType shapeType)
		{
			return GetTask(itemId, new ItemShape(shapeType));
		}

		///<summary>
		///Returns a task with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the task to return.</param>
		///<param name="itemShape">The ItemShape with information of how much information to return in the response.</param>
		///<return>Task</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Task GetTask(string itemId, ItemShape itemShape)
		{
			ItemId id = new ItemId(itemId);

			return GetTask(id, itemShape);
		}

		///<summary>
		///Returns a task with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the task to return.</param>
		///<return>Task</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Task GetTask(ItemId itemId)
		{
			return GetTask(itemId, new ItemShape(TaskPropertyPath.AllPropertyPaths));
		}

		///<summary>
		///Returns a task with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the task to return.</param>
		///<param name="propertyPaths">The TaskPropertyPath collection to return in the response.</param>
		///<return>Task</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Task GetTask(ItemId itemId, IList<PropertyPath> propertyPaths)
		{
			return GetTask(itemId, new ItemShape(propertyPaths));
		}

		///<summary>
		///Returns a task with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the task to return.</param>
		///<param name="shapeType">The ShapeType with type of information to return in the response.</param>
		///<return>Task</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Task GetTask(ItemId itemId, ShapeType shapeType)
		{
			return GetTask(itemId, new ItemShape(shapeType));
		}

		///<summary>
		///Returns a task with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the task to return.</param>
		///<param name="itemShape">The ItemShape with information of how much information to return in the response.</param>
		///<return>Task</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Task GetTask(ItemId itemId, ItemShape itemShape)
		{
			// The cast throws InvalidCastException if the id names an item of a different type;
			// Task here is this library's item type.
			return (Task)GetItem(itemId, itemShape);
		}

		///<summary>
		///Returns an appointment with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the apointment to return.</param>
		///<return>Appointment</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Appointment GetAppointment(string itemId)
		{
			return GetAppointment(itemId, new ItemShape(AppointmentPropertyPath.AllPropertyPaths));
		}

		///<summary>
		///Returns an appointment with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the apointment to return.</param>
		///<param name="propertyPaths">The AppointmentPropertyPath collection to return in the response.</param>
		///<return>Appointment</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Appointment GetAppointment(string itemId, IList<PropertyPath> propertyPaths)
		{
			return GetAppointment(itemId, new ItemShape(propertyPaths));
		}

		///<summary>
		///Returns an appointment with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the apointment to return.</param>
		///<param name="shapeType">The ShapeType with type of information to return in the response.</param>
		///<return>Appointment</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Appointment GetAppointment(string itemId, ShapeType shapeType)
		{
			return GetAppointment(itemId, new ItemShape(shapeType));
		}

		///<summary>
		///Returns an appointment with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the apointment to return.</param>
		///<param name="itemShape">The ItemShape with information of how much information to return in the response.</param>
		///<return>Appointment</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Appointment GetAppointment(string itemId, ItemShape itemShape)
		{
			ItemId id = new ItemId(itemId);

			return GetAppointment(id, itemShape);
		}

		///<summary>
		///Returns an appointment with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the apointment to return.</param>
		///<return>Appointment</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Appointment GetAppointment(ItemId itemId)
		{
			return GetAppointment(itemId, new ItemShape(AppointmentPropertyPath.AllPropertyPaths));
		}

		///<summary>
		///Returns an appointment with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the apointment to return.</param>
		///<param name="propertyPaths">The AppointmentPropertyPath collection to return in the response.</param>
		///<return>Appointment</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Appointment GetAppointment(ItemId itemId, IList<PropertyPath> propertyPaths)
		{
			return GetAppointment(itemId, new ItemShape(propertyPaths));
		}

		///<summary>
		///Returns an appointment with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the apointment to return.</param>
		///<param name="shapeType">The ShapeType with type of information to return in the response.</param>
		///<return>Appointment</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Appointment GetAppointment(ItemId itemId, ShapeType shapeType)
		{
			return GetAppointment(itemId, new ItemShape(shapeType));
		}

		///<summary>
		///Returns an appointment with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the apointment to return.</param>
		///<param name="itemShape">The ItemShape with information of how much information to return in the response.</param>
		///<return>Appointment</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Appointment GetAppointment(ItemId itemId, ItemShape itemShape)
		{
			return (Appointment)GetItem(itemId, itemShape);
		}

		///<summary>
		///Returns a contact with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the contact to return.</param>
		///<return>Contact</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Contact GetContact(string itemId)
		{
			return GetContact(itemId, new ItemShape(ContactPropertyPath.AllPropertyPaths));
		}

		///<summary>
		///Returns a contact with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the contact to return.</param>
		///<param name="propertyPaths">The ContactPropertyPath collection to return in the response.</param>
		///<return>Contact</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Contact GetContact(string itemId, IList<PropertyPath> propertyPaths)
		{
			return GetContact(itemId, new ItemShape(propertyPaths));
		}

		///<summary>
		///Returns a contact with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the contact to return.</param>
		///<param name="shapeType">The ShapeType with type of information to return in the response.</param>
		///<return>Contact</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Contact GetContact(string itemId, ShapeType shapeType)
		{
			return GetContact(itemId, new ItemShape(shapeType));
		}

		///<summary>
		///Returns a contact with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the contact to return.</param>
		///<param name="itemShape">The ItemShape with information of how much information to return in the response.</param>
		///<return>Contact</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Contact GetContact(string itemId, ItemShape itemShape)
		{
			ItemId id = new ItemId(itemId);

			return GetContact(id, itemShape);
		}

		///<summary>
		///Returns a contact with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the contact to return.</param>
		///<return>Contact</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Contact GetContact(ItemId itemId)
		{
			return GetContact(itemId, new ItemShape(ContactPropertyPath.AllPropertyPaths));
		}

		///<summary>
		///Returns a contact with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the contact to return.</param>
		///<param name="propertyPaths">The ContactPropertyPath collection to return in the response.</param>
		///<return>Contact</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Contact GetContact(ItemId itemId, IList<PropertyPath> propertyPaths)
		{
			return GetContact(itemId, new ItemShape(propertyPaths));
		}

		///<summary>
		///Returns a contact with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the contact to return.</param>
		///<param name="shapeType">The ShapeType with type of information to return in the response.</param>
		///<return>Contact</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Contact GetContact(ItemId itemId, ShapeType shapeType)
		{
			return GetContact(itemId, new ItemShape(shapeType));
		}

		///<summary>
		///Returns a contact with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the contact to return.</param>
		///<param name="itemShape">The ItemShape with information of how much information to return in the response.</param>
		///<return>Contact</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Contact GetContact(ItemId itemId, ItemShape itemShape)
		{
			return (Contact)GetItem(itemId, itemShape);
		}

		///<summary>
		///Returns a message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the message to return.</param>
		///<return>Message</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Message GetMessage(string itemId)
		{
			return GetMessage(itemId, new ItemShape(MessagePropertyPath.AllPropertyPaths));
		}

		///<summary>
		///Returns a message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the message to return.</param>
		///<param name="propertyPaths">The MessagePropertyPath collection to return in the response.</param>
		///<return>Message</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Message GetMessage(string itemId, IList<PropertyPath> propertyPaths)
		{
			return GetMessage(itemId, new ItemShape(propertyPaths));
		}

		///<summary>
		///Returns a message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the message to return.</param>
		///<param name="shapeType">The ShapeType with type of information to return in the response.</param>
		///<return>Message</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Message GetMessage(string itemId, ShapeType shapeType)
		{
			return GetMessage(itemId, new ItemShape(shapeType));
		}

		///<summary>
		///Returns a message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the message to return.</param>
		///<param name="itemShape">The ItemShape with information of how much information to return in the response.</param>
		///<return>Message</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Message GetMessage(string itemId, ItemShape itemShape)
		{
			ItemId id = new ItemId(itemId);

			return GetMessage(id, itemShape);
		}

		///<summary>
		///Returns a message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the message to return.</param>
		///<return>Message</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Message GetMessage(ItemId itemId)
		{
			return GetMessage(itemId, new ItemShape(MessagePropertyPath.AllPropertyPaths));
		}

		///<summary>
		///Returns a message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the message to return.</param>
		///<param name="propertyPaths">The MessagePropertyPath collection to return in the response.</param>
		///<return>Message</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Message GetMessage(ItemId itemId, IList<PropertyPath> propertyPaths)
		{
			return GetMessage(itemId, new ItemShape(propertyPaths));
		}

		///<summary>
		///Returns a message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the message to return.</param>
		///<param name="shapeType">The ShapeType with type of information to return in the response.</param>
		///<return>Message</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Message GetMessage(ItemId itemId, ShapeType shapeType)
		{
			return GetMessage(itemId, new ItemShape(shapeType));
		}

		///<summary>
		///Returns a message with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the message to return.</param>
		///<param name="itemShape">The ItemShape with information of how much information to return in the response.</param>
		///<return>Message</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Message GetMessage(ItemId itemId, ItemShape itemShape)
		{
			return (Message)GetItem(itemId, itemShape);
		}

		///<summary>
		///Returns an item with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the item to return.</param>
		///<return>Item</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
        public Item GetItem(string itemId)
        {
            // The default shape asks for every property path defined at the item level.
            return GetItem(itemId, new ItemShape(ItemPropertyPath.AllPropertyPaths));
        }

		///<summary>
		///Returns an item with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the item to return.</param>
		///<param name="propertyPaths">The ItemPropertyPath collection to return in the response.</param>
		///<return>Item</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
        public Item GetItem(string itemId, IList<PropertyPath> propertyPaths)
        {
            return GetItem(itemId, new ItemShape(propertyPaths));
        }

		///<summary>
		///Returns an item with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the item to return.</param>
		///<param name="shapeType">The ShapeType with type of information to return in the response.</param>
		///<return>Item</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
        public Item GetItem(string itemId, ShapeType shapeType)
        {
            return GetItem(itemId, new ItemShape(shapeType));
        }

		///<summary>
		///Returns an item with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the item to return.</param>
		///<param name="itemShape">The ItemShape with information of how much information to return in the response.</param>
		///<return>Item</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
        public Item GetItem(string itemId, ItemShape itemShape)
        {
            // The string is only wrapped in an ItemId; the overload taking an ItemId does the
            // actual request.
            ItemId id = new ItemId(itemId);

            return GetItem(id, itemShape);
        }

		///<summary>
		///Returns an item with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the item to return.</param>
		///<return>Item</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
        public Item GetItem(ItemId itemId)
        {
            return GetItem(itemId, new ItemShape(ItemPropertyPath.AllPropertyPaths));
        }

		///<summary>
		///Returns an item with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the item to return.</param>
		///<param name="propertyPaths">The ItemPropertyPath collection to return in the response.</param>
		///<return>Item</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Item GetItem(ItemId itemId, IList<PropertyPath> propertyPaths)
		{
			return GetItem(itemId, new ItemShape(propertyPaths));
		}

		///<summary>
		///Returns an item with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the item to return.</param>
		///<param name="shapeType">The ShapeType with type of information to return in the response.</param>
		///<return>Item</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Item GetItem(ItemId itemId, ShapeType shapeType)
		{
			return GetItem(itemId, new ItemShape(shapeType));
		}

		///<summary>
		///Returns an item with a specified identifier.
		///</summary>
		///<param name="itemId">The identifier of the item to return.</param>
		///<param name="itemShape">The ItemShape with information of how much information to return in the response.</param>
		///<return>Item</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public Item GetItem(ItemId itemId, ItemShape itemShape)
		{
			IList<ItemInfoResponse> infoResponses = null;

			IList<ItemId> ids = new List<ItemId>();
			ids.Add(itemId);

			// This call builds and sends a GetItem request that holds this single id.
			infoResponses = GetItems(ids, itemShape);

			// One id was sent, so the answer is the first item of the first response; if either
			// list is empty, this line throws ArgumentOutOfRangeException.
			return infoResponses[0].Items[0];
		}

		///<summary>
		///Returns items with specified identifiers.
		///</summary>
		///<param name="items">The list of identifiers of the items to return.</param>
		///<return>ItemInfoResponse collection</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
        public IList<ItemInfoResponse> GetItems(IList<ItemId> items)
        {
            // With no shape given, every item-level property path is requested, not the paths of
            // any specific item type.
            return GetItems(items, new ItemShape(ItemPropertyPath.AllPropertyPaths));
        }

		///<summary>
		///Returns items with specified identifiers.
		///</summary>
		///<param name="items">The list of identifiers of the items to return.</param>
		///<param name="propertyPaths">The ItemPropertyPath collection to return in the response.</param>
		///<return>ItemInfoResponse collection</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
        public IList<ItemInfoResponse> GetItems(IList<ItemId> items, IList<PropertyPath> propertyPaths)
        {
            return GetItems(items, new ItemShape(propertyPaths));
        }

		///<summary>
		///Returns items with specified identifiers.
		///</summary>
		///<param name="items">The list of identifiers of the items to return.</param>
		///<param name="shapeType">The ShapeType with type of information to return in the response.</param>
		///<return>ItemInfoResponse collection</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
		public IList<ItemInfoResponse> GetItems(IList<ItemId> items, ShapeType shapeType)
		{
			return GetItems(items, new ItemShape(shapeType));
		}

		///<summary>
		///Returns items with specified identifiers.
		///</summary>
		///<param name="items">The list of identifiers of the items to return.</param>
		///<param name="itemShape">The ItemShape with information of how much information to return in the response.</param>
		///<return>ItemInfoResponse collection</return>
		///<exception cref="NullReferenceException"></exception>
		///<exception cref="ArgumentNullException"></exception>
		///<exception cref="ServiceException"></exception>
		///<exception cref="ArgumentException"></exception>
        public IList<ItemInfoResponse> GetItems(IList<ItemId> items, ItemShape itemShape)
        {
            // A null list fails before any request is built; an empty list is not rejected and
            // still sends a request with an empty ItemIds element.
            if(items == null)
            {
                throw new ArgumentNullException("items");
            }

            string body = @"<?xml version='1.0' encoding='utf-8'?>
<GetItem xmlns='http://schemas.microsoft.com/exchange/services/2006/messages' xmlns:t='http://schemas.microsoft.com/exchange/services/2006/types'>";

			// A null shape leaves out the shape element entirely, so the server applies its own
			// default; the shape must come before ItemIds in the request.
			if(itemShape != null)
			{
				body += itemShape.ToString();
			}

			body += @"<ItemIds>";

			for(int i=0;i<items.Count;i++)
			{
				// Each ItemId writes its own XML element here, unlike the attachment ids, which
				// are escaped inline; ids go into the request in list order.
				body += items[i].GetItemString();
			}

			body += @"</ItemIds>
</GetItem>";

			try
			{
				HttpWebResponse response = Invoke(body);

				using (Stream stream = response.GetResponseStream())
				{
					IList<ItemInfoResponse> responses = ItemInfoResponse(stream, "GetItemResponseMessage");

					// An error response still arrives as a readable body, so it is turned into a
					// ServiceRequestException carrying the server's code, message and raw XML plus
					// the request body sent.
					if (responses.Count == 1 && responses[0].ResponseClass == ResponseClass.Error)
					{
						string responseCode = EnumUtil.ResponseCodeToString(responses[0].ResponseCode);
						throw new ServiceRequestException(responseCode, responses[0].Message, responses[0].XmlMessage, body, responses[0].ServerVersionInfo);
					}

					return responses;
				}
			}
			catch (WebException e)
			{
				// Transport and HTTP-status failures surface as WebException; they are converted
				// here, with the request body, so callers see ArgumentException rather than
				// WebException.
				throw ParseWebException(e, body);
			}
			catch (Exception)
			{
				// A bare throw rethrows other exceptions, including the ServiceRequestException
				// above, with their original stack trace.
				throw;
			}
        }		
	}
}
