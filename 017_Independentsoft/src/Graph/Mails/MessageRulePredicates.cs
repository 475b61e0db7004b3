using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Mails
{
    /// <summary>
    /// Represents a set of conditions that will initiate it actions when all conditions are met.
    /// </summary>
    public class MessageRulePredicates : ICreatable, IUpdatable
    {
        /// <summary>
        /// Provides a list of words which must exist in the body of a message. This collection can contain a maximum of 10 elements.
        /// </summary>
        public IList<string> BodyContains = new List<string>();

        /// <summary>
        /// Provides a list of words which must exist in the body or subject of a message. This collection can contain a maximum of 10 elements.
        /// </summary>
        public IList<string> BodyOrSubjectContains = new List<string>();

        /// <summary>
        /// Categories which this rule requires on a message. This collection can contain a maximum of 10 elements.
        /// </summary>
        public IList<string> Categories = new List<string>();

        /// <summary>
        /// Email addresses that this rule requires to match againt the sender's address. This collection can contain a maximum of 10 elements.
        /// </summary>
        public IList<EmailAddress> FromAddresses = new List<EmailAddress>();

        /// <summary>
        /// Indicates whether this rule requires a message to have attachments.
        /// </summary>
        public bool HasAttachments;

        /// <summary>
        /// Words which this rule requires appearing in the message header. This collection can contain a maximum of 40 elements.
        /// </summary>
        public IList<string> HeaderContains = new List<string>();

        /// <summary>
        /// Indicates whether this rule requires messages with a specific importance.
        /// </summary>
        public Importance Importance = Importance.None;

        /// <summary>
        /// Indicates whether this rule requires message's IsApprovalRequest property to match.
        /// </summary>
        public bool IsApprovalRequest;

        /// <summary>
        /// Indicates whether this rule requires message's IsAutomaticForward property to match.
        /// </summary>
        public bool IsAutomaticForward;

        /// <summary>
        /// Indicates whether this rule requires message's IsAutomaticReply property to match.
        /// </summary>
        public bool IsAutomaticReply;

        /// <summary>
        /// Indicates whether this rule requires message's IsEncrypted property to match.
        /// </summary>
        public bool IsEncrypted;

        /// <summary>
        /// Indicates whether this rule requires message's IsMeetingRequest property to match.
        /// </summary>
        public bool IsMeetingRequest;

        /// <summary>
        /// Indicates whether this rule requires message's IsMeetingResponse property to match.
        /// </summary>
        public bool IsMeetingResponse;

        /// <summary>
        /// Indicates whether this rule requires message's IsNonDeliveryReport property to match.
        /// </summary>
        public bool IsNonDeliveryReport;

        /// <summary>
        /// Indicates whether this rule requires message's IsPermissionControlled property to match.
        /// </summary>
        public bool IsPermissionControlled;

        /// <summary>
        /// Indicates whether this rule requires message's IsReadReceipt property to match.
        /// </summary>
        public bool IsReadReceipt;

        /// <summary>
        /// Indicates whether this rule requires message's IsSigned property to match.
        /// </summary>
        public bool IsSigned;

        /// <summary>
        /// Indicates whether this rule requires message's IsVoicemail property to match.
        /// </summary>
        public bool IsVoicemail;

        /// <summary>
        /// Indicates whether this rule requires message's MessageActionFlag property to match.
        /// </summary>
        public MessageActionFlag MessageActionFlag = MessageActionFlag.None;

        /// <summary>
        /// Indicates whether the account which this rule belongs to should not be a recipient of the message.
        /// </summary>
        public bool NotSentToMe;

        /// <summary>
        /// Words which this rule requires in a recipient of a message in the To or Cc field. This collection can contain a maximum of 40 elements.
        /// </summary>
        public IList<string> RecipientContains = new List<string>();

        /// <summary>
        /// Indicates whether this rule requires messages with the account which this rule belongs to in the Cc field.
        /// </summary>
        public bool SentCcMe;

        /// <summary>
        /// Words which this rule requires in the sender's email address (e.g. "Contoso.com"). This collection can contain a maximum of 40 elements.
        /// </summary>
        public IList<string> SenderContains = new List<string>();

        /// <summary>
        /// Indicates whether this rule requires messages with a specific sensitivity.
        /// </summary>
        public Sensitivity Sensitivity = Sensitivity.None;

        /// <summary>
        /// Indicates whether this rule requires a message to be sent to the account which this rule belongs to.
        /// </summary>
        public bool SentOnlyToMe;

        /// <summary>
        /// Email addresses that this rule requires to match against the recipients address. This collection can contain a maximum of 10 elements.
        /// </summary>
        public IList<EmailAddress> SentToAddresses = new List<EmailAddress>();

        /// <summary>
        /// Indicates whether this rule requires a message to be sent to the account which this rule belongs to.
        /// </summary>
        public bool SentToMe;

        /// <summary>
        /// Indicates whether this rule requires a message to be sent to or copied to the account which this rule belongs to.
        /// </summary>
        public bool SentToOrCcMe;

        /// <summary>
        /// Words which this rule requires in the subject. This collection can contain a maximum of 10 elements.
        /// </summary>
        public IList<string> SubjectContains = new List<string>();

        /// <summary>
        /// Within the specified size range.
        /// </summary>
        public SizeRange WithinSizeRange;

        /// <summary>
        /// Initializes a new instance of the MessageRulePredicates class.
        /// </summary>
        public MessageRulePredicates()
        {
        }

        /// <summary>
        /// Builds the predicates from the service's JSON. Each collection only grows from its empty
        /// initial list, so a missing or empty array leaves it empty rather than null. Booleans
        /// take whatever GetBooleanValue yields for an absent key, and enums and WithinSizeRange
        /// keep their defaults when the key is missing.
        /// </summary>
        internal MessageRulePredicates(Json.Parser.JsonObject e)
        {
            foreach (string item in e.GetStringArrayValues("bodyContains"))
            {
                BodyContains.Add(item);
            }

            foreach (string item in e.GetStringArrayValues("bodyOrSubjectContains"))
            {
                BodyOrSubjectContains.Add(item);
            }

            foreach (string item in e.GetStringArrayValues("categories"))
            {
                Categories.Add(item);
            }

            // Each entry is expected to wrap its address in an "emailAddress" object; entries
            // without one are skipped silently, so the list can end up shorter than the JSON
            // array.
            foreach (Json.Parser.JsonObject item in e.GetArrayValues("fromAddresses"))
            {
                Json.Parser.JsonObject emailAddressObject = item.GetObjectValue("emailAddress");
                if (emailAddressObject != null)
                {
                    EmailAddress emailAddress = new EmailAddress(emailAddressObject);
                    FromAddresses.Add(emailAddress);
                }
            }

            HasAttachments = e.GetBooleanValue("hasAttachments");

            foreach (string item in e.GetStringArrayValues("headerContains"))
            {
                HeaderContains.Add(item);
            }

            // Importance is only overwritten when the key is present, so an absent value keeps
            // Importance.None, which the serializers treat as "no condition".
            string importanceString = e.GetStringValue("importance");
            if (importanceString != null)
            {
                Importance = Enumerations.ToImportance(importanceString);
            }

            IsApprovalRequest = e.GetBooleanValue("isApprovalRequest");
            IsAutomaticForward = e.GetBooleanValue("isAutomaticForward");
            IsAutomaticReply = e.GetBooleanValue("isAutomaticReply");
            IsEncrypted = e.GetBooleanValue("isEncrypted");
            IsMeetingRequest = e.GetBooleanValue("isMeetingRequest");
            IsMeetingResponse = e.GetBooleanValue("isMeetingResponse");
            IsNonDeliveryReport = e.GetBooleanValue("isNonDeliveryReport");
            IsPermissionControlled = e.GetBooleanValue("isPermissionControlled");
            IsReadReceipt = e.GetBooleanValue("isReadReceipt");
            IsSigned = e.GetBooleanValue("isSigned");
            IsVoicemail = e.GetBooleanValue("isVoicemail");

            // Same rule as importance: an absent flag leaves MessageActionFlag.None, which is
            // never written out on create.
            string messageActionFlagString = e.GetStringValue("messageActionFlag");
            if (messageActionFlagString != null)
            {
                MessageActionFlag = Enumerations.ToMessageActionFlag(messageActionFlagString);
            }

            NotSentToMe = e.GetBooleanValue("notSentToMe");

            foreach (string item in e.GetStringArrayValues("recipientContains"))
            {
                RecipientContains.Add(item);
            }

            foreach (string item in e.GetStringArrayValues("senderContains"))
            {
                SenderContains.Add(item);
            }

            // An absent sensitivity keeps Sensitivity.None, the value both serializers use to mean
            // "not set".
            string sensitivityString = e.GetStringValue("sensitivity");
            if (sensitivityString != null)
            {
                Sensitivity = Enumerations.ToSensitivity(sensitivityString);
            }

            SentCcMe = e.GetBooleanValue("sentCcMe");
            SentOnlyToMe = e.GetBooleanValue("sentOnlyToMe");

            // Mirrors fromAddresses: entries lacking an "emailAddress" object are dropped.
            foreach (Json.Parser.JsonObject item in e.GetArrayValues("sentToAddresses"))
            {
                Json.Parser.JsonObject emailAddressObject = item.GetObjectValue("emailAddress");
                if (emailAddressObject != null)
                {
                    EmailAddress emailAddress = new EmailAddress(emailAddressObject);
                    SentToAddresses.Add(emailAddress);
                }
            }

            SentToMe = e.GetBooleanValue("sentToMe");
            SentToOrCcMe = e.GetBooleanValue("sentToOrCcMe");

            foreach (string item in e.GetStringArrayValues("subjectContains"))
            {
                SubjectContains.Add(item);
            }

            // WithinSizeRange stays null unless the object is present; null means no size
            // condition and is skipped on create.
            Json.Parser.JsonObject withinSizeRangeObject = e.GetObjectValue("withinSizeRange");

            if (withinSizeRangeObject != null)
            {
                WithinSizeRange = new SizeRange(withinSizeRangeObject);
            }
        }

        /// <summary>
        /// Gets json string. Internal use.
        /// </summary>
        /// <returns></returns>
        public string ToCreateJson()
        {
            // Builds the JSON object for a new rule by appending "key":value fragments. Only
            // conditions that are set are written: non-empty lists, true booleans, enums other
            // than None and a non-null size range. A default instance therefore yields "{}".
            string json = "{";

            if (BodyContains.Count > 0)
            {
                json += JsonHelper.ToJsonString("bodyContains", BodyContains);
            }

            if (BodyOrSubjectContains.Count > 0)
            {
                json += JsonHelper.ToJsonString("bodyOrSubjectContains", BodyOrSubjectContains);
            }

            if (Categories.Count > 0)
            {
                json += JsonHelper.ToJsonString("categories", Categories);
            }

            if (FromAddresses.Count > 0)
            {
                json += JsonHelper.ToJsonObjectString("fromAddresses", "emailAddress", FromAddresses);
            }

            // False booleans are omitted rather than sent as false, so a create request can never
            // explicitly require a flag to be false.
            if (HasAttachments == true)
            {
                json += JsonHelper.ToJsonString("hasAttachments", HasAttachments);
            }

            if (HeaderContains.Count > 0)
            {
                json += JsonHelper.ToJsonString("headerContains", HeaderContains);
            }

            if (Importance != Importance.None)
            {
                json += JsonHelper.ToJsonString("importance", Enumerations.ToString(Importance));
            }

            if (IsApprovalRequest == true)
            {
                json += JsonHelper.ToJsonString("isApprovalRequest", IsApprovalRequest);
            }

            if (IsAutomaticForward == true)
            {
                json += JsonHelper.ToJsonString("isAutomaticForward", IsAutomaticForward);
            }

            if (IsAutomaticReply == true)
            {
                json += JsonHelper.ToJsonString("isAutomaticReply", IsAutomaticReply);
            }

            if (IsEncrypted == true)
            {
                json += JsonHelper.ToJsonString("isEncrypted", IsEncrypted);
            }

            if (IsMeetingRequest == true)
            {
                json += JsonHelper.ToJsonString("isMeetingRequest", IsMeetingRequest);
            }

            if (IsMeetingResponse == true)
            {
                json += JsonHelper.ToJsonString("isMeetingResponse", IsMeetingResponse);
            }

            if (IsNonDeliveryReport == true)
            {
                json += JsonHelper.ToJsonString("isNonDeliveryReport", IsNonDeliveryReport);
            }

            if (IsPermissionControlled == true)
            {
                json += JsonHelper.ToJsonString("isPermissionControlled", IsPermissionControlled);
            }

            if (IsReadReceipt == true)
            {
                json += JsonHelper.ToJsonString("isReadReceipt", IsReadReceipt);
            }

            if (IsSigned == true)
            {
                json += JsonHelper.ToJsonString("isSigned", IsSigned);
            }

            if (IsVoicemail == true)
            {
                json += JsonHelper.ToJsonString("isVoicemail", IsVoicemail);
            }

            if (MessageActionFlag != MessageActionFlag.None)
            {
                json += JsonHelper.ToJsonString("messageActionFlag", Enumerations.ToString(MessageActionFlag));
            }

            if (NotSentToMe == true)
            {
                json += JsonHelper.ToJsonString("notSentToMe", NotSentToMe);
            }

            if (RecipientContains.Count > 0)
            {
                json += JsonHelper.ToJsonString("recipientContains", RecipientContains);
            }

            if (SenderContains.Count > 0)
            {
                json += JsonHelper.ToJsonString("senderContains", SenderContains);
            }

            if (Sensitivity != Sensitivity.None)
            {
                json += JsonHelper.ToJsonString("sensitivity", Enumerations.ToString(Sensitivity));
            }

            if (SentCcMe == true)
            {
                json += JsonHelper.ToJsonString("sentCcMe", SentCcMe);
            }

            if (SentOnlyToMe == true)
            {
                json += JsonHelper.ToJsonString("sentOnlyToMe", SentOnlyToMe);
            }

            if (SentToAddresses.Count > 0)
            {
                json += JsonHelper.ToJsonObjectString("sentToAddresses", "emailAddress", SentToAddresses);
            }

            if (SentToMe == true)
            {
                json += JsonHelper.ToJsonString("sentToMe", SentToMe);
            }

            if (SentToOrCcMe == true)
            {
                json += JsonHelper.ToJsonString("sentToOrCcMe", SentToOrCcMe);
            }

            if (SubjectContains.Count > 0)
            {
                json += JsonHelper.ToJsonString("subjectContains", SubjectContains);
            }

            if (WithinSizeRange != null)
            {
                json += JsonHelper.ToJsonObjectString("withinSizeRange", WithinSizeRange);
            }

            // Each fragment from JsonHelper is expected to end with a comma; trimming the last one
            // keeps the object valid, e.g. "{\"isSigned\":true,}" becomes "{\"isSigned\":true}".
            // With no fragments the string is just "{" and nothing is trimmed.
            json = json.TrimEnd(',');

            json += "}";

            return json;
        }

        /// <summary>
        /// Gets json string. Internal use.
        /// </summary>
        /// <returns></returns>
        public string ToUpdateJson()
        {
            // Passing null selects the "send every set condition" mode of the overload below.
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Gets json string. Internal use.
        /// </summary>
        /// <returns></returns>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            // Builds the JSON for an update. With no names (null or empty), it behaves like
            // ToCreateJson and writes only conditions that are set. With names, each named
            // property is always written, even when empty, false or None, so a condition can be
            // cleared; unnamed ones are left out. Names must match the camel-case JSON keys, e.g.
            // "bodyContains", not the field names.
            if (propertyNames == null)
            {
                // A null list is turned into an empty one so the Contains and Count checks below
                // need no null guard.
                propertyNames = new List<string>();
            }

            string json = "{";

            //nullable
            if (propertyNames.Contains("bodyContains") || (propertyNames.Count == 0 && BodyContains.Count > 0))
            {
                // The nullable writer is used so that a named but emptied list can be sent in a
                // form that clears the condition, rather than just being omitted.
                json += JsonHelper.ToNullableJsonString("bodyContains", BodyContains);
            }

            //nullable
            if (propertyNames.Contains("bodyOrSubjectContains") || (propertyNames.Count == 0 && BodyOrSubjectContains.Count > 0))
            {
                json += JsonHelper.ToNullableJsonString("bodyOrSubjectContains", BodyOrSubjectContains);
            }

            //nullable
            if (propertyNames.Contains("categories") || (propertyNames.Count == 0 && Categories.Count > 0))
            {
                json += JsonHelper.ToNullableJsonString("categories", Categories);
            }

            //nullable
            if (propertyNames.Contains("fromAddresses") || (propertyNames.Count == 0 && FromAddresses.Count > 0))
            {
                json += JsonHelper.ToNullableJsonObjectString("fromAddresses", "emailAddress", FromAddresses);
            }

            //not nullable
            if (propertyNames.Contains("hasAttachments") || propertyNames.Count == 0 && HasAttachments == true)
            {
                // Named booleans are written as they are, so listing "hasAttachments" while the
                // field is false sends false explicitly.
                json += JsonHelper.ToJsonString("hasAttachments", HasAttachments);
            }

            //nullable
            if (propertyNames.Contains("headerContains") || (propertyNames.Count == 0 && HeaderContains.Count > 0))
            {
                json += JsonHelper.ToNullableJsonString("headerContains", HeaderContains);
            }

            //nullable
            if (propertyNames.Contains("importance") || (propertyNames.Count == 0 && Importance != Importance.None))
            {
                // When "importance" is named while Importance is None, the value passed comes from
                // Enumerations.ToString(Importance.None), and the nullable writer decides how it
                // is sent.
                json += JsonHelper.ToNullableJsonString("importance", Enumerations.ToString(Importance));
            }

            //not nullable
            if (propertyNames.Contains("isApprovalRequest") || propertyNames.Count == 0 && IsApprovalRequest == true)
            {
                json += JsonHelper.ToJsonString("isApprovalRequest", IsApprovalRequest);
            }

            //not nullable
            if (propertyNames.Contains("isAutomaticForward") || propertyNames.Count == 0 && IsAutomaticForward == true)
            {
                json += JsonHelper.ToJsonString("isAutomaticForward", IsAutomaticForward);
            }

            //not nullable
            if (propertyNames.Contains("isAutomaticReply") || propertyNames.Count == 0 && IsAutomaticReply == true)
            {
                json += JsonHelper.ToJsonString("isAutomaticReply", IsAutomaticReply);
            }

            //not nullable
            if (propertyNames.Contains("isEncrypted") || propertyNames.Count == 0 && IsEncrypted == true)
            {
                json += JsonHelper.ToJsonString("isEncrypted", IsEncrypted);
            }

            //not nullable
            if (propertyNames.Contains("isMeetingRequest") || propertyNames.Count == 0 && IsMeetingRequest == true)
            {
                json += JsonHelper.ToJsonString("isMeetingRequest", IsMeetingRequest);
            }

            //not nullable
            if (propertyNames.Contains("isMeetingResponse") || propertyNames.Count == 0 && IsMeetingResponse == true)
            {
                json += JsonHelper.ToJsonString("isMeetingResponse", IsMeetingResponse);
            }

            //not nullable
            if (propertyNames.Contains("isNonDeliveryReport") || propertyNames.Count == 0 && IsNonDeliveryReport == true)
            {
                json += JsonHelper.ToJsonString("isNonDeliveryReport", IsNonDeliveryReport);
            }

            //not nullable
            if (propertyNames.Contains("isPermissionControlled") || propertyNames.Count == 0 && IsPermissionControlled == true)
            {
                json += JsonHelper.ToJsonString("isPermissionControlled", IsPermissionControlled);
            }

            //not nullable
            if (propertyNames.Contains("isReadReceipt") || propertyNames.Count == 0 && IsReadReceipt == true)
            {
                json += JsonHelper.ToJsonString("isReadReceipt", IsReadReceipt);
            }

            //not nullable
            if (propertyNames.Contains("isSigned") || propertyNames.Count == 0 && IsSigned == true)
            {
                json += JsonHelper.ToJsonString("isSigned", IsSigned);
            }

            //not nullable
            if (propertyNames.Contains("isVoicemail") || propertyNames.Count == 0 && IsVoicemail == true)
            {
                json += JsonHelper.ToJsonString("isVoicemail", IsVoicemail);
            }

            //nullable
            if (propertyNames.Contains("messageActionFlag") || (propertyNames.Count == 0 && MessageActionFlag != MessageActionFlag.None))
            {
                // Same handling as importance: naming the property while it is None passes the
                // None conversion to the nullable writer.
                json += JsonHelper.ToNullableJsonString("messageActionFlag", Enumerations.ToString(MessageActionFlag));
            }

            //not nullable
            if (propertyNames.Contains("notSentToMe") || propertyNames.Count == 0 && NotSentToMe == true)
            {
                json += JsonHelper.ToJsonString("notSentToMe", NotSentToMe);
            }

            //nullable
            if (propertyNames.Contains("recipientContains") || (propertyNames.Count == 0 && RecipientContains.Count > 0))
            {
                json += JsonHelper.ToNullableJsonString("recipientContains", RecipientContains);
            }

            //nullable
            if (propertyNames.Contains("senderContains") || (propertyNames.Count == 0 && SenderContains.Count > 0))
            {
                json += JsonHelper.ToNullableJsonString("senderContains", SenderContains);
            }

            //nullable
            if (propertyNames.Contains("sensitivity") || (propertyNames.Count == 0 && Sensitivity != Sensitivity.None))
            {
                json += JsonHelper.ToNullableJsonString("sensitivity", Enumerations.ToString(Sensitivity));
            }

            //not nullable
            if (propertyNames.Contains("sentCcMe") || propertyNames.Count == 0 && SentCcMe == true)
            {
                json += JsonHelper.ToJsonString("sentCcMe", SentCcMe);
            }

            //not nullable
            if (propertyNames.Contains("sentOnlyToMe") || propertyNames.Count == 0 && SentOnlyToMe == true)
            {
                json += JsonHelper.ToJsonString("sentOnlyToMe", SentOnlyToMe);
            }

            //nullable
            if (propertyNames.Contains("sentToAddresses") || (propertyNames.Count == 0 && SentToAddresses.Count > 0))
            {
                // Like fromAddresses, each address is wrapped in an "emailAddress" object.
                json += JsonHelper.ToNullableJsonObjectString("sentToAddresses", "emailAddress", SentToAddresses);
            }

            //not nullable
            if (propertyNames.Contains("sentToMe") || propertyNames.Count == 0 && SentToMe == true)
            {
                json += JsonHelper.ToJsonString("sentToMe", SentToMe);
            }

            //not nullable
            if (propertyNames.Contains("sentToOrCcMe") || propertyNames.Count == 0 && SentToOrCcMe == true)
            {
                json += JsonHelper.ToJsonString("sentToOrCcMe", SentToOrCcMe);
            }

            //nullable
            if (propertyNames.Contains("subjectContains") || (propertyNames.Count == 0 && SubjectContains.Count > 0))
            {
                json += JsonHelper.ToNullableJsonString("subjectContains", SubjectContains);
            }

            // Unlike the other optional values, this uses the non-nullable object writer, so
            // naming "withinSizeRange" while it is null hands a null object to ToJsonObjectString.
            if (propertyNames.Contains("withinSizeRange") || (propertyNames.Count == 0 && WithinSizeRange != null))
            {
                json += JsonHelper.ToJsonObjectString("withinSizeRange", WithinSizeRange);
            }

            // Removes the trailing comma left by the last fragment, as in ToCreateJson.
            json = json.TrimEnd(',');

            json += "}";

            return json;
        }
    }
}
