/*
 * RuleActions holds the set of actions an Exchange inbox rule performs and converts them between
 * EWS XML and objects. The internal constructor walks an XmlTextReader through the children of an
 * Actions element and fills the fields. Compose writes those fields back as a t:Actions fragment
 * in one fixed order. Each recipient and category list is created when the object is built and
 * exposed through get-only properties, so callers add to it in place. A false flag, a null id, an
 * empty list or Importance.None produces no element, so absence and the default value mean the
 * same thing in both directions.
 */
namespace Independentsoft.Exchange
{
    public class RuleActions
    {
        /// <summary>
        /// Null means no copy action; Compose writes CopyToFolderId only when this is set.
        /// </summary>
        private FolderId copyToFolder;
        /// <summary>
        /// The four flags below default to false, and false is never written by Compose, so an
        /// element parsed as "false" and a missing element give the same object.
        /// </summary>
        private bool delete;
        private bool markAsRead;
        private FolderId moveToFolder;
        private bool permanentDelete;
        /// <summary>
        /// Id of the message the server replies with; null means no server-reply action.
        /// </summary>
        private ItemId serverReplyWithMessage;
        private bool stopProcessingRules;
        /// <summary>
        /// The lists are created here and never reassigned in the shown code. Compose counts the
        /// recipient lists without a null check, so it depends on this.
        /// </summary>
        private System.Collections.Generic.IList<string> assignCategories = new System.Collections.Generic.List<string>();
        private System.Collections.Generic.IList<Mailbox> forwardAsAttachmentToRecipients = new System.Collections.Generic.List<Mailbox>();
        private System.Collections.Generic.IList<Mailbox> forwardToRecipients = new System.Collections.Generic.List<Mailbox>();
        /// <summary>
        /// Importance.None is the "no action" value. Compose skips MarkImportance for it, and the
        /// parser leaves it in place when the element has no text.
        /// </summary>
        private Importance markImportance = Importance.None;
        private System.Collections.Generic.IList<Mailbox> redirectToRecipients = new System.Collections.Generic.List<Mailbox>();
        private System.Collections.Generic.IList<Mailbox> sendSMSAlertToRecipients = new System.Collections.Generic.List<Mailbox>();
        
        /// <summary>
        /// Starts with no actions, so Compose on a fresh instance returns just an opening and a
        /// closing t:Actions tag with nothing between them.
        /// </summary>
        public RuleActions()
        {

        }

