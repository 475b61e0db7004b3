/*
 * Holds the exception conditions of a mail rule and converts them to and from XML in the types
 * namespace. The internal constructor hands an XmlTextReader to Parse, which walks the element
 * until its end tag. Along the way it fills the string lists, the mailbox lists, the flags, the
 * three enums and the two range objects. ToXml goes the other way and writes only the conditions
 * that are set. The lists are created once per instance and have no setters, so Parse and callers
 * add to the same lists. A value that is false, None, null or an empty list counts as not set and
 * is left out of the XML.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Independentsoft.Exchange
{
    /// <summary>
    /// There are two ways to build one. The public parameterless constructor gives an empty set for
    /// code that fills the properties itself. The internal constructor builds one from XML that is
    /// already being read.
    /// </summary>
    public class RuleExceptions
    {
        /// <summary>
        /// Each list is allocated with the object and never replaced, because no property has a
        /// setter. Parse and callers both add to these same instances, and ToXml skips any list
        /// whose Count is 0.
        /// </summary>
        private IList<string> categories = new List<string>();
        private IList<string> containsBodyStrings = new List<string>();
        private IList<string> containsHeaderStrings = new List<string>();
        private IList<string> containsRecipientStrings = new List<string>();
        private IList<string> containsSenderStrings = new List<string>();
        private IList<string> containsSubjectOrBodyStrings = new List<string>();
        private IList<string> containsSubjectStrings = new List<string>();
        /// <summary>
        /// None is the unset marker. ToXml writes FlaggedForAction only when the value differs from
        /// None, and Parse changes it only when the element is present.
        /// </summary>
        private FlaggedForAction flaggedForAction = Independentsoft.Exchange.FlaggedForAction.None;
        /// <summary>
        /// Entries are written by each Mailbox's own ToXml inside a From wrapper. They are read
        /// back by the Mailbox reader constructor.
        /// </summary>
        private IList<Mailbox> fromAddresses = new List<Mailbox>();
        private IList<string> fromConnectedAccounts = new List<string>();
        /// <summary>
        /// Booleans start false, and false is also what ToXml treats as absent. A condition
        /// explicitly set to false is therefore written exactly like one never set.
        /// </summary>
        private bool hasAttachments;
        /// <summary>
        /// Like FlaggedForAction, None here means unset. It is skipped on output, and Parse
        /// replaces it only from a non-empty Importance element.
        /// </summary>
        private Importance importance = Independentsoft.Exchange.Importance.None;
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
        private IList<string> itemClasses = new List<string>();
        private IList<string> messageClassifications = new List<string>();
        private bool notSentToMe;
        private bool sentCcMe;
        private bool sentOnlyToMe;
        /// <summary>
        /// Same handling as fromAddresses, except the wrapper element is SentTo.
        /// </summary>
        private IList<Mailbox> sentToAddresses = new List<Mailbox>();
        private bool sentToMe;
        private bool sentToOrCcMe;
        /// <summary>
        /// None means unset. It is omitted by ToXml and replaced by Parse only from a non-empty
        /// Sensitivity element.
        /// </summary>
        private Sensitivity sensitivity = Independentsoft.Exchange.Sensitivity.None;
        /// <summary>
        /// Null means no date condition. Parse assigns an object built from the reader, and ToXml
        /// appends that object's own XML only when it is non-null.
        /// </summary>
        private RulePredicateDateRange withinDateRange;
        /// <summary>
        /// Null means no size condition. It is handled the same way as withinDateRange, through
        /// RulePredicateSizeRange's reader constructor and ToXml.
        /// </summary>
        private RulePredicateSizeRange withinSizeRange;

        /// <summary>
        /// Leaves every condition unset. Callers fill the lists through the getters and assign the
        /// scalar properties.
        /// </summary>
        public RuleExceptions()
        {
        }

        /// <summary>
        /// Expects the reader on the RuleExceptions element. When Parse returns, the reader is on
        /// that element's end tag, or still on the element itself if it was self-closing, because
        /// no Read follows the final break.
        /// </summary>
        internal RuleExceptions(XmlTextReader reader)
        {
            Parse(reader);
        }


        /// <summary>
        /// Reads in a single forward pass. Each iteration tests the current node against every
        /// known child name in the types namespace and, on a match, consumes that child. It then
        /// either stops at the RuleExceptions end or moves one node forward. Elements no branch
        /// knows are stepped over node by node and their text ignored. Values are assigned as they
        /// are met, so a repeated scalar element keeps its last value and a repeated list element
        /// appends to the same list.
        /// </summary>
        private void Parse(XmlTextReader reader)
        {
            // Shared by the scalar branches; each one reassigns it from ReadString before testing
            // it.
            string value;

            // The only way out is the break on the RuleExceptions end tag or empty element at the
            // bottom of this loop.
            while (true)
            {
                // IsStartElement first calls MoveToContent, so whitespace, comments and processing
                // instructions are skipped before the name and namespace are compared.
                if (reader.IsStartElement() && reader.LocalName == Constants.CategoryName &&
                    reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // This is the inner loop every string-list branch shares. The first pass sees
                    // the container itself, which is not a String, so nothing is added; if the
                    // container is self-closing, the check below breaks at once. Otherwise each
                    // String child's text is added in document order until the container's end
                    // tag. For example, Categories holding String A then String B adds A, then B.
                    while (true)
                    {
                        if (reader.IsStartElement())
                        {
                            if ((reader.LocalName == Constants.String) && (reader.NamespaceURI == Constants.TypesNamespace))
                            {
                                // ReadString returns the element's text content. A String element
                                // with no text yields an empty string, which is still added to the
                                // list.
                                value = reader.ReadString();
                                Categories.Add(value);
                            }
                        }

                        // This check runs on the node just handled. After the container's end tag
                        // it breaks without reading further, and the outer loop's Read then steps
                        // past that end tag.
                        if (reader.LocalName == Constants.CategoryName && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            // IsEmptyElement is true only on a self-closing start tag. This one
                            // test therefore covers both a container written as a single empty tag
                            // and the end tag of a container that had children.
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
                            {
                                break;
                            }
                        }

                        // Advances one node. Text, whitespace and the end tags of String children
                        // are passed over here because none of them is a start element.
                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ContainsBodyStrings &&
                    reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // Same container pattern as Categories, but adding each String child's text to
                    // ContainsBodyStrings. A self-closing ContainsBodyStrings leaves the list as
                    // it was.
                    while (true)
                    {
                        if (reader.IsStartElement())
                        {
                            if ((reader.LocalName == Constants.String) && (reader.NamespaceURI == Constants.TypesNamespace))
                            {
                                string text = reader.ReadString();
                                ContainsBodyStrings.Add(text);
                            }
                        }

                        if (reader.LocalName == Constants.ContainsBodyStrings && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ContainsHeaderStrings &&
                    reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // Same container pattern, collecting into ContainsHeaderStrings.
                    while (true)
                    {
                        if (reader.IsStartElement())
                        {
                            if ((reader.LocalName == Constants.String) && (reader.NamespaceURI == Constants.TypesNamespace))
                            {
                                string text = reader.ReadString();
                                ContainsHeaderStrings.Add(text);
                            }
                        }

                        if (reader.LocalName == Constants.ContainsHeaderStrings && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ContainsRecipientStrings &&
                    reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // Same container pattern, collecting into ContainsRecipientStrings.
                    while (true)
                    {
                        if (reader.IsStartElement())
                        {
                            if ((reader.LocalName == Constants.String) && (reader.NamespaceURI == Constants.TypesNamespace))
                            {
                                string text = reader.ReadString();
                                ContainsRecipientStrings.Add(text);
                            }
                        }

                        if (reader.LocalName == Constants.ContainsRecipientStrings && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ContainsSenderStrings &&
                    reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // Same container pattern, collecting into ContainsSenderStrings.
                    while (true)
                    {
                        if (reader.IsStartElement())
                        {
                            if ((reader.LocalName == Constants.String) && (reader.NamespaceURI == Constants.TypesNamespace))
                            {
                                string text = reader.ReadString();
                                ContainsSenderStrings.Add(text);
                            }
                        }

                        if (reader.LocalName == Constants.ContainsSenderStrings && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ContainsSubjectOrBodyStrings &&
                    reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // Same container pattern, collecting into ContainsSubjectOrBodyStrings. The
                    // name test is exact, so this branch and the ContainsSubjectStrings one never
                    // both match the same element.
                    while (true)
                    {
                        if (reader.IsStartElement())
                        {
                            if ((reader.LocalName == Constants.String) && (reader.NamespaceURI == Constants.TypesNamespace))
                            {
                                string text = reader.ReadString();
                                ContainsSubjectOrBodyStrings.Add(text);
                            }
                        }

                        if (reader.LocalName == Constants.ContainsSubjectOrBodyStrings && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && reader.LocalName == Constants.ContainsSubjectStrings &&
                    reader.NamespaceURI == Constants.TypesNamespace)
                {
                    // Same container pattern, collecting into ContainsSubjectStrings.
                    while (true)
                    {
                        if (reader.IsStartElement())
                        {
                            if ((reader.LocalName == Constants.String) && (reader.NamespaceURI == Constants.TypesNamespace))
                            {
                                string text = reader.ReadString();
                                ContainsSubjectStrings.Add(text);
                            }
                        }

                        if (reader.LocalName == Constants.ContainsSubjectStrings && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.FlaggedForAction) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    // This scalar branch has no empty-text check. Whatever ReadString returns,
                    // including an empty string, goes straight to EnumUtil.ParseFlaggedForAction.
                    string val = reader.ReadString();
                    FlaggedForAction = EnumUtil.ParseFlaggedForAction(val);
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.From) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    // From holds Mailbox children rather than String ones. Each one becomes a
                    // Mailbox added to FromAddresses, and the From end tag or a self-closing From
                    // ends the loop.
                    while (true)
                    {
                        if (reader.IsStartElement())
                        {
                            if ((reader.LocalName == Constants.Mailbox) && (reader.NamespaceURI == Constants.TypesNamespace))
                            {
                                // The shared reader is passed in. Any nodes the Mailbox
                                // constructor consumes are not seen again by this loop, and the
                                // end check below runs on the node where that constructor leaves
                                // the reader.
                                Mailbox item = new Mailbox(reader, Constants.Mailbox);
                                FromAddresses.Add(item);
                            }
                        }

                        if (reader.LocalName == Constants.From && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.FromConnectedAccounts) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    // Same string-container pattern as Categories, collecting account strings into
                    // FromConnectedAccounts.
                    while (true)
                    {
                        if (reader.IsStartElement())
                        {
                            if ((reader.LocalName == Constants.String) && (reader.NamespaceURI == Constants.TypesNamespace))
                            {
                                string text = reader.ReadString();
                                FromConnectedAccounts.Add(text);
                            }
                        }

                        if (reader.LocalName == Constants.FromConnectedAccounts && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.HasAttachments) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    // ReadString returns an empty string for an element without text. In that case
                    // the guard below skips parsing and the flag keeps its current value.
                    value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        // Boolean.Parse accepts only true or false, in any letter case and with
                        // surrounding whitespace. Any other text, for example 1, throws
                        // FormatException out of Parse and out of the constructor.
                        HasAttachments = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.Importance) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    // Same empty-text guard as the boolean branches. An Importance element with no
                    // text keeps the previous value instead of being passed to EnumUtil.
                    value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        Importance = EnumUtil.ParseImportance(value);
                    }
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.IsApprovalRequest) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    // This branch and the Is branches that follow repeat the HasAttachments steps
                    // exactly. Empty text is ignored and other text goes through Boolean.Parse;
                    // only the property assigned differs.
                    value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        IsApprovalRequest = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.IsAutomaticForward) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        IsAutomaticForward = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.IsAutomaticReply) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        IsAutomaticReply = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.IsEncrypted) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        IsEncrypted = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.IsMeetingRequest) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        IsMeetingRequest = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.IsMeetingResponse) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        IsMeetingResponse = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.IsNDR) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        IsNDR = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.IsPermissionControlled) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        IsPermissionControlled = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.IsReadReceipt) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        IsReadReceipt = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.IsSigned) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        IsSigned = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.IsVoiceMail) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        IsVoiceMail = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.ItemClasses) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    // Same string-container pattern, collecting into ItemClasses.
                    while (true)
                    {
                        if (reader.IsStartElement())
                        {
                            if ((reader.LocalName == Constants.String) && (reader.NamespaceURI == Constants.TypesNamespace))
                            {
                                string text = reader.ReadString();
                                ItemClasses.Add(text);
                            }
                        }

                        if (reader.LocalName == Constants.ItemClasses && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.MessageClassifications) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    // Same string-container pattern, collecting into MessageClassifications.
                    while (true)
                    {
                        if (reader.IsStartElement())
                        {
                            if ((reader.LocalName == Constants.String) && (reader.NamespaceURI == Constants.TypesNamespace))
                            {
                                string text = reader.ReadString();
                                MessageClassifications.Add(text);
                            }
                        }

                        if (reader.LocalName == Constants.MessageClassifications && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.NotSentToMe) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    // NotSentToMe, SentCcMe and SentOnlyToMe below all use the guarded
                    // Boolean.Parse steps of the other flag branches.
                    value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        NotSentToMe = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.SentCcMe) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        SentCcMe = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.SentOnlyToMe) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        SentOnlyToMe = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.SentTo) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    // Mirrors the From branch, but the Mailbox children go into SentToAddresses
                    // and the SentTo end tag or a self-closing SentTo stops the loop.
                    while (true)
                    {
                        if (reader.IsStartElement())
                        {
                            if ((reader.LocalName == Constants.Mailbox) && (reader.NamespaceURI == Constants.TypesNamespace))
                            {
                                Mailbox item = new Mailbox(reader, Constants.Mailbox);
                                SentToAddresses.Add(item);
                            }
                        }

                        if (reader.LocalName == Constants.SentTo && reader.NamespaceURI == Constants.TypesNamespace)
                        {
                            if (reader.NodeType == XmlNodeType.EndElement || reader.IsEmptyElement == true)
                            {
                                break;
                            }
                        }

                        reader.Read();
                    }
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.SentToMe) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    // SentToMe and SentToOrCcMe are separate elements with separate flags, and
                    // both may be set from the same input.
                    value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        SentToMe = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.SentToOrCcMe) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        SentToOrCcMe = Boolean.Parse(value);
                    }
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.Sensitivity) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    // An empty Sensitivity element is skipped, so the value stays None or whatever
                    // an earlier Sensitivity element set.
                    value = reader.ReadString();

                    if (value != null && value.Length > 0)
                    {
                        Sensitivity = EnumUtil.ParseSensitivity(value);
                    }
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.WithinDateRange) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    // The range object is built from the shared reader. The outer end check then
                    // runs on the node where that constructor stops, and a second WithinDateRange
                    // element replaces the first object.
                    WithinDateRange = new RulePredicateDateRange(reader);
                }
                else if (reader.IsStartElement() && (reader.LocalName == Constants.WithinSizeRange) && (reader.NamespaceURI == Constants.TypesNamespace))
                {
                    // Handled the same way as WithinDateRange, using the size-range reader
                    // constructor.
                    WithinSizeRange = new RulePredicateSizeRange(reader);
                }

                // Checked after every branch, including when nothing matched. On a self-closing
                // RuleExceptions element this is true on the first pass, so no child is read and
                // every condition stays unset.
                if ((reader.LocalName == Constants.RuleExceptions) && (reader.NamespaceURI == Constants.TypesNamespace) &&
                    ((reader.NodeType == XmlNodeType.EndElement) || (reader.IsEmptyElement == true)))
                {
                    break;
                }
                else
                {
                    // Moves one node forward. This is also how the reader steps off an inner
                    // container's end tag and through elements no branch recognizes.
                    reader.Read();
                }
            }
        }


        /// <summary>
        /// Builds the child elements by string concatenation with a literal t prefix. No namespace
        /// declaration is written, so the enclosing XML must bind t to the types namespace.
        /// Elements appear in the same fixed order as the Parse branches. The result ends with the
        /// closing RuleExceptions tag but contains no opening one, so the matching start tag must
        /// already precede it.
        /// </summary>
        internal string ToXml()
        {
            // Starts empty. An instance with nothing set therefore returns only the closing
            // RuleExceptions tag.
            string xml = "";

            // An empty list writes no Categories element at all, rather than an empty container.
            if (categories.Count > 0)
            {
                xml = xml + "<t:Categories>";

                for (int i = 0; i < categories.Count; i++)
                {
                    // Null entries are skipped but still counted toward the Count test. A list
                    // holding only nulls produces an opening and closing Categories tag with
                    // nothing between them.
                    if (categories[i] != null)
                    {
                        // Each entry goes through Util.EncodeEscapeCharacters before it is placed
                        // between String tags. Raw text is not concatenated directly.
                        xml = xml + "<t:String>" + Util.EncodeEscapeCharacters(categories[i]) + "</t:String>";
                    }
                }

                xml = xml + "</t:Categories>";
            }

            // The six Contains lists below follow the Categories steps, each under its own wrapper
            // element.
            if (containsBodyStrings.Count > 0)
            {
                xml = xml + "<t:ContainsBodyStrings>";

                for (int i = 0; i < containsBodyStrings.Count; i++)
                {
                    if (containsBodyStrings[i] != null)
                    {
                        xml = xml + "<t:String>" + Util.EncodeEscapeCharacters(containsBodyStrings[i]) + "</t:String>";
                    }
                }

                xml = xml + "</t:ContainsBodyStrings>";
            }

            if (containsHeaderStrings.Count > 0)
            {
                xml = xml + "<t:ContainsHeaderStrings>";

                for (int i = 0; i < containsHeaderStrings.Count; i++)
                {
                    if (containsHeaderStrings[i] != null)
                    {
                        xml = xml + "<t:String>" + Util.EncodeEscapeCharacters(containsHeaderStrings[i]) + "</t:String>";
                    }
                }

                xml = xml + "</t:ContainsHeaderStrings>";
            }

            if (containsRecipientStrings.Count > 0)
            {
                xml = xml + "<t:ContainsRecipientStrings>";

                for (int i = 0; i < containsRecipientStrings.Count; i++)
                {
                    if (containsRecipientStrings[i] != null)
                    {
                        xml = xml + "<t:String>" + Util.EncodeEscapeCharacters(containsRecipientStrings[i]) + "</t:String>";
                    }
                }

                xml = xml + "</t:ContainsRecipientStrings>";
            }

            if (containsSenderStrings.Count > 0)
            {
                xml = xml + "<t:ContainsSenderStrings>";

                for (int i = 0; i < containsSenderStrings.Count; i++)
                {
                    if (containsSenderStrings[i] != null)
                    {
                        xml = xml + "<t:String>" + Util.EncodeEscapeCharacters(containsSenderStrings[i]) + "</t:String>";
                    }
                }

                xml = xml + "</t:ContainsSenderStrings>";
            }

            if (containsSubjectOrBodyStrings.Count > 0)
            {
                xml = xml + "<t:ContainsSubjectOrBodyStrings>";

                for (int i = 0; i < containsSubjectOrBodyStrings.Count; i++)
                {
                    if (containsSubjectOrBodyStrings[i] != null)
                    {
                        xml = xml + "<t:String>" + Util.EncodeEscapeCharacters(containsSubjectOrBodyStrings[i]) + "</t:String>";
                    }
                }

                xml = xml + "</t:ContainsSubjectOrBodyStrings>";
            }

            if (containsSubjectStrings.Count > 0)
            {
                xml = xml + "<t:ContainsSubjectStrings>";

                for (int i = 0; i < containsSubjectStrings.Count; i++)
                {
                    if (containsSubjectStrings[i] != null)
                    {
                        xml = xml + "<t:String>" + Util.EncodeEscapeCharacters(containsSubjectStrings[i]) + "</t:String>";
                    }
                }

                xml = xml + "</t:ContainsSubjectStrings>";
            }

            // None is never written. A FlaggedForAction element carrying a None value cannot be
            // produced.
            if (FlaggedForAction != Independentsoft.Exchange.FlaggedForAction.None)
            {
                xml = xml + "<t:FlaggedForAction>" + EnumUtil.FormatFlaggedForAction(FlaggedForAction) + "</t:FlaggedForAction>";
            }

            // Unlike the string lists, entries here are not null-checked. Every element of
            // FromAddresses must be a Mailbox object, because a null one makes the ToXml call on
            // it throw.
            if (fromAddresses.Count > 0)
            {
                xml = xml + "<t:From>";
                for (int i = 0; i < fromAddresses.Count; i++)
                {
                    xml = xml + fromAddresses[i].ToXml("Mailbox");
                }
                xml = xml + "</t:From>";
            }

            // Same null-skipping string-list steps as Categories, under FromConnectedAccounts.
            if (fromConnectedAccounts.Count > 0)
            {
                xml = xml + "<t:FromConnectedAccounts>";

                for (int i = 0; i < fromConnectedAccounts.Count; i++)
                {
                    if (fromConnectedAccounts[i] != null)
                    {
                        xml = xml + "<t:String>" + Util.EncodeEscapeCharacters(fromConnectedAccounts[i]) + "</t:String>";
                    }
                }

                xml = xml + "</t:FromConnectedAccounts>";
            }

            // Booleans are written only when true, and always as the literal true. For example,
            // IsSigned true gives an IsSigned element containing true, while IsSigned false gives
            // nothing, and Parse then leaves the property at its default false.
            if (HasAttachments != false)
            {
                xml = xml + "<t:HasAttachments>" + "true" + "</t:HasAttachments>";
            }

            // Importance None writes nothing. Any other value is turned into element text by
            // EnumUtil.FormatImportance.
            if (Importance != Independentsoft.Exchange.Importance.None)
            {
                xml = xml + "<t:Importance>" + EnumUtil.FormatImportance(Importance) + "</t:Importance>";
            }

            // Each flag from here through IsVoiceMail uses the same write-only-when-true test.
            if (IsApprovalRequest != false)
            {
                xml = xml + "<t:IsApprovalRequest>" + "true" + "</t:IsApprovalRequest>";
            }

            if (IsAutomaticForward != false)
            {
                xml = xml + "<t:IsAutomaticForward>" + "true" + "</t:IsAutomaticForward>";
            }

            if (IsAutomaticReply != false)
            {
                xml = xml + "<t:IsAutomaticReply>" + "true" + "</t:IsAutomaticReply>";
            }

            if (IsEncrypted != false)
            {
                xml = xml + "<t:IsEncrypted>" + "true" + "</t:IsEncrypted>";
            }

            if (IsMeetingRequest != false)
            {
                xml = xml + "<t:IsMeetingRequest>" + "true" + "</t:IsMeetingRequest>";
            }

            if (IsMeetingResponse != false)
            {
                xml = xml + "<t:IsMeetingResponse>" + "true" + "</t:IsMeetingResponse>";
            }

            if (IsNDR != false)
            {
                xml = xml + "<t:IsNDR>" + "true" + "</t:IsNDR>";
            }

            if (IsPermissionControlled != false)
            {
                xml = xml + "<t:IsPermissionControlled>" + "true" + "</t:IsPermissionControlled>";
            }

            if (IsReadReceipt != false)
            {
                xml = xml + "<t:IsReadReceipt>" + "true" + "</t:IsReadReceipt>";
            }

            if (IsSigned != false)
            {
                xml = xml + "<t:IsSigned>" + "true" + "</t:IsSigned>";
            }

            if (IsVoiceMail != false)
            {
                xml = xml + "<t:IsVoiceMail>" + "true" + "</t:IsVoiceMail>";
            }

            // Same null-skipping string-list steps, under ItemClasses.
            if (itemClasses.Count > 0)
            {
                xml = xml + "<t:ItemClasses>";

                for (int i = 0; i < itemClasses.Count; i++)
                {
                    if (itemClasses[i] != null)
                    {
                        xml = xml + "<t:String>" + Util.EncodeEscapeCharacters(itemClasses[i]) + "</t:String>";
                    }
                }

                xml = xml + "</t:ItemClasses>";
            }

            // Same null-skipping string-list steps, under MessageClassifications.
            if (messageClassifications.Count > 0)
            {
                xml = xml + "<t:MessageClassifications>";

                for (int i = 0; i < messageClassifications.Count; i++)
                {
                    if (messageClassifications[i] != null)
                    {
                        xml = xml + "<t:String>" + Util.EncodeEscapeCharacters(messageClassifications[i]) + "</t:String>";
                    }
                }

                xml = xml + "</t:MessageClassifications>";
            }

            // NotSentToMe, SentCcMe and SentOnlyToMe are written independently. Several of them
            // can be true in one output.
            if (NotSentToMe != false)
            {
                xml = xml + "<t:NotSentToMe>" + "true" + "</t:NotSentToMe>";
            }

            if (SentCcMe != false)
            {
                xml = xml + "<t:SentCcMe>" + "true" + "</t:SentCcMe>";
            }

            if (SentOnlyToMe != false)
            {
                xml = xml + "<t:SentOnlyToMe>" + "true" + "</t:SentOnlyToMe>";
            }

            // Same as the From block, including the need for non-null entries, but wrapped in
            // SentTo.
            if (sentToAddresses.Count > 0)
            {
                xml = xml + "<t:SentTo>";
                for (int i = 0; i < sentToAddresses.Count; i++)
                {
                    xml = xml + sentToAddresses[i].ToXml("Mailbox");
                }
                xml = xml + "</t:SentTo>";
            }

            if (SentToMe != false)
            {
                xml = xml + "<t:SentToMe>" + "true" + "</t:SentToMe>";
            }

            if (SentToOrCcMe != false)
            {
                xml = xml + "<t:SentToOrCcMe>" + "true" + "</t:SentToOrCcMe>";
            }

            // Sensitivity None writes nothing. Any other value is turned into element text by
            // EnumUtil.FormatSensitivity.
            if (Sensitivity != Independentsoft.Exchange.Sensitivity.None)
            {
                xml = xml + "<t:Sensitivity>" + EnumUtil.FormatSensitivity(Sensitivity) + "</t:Sensitivity>";
            }

            // A null range writes nothing. Otherwise whatever the range object's ToXml returns is
            // appended as is.
            if (WithinDateRange != null)
            {
                xml = xml + WithinDateRange.ToXml();
            }

            // Handled like the date range. Setting WithinSizeRange to null removes it from the
            // output.
            if (WithinSizeRange != null)
            {
                xml = xml + WithinSizeRange.ToXml();
            }

            // Closes the element whose opening tag is not part of this string.
            xml = xml + "</t:RuleExceptions>";

            return xml;
        }


        /// <summary>
        /// Getter only. The same list instance comes back each time, so adding or removing entries
        /// changes what ToXml writes.
        /// </summary>
        public IList<string> Categories
        {
            get
            {
                return categories;
            }
        }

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
        /// Accepts any value. Assigning None removes the condition from ToXml output.
        /// </summary>
        public FlaggedForAction FlaggedForAction
        {
            get { return flaggedForAction; }
            set { flaggedForAction = value; }
        }

        /// <summary>
        /// Filled by Parse from Mailbox children of From. Entries must be non-null Mailbox objects
        /// for ToXml to succeed.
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
        /// Setting false has the same effect on output as never setting it.
        /// </summary>
        public bool HasAttachments
        {
            get { return hasAttachments; }
            set { hasAttachments = value; }
        }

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
        /// Filled by Parse from String children of ItemClasses. Null entries added by callers are
        /// skipped by ToXml.
        /// </summary>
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
        /// Filled by Parse from Mailbox children of SentTo. Like FromAddresses, it needs non-null
        /// entries for ToXml.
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
            get { return sentToMe; }
            set { sentToMe = value; }
        }

        public bool SentToOrCcMe
        {
            get { return sentToOrCcMe; }
            set { sentToOrCcMe = value; }
        }

        /// <summary>
        /// Assigning None removes the condition from ToXml output.
        /// </summary>
        public Sensitivity Sensitivity
        {
            get { return sensitivity; }
            set { sensitivity = value; }
        }

        /// <summary>
        /// Setting null drops the date condition from ToXml output. Parse replaces this object
        /// whenever a WithinDateRange element appears.
        /// </summary>
        public RulePredicateDateRange WithinDateRange
        {
            get { return withinDateRange; }
            set { withinDateRange = value; }
        }

        /// <summary>
        /// Setting null drops the size condition from ToXml output. Parse replaces this object
        /// whenever a WithinSizeRange element appears.
        /// </summary>
        public RulePredicateSizeRange WithinSizeRange
        {
            get { return withinSizeRange; }
            set { withinSizeRange = value; }
        }
    }
}
