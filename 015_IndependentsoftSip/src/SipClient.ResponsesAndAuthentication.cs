using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

using Independentsoft.Sip.Sdp;

namespace Independentsoft.Sip
{
    /// <summary>
    /// UDP receive loop, response matching, digest answer and ACK with a session description.
    /// </summary>
    public partial class SipClient
    {
        /// <summary>
        /// Runs what the public constructors run after ProductInfo.Initialize() (the trial check);
        /// internal, so only tests start behind the check.
        /// </summary>
        internal SipClient(string domain, int port, ProtocolType protocol, bool afterTrialCheck)
        {
            agentName = ProductInfo.Name;
            this.domain = domain;
            this.port = port;
            this.protocol = protocol;
        }

        /// <summary>
        /// Sends ACK message using parameters of message Response.
        /// </summary>
        /// <param name="response">Response previously received</param>
        /// <param name="description">session description protocol</param>
        public void Ack(Response response, SessionDescription description)
        {
            if (response == null)
            {
                throw new ArgumentNullException("response");
            }

            // The ACK is built within the dialog of the response: its Call-ID, tags, route set
            // and the CSeq number of the INVITE.
            Methods.Ack request = new Methods.Ack(response);

            if (description != null)
            {
                request.SessionDescription = description;
            }

            SendRequest(request);
        }

