/*
 * Diagram build types; AllAtOnce is the zero default and None is 4.
 */
namespace Independentsoft.Office.Presentation
{
    public enum AnimationDiagramBuildType
    {
        AllAtOnce,
        EachLevelAtOnce,
        LevelOneByOne,
        ElementsOneByOne,
        None
    }
}
