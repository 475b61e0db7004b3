using Independentsoft.Sip.Methods;
using Independentsoft.Sip.Sdp;

namespace Independentsoft.Sip
{
	/// <summary>
	/// SIP client.
	/// </summary>
	public partial class SipClient
	{
		/// <summary>
		/// Publishes event state for the user's own address: To, From and the request URI all come
		/// from the same contact. The entity tag goes into SIP-If-Match so the server updates the
		/// state it issued under that tag. A null contact throws NullReferenceException when its
		/// Address is read.
		/// </summary>
		private RequestResponse ModifyEventStateRequest(ContactInfo from, string eventName, string entityTag, int expires, string body, string contentType)
		{
			Publish request = new Publish();
			request.To = from;
			request.From = from;
			request.Event = eventName;
			request.SipIfMatch = entityTag;
			request.Expires = expires;
			request.Uri = from.Address;
			request.ContentType = contentType;
			request.Body = body;

			return SendRequest(request);
		}

		/// <summary>
		/// Removes existing event state.
		/// </summary>
		/// <param name="from">SIP user</param>
		/// <param name="eventName">Event name</param>
		/// <param name="entityTag">Entity tag</param>
		/// <returns>Request response</returns>
		public RequestResponse RemoveEventState(string from, string eventName, string entityTag)
		{
			ContactInfo fromContact = new ContactInfo(from);

			return RemoveEventState(fromContact, eventName, entityTag);
		}

        /// <summary>
        /// Removes existing event state.
        /// </summary>
        /// <param name="from">SIP user</param>
        /// <param name="eventName">Event name</param>
        /// <param name="entityTag">Entity tag</param>
        /// <returns>Request response</returns>
        public RequestResponse RemoveEventState(ContactInfo from, string eventName, string entityTag)
		{
			return PublishRemoval(from, eventName, entityTag);
		}

		/// <summary>
		/// Removal is a PUBLISH with Expires 0 and the entity tag of the state to drop. No body or
		/// content type is set.
		/// </summary>
		private RequestResponse PublishRemoval(ContactInfo from, string eventName, string entityTag)
		{
			Publish request = new Publish();
			request.To = from;
			request.From = from;
			request.Event = eventName;
			request.SipIfMatch = entityTag;
			// Zero is what turns this PUBLISH into a removal. Any positive value would refresh the
			// state instead.
			request.Expires = 0;
			request.Uri = from.Address;

			return SendRequest(request);
		}

		/// <summary>
		/// Begins the process of event subscription.
		/// </summary>
		/// <param name="from">Subscriber</param>
		/// <param name="to">Presence entity</param>
		/// <param name="eventName">Event name</param>
		/// <param name="expires">Expiration time requested for subscription</param>
		/// <returns>Request response</returns>
		public RequestResponse Subscribe(string from, string to, string eventName, int expires)
		{
			// The event name is also sent as the Allow-Events value. Passing null for contact lets
			// the default contact apply later.
			return Subscribe(from, to, null, eventName, eventName, expires);
		}

		/// <summary>
		/// Begins the process of event subscription.
		/// </summary>
		/// <param name="from">Subscriber</param>
		/// <param name="to">Presence entity</param>
		/// <param name="contact">Contact information</param>
		/// <param name="eventName">Event name</param>
		/// <param name="expires">Expiration time requested for subscription</param>
		/// <returns>Request response</returns>
		public RequestResponse Subscribe(string from, string to, string contact, string eventName, int expires)
		{
			return Subscribe(from, to, contact, eventName, eventName, expires);
		}

		/// <summary>
		/// Begins the process of event subscription.
		/// </summary>
		/// <param name="from">Subscriber</param>
		/// <param name="to">Presence entity</param>
		/// <param name="contact">Contact information</param>
		/// <param name="eventName">Event name</param>
		/// <param name="allowEvents">Allowed events</param>
		/// <param name="expires">Expiration time requested for subscription</param>
		/// <returns>Request response</returns>
		public RequestResponse Subscribe(string from, string to, string contact, string eventName, string allowEvents, int expires)
		{
			// A null string becomes a null header object rather than a parsed one. A null
			// recipient still fails later, because the request URI is read from it.
			ContactInfo fromContact = null;
			
			if(from != null)
			{
				fromContact = new ContactInfo(from);
			}

			ContactInfo toContact = null;
			
			if(to != null)
			{
				toContact = new ContactInfo(to);
			}

			Contact contactInfoHeader = null;

			if(contact != null)
			{
				contactInfoHeader = new Contact(contact);
			}

			return Subscribe(fromContact, toContact, contactInfoHeader, eventName, allowEvents, expires);
		}

