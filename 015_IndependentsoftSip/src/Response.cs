/*
 * Models a SIP response and converts it to and from wire text. Parse splits raw text at the first
 * CRLF, which ends the status line, and at the first blank line, which ends the headers; the rest
 * becomes the body. ToString rebuilds the status line, headers and body in that order. Typed
 * properties such as CSeq, From, To, Contact and SessionDescription read and write entries in the
 * shared Header object. Content-Length is kept equal to the body's UTF-8 byte count whenever the
 * Body property is set or the message is serialized.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Independentsoft.Sip
{
    public class Response
	{
		/// <summary>
		/// Default version for responses built in code; Parse overwrites it with the first token of
		/// the received status line.
		/// </summary>
		private string sipVersion				= "SIP/2.0";
		private int statusCode                  = 0;
		private string description             = null;        
		private Header header					= new Header();
		/// <summary>
		/// Null means no body, in which case Content-Length is written as 0.
		/// </summary>
		private string body					    = null;
		private bool sent					    = false;

		public Response()
		{
		}

		public string SipVersion
		{
			get
			{				
				return sipVersion;
			}
		}

		public int StatusCode
		{
			set
			{
				statusCode = value;
			}
			get
			{
				return statusCode;
			}
		}

		public string Description
		{
			set
			{
				description = value;
			}
			get
			{
				return description;
			}
		}

		public Header Header
		{
			get
			{
				return header;
			}
		}

		public string Body
		{
			set
			{
				body = value;				

				// Keeps the Content-Length header in step with the body on every assignment.
				SetContentLength();
			}
			get
			{
				return body;
			}
		}

		public bool Sent
		{
			set
			{
				sent = value;
			}
			get
			{
				return sent;
			}
		}

		public string CSeq
		{
			set
			{
				header[StandardHeader.CSeq] = value;						
			}
			get
			{
				return header[StandardHeader.CSeq];
			}
		}

		public string CallID
		{
			set
			{
				header[StandardHeader.CallID] = value;						
			}
			get
			{
				return header[StandardHeader.CallID];
			}
		}

		public string Via
		{
			set
			{
				header[StandardHeader.Via] = value;						
			}
			get
			{
				return header[StandardHeader.Via];
			}
		}
		
		public Independentsoft.Sip.Sdp.SessionDescription SessionDescription
		{
			get
			{
				// A missing Content-Type is treated as SDP, and the comparison ignores case. The
				// body is parsed again on every read, so each call returns a new object.
				if (body != null && (header[StandardHeader.ContentType] == null || header[StandardHeader.ContentType].ToLower() == "application/sdp"))
				{
					return Independentsoft.Sip.Sdp.SessionDescription.Parse(body);
				}

				return null;
			}
			set
			{
				// Assigning null leaves both the body and Content-Type unchanged.
				if (value != null)
				{	
					header[StandardHeader.ContentType] = "application/sdp";
					this.Body = value.ToString();						
				}
			}
		}		

		public int ContentLength
		{
			get
			{					
				// Counts UTF-8 bytes, not characters, so a body of "é" gives 2.
				if (body != null)
				{					
					UTF8Encoding encoding = new UTF8Encoding();					
					return encoding.GetByteCount(body);						
				}
				else
				{
					return 0;
				}
			}
		}
 
		public string ContentType
		{
			get
			{
				return this.Header[StandardHeader.ContentType];
			}
			set
			{				
				this.Header[StandardHeader.ContentType] = value;				
			}
		}

		public Contact Contact
		{
			get
			{
				// Each read builds a new Contact from the header text, so changes to the returned
				// object are not stored; assign it back to keep them.
				string value = this.Header[StandardHeader.Contact];

				if (value != null)
				{
					return new Contact(value);
				}
				
				return null;
			}
			set
			{
				// Null removes the header rather than storing an empty value.
				if (value != null)
				{	
					this.Header[StandardHeader.Contact] = value.ToString();
				}
				else
				{
					this.Header.Remove(StandardHeader.Contact);
				}
			}
		}

		public ContactInfo From
		{
			get
			{
				string value = header[StandardHeader.From];

				if (value != null)
				{
					return new ContactInfo(value);
				}
				
				return null;
			}
			set
			{
				// Same rule as Contact: null removes the From header.
				if (value != null)
				{	
					header[StandardHeader.From] = value.ToString();
				}
				else
				{
					header.Remove(StandardHeader.From);
				}
			}
		}

		public ContactInfo To
		{
			get
			{
				string value = header[StandardHeader.To];

				if (value != null)
				{
					return new ContactInfo(value);
				}
				
				return null;
			}
			set
			{
				if (value != null)
				{	
					header[StandardHeader.To] = value.ToString();
				}
				else
				{
					header.Remove(StandardHeader.To);
				}
			}
		}		

		public static Response Parse(string response)
		{
			if (response == null)
			{
				throw new ArgumentNullException("response","response is null.");
			}

			// Both a CRLF ending the status line and a CRLF CRLF ending the headers must be
			// present. Without them IndexOf returns -1 and Substring throws.
			int index                      = response.IndexOf("\r\n");
			int bodyIndex                  = 0;

			Response value                 = new Response();
			string versionAndStatusCode    = null;
			string header                  = null;

			versionAndStatusCode           = response.Substring(0, index);
            // Replaces the empty Response created above with one that carries the parsed version,
            // status code and description.
            value                          = ParseVersionAndStatusCode(versionAndStatusCode); 

			bodyIndex = response.IndexOf("\r\n\r\n");

			header                         = response.Substring(index + 2, bodyIndex - (index + 2));
			
			value.header                   = new Header(header);	
			
			if (response.Length > bodyIndex + 4)
			{
				// The body is assigned to the field directly, so the received Content-Length stays
				// as it is until ToString recomputes it.
				value.body                 = response.Substring(bodyIndex + 4);				
			}
			
			return value;
		}

		private static Response ParseVersionAndStatusCode(string value)
		{			 
			// For "SIP/2.0 486 Busy Here", index is 7 and index2 is 11, which gives code 486.
			// Everything after the second space becomes the description, so "Busy Here" keeps its
			// space.
			int index          = value.IndexOf(" ");           
			int index2         = 0;
			
			Response response  = new Response();
			
			response.sipVersion = value.Substring(0, index);			

			index2              = value.IndexOf(" ", index + 1);
			response.statusCode = Convert.ToInt32(value.Substring(index + 1, index2 - (index + 1)));
			response.description = value.Substring(index2 + 1);
			return response;
		}
		
		public override string ToString()
        {   
			// Content-Length is refreshed before the headers are written so that it matches the
			// current body.
			SetContentLength();

			string value = sipVersion + " " + statusCode + " " + description + "\r\n";

            value += header.ToString();
			// Empty line that separates the header block from the body.
			value += "\r\n";
			
			if (body != null)
			{
				value += body;
			}			

            return value;
        }

		private void SetContentLength()
		{
			if (body != null)
			{
				UTF8Encoding encoding = new UTF8Encoding();				
				int length            = encoding.GetByteCount(body);	
				
				header[StandardHeader.ContentLength] = length.ToString();
			}
			else
			{
				header[StandardHeader.ContentLength] = "0";
			}
		}
	}
}
