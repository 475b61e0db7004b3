/*
 * Holds the conditions of a rule and converts them to and from XML in the Exchange Web Services
 * types namespace. The internal constructor passes an XmlTextReader to Parse, which walks forward
 * node by node until it reaches the end of a RuleConditions or Conditions element. Along the way
 * it fills list fields from String or Address children and scalar fields from element text. ToXml
 * goes the other way and writes only the conditions that are set into a t:Conditions string. The
 * public properties expose the same fields, and the list properties return the live lists so that
 * callers edit them in place.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
	/// <summary>
	/// Every condition field starts out unset: an empty list, false, None or null. ToXml writes
	/// nothing for a field in that state, so a newly built instance serializes to
	/// &lt;t:Conditions&gt;&lt;/t:Conditions&gt;.
	/// </summary>
	public class RuleConditions
	{
        /// <summary>
        /// Each string list collects the String children of the element with the same name. The
        /// lists are created here and never reassigned in this class, so they are never null, and
        /// the getters hand out these same instances.
        /// </summary>
        private IList<string> categories = new List<string>();
        private IList<string> containsBodyStrings = new List<string>();
        private IList<string> containsHeaderStrings = new List<string>();
        private IList<string> containsRecipientStrings = new List<string>();
        private IList<string> containsSenderStrings = new List<string>();
        private IList<string> containsSubjectOrBodyStrings = new List<string>();
        private IList<string> containsSubjectStrings = new List<string>();
        /// <summary>
        /// For enum conditions, None means not set. ToXml skips them while they hold None, and
        /// Parse replaces the value only when the matching element appears.
        /// </summary>
        private FlaggedForAction flaggedForAction = FlaggedForAction.None;
        /// <summary>
        /// Filled from the Address children of FromAddresses. ToXml calls ToXml on every entry of
        /// this list without a null test, so each entry must be non-null.
        /// </summary>
        private IList<Mailbox> fromAddresses = new List<Mailbox>();
        private IList<string> fromConnectedAccounts  = new List<string>();
        /// <summary>
        /// Boolean conditions default to false and are written only when true, so a parsed false
        /// and an absent element produce the same output.
        /// </summary>
        private bool hasAttachments;
        private Importance importance = Importance.None;
        private bool isApprovalRequest;
        private bool isAutomaticForward = false;
        private bool isAutomaticReply = false;
        private bool isEncrypted = false;
        private bool isMeetingRequest = false;
        private bool isMeetingResponse = false;
        private bool isNDR = false;
        private bool isPermissionControlled = false;
        private bool isReadReceipt = false;
        private bool isSigned = false;
        private bool isVoiceMail = false;
        private IList<string> itemClasses = new List<string>();
        private IList<string> messageClassifications = new List<string>();
        private bool notSentToMe = false;
        private bool sentCcMe = false;
        private bool sentOnlyToMe = false;
        /// <summary>
        /// Filled from the Address children of SentToAddresses. The same non-null rule as
        /// fromAddresses applies.
        /// </summary>
        private IList<Mailbox> sentToAddresses = new List<Mailbox>();
        private bool sentToMe = false;
        private bool sentToOrCcMe = false;
        private Sensitivity sensitivity = Sensitivity.None;
        /// <summary>
        /// Range conditions stay null when absent. A non-null range is parsed from the reader by
        /// its own constructor and writes its own element in ToXml.
        /// </summary>
        private RulePredicateDateRange withinDateRange = null;
        private RulePredicateSizeRange withinSizeRange = null;

        /// <summary>
        /// Builds an empty condition set for composing a rule in code. Conditions are added through
        /// the properties and the live lists.
        /// </summary>
        public RuleConditions()
        { 
        }

        /// <summary>
        /// The reader should be on the opening RuleConditions or Conditions element. Parse returns
        /// with the reader on that element's end tag, or on the element itself when it is empty.
        /// </summary>
        internal RuleConditions(XmlTextReader reader)
        {
            Parse(reader);
        }

        /// <summary>
        /// Makes a single forward pass. Each iteration tests the current node against every known
        /// condition element and lets the matching branch consume it. It then checks for the end of
        /// the enclosing wrapper before advancing one node. Elements with other names match no
        /// branch and are stepped over one node at a time. A scalar element that appears twice
        /// overwrites the earlier value, while list elements append, so repeated Categories
        /// elements merge into one list.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            while (true)
            {
                // IsStartElement first moves past whitespace and other non-content nodes, so the
                // name and namespace tests below see the next element.
                if (reader.IsStartElement() && "Categories" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI)
                {
                    // Collects every String child until this element's end tag. The same loop
                    // shape is repeated below for each list element, changing only the element
                    // name and the target list.
                    while (true)
                    {
                        if (reader.IsStartElement() && "String" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI)
                        {
                            // For a non-empty String element, ReadString returns its text and
                            // leaves the reader on the String end tag. The end test that follows
                            // therefore fails, and Read moves on to the next sibling.
                            string category = reader.ReadString();
                            categories.Add(category);
                        }

                        // The test also accepts an empty element, so <t:Categories/> ends the loop
                        // at once with no entries. Without the IsEmptyElement check, the loop
                        // would keep reading into the following siblings looking for an end tag
                        // that never comes.
                        if ("Categories" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        // This one-node step moves the loop from the start tag into the children,
                        // and from each String end tag to the next sibling.
                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && "ContainsBodyStrings" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && "String" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI)
                        {
                            // An empty <t:String/> still adds an entry: ReadString returns the
                            // empty string for it, and that string is stored.
                            string containsBodyString = reader.ReadString();
                            containsBodyStrings.Add(containsBodyString);
                        }

                        if ("ContainsBodyStrings" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && "ContainsHeaderStrings" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI)
                {
                    while (true)
                    {
                        // The String test is repeated on every node, so text nodes and whitespace
                        // between children are simply stepped over.
                        if (reader.IsStartElement() && "String" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI)
                        {
                            string containsHeaderString = reader.ReadString();
                            containsHeaderStrings.Add(containsHeaderString);
                        }

                        if ("ContainsHeaderStrings" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && "ContainsRecipientStrings" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && "String" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI)
                        {
                            // The list keeps the document order of the String children.
                            string containsRecipientString = reader.ReadString();
                            containsRecipientStrings.Add(containsRecipientString);
                        }

                        if ("ContainsRecipientStrings" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && "ContainsSenderStrings" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && "String" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI)
                        {
                            // No trimming or duplicate check is done, so two identical String
                            // children give two entries.
                            string containsSenderString = reader.ReadString();
                            containsSenderStrings.Add(containsSenderString);
                        }

                        if ("ContainsSenderStrings" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && "ContainsSubjectOrBodyStrings" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && "String" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI)
                        {
                            string containsSubjectOrBodyString = reader.ReadString();
                            containsSubjectOrBodyStrings.Add(containsSubjectOrBodyString);
                        }

                        // Only the end tag or empty form of this same element ends the loop. An
                        // end tag of a child does not.
                        if ("ContainsSubjectOrBodyStrings" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && "ContainsSubjectStrings" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && "String" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI)
                        {
                            string containsSubjectString = reader.ReadString();
                            containsSubjectStrings.Add(containsSubjectString);
                        }

                        // As in the other list loops, the name and the types namespace must both
                        // match for the loop to stop.
                        if ("ContainsSubjectStrings" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && "FlaggedForAction" == reader.LocalName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // The element text is converted by FlaggedForActionHelper.Parse and replaces
                    // the current value.
                    string value = reader.ReadString();
                    flaggedForAction = FlaggedForActionHelper.Parse(value);
                }
                else if (reader.IsStartElement() && "FromAddresses" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && "Address" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI)
                        {
                            // The Address element is passed to the Mailbox constructor, which
                            // reads it from the shared reader. This loop then continues from
                            // wherever that constructor leaves the reader.
                            Mailbox mailbox = new Mailbox(reader, "Address");
                            fromAddresses.Add(mailbox);
                        }

                        // An empty <t:FromAddresses/> ends the loop immediately and leaves
                        // fromAddresses unchanged.
                        if ("FromAddresses" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && "FromConnectedAccounts" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && "String" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI)
                        {
                            // Same collection pattern as Categories, filling
                            // fromConnectedAccounts.
                            string fromConnectedAccount = reader.ReadString();
                            fromConnectedAccounts.Add(fromConnectedAccount);
                        }

                        if ("FromConnectedAccounts" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && "HasAttachments" == reader.LocalName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Empty text, as from <t:HasAttachments/>, leaves the field unchanged.
                    // Otherwise bool.Parse accepts true or false in any letter case, and other
                    // text such as 1 throws a FormatException out of the constructor.
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        hasAttachments = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && "Importance" == reader.LocalName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Importance gets the same empty-text guard before ImportanceHelper converts
                    // the text. So <t:Importance/> keeps the current value, None for a fresh
                    // instance.
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        importance = ImportanceHelper.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && "IsApprovalRequest" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI)
                {
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        // The same empty-text rule and bool.Parse conversion as HasAttachments.
                        // This branch and the flag branches after it differ only in the element
                        // name and the target field.
                        isApprovalRequest = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && "IsAutomaticForward" == reader.LocalName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        isAutomaticForward = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && "IsAutomaticReply" == reader.LocalName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        isAutomaticReply = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && "IsEncrypted" == reader.LocalName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        // The value read here overwrites any earlier IsEncrypted element in the
                        // same wrapper.
                        isEncrypted = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && "IsMeetingRequest" == reader.LocalName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        isMeetingRequest = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && "IsMeetingResponse" == reader.LocalName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        isMeetingResponse = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && "IsNDR" == reader.LocalName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        // A value of true sets the flag, and false clears it back to the default.
                        isNDR = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && "IsPermissionControlled" == reader.LocalName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                     string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        isPermissionControlled = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && "IsReadReceipt" == reader.LocalName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        isReadReceipt = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && "IsSigned" == reader.LocalName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        // After ReadString, the reader sits on this element's end tag. The wrapper
                        // end test then fails, and Read moves to the next node.
                        isSigned = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && "IsVoiceMail" == reader.LocalName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        isVoiceMail = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && "ItemClasses" == reader.LocalName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    while (true)
                    {
                        // Same collection pattern as Categories, filling itemClasses. Only this
                        // loop's tests put the namespace comparison second, which does not change
                        // the result.
                        if (reader.IsStartElement() && reader.LocalName == "String" && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                        {
                            string value = reader.ReadString();
                            itemClasses.Add(value);
                        }

                        if ("ItemClasses" == reader.LocalName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && "MessageClassifications" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && "String" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI)
                        {
                            // Entries are stored exactly as read, including empty strings from
                            // empty String children.
                            string value = reader.ReadString();
                            messageClassifications.Add(value);
                        }

                        if ("MessageClassifications" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && "NotSentToMe" == reader.LocalName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        // Like the other flags, only non-empty text reaches bool.Parse.
                        notSentToMe = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && "SentCcMe" == reader.LocalName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        sentCcMe = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && "SentOnlyToMe" == reader.LocalName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        sentOnlyToMe = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && "SentToAddresses" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI)
                {
                    while (true)
                    {
                        if (reader.IsStartElement() && "Address" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI)
                        {
                            // Same Address handling as FromAddresses, but the entries go into
                            // sentToAddresses.
                            Mailbox mailbox = new Mailbox(reader, "Address");
                            sentToAddresses.Add(mailbox);
                        }

                        if ("SentToAddresses" == reader.LocalName && "http://schemas.microsoft.com/exchange/services/2006/types" == reader.NamespaceURI && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                        {
                            break;
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && "SentToMe" == reader.LocalName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        sentToMe = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && "SentToOrCcMe" == reader.LocalName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        sentToOrCcMe = bool.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && "Sensitivity" == reader.LocalName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    string value = reader.ReadString();
                    if (value != null && value.Length > 0)
                    {
                        // Sensitivity is converted by SensitivityHelper only when the text is
                        // non-empty. Otherwise it keeps its current value.
                        sensitivity = SensitivityHelper.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && "WithinDateRange" == reader.LocalName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // The date range object reads its own element from the reader. A later
                    // WithinDateRange element replaces the earlier object rather than merging with
                    // it.
                    withinDateRange = new RulePredicateDateRange(reader);
                }
                else if (reader.IsStartElement() && "WithinSizeRange" == reader.LocalName && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types")
                {
                    // Same handling as WithinDateRange, for the size range.
                    withinSizeRange = new RulePredicateSizeRange(reader);
                }
                // This test runs after every branch, including one that matched. It accepts either
                // wrapper name, so the same parser serves both a RuleConditions and a Conditions
                // element. It fires on the wrapper's end tag, or on an empty wrapper such as
                // <t:Conditions/>. On the opening tag of a non-empty wrapper it does not fire,
                // because that node is neither an end tag nor empty.
                if (("RuleConditions" == reader.LocalName || "Conditions" == reader.LocalName) && reader.NamespaceURI == "http://schemas.microsoft.com/exchange/services/2006/types" && (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement))
                {
                    break;
                }
                // On the wrapper's opening tag, this step is what moves the parse into the
                // children.
                reader.Read();
            }
        }

        /// <summary>
        /// Builds the XML by string concatenation, in a fixed element order that follows the field
        /// order. Each section is written only when its field is set. The t: prefix is not declared
        /// here, so the string must be placed where t is bound to the types namespace. For example,
        /// a new instance with only HasAttachments set returns
        /// &lt;t:Conditions&gt;&lt;t:HasAttachments&gt;true&lt;/t:HasAttachments&gt;&lt;/t:Conditions&gt;.
        /// </summary>
        internal String ToXml()
        {
            String xml = "<t:Conditions>";

            // An empty list writes nothing. A list that holds only nulls still writes the wrapper:
            // categories holding one null gives <t:Categories></t:Categories>.
            if (categories.Count > 0)
            {
                xml += "<t:Categories>";

                for (int i = 0; i < categories.Count; i++)
                {
                    if (categories[i] != null)
                    {
                        // Each non-null entry passes through StringHelper.ToXml before going
                        // between the String tags, and entries are written in list order.
                        xml += "<t:String>" + StringHelper.ToXml(categories[i]) + "</t:String>";
                    }
                }

                xml += "</t:Categories>";
            }

            // Same pattern as Categories: the wrapper is written only for a non-empty list, and
            // null entries are skipped.
            if (containsBodyStrings.Count > 0)
            {
                xml += "<t:ContainsBodyStrings>";

                for (int i = 0; i < containsBodyStrings.Count; i++)
                {
                    if (containsBodyStrings[i] != null)
                    {
                        xml += "<t:String>" + StringHelper.ToXml(containsBodyStrings[i]) + "</t:String>";
                    }
                }

                xml += "</t:ContainsBodyStrings>";
            }

            // Header strings follow the same null-skipping rule.
            if (containsHeaderStrings.Count > 0)
            {
                xml += "<t:ContainsHeaderStrings>";

                for (int i = 0; i < containsHeaderStrings.Count; i++)
                {
                    if (containsHeaderStrings[i] != null)
                    {
                        xml += "<t:String>" + StringHelper.ToXml(containsHeaderStrings[i]) + "</t:String>";
                    }
                }

                xml += "</t:ContainsHeaderStrings>";
            }

            // Recipient strings follow the same null-skipping rule.
            if (containsRecipientStrings.Count > 0)
            {
                xml += "<t:ContainsRecipientStrings>";

                for (int i = 0; i < containsRecipientStrings.Count; i++)
                {
                    if (containsRecipientStrings[i] != null)
                    {
                        xml += "<t:String>" + StringHelper.ToXml(containsRecipientStrings[i]) + "</t:String>";
                    }
                }

                xml += "</t:ContainsRecipientStrings>";
            }

            // Sender strings follow the same null-skipping rule.
            if (containsSenderStrings.Count > 0)
            {
                xml += "<t:ContainsSenderStrings>";

                for (int i = 0; i < containsSenderStrings.Count; i++)
                {
                    if (containsSenderStrings[i] != null)
                    {
                        xml += "<t:String>" + StringHelper.ToXml(containsSenderStrings[i]) + "</t:String>";
                    }
                }

                xml += "</t:ContainsSenderStrings>";
            }

            // Subject-or-body strings are written before subject-only strings, matching the field
            // order.
            if (containsSubjectOrBodyStrings.Count > 0)
            {
                xml += "<t:ContainsSubjectOrBodyStrings>";

                for (int i = 0; i < containsSubjectOrBodyStrings.Count; i++)
                {
                    if (containsSubjectOrBodyStrings[i] != null)
                    {
                        xml += "<t:String>" + StringHelper.ToXml(containsSubjectOrBodyStrings[i]) + "</t:String>";
                    }
                }

                xml += "</t:ContainsSubjectOrBodyStrings>";
            }

            // Subject strings follow the same null-skipping rule.
            if (containsSubjectStrings.Count > 0)
            {
                xml += "<t:ContainsSubjectStrings>";

                for (int i = 0; i < containsSubjectStrings.Count; i++)
                {
                    if (containsSubjectStrings[i] != null)
                    {
                        xml += "<t:String>" + StringHelper.ToXml(containsSubjectStrings[i]) + "</t:String>";
                    }
                }

                xml += "</t:ContainsSubjectStrings>";
            }

            // None means unset. Any other value is written as text by the ToXmlString extension
            // method on the enum.
            if (flaggedForAction != FlaggedForAction.None)
            {
                xml += "<t:FlaggedForAction>" + flaggedForAction.ToXmlString() + "</t:FlaggedForAction>";
            }

            if (fromAddresses.Count > 0)
            {
                xml += "<t:FromAddresses>";

                // There is no null test here. Every Mailbox entry writes its own t:Address markup,
                // so a null entry would stop serialization.
                for (int i = 0; i < fromAddresses.Count; i++)
                {
                    xml += fromAddresses[i].ToXml("t:Address");
                }

                xml += "</t:FromAddresses>";
            }

            // Connected accounts are written with the same String wrapping as the other string
            // lists.
            if (fromConnectedAccounts.Count > 0)
            {
                xml += "<t:FromConnectedAccounts>";

                for (int i = 0; i < fromConnectedAccounts.Count; i++)
                {
                    if (fromConnectedAccounts[i] != null)
                    {
                        xml += "<t:String>" + StringHelper.ToXml(fromConnectedAccounts[i]) + "</t:String>";
                    }
                }

                xml += "</t:FromConnectedAccounts>";
            }

            // Flags are written only as true, so clearing a flag is done by setting it to false,
            // which omits the element.
            if (hasAttachments)
            {
                xml += "<t:HasAttachments>true</t:HasAttachments>";
            }

            // The Importance element appears only for a value other than None.
            if (importance != Importance.None)
            {
                xml += "<t:Importance>" + importance.ToXmlString() + "</t:Importance>";
            }

            if (isApprovalRequest)
            {
                xml += "<t:IsApprovalRequest>true</t:IsApprovalRequest>";
            }

            if (isAutomaticForward)
            {
                xml += "<t:IsAutomaticForward>true</t:IsAutomaticForward>";
            }

            if (isAutomaticReply)
            {
                xml += "<t:IsAutomaticReply>true</t:IsAutomaticReply>";
            }

            if (isEncrypted)
            {
                xml += "<t:IsEncrypted>true</t:IsEncrypted>";
            }

            if (isMeetingRequest)
            {
                xml += "<t:IsMeetingRequest>true</t:IsMeetingRequest>";
            }

            if (isMeetingResponse)
            {
                xml += "<t:IsMeetingResponse>true</t:IsMeetingResponse>";
            }

            if (isNDR)
            {
                xml += "<t:IsNDR>true</t:IsNDR>";
            }

            if (isPermissionControlled)
            {
                xml += "<t:IsPermissionControlled>true</t:IsPermissionControlled>";
            }

            if (isReadReceipt)
            {
                xml += "<t:IsReadReceipt>true</t:IsReadReceipt>";
            }

            if (isSigned)
            {
                xml += "<t:IsSigned>true</t:IsSigned>";
            }

            if (isVoiceMail)
            {
                xml += "<t:IsVoiceMail>true</t:IsVoiceMail>";
            }

            // Same pattern as Categories, for itemClasses.
            if (itemClasses.Count > 0)
            {
                xml += "<t:ItemClasses>";

                for (int i = 0; i < itemClasses.Count; i++)
                {
                    if (itemClasses[i] != null)
                    {
                        xml += "<t:String>" + StringHelper.ToXml(itemClasses[i]) + "</t:String>";
                    }
                }

                xml += "</t:ItemClasses>";
            }

            // Same pattern as Categories, for messageClassifications.
            if (messageClassifications.Count > 0)
            {
                xml += "<t:MessageClassifications>";

                for (int i = 0; i < messageClassifications.Count; i++)
                {
                    if (messageClassifications[i] != null)
                    {
                        xml += "<t:String>" + StringHelper.ToXml(messageClassifications[i]) + "</t:String>";
                    }
                }

                xml += "</t:MessageClassifications>";
            }

            if (notSentToMe)
            {
                xml += "<t:NotSentToMe>true</t:NotSentToMe>";
            }

            if (sentCcMe)
            {
                xml += "<t:SentCcMe>true</t:SentCcMe>";
            }

            if (sentOnlyToMe)
            {
                xml += "<t:SentOnlyToMe>true</t:SentOnlyToMe>";
            }

            // Same as FromAddresses: every entry writes its own t:Address markup, with no null
            // test.
            if (sentToAddresses.Count > 0)
            {
                xml += "<t:SentToAddresses>";

                for (int i = 0; i < sentToAddresses.Count; i++)
                {
                    xml += sentToAddresses[i].ToXml("t:Address");
                }

                xml += "</t:SentToAddresses>";
            }

            if (sentToMe)
            {
                xml += "<t:SentToMe>true</t:SentToMe>";
            }

            if (sentToOrCcMe)
            {
                xml += "<t:SentToOrCcMe>true</t:SentToOrCcMe>";
            }

            // Sensitivity is written only for a value other than None, using its ToXmlString
            // extension.
            if (sensitivity != Sensitivity.None)
            {
                xml += "<t:Sensitivity>" + sensitivity.ToXmlString() + "</t:Sensitivity>";
            }

            // Unlike the other sections, no wrapper tag is added here. The range object's ToXml
            // output is appended as it is.
            if (withinDateRange != null)
            {
                xml += withinDateRange.ToXml();
            }

            if (withinSizeRange != null)
            {
                xml += withinSizeRange.ToXml();
            }

            // The closing tag is always written, so the result is never empty even when no
            // condition is set.
            xml += "</t:Conditions>";

            return xml;
        }

        /// <summary>
        /// Getter only. It returns the live list, so callers add or remove entries directly and
        /// ToXml sees those changes, but the list itself cannot be replaced.
        /// </summary>
        public IList<string> Categories
		{
            get
            {
                return categories;
            }
		}

        /// <summary>
        /// Null entries added here are skipped by ToXml, although the wrapper element is still
        /// written.
        /// </summary>
        public IList<string> ContainsBodyStrings
		{
            get
            {
                return containsBodyStrings;
            }
		}

        public IList<string> ContainsHeaderStrings
		{
            get
            {
                return containsHeaderStrings;
            }
		}

        public IList<string> ContainsRecipientStrings
		{
            get
            {
                return containsRecipientStrings;
            }
		}

        public IList<string> ContainsSenderStrings
		{
            get
            {
                return containsSenderStrings;
            }
		}

        public IList<string> ContainsSubjectOrBodyStrings
		{
            get
            {
                return containsSubjectOrBodyStrings;
            }
		}

        public IList<string> ContainsSubjectStrings
		{
            get
            {
                return containsSubjectStrings;
            }
		}

        /// <summary>
        /// Setting None removes this condition from the ToXml output.
        /// </summary>
        public FlaggedForAction FlaggedForAction
		{
            get
            {
                return flaggedForAction;
            }
            set
            {
                flaggedForAction = value;
            }
		}

        /// <summary>
        /// Entries added here must be non-null, because ToXml writes each one without a check.
        /// </summary>
        public IList<Mailbox> FromAddresses
		{
            get
            {
                return fromAddresses;
            }
		}

        public IList<string> FromConnectedAccounts
		{
            get
            {
                return fromConnectedAccounts;
            }
		}

        /// <summary>
        /// Setting false removes the HasAttachments element from the ToXml output.
        /// </summary>
        public bool HasAttachments
		{
            get
            {
                return hasAttachments;
            }
            set
            {
                hasAttachments = value;
            }
		}

        /// <summary>
        /// Setting None removes this condition from the ToXml output.
        /// </summary>
        public Importance Importance
		{
            get
            {
                return importance;
            }
            set
            {
                importance = value;
            }
		}

        public bool IsApprovalRequest
		{
            get
            {
                return isApprovalRequest;
            }
            set
            {
                isApprovalRequest = value;
            }
		}

        public bool IsAutomaticForward
		{
            get
            {
                return isAutomaticForward;
            }
            set
            {
                isAutomaticForward = value;
            }
		}

        public bool IsAutomaticReply
		{
            get
            {
                return isAutomaticReply;
            }
            set
            {
                isAutomaticReply = value;
            }
		}

        public bool IsEncrypted
		{
            get
            {
                return isEncrypted;
            }
            set
            {
                isEncrypted = value;
            }
		}

        public bool IsMeetingRequest
		{
            get
            {
                return isMeetingRequest;
            }
            set
            {
                isMeetingRequest = value;
            }
		}

        public bool IsMeetingResponse
		{
            get
            {
                return isMeetingResponse;
            }
            set
            {
                isMeetingResponse = value;
            }
		}

        public bool IsNDR
		{
            get
            {
                return isNDR;
            }
            set
            {
                isNDR = value;
            }
		}

        public bool IsPermissionControlled
		{
            get
            {
                return isPermissionControlled;
            }
            set
            {
                isPermissionControlled = value;
            }
		}

        public bool IsReadReceipt
		{
            get
            {
                return isReadReceipt;
            }
            set
            {
                isReadReceipt = value;
            }
		}

        public bool IsSigned
		{
            get
            {
                return isSigned;
            }
            set
            {
                isSigned = value;
            }
		}

        public bool IsVoiceMail
		{
            get
            {
                return isVoiceMail;
            }
            set
            {
                isVoiceMail = value;
            }
		}

        public IList<string> ItemClasses
		{
            get
            {
                return itemClasses;
            }
		}

        public IList<string> MessageClassifications
		{
            get
            {
                return messageClassifications;
            }
		}

        public bool NotSentToMe
		{
            get
            {
                return notSentToMe;
            }
            set
            {
                notSentToMe = value;
            }
		}

        public bool SentCcMe
		{
            get
            {
                return sentCcMe;
            }
            set
            {
                sentCcMe = value;
            }
		}

        public bool SentOnlyToMe
		{
            get
            {
                return sentOnlyToMe;
            }
            set
            {
                sentOnlyToMe  = value;
            }
		}

        /// <summary>
        /// Same live-list and non-null rules as FromAddresses.
        /// </summary>
        public IList<Mailbox> SentToAddresses
		{
            get
            {
                return sentToAddresses;
            }
		}

        public bool SentToMe
		{
            get
            {
                return sentToMe;
            }
            set
            {
                sentToMe = value;
            }
		}

        public bool SentToOrCcMe
		{
            get
            {
                return sentToOrCcMe;
            }
            set
            {
                sentToOrCcMe = value;
            }
		}

        /// <summary>
        /// Setting None removes this condition from the ToXml output.
        /// </summary>
        public Sensitivity Sensitivity
		{
            get
            {
                return sensitivity;
            }
            set
            {
                sensitivity = value;
            }
		}

        /// <summary>
        /// Setting null removes the date range from the ToXml output. A non-null value is written
        /// through its own ToXml.
        /// </summary>
        public RulePredicateDateRange WithinDateRange
		{
            get
            {
                return withinDateRange;
            }
            set
            {
                withinDateRange = value;
            }
		}

        /// <summary>
        /// Setting null removes the size range from the ToXml output.
        /// </summary>
        public RulePredicateSizeRange WithinSizeRange
		{
            get
            {
                return withinSizeRange;
            }
            set
            {
                withinSizeRange = value;
            }
		}
	}
}
