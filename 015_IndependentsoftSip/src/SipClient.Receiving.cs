/*
 * Reads SIP traffic from two sockets, splits the byte stream into whole messages, parses them and
 * raises the request and response events, and keeps the dialog table, tag and branch caches and
 * CSeq counter up to date. ReceiveRequests serves accepted inbound connections and
 * ReceiveResponses reads the outbound socket. Both loops run while isListening is set, share
 * receiveBuffer and carry unconsumed bytes between reads in bodyBuffer. Each extracted message
 * goes through FindMessageEnd, then LogMessage, then the parser; final responses are also stored
 * in pendingResponses. Address helpers build local address strings and resolve remote endpoints
 * from URI text.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.IO;
using System.Text;
using Independentsoft.Sip;



namespace Independentsoft.Sip
{
    public partial class SipClient
    {
        /// <summary>
        /// Accepts one connection at a time and reads it until the peer closes it, then accepts the
        /// next. Any exception records lastError and clears isListening, which also ends the
        /// ReceiveResponses loop.
        /// </summary>
        private void ReceiveRequests()
        {
            int bufferCount = 0;
            int distance    = -1;

            Request request = null;

            try
            {
                try
                {
                    while(isListening)
                    {
                        // Blocks until a peer connects; acceptedSocket is replaced on each pass.
                        acceptedSocket = listenerSocket.Accept();

                        while(acceptedSocket.Connected)
                        {
                            bufferCount = acceptedSocket.Receive(receiveBuffer);

                            // A zero-byte read means the peer closed its side, so the socket is
                            // closed and the loop goes back to Accept.
                            if(bufferCount == 0)
                            {
                                acceptedSocket.Close();
                                break;
                            }

                            // Drains every complete message now held in leftover plus new bytes,
                            // leaving only when a partial message remains.
                            while(true)
                            {
                                MemoryStream stream = new MemoryStream();
                                // Leftover bytes from earlier reads go first, so a message split
                                // across reads is rebuilt in order.
                                stream.Write(bodyBuffer, 0, bodyBuffer.Length);

                                if(bufferCount > -1)
                                {
                                    stream.Write(receiveBuffer, 0, bufferCount);
                                    // Setting -1 stops the same received bytes being appended
                                    // again on the next pass of this loop, which then works on
                                    // leftover bytes only.
                                    bufferCount = -1;
                                }

                                byte[] streamBytes = stream.ToArray();

                                distance = FindMessageEnd(streamBytes);

                                if(distance == -1)
                                {
                                    // No complete message yet, so all bytes are kept for the next
                                    // Receive.
                                    bodyBuffer = new byte[streamBytes.Length];
                                    Array.Copy(streamBytes, 0, bodyBuffer, 0, streamBytes.Length);
                                    break;
                                }

                                if(distance < streamBytes.Length)
                                {
                                    // Bytes past the end of this message start the next one. For
                                    // example, with 200 bytes buffered and an end of 154, the last
                                    // 46 bytes are carried over.
                                    bodyBuffer = new byte[streamBytes.Length - distance];
                                    Array.Copy(streamBytes, distance, bodyBuffer, 0, bodyBuffer.Length);
                                }
                                else
                                {
                                    bodyBuffer = new byte[0];
                                }

                                // distance is a byte count, so decoding stops exactly at the
                                // message boundary.
                                string text = Encoding.UTF8.GetString(streamBytes, 0, distance);

                                LogMessage(text);

                                request = Request.Parse(text);

                                if(receiveRequestHandler != null)
                                {
                                    // The same requestEventArgs instance is reused for every
                                    // request, so handlers see its value change on each event.
                                    requestEventArgs.RequestValue = request;
                                    receiveRequestHandler(this, requestEventArgs);
                                }
                            }
                        }
                    }
                }
                catch(Exception exc)
                {
                    lastError = exc;
                    isListening = false;
                }
            }
            finally
            {
                // Runs on normal exit and after an error, so the last accepted socket is always
                // shut down and closed.
                if(acceptedSocket != null)
                {
                    if(acceptedSocket.Connected)
                    {
                        acceptedSocket.Shutdown(SocketShutdown.Both);
                    }

                    acceptedSocket.Close();
                }
            }
        }

        /// <summary>
        /// Polls the outbound socket and sorts each complete message into a response or a request
        /// by its leading text. Errors end listening in the same way as ReceiveRequests.
        /// </summary>
        private void ReceiveResponses()
        {
            int bufferCount = 0;
            int distance    = -1;

            Response response = null;
            Request request   = null;

            string viaHeader = null;
            string branchID  = null;

            try
            {
                while(isListening)
                {
                    // Until the client is bound and connected it waits 20 ms per pass instead of
                    // busy-spinning; Join on the current thread just times out.
                    if(!isBound || !outboundSocket.Connected)
                    {
                        Thread.CurrentThread.Join(20);
                        continue;
                    }

                    bufferCount = outboundSocket.Receive(receiveBuffer);

                    while(true)
                    {
                        MemoryStream stream = new MemoryStream();
                        stream.Write(bodyBuffer, 0, bodyBuffer.Length);

                        if(bufferCount > -1)
                        {
                            stream.Write(receiveBuffer, 0, bufferCount);
                            bufferCount = -1;
                        }

                        byte[] streamBytes = stream.ToArray();

                        distance = FindMessageEnd(streamBytes);

                        if(distance == -1)
                        {
                            bodyBuffer = new byte[streamBytes.Length];
                            Array.Copy(streamBytes, 0, bodyBuffer, 0, streamBytes.Length);
                            break;
                        }

                        if(distance < streamBytes.Length)
                        {
                            bodyBuffer = new byte[streamBytes.Length - distance];
                            Array.Copy(streamBytes, distance, bodyBuffer, 0, bodyBuffer.Length);
                        }
                        else
                        {
                            bodyBuffer = new byte[0];
                        }

                        string text = Encoding.UTF8.GetString(streamBytes, 0, distance);

                        LogMessage(text);

                        // Text that starts with the string-table prefix is handled as a response;
                        // anything else is parsed as a request.
                        if(text.StartsWith(StringTable.nm(29749)))
                        {
                            response = Response.Parse(text);

                            if(receiveResponseHandler != null)
                            {
                                responseEventArgs.ResponseValue = response;
                                receiveResponseHandler(this, responseEventArgs);
                            }


                            // Dialog state is updated from the client side (asUAC true) after the
                            // handler has seen the response.
                            UpdateDialogFromResponse(response, true);
                            // Only final responses (200 and above) are stored for callers waiting
                            // on a transaction.
                            if(response.StatusCode > 199)
                            {
                                viaHeader = response.Header[StandardHeader.Via];

                                if(viaHeader != null)
                                {
                                    branchID = ExtractParameter(viaHeader);

                                    if(branchID == null)
                                    {
                                        // Without a branch parameter the response cannot be keyed,
                                        // so the loop moves on to the next buffered message.
                                        continue;
                                    }


                                    // The key pairs CSeq with the branch; if the same final
                                    // response arrives again, the first copy stays stored.
                                    string key = response.CSeq + StringTable.nm(29935) + branchID;

                                    if(!pendingResponses.ContainsKey(key))
                                    {
                                        pendingResponses.Add(key, response);
                                    }
                                }
                            }

                        }
                        else
                        {
                            request = Request.Parse(text);
                                                               
                            if(receiveRequestHandler != null)
                            {
                                requestEventArgs.RequestValue = request;
                                receiveRequestHandler(this, requestEventArgs);
                            }
                        }
                    }
                }
            }
            catch(Exception exc)
            {
                lastError = exc;
                isListening = false;
            }
        }       

        /// <summary>
        /// Returns the byte length of the first complete message in bytes, or -1 if the header
        /// terminator or part of the body is still missing.
        /// </summary>
        private int FindMessageEnd(byte[] bytes)
        {
            string text = Encoding.UTF8.GetString(bytes, 0, bytes.Length);

            int headerEndingIndex = text.IndexOf(StringTable.nm(29930));

            if(headerEndingIndex > -1)
            {
                // The character index is turned into a byte offset so multi-byte UTF-8 text does
                // not shift the end.
                headerEndingIndex = Encoding.UTF8.GetByteCount(text.Substring(0, headerEndingIndex));

                if(text.StartsWith(StringTable.nm(29749)))
                {
                    Response response = Response.Parse(text);

                    int contentLength = ParseContentLength(response.Header[StandardHeader.ContentLength]);

                    // The message ends 4 bytes past the start of the terminator plus the body
                    // length. For example, with a terminator at byte 120 and Content-Length 30,
                    // the end is 154. Using long avoids int overflow when a large length is
                    // declared.
                    long responseEndingIndex = (long) headerEndingIndex + 4 + contentLength;

                    if(responseEndingIndex <= bytes.Length)
                    {
                        return (int) responseEndingIndex;
                    }

                    return -1;
                }
                

                // Anything not starting with the response prefix is measured as a request.
                Request request = Request.Parse(text);

                int requestContentLength = ParseContentLength(request.Header[StandardHeader.ContentLength]);

                long requestEndingIndex = (long) headerEndingIndex + 4 + requestContentLength;

                if(requestEndingIndex <= bytes.Length)
                {
                    return (int) requestEndingIndex;
                }

                return -1;
            }

            return -1;
        }

        /// <summary>
        /// Throws FormatException for a null, non-numeric or negative value. Inside the receive
        /// loops this ends listening, so a message without a usable Content-Length stops reception.
        /// </summary>
        private static int ParseContentLength(string value)
        {
            int length;

            if(value == null || !int.TryParse(value.Trim(), out length) || length < 0)
            {
                throw new FormatException();
            }

            return length;
        }
        

        /// <summary>
        /// Writes the message to the logger and then a trailing terminator. Nothing more is added
        /// if the text already ends with the 29930 marker; if it ends with the 29927 marker, that
        /// marker is written once more.
        /// </summary>
        private void LogMessage(string text)
        {
            if(logger != null)
            {
                logger.Write(text);

                if(text.EndsWith(StringTable.nm(29930)))
                {
                    return;
                }

                if(text.EndsWith(StringTable.nm(29927)))
                {
                    logger.Write(StringTable.nm(29927));
                }
                else
                {
                    logger.Write(StringTable.nm(29930));
                }
            }
        }

        private void UpdateDialogFromResponse(Response response, bool asUAC)
        {
            UpdateDialogState(response, null, asUAC);
        }

        /// <summary>
        /// Creates, replaces or removes the dialog entry keyed by Call-ID, local tag and remote
        /// tag, based on the method in CSeq and the status code.
        /// </summary>
        private void UpdateDialogState(Response response, Request request, bool asUAC)
        {
            if(response == null)
            {
                return;
            }

            string cseq = response.CSeq;

            // Only responses whose CSeq contains one of five string-table method names affect
            // dialogs.
            if(cseq.IndexOf(StringTable.nm(28932)) == -1 &&
               cseq.IndexOf(StringTable.nm(28986)) == -1 &&
               cseq.IndexOf(StringTable.nm(28972)) == -1 &&
               cseq.IndexOf(StringTable.nm(28948)) == -1 &&
               cseq.IndexOf(StringTable.nm(28952)) == -1)
            {
                return;
            }

            // Status codes below 101 never create or change a dialog.
            if(response.StatusCode < 101)
            {
                return;
            }

            Dialog dialog = new Dialog(response, request, asUAC);

            string[] contents = new string[5];

            contents[0] = dialog.CallID;
            contents[1] = StringTable.nm(29935);
            contents[2] = dialog.LocalTag;
            contents[3] = StringTable.nm(29935);
            contents[4] = dialog.RemoteTag;

            string key = string.Concat(contents);

            // For two of the methods, a 2xx response ends the dialog, so its entry is removed.
            if(cseq.IndexOf(StringTable.nm(28948)) != -1 || cseq.IndexOf(StringTable.nm(28952)) != -1)
            {
                if(response.StatusCode >= 200 && response.StatusCode <= 299)
                {
                    dialogTable.Remove(key);
                    return;
                }
            }

            if(cseq.IndexOf(StringTable.nm(28986)) != -1 && response.StatusCode >= 200 && response.StatusCode <= 299)
            {
                // A 2xx for this method whose Expires header equals the string-table value also
                // removes the dialog.
                if(response.Header[StandardHeader.Expires] == StringTable.nm(29845))
                {
                    dialogTable.Remove(key);
                    return;
                }
            }

            // An error response (300 and above) discards only a dialog that is still Early;
            // confirmed dialogs remain.
            if(response.StatusCode > 299)
            {
                if(dialogTable.Contains(key))
                {
                    Dialog existingDialog = (Dialog) dialogTable[key];

                    if(existingDialog.State == DialogState.Early)
                    {
                        dialogTable.Remove(key);
                    }
                }

                return;
            }

            if(response.StatusCode >= 101 && response.StatusCode <= 199)
            {
                dialog.state = DialogState.Early;

                if(asUAC)
                {
                    // A provisional response received as the client makes this dialog the active
                    // one.
                    activeDialog = dialog;
                }
            }
            else if(response.StatusCode >= 200 && response.StatusCode <= 299)
            {
                dialog.state = DialogState.Confirmed;
            }

            // The null check below relies on the table returning null for a missing key. An
            // existing entry passes its contact on before it is replaced.
            Dialog sessionDialog = (Dialog) dialogTable[key];

            if(sessionDialog != null)
            {
                dialog.contact = sessionDialog.Contact;
                dialogTable.Remove(key);
            }

            dialogTable.Add(key, dialog);
        }

        /// <summary>
        /// Returns the same random tag for a given URI on every call, creating it on first use.
        /// </summary>
        private string GetOrCreateTag(string uri)
        {

            bool tagExists = callTags.ContainsKey(uri);

            if(tagExists)
            {
                return (string) callTags[uri];
            }

            string tag = SipText.CreateRandomToken();
            callTags.Add(uri, tag);            

            return tag;
        }

        /// <summary>
        /// Caches one random branch ID per IP and URI pair, so repeated requests to the same target
        /// reuse the branch.
        /// </summary>
        private string GetOrCreateBranch(string ip, string uri)
        {

            string localEndPoint = ip + StringTable.nm(29935) + uri;

            bool exist = branchTable.ContainsKey(localEndPoint);

            if(exist)
            {
                return (string) branchTable[localEndPoint];
            }

            int number = SipText.NextRandom();
            string branchID = number.ToString();
            branchTable.Add(localEndPoint, branchID);           
            return branchID;
        }

        private string CreateCSeq(SipMethod method)
        {
            // Post-increment uses the current counter and then advances it; a counter of 5 yields
            // "5", the separator and the method name, and leaves the counter at 6.
            return cseqCounter++ + StringTable.nm(29935) + SipEnumConverter.FormatSipMethod(method);
        }
        
        /// <summary>
        /// Trims the text, removes three string-table tokens, cuts it at the first 28767 marker and
        /// keeps what follows the first 31703 separator. Each cut applies only when the marker is
        /// past the first character.
        /// </summary>
        internal string NormalizeUri(string text)
        {
            text = text.Trim();

            text = text.Replace(StringTable.nm(29843), "");
            text = text.Replace(StringTable.nm(29841), "");
            text = text.Replace(StringTable.nm(31107), "");

            int index = text.IndexOf(StringTable.nm(28767));

            if(index > 0)
            {
                text = text.Substring(0, index);
            }

            int seperatorIndex = text.IndexOf(StringTable.nm(31703));

            if(seperatorIndex > 0)
            {
                text = text.Substring(seperatorIndex + 1);
            }

            return text;
        }

        private System.Net.IPEndPoint ParseEndPoint(string uri)
        {
            string ipAddress = null;
            string strport   = null;
            string temp      = NormalizeUri(uri);

            // Splits at the first 30715 marker into host and port; without one, the string-table
            // default port is used.
            int port = temp.IndexOf(StringTable.nm(30715));

            if(port > 0)
            {
                ipAddress = temp.Substring(0, port);
                strport = temp.Substring(port + 1);
            }
            else
            {
                ipAddress = temp;
                strport = StringTable.nm(31705);
            }


            IPHostEntry hostEntry = ResolveHost(ipAddress);

            IPAddress[] ipArray = hostEntry.AddressList;
            // An empty address list throws here. With several addresses, the first whose text
            // lacks the 30715 marker is preferred.
            IPAddress ip        = ipArray[0];

            if(ipArray.Length > 1)
            {
                for(int index = 0; index < ipArray.Length; index++)
                {
                    if(ipArray[index] != null && ipArray[index].ToString().IndexOf(StringTable.nm(30715)) == -1)
                    {
                        ip = ipArray[index];
                        break;
                    }
                }
            }

            // int.Parse throws if the port text is not numeric.
            return new IPEndPoint(ip, int.Parse(strport));
            
        }


        private string GetLocalAddress()
        {
            return BuildAddress(localEndPoint, null);
        }

        private string GetLocalAddress(string parameters)
        {
            return BuildAddress(localEndPoint, parameters);
        }

        /// <summary>
        /// Both GetLocalAddress overloads pass localEndPoint, so the result describes this client.
        /// The scheme prefix depends on whether the protocol is TCP.
        /// </summary>
        private string BuildAddress(IPEndPoint remoteEndPoint, string parameters)
        {
            string temp = StringTable.nm(31710);

            if(protocol == ProtocolType.Tcp)
            {
                temp = StringTable.nm(31691);
            }

            if(hostName != null)
            {
                // A hostName that already holds the 30715 marker past its first character is used
                // as is; otherwise the endpoint port is added.
                if(hostName.IndexOf(StringTable.nm(30715)) > 0)
                {
                    temp += hostName;
                }
                else
                {
                    temp = temp + hostName + StringTable.nm(30715) + remoteEndPoint.Port.ToString();
                }
            }
            else
            {
                temp += remoteEndPoint.ToString();
            }

            if(parameters == null)
            {
                // Without explicit parameters, a new branch value is generated on every call.
                parameters = branchPrefix + SipText.NextRandom();
            }

            parameters = StringTable.nm(31736) + parameters;

            temp += parameters;

            // Zero adds a fixed suffix and 1 to 65535 adds a suffix with the number; any other
            // value adds nothing.
            if(lastSequence == 0)
            {
                temp += StringTable.nm(31713);
            }
            else if(lastSequence > 0 && lastSequence < 65536)
            {
                temp += StringTable.nm(31720) + lastSequence;
            }

            return temp;
        }
    }
}
