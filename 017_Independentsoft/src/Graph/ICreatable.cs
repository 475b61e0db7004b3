/*
 * Implemented by TimeConstraint, which writes itself as one JSON object string.
 */
namespace Independentsoft.Graph
{
    public interface ICreatable
    {
        string ToCreateJson();
    }
}
