/*
 * Lists the ruby positions, above or below; NotSet is the zero default.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum RubyPosition
    {
        NotSet,
        Above,
        Below,
        None
    }
}
