/*
 * Chart drawing group contract, a separate type from the Drawing namespace's IGroupElement.
 */
namespace Independentsoft.Office.Charts.Drawing
{
    public interface IGroupElement
    {
        IGroupElement Clone();
    }
}
