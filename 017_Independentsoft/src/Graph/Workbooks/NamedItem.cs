/*
 * Represents a named item read from JSON. The internal constructor sets the name, scope, type and
 * value, which are read-only afterwards, while Comment and Visible remain public fields. A
 * default-constructed instance reports type Range and Visible false.
 */
using Independentsoft.Json.Parser;
using System;

namespace Independentsoft.Graph.Workbooks
{
    public class NamedItem
    {
        private readonly string name;
        public string Comment;
        private readonly string scope;
        private readonly ReferenceType type = ReferenceType.Range;
        private readonly string value;
        public bool Visible;

        public string Name
        {
            get
            {
                return name;
            }
        }

        public string Scope
        {
            get
            {
                return scope;
            }
        }

        public ReferenceType Type
        {
            get
            {
                return type;
            }
        }

        public string Value
        {
            get
            {
                return value;
            }
        }

        public NamedItem()
        {

        }

        internal NamedItem(JsonObject jsonObject)
        {
            name = jsonObject.GetStringValue("name");
            Comment = jsonObject.GetStringValue("comment");
            scope = jsonObject.GetStringValue("scope");

            var typeStr = jsonObject.GetStringValue("type");

            if (typeStr != null)
            {
                // The type text must exactly match a ReferenceType member name, case included.
                // When the key is absent, the Range default is kept.
                type = (ReferenceType)Enum.Parse(typeof(ReferenceType), typeStr);
            }

            value = jsonObject.GetStringValue("value");
            Visible = jsonObject.GetBooleanValue("visible");
        }
    }
}
