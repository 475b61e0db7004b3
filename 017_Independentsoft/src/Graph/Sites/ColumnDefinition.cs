/*
 * Describes one column: its common names and flags, an optional default value, and a Column
 * subclass holding the type-specific settings. The internal constructor reads these from a JSON
 * object and picks the Column subclass from whichever type key is present. The two writers go the
 * other way, emitting the common properties and then nesting the Column's own output under the key
 * that matches its runtime type. The type keys and subclasses map one to one in the same order in
 * the reader and both writers, so supporting another column type means extending all three chains.
 */
namespace Independentsoft.Graph.Sites
{
    public class ColumnDefinition : ICreatable, IUpdatable
    {
        /// <summary>
        /// Filled only from parsed JSON; neither writer emits it, so it cannot be changed through
        /// these JSON bodies.
        /// </summary>
        public string Id;
        public string ColumnGroup;
        public string Description;
        public string DisplayName;
        /// <summary>
        /// These flags default to false; the create writer sends each one only when it is true.
        /// </summary>
        public bool EnforceUniqueValues;
        public bool Hidden;
        public bool Indexed;
        public string Name;
        public bool ReadOnly;

        public bool Required;
        public DefaultColumnValue DefaultValue;
        /// <summary>
        /// Type-specific settings; null when parsing found none of the recognized type keys, in
        /// which case neither writer adds a type object.
        /// </summary>
        public Column Column;

        public ColumnDefinition()
        {
        }

        internal ColumnDefinition(Json.Parser.JsonObject objectValue)
        {
            this.Id = objectValue.GetStringValue("id");
            this.ColumnGroup = objectValue.GetStringValue("columnGroup");
            this.Description = objectValue.GetStringValue("description");
            this.DisplayName = objectValue.GetStringValue("displayName");
            this.EnforceUniqueValues = objectValue.GetBooleanValue("enforceUniqueValues");
            this.Hidden = objectValue.GetBooleanValue("hidden");
            this.Indexed = objectValue.GetBooleanValue("indexed");
            this.Name = objectValue.GetStringValue("name");
            this.ReadOnly = objectValue.GetBooleanValue("readOnly");
            this.Required = objectValue.GetBooleanValue("required");

            // defaultValue is parsed by DefaultColumnValue from its own nested object, and only
            // when present; otherwise DefaultValue stays null.
            Json.Parser.JsonObject defaultValueObject = objectValue.GetObjectValue("defaultValue");

            if (defaultValueObject != null)
            {
                this.DefaultValue = new DefaultColumnValue(defaultValueObject);
            }

            // Type keys are tested in a fixed order and each match returns at once. If a payload
            // held both "choice" and "text", only a ChoiceColumn would be built. BooleanColumn and
            // GeolocationColumn are built with their parameterless constructors, so nothing inside
            // those nested objects is read.
            Json.Parser.JsonObject booleanObject = objectValue.GetObjectValue("boolean");

            if (booleanObject != null)
            {
                this.Column = new BooleanColumn();

                return;
            }

            Json.Parser.JsonObject calculatedObject = objectValue.GetObjectValue("calculated");

            if (calculatedObject != null)
            {
                this.Column = new CalculatedColumn(calculatedObject);

                return;
            }

            Json.Parser.JsonObject choiceObject = objectValue.GetObjectValue("choice");

            if (choiceObject != null)
            {
                this.Column = new ChoiceColumn(choiceObject);

                return;
            }

            Json.Parser.JsonObject currencyObject = objectValue.GetObjectValue("currency");

            if (currencyObject != null)
            {
                this.Column = new CurrencyColumn(currencyObject);

                return;
            }

            Json.Parser.JsonObject dateTimeObject = objectValue.GetObjectValue("dateTime");

            if (dateTimeObject != null)
            {
                this.Column = new DateTimeColumn(dateTimeObject);

                return;
            }

            Json.Parser.JsonObject geolocationObject = objectValue.GetObjectValue("geolocation");

            if (geolocationObject != null)
            {
                this.Column = new GeolocationColumn();

                return;
            }

            Json.Parser.JsonObject lookupObject = objectValue.GetObjectValue("lookup");

            if (lookupObject != null)
            {
                this.Column = new LookupColumn(lookupObject);

                return;
            }

            Json.Parser.JsonObject numberObject = objectValue.GetObjectValue("number");

            if (numberObject != null)
            {
                this.Column = new NumberColumn(numberObject);

                return;
            }

            Json.Parser.JsonObject personOrGroupObject = objectValue.GetObjectValue("personOrGroup");

            if (personOrGroupObject != null)
            {
                this.Column = new PersonOrGroupColumn(personOrGroupObject);

                return;
            }

            // This is the last candidate: if "text" is absent too, Column stays null and the
            // constructor ends normally.
            Json.Parser.JsonObject textObject = objectValue.GetObjectValue("text");

            if (textObject != null)
            {
                this.Column = new TextColumn(textObject);
            }
        }

