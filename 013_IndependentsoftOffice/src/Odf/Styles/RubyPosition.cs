/*
 * Ruby positions Above and Below, with None as value 2.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum RubyPosition
    {
        Above,
        Below,
        None
    }
}
