/*
 * Read-only snapshot of a content type parsed from a JSON object, including its parent id, where
 * it was inherited from, its ordering and the columns it links. Scalar values sit in readonly
 * fields behind getters, so only the constructors can set them. The public constructor yields an
 * instance with null strings, false flags, no order and an empty link list.
 */
namespace Independentsoft.Graph.Sites
{
    public class ContentType
    {
        private readonly string id;
        public string Id { get { return id; } }

        private readonly string description;
        public string Description { get { return description; } }

        private readonly string group;
        public string Group { get { return group; } }

        private readonly bool hidden;
        public bool Hidden { get { return hidden; } }

        private readonly Files.ItemReference inheritedFrom;
        public Files.ItemReference InheritedFrom { get { return inheritedFrom; } }

        private readonly string name;
        public string Name { get { return name; } }

        private readonly ContentTypeOrder order;
        public ContentTypeOrder Order { get { return order; } }

        private readonly string parentId;
        public string ParentId { get { return parentId; } }

        private readonly bool readOnly;
        public bool ReadOnly { get { return readOnly; } }

        /// <summary>
        /// Named with a trailing underscore because sealed is a C# keyword.
        /// </summary>
        private readonly bool sealed_;
        public bool Sealed { get { return sealed_; } }

        /// <summary>
        /// The list reference is readonly but its contents are not, so items can still be added or
        /// removed through ColumnLinks.
        /// </summary>
        private readonly System.Collections.Generic.IList<ColumnLink> columnLinks = new System.Collections.Generic.List<ColumnLink>();
        public System.Collections.Generic.IList<ColumnLink> ColumnLinks { get { return columnLinks; } }

        public ContentType()
        {
        }

        internal ContentType(Json.Parser.JsonObject objectValue)
        {
            this.id = objectValue.GetStringValue("id");
            this.description = objectValue.GetStringValue("description");
            this.group = objectValue.GetStringValue("group");
            this.hidden = objectValue.GetBooleanValue("hidden");

            // inheritedFrom and order are nested objects, parsed by their own classes only when
            // present; otherwise those properties stay null.
            Json.Parser.JsonObject inheritObject = objectValue.GetObjectValue("inheritedFrom");

            if(inheritObject != null)
            {
                this.inheritedFrom = new Files.ItemReference(inheritObject);
            }
            
            this.name = objectValue.GetStringValue("name");

            Json.Parser.JsonObject orderObject = objectValue.GetObjectValue("order");

            if (orderObject != null)
            {
                this.order = new ContentTypeOrder(orderObject);
            }

            this.parentId = objectValue.GetStringValue("parentId");
            this.readOnly = objectValue.GetBooleanValue("readOnly");
            this.sealed_ = objectValue.GetBooleanValue("sealed");

            // Each array element is cast straight to JsonObject, so an element of any other kind
            // would throw InvalidCastException.
            foreach (Json.Parser.JsonValue value in objectValue.GetArrayValues("columnLinks"))
            {
                ColumnLink columnLink = new ColumnLink((Json.Parser.JsonObject)value);
                ColumnLinks.Add(columnLink);
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
