/*
 * Describes what a message rule does to matching mail and maps those actions between parsed JSON
 * and request bodies. Lists start empty, flags false, folder ids null and MarkImportance at
 * Importance.None, and each of these defaults means "not set" when the serializers decide which
 * keys to write. The internal constructor reads every key and unwraps each recipient from an
 * "emailAddress" object; ToCreateJson writes the same keys back with that wrapper. ToUpdateJson
 * works in the same two modes as MessageRule: it writes either all set fields or exactly the named
 * ones.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Mails
{
    public class MessageRuleActions : ICreatable, IUpdatable
    {
        #region Members

        public IList<string> AssignCategories = new List<string>();
        public string CopyToFolder;
        public bool Delete;
        public IList<EmailAddress> ForwardAsAttachmentTo = new List<EmailAddress>();
        public IList<EmailAddress> ForwardTo = new List<EmailAddress>();
        public bool MarkAsRead;        
        /// <summary>
        /// None marks the value as unset: it stays when the JSON lacks markImportance, and in
        /// default mode both serializers skip the key.
        /// </summary>
        public Importance MarkImportance = Importance.None;
        public string MoveToFolder;
        public bool PermanentDelete;
        public IList<EmailAddress> RedirectTo = new List<EmailAddress>();
        public bool StopProcessingRules;

        #endregion

        #region Constructors

        public MessageRuleActions()
        {
        }

        /// <summary>
        /// Parsed items are appended to the lists created by the field initializers, so the lists
        /// hold only what the JSON arrays contain and are empty when those arrays have no items.
        /// </summary>
        internal MessageRuleActions(JsonObject jsonObject)
        {
            foreach (string item in jsonObject.GetStringArrayValues("assignCategories"))
            {
                AssignCategories.Add(item);
            }

            CopyToFolder = jsonObject.GetStringValue("copyToFolder");
            Delete = jsonObject.GetBooleanValue("delete");

            foreach (JsonValue value in jsonObject.GetArrayValues("forwardAsAttachmentTo"))
            {
                // Each array entry must be a JSON object, or this cast fails.
                JsonObject emailAddressJsonObject = (JsonObject)value;
                JsonObject recipientJsonObject =  emailAddressJsonObject.GetObjectValue("emailAddress");

                // Entries without an emailAddress object are skipped, so the list can be shorter
                // than the JSON array: three entries with one missing it give two addresses.
                if (recipientJsonObject != null)
                {
                    EmailAddress address = new EmailAddress(recipientJsonObject);
                    ForwardAsAttachmentTo.Add(address);
                }
            }

            foreach (JsonValue value in jsonObject.GetArrayValues("forwardTo"))
            {
                JsonObject emailAddressJsonObject = (JsonObject)value;
                JsonObject recipientJsonObject = emailAddressJsonObject.GetObjectValue("emailAddress");

                if (recipientJsonObject != null)
                {
                    EmailAddress address = new EmailAddress(recipientJsonObject);
                    ForwardTo.Add(address);
                }
            }

            MarkAsRead = jsonObject.GetBooleanValue("markAsRead");

            string markImportanceString = jsonObject.GetStringValue("markImportance");
            // An absent value keeps Importance.None from the initializer and never reaches the
            // converter.
            if (markImportanceString != null)
            {
                MarkImportance = EnumStringConverter.ToImportance(markImportanceString);
            }

            MoveToFolder = jsonObject.GetStringValue("moveToFolder");
            PermanentDelete = jsonObject.GetBooleanValue("permanentDelete");

            foreach (JsonValue value in jsonObject.GetArrayValues("redirectTo"))
            {
                JsonObject emailAddressJsonObject = (JsonObject)value;
                JsonObject recipientJsonObject = emailAddressJsonObject.GetObjectValue("emailAddress");

                if (recipientJsonObject != null)
                {
                    EmailAddress address = new EmailAddress(recipientJsonObject);
                    RedirectTo.Add(address);
                }
            }

            StopProcessingRules = jsonObject.GetBooleanValue("stopProcessingRules");
        }

        #endregion

        #region Methods        

        /// <summary>
        /// Only set actions are written: non-empty lists, non-null folder ids, true flags and an
        /// importance other than None. With nothing set, the result is "{}".
        /// </summary>
        public string ToCreateJson()
        {
            string json = "{";

            if (AssignCategories.Count > 0)
            {
                json += JsonHelper.ToJsonPair("assignCategories", AssignCategories);
            }

            if (CopyToFolder != null)
            {
                json += JsonHelper.ToJsonPair("copyToFolder", CopyToFolder);
            }

            if (Delete)
            {
                json += JsonHelper.ToJsonPair("delete", Delete);
            }

            if (ForwardAsAttachmentTo.Count > 0)
            {
                // The middle argument names the wrapper around each address, matching what the
                // constructor unwraps on read.
                json += JsonHelper.ToJsonPair("forwardAsAttachmentTo", "emailAddress", ForwardAsAttachmentTo);
            }

            if (ForwardTo.Count > 0)
            {
                json += JsonHelper.ToJsonPair("forwardTo", "emailAddress", ForwardTo);
            }

            if (MarkAsRead)
            {
                json += JsonHelper.ToJsonPair("markAsRead", MarkAsRead);
            }

            // The enum goes through EnumStringConverter, so the JSON holds the string form that
            // the constructor parses back.
            if (MarkImportance != Importance.None)
            {
                json += JsonHelper.ToJsonPair("markImportance", EnumStringConverter.FromImportance(MarkImportance));
            }

            if (MoveToFolder != null)
            {
                json += JsonHelper.ToJsonPair("moveToFolder", MoveToFolder);
            }

            if (PermanentDelete)
            {
                json += JsonHelper.ToJsonPair("permanentDelete", PermanentDelete);
            }

            if (RedirectTo.Count > 0)
            {
                json += JsonHelper.ToJsonPair("redirectTo", "emailAddress", RedirectTo);
            }

            if (StopProcessingRules)
            {
                json += JsonHelper.ToJsonPair("stopProcessingRules", StopProcessingRules);
            }

            // Strips the comma after the last pair; with no pairs the string is just "{" and this
            // does nothing.
            json = json.TrimEnd(',');

            json += "}";

            return json;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }


        /// <summary>
        /// A null or empty list selects default mode, where each field appears only if set; a
        /// non-empty list writes exactly the named keys and ignores every other field. Naming a key
        /// is the only way to send a cleared value: ["delete"] with Delete false still writes
        /// delete, and ["forwardTo"] with an empty ForwardTo still hands forwardTo to the
        /// serializer. Names must match the JSON keys exactly, including case.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            if(propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            if (propertyNames.Contains("assignCategories") || (propertyNames.Count == 0 && AssignCategories.Count > 0))
            {
                json += JsonHelper.ToJsonPairIncludeNull("assignCategories", AssignCategories);
            }

            if (propertyNames.Contains("copyToFolder") || (propertyNames.Count == 0 && CopyToFolder != null))
            {
                json += JsonHelper.ToJsonPairIncludeNull("copyToFolder", CopyToFolder);
            }

            if (propertyNames.Contains("delete") || (propertyNames.Count == 0 && Delete))
            {
                json += JsonHelper.ToJsonPairIncludeNull("delete", Delete);
            }

            if (propertyNames.Contains("forwardAsAttachmentTo") || (propertyNames.Count == 0 && ForwardAsAttachmentTo.Count > 0))
            {
                json += JsonHelper.ToJsonPairIncludeNull("forwardAsAttachmentTo", "emailAddress", ForwardAsAttachmentTo);
            }

            if (propertyNames.Contains("forwardTo") || (propertyNames.Count == 0 && ForwardTo.Count > 0))
            {
                json += JsonHelper.ToJsonPairIncludeNull("forwardTo", "emailAddress", ForwardTo);
            }

            if (propertyNames.Contains("markAsRead") || (propertyNames.Count == 0 && MarkAsRead))
            {
                json += JsonHelper.ToJsonPairIncludeNull("markAsRead", MarkAsRead);
            }

            // In default mode None is skipped; naming markImportance passes the current value to
            // the converter, whatever it is.
            if (propertyNames.Contains("markImportance") || (propertyNames.Count == 0 && MarkImportance != Importance.None))
            {
                json += JsonHelper.ToJsonPairIncludeNull("markImportance", EnumStringConverter.FromImportance(MarkImportance));
            }

            if (propertyNames.Contains("moveToFolder") || (propertyNames.Count == 0 && MoveToFolder != null))
            {
                json += JsonHelper.ToJsonPairIncludeNull("moveToFolder", MoveToFolder);
            }

            if (propertyNames.Contains("permanentDelete") || (propertyNames.Count == 0 && PermanentDelete))
            {
                json += JsonHelper.ToJsonPairIncludeNull("permanentDelete", PermanentDelete);
            }

            if (propertyNames.Contains("redirectTo") || (propertyNames.Count == 0 && RedirectTo.Count > 0))
            {
                json += JsonHelper.ToJsonPairIncludeNull("redirectTo", "emailAddress", RedirectTo);
            }

            if (propertyNames.Contains("stopProcessingRules") || (propertyNames.Count == 0 && StopProcessingRules))
            {
                json += JsonHelper.ToJsonPairIncludeNull("stopProcessingRules", StopProcessingRules);
            }         

            json = json.TrimEnd(',');

            json += "}";

            return json;
        }

        #endregion     
    }
}
