namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Time animation value contract; its only member, CloneITimeAnimationValue, returns
    /// ITimeAnimationValue.
    /// </summary>
    public interface ITimeAnimationValue
    {
        ITimeAnimationValue CloneITimeAnimationValue();
    }
}