		/// <summary>
		/// Begins the process of event subscription.
		/// </summary>
		/// <param name="from">Subscriber</param>
		/// <param name="to">Presence entity</param>
		/// <param name="eventName">Event name</param>
		/// <param name="expires">Expiration time requested for subscription</param>
		/// <returns>Request response</returns>
		public RequestResponse Subscribe(ContactInfo from, ContactInfo to, string eventName, int expires)
		{
			// The event name doubles as the Allow-Events value, as in the string overloads.
			return Subscribe(from, to, null, eventName, eventName, expires);
		}

		/// <summary>
		/// Begins the process of event subscription.
		/// </summary>
		/// <param name="from">Subscriber</param>
		/// <param name="to">Presence entity</param>
		/// <param name="contact">Contact</param>
		/// <param name="eventName">Event name</param>
		/// <param name="expires">Expiration time requested for subscription</param>
		/// <returns>Request response</returns>
		public RequestResponse Subscribe(ContactInfo from, ContactInfo to, Contact contact, string eventName, int expires)
		{
			return Subscribe(from, to, contact, eventName, eventName, expires);
		}

		/// <summary>
		/// Begins the process of event subscription.
		/// </summary>
		/// <param name="from">Subscriber</param>
		/// <param name="to">Presence entity</param>
		/// <param name="contact">Contact information</param>
		/// <param name="eventName">Event name</param>
		/// <param name="allowEvents">Allowed events</param>
		/// <param name="expires">Expiration time requested for subscription</param>
		/// <returns>Request response</returns>
		public RequestResponse Subscribe(ContactInfo from, ContactInfo to, Contact contact, string eventName, string allowEvents, int expires)
		{
			return SendSubscribe(from, to, contact, eventName, allowEvents, expires);
		}

		private RequestResponse SendSubscribe(ContactInfo from, ContactInfo to, Contact contact, string eventName, string allowEvents, int expires)
		{
			// The recipient is required: its Address becomes the request URI, so a null value
			// throws NullReferenceException here.
			Methods.Subscribe request = new Methods.Subscribe();
			request.From = from;
			request.Uri = to.Address;

			// The client-wide Accept value is added only when it is non-empty. Otherwise the
			// header is left out entirely.
			if(Accept != null && Accept.Length > 0)
			{
				request.Accept = Accept;
			}

			// An explicit contact wins over the client's default contact. With neither, no Contact
			// header is set.
			if(contact != null)
			{
				request.Contact = contact;
			}
			else if(defaultContact != null)
			{
				request.Contact = defaultContact;
			}

			request.Event = eventName;

			// A null or empty Allow-Events value leaves the header out instead of sending it
			// blank.
			if(allowEvents != null && allowEvents.Length > 0)
			{
				request.AllowEvents = allowEvents;
			}

			request.Expires = expires;
			request.To = to;

			return SendRequest(request);
		}

		/// <summary>
		/// Unsubscribes from event notifications.
		/// </summary>
		/// <param name="requestResponse">Previously sent request with response</param>
		/// <returns>Request response</returns>
		public RequestResponse Unsubscribe(RequestResponse requestResponse)
		{
			// Only the response part of the pair is used to build the unsubscribe request.
			if(requestResponse == null)
			{
				throw new System.ArgumentNullException("requestResponse");
			}

			return Unsubscribe(requestResponse.Response);
		}

		/// <summary>
		/// Unsubscribes from event notifications.
		/// </summary>
		/// <param name="response">Previously received response</param>
		/// <returns>Request response</returns>
		public RequestResponse Unsubscribe(Response response)
		{
			if(response == null)
			{
				throw new System.ArgumentNullException("response");
			}

			// The new SUBSCRIBE is built from the earlier response. Expires 0 asks the notifier to
			// end the subscription. The event name is copied from that response's Event header, so
			// it must have carried one.
			Methods.Subscribe request = new Methods.Subscribe(response);
			request.Expires = 0;
			request.Event = response.Header[StandardHeader.Event];

			return SendRequest(request);
		}