        /// <summary>
        /// Strings are written only when non-null and flags only when true, so a create body never
        /// carries an explicit false. Example: DisplayName "Status", Required true and a new
        /// ChoiceColumn give displayName, required and a nested choice object, and nothing else.
        /// </summary>
        public string ToCreateJson()
        {
            string json = "{";

            if (ColumnGroup != null)
            {
                json += Json.JsonUtil.CreateProperty("columnGroup", ColumnGroup);
            }

            if (Description != null)
            {
                json += Json.JsonUtil.CreateProperty("description", Description);
            }

            if (DisplayName != null)
            {
                json += Json.JsonUtil.CreateProperty("displayName", DisplayName);
            }

            if (EnforceUniqueValues)
            {
                json += Json.JsonUtil.CreateBooleanProperty("enforceUniqueValues", EnforceUniqueValues);
            }

            if (Hidden)
            {
                json += Json.JsonUtil.CreateBooleanProperty("hidden", Hidden);
            }

            if (Indexed)
            {
                json += Json.JsonUtil.CreateBooleanProperty("indexed", Indexed);
            }

            if (Name != null)
            {
                json += Json.JsonUtil.CreateProperty("name", Name);
            }

            if (ReadOnly)
            {
                json += Json.JsonUtil.CreateBooleanProperty("readOnly", ReadOnly);
            }

            if (Required)
            {
                json += Json.JsonUtil.CreateBooleanProperty("required", Required);
            }

            if (DefaultValue != null)
            {
                // The default value and the type settings are passed to CreateObjectProperty as
                // objects rather than as JSON text.
                json += Json.JsonUtil.CreateObjectProperty("defaultValue", DefaultValue);
            }

            // The runtime type chooses the JSON key; a Column whose type matches none of these
            // checks adds nothing.
            if (Column != null)
            {
                if (Column is BooleanColumn)
                {
                    json += Json.JsonUtil.CreateObjectProperty("boolean", Column);
                }
                else if (Column is CalculatedColumn)
                {
                    json += Json.JsonUtil.CreateObjectProperty("calculated", Column);
                }
                else if (Column is ChoiceColumn)
                {
                    json += Json.JsonUtil.CreateObjectProperty("choice", Column);
                }
                else if (Column is CurrencyColumn)
                {
                    json += Json.JsonUtil.CreateObjectProperty("currency", Column);
                }
                else if (Column is DateTimeColumn)
                {
                    json += Json.JsonUtil.CreateObjectProperty("dateTime", Column);
                }
                else if (Column is GeolocationColumn)
                {
                    json += Json.JsonUtil.CreateObjectProperty("geolocation", Column);
                }
                else if (Column is LookupColumn)
                {
                    json += Json.JsonUtil.CreateObjectProperty("lookup", Column);
                }
                else if (Column is NumberColumn)
                {
                    json += Json.JsonUtil.CreateObjectProperty("number", Column);
                }
                else if (Column is PersonOrGroupColumn)
                {
                    json += Json.JsonUtil.CreateObjectProperty("personOrGroup", Column);
                }
                else if (Column is TextColumn)
                {
                    json += Json.JsonUtil.CreateObjectProperty("text", Column);
                }
            }

            // With no properties set and no Column, the result is "{}".
            json = json.TrimEnd(',');

            json += "}";

            return json;
        }

