/*
 * Abstract base for the type-specific column settings that ColumnDefinition nests under a per-type
 * JSON key.
 */
namespace Independentsoft.Graph.Sites
{
    public abstract class Column : ICreatable, IUpdatable
    {
        public abstract string ToCreateJson();

        public abstract string ToUpdateJson();

        public abstract string ToUpdateJson(System.Collections.Generic.IList<string> propertyNames);
    }
}
