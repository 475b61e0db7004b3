namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Preset class types; Emphasis is 0, Verb is 5 and None is 6.
    /// </summary>
    public enum TimeNodePresetClassType
    {
        Emphasis,
        Entrance,
        Exit,
        MediaCall,
        Path,
        Verb,
        None
    }
}