        /// <summary>
        /// Sends every set value, the same as passing an empty list.
        /// </summary>
        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// A null or empty list sends every non-null string and every true flag. A non-empty list
        /// sends exactly the named properties, so naming "hidden" while Hidden is false sends an
        /// explicit false.
        /// </summary>
        public string ToUpdateJson(System.Collections.Generic.IList<string> propertyNames)
        {
            // A null argument is replaced by a local empty list; the caller's list is only read,
            // never modified.
            if (propertyNames == null)
            {
                propertyNames = new System.Collections.Generic.List<string>();
            }

            string json = "{";

            // Example: with a null list, ColumnGroup "Custom" and Description null, columnGroup is
            // sent and description is not. A list containing "description" would send it even
            // though it is null.
            if (propertyNames.Contains("columnGroup") || (propertyNames.Count == 0 && ColumnGroup != null))
            {
                json += Json.JsonUtil.UpdateProperty("columnGroup", ColumnGroup);
            }

            if (propertyNames.Contains("description") || (propertyNames.Count == 0 && Description != null))
            {
                json += Json.JsonUtil.UpdateProperty("description", Description);
            }

            if (propertyNames.Contains("displayName") || (propertyNames.Count == 0 && DisplayName != null))
            {
                json += Json.JsonUtil.UpdateProperty("displayName", DisplayName);
            }

            if (propertyNames.Contains("enforceUniqueValues") || (propertyNames.Count == 0 && EnforceUniqueValues))
            {
                json += Json.JsonUtil.UpdateBooleanProperty("enforceUniqueValues", EnforceUniqueValues);
            }

            if (propertyNames.Contains("hidden") || (propertyNames.Count == 0 && Hidden))
            {
                json += Json.JsonUtil.UpdateBooleanProperty("hidden", Hidden);
            }

            if (propertyNames.Contains("indexed") || (propertyNames.Count == 0 && Indexed))
            {
                json += Json.JsonUtil.UpdateBooleanProperty("indexed", Indexed);
            }

            if (propertyNames.Contains("name") || (propertyNames.Count == 0 && Name != null))
            {
                json += Json.JsonUtil.UpdateProperty("name", Name);
            }

            if (propertyNames.Contains("readOnly") || (propertyNames.Count == 0 && ReadOnly))
            {
                json += Json.JsonUtil.UpdateBooleanProperty("readOnly", ReadOnly);
            }

            if (propertyNames.Contains("required") || (propertyNames.Count == 0 && Required))
            {
                json += Json.JsonUtil.UpdateBooleanProperty("required", Required);
            }

            if (propertyNames.Contains("defaultValue") || (propertyNames.Count == 0 && DefaultValue != null))
            {
                json += Json.JsonUtil.UpdateObjectProperty("defaultValue", DefaultValue);
            }

            // The type settings ignore propertyNames. Whenever Column is non-null, its update
            // output is nested here, even if the list names only other properties.
            if (Column != null)
            {
                if (Column is BooleanColumn)
                {
                    json += Json.JsonUtil.UpdateObjectProperty("boolean", Column);
                }
                else if (Column is CalculatedColumn)
                {
                    json += Json.JsonUtil.UpdateObjectProperty("calculated", Column);
                }
                else if (Column is ChoiceColumn)
                {
                    json += Json.JsonUtil.UpdateObjectProperty("choice", Column);
                }
                else if (Column is CurrencyColumn)
                {
                    json += Json.JsonUtil.UpdateObjectProperty("currency", Column);
                }
                else if (Column is DateTimeColumn)
                {
                    json += Json.JsonUtil.UpdateObjectProperty("dateTime", Column);
                }
                else if (Column is GeolocationColumn)
                {
                    json += Json.JsonUtil.UpdateObjectProperty("geolocation", Column);
                }
                else if (Column is LookupColumn)
                {
                    json += Json.JsonUtil.UpdateObjectProperty("lookup", Column);
                }
                else if (Column is NumberColumn)
                {
                    json += Json.JsonUtil.UpdateObjectProperty("number", Column);
                }
                else if (Column is PersonOrGroupColumn)
                {
                    json += Json.JsonUtil.UpdateObjectProperty("personOrGroup", Column);
                }
                else if (Column is TextColumn)
                {
                    json += Json.JsonUtil.UpdateObjectProperty("text", Column);
                }
            }

            // As with create, an update with nothing selected and no Column yields "{}".
            json = json.TrimEnd(',');

            json += "}";

            return json;
        }

        /// <summary>
        /// Returns DisplayName, which is null when it was never set or was absent from the JSON.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
