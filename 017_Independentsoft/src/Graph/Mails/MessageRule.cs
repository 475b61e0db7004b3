/*
 * Holds one inbox message rule and converts it to and from JSON. The internal constructor fills
 * the fields from a parsed object, building nested action and predicate objects only when their
 * keys exist. ToCreateJson and ToUpdateJson write the fields back out and hand nested objects to
 * JsonHelper. Creation omits unset fields, while the update path writes either every set field or
 * exactly the names a caller lists, which is how a false flag or a null value can be sent.
 * HasError comes only from parsed JSON and neither serializer writes it.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Mails
{
    public class MessageRule : ICreatable, IUpdatable
    {
        #region Members

        public string Id;
        public MessageRuleActions Actions;
        public MessageRulePredicates Conditions;
        public string DisplayName;
        public MessageRulePredicates Exceptions;
        /// <summary>
        /// Set only by the JSON constructor; a rule built with the public constructor reports
        /// false.
        /// </summary>
        private readonly bool hasError;
        public bool IsEnabled;
        public bool IsReadOnly;
        public int Sequence;

        #endregion

        #region Properties        

        public bool HasError
        {
            get
            {
                return hasError;
            }
        }
        #endregion

        #region Constructors

        public MessageRule()
        {
        }

        /// <summary>
        /// Missing nested objects stay null rather than empty, so a rule read back and then
        /// re-created omits them.
        /// </summary>
        internal MessageRule(JsonObject jsonObject)
        {
            Id = jsonObject.GetStringValue("id");
            JsonObject actionsJsonObject = jsonObject.GetObjectValue("actions");
            if (actionsJsonObject != null)
            {
                Actions = new MessageRuleActions(actionsJsonObject);
            }
            JsonObject conditionsJsonObject = jsonObject.GetObjectValue("conditions");
            if (conditionsJsonObject != null)
            {
                Conditions = new MessageRulePredicates(conditionsJsonObject);
            }
            DisplayName = jsonObject.GetStringValue("displayName");
            JsonObject exceptionsJsonObject = jsonObject.GetObjectValue("exceptions");
            if (exceptionsJsonObject != null)
            {
                Exceptions = new MessageRulePredicates(exceptionsJsonObject);
            }
            hasError = jsonObject.GetBooleanValue("hasError");
            IsEnabled = jsonObject.GetBooleanValue("isEnabled");
            IsReadOnly = jsonObject.GetBooleanValue("isReadOnly");
            Sequence = jsonObject.GetIntValue("sequence");
        }

        #endregion

        #region Methods        
   
        public string ToCreateJson()
        {
            string json = "{";

            if (Actions != null)
            {
                json += JsonHelper.ToJsonPair("actions", Actions);
            }

            if (Conditions != null)
            {
                json += JsonHelper.ToJsonPair("conditions", Conditions);
            }

            if (DisplayName != null)
            {
                json += JsonHelper.ToJsonPair("displayName", DisplayName);
            }

            if (Exceptions != null)
            {
                json += JsonHelper.ToJsonPair("exceptions", Exceptions);
            }

            // False flags are left out on create, so only true values reach the request.
            if (IsEnabled)
            {
                json += JsonHelper.ToJsonPair("isEnabled", IsEnabled);
            }

            if (IsReadOnly)
            {
                json += JsonHelper.ToJsonPair("isReadOnly", IsReadOnly);
            }

            // Writes back into the field, so calling this changes the object: 0 or -3 becomes 1,
            // while 5 stays 5. Because sequence is always added, the create body is never an empty
            // object.
            Sequence = Sequence < 1 ? 1 : Sequence;
            json += JsonHelper.ToJsonPair("sequence", Sequence);

            json = json.TrimEnd(',');

            json += "}";

            return json;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }


        /// <summary>
        /// A null or empty list selects default mode, where each field is written only if set. A
        /// non-empty list writes exactly the listed fields, whatever their value, and skips every
        /// other field even if it is set. Names are matched case-sensitively against the JSON keys,
        /// so "DisplayName" matches nothing. For example, ["isEnabled"] with IsEnabled false still
        /// writes isEnabled, which default mode never can.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            if(propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            if (propertyNames.Contains("actions") || (propertyNames.Count == 0 && Actions != null))
            {
                json += JsonHelper.ToJsonPairIncludeNull("actions", Actions);
            }


            if (propertyNames.Contains("conditions") || (propertyNames.Count == 0 && Conditions != null))
            {
                json += JsonHelper.ToJsonPairIncludeNull("conditions", Conditions);
            }

            if (propertyNames.Contains("displayName") || (propertyNames.Count == 0 && DisplayName != null))
            {
                json += JsonHelper.ToJsonPairIncludeNull("displayName", DisplayName);
            }

            if (propertyNames.Contains("exceptions") || (propertyNames.Count == 0 && Exceptions != null))
            {
                json += JsonHelper.ToJsonPairIncludeNull("exceptions", Exceptions);
            }
           
            if (propertyNames.Contains("isEnabled") || (propertyNames.Count == 0 && IsEnabled))
            {
                json += JsonHelper.ToJsonPairIncludeNull("isEnabled", IsEnabled);
            }

            if (propertyNames.Contains("isReadOnly") || (propertyNames.Count == 0 && IsReadOnly))
            {
                json += JsonHelper.ToJsonPairIncludeNull("isReadOnly", IsReadOnly);
            }

            // No clamping happens here: a Sequence of 0 is left out in default mode and passed as
            // 0 when named.
            if (propertyNames.Contains("sequence") || (propertyNames.Count == 0 && Sequence > 0))
            {
                json += JsonHelper.ToJsonPairIncludeNull("sequence", Sequence);
            }

            json = json.TrimEnd(',');

            json += "}";

            return json;
        }

        /// <summary>
        /// Returns null when DisplayName is unset.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }

        #endregion     
    }
}
