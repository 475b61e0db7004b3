/*
 * Holds a calculated column's settings (date format, formula and output type), which are either
 * read from a JSON object or set by the caller. Both writers return them as a JSON object body for
 * create or update requests. Each writer appends properties one by one, trims any trailing comma
 * and then closes the brace.
 */
namespace Independentsoft.Graph.Sites
{
    public class CalculatedColumn : Column
    {
        public DateTimeFormat DateTimeFormat = DateTimeFormat.None;
        public string Formula;
        public CalculatedColumnOutputType OutputType = CalculatedColumnOutputType.Text;
        
        public CalculatedColumn()
        {
        }

        /// <summary>
        /// Each enum is converted only when its key is present, so a missing key keeps the field
        /// initializer value (None or Text).
        /// </summary>
        internal CalculatedColumn(Json.Parser.JsonObject objectValue)
        {
            string dateTimeFormat = objectValue.GetStringValue("dateTimeFormat");

            if (dateTimeFormat != null)
            {
                this.DateTimeFormat = TypeConverter.ToDateTimeFormat(dateTimeFormat);
            }

            this.Formula = objectValue.GetStringValue("formula");

            string outputType = objectValue.GetStringValue("outputType");

            if (outputType != null)
            {
                this.OutputType = TypeConverter.ToCalculatedColumnOutputType(outputType);
            }
        }

        public override string ToCreateJson()
        {
            string json = "{";

            if(this.DateTimeFormat != DateTimeFormat.None)
            {
                json += Json.JsonUtil.CreateProperty("dateTimeFormat", TypeConverter.ToString(this.DateTimeFormat));
            }

            if(Formula != null)
            {
                json += Json.JsonUtil.CreateProperty("formula", Formula);
            }

            // outputType is written unconditionally because the field always holds a value, so a
            // column left at its defaults still produces an object with this one property.
            json += Json.JsonUtil.CreateProperty("outputType", TypeConverter.ToString(this.OutputType));

            json = json.TrimEnd(',');

            json += "}";

            return json;
        }

        public override string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// A null or empty list means send every set value, while a non-empty list sends exactly
        /// the named properties, even null ones. Example: with a null list, DateTimeFormat None and
        /// Formula "=A1", only formula and outputType are written. With a list holding just
        /// "formula" and Formula null, formula is still sent and outputType is left out.
        /// </summary>
        public override string ToUpdateJson(System.Collections.Generic.IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new System.Collections.Generic.List<string>();
            }

            string json = "{";

            if (propertyNames.Contains("dateTimeFormat") || (propertyNames.Count == 0 && this.DateTimeFormat != DateTimeFormat.None))
            {
                json += Json.JsonUtil.UpdateProperty("dateTimeFormat", TypeConverter.ToString(this.DateTimeFormat));
            }

            if (propertyNames.Contains("formula") || (propertyNames.Count == 0 && Formula != null))
            {
                json += Json.JsonUtil.UpdateProperty("formula", Formula);
            }

            if (propertyNames.Contains("outputType") || propertyNames.Count == 0)
            {
                json += Json.JsonUtil.UpdateProperty("outputType", TypeConverter.ToString(this.OutputType));
            }

            json = json.TrimEnd(',');

            json += "}";

            return json;
        }
    }
}
