/*
 * Motion origins Layout and Parent, with None as value 2.
 */
namespace Independentsoft.Office.Presentation
{
    public enum AnimationMotionOrigin
    {
        Layout,
        Parent,
        None
    }
}
