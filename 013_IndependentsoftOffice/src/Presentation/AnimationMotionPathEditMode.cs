/*
 * Motion path edit modes Fixed and Relative, with None as value 2.
 */
namespace Independentsoft.Office.Presentation
{
    public enum AnimationMotionPathEditMode
    {
        Fixed,
        Relative,
        None
    }
}
