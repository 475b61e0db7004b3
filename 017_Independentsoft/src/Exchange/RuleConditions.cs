/*
 * Holds the conditions of a mail rule and converts them to and from XML. The conditions are string
 * lists, mailbox lists, boolean flags, three enum values and two range objects. The internal
 * constructor hands an XmlTextReader to Parse, which fills the fields from the children of a
 * Conditions element. The public constructor and the properties let callers build the same state
 * by hand. Get reads every field and writes a t-prefixed XML string, leaving out each condition
 * still at its default, so unset and false conditions produce no element. Parse tests for the
 * conditions and Get writes them in the same fixed order, and the list properties expose the very
 * lists both methods work on.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// Every condition has an unset state: an empty list, false, None or a null range. Get writes
    /// only the conditions that are set, so an instance can carry any subset of conditions, and
    /// only that subset appears in its XML.
    /// </summary>
    public class RuleConditions
    {
        /// <summary>
        /// Boolean conditions default to false. Get writes a flag only when it is true, so once
        /// serialized, false and absent mean the same thing.
        /// </summary>
        private bool hasAttachments;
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
        private bool notSentToMe;
        private bool sentCcMe;
        private bool sentOnlyToMe;
        private bool sentToMe;
        private bool sentToOrCcMe;
        /// <summary>
        /// Null means no date-range condition. Get skips it, and Parse assigns it only when a
        /// WithinDateRange element appears.
        /// </summary>
        private RulePredicateDateRange withinDateRange;
        /// <summary>
        /// Null means no size-range condition, handled the same way as withinDateRange.
        /// </summary>
        private RulePredicateSizeRange withinSizeRange;

        /// <summary>
        /// Each list is created here and has no setter, so none is ever null. Parse appends to
        /// these same lists, and the properties hand them out for callers to fill.
        /// </summary>
        private IList<string> categories = new List<string>();
        private IList<string> containsBodyStrings = new List<string>();
        private IList<string> containsHeaderStrings = new List<string>();
        private IList<string> containsRecipientStrings = new List<string>();
        private IList<string> containsSenderStrings = new List<string>();
        private IList<string> containsSubjectOrBodyStrings = new List<string>();
        private IList<string> containsSubjectStrings = new List<string>();
        /// <summary>
        /// None marks FlaggedForAction as unset. Importance and sensitivity below use None the same
        /// way, and Get writes each of the three only when it differs from None.
        /// </summary>
        private FlaggedForAction flaggedForAction = FlaggedForAction.None;
        /// <summary>
        /// Mailbox entries are read through the Mailbox reader constructor and written back with
        /// each entry's ToXml under the Address name.
        /// </summary>
        private IList<Mailbox> fromAddresses = new List<Mailbox>();
        private IList<string> fromConnectedAccounts = new List<string>();
        private Importance importance = Importance.None;
        private IList<string> itemClasses = new List<string>();
        private IList<string> messageClassifications = new List<string>();
        private IList<Mailbox> sentToAddresses = new List<Mailbox>();
        private Sensitivity sensitivity = Sensitivity.None;

        /// <summary>
        /// Creates empty conditions. Get on a fresh instance returns just the opening and closing
        /// Conditions tags.
        /// </summary>
        public RuleConditions()
        {
        }

        /// <summary>
        /// Builds the conditions from a reader positioned on the Conditions element. Parsing
        /// consumes the reader up to that element's end tag.
        /// </summary>
        internal RuleConditions(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Walks every node until the Conditions end tag, or until that element turns out to be
        /// empty. Each known child is checked in turn on the current node. A child that is not
        /// recognised is skipped one Read at a time, so unknown elements and their content pass
        /// through harmlessly.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            // Scratch holder for the text of the scalar element just read. Each check overwrites
            // it, so it carries nothing from one check to the next.
            string text = null;

            // Each pass runs every check below in turn against whatever node the reader is on at
            // that moment. A check that consumes an element therefore changes the node that the
            // following checks see.
            while (true)
            {
                // IsStartElement first moves to content, skipping whitespace, comments and
                // processing instructions, so it can advance the reader before the name is tested.
                if (reader.IsStartElement())
                {
                    // Children are recognised only with an empty namespace URI. A child carrying
                    // any namespace matches no check and is read past node by node.
                    if (reader.LocalName == "Categories" && reader.NamespaceURI == "")
                    {
                        // This String-list loop is repeated for every list below. It begins on the
                        // list's own start tag, adds the text of each String child and stops on
                        // the list's end tag. Example: for a Categories element holding String A
                        // twice, both A entries are added. Duplicates are kept, order follows the
                        // document, and a second Categories element appends to the same list.
                        while (true)
                        {
                            if (reader.IsStartElement())
                            {
                                // Other child elements inside the list are not collected; the loop
                                // simply reads past them.
                                if (reader.LocalName == "String" && reader.NamespaceURI == "")
                                {
                                    // ReadString returns the element's text, so an empty String
                                    // element adds an empty string rather than null.
                                    string item = reader.ReadString();
                                    categories.Add(item);
                                }
                            }

                            // On the first pass the reader is still on the list's start tag, so a
                            // self-closing list exits here at once with nothing added. Without the
                            // IsEmptyElement test, such a list would never meet an end tag and the
                            // loop would keep reading beyond it.
                            if (reader.LocalName == "Categories" && reader.NamespaceURI == "" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                // The reader is left on the list's end tag, which none of the
                                // remaining checks match. The outer loop's Read then moves past
                                // it.
                                break;
                            }

                            reader.Read();
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    // Fills containsBodyStrings with the same String-list loop as Categories.
                    if (reader.LocalName == "ContainsBodyStrings" && reader.NamespaceURI == "")
                    {
                        while (true)
                        {
                            if (reader.IsStartElement())
                            {
                                if (reader.LocalName == "String" && reader.NamespaceURI == "")
                                {
                                    string item = reader.ReadString();
                                    containsBodyStrings.Add(item);
                                }
                            }

                            if (reader.LocalName == "ContainsBodyStrings" && reader.NamespaceURI == "" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.Read();
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    // Same String-list loop, collecting header strings.
                    if (reader.LocalName == "ContainsHeaderStrings" && reader.NamespaceURI == "")
                    {
                        while (true)
                        {
                            if (reader.IsStartElement())
                            {
                                if (reader.LocalName == "String" && reader.NamespaceURI == "")
                                {
                                    string item = reader.ReadString();
                                    containsHeaderStrings.Add(item);
                                }
                            }

                            if (reader.LocalName == "ContainsHeaderStrings" && reader.NamespaceURI == "" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.Read();
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "ContainsRecipientStrings" && reader.NamespaceURI == "")
                    {
                        while (true)
                        {
                            if (reader.IsStartElement())
                            {
                                if (reader.LocalName == "String" && reader.NamespaceURI == "")
                                {
                                    string item = reader.ReadString();
                                    containsRecipientStrings.Add(item);
                                }
                            }

                            if (reader.LocalName == "ContainsRecipientStrings" && reader.NamespaceURI == "" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.Read();
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    // Same String-list loop, collecting sender strings.
                    if (reader.LocalName == "ContainsSenderStrings" && reader.NamespaceURI == "")
                    {
                        while (true)
                        {
                            if (reader.IsStartElement())
                            {
                                if (reader.LocalName == "String" && reader.NamespaceURI == "")
                                {
                                    string item = reader.ReadString();
                                    containsSenderStrings.Add(item);
                                }
                            }

                            if (reader.LocalName == "ContainsSenderStrings" && reader.NamespaceURI == "" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.Read();
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "ContainsSubjectOrBodyStrings" && reader.NamespaceURI == "")
                    {
                        while (true)
                        {
                            if (reader.IsStartElement())
                            {
                                if (reader.LocalName == "String" && reader.NamespaceURI == "")
                                {
                                    string item = reader.ReadString();
                                    containsSubjectOrBodyStrings.Add(item);
                                }
                            }

                            if (reader.LocalName == "ContainsSubjectOrBodyStrings" && reader.NamespaceURI == "" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.Read();
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "ContainsSubjectStrings" && reader.NamespaceURI == "")
                    {
                        while (true)
                        {
                            if (reader.IsStartElement())
                            {
                                if (reader.LocalName == "String" && reader.NamespaceURI == "")
                                {
                                    string item = reader.ReadString();
                                    containsSubjectStrings.Add(item);
                                }
                            }

                            if (reader.LocalName == "ContainsSubjectStrings" && reader.NamespaceURI == "" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.Read();
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "FlaggedForAction" && reader.NamespaceURI == "")
                    {
                        // Unlike the other scalar conditions, there is no empty-text guard here.
                        // The ReadString result, even an empty string, goes straight to
                        // EnumUtil.GetFlaggedForAction.
                        text = reader.ReadString();
                        // Get formats this value with Converter.ConvertFlaggedForAction, a
                        // different helper. A value therefore comes back unchanged after Get
                        // followed by Parse only when both helpers use the same text for it.
                        flaggedForAction = EnumUtil.GetFlaggedForAction(text);
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "FromAddresses" && reader.NamespaceURI == "")
                    {
                        // Address children are built by the Mailbox constructor, which receives
                        // the reader and the element name. The end test below then runs on
                        // wherever that constructor leaves the reader.
                        while (true)
                        {
                            if (reader.IsStartElement())
                            {
                                if (reader.LocalName == "Address" && reader.NamespaceURI == "")
                                {
                                    Mailbox item = new Mailbox(reader, "Address");
                                    fromAddresses.Add(item);
                                }
                            }

                            if (reader.LocalName == "FromAddresses" && reader.NamespaceURI == "" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.Read();
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    // Connected accounts are plain strings, read with the same String-list loop.
                    if (reader.LocalName == "FromConnectedAccounts" && reader.NamespaceURI == "")
                    {
                        while (true)
                        {
                            if (reader.IsStartElement())
                            {
                                if (reader.LocalName == "String" && reader.NamespaceURI == "")
                                {
                                    string item = reader.ReadString();
                                    fromConnectedAccounts.Add(item);
                                }
                            }

                            if (reader.LocalName == "FromConnectedAccounts" && reader.NamespaceURI == "" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.Read();
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "HasAttachments" && reader.NamespaceURI == "")
                    {
                        text = reader.ReadString();
                        // An empty element leaves the flag as it is, which is false on a fresh
                        // instance. Other text goes to bool.Parse, which accepts true or false in
                        // any letter case and throws FormatException for anything else, such as 1.
                        // That exception leaves Parse and the constructor, so no instance is
                        // returned. Example: TRUE parses to true, and Get writes it back as
                        // lowercase true.
                        if (text != null && text.Length > 0)
                        {
                            hasAttachments = bool.Parse(text);
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "Importance" && reader.NamespaceURI == "")
                    {
                        text = reader.ReadString();
                        if (text != null && text.Length > 0)
                        {
                            // An empty Importance element keeps None, which Get treats as unset.
                            // Any other text is mapped by EnumConverter.ParseImportance.
                            importance = EnumConverter.ParseImportance(text);
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "IsApprovalRequest" && reader.NamespaceURI == "")
                    {
                        text = reader.ReadString();
                        // Same rule as HasAttachments: empty text is ignored, and any other text
                        // must parse as a boolean. All the Is and Sent flags below follow it.
                        if (text != null && text.Length > 0)
                        {
                            isApprovalRequest = bool.Parse(text);
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "IsAutomaticForward" && reader.NamespaceURI == "")
                    {
                        text = reader.ReadString();
                        if (text != null && text.Length > 0)
                        {
                            isAutomaticForward = bool.Parse(text);
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "IsAutomaticReply" && reader.NamespaceURI == "")
                    {
                        text = reader.ReadString();
                        if (text != null && text.Length > 0)
                        {
                            isAutomaticReply = bool.Parse(text);
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "IsEncrypted" && reader.NamespaceURI == "")
                    {
                        text = reader.ReadString();
                        if (text != null && text.Length > 0)
                        {
                            isEncrypted = bool.Parse(text);
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "IsMeetingRequest" && reader.NamespaceURI == "")
                    {
                        text = reader.ReadString();
                        if (text != null && text.Length > 0)
                        {
                            isMeetingRequest = bool.Parse(text);
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "IsMeetingResponse" && reader.NamespaceURI == "")
                    {
                        text = reader.ReadString();
                        if (text != null && text.Length > 0)
                        {
                            isMeetingResponse = bool.Parse(text);
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "IsNDR" && reader.NamespaceURI == "")
                    {
                        text = reader.ReadString();
                        if (text != null && text.Length > 0)
                        {
                            isNDR = bool.Parse(text);
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "IsPermissionControlled" && reader.NamespaceURI == "")
                    {
                        text = reader.ReadString();
                        if (text != null && text.Length > 0)
                        {
                            isPermissionControlled = bool.Parse(text);
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "IsReadReceipt" && reader.NamespaceURI == "")
                    {
                        text = reader.ReadString();
                        if (text != null && text.Length > 0)
                        {
                            isReadReceipt = bool.Parse(text);
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "IsSigned" && reader.NamespaceURI == "")
                    {
                        text = reader.ReadString();
                        if (text != null && text.Length > 0)
                        {
                            isSigned = bool.Parse(text);
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "IsVoiceMail" && reader.NamespaceURI == "")
                    {
                        text = reader.ReadString();
                        if (text != null && text.Length > 0)
                        {
                            isVoiceMail = bool.Parse(text);
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    // Item classes use the String-list loop, and each entry is stored exactly as
                    // read.
                    if (reader.LocalName == "ItemClasses" && reader.NamespaceURI == "")
                    {
                        while (true)
                        {
                            if (reader.IsStartElement())
                            {
                                if (reader.LocalName == "String" && reader.NamespaceURI == "")
                                {
                                    string item = reader.ReadString();
                                    itemClasses.Add(item);
                                }
                            }

                            if (reader.LocalName == "ItemClasses" && reader.NamespaceURI == "" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.Read();
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    // Message classifications use the String-list loop as well.
                    if (reader.LocalName == "MessageClassifications" && reader.NamespaceURI == "")
                    {
                        while (true)
                        {
                            if (reader.IsStartElement())
                            {
                                if (reader.LocalName == "String" && reader.NamespaceURI == "")
                                {
                                    string item = reader.ReadString();
                                    messageClassifications.Add(item);
                                }
                            }

                            if (reader.LocalName == "MessageClassifications" && reader.NamespaceURI == "" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.Read();
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "NotSentToMe" && reader.NamespaceURI == "")
                    {
                        text = reader.ReadString();
                        if (text != null && text.Length > 0)
                        {
                            notSentToMe = bool.Parse(text);
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "SentCcMe" && reader.NamespaceURI == "")
                    {
                        text = reader.ReadString();
                        if (text != null && text.Length > 0)
                        {
                            sentCcMe = bool.Parse(text);
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "SentOnlyToMe" && reader.NamespaceURI == "")
                    {
                        text = reader.ReadString();
                        if (text != null && text.Length > 0)
                        {
                            sentOnlyToMe = bool.Parse(text);
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "SentToAddresses" && reader.NamespaceURI == "")
                    {
                        while (true)
                        {
                            if (reader.IsStartElement())
                            {
                                // Mirrors FromAddresses: each Address child becomes a Mailbox in
                                // sentToAddresses.
                                if (reader.LocalName == "Address" && reader.NamespaceURI == "")
                                {
                                    Mailbox item = new Mailbox(reader, "Address");
                                    sentToAddresses.Add(item);
                                }
                            }

                            if (reader.LocalName == "SentToAddresses" && reader.NamespaceURI == "" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                            {
                                break;
                            }

                            reader.Read();
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "SentToMe" && reader.NamespaceURI == "")
                    {
                        text = reader.ReadString();
                        if (text != null && text.Length > 0)
                        {
                            sentToMe = bool.Parse(text);
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "SentToOrCcMe" && reader.NamespaceURI == "")
                    {
                        text = reader.ReadString();
                        if (text != null && text.Length > 0)
                        {
                            sentToOrCcMe = bool.Parse(text);
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "Sensitivity" && reader.NamespaceURI == "")
                    {
                        text = reader.ReadString();
                        // An empty Sensitivity element keeps None. Any other text is mapped by
                        // EnumConverter.ParseSensitivity.
                        if (text != null && text.Length > 0)
                        {
                            sensitivity = EnumConverter.ParseSensitivity(text);
                        }
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "WithinDateRange" && reader.NamespaceURI == "")
                    {
                        // The range object reads its own content from the reader. A second
                        // WithinDateRange element replaces the first, because the field is
                        // overwritten rather than added to.
                        withinDateRange = new RulePredicateDateRange(reader);
                    }
                }

                if (reader.IsStartElement())
                {
                    if (reader.LocalName == "WithinSizeRange" && reader.NamespaceURI == "")
                    {
                        // Same as the date range: the object is built from the reader, and a later
                        // WithinSizeRange overwrites an earlier one.
                        withinSizeRange = new RulePredicateSizeRange(reader);
                    }
                }

                // This is the only exit from the outer loop. It also catches a self-closing
                // Conditions element, whose content would otherwise never end.
                if (reader.LocalName == "Conditions" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }

                reader.Read();
            }
        }

        /// <summary>
        /// Builds the XML by string concatenation, writing children in the same order that Parse
        /// tests for them. Only set conditions are written: non-empty lists, true flags, enums
        /// other than None and non-null ranges. The t prefix is used without a namespace
        /// declaration, so the XML the result is placed in must bind it. Example: with
        /// HasAttachments true and Categories holding Red, the result is the Conditions element
        /// containing Categories with one String Red, followed by HasAttachments true.
        /// </summary>
        internal string Get()
        {
            // The wrapper written here is named Conditions, the element Parse stops on.
            string str = "<t:Conditions>";

            // The wrapper is written whenever the list has entries, even if all of them are null.
            // A list holding only null yields an empty Categories element.
            if (categories.Count > 0)
            {
                str = str + "<t:Categories>";
                for (int i = 0; i < categories.Count; i++)
                {
                    // Null entries are skipped, and the rest go through Util.EscapeXml before
                    // being placed between String tags.
                    if (categories[i] != null)
                    {
                        str = str + "<t:String>" + Util.EscapeXml(categories[i]) + "</t:String>";
                    }
                }
                str = str + "</t:Categories>";
            }

            // Each string list below follows the Categories pattern: a wrapper when Count is above
            // zero, and null entries skipped.
            if (containsBodyStrings.Count > 0)
            {
                str = str + "<t:ContainsBodyStrings>";
                for (int i = 0; i < containsBodyStrings.Count; i++)
                {
                    if (containsBodyStrings[i] != null)
                    {
                        str = str + "<t:String>" + Util.EscapeXml(containsBodyStrings[i]) + "</t:String>";
                    }
                }
                str = str + "</t:ContainsBodyStrings>";
            }

            if (containsHeaderStrings.Count > 0)
            {
                str = str + "<t:ContainsHeaderStrings>";
                for (int i = 0; i < containsHeaderStrings.Count; i++)
                {
                    if (containsHeaderStrings[i] != null)
                    {
                        str = str + "<t:String>" + Util.EscapeXml(containsHeaderStrings[i]) + "</t:String>";
                    }
                }
                str = str + "</t:ContainsHeaderStrings>";
            }

            if (containsRecipientStrings.Count > 0)
            {
                str = str + "<t:ContainsRecipientStrings>";
                for (int i = 0; i < containsRecipientStrings.Count; i++)
                {
                    if (containsRecipientStrings[i] != null)
                    {
                        str = str + "<t:String>" + Util.EscapeXml(containsRecipientStrings[i]) + "</t:String>";
                    }
                }
                str = str + "</t:ContainsRecipientStrings>";
            }

            if (containsSenderStrings.Count > 0)
            {
                str = str + "<t:ContainsSenderStrings>";
                for (int i = 0; i < containsSenderStrings.Count; i++)
                {
                    if (containsSenderStrings[i] != null)
                    {
                        str = str + "<t:String>" + Util.EscapeXml(containsSenderStrings[i]) + "</t:String>";
                    }
                }
                str = str + "</t:ContainsSenderStrings>";
            }

            if (containsSubjectOrBodyStrings.Count > 0)
            {
                str = str + "<t:ContainsSubjectOrBodyStrings>";
                for (int i = 0; i < containsSubjectOrBodyStrings.Count; i++)
                {
                    if (containsSubjectOrBodyStrings[i] != null)
                    {
                        str = str + "<t:String>" + Util.EscapeXml(containsSubjectOrBodyStrings[i]) + "</t:String>";
                    }
                }
                str = str + "</t:ContainsSubjectOrBodyStrings>";
            }


            if (containsSubjectStrings.Count > 0)
            {
                str = str + "<t:ContainsSubjectStrings>";
                for (int i = 0; i < containsSubjectStrings.Count; i++)
                {
                    if (containsSubjectStrings[i] != null)
                    {
                        str = str + "<t:String>" + Util.EscapeXml(containsSubjectStrings[i]) + "</t:String>";
                    }
                }
                str = str + "</t:ContainsSubjectStrings>";
            }

            if (flaggedForAction != FlaggedForAction.None)
            {
                str = str + "<t:FlaggedForAction>" + Converter.ConvertFlaggedForAction(flaggedForAction) + "</t:FlaggedForAction>";
            }

            if (fromAddresses.Count > 0)
            {
                str += "<t:FromAddresses>";

                // Unlike the string lists, entries are not checked for null before ToXml is called
                // on them, so every entry must be a Mailbox.
                for (int i = 0; i < fromAddresses.Count; i++)
                {
                    str += fromAddresses[i].ToXml("t:Address");
                }

                str += "</t:FromAddresses>";
            }

            if (fromConnectedAccounts.Count > 0)
            {
                str += "<t:FromConnectedAccounts>";

                for (int i = 0; i < fromConnectedAccounts.Count; i++)
                {
                    // Null account strings are skipped, as in the other string lists.
                    if (fromConnectedAccounts[i] != null)
                    {
                        str = str + "<t:String>" + Util.EscapeXml(fromConnectedAccounts[i]) + "</t:String>";
                    }
                }

                str += "</t:FromConnectedAccounts>";
            }

            // Only true is written. Setting the flag to false removes the element, so Get cannot
            // emit an explicit false condition.
            if (hasAttachments == true)
            {
                str += "<t:HasAttachments>true</t:HasAttachments>";
            }

            // The Importance text comes from EnumConverter.FormatImportance, the counterpart of
            // the ParseImportance call in Parse.
            if (importance != Importance.None)
            {
                str = str + "<t:Importance>" + EnumConverter.FormatImportance(importance) + "</t:Importance>";
            }

            // The remaining flags follow the same true-only rule, in the order Parse tests for
            // them.
            if (isApprovalRequest == true)
            {
                str += "<t:IsApprovalRequest>true</t:IsApprovalRequest>";
            }

            if (isAutomaticForward == true)
            {
                str += "<t:IsAutomaticForward>true</t:IsAutomaticForward>";
            }

            if (isAutomaticReply == true)
            {
                str += "<t:IsAutomaticReply>true</t:IsAutomaticReply>";
            }

            if (isEncrypted == true)
            {
                str += "<t:IsEncrypted>true</t:IsEncrypted>";
            }

            if (isMeetingRequest == true)
            {
                str += "<t:IsMeetingRequest>true</t:IsMeetingRequest>";
            }

            if (isMeetingResponse == true)
            {
                str += "<t:IsMeetingResponse>true</t:IsMeetingResponse>";
            }

            if (isNDR == true)
            {
                str += "<t:IsNDR>true</t:IsNDR>";
            }

            if (isPermissionControlled == true)
            {
                str += "<t:IsPermissionControlled>true</t:IsPermissionControlled>";
            }

            if (isReadReceipt == true)
            {
                str += "<t:IsReadReceipt>true</t:IsReadReceipt>";
            }

            if (isSigned == true)
            {
                str += "<t:IsSigned>true</t:IsSigned>";
            }

            if (isVoiceMail == true)
            {
                str += "<t:IsVoiceMail>true</t:IsVoiceMail>";
            }

            // Item classes are written as String children, with null entries skipped.
            if (itemClasses.Count > 0)
            {
                str += "<t:ItemClasses>";
                for (int i = 0; i < itemClasses.Count; i++)
                {
                    if (itemClasses[i] != null)
                    {
                        str = str + "<t:String>" + Util.EscapeXml(itemClasses[i]) + "</t:String>";
                    }
                }
                str += "</t:ItemClasses>";
            }

            if (messageClassifications.Count > 0)
            {
                str += "<t:MessageClassifications>";
                for (int i = 0; i < messageClassifications.Count; i++)
                {
                    if (messageClassifications[i] != null)
                    {
                        str = str + "<t:String>" + Util.EscapeXml(messageClassifications[i]) + "</t:String>";
                    }
                }
                str += "</t:MessageClassifications>";
            }

            if (notSentToMe == true)
            {
                str += "<t:NotSentToMe>true</t:NotSentToMe>";
            }

            if (sentCcMe == true)
            {
                str += "<t:SentCcMe>true</t:SentCcMe>";
            }

            if (sentOnlyToMe == true)
            {
                str += "<t:SentOnlyToMe>true</t:SentOnlyToMe>";
            }

            // Entries are written with ToXml under t:Address and have no null check, as for
            // FromAddresses.
            if (sentToAddresses.Count > 0)
            {
                str += "<t:SentToAddresses>";

                for (int i = 0; i < sentToAddresses.Count; i++)
                {
                    str += sentToAddresses[i].ToXml("t:Address");
                }

                str += "</t:SentToAddresses>";
            }

            if (sentToMe == true)
            {
                str += "<t:SentToMe>true</t:SentToMe>";
            }

            if (sentToOrCcMe == true)
            {
                str += "<t:SentToOrCcMe>true</t:SentToOrCcMe>";
            }

            // The Sensitivity text comes from EnumConverter.FormatSensitivity, which pairs with
            // ParseSensitivity in Parse.
            if (sensitivity != Sensitivity.None)
            {
                str = str + "<t:Sensitivity>" + EnumConverter.FormatSensitivity(sensitivity) + "</t:Sensitivity>";
            }

            // Get adds no tag of its own around the range's ToXml output.
            if (withinDateRange != null)
            {
                str += withinDateRange.ToXml();
            }

            if (withinSizeRange != null)
            {
                str += withinSizeRange.ToXml();
            }

            // The closing tag matches the opening one, so the result is a single element with no
            // XML declaration and no namespace declaration.
            str += "</t:Conditions>";

            // Each call rebuilds the whole string from the current fields. Nothing is cached, so
            // later changes show up on the next call.
            return str;
        }

        /// <summary>
        /// Returns the live list, not a copy, so items added or removed here are what Get writes.
        /// With no setter, the reference stays the one created with the instance.
        /// </summary>
        public IList<string> Categories
        {
            get { return categories; }
        }

        /// <summary>
        /// Live list; Get writes its entries under ContainsBodyStrings.
        /// </summary>
        public IList<string> ContainsBodyStrings
        {
            get { return containsBodyStrings; }
        }

        public IList<string> ContainsHeaderStrings
        {
            get { return containsHeaderStrings; }
        }

        public IList<string> ContainsRecipientStrings
        {
            get { return containsRecipientStrings; }
        }

        public IList<string> ContainsSenderStrings
        {
            get { return containsSenderStrings; }
        }

        public IList<string> ContainsSubjectOrBodyStrings
        {
            get { return containsSubjectOrBodyStrings; }
        }

        public IList<string> ContainsSubjectStrings
        {
            get { return containsSubjectStrings; }
        }

        /// <summary>
        /// Setting None drops the condition from Get's output.
        /// </summary>
        public FlaggedForAction FlaggedForAction
        {
            get { return flaggedForAction; }
            set { flaggedForAction = value; }
        }

        /// <summary>
        /// Live list of Mailbox entries; Get does not skip a null entry.
        /// </summary>
        public IList<Mailbox> FromAddresses
        {
            get { return fromAddresses; }
        }

        public IList<string> FromConnectedAccounts
        {
            get { return fromConnectedAccounts; }
        }

        /// <summary>
        /// Setting false removes the element from Get's output.
        /// </summary>
        public bool HasAttachments
        {
            get { return hasAttachments; }
            set { hasAttachments = value; }
        }

        /// <summary>
        /// Setting None drops the condition from Get's output.
        /// </summary>
        public Importance Importance
        {
            get { return importance; }
            set { importance = value; }
        }

        public bool IsApprovalRequest
        {
            get { return isApprovalRequest; }
            set { isApprovalRequest = value; }
        }

        public bool IsAutomaticForward
        {
            get { return isAutomaticForward; }
            set { isAutomaticForward = value; }
        }

        public bool IsAutomaticReply
        {
            get { return isAutomaticReply; }
            set { isAutomaticReply = value; }
        }

        public bool IsEncrypted
        {
            get { return isEncrypted; }
            set { isEncrypted = value; }
        }

        public bool IsMeetingRequest
        {
            get { return isMeetingRequest; }
            set { isMeetingRequest = value; }
        }

        public bool IsMeetingResponse
        {
            get { return isMeetingResponse; }
            set { isMeetingResponse = value; }
        }

        public bool IsNDR
        {
            get { return isNDR; }
            set { isNDR = value; }
        }

        public bool IsPermissionControlled
        {
            get { return isPermissionControlled; }
            set { isPermissionControlled = value; }
        }

        public bool IsReadReceipt
        {
            get { return isReadReceipt; }
            set { isReadReceipt = value; }
        }

        public bool IsSigned
        {
            get { return isSigned; }
            set { isSigned = value; }
        }

        public bool IsVoiceMail
        {
            get { return isVoiceMail; }
            set { isVoiceMail = value; }
        }

        /// <summary>
        /// Live list, written under ItemClasses.
        /// </summary>
        public IList<string> ItemClasses
        {
            get { return itemClasses; }
        }

        public IList<string> MessageClassifications
        {
            get { return messageClassifications; }
        }

        public bool NotSentToMe
        {
            get { return notSentToMe; }
            set { notSentToMe = value; }
        }

        public bool SentCcMe
        {
            get { return sentCcMe; }
            set { sentCcMe = value; }
        }

        public bool SentOnlyToMe
        {
            get { return sentOnlyToMe; }
            set { sentOnlyToMe = value; }
        }

        /// <summary>
        /// Live list, written under SentToAddresses with no null check.
        /// </summary>
        public IList<Mailbox> SentToAddresses
        {
            get { return sentToAddresses; }
        }

        public bool SentToMe
        {
            get { return sentToMe; }
            set { sentToMe = value; }
        }

        public bool SentToOrCcMe
        {
            get { return sentToOrCcMe; }
            set { sentToOrCcMe = value; }
        }

        /// <summary>
        /// Setting None drops the condition from Get's output.
        /// </summary>
        public Sensitivity Sensitivity
        {
            get { return sensitivity; }
            set { sensitivity = value; }
        }

        /// <summary>
        /// Setting null removes the date range from Get's output. Parse replaces it with a new
        /// object when the element is present.
        /// </summary>
        public RulePredicateDateRange WithinDateRange
        {
            get { return withinDateRange; }
            set { withinDateRange = value; }
        }

        /// <summary>
        /// Setting null removes the size range from Get's output. Parse replaces it when a
        /// WithinSizeRange element is read.
        /// </summary>
        public RulePredicateSizeRange WithinSizeRange
        {
            get { return withinSizeRange; }
            set { withinSizeRange = value; }
        }
    }
}