        /// <summary>
        /// Expects the reader on or before the Actions start element in the EWS types namespace.
        /// Each pass tests the current node against the known child names, then checks for the end
        /// of Actions and advances one node. An unknown element matches no branch and is stepped
        /// over node by node, its text included. The loop ends on the Actions end tag, or at once
        /// on a self-closing Actions element.
        /// </summary>
        internal RuleActions(System.Xml.XmlTextReader reader)
        {
            // Scratch buffer for element text, reused by every branch that reads a simple value.
            string s=null;

            while (true)
            {
                // The inner loop starts on the AssignCategories start tag itself, so a
                // self-closing AssignCategories ends it on the first pass through IsEmptyElement.
                if (reader.IsStartElement() && reader.LocalName == "AssignCategories" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            // ReadString returns the element's text and leaves the reader on
                            // String's end tag. An empty String element adds an empty string, not
                            // nothing.
                            s = reader.ReadString();

                            assignCategories.Add(s);
                        }

                        // This break stops on the AssignCategories end tag without consuming it.
                        // The outer loop's Read then moves past it.
                        if (reader.LocalName == "AssignCategories" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }

                //CopyToFolder
                else if (reader.IsStartElement() && reader.LocalName == "CopyToFolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    while (true)
                    {
                        // Only the nested FolderId child is handed over. The CopyToFolderId
                        // wrapper is matched here and written again by Compose.
                        if (reader.IsStartElement() && reader.LocalName == "FolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            // FolderId is given the reader and the element name, and it reads the
                            // folder id element from the reader's current position.
                            copyToFolder = new FolderId(reader, "FolderId");
                        }

                        if (reader.LocalName == "CopyToFolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }

                else if (reader.IsStartElement() && reader.LocalName == "Delete" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // After ReadString the reader is on Delete's end tag. The outer end check
                    // fails on it and Read moves on.
                    s = reader.ReadString();

                    if (s != null)
                    {
                        // Empty text keeps the default false. bool.Parse ignores case and
                        // surrounding white space, so " True " gives true, while "1" throws a
                        // FormatException out of the constructor.
                        if (s.Length > 0)
                        {
                            delete = bool.Parse(s);
                        }
                    }
                }

                //ForwardAsAttachmentToRecipients
                else if (reader.IsStartElement() && reader.LocalName == "ForwardAsAttachmentToRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    while (true)
                    {
                        // Every Address child becomes one Mailbox, appended in document order.
                        // Duplicates are kept.
                        if (reader.IsStartElement() && reader.LocalName == "Address" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            Mailbox mailbox = new Mailbox(reader, "Address");

                            forwardAsAttachmentToRecipients.Add(mailbox);
                        }

                        if (reader.LocalName == "ForwardAsAttachmentToRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }

                //ForwardToRecipients
                else if (reader.IsStartElement() && reader.LocalName == "ForwardToRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Address" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            Mailbox mailbox = new Mailbox(reader, "Address");

                            forwardToRecipients.Add(mailbox);
                        }

                        if (reader.LocalName == "ForwardToRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }

                //Importance
                else if (reader.IsStartElement() && reader.LocalName == "MarkImportance" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // MarkImportance is the XML name, but the field it sets is markImportance. The
                    // branch's comment says Importance.
                    s = reader.ReadString();

                    if (s != null)
                    {
                        if (s.Length > 0)
                        {
                            // The text is passed to Parser.ToImportance, which turns it into the
                            // enum value.
                            markImportance = Parser.ToImportance(s);
                        }
                    }
                }

                //MarkAsRead
                else if (reader.IsStartElement() && reader.LocalName == "MarkAsRead" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    s = reader.ReadString();

                    if (s != null)
                    {
                        if (s.Length > 0)
                        {
                            markAsRead = bool.Parse(s);
                        }
                    }
                }

                //MoveToFolder
                else if (reader.IsStartElement() && reader.LocalName == "MoveToFolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Same wrapper pattern as CopyToFolderId, but it fills moveToFolder. A second
                    // FolderId child inside the wrapper would overwrite the first.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "FolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            moveToFolder = new FolderId(reader, "FolderId");
                        }

                        if (reader.LocalName == "MoveToFolderId" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }

                //PermanentDelete
                else if (reader.IsStartElement() && reader.LocalName == "PermanentDelete" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    s = reader.ReadString();

                    if (s != null)
                    {
                        if (s.Length > 0)
                        {
                            permanentDelete = bool.Parse(s);
                        }
                    }
                }

                //RedirectToRecipients
                else if (reader.IsStartElement() && reader.LocalName == "RedirectToRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Same Address-list pattern as the two forwarding branches, but it fills
                    // redirectToRecipients.
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Address" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            Mailbox mailbox = new Mailbox(reader, "Address");

                            redirectToRecipients.Add(mailbox);
                        }

                        if (reader.LocalName == "RedirectToRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }

                //SendSMSAlertToRecipients
                else if (reader.IsStartElement() && reader.LocalName == "SendSMSAlertToRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Address" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            Mailbox mailbox = new Mailbox(reader, "Address");

                            sendSMSAlertToRecipients.Add(mailbox);
                        }

                        if (reader.LocalName == "SendSMSAlertToRecipients" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }

                else if (reader.IsStartElement() && reader.LocalName == "ServerReplyWithMessage" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Unlike the folder actions, there is no wrapper to step through. ItemId is
                    // given the ServerReplyWithMessage element itself.
                    serverReplyWithMessage = new ItemId(reader, "ServerReplyWithMessage");
                }
                
                else if (reader.IsStartElement() && reader.LocalName == "StopProcessingRules" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    s = reader.ReadString();

                    if (s != null)
                    {
                        if (s.Length > 0)
                        {
                            stopProcessingRules = bool.Parse(s);
                        }
                    }
                }

                // Checked after every branch, so the loop stops only on Actions' own end tag or a
                // self-closing Actions element. Inner end tags such as ForwardToRecipients never
                // match it.
                if (reader.LocalName == "Actions" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == System.Xml.XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }
        
        /// <summary>
        /// Builds the fragment by string concatenation in this order: categories, copy folder,
        /// Delete, the two forward lists, importance, MarkAsRead, move folder, PermanentDelete,
        /// redirect list, SMS list, server reply, StopProcessingRules. Every element uses the t:
        /// prefix without declaring it, so the result is only valid namespace-aware XML inside a
        /// document that binds t to the EWS types namespace.
        /// </summary>
        internal string Compose()
        {
            string str = "<t:Actions>";

            // An empty list writes nothing, not an empty AssignCategories wrapper.
            if (this.assignCategories != null && this.assignCategories.Count > 0)
            {
                str = str + "<t:AssignCategories>";

                for (int i = 0; i < this.assignCategories.Count; i++)
                {
                    // Null entries are skipped. The text goes through SecurityElement.Escape, so
                    // "R&D" is written as "R&amp;D" and the fragment stays well-formed.
                    if (this.assignCategories[i] != null)
                    {
                        str = str + "<t:String>" + System.Security.SecurityElement.Escape(this.assignCategories[i].ToString()) + "</t:String>";
                    }
                }

                str = str + "</t:AssignCategories>";
            }

            // The folder id's own XML comes from FolderId.Compose and sits inside the wrapper
            // element written here.
            if (this.copyToFolder != null)
            {
                str = str + "<t:CopyToFolderId>";
                str = str + this.copyToFolder.Compose();
                str = str + "</t:CopyToFolderId>";
            }

            // Only true is written, so setting Delete to false removes the action from the output
            // entirely.
            if (this.delete)
            {
                str = str + "<t:Delete>true</t:Delete>";
            }

            if (this.forwardAsAttachmentToRecipients.Count > 0)
            {
                str = str + "<t:ForwardAsAttachmentToRecipients>";

                for (int i = 0; i < this.forwardAsAttachmentToRecipients.Count; i++)
                {
                    // Each Mailbox writes itself under the element name it is given, here
                    // t:Address, which matches the name the parser looks for.
                    str = str + this.forwardAsAttachmentToRecipients[i].Compose("t:Address");
                }

                str = str + "</t:ForwardAsAttachmentToRecipients>";
            }

            if (this.forwardToRecipients.Count > 0)
            {
                str = str + "<t:ForwardToRecipients>";

                for (int i = 0; i < this.forwardToRecipients.Count; i++)
                {
                    str = str + this.forwardToRecipients[i].Compose("t:Address");
                }

                str = str + "</t:ForwardToRecipients>";
            }

            // Parser.ToString supplies the text for the enum value. The element is left out for
            // Importance.None, as the parser expects.
            if (this.markImportance != Importance.None)
            {
                str = str + "<t:MarkImportance>" + Parser.ToString(this.markImportance) + "</t:MarkImportance>";
            }

            if (this.markAsRead)
            {
                str = str + "<t:MarkAsRead>true</t:MarkAsRead>";
            }

            if (this.moveToFolder != null)
            {
                str = str + "<t:MoveToFolderId>";
                str = str + this.moveToFolder.Compose();
                str = str + "</t:MoveToFolderId>";
            }

            if (this.permanentDelete)
            {
                str = str + "<t:PermanentDelete>true</t:PermanentDelete>";
            }

            if (this.redirectToRecipients.Count > 0)
            {
                str = str + "<t:RedirectToRecipients>";

                for (int i = 0; i < this.redirectToRecipients.Count; i++)
                {
                    str = str + this.redirectToRecipients[i].Compose("t:Address");
                }

                str = str + "</t:RedirectToRecipients>";
            }

            if (this.sendSMSAlertToRecipients.Count > 0)
            {
                str = str + "<t:SendSMSAlertToRecipients>";

                for (int i = 0; i < this.sendSMSAlertToRecipients.Count; i++)
                {
                    str = str + this.sendSMSAlertToRecipients[i].Compose("t:Address");
                }

                str = str + "</t:SendSMSAlertToRecipients>";
            }

            // This wrapper is written here. When parsing, the same element name is passed to
            // ItemId instead.
            if (this.serverReplyWithMessage != null)
            {
                str = str + "<t:ServerReplyWithMessage>";
                str = str + this.serverReplyWithMessage.Compose();
                str = str + "</t:ServerReplyWithMessage>";
            }

            if (this.stopProcessingRules)
            {
                // Written last before the closing tag, after every other action.
                str += "<t:StopProcessingRules>true</t:StopProcessingRules>";
            }

            str = str + "</t:Actions>";

            return str;
        }

        /// <summary>
        /// Gets assign categories.
        /// </summary>
        public System.Collections.Generic.IList<string> AssignCategories
        {
            // Returns the live list with no setter. Adding or removing strings here changes what
            // Compose writes, and null entries are dropped at compose time.
            get
            {
                return this.assignCategories;
            }
        } 

        /// <summary>
        /// Gets or sets copy to folder.
        /// </summary>
        public FolderId CopyToFolder
        {
            get
            {
                return this.copyToFolder;
            }

            // Assigning null removes the copy action from the composed output.
            set
            {
                this.copyToFolder = value;
            }
        } 

        /// <summary>
        /// Gets or sets delete.
        /// </summary>
        public bool Delete
        {
            get
            {
                return this.delete;
            }

            // Setting false makes Compose leave out Delete instead of writing false.
            set
            {
                this.delete = value;
            }
        } 

        /// <summary>
        /// Gets forward as attachment to recipients.
        /// </summary>
        public System.Collections.Generic.IList<Mailbox> ForwardAsAttachmentToRecipients
        {
            get
            {
                // The live list is returned, so callers add recipients directly. The parser
                // appends to this same list.
                return this.forwardAsAttachmentToRecipients;
            }
        } 

        /// <summary>
        /// Gets forward to recipients.
        /// </summary>
        public System.Collections.Generic.IList<Mailbox> ForwardToRecipients
        {
            get
            {
                return this.forwardToRecipients;
            }
        } 

        /// <summary>
        /// Gets or sets mark importance.
        /// </summary>
        public Importance MarkImportance
        {
            get
            {
                return this.markImportance;
            }

            // Assigning Importance.None is how a caller removes the MarkImportance action.
            set
            {
                this.markImportance = value;
            }
        } 

        /// <summary>
        /// Gets or sets mark as read.
        /// </summary>
        public bool MarkAsRead
        {
            get
            {
                return this.markAsRead;
            }

            // As with the other flags, only true reaches the XML.
            set
            {
                this.markAsRead = value;
            }
        } 

        /// <summary>
        /// Gets or sets move to folder.
        /// </summary>
        public FolderId MoveToFolder
        {
            get
            {
                return this.moveToFolder;
            }

            // Null removes the move action. The same FolderId object is kept and is composed each
            // time Compose is called.
            set
            {
                this.moveToFolder = value;
            }
        } 

        /// <summary>
        /// Gets or sets permanent delete.
        /// </summary>
        public bool PermanentDelete
        {
            get
            {
                return this.permanentDelete;
            }

            // Setting false makes Compose leave out PermanentDelete instead of writing false.
            set
            {
                this.permanentDelete = value;
            }
        } 

        /// <summary>
        /// Gets redirect to recipients.
        /// </summary>
        public System.Collections.Generic.IList<Mailbox> RedirectToRecipients
        {
            get
            {
                // The live list is returned. Each Mailbox in it is written as one t:Address inside
                // RedirectToRecipients.
                return this.redirectToRecipients;
            }
        } 

        /// <summary>
        /// Gets send sms alert to recipients.
        /// </summary>
        public System.Collections.Generic.IList<Mailbox> SendSMSAlertToRecipients
        {
            get
            {
                // The live list is returned. An empty list writes no SendSMSAlertToRecipients
                // element at all.
                return this.sendSMSAlertToRecipients;
            }
        } 

        /// <summary>
        /// Gets or sets server reply with message.
        /// </summary>
        public ItemId ServerReplyWithMessage
        {
            get
            {
                return this.serverReplyWithMessage;
            }

            // Null removes the server-reply action. Otherwise the id is composed inside a
            // t:ServerReplyWithMessage wrapper.
            set
            {
                this.serverReplyWithMessage = value;
            }
        } 

        /// <summary>
        /// Gets or sets stop processing rules.
        /// </summary>
        public bool StopProcessingRules
        {
            get
            {
                return this.stopProcessingRules;
            }

            // Setting false makes Compose leave out StopProcessingRules instead of writing false.
            set
            {
                this.stopProcessingRules = value;
            }
        }
    }
}
