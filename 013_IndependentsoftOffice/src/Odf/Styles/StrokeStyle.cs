/*
 * Stroke styles Solid and Dash, with None as value 2.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum StrokeStyle
    {
        Solid,
        Dash,
        None
    }
}
