using System;
namespace Independentsoft.Sip
{
	public class Request
	{
		internal SipMethod sipMethod;
		private string uri;
		private string version = "SIP/2.0";
		private Header header = new Header();
		private string body;
		private int contentLength = -1;
		private string branch;
		internal string cSeqNumber;
		internal string cSeqMethod;
		internal bool isStrictRouting;
		internal bool isDialogBased;
		public Request() {}
		public Request(Response response):this(new Dialog(response, !response.Sent)) {}
		public Request(Response response, SipMethod method):this(new Dialog(response, !response.Sent), method) {}
		public Request(Dialog dialog):this(dialog, SipMethod.Register) {}
		public Request(Dialog dialog, SipMethod method)
		{
			sipMethod = method;
			if (dialog == null)
			{
				throw new ArgumentNullException("dialog");
			}
			isDialogBased = true;
			// When this side sent the dialog-creating request, From and To keep their order;
			// otherwise they are swapped so the local party is always From.
			if (dialog.Requested)
			{
				From = dialog.From;
				To = dialog.To;
			}
			else
			{
				From = dialog.To;
				To = dialog.From;
			}
			Header[StandardHeader.CallID] = dialog.CallID;
			// With a recorded route, the route set is the Record-Route list in reverse, and its
			// first entry decides between loose and strict routing.
			if (dialog.RecordRoute != null)
			{
				string dh = dialog.RecordRoute;
				string[] di = dh.Split(SipText.CommaSeparator);
				// Rebuilds the list in reverse order joined by ", ". Example: "<a>, <b>, <c>"
				// becomes "<c>, <b>, <a>" apart from whitespace kept inside each entry.
				string dj = "";
				for (int dk = di.Length - 1; dk >= 0; dk--)
				{
					dj += di[dk];
					if (dk > 0)
					{
						dj += ", ";
					}
				}
				string[] dl = dj.Split(SipText.CommaSeparator);
				string dm = dl[0].Trim();
				// Only the first route entry is checked; its parameters after ';' are scanned for
				// one that starts with "lr".
				string[] dn = dm.Split(SipText.SemicolonSeparator);
				bool @do = false;
				// A first entry without any ';' parameter is treated as strict routing.
				if (dn.Length > 1)
				{
					for (int dp = 0; dp < dn.Length; dp++)
					{
						// Angle brackets are trimmed so that a trailing "lr>" still matches.
						dn[dp] = dn[dp].Trim(new char[] {'<'});
						dn[dp] = dn[dp].Trim(new char[] {'>'});
						if (dn[dp].Trim().StartsWith("lr"))
						{
							@do = true;
							if (@do)
							{
								break;
							}
						}
					}
				}
				// Loose routing: the target is the remote Contact, or the To address when no
				// Contact is known, and the whole reversed list becomes the Route header.
				if (@do)
				{
					if (dialog.Contact != null)
					{
						Uri = dialog.Contact.Address;
					}
					else
					{
						Uri = To.Address;
					}
					Header[StandardHeader.Route] = dj;
				}
				else
				{
					// Strict routing: the first route entry with its brackets and parameters
					// removed becomes the Request-URI.
					isStrictRouting = true;
					dm = dm.Trim(new char[] {'<'});
					dm = dm.Trim(new char[] {'>'});
					string[] dr = dm.Split(SipText.SemicolonSeparator);
					Uri = dr[0];
					string dq = "";
					// The remaining entries of the reversed list follow in order; the remote
					// Contact is added at the end.
					for (int dt = 1; dt < dl.Length; dt++)
					{
						dq += dl[dt].Trim() + ", ";
					}
					if (dialog.Contact != null)
					{
						dq += dialog.Contact.Address;
					}
					Header[StandardHeader.Route] = dq;
				}
			}
			else
			{
				if (dialog.Contact != null)
				{
					Uri = dialog.Contact.Address;
				}
				else
				{
					Uri = To.Address;
				}
			}
			// The branch stored in the dialog is reused, and is only replaced when the dialog has
			// one.
			if (dialog.viaParameter != null)
			{
				branch = dialog.viaParameter;
			}
			if (dialog.EventName != null)
			{
				Header[StandardHeader.Event] = dialog.EventName;
			}
			if (dialog.CSeq != null)
			{
				// An empty separator array makes Split break on whitespace, so "314 INVITE" yields
				// the number and the method. A CSeq without whitespace throws on cSeqParts[1].
				string[] cSeqParts = dialog.CSeq.Split(new char[] {});
				cSeqNumber = cSeqParts[0].Trim();
				cSeqMethod = cSeqParts[1].Trim();
				// Only ACK writes a CSeq header here: it reuses the dialog's sequence number with
				// the ACK method name. Other methods keep the number and method in fields only.
				if (sipMethod == SipMethod.Ack)
				{
					Header[StandardHeader.CSeq] = cSeqNumber + " " + SipEnumConverter.FormatSipMethod(sipMethod);
				}
			}
		}
		public static Request Parse(string request)
		{
			if (request == null)
			{
				throw new ArgumentNullException("request", "Null reference.");
			}
			// The request line ends at the first CRLF and headers end at the first blank line.
			// Input missing either makes Substring throw.
			int dw = request.IndexOf("\r\n");
			string dx = request.Substring(0, dw);
			Request dv = ParseRequestLine(dx);
			int ec = request.IndexOf("\r\n\r\n");
			string dy = request.Substring(dw + 2, ec - (dw + 2));
			dv.header = new Header(dy);
			// An explicit Content-Length is kept in contentLength, so a positive value overrides
			// the body's byte count when the request is printed.
			if (dv.header[StandardHeader.ContentLength] != null)
			{
				dv.contentLength = int.Parse(dv.header[StandardHeader.ContentLength]);
			}
			// Everything after the blank line is the body; a message that ends right at the blank
			// line leaves the body null.
			if (request.Length > ec + 4)
			{
				dv.body = request.Substring(ec + 4);
			}
			return dv;
		}
		/// <summary>
		/// The request line must be "METHOD URI VERSION" with single spaces; the version is
		/// whatever follows the second space.
		/// </summary>
		private static Request ParseRequestLine(string e)
		{
			int ee = e.IndexOf(" ");
			int eg = e.IndexOf(" ", ee + 1);
			Request ed = new Request();
			ed.sipMethod = SipEnumConverter.ParseSipMethod(e.Substring(0, ee));
			ed.uri = e.Substring(ee + 1, eg - (ee + 1));
			ed.version = e.Substring(eg + 1);
			return ed;
		}
		public override string ToString()
		{
			string eh;
			UpdateContentLength();
			// Angle brackets around the URI are removed from the stored field itself, so Uri also
			// changes after printing.
			if (uri.StartsWith("<") && uri.EndsWith(">"))
			{
				uri = uri.Substring(1, uri.Length - 2);
			}
			string[] ei = new string[6];
			ei[0] = SipEnumConverter.FormatSipMethod(sipMethod);
			ei[1] = " ";
			ei[2] = uri;
			ei[3] = " ";
			ei[4] = version;
			ei[5] = "\r\n";
			eh = string.Concat(ei);
			eh += header.ToString();
			eh += "\r\n";
			if (body != null)
			{
				eh += body;
			}
			return eh;
		}
		private void UpdateContentLength()
		{
			// A positive explicit length always wins. Zero or a negative value, such as the
			// initial -1, falls through to the computed length.
			if (contentLength > 0)
			{
				header[StandardHeader.ContentLength] = contentLength.ToString();
				return ;
			}
			if (body != null)
			{
				// Content-Length counts UTF-8 bytes, not characters: "é" counts as 2.
				System.Text.UTF8Encoding ej = new System.Text.UTF8Encoding();
				int ek = ej.GetByteCount(body);
				header[StandardHeader.ContentLength] = ek.ToString();
			}
			else
			{
				header[StandardHeader.ContentLength] = "0";
			}
		}
		public SipMethod Method
		{
			get
			{
				return sipMethod;
			}
		}
		public string Uri
		{
			get
			{
				return uri;
			}
			set
			{
				uri = value;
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
			get
			{
				return body;
			}
			set
			{
				body = value;
				UpdateContentLength();
			}
		}
		public string CallID
		{
			get
			{
				return header[StandardHeader.CallID];
			}
			set
			{
				header[StandardHeader.CallID] = value;
			}
		}
		public string CSeq
		{
			get
			{
				return header[StandardHeader.CSeq];
			}
		}
		public int MaxForwards
		{
			get
			{
				// Throws when the header is missing or not a number.
				return int.Parse(header[StandardHeader.MaxForwards]);
			}
			set
			{
				header[StandardHeader.MaxForwards] = value.ToString();
			}
		}
		public Date Date
		{
			get
			{
				string el = header[StandardHeader.Date];
				if (el != null)
				{
					return new Date(el);
				}
				return null;
			}
			set
			{
				// A null value throws here; it does not remove the header.
				header[StandardHeader.Date] = value.ToString();
			}
		}
		public ContactInfo From
		{
			get
			{
				string em = header[StandardHeader.From];
				if (em != null)
				{
					return new ContactInfo(em);
				}
				return null;
			}
			set
			{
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
				string en = header[StandardHeader.To];
				if (en != null)
				{
					return new ContactInfo(en);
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
		public string Via
		{
			get
			{
				return header[StandardHeader.Via];
			}
			set
			{
				header[StandardHeader.Via] = value;
			}
		}
		public Independentsoft.Sip.Sdp.SessionDescription SessionDescription
		{
			get
			{
				if (body == null)
				{
					return null;
				}
				// A missing Content-Type is taken as SDP. Any other type gives null, compared
				// without regard to case.
				if (header[StandardHeader.ContentType] != null && header[StandardHeader.ContentType].ToLower() != "application/sdp")
				{
					return null;
				}
				return Independentsoft.Sip.Sdp.SessionDescription.Parse(body);
			}
			set
			{
				// Setting null leaves the body and Content-Type unchanged.
				if (value != null)
				{
					header[StandardHeader.ContentType] = "application/sdp";
					Body = value.ToString();
				}
			}
		}
		public int ContentLength
		{
			get
			{
				// Reads the header, not the field set by the setter, so a value set here shows
				// only once the request is printed or the body is set.
				string eo = Header[StandardHeader.ContentLength];
				if (eo != null && eo.Length > 0)
				{
					return int.Parse(eo);
				}
				return 0;
			}
			set
			{
				contentLength = value;
			}
		}
		public string ContentType
		{
			get
			{
				return Header[StandardHeader.ContentType];
			}
			set
			{
				Header[StandardHeader.ContentType] = value;
			}
		}
		public string Branch
		{
			get
			{
				return branch;
			}
			set
			{
				branch = value;
			}
		}
	}
}
namespace Independentsoft.Sip.Methods
{
	public class Ack:Request
	{
		/// <summary>
		/// The parameterless constructors of the method classes set only the method; the URI stays
		/// null, so ToString throws until Uri is set.
		/// </summary>
		public Ack()
		{
			sipMethod = SipMethod.Ack;
		}
		public Ack(Dialog dialog):base(dialog, SipMethod.Ack) {}
		public Ack(Response response):base(response, SipMethod.Ack) {}
		public string ContentDisposition
		{
			get
			{
				return Header[StandardHeader.ContentDisposition];
			}
			set
			{
				Header[StandardHeader.ContentDisposition] = value;
			}
		}
		public string ContentEncoding
		{
			get
			{
				return Header[StandardHeader.ContentEncoding];
			}
			set
			{
				Header[StandardHeader.ContentEncoding] = value;
			}
		}
		public string ContentLanguage
		{
			get
			{
				return Header[StandardHeader.ContentLanguage];
			}
			set
			{
				Header[StandardHeader.ContentLanguage] = value;
			}
		}
		public string AllowEvents
		{
			get
			{
				return Header[StandardHeader.AllowEvents];
			}
			set
			{
				Header[StandardHeader.AllowEvents] = value;
			}
		}
		public Contact Contact
		{
			get
			{
				string ep = Header[StandardHeader.Contact];
				if (ep != null)
				{
					return new Contact(ep);
				}
				return null;
			}
			set
			{
				if (value != null)
				{
					Header[StandardHeader.Contact] = value.ToString();
				}
				else
				{
					Header.Remove(StandardHeader.Contact);
				}
			}
		}
		public string Route
		{
			get
			{
				return Header[StandardHeader.Route];
			}
		}
		public string Timestamp
		{
			get
			{
				return Header[StandardHeader.Timestamp];
			}
			set
			{
				Header[StandardHeader.Timestamp] = value;
			}
		}
	}
}
namespace Independentsoft.Sip.Methods
{
	public class Cancel:Request
	{
		public Cancel()
		{
			sipMethod = SipMethod.Cancel;
		}
		public Cancel(Dialog dialog):base(dialog, SipMethod.Cancel) {}
		public Cancel(Response response):base(response, SipMethod.Cancel) {}
		public string ErrorInfo
		{
			get
			{
				return Header[StandardHeader.ErrorInfo];
			}
			set
			{
				Header[StandardHeader.ErrorInfo] = value;
			}
		}
		public string RecordRoute
		{
			get
			{
				return Header[StandardHeader.RecordRoute];
			}
			set
			{
				Header[StandardHeader.RecordRoute] = value;
			}
		}
		public string Route
		{
			get
			{
				return Header[StandardHeader.Route];
			}
		}
		public string Server
		{
			get
			{
				return Header[StandardHeader.Server];
			}
		}
		public string Supported
		{
			get
			{
				return Header[StandardHeader.Supported];
			}
			set
			{
				Header[StandardHeader.Supported] = value;
			}
		}
		public string Timestamp
		{
			get
			{
				return Header[StandardHeader.Timestamp];
			}
			set
			{
				Header[StandardHeader.Timestamp] = value;
			}
		}
	}
}
namespace Independentsoft.Sip.Methods
{
	public class Info:Request
	{
		public Info()
		{
			sipMethod = SipMethod.Info;
		}
		public Info(Dialog dialog):base(dialog, SipMethod.Info) {}
		public Info(Response response):base(response, SipMethod.Info) {}
		public string ContentEncoding
		{
			get
			{
				return Header[StandardHeader.ContentEncoding];
			}
			set
			{
				Header[StandardHeader.ContentEncoding] = value;
			}
		}
		public Contact Contact
		{
			get
			{
				string eq = Header[StandardHeader.Contact];
				if (eq != null)
				{
					return new Contact(eq);
				}
				return null;
			}
			set
			{
				if (value != null)
				{
					Header[StandardHeader.Contact] = value.ToString();
				}
				else
				{
					Header.Remove(StandardHeader.Contact);
				}
			}
		}
		public string Accept
		{
			get
			{
				return Header[StandardHeader.Accept];
			}
			set
			{
				Header[StandardHeader.Accept] = value;
			}
		}
		public string AcceptEncoding
		{
			get
			{
				return Header[StandardHeader.AcceptEncoding];
			}
			set
			{
				Header[StandardHeader.AcceptEncoding] = value;
			}
		}
		public string AcceptLanguage
		{
			get
			{
				return Header[StandardHeader.AcceptLanguage];
			}
			set
			{
				Header[StandardHeader.AcceptLanguage] = value;
			}
		}
		public string CallInfo
		{
			get
			{
				return Header[StandardHeader.CallInfo];
			}
			set
			{
				Header[StandardHeader.CallInfo] = value;
			}
		}
		public int Expires
		{
			get
			{
				// Throws when the header is missing or not a number.
				return int.Parse(Header[StandardHeader.Expires]);
			}
			set
			{
				Header[StandardHeader.Expires] = value.ToString();
			}
		}
		public int Subject
		{
			get
			{
				// Parsed as an integer, so a text Subject header throws here.
				return int.Parse(Header[StandardHeader.Subject]);
			}
			set
			{
				Header[StandardHeader.Subject] = value.ToString();
			}
		}
		public string Organization
		{
			get
			{
				return Header[StandardHeader.Organization];
			}
			set
			{
				Header[StandardHeader.Organization] = value;
			}
		}
		public string ProxyRequire
		{
			get
			{
				return Header[StandardHeader.ProxyRequire];
			}
			set
			{
				Header[StandardHeader.ProxyRequire] = value;
			}
		}
		public string Require
		{
			get
			{
				return Header[StandardHeader.Require];
			}
		}
		public string Route
		{
			get
			{
				return Header[StandardHeader.Route];
			}
		}
		public string Server
		{
			get
			{
				return Header[StandardHeader.Server];
			}
		}
		public string Supported
		{
			get
			{
				return Header[StandardHeader.Supported];
			}
			set
			{
				Header[StandardHeader.Supported] = value;
			}
		}
		public string Timestamp
		{
			get
			{
				return Header[StandardHeader.Timestamp];
			}
			set
			{
				Header[StandardHeader.Timestamp] = value;
			}
		}
		public string Unsupported
		{
			get
			{
				return Header[StandardHeader.Unsupported];
			}
		}
		public string Warning
		{
			get
			{
				return Header[StandardHeader.Warning];
			}
		}
	}
}
