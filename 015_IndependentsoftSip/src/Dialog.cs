/*
 * Builds a read-only snapshot of a SIP dialog from a response and, optionally, the request it
 * answers, assigning the From and To parties to the local and remote sides according to the
 * requested flag. Call-ID, CSeq, RSeq, Event, Route and Record-Route are copied as raw header
 * strings. For requested dialogs the branch value of the first Via entry is stored in
 * viaParameter. The state field is internal and never assigned here, so it keeps its default
 * unless code in the same assembly sets it.
 */
using System;

namespace Independentsoft.Sip
{
    public class Dialog
    {
        internal DialogState state;
        /// <summary>
        /// Branch value from the response's first Via entry; only filled when requested is true,
        /// otherwise left null.
        /// </summary>
        internal string viaParameter;
        private bool requested;
        private string callID;
        private string localTag;
        private string remoteTag;
        private ContactInfo from;
        private ContactInfo to;
        private string localUri;
        private string remoteUri;
        private string recordRoute;
        internal Contact contact;
        private string eventName;
        private string route;
        private string rSeq;
        private string cSeq;

        /// <summary>
        /// Leaves every field at its default: null strings and references, false for requested.
        /// </summary>
        public Dialog()
        {
        }

        /// <summary>
        /// Passes a null request, so a non-requested dialog built this way has no contact.
        /// </summary>
        internal Dialog(Response response, bool requested) :
            this(response, null, requested)
        {
        }

        internal Dialog(Response response, Request request, bool requested)
        {
            this.requested = requested;
            callID = response.Header[StandardHeader.CallID];
            from = new ContactInfo(response.Header[StandardHeader.From]);
            to = new ContactInfo(response.Header[StandardHeader.To]);

            // With requested true the From party is local and To is remote; with false the two
            // sides swap.
            if (requested)
            {
                localUri = from.Address;
                localTag = from.Tag;
                remoteUri = to.Address;
                remoteTag = to.Tag;
                contact = response.Contact;
            }
            else
            {
                localUri = to.Address;
                localTag = to.Tag;
                remoteUri = from.Address;
                remoteTag = from.Tag;

                // The contact is taken only when a request is given and carries a Contact header;
                // otherwise it stays null.
                if (request != null)
                {
                    if (request.Header[StandardHeader.Contact] != null)
                    {
                        contact = new Contact(request.Header[StandardHeader.Contact]);
                    }
                }
            }

            cSeq = response.Header[StandardHeader.CSeq];
            rSeq = response.Header[StandardHeader.RSeq];
            eventName = response.Header[StandardHeader.Event];
            route = response.Header[StandardHeader.Route];
            recordRoute = response.Header[StandardHeader.RecordRoute];

            if (requested)
            {
                string viaHeader = response.Header[StandardHeader.Via];
                // A Via header must be present here, since Split is called on it; the first
                // comma-separated entry is used.
                string[] viaHeaders = viaHeader.Split(SipText.CommaSeparator);
                string baseVia = viaHeaders[0];

                string[] tmpParts = baseVia.Split(SipText.SemicolonSeparator);

                for (int i = 0; i < tmpParts.Length; i++)
                {
                    string part = tmpParts[i];

                    int branchIndex = part.IndexOf("branch");
                    int tagIndex = part.IndexOf("=");

                    // The "=" must come after the last letter of "branch", which sits at
                    // branchIndex + 5; for " branch=abc" branchIndex is 1, tagIndex is 7, giving
                    // "abc" after trimming. If several parts match, the last one wins.
                    if (branchIndex > -1 && tagIndex > branchIndex + 5)
                    {
                        this.viaParameter = part.Substring(tagIndex + 1);

                        this.viaParameter = this.viaParameter.Trim();
                    }
                }
            }
        }


        /// <summary>
        /// Four indented lines; the state line has no trailing newline.
        /// </summary>
        public override string ToString()
        {
            string tmp = "";

            tmp += "  Call ID : " + callID + Environment.NewLine;
            tmp += "  Local Tag : " + localTag + Environment.NewLine;
            tmp += "  Remote Tag : " + remoteTag + Environment.NewLine;
            tmp += "  State : " + state;

            return tmp;
        }
       
        public DialogState State
        {
            get { return state; }
        }


        public bool Requested        
        {
            get { return requested; }
        }

        
        public ContactInfo From       
        {
            get { return from; }
        }


        public ContactInfo To
        {
            get { return to; }
        }


        public string CallID        
        {
            get { return callID; }
        }


        public Contact Contact        
        {
            get { return contact;}
        }


        public string LocalTag        
        {
            get { return localTag; }
        }
        

        public string RemoteTag        
        {
            get { return remoteTag;}
        }


        public string LocalUri        
        {
            get { return localUri; }
        }


        public string RemoteUri        
        {
            get { return remoteUri; }
        }


        public string RecordRoute        
        {
            get { return recordRoute; }
        }


        /// <summary>
        /// Raw header text from the response, not parsed into a number.
        /// </summary>
        public string RSeq        
        {
            get { return rSeq; }
        }


        public string CSeq        
        {
            get { return cSeq; }
        }
                

        public string EventName        
        {
            get { return eventName; }
        }


        public string Route        
        {
            get { return route; }
        }

    }
}