		/// <summary>
		/// Unsubscribes from event notifications.
		/// </summary>
		/// <param name="dialog">Dialog</param>
		/// <returns>Request response</returns>
		public RequestResponse Unsubscribe(Dialog dialog)
		{
			if( dialog == null )
			{
				throw new System.ArgumentNullException("dialog");
			}

			// The request is built within the existing dialog. Expires 0 ends the subscription,
			// and the event comes from the dialog's stored event name.
			Methods.Subscribe request = new Methods.Subscribe(dialog);
			request.Expires = 0;
			request.Event = dialog.EventName;

			return SendRequest(request);
		}

		/// <summary>
		/// Refreshes a subscription of a subscriber.
		/// </summary>
		/// <param name="dialog">Dialog</param>
		/// <param name="expires">Expiration interval for subscription.</param>
		/// <returns>Request response</returns>
		public RequestResponse RefreshSubscription(Dialog dialog, int expires)
		{
			if( dialog == null )
			{
				throw new System.ArgumentNullException("dialog");
			}

			// Same in-dialog SUBSCRIBE as Unsubscribe, but with the caller's interval and the
			// dialog's Contact. A value of 0 here would end the subscription rather than refresh
			// it.
			Methods.Subscribe request = new Methods.Subscribe(dialog);
			request.Event = dialog.EventName;
			request.Expires = expires;
			request.Contact = dialog.Contact;

			return SendRequest(request);
		}

		/// <summary>
		/// Requests a connection in the future between two other parties
		/// </summary>
		/// <param name="from">SIP user</param>
		/// <param name="to">SIP user</param>
		/// <param name="referTo">Information indicating where to refer the request</param>
		/// <param name="contact">Contact information</param>
		/// <returns>Request response</returns>
		public RequestResponse Refer(string from, string to, string contact, string referTo)
		{
			// With no Referred-By value, the header is omitted.
			return Refer(from, to, contact, referTo, null);
		}

		/// <summary>
		/// Requests a connection in the future between two other parties
		/// </summary>
		/// <param name="from">SIP user</param>
		/// <param name="to">SIP user</param>
		/// <param name="referTo">Information indicating where to refer the request</param>
		/// <param name="contact">Contact information</param>
		/// <param name="refferedBy">"Referred-By" header</param>
		/// <returns>Request response</returns>
		public RequestResponse Refer(string from, string to, string contact, string referTo, string refferedBy)
		{
			// Null strings become null header objects. A null recipient fails in SendRefer,
			// because its Address becomes the request URI.
			ContactInfo fromContact = null;

			if(from != null)
			{
				fromContact = new ContactInfo(from);
			}

			ContactInfo toContact = null;
			
			if(to != null)
			{
				toContact = new ContactInfo(to);
			}

			Contact contactInfoHeader = null;

			if(contact != null)
			{
				contactInfoHeader = new Contact(contact);
			}

			return Refer(fromContact, toContact, contactInfoHeader, referTo, refferedBy);
		}

		/// <summary>
		/// Requests a connection in the future between two other parties
		/// </summary>
		/// <param name="from">SIP user</param>
		/// <param name="to">SIP user</param>
		/// <param name="referTo">Information indicating where to refer the request</param>
		/// <param name="contact">Contact information</param>
		/// <returns>Request response</returns>
		public RequestResponse Refer(ContactInfo from, ContactInfo to, Contact contact, string referTo)
		{
			return Refer(from, to, contact, referTo, null);
		}

		/// <summary>
		/// Requests a connection in the future between two other parties
		/// </summary>
		/// <param name="from">SIP user</param>
		/// <param name="to">SIP user</param>
		/// <param name="referTo">Information indicating where to refer the request</param>
		/// <param name="contact">Contact information</param>
		/// <param name="refferedBy">"Referred-By" header</param>
		/// <returns>Request response</returns>
		public RequestResponse Refer(ContactInfo from, ContactInfo to, Contact contact, string referTo, string refferedBy)
		{
			return SendRefer(from, to, contact, referTo, refferedBy);
		}

		private RequestResponse SendRefer(ContactInfo from, ContactInfo to, Contact contact, string referTo, string refferedBy)
		{
			Methods.Refer request = new Methods.Refer();
			// The recipient must not be null; the request URI is read from it first.
			request.Uri = to.Address;
			request.From = from;
			request.To = to;

			// The Contact header follows the same rule as the other requests: the explicit
			// contact, else the client default, else none.
			if(contact != null)
			{
				request.Contact = contact;
			}
			else if(defaultContact != null)
			{
				request.Contact = defaultContact;
			}

			request.ReferTo = referTo;

			// Referred-By is added only when a value is given. An empty string is still sent.
			if(refferedBy != null)
			{
				request.ReferredBy = refferedBy;
			}

			return SendRequest(request);
		}

