/*
 * Abstract base for time nodes; subclasses must supply CloneTimeNode.
 */
namespace Independentsoft.Office.Presentation
{
    public abstract class TimeNode
    {
        public abstract TimeNode CloneTimeNode();
    }
}