        /// <summary>
        /// UDP receive loop started by Bind: each datagram is one message. Responses raise
        /// ReceiveResponse, update the dialogs and, when final, wait in pendingResponses for
        /// GetResponseEvent; requests raise ReceiveRequest. The loop ends when the socket closes.
        /// </summary>
        private void ReceiveThread()
        {
            try
            {
                while (isListening)
                {
                    EndPoint sender = new IPEndPoint(IPAddress.Any, 0);
                    int count = udpSocket.ReceiveFrom(receiveBuffer, ref sender);
                    string text = Encoding.UTF8.GetString(receiveBuffer, 0, count);

                    try
                    {
                        LogMessage(text);

                        if (text.StartsWith("SIP/2.0"))
                        {
                            Response response = Response.Parse(text);

                            if (receiveResponseHandler != null)
                            {
                                responseEventArgs.ResponseValue = response;
                                receiveResponseHandler(this, responseEventArgs);
                            }

                            UpdateDialogFromResponse(response, true);

                            if (response.StatusCode >= 200)
                            {
                                lock (pendingResponses)
                                {
                                    pendingResponses[response.CSeq + ";" + response.Via] = response;
                                }
                            }
                        }
                        else
                        {
                            Request request = Request.Parse(text);

                            if (receiveRequestHandler != null)
                            {
                                requestEventArgs.RequestValue = request;
                                receiveRequestHandler(this, requestEventArgs);
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        // A message that cannot be read is dropped; the loop goes on.
                        lastError = exc;
                    }
                }
            }
            catch (Exception exc)
            {
                lastError = exc;
                isListening = false;
            }
        }

        /// <summary>
        /// Waits up to Timeout for the final response of the transaction: same CSeq, and the
        /// branch of the request in its Via. Throws TimeoutException when none comes.
        /// </summary>
        private Response GetResponseEvent(string cseq, string branch)
        {
            DateTime timeoutDateTime = DateTime.Now.AddMilliseconds(responseTimeoutMs);

            while (true)
            {
                lock (pendingResponses)
                {
                    foreach (DictionaryEntry entry in pendingResponses)
                    {
                        Response response = (Response)entry.Value;

                        if (response.CSeq != null && cseq != null && response.CSeq.Trim() == cseq.Trim() && HasBranch(response.Via, branch))
                        {
                            pendingResponses.Remove(entry.Key);
                            return response;
                        }
                    }
                }

                if (DateTime.Now.Ticks > timeoutDateTime.Ticks)
                {
                    throw new TimeoutException("Response timed out");
                }

                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// True when the value holds the branch as a whole parameter value (not as the start of a
        /// longer one).
        /// </summary>
        private static bool HasBranch(string via, string branch)
        {
            if (via == null || branch == null)
            {
                return false;
            }

            int index = via.IndexOf(branch);

            while (index > -1)
            {
                int end = index + branch.Length;

                if (end == via.Length || via[end] == ';' || via[end] == ',' || char.IsWhiteSpace(via[end]))
                {
                    return true;
                }

                index = via.IndexOf(branch, index + 1);
            }

            return false;
        }

        /// <summary>
        /// Answers the digest challenge (RFC 2617 / RFC 3261 section 22) of a 401 or 407 response
        /// for the request, with the client's credentials. Returns the value of the Authorization
        /// or Proxy-Authorization header.
        /// </summary>
        private string Authentication(Request request, Response response)
        {
            string challenge = response.StatusCode == 407 ? response.Header[StandardHeader.ProxyAuthenticate] : response.Header[StandardHeader.WwwAuthenticate];

            if (challenge == null)
            {
                throw new ApplicationException("The response carries no authentication challenge.");
            }

            Hashtable parameters = ParseChallenge(challenge);

            string user = authenticationUsername != null ? authenticationUsername : username;
            string realm = (string)parameters["realm"];
            string nonce = (string)parameters["nonce"];
            string opaque = (string)parameters["opaque"];
            string qop = (string)parameters["qop"];
            string algorithm = (string)parameters["algorithm"];
            string method = SipEnumConverter.FormatSipMethod(request.Method);
            string uri = request.Uri;

            string ha1 = SipText.Md5Hex(user + ":" + realm + ":" + password);
            string ha2 = SipText.Md5Hex(method + ":" + uri);

            StringBuilder value = new StringBuilder();
            value.Append("Digest username=\"" + user + "\",realm=\"" + realm + "\",nonce=\"" + nonce + "\",uri=\"" + uri + "\"");

            // With qop "auth" offered, the answer covers a client nonce and a nonce count.
            bool useQop = false;

            if (qop != null)
            {
                foreach (string option in qop.Split(SipText.CommaSeparator))
                {
                    if (option.Trim().ToLower() == "auth")
                    {
                        useQop = true;
                    }
                }
            }

            if (useQop)
            {
                string nc = "00000001";
                string cnonce = SipText.NextRandom().ToString("x8");
                string digest = SipText.Md5Hex(ha1 + ":" + nonce + ":" + nc + ":" + cnonce + ":auth:" + ha2);

                value.Append(",response=\"" + digest + "\",qop=auth,nc=" + nc + ",cnonce=\"" + cnonce + "\"");
            }
            else
            {
                string digest = SipText.Md5Hex(ha1 + ":" + nonce + ":" + ha2);

                value.Append(",response=\"" + digest + "\"");
            }

            value.Append(",algorithm=" + (algorithm != null ? algorithm : "MD5"));

            if (opaque != null)
            {
                value.Append(",opaque=\"" + opaque + "\"");
            }

            return value.ToString();
        }

        /// <summary>
        /// Reads the name=value pairs of a challenge such as
        /// Digest realm="a", nonce="b", qop="auth,auth-int"; quoted values may hold commas. Names
        /// are lower-cased and quotes removed.
        /// </summary>
        internal static Hashtable ParseChallenge(string challenge)
        {
            Hashtable parameters = new Hashtable();

            string text = challenge.Trim();
            int space = text.IndexOf(' ');

            // The scheme ("Digest") comes before the first space.
            if (space > -1 && text.IndexOf('=') > space)
            {
                text = text.Substring(space + 1);
            }

            int i = 0;

            while (i < text.Length)
            {
                int equals = text.IndexOf('=', i);

                if (equals == -1)
                {
                    break;
                }

                string name = text.Substring(i, equals - i).Trim().ToLower();
                string value;
                int next;

                if (equals + 1 < text.Length && text[equals + 1] == '"')
                {
                    int close = text.IndexOf('"', equals + 2);

                    if (close == -1)
                    {
                        close = text.Length;
                    }

                    value = text.Substring(equals + 2, close - equals - 2);
                    next = text.IndexOf(',', Math.Min(close, text.Length));
                }
                else
                {
                    next = text.IndexOf(',', equals + 1);
                    value = (next == -1 ? text.Substring(equals + 1) : text.Substring(equals + 1, next - equals - 1)).Trim();
                }

                parameters[name] = value;

                if (next == -1)
                {
                    break;
                }

                i = next + 1;
            }

            return parameters;
        }
    }
}