		/// <summary>
		/// Requests a connection in the future between two other parties
		/// </summary>
		/// <param name="dialog">Dialog</param>
		/// <param name="referTo">Information indicating where to refer the request</param>
		/// <returns>Request response</returns>
		public RequestResponse Refer(Dialog dialog, string referTo)
		{
			return Refer(dialog, referTo, null);
		}

		/// <summary>
		/// Requests a connection in the future between two other parties
		/// </summary>
		/// <param name="dialog">Dialog</param>
		/// <param name="referTo">Information indicating where to refer the request</param>
		/// <param name="refferedBy">"Referred-By" header</param>
		/// <returns>Request response</returns>
		public RequestResponse Refer(Dialog dialog, string referTo, string refferedBy)
		{
			if(dialog == null)
			{
				throw new System.ArgumentNullException("dialog");
			}

			// The in-dialog REFER takes its addressing from the dialog. No Contact is set here,
			// unlike the out-of-dialog overload.
			Methods.Refer request = new Methods.Refer(dialog);
			request.ReferTo = referTo;

			if(refferedBy != null)
			{
				request.ReferredBy = refferedBy;
			}

			return SendRequest(request);
		}

		/// <summary>
		/// Updates a subscription about the status of a resource.
		/// </summary>
		/// <param name="dialog">Dialog</param>
		/// <param name="subscriptionState">Subscription status</param>
		/// <returns>Request response</returns>
		public RequestResponse Notify(Dialog dialog, string subscriptionState)
		{
			return Notify(dialog, subscriptionState, null, null);
		}

		/// <summary>
		/// Updates a subscription about the status of a resource.
		/// </summary>
		/// <param name="dialog">Dialog</param>
		/// <param name="subscriptionState">Subscription status</param>
		/// <param name="body">Message body</param>
		/// <param name="contentType">Content type</param>
		/// <returns>Request response</returns>
		public RequestResponse Notify(Dialog dialog, string subscriptionState, string body, string contentType)
		{
			// Both Allow-Events and Event take the dialog's event name, so the dialog must have
			// one.
			Methods.Notify request = new Methods.Notify(dialog);
			request.AllowEvents = dialog.EventName;
			request.SubscriptionState = subscriptionState;
			request.Event = dialog.EventName;

			// The content type is applied only together with a body. A content type passed with a
			// null body is ignored.
			if(body != null)
			{
				request.Body = body;
				request.ContentType = contentType;
			}
						
			return SendRequest(request);
		}

		/// <summary>
		/// Initiates a session.
		/// </summary>
		/// <param name="from">SIP user</param>
		/// <param name="to">SIP user</param>
		/// <param name="contact">Contact information</param>
		/// <param name="session">SDP session description</param>
		/// <returns>Request response</returns>
		public RequestResponse Invite(string from, string to, string contact, SessionDescription session)
		{
			// An SDP description is sent as its string form with the content type application/sdp.
			if(session == null)
			{
				throw new System.ArgumentNullException("Session");
			}
			
			return Invite(from, to, contact, session.ToString(), "application/sdp");
		}

		/// <summary>
		/// Initiates a session.
		/// </summary>
		/// <param name="from">SIP user</param>
		/// <param name="to">SIP user</param>
		/// <param name="contact">Contact information</param>
		/// <param name="body">Message body</param>
		/// <param name="contentType">Content type</param>
		/// <returns>Request response</returns>
		public RequestResponse Invite(string from, string to, string contact, string body, string contentType)
		{
			// Null strings become null header objects. The recipient must still be non-null,
			// because SendInvite reads its Address.
			ContactInfo fromContact = null;
			
			if(from != null)
			{
				fromContact = new ContactInfo(from);
			}

			ContactInfo toContact = null;
			
			if(to != null)
			{
				toContact = new ContactInfo(to);
			}

			Contact contactInfoHeader = null;

			if(contact != null)
			{
				contactInfoHeader = new Contact(contact);
			}
			
			return Invite(fromContact, toContact, contactInfoHeader, body, contentType);
		}

		/// <summary>
		/// Initiates a session.
		/// </summary>
		/// <param name="from">SIP user</param>
		/// <param name="to">SIP user</param>
		/// <param name="contact">Contact information</param>
		/// <param name="session">SDP session description</param>
		/// <returns>Request response</returns>
		public RequestResponse Invite(ContactInfo from, ContactInfo to, Contact contact, SessionDescription session)
		{
			if(session == null)
			{
				throw new System.ArgumentNullException("Session");
			}
			
			return Invite(from, to, contact, session.ToString(), "application/sdp");
		}

