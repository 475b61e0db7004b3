using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Represents rule exceptions.
    /// </summary>
    public class RuleExceptions
    {
        /// <summary>
        /// Every list is created here and has no setter, so it is never null. Parse and ToXml can
        /// read Count without first testing for null. Parse adds to these lists rather than
        /// replacing them.
        /// </summary>
        private List<string> categories = new List<string>();
        private List<string> containsBodyStrings = new List<string>();
        private List<string> containsHeaderStrings = new List<string>();
        private List<string> containsRecipientStrings = new List<string>();
        private List<string> containsSenderStrings = new List<string>();
        private List<string> containsSubjectOrBodyStrings = new List<string>();
        private List<string> containsSubjectStrings = new List<string>();
        /// <summary>
        /// Enum fields start at None and booleans start at false. ToXml reads both of these states
        /// as "not set" and writes nothing for them.
        /// </summary>
        private FlaggedForAction flaggedForAction = FlaggedForAction.None;
        private List<Mailbox> fromAddresses = new List<Mailbox>();
        private List<string> fromConnectedAccounts = new List<string>();
        private bool hasAttachments;
        private Importance importance = Importance.None;
        private bool isApprovalRequest;
        private bool isAutomaticForward;
        private bool isAutomaticReply;
        private bool isEncrypted;
        private bool isMeetingRequest;
        private bool isMeetingResponse;
        private bool isNDR;
        private bool isPermissionControlled;
        private bool isReadReceipt;
        private bool isSigned;
        private bool isVoiceMail;
        private List<string> itemClasses = new List<string>();
        private List<string> messageClassifications = new List<string>();
        private bool notSentToMe;
        private bool sentCcMe;
        private bool sentOnlyToMe;
        private List<Mailbox> sentToAddresses = new List<Mailbox>();
        private bool sentToMe;
        private bool sentToOrCcMe;
        private Sensitivity sensitivity = Sensitivity.None;
        /// <summary>
        /// Null means no date range. Parse creates the object only when the element is present, and
        /// ToXml leaves it out while it is null.
        /// </summary>
        private RulePredicateDateRange withinDateRange;
        private RulePredicateSizeRange withinSizeRange;

        public RuleExceptions()
        {

        }

        /// <summary>
        /// Used when reading a server response. The reader must be positioned on the Exceptions
        /// start element.
        /// </summary>
        internal RuleExceptions(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Walks the reader forward until it reaches the end of the Exceptions element. The
        /// reader must already be on the Exceptions start element in the types namespace. Each
        /// branch below leaves the reader on the last node of its own element. The shared check at
        /// the bottom then either stops or advances one node. Elements in any other namespace, and
        /// names no branch knows, are passed over one node at a time.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            string node;

            while (true)
            {
                // Every element test also checks the namespace. An element with the same local
                // name from another namespace falls through to the step-forward at the bottom.
                if (reader.IsStartElement() && reader.LocalName == "Categories" && reader.NamespaceURI == Parameter.TNS)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == Parameter.TNS)
                        {
                            // ReadString consumes the String element's text and leaves the reader
                            // on its end tag. The test below therefore sees a String node, not the
                            // list node. An empty String element adds an empty string, not
                            // nothing.
                            string temp = reader.ReadString();
                            categories.Add(temp);
                        }

                        // Ends the list on its closing tag. It also ends on a self-closing list
                        // element, which has no end tag. So <Categories/> yields no entries and
                        // does not run past the element. Without the empty-element test the loop
                        // would keep reading into the siblings that follow.
                        if (reader.LocalName == "Categories" && reader.NamespaceURI == Parameter.TNS && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }
                        else
                        {
                            reader.Read();
                        }
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ContainsBodyStrings" && reader.NamespaceURI == Parameter.TNS)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == Parameter.TNS)
                        {
                            string temp = reader.ReadString();
                            containsBodyStrings.Add(temp);
                        }

                        if (reader.LocalName == "ContainsBodyStrings" && reader.NamespaceURI == Parameter.TNS && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }
                        else
                        {
                            reader.Read();
                        }
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ContainsHeaderStrings" && reader.NamespaceURI == Parameter.TNS)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == Parameter.TNS)
                        {
                            string temp = reader.ReadString();
                            containsHeaderStrings.Add(temp);
                        }

                        if (reader.LocalName == "ContainsHeaderStrings" && reader.NamespaceURI == Parameter.TNS && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }
                        else
                        {
                            reader.Read();
                        }
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ContainsRecipientStrings" && reader.NamespaceURI == Parameter.TNS)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == Parameter.TNS)
                        {
                            string temp = reader.ReadString();
                            containsRecipientStrings.Add(temp);
                        }

                        if (reader.LocalName == "ContainsRecipientStrings" && reader.NamespaceURI == Parameter.TNS && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }
                        else
                        {
                            reader.Read();
                        }
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ContainsSenderStrings" && reader.NamespaceURI == Parameter.TNS)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == Parameter.TNS)
                        {
                            string temp = reader.ReadString();
                            containsSenderStrings.Add(temp);
                        }

                        if (reader.LocalName == "ContainsSenderStrings" && reader.NamespaceURI == Parameter.TNS && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }
                        else
                        {
                            reader.Read();
                        }
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ContainsSubjectOrBodyStrings" && reader.NamespaceURI == Parameter.TNS)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == Parameter.TNS)
                        {
                            string temp = reader.ReadString();
                            containsSubjectOrBodyStrings.Add(temp);
                        }

                        if (reader.LocalName == "ContainsSubjectOrBodyStrings" && reader.NamespaceURI == Parameter.TNS && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }
                        else
                        {
                            reader.Read();
                        }
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ContainsSubjectStrings" && reader.NamespaceURI == Parameter.TNS)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == Parameter.TNS)
                        {
                            string temp = reader.ReadString();
                            containsSubjectStrings.Add(temp);
                        }

                        if (reader.LocalName == "ContainsSubjectStrings" && reader.NamespaceURI == Parameter.TNS && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }
                        else
                        {
                            reader.Read();
                        }
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "FlaggedForAction" && reader.NamespaceURI == Parameter.TNS)
                {
                    // ReadString leaves the reader at the end of this element for the shared check
                    // below. An element with no text returns an empty string, so the field keeps
                    // its default of None.
                    node = reader.ReadString();

                    if (node != null && node.Length > 0)
                    {
                        // Util.ParseFlaggedForAction decides how the text maps to a value. This
                        // branch only ensures that empty text leaves the default in place.
                        flaggedForAction = Converter.ParseFlaggedForAction(node);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "FromAddresses" && reader.NamespaceURI == Parameter.TNS)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Entry" && reader.NamespaceURI == Parameter.TNS)
                        {
                            // The Mailbox is built from this same reader and is given the name of
                            // the element it starts on. After it returns, the list test below runs
                            // against wherever that constructor left the reader.
                            Mailbox entry = new Mailbox(reader, "Entry");
                            fromAddresses.Add(entry);
                        }

                        if (reader.LocalName == "FromAddresses" && reader.NamespaceURI == Parameter.TNS && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }
                        else
                        {
                            reader.Read();
                        }
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "FromConnectedAccounts" && reader.NamespaceURI == Parameter.TNS)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == Parameter.TNS)
                        {
                            string temp = reader.ReadString();
                            fromConnectedAccounts.Add(temp);
                        }

                        if (reader.LocalName == "FromConnectedAccounts" && reader.NamespaceURI == Parameter.TNS && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }
                        else
                        {
                            reader.Read();
                        }
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "HasAttachments" && reader.NamespaceURI == Parameter.TNS)
                {
                    node = reader.ReadString();

                    if (node != null && node.Length > 0)
                    {
                        // Boolean.Parse accepts only "true" or "false", in any letter case and
                        // with surrounding white space. Any other text, such as "1" or "0", throws
                        // FormatException, and that ends the whole parse. An element with no text
                        // is skipped by the length test, so the field stays false.
                        hasAttachments = Boolean.Parse(node);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Importance" && reader.NamespaceURI == Parameter.TNS)
                {
                    node = reader.ReadString();

                    if (node != null && node.Length > 0)
                    {
                        importance = EnumConverter.ParseImportance(node);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsApprovalRequest" && reader.NamespaceURI == Parameter.TNS)
                {
                    node = reader.ReadString();

                    if (node != null && node.Length > 0)
                    {
                        isApprovalRequest = Boolean.Parse(node);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsAutomaticForward" && reader.NamespaceURI == Parameter.TNS)
                {
                    node = reader.ReadString();

                    if (node != null && node.Length > 0)
                    {
                        isAutomaticForward = Boolean.Parse(node);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsAutomaticReply" && reader.NamespaceURI == Parameter.TNS)
                {
                    node = reader.ReadString();

                    if (node != null && node.Length > 0)
                    {
                        isAutomaticReply = Boolean.Parse(node);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsEncrypted" && reader.NamespaceURI == Parameter.TNS)
                {
                    node = reader.ReadString();

                    if (node != null && node.Length > 0)
                    {
                        isEncrypted = Boolean.Parse(node);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsMeetingRequest" && reader.NamespaceURI == Parameter.TNS)
                {
                    node = reader.ReadString();

                    if (node != null && node.Length > 0)
                    {
                        isMeetingRequest = Boolean.Parse(node);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsMeetingResponse" && reader.NamespaceURI == Parameter.TNS)
                {
                    node = reader.ReadString();

                    if (node != null && node.Length > 0)
                    {
                        isMeetingResponse = Boolean.Parse(node);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsNDR" && reader.NamespaceURI == Parameter.TNS)
                {
                    node = reader.ReadString();

                    if (node != null && node.Length > 0)
                    {
                        isNDR = Boolean.Parse(node);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsPermissionControlled" && reader.NamespaceURI == Parameter.TNS)
                {
                    node = reader.ReadString();

                    if (node != null && node.Length > 0)
                    {
                        isPermissionControlled = Boolean.Parse(node);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsReadReceipt" && reader.NamespaceURI == Parameter.TNS)
                {
                    node = reader.ReadString();

                    if (node != null && node.Length > 0)
                    {
                        isReadReceipt = Boolean.Parse(node);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsSigned" && reader.NamespaceURI == Parameter.TNS)
                {
                    node = reader.ReadString();

                    if (node != null && node.Length > 0)
                    {
                        isSigned = Boolean.Parse(node);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "IsVoicemail" && reader.NamespaceURI == Parameter.TNS)
                {
                    // The element name is spelled "IsVoicemail", with a lower-case m, unlike the
                    // field. ToXml writes the same spelling, so the two must be changed together.
                    node = reader.ReadString();

                    if (node != null && node.Length > 0)
                    {
                        isVoiceMail = Boolean.Parse(node);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "ItemClasses" && reader.NamespaceURI == Parameter.TNS)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == Parameter.TNS)
                        {
                            string temp = reader.ReadString();
                            itemClasses.Add(temp);
                        }

                        if (reader.LocalName == "ItemClasses" && reader.NamespaceURI == Parameter.TNS && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }
                        else
                        {
                            reader.Read();
                        }
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "MessageClassifications" && reader.NamespaceURI == Parameter.TNS)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == Parameter.TNS)
                        {
                            string temp = reader.ReadString();
                            messageClassifications.Add(temp);
                        }

                        if (reader.LocalName == "MessageClassifications" && reader.NamespaceURI == Parameter.TNS && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }
                        else
                        {
                            reader.Read();
                        }
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "NotSentToMe" && reader.NamespaceURI == Parameter.TNS)
                {
                    node = reader.ReadString();

                    if (node != null && node.Length > 0)
                    {
                        notSentToMe = Boolean.Parse(node);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "SentCcMe" && reader.NamespaceURI == Parameter.TNS)
                {
                    node = reader.ReadString();

                    if (node != null && node.Length > 0)
                    {
                        sentCcMe = Boolean.Parse(node);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "SentOnlyToMe" && reader.NamespaceURI == Parameter.TNS)
                {
                    node = reader.ReadString();

                    if (node != null && node.Length > 0)
                    {
                        sentOnlyToMe = Boolean.Parse(node);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "SentToAddresses" && reader.NamespaceURI == Parameter.TNS)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && reader.LocalName == "Entry" && reader.NamespaceURI == Parameter.TNS)
                        {
                            Mailbox entry = new Mailbox(reader, "Entry");
                            sentToAddresses.Add(entry);
                        }

                        if (reader.LocalName == "SentToAddresses" && reader.NamespaceURI == Parameter.TNS && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                        {
                            break;
                        }
                        else
                        {
                            reader.Read();
                        }
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "SentToMe" && reader.NamespaceURI == Parameter.TNS)
                {
                    node = reader.ReadString();

                    if (node != null && node.Length > 0)
                    {
                        sentToMe = Boolean.Parse(node);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "SentToOrCcMe" && reader.NamespaceURI == Parameter.TNS)
                {
                    node = reader.ReadString();

                    if (node != null && node.Length > 0)
                    {
                        sentToOrCcMe = Boolean.Parse(node);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "Sensitivity" && reader.NamespaceURI == Parameter.TNS)
                {
                    node = reader.ReadString();

                    if (node != null && node.Length > 0)
                    {
                        sensitivity = EnumConverter.ParseSensitivity(node);
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == "WithinDateRange" && reader.NamespaceURI == Parameter.TNS)
                {
                    // The range object reads its own child elements from this reader. A later
                    // WithinDateRange element in the same input replaces this one rather than
                    // being merged with it.
                    withinDateRange = new RulePredicateDateRange(reader);
                }
                else if (reader.IsStartElement() && reader.LocalName == "WithinSizeRange" && reader.NamespaceURI == Parameter.TNS)
                {
                    // As with the date range, the last WithinSizeRange element read is the one
                    // kept.
                    withinSizeRange = new RulePredicateSizeRange(reader);
                }

                // This check must run after every branch, not only when nothing matched. It is
                // what stops the loop on the closing tag. It also stops the loop on a self-closing
                // Exceptions, which has no end tag. In that case no branch matches on the
                // first pass, every field keeps its default, and the lists stay empty.
                if (reader.LocalName == "Exceptions" && reader.NamespaceURI == Parameter.TNS && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true))
                {
                    break;
                }
                else
                {
                    // Moves one node at a time, so the children of unknown elements are stepped
                    // through rather than skipped as a block. Only an Exceptions end tag or
                    // empty element in the types namespace ends the loop. Input that ends before
                    // that tag reaches the end of the reader with no stop condition here.
                    reader.Read();
                }
            }
        }

        /// <summary>
        /// Builds the RuleExceptions element with the "t:" prefix. The caller must write it inside
        /// a document that binds that prefix to the types namespace. Each condition is written only
        /// when it holds something: a non-empty list, a flag set to true, an enum other than None,
        /// or a range that is not null. With nothing set, the result is just an empty open and
        /// close pair. Elements come out in the same order Parse tests for them, so reordering the
        /// blocks changes the output.
        /// </summary>
        internal string ToXml()
        {
            string xml = "<t:RuleExceptions>";

            if (categories.Count > 0)
            {
                xml += "<t:Categories>";

                for (int i = 0; i < categories.Count; i++)
                {
                    // Null entries are left out, but the wrapper is still written because the test
                    // above counts nulls. A list holding only nulls produces an empty
                    // <t:Categories></t:Categories>. For example, a list of one null entry and
                    // "Red" writes a single String element holding "Red".
                    if (categories[i] != null)
                    {
                        // List values are escaped through Util.EncodeXmlValue before they go into
                        // the element text. Enum names and the fixed "true" text are written as
                        // they are.
                        xml += "<t:String>" + Util.EscapeXml(categories[i]) + "</t:String>";
                    }
                }

                xml += "</t:Categories>";
            }

            if (containsBodyStrings.Count > 0)
            {
                xml += "<t:ContainsBodyStrings>";

                for (int i = 0; i < containsBodyStrings.Count; i++)
                {
                    if (containsBodyStrings[i] != null)
                    {
                        xml += "<t:String>" + Util.EscapeXml(containsBodyStrings[i]) + "</t:String>";
                    }
                }

                xml += "</t:ContainsBodyStrings>";
            }

            if (containsHeaderStrings.Count > 0)
            {
                xml += "<t:ContainsHeaderStrings>";

                for (int i = 0; i < containsHeaderStrings.Count; i++)
                {
                    if (containsHeaderStrings[i] != null)
                    {
                        xml += "<t:String>" + Util.EscapeXml(containsHeaderStrings[i]) + "</t:String>";
                    }
                }

                xml += "</t:ContainsHeaderStrings>";
            }

            if (containsRecipientStrings.Count > 0)
            {
                xml += "<t:ContainsRecipientStrings>";

                for (int i = 0; i < containsRecipientStrings.Count; i++)
                {
                    if (containsRecipientStrings[i] != null)
                    {
                        xml += "<t:String>" + Util.EscapeXml(containsRecipientStrings[i]) + "</t:String>";
                    }
                }

                xml += "</t:ContainsRecipientStrings>";
            }

            if (containsSenderStrings.Count > 0)
            {
                xml += "<t:ContainsSenderStrings>";

                for (int i = 0; i < containsSenderStrings.Count; i++)
                {
                    if (containsSenderStrings[i] != null)
                    {
                        xml += "<t:String>" + Util.EscapeXml(containsSenderStrings[i]) + "</t:String>";
                    }
                }

                xml += "</t:ContainsSenderStrings>";
            }

            if (containsSubjectOrBodyStrings.Count > 0)
            {
                xml += "<t:ContainsSubjectOrBodyStrings>";

                for (int i = 0; i < containsSubjectOrBodyStrings.Count; i++)
                {
                    if (containsSubjectOrBodyStrings[i] != null)
                    {
                        xml += "<t:String>" + Util.EscapeXml(containsSubjectOrBodyStrings[i]) + "</t:String>";
                    }
                }

                xml += "</t:ContainsSubjectOrBodyStrings>";
            }

            if (containsSubjectStrings.Count > 0)
            {
                xml += "<t:ContainsSubjectStrings>";

                for (int i = 0; i < containsSubjectStrings.Count; i++)
                {
                    if (containsSubjectStrings[i] != null)
                    {
                        xml += "<t:String>" + Util.EscapeXml(containsSubjectStrings[i]) + "</t:String>";
                    }
                }

                xml += "</t:ContainsSubjectStrings>";
            }

            // None is the default value and means "not set", so it is never written. That means
            // None cannot be sent as an explicit value.
            if (flaggedForAction != FlaggedForAction.None)
            {
                xml += "<t:FlaggedForAction>" + Converter.ConvertFlaggedForAction(flaggedForAction) + "</t:FlaggedForAction>";
            }

            if (fromAddresses.Count > 0)
            {
                xml += "<t:FromAddresses>";

                for (int i = 0; i < fromAddresses.Count; i++)
                {
                    // Entries are not checked for null here, unlike the string lists above. Each
                    // Mailbox writes its own "t:Entry" element, including the prefix.
                    xml += fromAddresses[i].ToXml("t:Entry");
                }

                xml += "</t:FromAddresses>";
            }

            if (fromConnectedAccounts.Count > 0)
            {
                xml += "<t:FromConnectedAccounts>";

                for (int i = 0; i < fromConnectedAccounts.Count; i++)
                {
                    if (fromConnectedAccounts[i] != null)
                    {
                        xml += "<t:String>" + Util.EscapeXml(fromConnectedAccounts[i]) + "</t:String>";
                    }
                }

                xml += "</t:FromConnectedAccounts>";
            }

            // Only true is ever written. A false value is treated the same as an unset one, so the
            // output cannot tell the two apart.
            if (hasAttachments == true)
            {
                xml += "<t:HasAttachments>true</t:HasAttachments>";
            }

            // Importance.None, the field's default, leaves the element out.
            if (importance != Importance.None)
            {
                xml += "<t:Importance>" + EnumConverter.FormatImportance(importance) + "</t:Importance>";
            }

            if (isApprovalRequest == true)
            {
                xml += "<t:IsApprovalRequest>true</t:IsApprovalRequest>";
            }

            if (isAutomaticForward == true)
            {
                xml += "<t:IsAutomaticForward>true</t:IsAutomaticForward>";
            }

            if (isAutomaticReply == true)
            {
                xml += "<t:IsAutomaticReply>true</t:IsAutomaticReply>";
            }

            if (isEncrypted == true)
            {
                xml += "<t:IsEncrypted>true</t:IsEncrypted>";
            }

            if (isMeetingRequest == true)
            {
                xml += "<t:IsMeetingRequest>true</t:IsMeetingRequest>";
            }

            if (isMeetingResponse == true)
            {
                xml += "<t:IsMeetingResponse>true</t:IsMeetingResponse>";
            }

            if (isNDR == true)
            {
                xml += "<t:IsNDR>true</t:IsNDR>";
            }

            if (isPermissionControlled == true)
            {
                xml += "<t:IsPermissionControlled>true</t:IsPermissionControlled>";
            }

            if (isReadReceipt == true)
            {
                xml += "<t:IsReadReceipt>true</t:IsReadReceipt>";
            }

            if (isSigned == true)
            {
                xml += "<t:IsSigned>true</t:IsSigned>";
            }

            if (isVoiceMail == true)
            {
                // Spelled "IsVoicemail" to match the name Parse reads.
                xml += "<t:IsVoicemail>true</t:IsVoicemail>";
            }

            if (itemClasses.Count > 0)
            {
                xml += "<t:ItemClasses>";

                for (int i = 0; i < itemClasses.Count; i++)
                {
                    if (itemClasses[i] != null)
                    {
                        xml += "<t:String>" + Util.EscapeXml(itemClasses[i]) + "</t:String>";
                    }
                }

                xml += "</t:ItemClasses>";
            }

            if (messageClassifications.Count > 0)
            {
                xml += "<t:MessageClassifications>";

                for (int i = 0; i < messageClassifications.Count; i++)
                {
                    if (messageClassifications[i] != null)
                    {
                        xml += "<t:String>" + Util.EscapeXml(messageClassifications[i]) + "</t:String>";
                    }
                }

                xml += "</t:MessageClassifications>";
            }

            if (notSentToMe == true)
            {
                xml += "<t:NotSentToMe>true</t:NotSentToMe>";
            }

            if (sentCcMe == true)
            {
                xml += "<t:SentCcMe>true</t:SentCcMe>";
            }

            if (sentOnlyToMe == true)
            {
                xml += "<t:SentOnlyToMe>true</t:SentOnlyToMe>";
            }

            if (sentToAddresses.Count > 0)
            {
                xml += "<t:SentToAddresses>";

                for (int i = 0; i < sentToAddresses.Count; i++)
                {
                    // As with the from addresses, each entry writes its own element and null
                    // entries are not skipped.
                    xml += sentToAddresses[i].ToXml("t:Entry");
                }

                xml += "</t:SentToAddresses>";
            }

            if (sentToMe == true)
            {
                xml += "<t:SentToMe>true</t:SentToMe>";
            }

            if (sentToOrCcMe == true)
            {
                xml += "<t:SentToOrCcMe>true</t:SentToOrCcMe>";
            }

            // Sensitivity.None, the field's default, leaves the element out.
            if (sensitivity != Sensitivity.None)
            {
                xml += "<t:Sensitivity>" + EnumConverter.FormatSensitivity(sensitivity) + "</t:Sensitivity>";
            }

            // The range writes its complete element, including the surrounding tag, so nothing is
            // wrapped around it here.
            if (withinDateRange != null)
            {
                xml += withinDateRange.ToXml();
            }

            if (withinSizeRange != null)
            {
                xml += withinSizeRange.ToXml();
            }

            xml += "</t:RuleExceptions>";

            return xml;
        }

        /// <summary>
        /// Contains the list of categories to evaluate against the categories property of items.
        /// </summary>
        public IList<string> Categories
        {
            // Returns the live list, not a copy. Changes made by the caller show up in the next
            // ToXml call. The same holds for every list property on this class.
            get { return categories; }
        }

        /// <summary>
        /// Contains the list of strings to be evaluated against the body property of items.
        /// </summary>
        public IList<string> ContainsBodyStrings
        {
            get { return containsBodyStrings; }
        }

        /// <summary>
        /// Contains the list of strings to be evaluated against the header properties of items.
        /// </summary>
        public IList<string> ContainsHeaderStrings
        {
            get { return containsHeaderStrings; }
        }

        /// <summary>
        /// Contains the list of strings to be evaluated against the displayable name or SMTP property of the recipients of items.
        /// </summary>
        public IList<string> ContainsRecipientStrings
        {
            get { return containsRecipientStrings; }
        }

        /// <summary>
        /// Contains the list of strings to be evaluated against the displayable name or SMTP property of the sender of items.
        /// </summary>
        public IList<string> ContainsSenderStrings
        {
            get { return containsSenderStrings; }
        }

        /// <summary>
        /// Contains the list of strings to be evaluated against both the subject and the body properties of items.
        /// </summary>
        public IList<string> ContainsSubjectOrBodyStrings
        {
            get { return containsSubjectOrBodyStrings; }
        }

        /// <summary>
        /// Contains the list of strings to be evaluated against the subject property of items.
        /// </summary>
        public IList<string> ContainsSubjectStrings
        {
            get { return containsSubjectStrings; }
        }

        /// <summary>
        /// Represents the flagged-for action taken on items that satisfy the condition for flagged-for action rule.
        /// </summary>
        public FlaggedForAction FlaggedForAction
        {
            get { return flaggedForAction; }
            // Setting None removes the condition from the request XML.
            set { flaggedForAction = value; }
        }

        /// <summary>
        /// Contains the SMTP or display name of the senders of email message items.
        /// </summary>
        public IList<Mailbox> FromAddresses
        {
            get { return fromAddresses; }
        }

        /// <summary>
        /// Contains the list of the various email accounts that the user owns and that were used to send email message items.
        /// </summary>
        public IList<string> FromConnectedAccounts
        {
            get { return fromConnectedAccounts; }
        }

        /// <summary>
        /// Contains a Boolean value that, if true, indicates that a file attachment was included in the Exchange item.
        /// </summary>
        public bool HasAttachments
        {
            get { return hasAttachments; }
            // Setting false gives the same request as never setting it, because ToXml writes this
            // element only when it is true.
            set { hasAttachments = value; }
        }

        /// <summary>
        /// Contains one of the values Low, Normal, or High, and specifies the priority of the item on which the rule is to be applied.
        /// </summary>
        public Importance Importance
        {
            get { return importance; }
            // Setting None removes the element from the request XML.
            set { importance = value; }
        }

        /// <summary>
        /// Contains a Boolean value that, if true, indicates that the item is an approval request.
        /// </summary>
        public bool IsApprovalRequest
        {
            get { return isApprovalRequest; }
            set { isApprovalRequest = value; }
        }

        /// <summary>
        /// Contains a Boolean value that, if true, indicates that the item is an automatic forward.
        /// </summary>
        public bool IsAutomaticForward
        {
            get { return isAutomaticForward; }
            set { isAutomaticForward = value; }
        }

        /// <summary>
        /// Contains a Boolean value that, if true, indicates that the item is autogenerated by a user agent that has already processed rules on a server.
        /// </summary>
        public bool IsAutomaticReply
        {
            get { return isAutomaticReply; }
            set { isAutomaticReply = value; }
        }

        /// <summary>
        /// Contains a Boolean value that, if true, indicates that the item is encrypted. 
        /// </summary>
        public bool IsEncrypted
        {
            get { return isEncrypted; }
            set { isEncrypted = value; }
        }

        /// <summary>
        /// Contains a Boolean value that, if true, indicates that the item is a meeting request.
        /// </summary>
        public bool IsMeetingRequest
        {
            get { return isMeetingRequest; }
            set { isMeetingRequest = value; }
        }

        /// <summary>
        /// Contains a Boolean value that, if true, indicates that the message is a meeting response.
        /// </summary>
        public bool IsMeetingResponse
        {
            get { return isMeetingResponse; }
            set { isMeetingResponse = value; }
        }

        /// <summary>
        /// Contains a Boolean that, if true, indicates that the item is a non-delivery receipt (NDR).
        /// </summary>
        public bool IsNDR
        {
            get { return isNDR; }
            set { isNDR = value; }
        }

        /// <summary>
        /// Contains a Boolean value that, if true, indicates that the content of the item is permission controlled.
        /// </summary>
        public bool IsPermissionControlled
        {
            get { return isPermissionControlled; }
            set { isPermissionControlled = value; }
        }

        /// <summary>
        /// Contains a Boolean value that, if true, indicates whether the item is a read report.
        /// </summary>
        public bool IsReadReceipt
        {
            get { return isReadReceipt; }
            set { isReadReceipt = value; }
        }

        /// <summary>
        /// Contains a Boolean value that, if true, indicates that the item is signed.
        /// </summary>
        public bool IsSigned
        {
            get { return isSigned; }
            set { isSigned = value; }
        }

        /// <summary>
        /// contains a Boolean value that, if true indicates that the item is a voice mail message.
        /// </summary>
        public bool IsVoiceMail
        {
            get { return isVoiceMail; }
            set { isVoiceMail = value; }
        }

        /// <summary>
        /// Contains the list of item classes to be evaluated against the item class property of items.
        /// </summary>
        public IList<string> ItemClasses
        {
            get { return itemClasses; }
        }

        /// <summary>
        /// Contains the list of message classification names to evaluate against the message classifications property of Exchange messages.
        /// </summary>
        public IList<string> MessageClassifications
        {
            get { return messageClassifications; }
        }

        /// <summary>
        /// Contains a Boolean value that, if true, indicates that the Exchange user or Exchange Delegate is not present in the primary recipient or CC recipient Mailbox fields.
        /// </summary>
        public bool NotSentToMe
        {
            get { return notSentToMe; }
            set { notSentToMe = value; }
        }

        /// <summary>
        /// Contains a Boolean value that, if true, indicates that the current Exchange user or Exchange Delegate is in the CC Mailbox field but is not in the primary recipients Mailbox field.
        /// </summary>
        public bool SentCcMe
        {
            get { return sentCcMe; }
            set { sentCcMe = value; }
        }

        /// <summary>
        /// Contains a Boolean value that, if true, indicates that the user who is acting upon the message is a recipient and that no other user is listed in the To or CC lines of the message.
        /// </summary>
        public bool SentOnlyToMe
        {
            get { return sentOnlyToMe; }
            set { sentOnlyToMe = value; }
        }

        /// <summary>
        /// Contains a list of display name or SMTP addresses.
        /// </summary>
        public IList<Mailbox> SentToAddresses
        {
            get { return sentToAddresses; }
        }

        /// <summary>
        /// Contains a Boolean value that, if true, indicates that the current Exchange user or Exchange Delegate is in the primary recipient Mailbox field.
        /// </summary>
        public bool SentToMe
        {
            get { return sentToMe; }
            set { sentToMe = value; }
        }

        /// <summary>
        /// Contains a Boolean value that, if true, indicates that the current Exchange user or Exchange Delegate is in either the primary recipient or CC recipient Mailbox fields.
        /// </summary>
        public bool SentToOrCcMe
        {
            get { return sentToOrCcMe; }
            set { sentToOrCcMe = value; }
        }

        /// <summary>
        /// Contains one of the values, Normal, Private, Personal, or Confidential, and indicates the sensitivity of the Exchange item on which the rule is to be applied.
        /// </summary>
        public Sensitivity Sensitivity
        {
            get { return sensitivity; }
            // Setting None removes the element from the request XML.
            set { sensitivity = value; }
        }

        /// <summary>
        /// Contains the date and time range of items to which the rule applies.
        /// </summary>
        public RulePredicateDateRange WithinDateRange
        {
            get { return withinDateRange; }
            // Setting null removes the date range from the request XML.
            set { withinDateRange = value; }
        }

        /// <summary>
        /// Contains the minimum and maximum size in bytes of items to which the rule applies.
        /// </summary>
        public RulePredicateSizeRange WithinSizeRange
        {
            get { return withinSizeRange; }
            // Setting null removes the size range from the request XML.
            set { withinSizeRange = value; }
        }
    }
}
