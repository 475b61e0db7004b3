/*
 * Holds person-or-group column settings and converts them between parsed JSON and outgoing JSON
 * text. DisplayAs and ChooseFromType travel as strings through EnumUtil's Parse and Format pairs
 * and start at NameWithPresence and PeopleOnly. AllowMultipleSelection is a plain flag. Both
 * serializers append one Util fragment per chosen field, trim trailing commas and close with a
 * brace.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Sites
{
    /// <summary>
    /// Provides extensible metadata for defining person or group column settings for a columnDefinition resource.
    /// </summary>
    public class PersonOrGroupColumn : Column
    {
        /// <summary>True. Indicates whether multiple values can be selected from the source.</summary>
        public bool AllowMultipleSelection;
        /// <summary>Indicates how the value should be displayed in the UI.</summary>
        public PersonOrGroupDisplayAs DisplayAs = PersonOrGroupDisplayAs.NameWithPresence;
        /// <summary>Indicates whether to allow to choose only people from the current site or to choose groups as well. See personOrGroupColumn chooseFromType values for list.</summary>
        public PersonOrGroupChooseFromType ChooseFromType = PersonOrGroupChooseFromType.PeopleOnly;

        public PersonOrGroupColumn()
        {

        }

        /// <summary>
        /// Enum values are parsed only when their key yields a string, so an absent key keeps the
        /// field's default.
        /// </summary>
        internal PersonOrGroupColumn(JsonObject json)
        {
            AllowMultipleSelection = json.GetBooleanValue("allowMultipleSelection");

            string displayAsValue = json.GetStringValue("displayAs");
            if (displayAsValue != null)
            {
                DisplayAs = EnumUtil.ParsePersonOrGroupDisplayAs(displayAsValue);
            }

            string chooseFromTypeValue = json.GetStringValue("chooseFromType");
            if (chooseFromTypeValue != null)
            {
                ChooseFromType = EnumUtil.ParsePersonOrGroupChooseFromType(chooseFromTypeValue);
            }
        }

        /// <summary>
        /// The flag is written only when true, while both enum fields are always written. A default
        /// column therefore yields displayAs and chooseFromType with their default values.
        /// </summary>
        public override string ToCreateJson()
        {
            string json = "";

            {
                {
                    if (AllowMultipleSelection)
                    {
                        json += Util.ToJson("allowMultipleSelection", AllowMultipleSelection);
                    }

                    json += Util.ToJson("displayAs", EnumUtil.FormatPersonOrGroupDisplayAs(DisplayAs));
                    json += Util.ToJson("chooseFromType", EnumUtil.FormatPersonOrGroupChooseFromType(ChooseFromType));

                    
                    json = json.TrimEnd(',');
                }
            }

            json += "}";
            return json;
        }

        public override string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// With a null or empty list all three fields are written, including the flag when it is
        /// false, so an update can turn multiple selection off. A non-empty list writes only the
        /// named fields; for example, ["displayAs"] gives one fragment.
        /// </summary>
        public override string ToUpdateJson(System.Collections.Generic.IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new System.Collections.Generic.List<string>();
            }

            string json = "";

            {
                {
                    if (propertyNames.Contains("allowMultipleSelection") || propertyNames.Count == 0)
                    {
                        json += Util.ToUpdateJson("allowMultipleSelection", AllowMultipleSelection);
                    }

                    if (propertyNames.Contains("displayAs") || propertyNames.Count == 0)
                    {
                        json += Util.ToUpdateJson("displayAs", EnumUtil.FormatPersonOrGroupDisplayAs(DisplayAs));
                    }

                    if (propertyNames.Contains("chooseFromType") || propertyNames.Count == 0)
                    {
                        json += Util.ToUpdateJson("chooseFromType", EnumUtil.FormatPersonOrGroupChooseFromType(ChooseFromType));
                    }

                   
                    // Trailing commas are removed before the closing brace. A list that names none
                    // of the three keys leaves the body as only the brace.
                    json = json.TrimEnd(',');
                }
            }

            json += "}";
            return json;
        }
    }
}