		/// <summary>
		/// Initiates a session.
		/// </summary>
		/// <param name="from">SIP user</param>
		/// <param name="to">SIP user</param>
		/// <param name="contact">Contact information</param>
		/// <param name="body">Message body</param>
		/// <param name="contentType">Content type</param>
		/// <returns>Request response</returns>
		public RequestResponse Invite(ContactInfo from, ContactInfo to, Contact contact, string body, string contentType)
		{
			return SendInvite(from, to, contact, body, contentType);
		}

		private RequestResponse SendInvite(ContactInfo from, ContactInfo to, Contact contact, string body, string contentType)
		{
			Methods.Invite request = new Methods.Invite();
			// The recipient's Address becomes the request URI, so a null recipient throws
			// NullReferenceException.
			request.Uri = to.Address;
			request.From = from;
			request.To = to;

			if(contact != null)
			{
				request.Contact = contact;
			}
			else if(defaultContact != null)
			{
				request.Contact = defaultContact;
			}

			// The client-wide Allow and Supported values are sent only when they are non-empty.
			// The Supported header carries the partialMessage value as it stands.
			if(allow != null && allow.Length > 0)
			{
				request.Allow = allow;
			}

			if(partialMessage != null && partialMessage.Length > 0)
			{
				request.Supported = partialMessage;
			}

			// A null body sends an INVITE with no body and no content type, even if a content type
			// was passed.
			if(body != null)
			{
				request.Body = body;
                request.ContentType = contentType;
			}

			return SendRequest(request);
		}

		/// <summary>
		/// Changes the characteristics of an established session.
		/// </summary>
		/// <param name="dialog">Dialog</param>
		/// <param name="session">SDP session description</param>
		/// <returns>Request response</returns>
		public RequestResponse Reinvite(Dialog dialog, SessionDescription session)
		{
			// A re-INVITE is just an INVITE built within the existing dialog. Both names reach the
			// same code.
			return Invite(dialog, session);
		}

		/// <summary>
		/// Changes the characteristics of an established session.
		/// </summary>
		/// <param name="dialog">Dialog</param>
		/// <param name="body">Message body</param>
		/// <param name="contentType">Content type</param>
		/// <returns>Request response</returns>
		public RequestResponse Reinvite(Dialog dialog, string body, string contentType)
		{
			return Invite(dialog, body, contentType);
		}

		/// <summary>
		/// Initiates a session.
		/// </summary>
		/// <param name="dialog">Dialog</param>
		/// <param name="session">SDP session description</param>
		/// <returns>Request response</returns>
		public RequestResponse Invite(Dialog dialog, SessionDescription session)
		{
			// A null description throws before anything is sent. Otherwise it is sent as
			// application/sdp.
			if(session == null)
			{
				throw new System.ArgumentNullException("Session");
			}
			
			return Invite(dialog, session.ToString(), "application/sdp");
		}

		/// <summary>
		/// Initiates a session.
		/// </summary>
		/// <param name="dialog">Dialog</param>
		/// <param name="body">Message body</param>
		/// <param name="contentType">Content type</param>
		/// <returns>Request response</returns>
		public RequestResponse Invite(Dialog dialog, string body, string contentType)
		{
			return SendReinvite(dialog, body, contentType);
		}

		private RequestResponse SendReinvite(Dialog dialog, string body, string contentType)
		{
			// The dialog supplies the addressing. Unlike SendInvite, no Contact header is set
			// here, but Allow and Supported follow the same non-empty rule.
			Methods.Invite request = new Methods.Invite(dialog);

			if(allow != null && allow.Length > 0)
			{
				request.Allow = allow;
			}

			if(partialMessage != null && partialMessage.Length > 0)
			{
				request.Supported = partialMessage;
			}

			if(body != null)
			{
				request.Body = body;
				request.ContentType = contentType;
			}

			return SendRequest(request);
		}

		/// <summary>
		/// Queries the capabilities of servers.
		/// </summary>
		/// <param name="from">SIP user</param>
		/// <param name="to">SIP user</param>
		public RequestResponse GetOptions(string from, string to)
		{
			// With no contact given, it is left to the three-argument overload to decide what
			// Contact to send.
			return GetOptions(from, to, null);
		}
	}
}
