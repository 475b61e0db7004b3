/*
 * Group element contract whose only member is a Clone returning IGroupElement.
 */
namespace Independentsoft.Office.Presentation.Drawing
{
    public interface IGroupElement
    {
        IGroupElement Clone();
    }
}
