/*
 * Builds outgoing SIP requests and responses for the client and sends them over UDP or TCP. The
 * GetOptions overloads assemble an OPTIONS request and pass it to SendRequest. SendRequest and
 * SendAsynchRequest both go through SendRequestInternal, which fills the transaction headers,
 * picks a destination endpoint and sends. For waiting calls it passes CSeq and branch to
 * GetResponseEvent, and it resends with credentials after 401 or 407 challenges. Shared state
 * includes defaultContact, which REGISTER sets and later requests reuse, and pendingResponses,
 * which the TCP read loop fills under a Monitor lock. SendResponseInternal completes a response
 * from its request, sends it and then updates dialog state.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Text;

using Independentsoft.Sip.Sdp;


namespace Independentsoft.Sip
{
/// <summary>
/// Implements SIP client.
/// </summary>
public partial class SipClient
{
    /// <summary>
    /// Sends OPTION request.
    /// </summary>
    /// <param name="from">self address</param>
    /// <param name="to">peer address</param>
    /// <param name="contact">contact information, if it is null proxy or registrar fill it</param>
    /// <returns></returns>
    public RequestResponse GetOptions(string from, string to, string contact)
    {
        // Each string argument is wrapped only when it is non-null, so a null stays null in the
        // ContactInfo overload. The to argument is still required there, because that overload
        // reads to.Address.
        ContactInfo fromContactInfo = null;

        if (from != null)
        {
            fromContactInfo = new ContactInfo(from);
        }

        ContactInfo toContactInfo = null;

        if (to != null)
        {
            toContactInfo = new ContactInfo(to);
        }

        Contact contactInfo = null;

        if (contact != null)
        {
            contactInfo = new Contact(contact);
        }

        // A null contact here makes the next overload fall back to defaultContact.
        return GetOptions(fromContactInfo, toContactInfo, contactInfo);
    }


    /// <summary>
    /// Sends OPTION request.
    /// </summary>
    /// <param name="from">self address</param>
    /// <param name="to">peer address</param>
    /// <returns></returns>
    public RequestResponse GetOptions(ContactInfo from, ContactInfo to)
    {
        // Passing null for contact means the Contact comes from defaultContact if a REGISTER has
        // set one, or is left unset.
        return GetOptions(from, to, null);
    }

    /// <summary>
    /// Sends OPTION request.
    /// </summary>
    /// <param name="from">self address</param>
    /// <param name="to">peer address</param>
    /// <param name="contact">contact information, if it is null proxy or registrar fill it</param>
    /// <returns></returns>
    public RequestResponse GetOptions(ContactInfo from, ContactInfo to, Contact contact)
    {
        Methods.Options options = new Methods.Options();
        // The request URI is the peer's own address, so the OPTIONS goes to the peer rather than
        // to a separate target.
        options.Uri = to.Address;
        options.From = from;
        options.To = to;

        // An explicit contact wins over defaultContact. If neither exists, no Contact is set here,
        // and SendRequestInternal also adds none because it needs defaultContact too.
        if (contact != null)
        {
            options.Contact = contact;
        }
        else if (this.defaultContact != null)
        {
            options.Contact = this.defaultContact;
        }

        // The Accept header asks the peer to describe its capabilities as SDP.
        options.Accept = "application/sdp";

        // The send is synchronous, so the returned pair carries the final response, possibly after
        // an authentication retry.
        return this.SendRequest(options);
    }


    /// <summary>
    /// Sends SIP request with synchronous transaction. It means that it waits until SIP protocol event
    /// (one of the events which extends Response class) has happened.
    /// </summary>
    /// <param name="request">SIP request</param>
    public RequestResponse SendRequest(Request request)
    {
        // Passing true makes SendRequestInternal wait for a final response and handle 401/407
        // challenges.
        return this.SendRequestInternal(request, true);
    }

    /// <summary>
    /// Sends SIP request without waiting SIP protocol event. It only sends request.
    /// </summary>
    /// <param name="request">SIP request</param>
    public Request SendAsynchRequest(Request request)
    {
        // With waiting off, the RequestResponse holds a null response, so only the request, now
        // carrying its generated headers, is returned.
        RequestResponse requestResponse = this.SendRequestInternal(request, false);
        return requestResponse.Request;
    }

    /// <summary>
    /// Finishes the request headers and sends the request. If waitEventTransaction is true, it
    /// waits for a response and answers up to maxRetryCount authentication challenges. The request
    /// object is changed in place.
    /// </summary>
    private RequestResponse SendRequestInternal(Request request, bool waitEventTransaction)
    {
        try
        {
            // A REGISTER's Contact becomes defaultContact before anything is sent. It then fills
            // Contact for later requests and for GetOptions, even if this REGISTER later fails.
            if (request.Method == SipMethod.Register)
            {
                string contactHeader = request.Header[StandardHeader.Contact];

                if (contactHeader != null)
                {
                    this.defaultContact = new Contact(contactHeader);
                }
            }

            // A fresh From tag and branch are drawn for each send. If NextRandom returns 42,
            // from_tag is ";tag=42" and branch is branchPrefix followed by another random number.
            int randomNumber = SipText.NextRandom();
            string from_tag = ";tag=" + randomNumber;
            string branch = this.branchPrefix + SipText.NextRandom();

            // A CANCEL must match the transaction it cancels. It reuses the caller's branch,
            // rewrites CSeq as the stored number plus CANCEL (for example "3" gives "3 CANCEL")
            // and removes the To tag.
            if (request.Branch != null && request.Method == SipMethod.Cancel)
            {
                branch = request.Branch;

                if (request.cSeqNumber != null)
                {
                    request.Header[StandardHeader.CSeq] = (request.cSeqNumber + " CANCEL");
                }

                if (request.To != null)
                {
                    ContactInfo contactInfo = request.To;
                    contactInfo.Parameters.Remove("tag");
                    request.Header[StandardHeader.To] = contactInfo.ToString();
                }
            }
            else if (request.Branch != null && request.Method == SipMethod.Ack)
            {
                // An ACK keeps the given branch, and its CSeq number is paired with the ACK
                // method, so "3" becomes "3 ACK".
                branch = request.Branch;

                if (request.cSeqNumber != null)
                {
                    request.Header[StandardHeader.CSeq] = request.cSeqNumber + " ACK";
                }
            }
            else if (request.Branch != null)
            {
                // Any other request with a preset branch keeps it instead of the random one.
                branch = request.Branch;
            }


            // A random Call-ID is used unless the request already names one.
            string call_id = SipText.CreateRandomToken();

            if (request.CallID != null)
            {
                call_id = request.CallID;
            }

            // cSeqPresent is true when the request had no CSeq and one is generated here. It later
            // decides whether an authentication retry gets a fresh CSeq.
            bool cSeqPresent = true;
            string cSeq = "";

            if (request.CSeq != null)
            {
                cSeq = request.CSeq;
                cSeqPresent = false;
            }

            if (cSeqPresent)
            {
                cSeq = CreateCSeq(request.Method);
            }

            // A URI with no colon has no scheme, so "sip:" is prefixed. Later code, such as
            // ParseEndPoint for dialog requests, then sees a full SIP URI.
            if (request.Uri.IndexOf(":") == -1)
            {
                request.Uri = "sip:" + request.Uri;
            }

            // A REGISTER takes its Call-ID from GetOrCreateTag keyed by the request URI. This
            // overrides both the random value and any Call-ID the request carried.
            if (request.Method == SipMethod.Register)
            {
                call_id = GetOrCreateTag(request.Uri);
            }

            // The random tag is appended only when From has no tag of its own, so an existing
            // dialog tag is never doubled.
            string from = "";
            if (request.From != null)
            {
                from = request.From.ToString();
                if (request.From.Tag != null)
                {
                    from_tag = "";
                }
            }

            string to = "";
            if (request.To != null)
            {
                to = request.To.ToString();
            }

            // These assignments overwrite whatever Via, Call-ID, CSeq, From, To, Max-Forwards and
            // User-Agent the request already had, so the values computed above are final.
            request.Header[StandardHeader.Via] = this.GetLocalAddress(branch);
            request.Header[StandardHeader.CallID] = call_id;
            request.Header[StandardHeader.CSeq] = cSeq;
            request.Header[StandardHeader.From] = from + from_tag;
            request.Header[StandardHeader.To] = to;
            request.Header[StandardHeader.MaxForwards] = this.maxForwards.ToString();
            request.Header[StandardHeader.UserAgent] = this.agentName;

            // Contact is filled from defaultContact only when the request lacks one and is neither
            // BYE nor CANCEL.
            if (this.defaultContact != null)
            {
                if (request.Header[StandardHeader.Contact] == null && request.Method != SipMethod.Bye && request.Method != SipMethod.Cancel)
                {
                    request.Header[StandardHeader.Contact] = this.defaultContact.ToString();
                }
            }

            // Requests outside a dialog always go to remoteEndPoint. Dialog requests go to the
            // request URI under strict routing, otherwise to the first Route entry if there is
            // one, otherwise to the URI.
            IPEndPoint destinationEndpoint = this.remoteEndPoint;

            if (request.isDialogBased)
            {
                if (request.isStrictRouting)
                {
                    destinationEndpoint = this.ParseEndPoint(request.Uri);
                }
                else if (request.Header[StandardHeader.Route] != null && request.Header[StandardHeader.Route].Length > 0)
                {
                    // Only the first Route entry is used. For "<sip:p1;lr>,<sip:p2>", the comma
                    // split gives "<sip:p1;lr>", trimming gives "sip:p1;lr", and the semicolon
                    // split leaves "sip:p1".
                    string tmpRoute = request.Header[StandardHeader.Route];

                    string[] routeList = tmpRoute.Split(SipText.CommaSeparator);
                    string strRoute = routeList[0];
                    strRoute = strRoute.Trim('<');
                    strRoute = strRoute.Trim('>');
                    string[] route = strRoute.Split(SipText.SemicolonSeparator);
                    strRoute = route[0];

                    destinationEndpoint = this.ParseEndPoint(strRoute);
                }
                else
                {
                    destinationEndpoint = this.ParseEndPoint(request.Uri);
                }
            }

            // There are three send paths. TCP with localOnly writes to outboundSocket, TCP
            // otherwise uses tcpConnectSocket and reads its own response, and UDP uses SendTo on
            // udpSocket.
            if (tcpSelected)
            {
                if (localOnly)
                {
                    // Via is rebuilt from the socket's actual local endpoint. This replaces the
                    // value set earlier from GetLocalAddress.
                    request.Via = this.BuildAddress((IPEndPoint)this.outboundSocket.LocalEndPoint, branch);
                    string message = request.ToString();

                    this.LogMessage(message);
                    byte[] requestBytes = UTF8Encoding.UTF8.GetBytes(message);

                    this.outboundSocket.Send(requestBytes);
                }
                else
                {
                    // The finally block at the end closes tcpConnectSocket, so a socket left
                    // closed by an earlier call is replaced with a new IPv4 TCP connection to the
                    // chosen endpoint.
                    if (!this.tcpConnectSocket.Connected)
                    {
                        this.tcpConnectSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                        this.tcpConnectSocket.Connect(destinationEndpoint);
                    }

                    request.Via = this.BuildAddress((IPEndPoint)this.tcpConnectSocket.LocalEndPoint, branch);
                    string message = request.ToString();

                    this.LogMessage(message);
                    byte[] requestBytes = UTF8Encoding.UTF8.GetBytes(message);
                    this.tcpConnectSocket.Send(requestBytes);

                    bool responseReceived = false;

                    // Only synchronous non-ACK requests read the TCP stream here, because an ACK
                    // gets no response.
                    if (waitEventTransaction && request.Method != SipMethod.Ack)
                    {
                        // The deadline is the current time plus responseTimeoutMs. With 5000 it
                        // falls five seconds after the send.
                        DateTime timeoutDateTime = DateTime.Now;
                        timeoutDateTime = timeoutDateTime.AddMilliseconds(this.responseTimeoutMs);

                        while (!responseReceived)
                        {
                            // This is a polling loop. When bytes are waiting it reads them.
                            // Otherwise it pauses and checks the deadline, throwing
                            // TimeoutException once the deadline has passed.
                            if (this.tcpConnectSocket.Available > 0)
                            {
                                // A single Receive into the shared receiveBuffer is treated as one
                                // whole message. Only the bytes actually received are decoded.
                                int bytesReceived = this.tcpConnectSocket.Receive(this.receiveBuffer);
                                string message2 = UTF8Encoding.UTF8.GetString(this.receiveBuffer, 0, bytesReceived);

                                // Text that mentions SIP/2.0 anywhere is logged. Only text that
                                // starts with it, which is a status line, is parsed as a response.
                                if (message2 != null && message2.IndexOf("SIP/2.0") > -1)
                                {
                                    this.LogMessage(message2);

                                    if (message2.StartsWith("SIP/2.0"))
                                    {
                                        Response response = Response.Parse(message2);

                                        // The handler and the dialog update see every response,
                                        // provisional ones included, before the status check.
                                        if (this.receiveResponseHandler != null)
                                        {
                                            this.responseEventArgs.ResponseValue =  response;
                                            this.receiveResponseHandler(this, this.responseEventArgs);
                                        }

                                        this.UpdateDialogFromResponse(response, true);

                                        // Final responses (200 and up) end the wait. 1xx responses
                                        // are reported and the loop keeps reading.
                                        if (response.StatusCode >= 200)
                                        {
                                            responseReceived = true;
                                            string receivedResponseVia = response.Header[StandardHeader.Via];

                                            if (receivedResponseVia != null)
                                            {
                                                string receivedResponseViaBranch = this.ExtractParameter(receivedResponseVia);

                                                // responseReceived is already true, so this continue
                                                // leaves the loop without storing the response.
                                                // GetResponseEvent then has to find a response some
                                                // other way.
                                                if (receivedResponseViaBranch == null)
                                                {
                                                    continue;
                                                }

                                                // The key joins the response CSeq with the branch
                                                // this call sent, for example "1 INVITE;" plus the
                                                // branch. That is the same pair later passed to
                                                // GetResponseEvent.
                                                string key = response.CSeq + ";" + branch;
                                                bool lockTaken = false;
                                                try
                                                {
                                                    // The dictionary is shared with other code, so
                                                    // access is locked. A second response under an
                                                    // existing key is dropped, and the first one stored
                                                    // is kept.
                                                    System.Threading.Monitor.Enter(pendingResponses, ref lockTaken); if (!this.pendingResponses.ContainsKey(key))
                                                        this.pendingResponses.Add(key, response);
                                                }
                                                finally
                                                {
                                                    if (lockTaken)
                                                        System.Threading.Monitor.Exit(pendingResponses);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Joining the current thread to itself for 20 ms acts as a short
                                // sleep between polls.
                                System.Threading.Thread.CurrentThread.Join(20);

                                DateTime now = DateTime.Now;

                                if (now.Ticks > timeoutDateTime.Ticks)
                                {
                                    throw new TimeoutException("Response timed out");
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // UDP sends the message and returns at once. Any response is then obtained through
                // GetResponseEvent.
                string message = request.ToString();

                this.LogMessage(message);
                byte[] requestBytes = UTF8Encoding.UTF8.GetBytes(message);
                this.udpSocket.SendTo(requestBytes, destinationEndpoint);
            }

            // An asynchronous send never waits or retries, and it returns a null response.
            if (!waitEventTransaction)
            {
                return new RequestResponse(request, null);
            }

            // An ACK expects no answer, so even a synchronous ACK returns null here.
            if (request.Method == SipMethod.Ack)
            {
                return null;
            }

            Response sipResponse = this.GetResponseEvent(request.CSeq, branch);

            RequestResponse receiveResult = new RequestResponse(request, sipResponse);

            // If authorization challenge has been received we need repeat request with special parameters
            int authorizationChallengeCounter = 0;
            // The loop body runs at least once. Any status other than 401 or 407 breaks out at
            // once. Each challenge resends the request and increments the counter, so with
            // maxRetryCount 3 at most three authenticated resends occur, and with 0 or 1 exactly
            // one.
            do
            {
                if (sipResponse.StatusCode == 407 || sipResponse.StatusCode == 401)
                {
                    // Acknowledgement is sent for invite 401 and 407 reaction
                    if (request.Method == SipMethod.Invite)
                    {
                        // A challenged INVITE must be acknowledged before retrying. The ACK takes
                        // the first Via, the response's To (with its tag), the original Call-ID
                        // and From, and the INVITE CSeq with the method renamed, so "1 INVITE"
                        // becomes "1 ACK". It reuses the same branch.
                        string requestUri = receiveResult.Request.Uri;

                        string[] vias = request.Via.Split(SipText.CommaSeparator);
                        string via = vias[0];

                        string to_tag = receiveResult.Response.Header[StandardHeader.To];
                        string cseq = receiveResult.Request.Header[StandardHeader.CSeq];
                        string callId = receiveResult.Request.Header[StandardHeader.CallID];
                        string fromHeader = receiveResult.Request.Header[StandardHeader.From];

                        Methods.Ack ack = new Methods.Ack();
                        ack.Uri = requestUri;
                        ack.Header[StandardHeader.To] = to_tag;
                        ack.Via = via;
                        ack.Header[StandardHeader.CallID] = callId;
                        ack.Header[StandardHeader.CSeq] = cseq.Replace("INVITE", "ACK");
                        ack.Branch = branch;
                        ack.Header[StandardHeader.From] = fromHeader;

                        // This recursive send returns null because the request is an ACK.
                        SendRequest(ack);
                    }

                    // A Proxy-Authenticate header marks a proxy challenge, which is answered with
                    // Proxy-Authorization. Otherwise the credentials go in Authorization.
                    string authenticationHeader = sipResponse.Header["Proxy-Authenticate"];
                    // The resend is a new transaction, so it gets a fresh branch and, unless From
                    // already has a tag, a fresh From tag.
                    randomNumber = SipText.NextRandom();
                    from_tag = ";tag=" + randomNumber;
                    branch = this.branchPrefix + SipText.NextRandom();

                    if (request.From != null)
                    {
                        from = request.From.ToString();

                        if (request.From.Tag != null)
                        {
                            from_tag = "";
                        }
                    }

                    request.Header[StandardHeader.Via] = this.GetLocalAddress(branch);
                    request.Header[StandardHeader.From] = from + from_tag;

                    // A new CSeq is generated only when the first one was generated here or the
                    // request is a REGISTER. A CSeq supplied by the caller is otherwise kept for
                    // the retry.
                    if (cSeqPresent || request.Method == SipMethod.Register)
                    {
                        request.Header[StandardHeader.CSeq] = CreateCSeq(request.Method);
                    }

                    // The credentials are computed from this request and the challenge response,
                    // after the CSeq update above.
                    string authorization = Authentication(request, sipResponse);

                    if (authenticationHeader != null)
                    {
                        request.Header[StandardHeader.ProxyAuthorization] = authorization;
                    }
                    else
                    {
                        request.Header[StandardHeader.Authorization] = authorization;
                    }

                    // This repeats the first send block, including the TCP wait. Changes to one
                    // copy need the same change in the other.
                    if (tcpSelected)
                    {
                        if (localOnly)
                        {
                            request.Via = this.BuildAddress((IPEndPoint)this.outboundSocket.LocalEndPoint, branch);
                            string message = request.ToString();

                            this.LogMessage(message);
                            byte[] requestBytes = UTF8Encoding.UTF8.GetBytes(message);

                            this.outboundSocket.Send(requestBytes);
                        }
                        else
                        {
                            if (!this.tcpConnectSocket.Connected)
                            {
                                this.tcpConnectSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                                this.tcpConnectSocket.Connect(destinationEndpoint);
                            }

                            request.Via = this.BuildAddress((IPEndPoint)this.tcpConnectSocket.LocalEndPoint, branch);
                            string message = request.ToString();
                            this.LogMessage(message);
                            byte[] requestBytes = UTF8Encoding.UTF8.GetBytes(message);

                            this.tcpConnectSocket.Send(requestBytes);

                            bool responseReceived = false;

                            if (waitEventTransaction && request.Method != SipMethod.Ack)
                            {
                                DateTime timeoutDateTime = DateTime.Now;
                                timeoutDateTime = timeoutDateTime.AddMilliseconds(this.responseTimeoutMs);

                                while (!responseReceived)
                                {
                                    if (this.tcpConnectSocket.Available > 0)
                                    {
                                        int bytesReceived = this.tcpConnectSocket.Receive(this.receiveBuffer);
                                        string message2 = UTF8Encoding.UTF8.GetString(this.receiveBuffer, 0, bytesReceived);

                                        if (message2 != null && message2.IndexOf("SIP/2.0") > -1)
                                        {
                                            this.LogMessage(message2);

                                            if (message2.StartsWith("SIP/2.0"))
                                            {
                                                Response response = Response.Parse(message2);

                                                if (this.receiveResponseHandler != null)
                                                {
                                                    this.responseEventArgs.ResponseValue = response;
                                                    this.receiveResponseHandler(this, this.responseEventArgs);
                                                }

                                                this.UpdateDialogFromResponse(response, true);

                                                if (response.StatusCode >= 200)
                                                {
                                                    responseReceived = true;
                                                    string receivedResponseVia = response.Header[StandardHeader.Via];

                                                    if (receivedResponseVia != null)
                                                    {
                                                        string receivedResponseViaBranch = this.ExtractParameter(receivedResponseVia);

                                                        if (receivedResponseViaBranch == null)
                                                        {
                                                            continue;
                                                        }

                                                        string key = response.CSeq + ";" + branch;

                                                        bool lockTaken = false;
                                                        try
                                                        {
                                                            System.Threading.Monitor.Enter(pendingResponses, ref lockTaken); if (!this.pendingResponses.ContainsKey(key))
                                                                this.pendingResponses.Add(key, response);
                                                        }
                                                        finally
                                                        {
                                                            if (lockTaken)
                                                                System.Threading.Monitor.Exit(pendingResponses);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        System.Threading.Thread.CurrentThread.Join(20);

                                        DateTime now = DateTime.Now;

                                        if (now.Ticks > timeoutDateTime.Ticks)
                                        {
                                            throw new TimeoutException("Response timed out");
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        string message = request.ToString();

                        this.LogMessage(message);
                        byte[] requestBytes = UTF8Encoding.UTF8.GetBytes(message);

                        this.udpSocket.SendTo(requestBytes, destinationEndpoint);
                    }

                    // The wait now uses the new branch, so it matches the resent request rather
                    // than the challenged one.
                    sipResponse = this.GetResponseEvent(request.CSeq, branch);

                    receiveResult = new RequestResponse(request, sipResponse);
                }
                else
                {
                    break;
                }

                authorizationChallengeCounter++;
            }
            while (authorizationChallengeCounter < this.maxRetryCount);

            // The result is the last request and response pair. If the challenges ran out, it may
            // still hold a 401 or 407.
            return receiveResult;
        }
        finally
        {
            // On every exit, including timeouts and asynchronous sends, a TCP client connection is
            // shut down and closed. It is closed even in localOnly mode if one exists.
            if (tcpSelected)
            {
                if (this.tcpConnectSocket != null)
                {
                    if (this.tcpConnectSocket.Connected)
                    {
                        this.tcpConnectSocket.Shutdown(SocketShutdown.Both);
                    }
                    this.tcpConnectSocket.Close();
                }
            }
        }
    }

    /// <summary>
    /// Sends SIP response without corresponding request. Regularly response is sent automatically. You should use this method to change some parameters.
    /// </summary>
    /// <param name="response">SIP response</param>
    public Response SendResponse(Response response)
    {
        // With no request to copy from, the response must already carry Call-ID, CSeq, Via, From
        // and To.
        return SendResponse(response, null);
    }

    /// <summary>
    /// Sends SIP response message.
    /// </summary>
    /// <param name="response">SIP response</param>
    /// <param name="request">SIP request</param>
    public Response SendResponse(Response response, Request request)
    {
        // The request, if any, is used to fill the response's missing headers and to update dialog
        // state.
        return this.SendResponseInternal(response, request);
    }

    /// <summary>
    /// Completes a response, sends it over the selected transport and then records it in the dialog
    /// state. TCP uses the accepted connection, which is closed afterwards.
    /// </summary>
    private Response SendResponseInternal(Response response, Request request)
    {
        try
        {
            // Only headers the response lacks are copied from the request, so values the caller
            // set are kept.
            if (request != null)
            {
                if (response.CallID == null)
                {
                    response.CallID = request.Header[StandardHeader.CallID];
                }

                if (response.CSeq == null)
                {
                    response.CSeq = request.Header[StandardHeader.CSeq];
                }

                if (response.Via == null)
                {
                    response.Via = request.Header[StandardHeader.Via];
                }

                if (response.Header[StandardHeader.From] == null)
                {
                    response.Header[StandardHeader.From] = request.Header[StandardHeader.From];
                }

                if (response.Header[StandardHeader.To] == null)
                {
                    response.Header[StandardHeader.To] = request.Header[StandardHeader.To];
                }

                if (response.Header[StandardHeader.RecordRoute] == null)
                {
                    response.Header[StandardHeader.RecordRoute] = request.Header[StandardHeader.RecordRoute];
                }
            }

            // From and To are parsed so that the From tag can help pick a To tag.
            ContactInfo to = new ContactInfo(response.Header[StandardHeader.To]);
            ContactInfo from = new ContactInfo(response.Header[StandardHeader.From]);

            // If To has no tag, one is obtained from GetOrCreateBranch using the Call-ID and the
            // From tag, and To is written back.
            if (to.Tag == null)
            {
                to.Tag = this.GetOrCreateBranch(response.CallID, from.Tag);
                response.Header[StandardHeader.To] = to.ToString();
            }

            // User-Agent is always overwritten with the client's agent name.
            response.Header[StandardHeader.UserAgent] = this.agentName;

            // TCP responses go to outboundSocket when localOnly is set and otherwise to
            // acceptedSocket. UDP responses go to connectEndPoint, not to an address read from
            // Via.
            if (tcpSelected)
            {
                if (localOnly)
                {
                    string message = response.ToString();

                    this.LogMessage(message);
                    byte[] responseBytes = UTF8Encoding.UTF8.GetBytes(message);

                    this.outboundSocket.Send(responseBytes);
                }
                else
                {
                    string message = response.ToString();
                    this.LogMessage(message);
                    byte[] responseBytes = UTF8Encoding.UTF8.GetBytes(message);
                    this.acceptedSocket.Send(responseBytes);
                }
            }
            else
            {
                string message = response.ToString();

                this.LogMessage(message);
                byte[] responseBytes = UTF8Encoding.UTF8.GetBytes(message);
                this.udpSocket.SendTo(responseBytes, connectEndPoint);
            }

            // The Sent flag and the dialog update run only after a successful send. If sending
            // throws, both are skipped.
            response.Sent = true;
            this.UpdateDialogState(response, request, false);
            return response;
        }
        finally
        {
            // Over TCP, the accepted connection is shut down and closed after every response,
            // including when sending fails.
            if (tcpSelected)
            {
                if (this.acceptedSocket != null)
                {
                    if (this.acceptedSocket.Connected)
                    {
                        this.acceptedSocket.Shutdown(SocketShutdown.Both);
                    }
                    this.acceptedSocket.Close();
                }
            }
        }
    }


    /// <summary>
    /// Sends ACK message using parameters of message RequestResponse.
    /// </summary>
    /// <param name="requestResponse">RequestResponse previously received</param>
    public void Ack(RequestResponse requestResponse)
    {
        // Sends the ACK without a session description.
        this.Ack(requestResponse, null);
    }

    /// <summary>
    /// Sends ACK message using parameters of message RequestResponse.
    /// </summary>
    /// <param name="requestResponse">RequestResponse previously received</param>
    /// <param name="description">session description protocol</param>
    public void Ack(RequestResponse requestResponse, SessionDescription description)
    {
        // Only the response half of the pair is used to build the ACK.
        this.Ack(requestResponse.Response, description);
    }

    /// <summary>
    /// Sends ACK message using parameters of message Response.
    /// </summary>
    /// <param name="response">Response previously received</param>
    public void Ack(Response response)
    {
        // Passes a null session description, so the ACK is built from the response alone.
        this.Ack(response, null);
    }
}
}
