/*
 * Chart drawing anchor contract whose Clone returns another IAnchorElement.
 */
namespace Independentsoft.Office.Charts.Drawing
{
    public interface IAnchorElement
    {
        IAnchorElement Clone();
    }
}
