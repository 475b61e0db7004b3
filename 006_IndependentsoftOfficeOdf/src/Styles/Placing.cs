/*
 * Names where content goes, below or above; NotSet, being first, is zero and the default.
 */
namespace Independentsoft.Office.Odf.Styles
{
    public enum Placing
    {
        NotSet,
        Below,
        Above,
        None
    }
}
